/*
 * Fills a UI Text with the current language's font from M_Localize and with the string for key
 * sData from J_InLocalize. Enabling skips this work when the language hasn't changed.
 */
using UnityEngine;
using UnityEngine.UI;



public class LocalizeText : MonoBehaviour {
	
	[SerializeField]
	private string sData="";
	private string sCode="";
	
	void Awake(){
		tag = "Localize";
	}
	void OnEnable(){
        if (sCode == DB.D_Localize) { return; }
        Reload();
	}
	void Start(){
	}
	void Update () {
	}


	void OnDisable(){
	}
	
	public void Reload(){
		sCode = DB.D_Localize;
		
		GetComponent<Text>().font = M_Localize.instance.LanguageFont;

		// With an empty key only the font changes, and the existing text stays.
		if (sData == "") { return; }

		GetComponent<Text>().text = J_InLocalize.instance.Key(sData, sCode);
	}
}
