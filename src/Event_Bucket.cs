/*
 * Refreshes one of eight basket objects by name, turning it off and on so that its components'
 * OnDisable and OnEnable run again.
 */
using UnityEngine;

public class Event_Bucket : MonoBehaviour
{
    [SerializeField] private GameObject basket_0;
    [SerializeField] private GameObject basket_1;
    [SerializeField] private GameObject basket_2;
    [SerializeField] private GameObject basket_3;
    [SerializeField] private GameObject basket_4;
    [SerializeField] private GameObject basket_5;
    [SerializeField] private GameObject basket_6;
    [SerializeField] private GameObject basket_7;

    //---------------------------------------------------------
    void Awake() { }
    void OnEnable() { }
    void Start() { }
    void Update() { }
    void OnDisable() { }

    public void BasketReload(string _sBasketName)
    {
        // Turning the basket off first makes the next SetActive(true) a real enable, even if the
        // basket was already active.
        Basket(_sBasketName).SetActive(false);
        Basket(_sBasketName).SetActive(true);
    }

    GameObject Basket(string str)
    {
        switch (str)
        {
            case "Basket_1": return basket_1;
            case "Basket_2": return basket_2;
            case "Basket_3": return basket_3;
            case "Basket_4": return basket_4;
            case "Basket_5": return basket_5;
            case "Basket_6": return basket_6;
            case "Basket_7": return basket_7;
            // Any other name, including "Basket_0" or null, falls back to basket_0.
            default : return basket_0;
        }
    }
}
