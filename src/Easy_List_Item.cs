/*
 * Shows one easy-task slot, using its own GameObject name as the DB slot key, so the object must
 * be named "ListItem_0" to "ListItem_2" to match Easy_List_Create. Reload works out progress from
 * the stored target and the current log count, then shows either the claim button or the OK icon.
 * Claiming a reward sets the status to 3, redraws the row and asks the parent list to recount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Easy_List_Item : MonoBehaviour
{
    [SerializeField] GameObject btnGet;
    [SerializeField] GameObject iconOK;

    string sName;
    Slider SliderMeter;
    Text txtTitle;
    Text txtCount;
    Text txtReward;


    void Awake()
    {
        // Set in Awake so it is ready before the first OnEnable reload.
        sName = name;
        SliderMeter = transform.Find("SliderMeter").GetComponent<Slider>();
        txtTitle = transform.Find("txtTitle").GetComponent<Text>();
        txtCount = transform.Find("txtCount").GetComponent<Text>();
        txtReward = transform.Find("txtReward").GetComponent<Text>();
    }

    void OnEnable() { Reload(); }
    void Start() { }
    void Update() { }
    void OnDisable() { }

    public void Reload()
    {
        btnGet.SetActive(false);
        iconOK.SetActive(false);

        var sChal = D_TodoEasyName;
        txtTitle.text = L10N.Key(sChal);
        var iChalGl = int.Parse(J_Challenge(sChal, "easy"));
        var iNow = LogClass.Get(sChal);
        var iStart = D_TodoEasyCount;
        // The stored count is a target, so the amount still missing is target minus now. For
        // example, a goal of 10, a target of 50 and a current count of 47 leave 3 missing, which
        // gives 7, shown as "7/10" with the slider at 0.7. The result is clamped to between 0 and
        // the goal.
        var iStartDiff = iStart - iNow;
        var iResult = (iChalGl - iStartDiff) < 0 ? 0 :
            (iChalGl - iStartDiff) > iChalGl ? iChalGl :
            (iChalGl - iStartDiff);

        txtCount.text = $"{iResult}/{iChalGl}";
        var iV01 = (float)iResult / iChalGl;
        SliderMeter.value = iV01;


        // At the goal, an unclaimed slot shows the button and a claimed slot shows the icon.
        if (iChalGl == iResult)
        {
            if (D_TodoEasyStatus != 3)
            {
                btnGet.SetActive(true);
            }
            else
            {
                iconOK.SetActive(true);
            }
        }




    }


    // ボタンクリック受け取ったので完了処理に移行
    public void ClickGetReward()
    {
        // The status is set before Reload so the row redraws with the icon. The parent must carry
        // Easy_List_Create to update the counter.
        D_TodoEasyStatus = 3;
        PopSub.Open("popTodoEasyResult");
        Reload();
        transform.parent.GetComponent<Easy_List_Create>().RefreshButtonView();
    }

    // 完了チェック
    IEnumerator CompleteCheck()
    {
        yield break;
    }

    string J_Challenge(string _s, string _val) { return J_InChallenge.instance.Key(_s, _val); }
    string D_TodoEasyName { get { return DB.Val(DB.D_TodoEasyName, sName); } set { DB.D_TodoEasyName = DB.Val(DB.D_TodoEasyName, sName, value); } }
    int D_TodoEasyCount { get { return DB.Val(DB.D_TodoEasyCount, sName); } set { DB.D_TodoEasyCount = DB.Val(DB.D_TodoEasyCount, sName, value); } }
    int D_TodoEasyStatus { get { return DB.Val(DB.D_TodoEasyStatus, sName); } set { DB.D_TodoEasyStatus = DB.Val(DB.D_TodoEasyStatus, sName, value); } }
}
