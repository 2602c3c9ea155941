/*
 * Shows only the child whose name equals the current DB.D_Localize code and hides every other
 * child. A child with that exact name is required. OnEnable skips the swap when the code hasn't
 * changed since the last one.
 */
using UnityEngine;
using UnityEngine.UI;



public class LocalizeObject : MonoBehaviour {
	
	void Awake(){
	}
	void OnEnable(){
        if (sCode == D_Localize) { return; }
		sCode = D_Localize;
		Reload();
	}
	private string sCode = "";
	void Start(){
		tag = "Localize";
	}
	public void Reload(){
		foreach (Transform v in gameObject.transform){
			v.gameObject.SetActive(false);
		}
		transform.Find(this.D_Localize).gameObject.SetActive(true);
	}


	private string D_Localize {
		get {
			return DB.D_Localize;
		}
	}
}
