/*
 * Sets up the storage popup each time it opens. It drops bread entries with a zero count, shows
 * the rack art for the current Storage level and sets a title that matches the current screen.
 * Disabling it hides all the racks again, so the next open shows one rack.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoragePop : MonoBehaviour
{
    [SerializeField] private Text txt_Title;
    [SerializeField] private GameObject Storage_Lv0;
    [SerializeField] private GameObject Storage_Lv1;
    [SerializeField] private GameObject Storage_Lv2;
    [SerializeField] private GameObject Storage_Lv3;

    void Awake()
    {

    }

    void OnEnable()
    {
        ListReset();
        CheckLevel();
        TitleStoring();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {
        HideRack();
    }

    void CheckLevel()
    {
        RackObject(DB.D_Level["Storage"]).SetActive(true);
    }

    void HideRack()
    {
        RackObject(0).SetActive(false);
        RackObject(1).SetActive(false);
        RackObject(2).SetActive(false);
        RackObject(3).SetActive(false);
        RackObject(4).SetActive(false);

    }

    void TitleStoring()
    {
        switch (CD.C_ScreenName)
        {
            case "Hall":
                txt_Title.text = L10N.Key("ChooseBreadShop");
                break;
            case "Make":
                txt_Title.text = L10N.Key("StorageBox");
                break;
            default:
                txt_Title.text = "";
                break;
        }
    }

    /// <summary>
    /// Removes each zero-count entry from the dictionary returned by DB.D_StorageBreadCount and
    /// assigns the dictionary back through that property.
    /// </summary>
    void ListReset()
    {
        foreach (KeyValuePair<string, int> pair in DB.D_StorageBreadCount)
        {
            if (pair.Value == 0)
            {
                Dictionary<string, int> dicRetry = DB.D_StorageBreadCount;
                dicRetry.Remove(pair.Key);
                DB.D_StorageBreadCount = dicRetry;
            }
        }
    }

    /// <summary>
    /// Levels 4, 3 and 2 map to Storage_Lv3, Storage_Lv2 and Storage_Lv1. Levels 0 and 1, and any
    /// other value, map to Storage_Lv0, so levels 0 and 1 share a rack.
    /// </summary>
    GameObject RackObject(int i)
    {
        switch (i)
        {
            case 4:
                return Storage_Lv3;
            case 3:
                return Storage_Lv2;
            case 2:
                return Storage_Lv1;
            default:
                return Storage_Lv0;
        }
    }
}
