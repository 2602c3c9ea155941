/*
 * Lets the user preview the scene by holding this object. A press takes every edit button out of
 * edit mode and hides the filter, and a release restores both. The listeners are attached at
 * runtime through an EventTrigger component added in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Edit_Preview : MonoBehaviour
{
    [SerializeField] private GameObject Edit_Filter;

    GameObject[] _listTab = new GameObject[0];

    //---------------------------------------------------------
    void Awake()
    {
        EventTrigger.Entry _pointerDown = new EventTrigger.Entry();
        _pointerDown.eventID = EventTriggerType.PointerDown;
        _pointerDown.callback.AddListener((_) => { PointerDown(); });

        EventTrigger.Entry _pointerUp = new EventTrigger.Entry();
        _pointerUp.eventID = EventTriggerType.PointerUp;
        _pointerUp.callback.AddListener((_) => { PointerUp(); });

        EventTrigger _eventTrigger = gameObject.AddComponent<EventTrigger>();
        _eventTrigger.triggers.Add(_pointerDown);
        _eventTrigger.triggers.Add(_pointerUp);

        // The tagged list is gathered only once, here. FindGameObjectsWithTag returns only active
        // objects, and each object it finds must carry an Edit_EditButton.
        _listTab = GameObject.FindGameObjectsWithTag("Edit_Button");
    }
    void OnEnable() { }
    void Start() { }
    void Update() { }
    void OnDisable() { }

    public void PointerDown()
    {
        foreach (GameObject _otherList in _listTab)
        {
            _otherList.GetComponent<Edit_EditButton>().EditMode(false);
        }
        Edit_Filter.SetActive(false);
    }

    public void PointerUp()
    {
        foreach (GameObject _otherList in _listTab)
        {
            _otherList.GetComponent<Edit_EditButton>().EditMode(true);
        }
        Edit_Filter.SetActive(true);
    }
}
