/*
 * Shows a gold-ticket button with the current ticket count each time the object is enabled and at
 * least one ticket is held. After a confirmation popup, it spends one ticket and starts a spin
 * through the StampShopButton on the parent object. The count lives in DB.D_GoldTicket, which the
 * property reads and writes directly. CheckButtonShow refreshes the button and the label after
 * each change.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GoldTicketButton : MonoBehaviour
{

    [SerializeField]private GameObject goButton;
    [SerializeField]private GameObject txtCount;

    private int D_GoldTicket
    {
        get
        {
            return DB.D_GoldTicket;
        }
        set
        {
            DB.D_GoldTicket = value;
        }
    }

    void Awake()
    {

    }

    void OnEnable()
    {
        CheckButtonShow();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {

    }

    //-----------------------------
    public void ClickUesTicket()
    {
        Action eventAction = () => Play(); //確認メッセージで「OK」を押した時にだけ実行したいので、Actionで渡す

        string text = L10N.Key("GoldTicket_Text") + "\n" + L10N.Key("GoldTicket_Tern");

        PopClass.PopCheck
            (
              eventAction, text,   //Actionクラス（こいつが中でif文で使われる）、文字、ボタンに表示する文字とりあえず２つだけ
              L10N.Key("Close"), L10N.Key("Term")

            //"Cancel" ... "×"のレイアウトサイズやー場所をしっかり決めているので、極力Cancelとだけ（キャンセル）はつけないで
              );
    }

    //ゴールドチケットボタンを出すかどうか
    void CheckButtonShow()
    {
        ButtonShow(false); //いったん隠す

        // Zero or negative counts leave the button hidden and the label untouched.
        if (D_GoldTicket < 1)
            return;

        ButtonShow(true);  //ボタンを出す
        CountTicket(D_GoldTicket);
    }

    void Play()
    {
        int _iGT = D_GoldTicket - 1;
        D_GoldTicket = _iGT;

        CheckButtonShow();
        // Requires a StampShopButton on the direct parent; the ticket is already spent and the
        // button refreshed before that spin starts.
        transform.parent.GetComponent<StampShopButton>().Tap_Turn_GoldTicket();
    }

    void ButtonShow(bool show)
    {
        goButton.SetActive(show);
    }

    void CountTicket(int count)
    {
        txtCount.GetComponent<Text>().text = count.ToString();
    }
}
