/*
 * Writes the inventory count for FoodName into the child named Text each time the object is
 * enabled; it does not update while the object stays enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemCount : MonoBehaviour
{
    [SerializeField] private string FoodName;

    void Awake()
    {
        
    }

    void OnEnable()
    {
        ReloadText();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    private void ReloadText()
    {
        transform.Find("Text").GetComponent<Text>().text = D_Inventory.ToString();
    }

    int D_Inventory{
		get{ return DB.Val(DB.D_Inventory, FoodName); }
		set{ DB.D_Inventory = DB.Val(DB.D_Inventory, FoodName, value); }
	}

    
}
