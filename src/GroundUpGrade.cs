/*
 * Drives the upgrade button for one ground plot, levels 0 to 4. Push_GroundUpGrade looks up the
 * cost in J_InData under "Ground_<n>_Lv_<level>". If coins suffice, it passes a confirm callback
 * to the popUpGradeCheck popup; otherwise it shows a not-enough-coins dialog. The callback charges
 * the coins, raises D_Level, asks World_Field_Event to refresh the plot and calls Reload, which
 * swaps the level thumbnail and the cost label. At level 4 the upgrade button is hidden and no
 * cost is shown.
 */
using DG.Tweening;
using System;
using UnityEngine.UI;
using UnityEngine;

public class GroundUpGrade : MonoBehaviour
{
    int D_Level { get { return DB.Val(DB.D_Level , "Ground_" + GroundNumber); } set { DB.D_Level = DB.Val(DB.D_Level , "Ground_" + GroundNumber , value); } }

    [SerializeField] int GroundNumber;
    [SerializeField] private GameObject g_Level_0;
    [SerializeField] private GameObject g_Level_1;
    [SerializeField] private GameObject g_Level_2;
    [SerializeField] private GameObject g_Level_3;
    [SerializeField] private GameObject g_Level_4;
    [SerializeField] private GameObject g_btnUpgrade;
    [SerializeField] private Text txt_Coin;
    [SerializeField] private PopContents popContents;
    [SerializeField] private World_Field_Event scWorldFieldEvent;
    [SerializeField] private GameObject btnSpeedUp;

    void Awake ()
    {
    }

    void Start ()
    {
    }

    void OnEnable ()
    {
        Reload();
    }

    void Update ()
    {
    }

    private void OnDisable ()
    {
    }

    public void Push_GroundUpGrade()
    {
        if (CheckCoin())
        {
            // The cost is captured here, so the amount charged is the amount shown in the popup,
            // even though the callback runs later.
            int BuyCoin = Json_ItemCost("Ground_" + GroundNumber + "_Lv_" + D_Level);
            
            Action MyEvol = delegate ()
            {
                Debug.Log("処理");

                // "AddFarm" is logged only for the upgrade from level 1 to level 2, because the
                // level is checked before the increment.
                if (D_Level == 1)
                    LogClass.Set("AddFarm");

                // Coins are not checked again when the callback runs; the only check happened
                // before the popup opened.
                Count.Coin -= BuyCoin;
                D_Level++;

                // Turning the button off and on again re-runs the OnDisable and OnEnable handlers
                // of its components.
                g_btnUpgrade.SetActive(false);
                g_btnUpgrade.SetActive(true);
                scWorldFieldEvent.Reload(GroundNumber);

                Reload();
            };

            PopSub.Open("popUpGradeCheck");
            // The popup is found by path under the "PopSub" object and receives the callback, the
            // message and the cost.
            GameObject.Find("PopSub").transform.Find("popUpGradeCheck").gameObject.GetComponent<PopUpGradeCheck>().SendCheck(MyEvol , L10N.Key("WantUpgrade") , BuyCoin);
        }
        else
        {
            PopClass.PopCheck(L10N.Key("EnoughCoins") , L10N.Key("Close"));
        }
        // This runs right away, whether or not the popup opened and before any confirmation, so it
        // reflects the state before the upgrade.
        popContents.Reload();
    }

    void Reload()
    {
        int _level = D_Level;

        LevelThumbnail(_level);

        if (_level != 4)
            ShowCoin();

        // At level 1, the speed-up button is toggled off and on so that its components' enable
        // logic runs again.
        if (D_Level == 1)
        {
            btnSpeedUp.SetActive(false);
            btnSpeedUp.SetActive(true);
        }
    }

    void LevelThumbnail (int _iLevel)
    {
        if (g_Level_4.activeSelf)
            g_Level_4.SetActive(false);
        if (g_Level_3.activeSelf)
            g_Level_3.SetActive(false);
        if (g_Level_2.activeSelf)
            g_Level_2.SetActive(false);
        if (g_Level_1.activeSelf)
            g_Level_1.SetActive(false);
        if (g_Level_0.activeSelf)
            g_Level_0.SetActive(false);

        // Any level outside 1 to 4, including 0, shows the level-0 image.
        switch (_iLevel)
        {
            case 4:
                g_Level_4.SetActive(true);
                g_btnUpgrade.SetActive(false);//最大まで行ったら消える
                break;
            case 3:
                g_Level_3.SetActive(true);
                break;
            case 2:
                g_Level_2.SetActive(true);
                break;
            case 1:
                g_Level_1.SetActive(true);
                break;

            default:
                g_Level_0.SetActive(true);
                break;
        }
    }

    void ShowCoin()
    {
        txt_Coin.text = Json_ItemCost("Ground_" + GroundNumber + "_Lv_" + D_Level).ToString();
    }

    bool CheckCoin()
    {
        int _coin = Json_ItemCost("Ground_" + GroundNumber + "_Lv_" + D_Level);
        return DB.D_Coin >= _coin;
    }
    
    int Json_ItemCost(string name)
    {
        // int.Parse throws if the "cost" entry is not a plain integer string.
        return int.Parse(J_InData.instance.Key(name , "cost"));//引数をもとに順番名を指定して数を返す
    }
}
