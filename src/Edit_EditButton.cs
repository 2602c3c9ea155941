/*
 * Shows the furniture placed at one spot in a room and opens the picker popup for that spot. The
 * GameObject's name is the spot key, and the stored value for that key is a
 * "directly@category@item" string. That value decides whether the spot shows a sprite, a basket
 * sprite or an instantiated prefab. TapBrush calls Click, which opens the popup only while the
 * screen is "Change". After a pick, Edit_List_Item calls Reload, and EditMode shows the edit
 * button only when something is placed here.
 */
using UnityEngine;

public class Edit_EditButton : MonoBehaviour {
	[SerializeField] private string PopName;
	[SerializeField] private string sCategory;
	[SerializeField] private bool bBasket;
	[SerializeField] private bool bPrefab;
	
	private string sPosition;
	private string sDirectly;
	private string sItem;
	private string sData;
	
	private GameObject btn_EditButton;
	private GameObject gInterior;
	
	
	void Awake () {
		// The object name becomes the lookup key for every DB read and write below, so each spot
		// object needs its own name.
		sPosition = gameObject.name;
		btn_EditButton = transform.Find("btn_Edit").gameObject;
		// Prefab spots have no img_Interior child, so gInterior stays null and ItemReload checks
		// for that before touching it.
		if(bPrefab) return;
		gInterior = transform.Find("img_Interior").gameObject;
	}
	
	
	void OnEnable () {}
	
	void Start () {
		btn_EditButton.SetActive(false);
		ItemReload();
	}

	void Update () {}


	void OnDisable () {}
	

	//******************** system function ********************
	public void Click(){
		if(CD.C_ScreenName != "Change") return;
		PopOpen();
	}
	//******************** system function ********************
	
	
	public void Reload(){
		ItemReload();
	}
	
	
	public void EditMode(bool b){
		Edit(b);
	}


	private void PopOpen(){
		// For example, spot "desk_1" with category "chair" sends "desk_1@chair", and
		// Edit_List_Content splits it back on '@'.
		string data = sPosition +"@"+ sCategory;
		PopMain.Open(PopName, data);
	}
	
	private void ItemReload(){
		// The old item is hidden first, so an empty spot ends up showing nothing.
		if(gInterior && gInterior.activeSelf){
			gInterior.SetActive(false);
		}
		// Returning here leaves sCategory at its serialized value, because it is only overwritten
		// from stored data below.
		if(D_InteriorSet == "") return;
		if(gInterior){
			gInterior.SetActive(true);
		}
		
		// The stored value needs at least three '@' parts, and the stored category replaces
		// sCategory so a later PopOpen sends it.
		string[] dData = D_InteriorSet.Split('@');
		sDirectly = dData[0];
		sCategory = dData[1];
		sItem = dData[2];
		
		if(bPrefab){
			// Clears the previous prefab instance but keeps the edit button; Destroy takes effect
			// at the end of the frame.
			foreach(Transform child in gameObject.transform) {
				if(child.name != "btn_Edit") Destroy(child.gameObject);
			}
			
			PrefabObject();
			return;
		}
		
		if(bBasket){
			BasketSprite();
			return;
		}
		
		ReloadSprite();
	}


	private void Edit(bool b){
		if(D_InteriorSet != ""){
			btn_EditButton.SetActive(b);
		}
	}



	// ******************** Object ********************
	private void ReloadSprite(){
		Sprite sItm = Resources.Load<Sprite>("interior_"+ sDirectly +"/"+ sCategory +"/"+ sItem);
        gInterior.GetComponent<SpriteRenderer>().sprite = sItm;
	}

	private void BasketSprite(){
		// The basket folder follows this spot's stored level, so level 2 gives "basket_2".
		Sprite sItm = Resources.Load<Sprite>("interior_"+ sDirectly +"/basket_"+ D_Level +"/"+ sItem);
        gInterior.GetComponent<SpriteRenderer>().sprite = sItm;
	}

	private void PrefabObject(){
		GameObject sItm = Resources.Load<GameObject>("interior_other/"+ sCategory +"/"+ sItem);
		sItm.name = sItem;
        GameObject obj = Instantiate(sItm, Vector3.zero, Quaternion.identity);
		obj.transform.SetParent(gameObject.transform);
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.one;
	}

	
	// ******************** db ********************
	private string D_InteriorSet {
		get { return DB.Val(DB.D_InteriorSet, sPosition); }
		set { DB.D_InteriorSet = DB.Val(DB.D_InteriorSet, sPosition, value); }
	}
	
	private int D_Level {
		get { return DB.Val(DB.D_Level, sPosition); }
		set { DB.D_Level = DB.Val(DB.D_Level, sPosition, value); }
	}
}
