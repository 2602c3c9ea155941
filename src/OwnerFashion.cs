/*
 * Dresses the owner figure and animates coin payments. Reload runs on enable: it hides the hat and
 * glasses, returns the Animator to "accounting" and shows any owned hat or glasses from
 * DB.D_FashionHave. SendCoin shows the amount and plays "cash", floats the text up and hides it,
 * then returns to "accounting" a second later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class OwnerFashion : MonoBehaviour
{
    [SerializeField] private GameObject gHat;
    [SerializeField] private GameObject gGlass;
    [SerializeField] private GameObject gCoin;

    private string sMasterStatusName;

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
        gHat.SetActive(false);
        gGlass.SetActive(false);
        this.GetComponent<Animator>().Play("accounting", 0, 0);
        FashionHave();
    }

    public void SendCoin(int _iCoin)
    {
        // Without a coin object, no payment is shown and the animation is not changed.
        if (gCoin == null) return;
        gCoin.SetActive(true);
        gCoin.GetComponent<Text>().text = _iCoin.ToString();

        this.GetComponent<Animator>().Play("cash", 0, 0);
        // The coin rises to y 30 in 0.5 s, snaps back to y 20 ready for the next payment, then
        // hides.
        DOTween.Sequence()
        .Append(gCoin.transform.DOLocalMoveY(30, 0.5f))
        .Append(gCoin.transform.DOLocalMoveY(20, 0))
        .AppendCallback(() => { gCoin.SetActive(false); })
        .AppendInterval(1)
        .OnComplete(()=> { this.GetComponent<Animator>().Play("accounting", 0, 0); })
        ;
    }






    private void FashionHave()
    {
        foreach (KeyValuePair<string, bool> P in DB.D_FashionHave)
        {
            if (P.Value == true)
            {
                if (P.Key.StartsWith("other@hat@")) ReloadSprite(gHat, P.Key); 
                if (P.Key.StartsWith("other@glass@")) ReloadSprite(gGlass, P.Key);
            }
        }
    }

    private void ReloadSprite(GameObject _obj, string _str)
    {
        _obj.SetActive(true);
        // Keys look like "other@hat@<name>", so parts 1 and 2 give the folder Fashion/hat/<name>.
        // Slice 1 of its sprites is used.
        string[] sName = _str.Split('@');
        Sprite[] fName = Resources.LoadAll<Sprite>("Fashion/" + sName[1] + "/" + sName[2]);
        _obj.GetComponent<SpriteRenderer>().sprite = fName[1];
    }
}
