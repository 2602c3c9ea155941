/*
 * Shows one line of dialogue at a time. SendMessage picks the speaker portrait and types the text
 * character by character with DOTween while a sound repeats. TapSkip first completes the typing;
 * once the text is complete, it runs the callback passed to SendMessage. The txtSE flag records
 * whether typing has finished, and both TapSkip and the sound loop read it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;



public class FlowTextAction : MonoBehaviour
{



    // --------------------------------------------------



    [SerializeField] private Text txtWord;
    [SerializeField] private AudioClip acSE;

    [SerializeField] private GameObject gArrow;



    [SerializeField] private GameObject gOwner;
    [SerializeField] private GameObject gGrandmother;
    [SerializeField] private GameObject gTelephone;



    // --------------------------------------------------



    private Sequence xAni;
    /// <summary>
    /// Stored by SendMessage and run by TapSkip only after the text has fully appeared; each
    /// SendMessage call replaces it.
    /// </summary>
    private Action aAction;



    // --------------------------------------------------



    void Awake()
    {
        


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



    public void SendMessage(System.Action _aAction, string _sTarget, string _sText)
    {
        Debug.Log("メッセージ ：" + _sTarget + " / " + _sText);
        this.aAction = _aAction;

        // The portrait is set before the text, so the speaker is visible when typing starts.
        ReloadImage(_sTarget);
        MessageText(_sText);
    }
    public void TapSkip()
    {
        // A tap while typing completes the tween, which fires OnComplete and shows the arrow; only
        // the next tap runs the stored action.
        if (this.txtSE == true)
        {
            this.aAction();
        }
        else
        {
            this.xAni.Complete();
        }
    }



    /// <summary>
    /// True once the current text has fully appeared; TextAudio checks it to stop its loop.
    /// </summary>
    private bool txtSE = true;
    private void MessageText(string _sText)
    {
        gArrow.SetActive(false);

        this.txtWord.text = "";
        this.txtSE = false;

        StartCoroutine(TextAudio());

        // Typing takes 0.07 s per character, so a 20-character line takes 1.4 s, matching the
        // sound interval in TextAudio.
        xAni = DOTween.Sequence()
            .Append(this.txtWord.DOText(_sText, _sText.Length * 0.07f))
            .OnComplete(() =>
            {
                this.txtSE = true;
                gArrow.SetActive(true);
            });

    }
    /// <summary>
    /// Plays the sound, waits 0.07 s and starts itself again as a new coroutine until txtSE turns
    /// true.
    /// </summary>
    private IEnumerator TextAudio()
    {
        if (this.txtSE == true)
            yield break;

        SE.Play(acSE);

        yield return new WaitForSeconds(  0.07f);
        StartCoroutine(TextAudio());


    }



    private void ReloadImage(string _sTarget)
    {
        if (gOwner.activeSelf == true)
            gOwner.SetActive(false);

        if (gGrandmother.activeSelf == true)
            gGrandmother.SetActive(false);

        if (gTelephone.activeSelf == true)
            gTelephone.SetActive(false);



        // A target that matches none of the three names leaves all portraits hidden.
        if (_sTarget == "Owner")
        {
            this.gOwner.SetActive(true);
        }
        if (_sTarget == "Grandmother")
        {
            this.gGrandmother.SetActive(true);
        }
        if (_sTarget == "Telephone")
        {
            this.gTelephone.SetActive(true);
        }
    }
}
