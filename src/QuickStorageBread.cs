/*
 * Backs a quick popup for one stored bread. OnEnable records the basket name from PopMain.oData,
 * Send sets which bread and which scene object the popup acts on, and Tap_Delete removes that
 * bread from storage after confirmation. Send must be called before Tap_Delete, because the delete
 * uses sBreadName and gSelectObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuickStorageBread : MonoBehaviour
{
    private string sBreadName = "Null_Bread";
    private string sBasketName = "Null_Basket";

    private GameObject gSelectObject;

    void Awake()
    {
    }

    private void OnEnable()
    {
        sBasketName = PopMain.oData.ToString();
        Debug.Log("PopBasketName ：" + sBasketName);
    }

    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void OnDisable()
    {
    }

    public void Send(string _sBreadName, GameObject _gSelectObject)
    {
        sBreadName = _sBreadName;
        gSelectObject = _gSelectObject;
    }

    public void Tap_Delete()
    {
        // On confirm, the bread's key is removed from the storage count dictionary and written
        // back to DB.D_StorageBreadCount. The selected StorageBread then redraws, and both the
        // confirmation and this popup close. Removing a key that is absent leaves the dictionary
        // unchanged.
        PopClass.PopCheck(delegate {
            Dictionary<string, int> storage = DB.D_StorageBreadCount;
            storage.Remove(sBreadName);
            DB.D_StorageBreadCount = storage;

            gSelectObject.GetComponent<StorageBread>().Reload();
            PopCheck.Show = false;
            GetComponent<PopQuickContents>().popClose();
        }, L10N.Key("BreadDelete"), L10N.Key("Cancel"), L10N.Key("Delete"));
    }

    /// <summary>
    /// True while the number of distinct breads stored is below the capacity for the storage level.
    /// Level 4 allows 12, 3 allows 8, 2 allows 4 and any other level 2. For example, level 3 with 8
    /// entries gives false.
    /// </summary>
    bool StorageHull
    {
        get
        {
            int count = 0;

            switch (D_Level)
            {
                case 4:
                    count = 12;
                    break;
                case 3:
                    count = 8;
                    break;
                case 2:
                    count = 4;
                    break;
                default:
                    count = 2;
                    break;
            }

            return DB.D_StorageBreadCount.Count < count;
        }
    }

    int R_Inventory(string _sItemName)
    {
        return DB.Val(DB.D_Inventory, _sItemName);
    }

    void S_Inventory(string _sItemName, int _Value)
    {
        DB.D_Inventory = DB.Val(DB.D_Inventory, _sItemName, _Value);
    }

    int D_Level
    {
        get
        {
            return DB.Val(DB.D_Level, "Storage");
        }

        set
        {
            DB.D_Level = DB.Val(DB.D_Level, "Storage", value);
        }
    }

      int D_StorageBreadCount
    {
        get
        {
            return DB.Val(DB.D_StorageBreadCount, sBreadName);
        }

        set
        {
            DB.D_StorageBreadCount = DB.Val(DB.D_StorageBreadCount, sBreadName, value);
        }
    }

    int Json_Basket_Max(string str)
    {
        return int.Parse(J_InData.instance.Key(str, "value"));
    }

    int Json_Data(string str)
    {
        return int.Parse(J_InData.instance.Key(str, "value"));
    }
}
