/*
 * Keeps a persistent overlay whose named children are switched on by name: TouchBlock, Transition,
 * popLanguage, popMessage and popCheck. The message and check methods activate their popup and
 * pass the callback, texts and optional sprite to the matching Send overload of its PopMessage or
 * PopCheck component. Only the first instance is kept across scenes.
 */
using UnityEngine;
using DG.Tweening;
using UniRx.Async;

public class M_Cover : MonoBehaviour {

	public static M_Cover instance;
	
	void Awake() {
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else {
            Destroy(this.gameObject);
        }
    }
	void Start(){
	}
	public void TouchBlock(bool b){
		transform.Find("TouchBlock").gameObject.SetActive(b);
	}
	/// <summary>
	/// Blocks touches for _f seconds, then lifts the block; 1.5 becomes a 1500 ms delay. Because
	/// the method is async void, the caller carries on at once.
	/// </summary>
	public async void TouchBlock(float _f){
		TouchBlock(true);
		// The cast truncates, so 0.0015 seconds becomes 1 ms.
		await UniTask.Delay((int)(_f*1000));
		TouchBlock(false);
	}
	public void Transition(){
		// Transition is only switched on here; this class never hides it.
		transform.Find("Transition").gameObject.SetActive(true);
	}
	public void LocalizeSetting(){
		transform.Find("popLanguage").gameObject.SetActive(true);
	}


	//確認
	public void PopMessage(System.Action _action, string _sTitle, string _sDescription, string _sNo, string _sYes){
		GameObject g = transform.Find("popMessage").gameObject;
		// SetActive comes before Send, so the popup's OnEnable runs before it receives its
		// content.
		g.SetActive(true); g.GetComponent<PopMessage>().Send(_action, _sTitle, _sDescription, _sNo, _sYes);
	}
	public void PopMessage(System.Action _action, string _sTitle, string _sDescription, string _sNo){
		GameObject g = transform.Find("popMessage").gameObject;
		g.SetActive(true); g.GetComponent<PopMessage>().Send(_action, _sTitle, _sDescription, _sNo);
	}
	public void PopMessage(string _sTitle, string _sDescription, string _sNo){
		GameObject g = transform.Find("popMessage").gameObject;
		g.SetActive(true); g.GetComponent<PopMessage>().Send(_sTitle, _sDescription, _sNo);
	}
	//チェック
	public void PopCheck(System.Action _action, string _sDescription, string _sNo, string _sYes){
		GameObject g = transform.Find("popCheck").gameObject;
		g.SetActive(true); g.GetComponent<PopCheck>().Send(_action, _sDescription, _sNo, _sYes);
	}
	public void PopCheck(System.Action _action, string _sDescription, string _sNo, string _sYes, Sprite _sp){
		GameObject g = transform.Find("popCheck").gameObject;
		g.SetActive(true); g.GetComponent<PopCheck>().Send(_action, _sDescription, _sNo, _sYes, _sp);
	}
	public void PopCheck(System.Action _action, string _sDescription, string _sNo){
		GameObject g = transform.Find("popCheck").gameObject;
		g.SetActive(true); g.GetComponent<PopCheck>().Send(_action, _sDescription, _sNo);
	}
	public void PopCheck(System.Action _action, string _sDescription, string _sNo, Sprite _sp){
		GameObject g = transform.Find("popCheck").gameObject;
		g.SetActive(true); g.GetComponent<PopCheck>().Send(_action, _sDescription, _sNo, _sp);
	}
	public void PopCheck(string _sDescription, string _sNo){
		GameObject g = transform.Find("popCheck").gameObject;
		g.SetActive(true); g.GetComponent<PopCheck>().Send(_sDescription, _sNo);
	}
	public void PopCheck(string _sDescription, string _sNo, Sprite _sp){
		GameObject g = transform.Find("popCheck").gameObject;
		g.SetActive(true); g.GetComponent<PopCheck>().Send(_sDescription, _sNo, _sp);
	}

	
}
