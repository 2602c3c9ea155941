/*
 * When the inventory popup is disabled, it reactivates every direct child of the list group, so
 * entries that hid themselves for a zero count are active again and check their counts on the next
 * enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryPop : MonoBehaviour {

    [SerializeField] GameObject gr_InventoryList;
    private void Awake()
    {
    }

    private void OnEnable () {
    }

	private void Start () {
		
	}
	
	private void Update () {
		
	}

	private void OnDisable ()
	{
        AllShow();
    }

    private void AllShow()
    {
        foreach (Transform t in gr_InventoryList.transform)
        {
            t.gameObject.SetActive(true);
        }
    }
}
