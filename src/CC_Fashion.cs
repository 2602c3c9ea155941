/*
 * Randomly dresses a customer once, in Awake: the hat and the glasses are each switched on with
 * their own probability read from J_Data. Reload passes a facing direction to whichever accessory
 * is active, so its sprite turns with the customer.
 */
using UnityEngine;

public class CC_Fashion : MonoBehaviour
{
    private Object[] ListSpriteHat;
    private Object[] ListSpriteGlass;

    [SerializeField] private GameObject g_Hat;
    [SerializeField] private GameObject g_Glass;

    CC_Fashion_Item sc_Hat;
    CC_Fashion_Item sc_Glass;

    void Awake()
    {
        sc_Hat = g_Hat.GetComponent<CC_Fashion_Item>();
        sc_Glass = g_Glass.GetComponent<CC_Fashion_Item>();
        RandomRashion();
    }

    void OnEnable()
    {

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





    public void Reload(string _sDirection)
    {
        // Accessories that were not chosen stay inactive and are skipped here.
        if (g_Hat.activeInHierarchy) sc_Hat.Turn(_sDirection);
        if (g_Glass.activeInHierarchy) sc_Glass.Turn(_sDirection);
    }

    private void RandomRashion()
    {
        if (Random.value < J_Data.fValue("CustomerHat", "value"))
        {
            g_Hat.SetActive(true);
        }
        if (Random.value < J_Data.fValue("CustomerGlass", "value"))
        {
            g_Glass.SetActive(true);
        }
    }
}
