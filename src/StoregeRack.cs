/*
 * Fills a storage rack with bread sprites each time it is enabled. Every child of the rack is
 * hidden first. Then each nonzero entry of the saved bread-count dictionary activates the slot at
 * its enumeration position and hands its key to that slot's StorageBread component.
 */
using System.Collections.Generic;
using UnityEngine;

public class StoregeRack : MonoBehaviour
{
    [SerializeField] private int BreadNumber;
    [SerializeField] private GameObject bread_0;
    [SerializeField] private GameObject bread_1;
    [SerializeField] private GameObject bread_2;
    [SerializeField] private GameObject bread_3;
    [SerializeField] private GameObject bread_4;
    [SerializeField] private GameObject bread_5;
    [SerializeField] private GameObject bread_6;
    [SerializeField] private GameObject bread_7;
    [SerializeField] private GameObject bread_8;
    [SerializeField] private GameObject bread_9;
    [SerializeField] private GameObject bread_10;
    [SerializeField] private GameObject bread_11;

    void Awake()
    {

    }

    void OnEnable()
    {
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
        AllHide();

        ListShow();
    }

    void ListShow()
    {
        // The index advances for zero-count entries too. With entries A=2, B=0 and C=1, slots 0
        // and 2 are shown and slot 1 stays hidden.
        int i = 0;
        foreach (KeyValuePair<string, int> pair in DB.D_StorageBreadCount)
        {
            Debug.Log(pair.Key + " ：" + pair.Value);
            if (pair.Value != 0)
            {
                BreadObject(i).SetActive(true);
                BreadObject(i).GetComponent<StorageBread>().Bread(pair.Key);
            }

            i += 1;
        }
    }

    void AllHide()
    {
        // Hides every direct child, not only the twelve bread slots.
        foreach (Transform t in gameObject.transform)
        {
            t.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Indices 1 to 11 map to bread_1 to bread_11, while 0 and any other value return bread_0.
    /// </summary>
    GameObject BreadObject(int i)
    {
        switch (i)
        {
            case 11:
                return bread_11;
            case 10:
                return bread_10;
            case 9:
                return bread_9;
            case 8:
                return bread_8;
            case 7:
                return bread_7;
            case 6:
                return bread_6;
            case 5:
                return bread_5;
            case 4:
                return bread_4;
            case 3:
                return bread_3;
            case 2:
                return bread_2;
            case 1:
                return bread_1;
            default:
                return bread_0;
        }
    }
}
