/*
 * Builds the shop list for one category as children of this object. It walks DB.D_ShopInterior and
 * keeps entries whose second '@' field matches the category and whose rank field does not exceed
 * the shop level. It instantiates a Ticket_List row for each kept entry, one every 0.01 s, and a
 * "Coming Soon" panel stays up until the first row appears. Each reload destroys the existing rows
 * and stops any build still running before starting again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ticket_List_Create : MonoBehaviour {

    [SerializeField]private GameObject Ticket_List;
    [SerializeField]private GameObject gr_ComingSoon;


    //----------------------------------

    private string sCategory="basket";

    private int D_Level
    {
        get
        {
            return DB.Val(DB.D_Level, "shopRank");
        }
        set
        {
            DB.D_Level =
                DB.Val(DB.D_Level, "shopRank", value);
        }
    }


    void Awake()
    {
        
    }

    void OnEnable()
    {
        
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {

    }

    public void Reload()
    {
        DeleteList();
        // A list still being built for the last category stops adding rows.
        StopAllCoroutines();
        StartCoroutine(ImportInterior(sCategory));
    }

    /// <summary>
    /// This overload sets the category even when it is unchanged, unlike Tap_Select, so it always
    /// rebuilds.
    /// </summary>
    public void Reload(string _Category)
    {
        sCategory = _Category;

        DeleteList();
        StopAllCoroutines();
        StartCoroutine(ImportInterior(sCategory));
    }

    public void Tap_Select(string _Category)
    {
        if (sCategory == _Category)
        {
            return;
        }
        sCategory = _Category;


        Reload();
    }

    IEnumerator ImportInterior(string _Category)
    {
        Debug.Log("ImportInterior_Category ：" + _Category);

        gr_ComingSoon.SetActive(true);  //ショップの陳列棚作り出すまでのあいだ、"Coming Soon"が出るようにしているだけ。
                                        //陳列棚がないカテゴリがない時は、デザインでコメントアウト※侯補がない場合は出ない。


        Dictionary<string,string> ddResult = DB.D_ShopInterior;

        foreach (KeyValuePair<string, string> pair in ddResult) //276 default以降未設定
        {
        //------DBから
            string [] arrValue = pair.Value.Split('@');

            if (_Category != arrValue[1])
            {
                continue;
            }

            // int.Parse throws if the rank field is not a number.
            int _iRank =int.Parse(arrValue[3]); //これ設定されたランクに合致して
            // The loop breaks rather than continues, so every later entry is skipped too. This
            // relies on a category's entries coming rank 0 upward, in the order
            // Ticket_List_Entry.Reload adds them.
            if (_iRank > D_Level)
            {
                break;
            }


            Clone(pair.Value,_iRank); //複製（輸送）
            if (gr_ComingSoon.activeSelf == true)
            {
                gr_ComingSoon.SetActive(false);
            }
            yield return new WaitForSeconds(0.01f);

        }
    }

    void CloneEntry() //ちょっと基本概念ずれちゃったから、Entry(エントリー)をまだ使ってないんだけどね...
    {
        if (D_Level > 0)
        {
            return;
        }
    }

    void Clone(string _Key,int _iRank)
    {
        GameObject oTicket_List = Instantiate(Ticket_List, Vector3.zero, Quaternion.identity); //複製（輸送）
        oTicket_List.transform.SetParent(transform);
        oTicket_List.transform.localPosition = Vector3.zero;
        oTicket_List.transform.localScale = Vector3.one;
        // The row is named after the full entry string, which also goes to Ticket_List_Item.Status
        // together with the parsed rank.
        oTicket_List.name = _Key;

        Ticket_List_Item script = oTicket_List.GetComponent<Ticket_List_Item>();
        script.Status(_Key,_iRank);
    }

    void DeleteList()
    {
        foreach (Transform child in gameObject.transform)
        {
            // Destroy takes effect at the end of the frame, so the old rows still exist while the
            // new build begins.
            Destroy(child.gameObject);
        }
    }


}
