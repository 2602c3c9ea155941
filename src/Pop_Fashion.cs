/*
 * Fashion popup with hat and glasses tabs and a preview of what is worn. MasterReload hides both
 * previews, then shows the sprite for each key set true under "other@hat@" or "other@glass@".
 * Edit_Fashion_List calls it after each tap. On disable, every object tagged "Master" reloads its
 * OwnerFashion so the choice appears in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Pop_Fashion : MonoBehaviour {
	[SerializeField] private GameObject imgHat;
	[SerializeField] private GameObject imgGlass;
	[SerializeField] private GameObject scrollHat;
	[SerializeField] private GameObject scrollGlass;
	[SerializeField] private Button btnHat;
	[SerializeField] private Button btnGlass;
	
	
	private void Awake () {}

	void OnEnable () {}

	void Start () {
		MasterReload();
		TabChange("Hat");
	}

	void Update () {}


	void OnDisable () {
		GameObject[] master = GameObject.FindGameObjectsWithTag("Master");
		foreach(GameObject p in master){
			p.GetComponent<OwnerFashion>().Reload();
		}
	}
	

	//******************** system function ********************
	public void TabChange(string _sName){
		// The current tab's button is disabled, and any name other than "Hat" selects glasses.
		bool b = (_sName == "Hat") ? true : false;
		scrollHat.SetActive(b);
		btnHat.interactable = !b;
		scrollGlass.SetActive(!b);
		btnGlass.interactable = b;
	}
	//******************** system function ********************
	
	
	public void MasterReload(){
		imgHat.SetActive(false);
		imgGlass.SetActive(false);
		FashionHave();
	}
	

	public void Reset(){	// リセット
		imgHat.SetActive(false);
		imgGlass.SetActive(false);
		
		// Clears every set flag, but only hides the previews and leaves list rows as they are.
		foreach(KeyValuePair<string,bool> pair in DB.D_FashionHave){
			if(pair.Value){
				S_FashionHave(pair.Key, false);
			}
		}
	}


	private void FashionHave(){
		foreach(KeyValuePair<string,bool> pair in DB.D_FashionHave){
			if(!pair.Value) continue;
			
			if(pair.Key.StartsWith("other@hat@")){
				// If several hats are set, the last one enumerated is shown.
				ReloadSprite(imgHat, pair.Key);
			}
			if(pair.Key.StartsWith("other@glass@")){
				ReloadSprite(imgGlass, pair.Key);
			}
		}
	}
	
	private void ReloadSprite(GameObject _obj, string _str){
		_obj.SetActive(true);
		string[] s = _str.Split('@');
		// For example, "other@hat@cap" loads "Fashion/hat/cap" and shows its second sprite.
		Sprite[] ss = Resources.LoadAll<Sprite>("Fashion/"+ s[1] +"/"+ s[2]);
        _obj.GetComponent<Image>().sprite = ss[1];
	}


	// ******************** db ********************
	private void S_FashionHave(string s, bool b) {
		DB.D_FashionHave = DB.Val(DB.D_FashionHave, s, b);
	}
}
