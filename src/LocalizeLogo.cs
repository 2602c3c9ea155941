/*
 * Shows one of two logo objects by the device's system language when Start runs: gLogo_jp for
 * Japanese and gLogo_Global for any other language, with the other hidden. Reload can reapply it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LocalizeLogo : MonoBehaviour
{
    [SerializeField] private GameObject gLogo_jp;
    [SerializeField] private GameObject gLogo_Global;
    void Awake()
    {
        
    }

    void OnEnable()
    {

    }
    void Start()
    {
        Reload();
    }
    public void Reload()
    {
        SystemLanguage lang = Application.systemLanguage;
        if (lang == SystemLanguage.Japanese){
            gLogo_jp.SetActive(true);
            gLogo_Global.SetActive(false);
        } else {
            gLogo_jp.SetActive(false);
            gLogo_Global.SetActive(true);
        }
    }
}
