using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Typewriter text with a repeating speech sound, an optional blinking arrow at the end, and a
/// callback used by Skip.
/// </summary>
public class FlowText : MonoBehaviour
{
	[SerializeField,Multiline(2)] string sWord = ""; // テキスト
	[SerializeField] Text txtWord;			// 表示テキスト
	[SerializeField] Button btnNext;
	[SerializeField] GameObject gArrow;		// 次へボタン点滅アイコン
	bool bArrow;
	bool txtSE = true;

	AudioClip acSE;
	Sequence xAni;
	System.Action xAction;

	void Awake()
	{
		acSE = Resources.Load<AudioClip>("Audio/SE/Speech");
	}

	void OnEnable()
	{
		// テキスト初期化
		txtWord.text = "";
	}

	void Start()
    {
    }

    void Update()
    {
    }

	void OnDisable()
    {
		// Stops the typing tween so it does not keep writing into disabled text.
		xAni.Kill();
    }

	// =================================================================================================

	// 保持しているテキストを消去
	public void Reset()
	{
		sWord = "";
	}

	// テキスト表示
	public void Send(string _sText)
	{
		// 残留表示の除去
		if (gArrow && gArrow.activeSelf) { gArrow.SetActive(false); }

		// ワードのチェック
		sWord = _sText != "" ? _sText : sWord;

		// テキスト表示
		MessageText(sWord);
	}

    public void Send(System.Action _action,string _sText)
    {
		// 残留表示の除去
		if (gArrow && gArrow.activeSelf) { gArrow.SetActive(false); }

		xAction = _action;

		// ワードのチェック
		sWord = _sText != "" ? _sText : sWord;

		// テキスト表示
		MessageText(sWord);
	}

    public void Send(string _sText,bool b)
    {
		// 残留表示の除去
		if (gArrow && gArrow.activeSelf) { gArrow.SetActive(false); }

		bArrow = b;

		// ワードのチェック
		sWord = _sText != "" ? _sText : sWord;

		// テキスト表示
		MessageText(sWord);
	}

    public void Send(System.Action _action,string _sText,bool b)
    {
		// 残留表示の除去
		if (gArrow && gArrow.activeSelf) { gArrow.SetActive(false); }

		bArrow = b;
		xAction = _action;

		// ワードのチェック
		sWord = _sText != "" ? _sText : sWord;

		// テキスト表示
		MessageText(sWord);
	}


	// 会話をスキップする
	public void Skip()
	{
		// Once typing is done, Skip runs the stored callback, if an overload with an action set
		// one; before that it only finishes the typing.
		if (txtSE == true) { xAction?.Invoke(); return;}
		xAni.Complete();
	}

	// ------------------------------------------------------------

	// テキスト表示
	void MessageText(string _sText)
	{
		// A text sent while the last one is still typing takes over: the old typing and its sound stop.
		xAni.Kill();
		StopAllCoroutines();
		txtWord.text = "";
		txtSE = false;
		StartCoroutine(TextAudio());

		// 0.07 seconds per character, the same as the sound interval, so the sound plays about
		// once per letter.
		xAni = DOTween.Sequence()
			.Append(txtWord.DOText(_sText,_sText.Length * 0.07f,true))
			.OnComplete(() =>
			{
				txtSE = true;
				if(gArrow)
				{
					gArrow.SetActive(bArrow);
				}
			});
	}

	// テキスト効果音
	IEnumerator TextAudio()
	{
		// Chains itself every 0.07 seconds until the tween completion sets txtSE, which ends the
		// loop.
		if(txtSE == true) { yield break; }
		if(acSE) { SE.Play(acSE); }
		yield return new WaitForSeconds(0.07f);
		StartCoroutine(TextAudio());
		yield break;
	}
}
