/*
 * Makes a spot's sprite tappable by adding an EventTrigger at Awake. Its pointer click stores the
 * parent as the selected spot and then calls the parent's Edit_EditButton.Click.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapBrush : MonoBehaviour {
	
	void Awake () {
		UnityEngine.EventSystems.EventTrigger.Entry entry = new UnityEngine.EventSystems.EventTrigger.Entry();
		entry.eventID = UnityEngine.EventSystems.EventTriggerType.PointerClick;
		entry.callback.AddListener((UnityEngine.EventSystems.BaseEventData data) => { PointerClick(); });
		gameObject.AddComponent<UnityEngine.EventSystems.EventTrigger>().triggers.Add(entry);
	}
	
	
	void OnEnable () {}

	void Start () {}

	void Update () {}


	void OnDisable () {}
	

	private void PointerClick(){
		// Set before Click so that a later pick in Edit_List_Item redraws this spot.
		CD.C_SelectInterior = transform.parent.gameObject;
		transform.parent.GetComponent<Edit_EditButton>().Click();
	}
}
