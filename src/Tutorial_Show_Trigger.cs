/*
 * On enable, if the "Tutorial" event flag is false, finds PopTutorial and advances its tutorial.
 */
using UnityEngine;

public class Tutorial_Show_Trigger : MonoBehaviour {

	void Awake () {	}

    void OnEnable () {
        if (EventClass.GetBool("Tutorial")) { return; }
        GameObject.Find("PopTutorial").GetComponent<Event_Tutorial>().ActionTutorial();
    }

    void Start () {
    }

	void Update () {
	}

    void OnDisable () {
    }
}
