/*
 * Adds an EventTrigger at runtime whose pointer-click entry opens the recipe list popup through
 * PopMain.Open, so the object needs no trigger set up in advance.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TapCooking : MonoBehaviour
{
    private void Awake()
    {
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback.AddListener((data) =>
        {
            PointerClick();
        });

        gameObject.AddComponent<EventTrigger>().triggers.Add(entry);
    }

    // Start is called before the first frame update
    private void Start()
    {

    }

    public void PointerClick()
    {
        PopMain.Open("popRecipeList");
    }
}
