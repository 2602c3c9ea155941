/*
 * On every enable, shows the sprite renderer only while the "Tutorial" event flag is true.
 */
using UnityEngine;

public class Tutorial_SpriteView : MonoBehaviour {

	void Awake () {	}

    void OnEnable ()    
    {
        TutorialMode();
    }

    void Start () {
    }

	void Update () {
	}

    void OnDisable () {
    }

    private void TutorialMode()
    {
        GetComponent<SpriteRenderer>().enabled = EventClass.GetBool("Tutorial");
    }
}
