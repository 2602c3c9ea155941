/*
 * When disabled, asks the Notification_Approval on GameManager/Notification to start its push
 * request.
 */
using UnityEngine;

public class RequestHide : MonoBehaviour {
	
	void Awake() {
	}
	void OnEnable(){
	}
	void Start(){
	}
	void Update(){
	}

	void OnDisable(){
		//Push通知
		GameObject.Find("GameManager/Notification").GetComponent<Notification_Approval>().RequestPushEventStart();
	}
}
