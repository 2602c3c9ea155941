/*
 * Shows the event button while the event is running and its start flag is not yet recorded. Start
 * always hides the button first. If both checks pass, a coroutine shows it again every 60 seconds
 * until the flag is set, so hiding it with ClickEventButton lasts at most a minute.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventSubButtons : MonoBehaviour {
	
	[SerializeField] private GameObject EventButton;
	void Awake () {}

	void OnEnable () {}

	void Start () {
		// 無理矢理非表示
		EventButton.SetActive(false);
		if(!EventDayCheck.isEvent) return;
		if(EventClass.GetBool("Halloween2020_Start")) return;
		StartCoroutine("EventTimer");
	}

	void Update () {}


	void OnDisable () {}
	

	//******************** system function ********************
	public void ClickEventButton(){
		EventButton.SetActive(false);
	}
	//******************** system function ********************
	
	IEnumerator EventTimer() {
		while (true) {
			if(EventClass.GetBool("Halloween2020_Start")) break;
			EventButton.SetActive(true);
			yield return new WaitForSeconds(60);
		}
	}
}
