/*
 * Rerolls the shop stock. Reload replaces DB.D_ShopInterior with a fresh random pick from the
 * "shop@" entries of the interior data, covering nine fixed categories and ranks 0 to 4. It then
 * asks the Ticket_List_Create on the same object to rebuild its list. Keys take the form
 * category_Rank_rank_slot, for example "chair_Rank_2_1".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ticket_List_Entry : MonoBehaviour {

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

    //-------------------
    public void Reload()
    {
         // A new dictionary is needed because SaveList uses Add, which throws on a key that
         // already exists.
         DB.D_ShopInterior = new Dictionary<string, string>();
         CreateInterior("basket");
         CreateInterior("decoration");
         CreateInterior("ceiling_light");
         CreateInterior("table");
         CreateInterior("chair");
         CreateInterior("plant");
         CreateInterior("mat");
         CreateInterior("wall");
         CreateInterior("floor");

         // The list is rebuilt for the category it last showed, which is not reset to "basket".
         GetComponent<Ticket_List_Create>().Reload();
    }

    void CreateInterior(string _Category)
    {
        List<string> liResult0 = new List<string>();
        List<string> liResult1 = new List<string>();
        List<string> liResult2 = new List<string>();
        List<string> liResult3 = new List<string>();
        List<string> liResult4 = new List<string>();

        foreach (string strData in J_InInterior.instance.listData)
        {
            if (strData.StartsWith("shop@"))
            {
                string[] part = strData.Split('@');

                if (_Category != part[1])
                    continue;

                // The fourth '@' field is the rank. Values outside 0 to 4 are dropped, and a
                // non-numeric one makes Int32.Parse throw.
                switch (Int32.Parse(part[3]))
                {
                    case 0:
                        liResult0.Add(strData);
                        break;
                    case 1:
                        liResult1.Add(strData);
                        break;
                    case 2:
                        liResult2.Add(strData);
                        break;
                    case 3:
                        liResult3.Add(strData);
                        break;
                    case 4:
                        liResult4.Add(strData);
                        break;
                }
            }
        }

        SaveList(_Category + "_Rank_0", liResult0); //ランク登録順　test0,test1,test2,test3,test4
        SaveList(_Category + "_Rank_1", liResult1);
        SaveList(_Category + "_Rank_2", liResult2);
        SaveList(_Category + "_Rank_3", liResult3);
        SaveList(_Category + "_Rank_4", liResult4);
    }

    void SaveList(string _rank, List<string> _list)
    {
        Dictionary<string, string> ddInterior = DB.D_ShopInterior;

        // iTotal keeps the pool size from before any draw. A pool of 9 or more fills up to four
        // slots, a pool of 1 to 8 up to two, and an empty pool none.
        int iTotal = _list.Count;

        //0
        if (_list.Count > 0)
        {
            string x = _list.LE_GetAndRemoveAtRandom();
            ddInterior.Add(_rank + "_0", x);
        }

        //1
        if (_list.Count > 0)
        {
            string x = _list.LE_GetAndRemoveAtRandom();
            ddInterior.Add(_rank + "_1", x);
        }

        //2
        if (iTotal > 8)
        {
            if (_list.Count > 0)
            {
                string x = _list.LE_GetAndRemoveAtRandom();
                ddInterior.Add(_rank + "_2", x);
            }
        }

        //3
        if (iTotal > 8)
        {
            if (_list.Count > 0)
            {
                string x = _list.LE_GetAndRemoveAtRandom();
                ddInterior.Add(_rank + "_3", x);
            }
        }

        DB.D_ShopInterior = ddInterior;
    }
}
