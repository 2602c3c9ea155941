using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Restocks the ticket shop every 30 minutes, with the next time saved in DB. Otherwise it shows
/// the saved basket contents.
/// </summary>
public class Ticket_Timer : MonoBehaviour
{
    [SerializeField] private GameObject     gTxtTimerCount  = null;

    private Text                            txtTimerCount;
    private bool                            bViewReload;


    private void Awake()
    {
        txtTimerCount   = gTxtTimerCount.GetComponent<Text>();
    }

    void    OnEnable()
    {
        TimerCheck();
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void    OnDisable()
    {
    }

    public void Ad_Action()
    {
        // Makes the running countdown call TimerCheck when it ends, so the list restocks without
        // the screen being reopened.
        bViewReload     = true;

        // Moving the restock time one second into the past makes the countdown end on its next
        // tick; it starts again here, since one that already reached 00:00 has stopped.
        DB.D_TicketShopRefresh  = DateTime.Now.AddSeconds(-1);
        StopAllCoroutines();
        StartCoroutine( CountDownTimer() );
    }

    void    TimerCheck()
    {
        // Expired, so it generates a new stock and schedules the next restock 30 minutes from now.
        if( (int)(DB.D_TicketShopRefresh - DateTime.Now).TotalSeconds < 1 )
        {
            DB.D_TicketShopRefresh  = DateTime.Now.AddMinutes(30);
            GetComponent<Ticket_List_Entry>().Reload();
        }
        else
        {
            GetComponent<Ticket_List_Create>().Reload( "basket" );
        }

        // Each TimerCheck starts another coroutine. Earlier ones stop on their own once the time
        // has passed.
        StartCoroutine( CountDownTimer() );
    }

    IEnumerator CountDownTimer()
    {
        while( true )
        {
            int left        = (int)(DB.D_TicketShopRefresh - DateTime.Now).TotalSeconds;
            if( left < 1)               break;

            int minute      = left / 60;
            int second      = left % 60;

            // For example, 125 seconds left shows "2:05".
            txtTimerCount.text      = string.Format("{0}:{1}", minute, second.ToString("00"));
            yield return new WaitForSeconds(1f);
        }
        txtTimerCount.text    = "00:00";

        // A natural expiry only shows 00:00. The restock then happens on the next OnEnable.
        if( bViewReload != true )       yield break;

        bViewReload             = false;
        TimerCheck();
    }
}
