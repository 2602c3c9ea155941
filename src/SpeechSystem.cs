/*
 * Types a line into txtWord at 0.07 seconds per character, so a 20-character line takes 1.4
 * seconds, while a speech sound repeats at the same rate. Skip finishes typing at once, and once
 * the line is complete it runs the callback given to Send.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SpeechSystem : MonoBehaviour
{
	[SerializeField] Text txtWord;			// 表示テキスト
	/// <summary>
	/// This stays false while a line is typing; both the sound loop and Skip read it.
	/// </summary>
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
	}

	void Start()
    {
    }

    void Update()
    {
    }

	void OnDisable()
    {
    }

	// =================================================================================================

	// テキスト表示
	public void Send(string _sWord)
	{
		// テキスト表示
		MessageText(_sWord);
	}

	public void Send(System.Action _action,string _sWord)
    {
		xAction = _action;

		// テキスト表示
		MessageText(_sWord);
	}


	// 会話をスキップする
	public void Skip()
	{
		if (txtSE == true) { xAction?.Invoke(); return;}
		xAni.Complete();
	}

	// ------------------------------------------------------------

	// テキスト表示
	void MessageText(string _sWord)
	{
		// A text sent while the last one is still typing takes over: the old typing and its sound stop.
		xAni.Kill();
		StopAllCoroutines();
		txtWord.text = "";
		txtSE = false;
		StartCoroutine(TextAudio());

		xAni = DOTween.Sequence()
			.Append(txtWord.DOText(_sWord,_sWord.Length * 0.07f,true))
			.OnComplete(() =>
			{
				txtSE = true;
            });
	}

	// テキスト効果音
	IEnumerator TextAudio()
	{
		if(txtSE == true) { yield break; }
		if(acSE) { SE.Play(acSE); }
		yield return new WaitForSeconds(0.07f);
		// Each pass starts a new coroutine, so the sound stops only when txtSE turns true or
		// MessageText stops all coroutines.
		StartCoroutine(TextAudio());
		yield break;
	}
}
