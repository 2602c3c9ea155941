/*
 * Writes the stored inventory count for the Inspector's ItemName into the child named text,
 * refreshing only when the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryCount : MonoBehaviour
{
    [SerializeField] private string ItemName;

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
        transform.Find("text").GetComponent<Text>().text = D_Inventory.ToString();
    }

    int D_Inventory{
		get{ return DB.Val(DB.D_Inventory, ItemName); }
		set{ DB.D_Inventory = DB.Val(DB.D_Inventory, ItemName, value); }
	}    
}
