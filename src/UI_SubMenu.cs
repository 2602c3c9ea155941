/*
 * Folds a column of sub-menu buttons into the menu button and unfolds them again; bSwitch true
 * means folded. Start folds the menu and the menu button unfolds it. While it is unfolded, any
 * mouse press folds it again after 0.2 s. Each tween moves the buttons between 0 and the positions
 * saved in Awake, and the menu button stays disabled until the tween completes and updates
 * bSwitch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_SubMenu : MonoBehaviour 
{
    [SerializeField]
    GameObject btn_5;
    [SerializeField]
    GameObject btn_4;
    [SerializeField]
    GameObject btn_3;
    [SerializeField]
    GameObject btn_2;
    [SerializeField]
    GameObject btn_1;
    [SerializeField]
    GameObject btn_0;

    [SerializeField]
    GameObject btn_Ad;
    [SerializeField]
    GameObject btn_Menu;

    [SerializeField]
    GameObject btn_Event;

    /// <summary>
    /// The positions captured in Awake are the unfolded layout the buttons return to.
    /// </summary>
    Vector3 vBtnAd;
    Vector3 vBtn0, vBtn1, vBtn2, vBtn3, vBtn4, vBtn5;
    
    Vector3 vBtnEvent;

    [SerializeField]
    GameObject batchEvent;
    
    bool bSwitch;
    Sequence closeTab;

    Button btnMenu;

    bool online;

    void Awake()
    {
        btnMenu = btn_Menu.GetComponent<Button>();

        vBtnAd = btn_Ad.transform.localPosition;
        vBtn0 = btn_0.transform.localPosition;
        vBtn1 = btn_1.transform.localPosition;
        vBtn2 = btn_2.transform.localPosition;
        vBtn3 = btn_3.transform.localPosition;
        vBtn4 = btn_4.transform.localPosition;
        vBtn5 = btn_5.transform.localPosition;
        vBtnEvent = btn_Event.transform.localPosition;
    }

    void Start()
    {
        SubMenuSwitch();
    }

    void Update()
    {
        // bSwitch turns false only when the unfold tween completes, so presses during that 0.1 s
        // tween are ignored.
        if(bSwitch) return;
        // Each press while unfolded starts its own Close coroutine.
        if (Input.GetMouseButtonDown(0)) StartCoroutine(Close());
    }

    public void MenuButtonSwitch()
    {
        SubMenuSwitch();
    }

    IEnumerator Close()
    {
        yield return new WaitForSeconds(0.2f);
        bSwitch = false;
        SubMenuSwitch();
    }

    void LoginBonusShow()
    {
        online = NetworkChecker.Status();
        // When offline, btn_4 stays active but is hidden by alpha 0 and cannot be clicked.
        btn_4.GetComponent<CanvasGroup>().alpha = (online)?1:0;
        btn_4.GetComponent<Button>().interactable = online;

    }

    void SubMenuSwitch()
	{
        float _time = 0.1f;

        btnMenu.enabled = false;
		if(bSwitch)
		{
            LoginBonusShow();
            // Buttons are activated before they move out, and when folding they are deactivated
            // only after the tween ends.
            Buttons(true);
            closeTab = DOTween.Sequence()
                .Append(btn_Ad.transform.DOLocalMoveY(vBtnAd.y, _time))
                .Join(btn_Event.transform.DOLocalMoveX(vBtnEvent.x, _time))
                .Join(btn_5.transform.DOLocalMoveY(vBtn5.y, _time))
                .Join(btn_4.transform.DOLocalMoveY(vBtn4.y, _time))
                .Join(btn_3.transform.DOLocalMoveY(vBtn3.y, _time))
                .Join(btn_2.transform.DOLocalMoveY(vBtn2.y, _time))
                .Join(btn_1.transform.DOLocalMoveY(vBtn1.y, _time))
                .Join(btn_0.transform.DOLocalMoveY(vBtn0.y, _time))
                .OnComplete(() => { btnMenu.enabled = true; bSwitch = false; }  );

		}
		else
		{
            closeTab = DOTween.Sequence()
                .Append(btn_Ad.transform.DOLocalMoveY(vBtn5.y, _time))
                .Join(btn_Event.transform.DOLocalMoveX(0f, _time))
                .Join(btn_5.transform.DOLocalMoveY(0f, _time))
                .Join(btn_4.transform.DOLocalMoveY(0f, _time))
                .Join(btn_3.transform.DOLocalMoveY(0f, _time))
                .Join(btn_2.transform.DOLocalMoveY(0f, _time))
                .Join(btn_1.transform.DOLocalMoveY(0f, _time))
                .Join(btn_0.transform.DOLocalMoveY(0f, _time))
                .OnComplete(() => { Buttons(false); btnMenu.enabled = true; bSwitch = true;  } );
		}
    }

    /// <summary>
    /// btn_5 is always hidden here. The event button is shown with b only during an event, while
    /// batchEvent follows the event flag alone.
    /// </summary>
    void Buttons(bool b)
    {
        btn_0.SetActive(b);
        btn_1.SetActive(b);
        btn_2.SetActive(b);
        btn_3.SetActive(b);
        btn_4.SetActive(b);
        btn_5.SetActive(false);
        if(EventDayCheck.isEvent) btn_Event.SetActive(b);
        else btn_Event.SetActive(false);
        batchEvent.SetActive(EventDayCheck.isEvent);
    }
}
