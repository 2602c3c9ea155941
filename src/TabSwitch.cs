/*
 * Sets a tab button's look: the selected tab shows tab_bg_on and cannot be pressed, and the others
 * show tab_bg_off. The first sibling starts selected. A click turns every sibling off and then
 * turns this one back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabSwitch : MonoBehaviour {
	[SerializeField] private Sprite tab_bg_on;
	[SerializeField] private Sprite tab_bg_off;
	
	
	void Awake () {
		if(GetComponent<Button>() != null){
			GetComponent<Button>().onClick.AddListener(() => PointerClick());
		}
	}

	void OnEnable () {}

	void Start () {
		if(transform.GetSiblingIndex() == 0){
			Show(true);
		}
	}

	void Update () {}


	void OnDisable () {}
	

	private void PointerClick(){	// 選択表示
		AllReload();
	}
	
	public void Show(bool b){	// 選択表示
		Sprite sprite = (b) ? tab_bg_on : tab_bg_off;
		transform.GetComponent<Image>().sprite = sprite;
		GetComponent<Button>().interactable = !b;
	}
	
	private void AllReload(){
		foreach(Transform child in transform.parent.transform) {
			child.GetComponent<TabSwitch>().Show(false);
			// Runs after each sibling, so the clicked tab ends selected even though the loop also
			// switches it off.
			Show(true);
		}
	}
}
