/*
 * One row in the fashion picker, named "other@category@item" by Fashion_List_Content. The name
 * gives the category and item for its thumbnail. Tapping sets this item's flag true in
 * DB.D_FashionHave, sets every sibling row's flag false and then asks Pop_Fashion to redraw the
 * worn items.
 */
using UnityEngine;
using UnityEngine.UI;

public class Edit_Fashion_List : MonoBehaviour {
	[SerializeField] private string sCategory;
	[SerializeField] private GameObject gImgFashion;
	
	private Pop_Fashion scPop_Fashion;
	private string sOwnName;
	

	void Awake () {
		// The popup must exist at this path when the row wakes.
		scPop_Fashion	= GameObject.Find("PopMain/popEditFashion").GetComponent<Pop_Fashion>();
	}
	
	
	void OnEnable () {}

	void Start () {
		// This runs in Start rather than Awake because Fashion_List_Content sets the name only
		// after Instantiate returns.
		string[] s = gameObject.name.Split('@');
		sCategory = s[1];
		sOwnName = s[2];
		FashionCheck();
	}

	void Update () {}


	void OnDisable () {}
	

	//******************** system function ********************
	public void Tap(){
		D_FashionHave(gameObject.name, true);
		// Among these rows, only the tapped one keeps its flag set.
		AllReload();	//	 他のセットを外す
		scPop_Fashion.MasterReload();
	}
	//******************** system function ********************
	
	
	public void Reload(){
		D_FashionHave(gameObject.name, false);
	}


	private void AllReload(){
		foreach(Transform child in gameObject.transform.parent) {
			if(gameObject.name == child.name) continue;
			child.GetComponent<Edit_Fashion_List>().Reload();
		}
	}
	
	private void FashionCheck(){
		ReloadSprite();
	}

	private void ReloadSprite(){
		Sprite[] s = Resources.LoadAll<Sprite>("Fashion/"+ sCategory +"/"+ sOwnName);
		// The sprite sheet at this path needs at least two sprites, since the second one is shown.
		gImgFashion.GetComponent<Image>().sprite = s[1];
		gImgFashion.GetComponent<Image>().SetNativeSize();
	}
	
	// ******************** db ********************
	private bool D_FashionHave(string s) {
		return DB.Val(DB.D_FashionHave, s);
	}
	private void D_FashionHave(string s, bool b) {
		DB.D_FashionHave = DB.Val(DB.D_FashionHave, s, b);
	}
}
