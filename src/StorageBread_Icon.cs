/*
 * Shows one icon per stored bread type, up to twelve, on a storage object whose name encodes a
 * storage level. On enable it reads that level from the object's name and refreshes only when it
 * equals the saved Storage level. Icons on other level variants stay as they were.
 */
using UnityEngine;

public class StorageBread_Icon : MonoBehaviour
{
    [SerializeField] private GameObject gObj1;
    [SerializeField] private GameObject gObj2;
    [SerializeField] private GameObject gObj3;
    [SerializeField] private GameObject gObj4;
    [SerializeField] private GameObject gObj5;
    [SerializeField] private GameObject gObj6;
    [SerializeField] private GameObject gObj7;
    [SerializeField] private GameObject gObj8;
    [SerializeField] private GameObject gObj9;
    [SerializeField] private GameObject gObj10;
    [SerializeField] private GameObject gObj11;
    [SerializeField] private GameObject gObj12;

    void Awake()
    {

    }

    void OnEnable()
    {
        // The name must be storage_ followed by digits, such as storage_2, or int.Parse throws.
        int istart = int.Parse(this.name.Replace("storage_", ""));
        if (R_StorageLevel != istart)
            return;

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

    }

    void Reload()
    {

        // Hides slots 1 to 12, stopping early at the first slot left unassigned in the Inspector.
        for (int i = 1; i < 13; i += 1)
        {
            if (!Object(i))
                break;
            Object(i).SetActive(false);
        }

        // With three entries in the count dictionary, the loop runs for i = 1, 2 and 3 and shows
        // those three slots. An empty dictionary shows none.
        int istorage = DB.D_StorageBreadCount.Count;
        istorage += 1;
        for (int i = 1; i < istorage; i += 1)
        {
            Object(i).SetActive(true);
        }
    }

    GameObject Object(int i)
    {
        switch (i)
        {
            case 12:
                return gObj12;
            case 11:
                return gObj11;
            case 10:
                return gObj10;
            case 9:
                return gObj9;
            case 8:
                return gObj8;
            case 7:
                return gObj7;
            case 6:
                return gObj6;
            case 5:
                return gObj5;
            case 4:
                return gObj4;
            case 3:
                return gObj3;
            case 2:
                return gObj2;
            default:
                return gObj1;
        }
    }

    private int R_StorageLevel
    {
        get
        {
            return DB.Val(DB.D_Level, "Storage");
        }
    }
}
