/*
 * Runs a rewarded-video button that forces a ticket shop restock and then locks for 60 seconds.
 * Click confirms through M_Cover with spTmb as the picture, Play shows the video, and on a reward
 * the stamp popup opens and Reward waits in CD.C_Action. Reward tells the Ticket_Timer on
 * ListContent to restock. It also saves the unlock time in DB.D_AdTime under "TicketShopRefresh",
 * which OnEnable reads to resume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Ticket_Refresh_Ad : MonoBehaviour
{
    [SerializeField] private Sprite                             spTmb         = null;
    [SerializeField] private GameObject                     ListContent         = null;
    [SerializeField] private GameObject                          gTxtCount     = null;

    private Text                                            txtCount;

    private DateTime                                            D_AdTime    { get{ return DB.Val(DB.D_AdTime, "TicketShopRefresh"); } set{ DB.D_AdTime = DB.Val(DB.D_AdTime, "TicketShopRefresh", value); }}

    private void    Awake()
    {
        if( GetComponent<Button>() != null )
            GetComponent<Button>().onClick.AddListener( Click );

        txtCount    = gTxtCount.GetComponent<Text>();
    }

    void    OnEnable()
    {
        DateTime adTime     = D_AdTime;

        // Truncation to int means that under one second left, or a past time, counts as ready.
        // Coroutines stop when the object is deactivated, so the countdown resumes here.
        if( (int)(adTime - DateTime.Now).TotalSeconds < 1 )
        {
            GetComponent<Image>().color     = new Color(1f, 1f, 1f, 1f);
            GetComponent<Button>().interactable     = true;
            txtCount.text   = "AD";
            return;
        }
        StartCoroutine( CountDownTimer(adTime) );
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

    public void  Click()
    {
        Action  action  = () =>
        {
            Play();
        };
        M_Cover.instance.PopCheck( action, L10N.Key("Ad_Shop_Refresh"), L10N.Key("Close"), L10N.Key("ViewVideo"), spTmb );
    }

    void    Play()
    {
        PopSub.Open("popAdLoading");


		Action<bool> action   = (bool reward) =>
		{
			PopSub.Close("popAdLoading");

			if (reward == true)
			{
				Debug.Log("リワード有り");
                PopSub.Open("popAdStamp", 1);
                CD.C_Action = Reward;
			}
		};
		Ad_Manager.instance.Video_Show(action);
        M_Analytics.instance.SendAdVideo("ShopRefresh");
    }

    void        Reward()
    {
        CD.C_Action         = null;
        // ListContent must carry Ticket_Timer, or this line throws.
        ListContent.GetComponent<Ticket_Timer>().Ad_Action();

        D_AdTime            = DateTime.Now.AddSeconds(60f);
        StartCoroutine( CountDownTimer(D_AdTime) );
    }

    IEnumerator CountDownTimer( DateTime _Time )
    {
        GetComponent<Button>().interactable     = false;
        GetComponent<Image>().color     = new Color(1f, 1f, 1f, .5f);
        while( true )
        {
            int left    = (int)(_Time - DateTime.Now).TotalSeconds;
            if( left < 1)               break;
            
            // Only seconds are shown, as two digits: 7 left shows "07". The 60 s lock never needs
            // minutes.
            txtCount.text    = left.ToString("00");
            yield return new WaitForSeconds(1f);
        }
        GetComponent<Image>().color     = new Color(1f, 1f, 1f, 1f);
        GetComponent<Button>().interactable     = true;
        txtCount.text    = "AD";
    }
}
