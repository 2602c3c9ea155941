/*
 * Hooks a Button on the same object, if one exists, so a click activates the child named OpenPop
 * under the scene object named PopManager.
 */
using UnityEngine;

public class PopManagerOpen : MonoBehaviour {
    public string OpenPop;

    void Awake()
    {
        if (transform.GetComponent<UnityEngine.UI.Button>())
        {
            transform.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(Action);
        }
    }

	void Start () {
		
	}
	
	void Update () {
		
	}
    void Action()
    {
        
        GameObject.Find("PopManager").gameObject.transform.Find(OpenPop).gameObject.SetActive(true);
    }
}
