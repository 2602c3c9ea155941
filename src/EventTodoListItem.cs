/*
 * One levelled event challenge for selling a bread type. The stored level for
 * "<BreadName>_Halloween2020" picks a data row whose '@' fields 0, 2, 3 and 4 give the target,
 * reward category, reward name and count. Progress is the logged sell count for the bread, capped
 * at the target and shown as text and a slider. At the target the get button appears.
 * ClickGetReward hands the reward to the result popup, raises the level and redraws. Above level 5
 * the row shows as complete with a full 120/120 meter.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventTodoListItem : MonoBehaviour {
	[SerializeField] private string BreadName;
	[SerializeField] private Slider SliderMeter;
	[SerializeField] private GameObject TitleText;
	[SerializeField] private GameObject imgThumbnail;
	[SerializeField] private GameObject imgComplete;
	[SerializeField] private GameObject CountText;
	[SerializeField] private GameObject GetButton;
	
	string max;
	string category;
	string rewardName;
	string rewardCount;
	string TodoName = "";
	
	void Awake () {
		// Set in Awake so the key is ready before OnEnable's Reload reads the level.
		TodoName = BreadName + "_Halloween2020";
	}

	void OnEnable () {
		Reload();
	}
	
	void Start () {}

	void Update () {}


	void OnDisable () {}
	

	public void Reload(){
		imgComplete.SetActive(false);
		// No event data is read for levels above 5.
		if(D_EventTodoLevel > 5){
			ShowTitle( L10N.Key("Challenge_Complete"));
			ShowButton(false);
			CountShow(120, 120);
			ShowSlider(120, 120);
			imgThumbnail.SetActive(false);
			imgComplete.SetActive(true);
			return;
		}
		LoadRewardData(D_EventTodoLevel);
		ShowTitle(L10N.Key("Sell" + BreadName));
		int now = D_LogInt("Sell" + BreadName);
		int nextMax = int.Parse(max);
		// Capping keeps the display at "max/max" and the slider at 1 even when more have been
		// sold.
		now = (now > nextMax)? nextMax : now;
		CountShow(now, nextMax);
		ShowSlider(now, nextMax);
		ShowThumbnail(category, rewardName);
		// The button appears only once the capped count reaches the target.
		ShowButton((now >= nextMax));
	}
	
	
	public void ClickGetReward(){
		// popEventRewardResult parses this string, taking field 3 as the count.
		PopSub.oData = "shop@" + category + "@" + rewardName + "@" + rewardCount;
		PopSub.Open("popEventRewardResult");
		// The level rises right after the popup opens, so the Reload that follows loads the next
		// target.
		int i = D_EventTodoLevel + 1;
		D_EventTodoLevel = i;
		Reload();
	}
	
	
	
	private void LoadRewardData(int level){
		string s = J_Event(TodoName, "v"+ level);	//	SellGingerbread_Halloween2020
		Debug.Log("data ："+ s);
		string[] m = s.Split('@');
		max = m[0];
		category = m[2];
		rewardName = m[3];
		rewardCount = m[4];
	}
	
	
	//******************** UI ********************
	private void ShowTitle(string name){
		TitleText.GetComponent<Text>().text = name;
	}
	
	private void ShowButton(bool show){
		GetButton.SetActive(show);
	}
	
	private void ShowSlider(float now, float max){
		// For example, 30 of 120 gives 0.25.
		float rate = now/max;
		SliderMeter.value = rate;
	}
	
	private void CountShow(int now, int max){
		CountText.GetComponent<Text>().text = now + "/" + max;
	}
	
	private void ShowThumbnail(string category, string name){
		// These three categories use their "_view" folder, and the scale checks below compare the
		// renamed value.
		category = (category == "ceiling_light")? category + "_view" : category;
		category = (category == "wall")? category + "_view" : category;
		category = (category == "floor")? category + "_view" : category;
		string path = "interior_shop/" + category + "/" + name;
		Debug.Log("path ："+ path);
		Sprite item = Resources.Load<Sprite>(path);
        imgThumbnail.GetComponent<Image>().sprite = item;
		imgThumbnail.GetComponent<Image>().SetNativeSize();
		
		Vector3 s = Vector3.one;
		if(category == "mat") 			s = new Vector3(0.3f, 0.3f, 0.3f);
		if(category == "floor_view") 	s = new Vector3(0.4f, 0.4f, 0.4f);
		if(category == "wall_view") 	s = new Vector3(0.3f, 0.3f, 0.3f);
		imgThumbnail.transform.localScale = s;
	}
	
	private void ShowMiniIcon(){
		
	}
	//******************** UI ********************
	
	
	
	// ******************** db ********************
	private int D_LogInt(string s) {
		return DB.Val(DB.D_LogInt, s);
	}
	
	private string J_Event(string _s, string _val) {
		return J_InEvent.instance.Key(_s, _val);
	}
	
	private int D_EventTodoLevel {
		get { return DB.Val(DB.D_EventTodoLevel, TodoName); }
		set { DB.D_EventTodoLevel = DB.Val(DB.D_EventTodoLevel, TodoName, value); }
	}
}
