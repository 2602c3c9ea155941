/*
 * Sets this object's Text to the J_InLocalize entry for row sData and column sCode each time the
 * object is enabled, and again whenever Reload is called.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LocalizeLanguageButton : MonoBehaviour
{
    [SerializeField] private string sData;
    [SerializeField] private string sCode;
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
    public void Reload()
    {
        GetComponent<Text>().text = J_Localize;
    }

    private string J_Localize
    {
        get{return J_InLocalize.instance.Key(sData, sCode);}
    }
}
