using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class AdTodoEasyListRefresh : MonoBehaviour
{
    [SerializeField] private GameObject                          gTxtCount     = null;

    private Text                                            txtCount;

    private DateTime                                            D_AdTime    { get{ return DB.Val(DB.D_AdTime, "TodoEasyRefresh"); } set{ DB.D_AdTime = DB.Val(DB.D_AdTime, "TodoEasyRefresh", value); }}

    private void    Awake()
    {
        if( GetComponent<Button>() != null )
            GetComponent<Button>().onClick.AddListener( Click );

        txtCount    = gTxtCount.GetComponent<Text>();
    }

    void    OnEnable()
    {
        DateTime adTime     = D_AdTime;

        // Casting to int truncates toward zero, so 0.9 s left counts as 0 and any past time is
        // negative; both cases show the button as ready. Unity stops coroutines when the object is
        // deactivated, so the countdown is restarted here from the saved time.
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
        M_Cover.instance.PopCheck( action, L10N.Key("TodoEasyAdRefresh_Text"), L10N.Key("Close"), L10N.Key("ViewVideo") );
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
        M_Analytics.instance.SendAdVideo("TodoEasyAdRefresh");
    }

    void        Reward()
    {
        CD.C_Action         = null;
        // The list refresh needs this object's parent to carry Easy_List_Create.
        transform.parent.GetComponent<Easy_List_Create>().ListRefresh();

        // The unlock time is saved before the countdown starts, so re-enabling the button resumes
        // the same five-minute lock.
        D_AdTime            = DateTime.Now.AddMinutes(5);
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

            // For example, 125 s left gives minute 2 and second 5, shown as "2:05".
            int minute  = left / 60;
            int second  = left % 60;

            txtCount.text    = string.Format("{0}:{1}", minute, second.ToString("00"));
            yield return new WaitForSeconds(1f);
        }
        GetComponent<Image>().color     = new Color(1f, 1f, 1f, 1f);
        GetComponent<Button>().interactable     = true;
        txtCount.text    = "AD";
    }
}
