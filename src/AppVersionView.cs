/*
 * Writes "Ver " plus Application.version into this object's Text once, at Start; for example,
 * version 1.2.0 shows "Ver 1.2.0".
 */
using UnityEngine;
using UnityEngine.UI;

public class AppVersionView : MonoBehaviour {

    void Awake () {	}

    void OnEnable () {
    }

    void Start () {
        ReLoadVersion();
    }

	void Update () {
	}

    void OnDisable () {
    }

    private void ReLoadVersion()
    {
        var sText = "Ver " + Application.version;
        GetComponent<Text>().text = sText;
    }

}
