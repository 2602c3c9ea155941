/*
 * Grows one wheat plant through five stages, 0 to 4, on a countdown, and harvests it when the
 * pointer enters it at full growth. fDiffSecondsMax is a random growth time between 70% and 100%
 * of "WheatPoint", divided into four equal steps stored in fStep. fDiffSeconds counts down once
 * per second, by J_Fever instead of 1 while CD.C_Fever is set. On disable or pause the remaining
 * time is saved as a completion time, and on enable or resume it is turned back into seconds, so
 * growth continues while the object or app is away. A harvest spawns one to four sheaves, decided
 * by a roll against the plot level, and then restarts growth.
 */
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class Wheat : MonoBehaviour
{
    float D_GrowsSecondsMax { get { return DB.Val(DB.D_GrowsSecondsMax, WheatName); } set { DB.D_GrowsSecondsMax = DB.Val(DB.D_GrowsSecondsMax, WheatName, value); } }
    DateTime D_GrowsCompleteTime { get { return DB.Val(DB.D_GrowsCompleteTime, WheatName); } set { DB.D_GrowsCompleteTime = DB.Val(DB.D_GrowsCompleteTime, WheatName, value); } }
    [SerializeField] private int GroundNumber;
    [SerializeField] private SpriteAtlas at_Wheat;
    //グランドの子
    [SerializeField] private GameObject Wheat_Sheaf_Directory;//小麦の束を分岐する場所
    //音
    [SerializeField] private AudioClip acSE;
    [SerializeField] private GameObject cSpeedIcon;
    [SerializeField] private GameObject cWheatSheaf;

    string WheatName;
    SpriteRenderer srWheat;

    int J_GrowsPoint;
    float fStep;
    int iNowStep;
    float fDiffSecondsMax;
    float fDiffSeconds;
    float J_Fever;

    float xTime;

    void Awake()
    {
        // The pointer-enter trigger is added at runtime, so a drag that passes over the sprite
        // harvests it without a click.
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerEnter;
        entry.callback.AddListener(delegate (BaseEventData data){
            PointerEnter();
        });

        gameObject.AddComponent<EventTrigger>().triggers.Add(entry);

        // WheatName is the key for the saved values, so two wheat objects with the same name on
        // the same ground share them.
        WheatName = gameObject.name + "_" + GroundNumber;//小麦には場所の名前がつく

        srWheat = GetComponent<SpriteRenderer>();

        J_GrowsPoint = J_Data.iValue("WheatPoint", "value");
        J_Fever = J_Data.fValue("WheatTimeFever", "value");
    }

    void OnEnable()
    {
        Startup();
    }

    void Start()
    {
    }


    void Update()
    {
        // Frame time accumulates and the countdown ticks once per second; any time beyond one
        // second is dropped when xTime resets.
        xTime += Time.deltaTime;
        if (xTime < 1)
            return;
        xTime = 0;

        fDiffSeconds -= (CD.C_Fever) ? J_Fever : 1;
        WheatGrows();
    }

    void OnDisable()
    {
        // The completion time is stored instead of the remaining seconds, so real time that passes
        // while disabled counts toward growth.
        D_GrowsSecondsMax = fDiffSecondsMax;
        D_GrowsCompleteTime = DateTime.Now.AddSeconds(fDiffSeconds);
    }

    /// <summary>
    /// Pause reuses the OnDisable save, and resume calls Startup, which recomputes fDiffSeconds
    /// from the clock.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
            OnDisable();
        else
            Startup();
    }

    void PointerEnter()
    {
        // A harvest needs fDiffSeconds at or below 0, although the stage-4 sprite already shows
        // once it drops below 1.
        if (fDiffSeconds > 0)
            return;

        SE.Play(acSE);
        Taptic.Light();
        StartCoroutine(Wheat_Sheaf_Count());
        // A new growth cycle starts at once and resets fDiffSeconds, so a second pointer enter
        // cannot harvest again.
        CreateGrowsTime();
    }

    public void SpeedUp(int _Speed)
    {
        // Ripe plants ignore speed-ups and get no icon.
        if (iNowStep == 4)
            return;

        // Each call takes _Speed seconds off the countdown; the stage sprite updates on the next
        // once-per-second tick.
        fDiffSeconds -= _Speed;

        GameObject speedicon = Instantiate(cSpeedIcon);
        speedicon.transform.SetParent(transform);
        speedicon.transform.localPosition = Vector3.zero;
        speedicon.transform.localScale = Vector3.one;
        speedicon.SetActive(true);
    }

    void Startup ()
    {
        // A saved maximum of 0 is treated as no saved cycle, so a fresh random growth time is
        // created instead.
        if (D_GrowsSecondsMax == 0)
        {
            CreateGrowsTime();
            return;
        }

        fDiffSecondsMax = D_GrowsSecondsMax;
        // Example: a maximum of 100 gives fStep 25. That means stage 0 at 75 s or more, stage 1
        // from 50 to 75, stage 2 from 25 to 50, stage 3 from 1 to 25, and stage 4 below 1.
        fStep = fDiffSecondsMax / 4;
        fDiffSeconds = (float)(D_GrowsCompleteTime - DateTime.Now).TotalSeconds;//時間指定

        WheatGrows();
    }

    void CreateGrowsTime()
    {
        // The float Range is inclusive at both ends, so a WheatPoint of 100 gives a growth time
        // from 70 to 100 seconds.
        fDiffSecondsMax = UnityEngine.Random.Range(J_GrowsPoint * 0.7f, J_GrowsPoint);
        fStep = fDiffSecondsMax / 4;
        fDiffSeconds = fDiffSecondsMax;
        WheatGrows();
    }

    void WheatGrows ()
    {
        int _step;

        if (fDiffSeconds < 1)
            _step = 4;
        else if (fDiffSeconds < fStep)
            _step = 3;
        else if (fDiffSeconds < fStep * 2)
            _step = 2;
        else if (fDiffSeconds < fStep * 3)
            _step = 1;
        else
            _step = 0;

        // The sprite changes only when the stage changes. iNowStep starts at 0, so a plant that
        // begins at stage 0 keeps its current sprite until the first change.
        if (iNowStep == _step)
            return;

        iNowStep = _step;
        WheatImageChange(_step);
    }

    void WheatImageChange (int i)
    {
        int _level = DB.D_Level["Ground_" + GroundNumber];
        // The sprite name combines the level minus one with the stage, so level 2 at stage 3 gives
        // "Wheat_1_3".
        srWheat.sprite = at_Wheat.GetSprite("Wheat_" + (_level - 1) + "_" + i);
    }

    IEnumerator Wheat_Sheaf_Count ()
    {
        int _level = DB.D_Level["Ground_" + GroundNumber];
        
        Vector3 v3Pos = transform.position;
        // The integer Range excludes its maximum, so the roll is 1 to level. At level 3 it gives
        // 1, 2 or 3 sheaves with equal odds, and at level 0 or 1 it always gives 1.
        switch (UnityEngine.Random.Range(1, _level + 1))
        {
            case 4:
                LogClass.Set("CountWheat" , 4);
                // The offsets accumulate: with four sheaves, x moves -0.3 and then +0.2 each time,
                // while z grows by 1, 2, 3 and 4 to totals of 1, 3, 6 and 10, with 0.1 s between
                // spawns.
                WheatClone(v3Pos -= new Vector3(0.3f, 0, -1));
                yield return new WaitForSeconds(0.1f);
                WheatClone(v3Pos -= new Vector3(-0.2f, 0, -2));
                yield return new WaitForSeconds(0.1f);
                WheatClone(v3Pos -= new Vector3(-0.2f, 0, -3));
                yield return new WaitForSeconds(0.1f);
                WheatClone(v3Pos -= new Vector3(-0.2f, 0, -4));
                break;

            case 3:
                LogClass.Set("CountWheat" , 3);
                WheatClone(v3Pos -= new Vector3(0.2f, 0, -1));
                yield return new WaitForSeconds(0.1f);
                WheatClone(v3Pos -= new Vector3(-0.2f, 0, -2));
                yield return new WaitForSeconds(0.1f);
                WheatClone(v3Pos -= new Vector3(-0.2f, 0, -3));
                break;

            case 2:
                LogClass.Set("CountWheat" , 2);
                WheatClone(v3Pos -= new Vector3(0.1f, 0, -1));
                yield return new WaitForSeconds(0.1f);
                WheatClone(v3Pos -= new Vector3(-0.2f, 0, -2));
                break;

            default:
                LogClass.Set("CountWheat" , 1);
                WheatClone(v3Pos);
                break;
        }
        LogClass.Set("WheatHarvest" , 1);
    }

    void WheatClone(Vector3 v3)
    {
        GameObject sheaf = Instantiate(cWheatSheaf);
        sheaf.transform.SetParent(Wheat_Sheaf_Directory.transform);
        sheaf.transform.position = v3;
        sheaf.transform.localScale = Vector3.one;
        sheaf.name = "pf_Wheat_Sheaf";
        sheaf.SetActive(true);

        // GetSheafStart looks for a FlourMachine on the parent, so Wheat_Sheaf_Directory must
        // carry one.
        sheaf.GetComponent<Wheat_Sheaf>().GetSheafStart();
    }
}
