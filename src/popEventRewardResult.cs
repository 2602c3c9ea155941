/*
 * Reward popup. On enable it plays a sound and reads PopSub.oData as "shop@category@name@count".
 * It shows a fixed description and the item's thumbnail, then writes the parsed count into
 * DB.D_InteriorHave under the full oData string as key.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class popEventRewardResult : MonoBehaviour {
	[SerializeField] private SpriteAtlas saRewardImage;
	[SerializeField] private Image imgThumbnail;
	[SerializeField] private Text txtDescription;
	[SerializeField] private AudioClip acGet;
	
	string xInteriorName = "";
	private string sRewardItem;
	
	void Awake () {}
	
	

	void OnEnable () {
		SE.Play(acGet);
		Reload();
	}
	
	void Start () {}

	void Update () {}


	void OnDisable () {}
	

	public void Reload(){
		string reward = (string)PopSub.oData;
		
		DescriptionReload(reward);
		ImageReload(reward);
		
		// Field 3 must parse as an integer, or this throws.
		int itemCount = int.Parse(reward.Split('@')[3]);
		GetReward(reward, itemCount);
	}
	
	
	private void DescriptionReload(string _sName){
		txtDescription.text = L10N.Key("GetFurniture");
	}

	private void ImageReload(string _sReward){
		Sprite item;
		Vector3 vScale = new Vector3(2, 2, 2);
		
		string[] data = _sReward.Split('@');
		string situation = data[0];	
		string category = data[1];
		string sName = data[2];
        
		// The folder is the category plus the "tmb" suffix J_Interior gives for this reward.
		string sPath = "interior_shop/" + category + J_Interior.sValue(_sReward, "tmb") + "/" + sName;
		Debug.Log("sDirectly ："+ situation);
		Debug.Log("sPath ："+ sPath);
		item = Resources.Load<Sprite>(sPath);
		
		// Mats show at 0.7 and everything else at twice native size.
		if(category == "mat") vScale = new Vector3(0.7f, 0.7f, 0.7f);
        imgThumbnail.GetComponent<Image>().sprite = item;
		imgThumbnail.GetComponent<Image>().SetNativeSize();
		imgThumbnail.transform.localScale = vScale;
	}

	private void GetReward(string _sReward, int count){
		xInteriorName = _sReward;
		// The count is assigned, not added to any value already stored under this key.
		D_InteriorHave = count;
	}
	
	// ******************** db ********************
	private int D_InteriorHave {
		get { return DB.Val(DB.D_InteriorHave, xInteriorName); }
		set { DB.D_InteriorHave = DB.Val(DB.D_InteriorHave, xInteriorName, value); }
	}
}
