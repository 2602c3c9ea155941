/*
 * Plays BGM, sound effects and voice through three child AudioSources named BGM, SE and Voice,
 * behind static facades that forward to M_Audio.instance. Only the first instance survives scene
 * loads. A BGM change fades out for 0.3 seconds, loads a clip by name from Resources/Audio/BGM,
 * and fades back in to the stored volume. Stored volumes sit in DB.D_Volume as integers and are
 * read here divided by ten.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public static class SE {
    public static void Play(AudioClip ac) { if (ac) { M_Audio.instance.PlaySE(ac); } }
    public static void Stop() { M_Audio.instance.StopSE(); }
    public static void Volume(float f) { M_Audio.instance.VolumeSE(f); }
    /// <summary>
    /// Integer volumes are tenths, so 7 becomes 0.7.
    /// </summary>
    public static void Volume(int i) { M_Audio.instance.VolumeSE(i / 10f); }
}
public static class Voice {
    public static void Play(AudioClip ac) { if (ac) { M_Audio.instance.PlayVoice(ac); } }
    public static void Volume(float f) { M_Audio.instance.VolumeVoice(f); }
    public static void Volume(int i) { M_Audio.instance.VolumeVoice(i / 10f); }
}
public static class BGM {
    public static void StartBGM() { M_Audio.instance.StartBGM(); }
    public static void Entry(string s) { M_Audio.instance.Entry(s); }
    public static void Mute(bool b) { M_Audio.instance.MuteBGM(b); }
    public static void Change(string s) {
        M_Audio.instance.ChangeBGM(s);
    }
    public static void Volume(float f) { M_Audio.instance.VolumeBGM(f); }
    public static void Volume(int i) { M_Audio.instance.VolumeBGM(i / 10f); }
    public static void Down(bool b) { M_Audio.instance.DownBGM(b); }
}
public class M_Audio : MonoBehaviour {

    public static M_Audio instance;
    AudioSource asBGM, asSE, asVoice;
    string sNowBGM;

    void Awake() {
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else {
            Destroy(this.gameObject);
        }

        // These lookups run even on a duplicate, because Destroy only takes effect at the end of
        // the frame.
        asBGM = transform.Find("BGM").GetComponent<AudioSource>();
        asSE = transform.Find("SE").GetComponent<AudioSource>();
        asVoice = transform.Find("Voice").GetComponent<AudioSource>();
    }
    void Start() {
        asBGM.Stop();
    }
    void Update() { }

    //BGM====================================================
    public void Entry(string str) {
        // Unlike ChangeBGM, Entry neither checks nor updates sNowBGM, and it saves the name to
        // DB.D_BGM for StartBGM.
        StartCoroutine(ChangeSystemBGM(str));
        DB.D_BGM = str;
    }
    #region TitleBGM
    public void StartBGM() {
        asBGM.clip = ResourceBGM(DB.D_BGM);
        asBGM.Play();
        // Fades from the source's current volume up to the stored BGM volume over 1.5 seconds.
        asBGM.DOFade(D_VolumeBGM, 1.5f);
    }
    float D_VolumeBGM {
        get { return DB.Val(DB.D_Volume, "BGM") / 10f; }
        // The value is stored back as tenths, so 0.46 rounds to 5.
        set { DB.D_Volume = DB.Val(DB.D_Volume, "BGM", Mathf.RoundToInt(value * 10f)); }
    }
    #endregion
    public void VolumeBGM(float f) {
        // Sets the source directly without saving to DB, so the next fade returns to the stored
        // value.
        asBGM.volume = f;
    }
    public void MuteBGM(bool b) {
        asBGM.mute = b;
    }
    public void DownBGM(bool b) {
        if (b) {
            // When the stored volume is 0.2 or less, ducking is skipped so that it never raises
            // the music.
            if (D_VolumeBGM <= 0.2f) { return; }
            asBGM.DOFade(0.2f, 0.5f);
        }
        else {
            asBGM.DOFade(D_VolumeBGM, 0.5f);
        }
    }
    public void ChangeBGM(string str) {
        // Requesting the track that ChangeBGM last started does nothing.
        if (sNowBGM == str) { return; }
        sNowBGM = str;
        StartCoroutine(ChangeSystemBGM(str));
    }
    IEnumerator ChangeSystemBGM(string str) {
        // The fade and the wait both last 0.3 seconds, so the clip is swapped at silence.
        asBGM.DOFade(0, 0.3f);
        yield return new WaitForSeconds(0.3f);
        asBGM.clip = ResourceBGM(str);
        asBGM.Play();
        asBGM.DOFade(D_VolumeBGM, 0.3f);
    }


    //SE====================================================
    public void PlaySE(AudioClip ac) {
        asSE.PlayOneShot(ac);
    }
    public void StopSE() {
        asSE.Stop();
    }
    float D_VolumeSE {
        get { return DB.Val(DB.D_Volume, "SE") / 10f; }
        set { DB.D_Volume = DB.Val(DB.D_Volume, "SE", Mathf.RoundToInt(value * 10f)); }
    }
    public void VolumeSE(float f) {
        asSE.volume = f;
    }


    //Voice====================================================
    public void PlayVoice(AudioClip ac) {
        asVoice.PlayOneShot(ac);
    }
    float D_VolumeVoice {
        get { return DB.Val(DB.D_Volume, "Voice") / 10f; }
        set { DB.D_Volume = DB.Val(DB.D_Volume, "Voice", Mathf.RoundToInt(value * 10f)); }
    }
    public void VolumeVoice(float f) {
        asVoice.volume = f;
    }


    //Audio====================================================
    AudioClip ResourceBGM(string str) {
        // Returns null when no AudioClip exists at that path.
        return Resources.Load("Audio/BGM/" + str) as AudioClip;
    }
}
