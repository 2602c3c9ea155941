/*
 * Builds the list of owned furniture that can go into the spot the popup was opened for. On enable
 * it reads "spot@category" from PopMain.oData. A coroutine then collects DB.D_InteriorHave keys of
 * that category with a non-zero count, sorts them and adds one Edit_List_Item row every 0.01
 * seconds. Tab buttons call Tap_Select to switch category and rebuild the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Edit_List_Content : MonoBehaviour {
	[SerializeField] private GameObject Interior_List;
	
	private string sPosition;
	private string sDirectly;
	private string sCategory;
	private string sItem;
	
	
	void Awake () {}


	private void OnEnable () {
		// Expects the "spot@category" string that Edit_EditButton.PopOpen built.
		string[] s = ((string)PopMain.oData).Split('@');
		sPosition = s[0];
		sCategory = s[1];
		Reload();
	}
	
	
	void Start () {}

	void Update () {}


	private void OnDisable () {}
	

	//******************** system function ********************
	public void Reload(){
		foreach(Transform child in gameObject.transform) {
			Destroy(child.gameObject);
        }
		// A list still being built for the last tab stops adding rows.
		StopAllCoroutines();
		StartCoroutine("ItemListCreate");
	}
	
	
	// タブ選択
	public void Tap_Select(string _sCategory){
		sCategory = _sCategory;
		Reload();
	}
	//******************** system function ********************


	IEnumerator ItemListCreate() {
		// ホルダーの中の家具でループ
		List<string> l = new List<string>();
		foreach(KeyValuePair<string,int> pair in DB.D_InteriorHave){
			// Stand lights and plants share one list, so either tab shows keys of both.
			if(sCategory == "stand_light" || sCategory == "plant"){
				if(!pair.Key.Contains("@stand_light@") && !pair.Key.Contains("@plant@")) continue;
			} else {
				// The '@' on both sides matches the whole middle field, so "@mat@" misses a
				// category that only starts with "mat".
				if(!pair.Key.Contains("@"+ sCategory +"@")) continue;
			}
			// Only a count of exactly zero is skipped.
			if(pair.Value == 0) continue;
			l.Add(pair.Key);
		}
		// Sorting by key orders rows by the directly part first.
		l.Sort();

		foreach(string k in l) {
			Create(k);
			yield return new WaitForSeconds(0.01f);
        }
	}

	private void Create(string _Key){
        GameObject obj = Instantiate(Interior_List, Vector3.zero, Quaternion.identity);
		obj.transform.SetParent(gameObject.transform);
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.name = _Key;
		// Send splits the object name, so the name has to be set first.
		obj.GetComponent<Edit_List_Item>().Send(sPosition);
	}
}
