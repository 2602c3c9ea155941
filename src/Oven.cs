/*
 * Drives one oven slot whose DB keys are its GameObject name: its level, the bread inside and the
 * finish time. Reload hides every visual, shows the variant, size and smoke position for the
 * level, and lets Status choose empty, baking or done; level 0 deactivates the object. While
 * baking, CountDownTimer updates the label each second, and bQuickBake lets other code end the
 * wait early. Tapping a finished oven opens the completion popup with CallBack, which moves ten
 * breads into storage and empties the oven.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Oven : MonoBehaviour
{
    [SerializeField] private GameObject Oven1;
    [SerializeField] private GameObject Oven2;
    [SerializeField] private GameObject Oven3;
    [SerializeField] private GameObject Oven4;
    [SerializeField] private GameObject g_Smoke;
    [SerializeField] private GameObject g_Balloon;
    [SerializeField] private GameObject g_Balloon_Time;
    [SerializeField] private GameObject g_Balloon_Complete;    
    [SerializeField] private Text txt_Timer;
    [SerializeField] private GameObject g_popOvenComplete;
    [SerializeField] private PopOvenComplete popOvenComplete;
    [SerializeField] private AudioClip acComplete;
    private bool boolComplete = false;

    public bool bQuickBake = false;

    private string sOvenName = "";

    private Sequence xAni;

    void Awake()
    {
        // The name becomes the DB key before OnEnable reads it; PopBreadCheck queries Oven_0 to
        // Oven_3, so the object names must match those keys for both classes to see the same oven.
        sOvenName = name;
    }

    void OnEnable()
    {
        xAni = DOTween.Sequence();
        boolComplete = false;
        Reload();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {
        DOTween.Kill(xAni);
    }

    public void Tap_GetBread()
    {
        System.Action _actionA = CallBack;

        // Collecting needs storage: an existing entry for this bread is added to, while a new kind
        // of bread needs StorageHull to report room.
        if(boolComplete)
        {
            if(DB.D_StorageBreadCount.ContainsKey(D_OvenBread)){
                g_popOvenComplete.SetActive(true);
                popOvenComplete.Send(_actionA, D_OvenBread);
            }else{
                if(StorageHull){
                    g_popOvenComplete.SetActive(true);
                    popOvenComplete.Send(_actionA, D_OvenBread);
                }else{       
                    PopClass.PopCheck(L10N.Key("FullStorage"), L10N.Key("Close"));
                }
            }
        }

        // Runs on every tap; for a finished oven, its time test fails, so only the baking or empty
        // notices can appear.
        Message();
    }

    private void CallBack()
    {
        LogClass.Set("BakeBread",10);

        // A bread name carrying @good is logged under its plain name and also counts toward
        // BakePerfect.
        LogClass.Set("Bake" + D_OvenBread.Replace("@good",""),10);

        if(D_OvenBread.Contains("@good")){ LogClass.Set("BakePerfect",10); }

        boolComplete = false;

        // This must run before D_OvenBread is cleared, because the property is keyed by the bread
        // currently in the oven.
        D_StorageBreadCount += 10;
        D_OvenBread = "";
        Reload();
    }

    private void Reload()
    {
        int _nLevel = D_Level;

        AllShow(false);

        if(_nLevel != 0)
        {
            OvenObject(_nLevel).SetActive(true);
            WidthSize(_nLevel);
            SmokePosition(_nLevel);

            Status();        
        }else{
            // Level 0 means the oven is not built; deactivating hides it and runs OnDisable.
            gameObject.SetActive(false);
        }
    }

    private void AllShow(bool b)
    {
        Oven1.SetActive(b);
        Oven2.SetActive(b);
        Oven3.SetActive(b);
        Oven4.SetActive(b);
        g_Smoke.SetActive(b);
        g_Balloon_Time.SetActive(b);
        g_Balloon_Complete.SetActive(b);
    }

    private void Status()
    {
        if(UsedOven){
            // A finish time at or before now counts as done; otherwise the smoke, timer balloon
            // and countdown coroutine start.
            if(System.DateTime.Compare(D_OvenTime, System.DateTime.Now) <= 0){
                boolComplete = true;
                g_Balloon_Complete.SetActive(true);
                OvenObject(D_Level).GetComponent<Animator>().Play("cmp");
            }else{
                g_Smoke.SetActive(true);
                g_Balloon_Time.SetActive(true);
                StartCoroutine(CountDownTimer());
                OvenObject(D_Level).GetComponent<Animator>().Play("on");
            }
        }else{
            OvenObject(D_Level).GetComponent<Animator>().Play("off");
        }
    }


    private void Message()
    {
        if(UsedOven){
            // Taking a second off matches the countdown, which ends once less than a second
            // remains: with 5 seconds left, the shifted time is still 4 seconds ahead and the
            // baking notice shows, but in the last second none does.
            if(System.DateTime.Compare(D_OvenTime.AddSeconds(-1), System.DateTime.Now) >= 0){
                PopClass.PopCheck(L10N.Key("BakingBread"), L10N.Key("Close"));
            }
        }else{
            PopClass.PopCheck(L10N.Key("StoveEmpty"), L10N.Key("Close"));
        }
    }

    private void WidthSize(int i)
    {
        Vector2 _size;

        switch (i)
        {
            case 4 : _size = new Vector2(36,20); break;
            case 3 : _size = new Vector2(34,20); break;
            case 2 : _size = new Vector2(32,20); break;
            case 1 : _size = new Vector2(24,20); break;
            default : _size = new Vector2(0,20); break;
        }

        GetComponent<RectTransform>().sizeDelta = _size;
    }

    private void SmokePosition(int i)
    {
        Vector2 _position;

        switch (i)
        {
            case 4 : _position = new Vector2(0,45); break;
            case 3 : _position = new Vector2(0,39); break;
            case 2 : _position = new Vector2(0,31); break;
            case 1 : _position = new Vector2(0,28); break;
            default : _position = new Vector2(0,0); break;
        }

        g_Smoke.transform.localPosition = _position;
    }

    private IEnumerator CountDownTimer()
    {
        bQuickBake = false;
        System.DateTime _Time = D_OvenTime;
        int j = (int)(_Time - System.DateTime.Now).TotalSeconds;
        txt_Timer.text = j.ToString();

        while (true)
        {
            // When other code sets bQuickBake, the finish time becomes now both in DB and locally,
            // so the check after the next wait ends the loop.
            if(bQuickBake)
            {
                D_OvenTime = System.DateTime.Now;
                _Time = System.DateTime.Now;
            }
            yield return new WaitForSeconds(1.0f);

            j = (int)(_Time - System.DateTime.Now).TotalSeconds;

            // Fewer than one whole second left ends the loop: starting with 2.7 s, the label reads
            // 2, then 1, and the loop stops after the second wait.
            if(j < 1){ break; }

            txt_Timer.text = j.ToString();
        }

        // Mirrors the done branch of Status; if the object is disabled first, Unity stops the
        // coroutine, and the next OnEnable rebuilds the state through Reload.
        SE.Play(acComplete);

        boolComplete = true;
        g_Smoke.SetActive(false);
        g_Balloon_Time.SetActive(false);
        g_Balloon_Complete.SetActive(true);
        OvenObject(D_Level).GetComponent<Animator>().Play("cmp");
    }

    private GameObject OvenObject(int i)
    {
        switch (i)
        {
            case 4: return Oven4;
            case 3: return Oven3;
            case 2: return Oven2;
            case 1: return Oven1;
            default: return Oven1;
        }
    }

    private bool UsedOven{
		get{ return D_OvenBread != ""; }
	}

    /// <summary>
    /// Capacity is 12 distinct breads for storage level 4, 8 for level 3, 4 for level 2 and 2 for
    /// any other level; for example, level 2 already holding 4 kinds has no room.
    /// </summary>
    private bool StorageHull
    {
        get{ 
            int _nSto = 0;

            switch (R_StorageLevel)
            {
                case 4 : _nSto = 12; break;
                case 3 : _nSto = 8; break;
                case 2 : _nSto = 4; break;
                default : _nSto = 2; break;
            }

            return DB.D_StorageBreadCount.Count < _nSto;
        }
		
	}

    private int D_Level{
		get{ return DB.Val(DB.D_Level, sOvenName); }
		set{ DB.D_Level = DB.Val(DB.D_Level, sOvenName, value); }
	}

    private int R_StorageLevel{
		get{ return DB.Val(DB.D_Level, "Storage"); }
	}

    private string D_OvenBread{
		get{ return DB.Val(DB.D_OvenBread, sOvenName); }
		set{ DB.D_OvenBread = DB.Val(DB.D_OvenBread, sOvenName, value); }
	}

    private System.DateTime D_OvenTime{
		get{ return DB.Val(DB.D_OvenTime, sOvenName); }
		set{ DB.D_OvenTime = DB.Val(DB.D_OvenTime, sOvenName, value); }
	}

    /// <summary>
    /// Keyed by the bread currently in this oven, so it reads and writes that bread's storage
    /// count.
    /// </summary>
    private int D_StorageBreadCount{
        get{ return DB.Val(DB.D_StorageBreadCount,D_OvenBread); }
        set{ DB.D_StorageBreadCount = DB.Val(DB.D_StorageBreadCount,D_OvenBread,value); }
    }
}
