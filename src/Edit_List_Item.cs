/*
 * One furniture row in the picker, named "directly@category@item". Send stores the spot and works
 * out the free count, which is the stored count minus every spot already set to this item. It also
 * loads the thumbnail and shows a badge if this spot holds the item. Click unmarks the sibling
 * rows, which get their count back, writes the spot's value and tells the selected Edit_EditButton
 * to redraw. Rows destroy themselves when disabled, so hiding the list clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Edit_List_Item : MonoBehaviour {
	[SerializeField] private Text txt_Count;
	[SerializeField] private GameObject g_Batch;
	[SerializeField] private GameObject g_Thumbnail;
	
	private string sPosition;
	private string sDirectly;
	private string sCategory;
	private string sItem;
	private int iHaveCount;
	private bool bActive;
	
	
	void Awake () {
		if(GetComponent<Button>() != null){
			GetComponent<Button>().onClick.AddListener(() => Click());
		}
	}
	
	
	void OnEnable () {}

	void Start () {}

	void Update () {}


	void OnDisable () {
		// Once disabled, a row is gone for good; Edit_List_Content rebuilds rows on the next
		// enable.
		Destroy(gameObject);
	}
	

	public void Send(string _sPosition){
		sPosition = _sPosition;
		string[] s = gameObject.name.Split('@');
		sDirectly = s[0];
		sCategory = s[1];
		sItem = s[2];
		HaveCount();
		ReloadSprite();
		// The row is active when this spot already holds exactly this item.
		bActive = (D_InteriorSet == gameObject.name)? true : false;
		g_Batch.SetActive(bActive);
	}
	
	//******************** system function ********************
	public void Click(){
		// The row already placed at this spot changes nothing, so its count stays.
		if(bActive) return;
		// No free copies left, so the player gets a message instead of a placement.
		if(iHaveCount <= 0) {
			PopClass.PopCheck(L10N.Key("AllSetFurniture"), L10N.Key("Close"));
			return;
		}
		bActive = true;
		g_Batch.SetActive(bActive);
		// Siblings are released before the write, so the row that held this spot gets its count
		// back by one.
		AllReload();
		SelectList();

		// Shown count drops by one as this row takes the spot, e.g. 3 owned, 1 elsewhere: 2 before,
		// 1 after.
		txt_Count.text = (--iHaveCount).ToString();	//	数減らして表示
	}
	//******************** system function ********************
	
	
	private void Reload(){	//	選択解除
		// Only the active row returns a copy, so inactive siblings keep their counts.
		if(bActive == false) return;
		bActive = false;
		g_Batch.SetActive(bActive);
		txt_Count.text = (++iHaveCount).ToString();	//	数戻して増やして表示
	}


	private void SelectList(){	// 選択処理
		//	変更
		D_InteriorSet = gameObject.name;
		// Relies on TapBrush having stored the spot object that opened this popup.
		CD.C_SelectInterior.transform.GetComponent<Edit_EditButton>().Reload();	//	更新
	}

	private void AllReload(){
		foreach(Transform child in gameObject.transform.parent) {
			if(gameObject.name == child.name) continue;	//	自分は除く
			child.GetComponent<Edit_List_Item>().Reload();
		}
	}
	
	private void HaveCount(){
		iHaveCount = D_InteriorHave;
		foreach(KeyValuePair<string,string> pair in DB.D_InteriorSet){
			// Every spot holding this item counts, this one included; owned 3 and placed here plus
			// once elsewhere shows 1.
			if(pair.Value == gameObject.name) iHaveCount--;
		}
		txt_Count.text = iHaveCount.ToString();
	}

	private void ReloadSprite(){
		// Changes sCategory itself, so the scale checks below compare the thumbnail folder name,
		// which this row's own item names.
		sCategory = sCategory + J_Interior.sValue(gameObject.name, "tmb");
		Image img = g_Thumbnail.GetComponent<Image>();
		img.sprite = Resources.Load<Sprite>("interior_"+ sDirectly +"/"+ sCategory +"/"+ sItem);
		img.SetNativeSize();
		// 0.9 is the default scale, and the folders listed below override it.
		g_Thumbnail.GetComponent<RectTransform>().localScale = new Vector2(0.9f, 0.9f);
		
		if(sCategory == "mat"){
			g_Thumbnail.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 0.3f);
		}
		if(sCategory == "les_counter_tmb"){
			g_Thumbnail.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
		}
		if(sCategory == "drink_counter_tmb"){
			g_Thumbnail.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
		}
		if(sCategory == "eat_screen_tmb"){
			g_Thumbnail.GetComponent<RectTransform>().localScale = new Vector3(0.55f, 0.55f, 0.55f);
		}
	}
	
	
	// ******************** db ********************
	private string D_InteriorSet {
		get { return DB.Val(DB.D_InteriorSet, sPosition); }
		set { DB.D_InteriorSet = DB.Val(DB.D_InteriorSet, sPosition, value); }
	}
	
	private int D_InteriorHave {
		get { return DB.Val(DB.D_InteriorHave, gameObject.name); }
		set { DB.D_InteriorHave = DB.Val(DB.D_InteriorHave, gameObject.name, value); }
	}
}
