/*
 * Keeps one persistent instance that activates panels by name under the scene object PopCom and
 * logs each lookup step.
 */
using UnityEngine;
using DG.Tweening;

public class M_PopUp : MonoBehaviour {

	public static M_PopUp instance;
	
	void Awake() {
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else {
            Destroy(this.gameObject);
        }
    }
	void Start(){
	}
    
	void Update(){}

	public void PopComOpen(string str){
		Debug.Log("str:"+str);
		GameObject g = GameObject.Find("PopCom").gameObject;
		Debug.Log("g:"+g.name);
		// str may be a direct child name or a slash-separated path below PopCom.
		g = g.transform.Find(str).gameObject;
		Debug.Log("gg:"+g.name);
		g.SetActive(true);
	}
}
