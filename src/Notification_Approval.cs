/*
 * Holds an empty push-approval entry point and a NotificationCheck value kept in DB.D_LogInt
 * through DB.Val.
 */
using UnityEngine;
using Unity.Notifications;
using Unity.Notifications.Android;

public class Notification_Approval : MonoBehaviour {
	
	void Awake() {}
	void OnEnable(){}
	void Start(){}
	void Update(){}
	void OnDisable(){}

	bool bNext;

	public void RequestPushEventStart(){
	}

	int D_LogInt {
		get { return DB.Val(DB.D_LogInt,"NotificationCheck"); }
		set { DB.D_LogInt = DB.Val(DB.D_LogInt,"NotificationCheck",value); }
	}
}
