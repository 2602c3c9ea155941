/*
 * Plays the Animator state named after the object, without any "(Clone)" suffix, from its start on
 * each enable. Clicking it, through an EventTrigger added in Awake, opens the "popEditSelectMusic"
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class NameToAnimation : MonoBehaviour
{
    void Awake()
    {
        var entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback.AddListener((data) => Click());
        gameObject.AddComponent<EventTrigger>().triggers.Add(entry);
    }

    void OnEnable()
    {
        string sName = this.name.Replace("(Clone)", "");
        this.GetComponent<Animator>().Play(sName, 0, 0);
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





    private void Click()
    {
        PopMain.Open("popEditSelectMusic");
    }
}
