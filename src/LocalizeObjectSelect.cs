/*
 * Switches between five serialized language objects by DB.D_Localize, first hiding every child and
 * then activating the matching one. Any code other than jp, zh_cn, zh_tw or ko falls back to en.
 */
using UnityEngine;
using UnityEngine.UI;


public class LocalizeObjectSelect : MonoBehaviour {
	
	[SerializeField]
	GameObject en;
	[SerializeField]
	GameObject jp;
	[SerializeField]
	GameObject ch_cn;
	[SerializeField]
	GameObject ch_tw;
	[SerializeField]
	GameObject ko;
	
	void Awake(){
	}
	void OnEnable(){
		if (sCode == D_Localize) { return;}
		sCode = D_Localize;
		Reload();
	}
	private string sCode = "";
	void Start(){
		tag = "Localize";
	}
	public void Reload(){
		sCode = D_Localize;
		foreach (Transform v in gameObject.transform){
			v.gameObject.SetActive(false);
		}

		switch(sCode){
			case "jp":
				jp.SetActive(true);
				break;
			case "zh_cn":
				ch_cn.SetActive(true);
				break;
			case "zh_tw":
				ch_tw.SetActive(true);
				break;
			case "ko":
				ko.SetActive(true);
				break;
			default:
				en.SetActive(true);
				break;
		}

		// A child named exactly like the code is also activated, so such a child must exist for
		// this line to succeed.
		transform.Find(this.D_Localize).gameObject.SetActive(true);
	}

	private string D_Localize {
		get {
			return DB.D_Localize;
		}
	}
}
