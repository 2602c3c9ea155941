/*
 * Fills a list with one row per fashion item of a category. On each enable or tab tap it clears
 * the children and restarts a coroutine. The coroutine instantiates Prefab_Item for each matching
 * DB.D_FashionHave key, names the row after the key and waits 0.02 seconds between rows. Each
 * Edit_Fashion_List row reads its name in Start.
 */
using System.Collections;
using UnityEngine;

public class Fashion_List_Content : MonoBehaviour {
	[SerializeField] private GameObject Prefab_Item;
	[SerializeField] private string sCategory;
	
	
	void Awake () {}

	void OnEnable () {
		Reload();
	}

	void Start () {}

	void Update () {}


	void OnDisable () {}
	

	public void TapSelect(){
		Reload();
	}
		
	private void Reload(){
		foreach(Transform child in gameObject.transform) {
			Destroy(child.gameObject);
		}
		// A list still being built stops adding rows.
		StopAllCoroutines();
		StartCoroutine("ItemListCreate");
	}
	
	
	
	IEnumerator ItemListCreate() {
		foreach(var pair in DB.D_FashionHave) {
			// This is a prefix test that ignores the flag, so worn and unworn items are both
			// listed.
			if(pair.Key.StartsWith("other@"+ sCategory)){
				Create(pair.Key);
				yield return new WaitForSeconds(0.02f);
			}
        }
	}
	
	private void Create(string _Key){
        GameObject obj = Instantiate(Prefab_Item, Vector3.zero, Quaternion.identity);
		obj.transform.SetParent(gameObject.transform);
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.name = _Key;
	}
}
