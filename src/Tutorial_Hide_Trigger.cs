using UnityEngine;

/// <summary>
/// Advances the tutorial when this object is hidden, unless the "Tutorial" flag is already set.
/// </summary>
public class Tutorial_Hide_Trigger : MonoBehaviour {

	void Awake () {	}

    void OnEnable () {
    }

    void Start () {
    }

	void Update () {
	}

    /// <summary>
    /// Runs whenever this object is disabled, including when its scene unloads, when PopTutorial
    /// may already be gone.
    /// </summary>
    void OnDisable () {
        if(EventClass.GetBool("Tutorial")) { return; }
        GameObject.Find("PopTutorial")?.GetComponent<Event_Tutorial>().ActionTutorial();
    }
}
