/*
 * Makes the object open the storage popup when clicked, but only while the current screen name
 * equals the name set in the Inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StorageTap : MonoBehaviour
{
    [SerializeField] private string ActiveScreenName = "";

    void Awake()
    {
        // Builds the PointerClick entry in code and attaches it to an EventTrigger component added
        // at Awake.
        EventTrigger.Entry pressDownTrigger = new EventTrigger.Entry();
        pressDownTrigger.eventID = EventTriggerType.PointerClick;
        pressDownTrigger.callback.AddListener((data) => { Tap_OpenStoragen(); });
        gameObject.AddComponent<EventTrigger>().triggers.Add(pressDownTrigger);
    }

    void OnEnable()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {

    }

    void Tap_OpenStoragen()
    {
        if (CD.C_ScreenName != ActiveScreenName)
            return;

        // The object's own name is passed along to the popup.
        PopMain.Open("popStorage", this.name);
    }
}
