/*
 * Picks the font for the language in DB.D_Localize at Awake and on each Reload. It falls back to
 * the en font when that language's font is unassigned or the code is unknown. LocalizeText reads
 * the result from LanguageFont.
 */
using UnityEngine;
using UnityEngine.UI;



public class M_Localize : MonoBehaviour {

	public static M_Localize instance;
	
	public bool LocalJson=true;
	[SerializeField]
	[Header("Language Font")]
	private Font en;
	[SerializeField]
	private Font jp;
	[SerializeField]
	private Font zh_cn;
	[SerializeField]
	private Font zh_tw;
	[SerializeField]
	private Font ko;
	[HideInInspector]
	public Font LanguageFont;
	
	private void Awake() {
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else {
            Destroy(this.gameObject);
        }
		// Reload runs on duplicates too, before their deferred destruction.
		Reload();
    }
	void OnEnable(){
	}
	private void Start (){
	}
	void Update () {
	}

	void OnDisable(){
	}
	public void Reload(){

		switch (DB.D_Localize){
			case "jp":
				LanguageFont = jp ? jp : en;
				break;
			case "zh_tw":
				LanguageFont = zh_tw ? zh_tw : en;
				break;
			case "zh_cn":
				LanguageFont = zh_cn ? zh_cn : en;
				break;
			case "ko":
				LanguageFont = ko ? ko : en;
				break;
			default:
				LanguageFont = en;
				break;
		}
		
	}
}
