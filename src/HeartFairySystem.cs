/*
 * Schedules a fairy that appears at a stored time, offers a rewarded video when clicked, and then
 * flies away and reschedules. Update checks the schedule every 3 seconds. When the time is due, it
 * slides the fairy in if the Tutorial flag is true, and otherwise only pushes the time forward.
 * Click leads to Play, whose ad callback stores Reward in CD.C_Action for the stamp popup.
 */
using DG.Tweening;
using UnityEngine;

public class HeartFairySystem : MonoBehaviour
{
    [SerializeField] private Sprite spTmb;
    [SerializeField] private GameObject gHeartFairy;
    private Sequence xAni;
    private System.DateTime dtAdTime;

    float xTime;
    
    void Awake()
    {
        
    }

    void OnEnable()
    {
        gHeartFairy.SetActive(false);
    }

    void Start()
    {

    }

    void Update()
    {
        // xTime starts at 0, so the first frame runs the check, and later checks are throttled to
        // one every 3 seconds.
        xTime -= Time.deltaTime;

        if(xTime < 0f){
            xTime = 3f;
        } else {
            return;
        }

        if(gHeartFairy.activeSelf){ return; }

        if((D_AdTime - System.DateTime.Now).TotalSeconds < 1){
            if(EventClass.GetBool("Tutorial")){
                // Starts above its stop at 120, so the entrance has somewhere to come down from.
                transform.localPosition = new Vector3(0f,180f,0f);
                Animation(true);
            }else{
                float famTime = J_Data.iValue("HeartFairy","value");
                // The next delay in minutes is random between the configured value and 1.5 times
                // it; for example, a value of 10 gives 10 to 15 minutes.
                famTime = UnityEngine.Random.Range(famTime, famTime*1.5f);

                D_AdTime = System.DateTime.Now.AddMinutes(famTime);
            }
        }else{
            transform.localPosition = new Vector3(0f,180f,0f);
            gHeartFairy.SetActive(false);
        }
    }

    void OnDisable()
    {
        DOTween.Kill(xAni);
    }

    public void Click()
    {
        System.Action _Action = Play;
        M_Cover.instance.PopCheck(_Action, L10N.Key("Ad_HeartFairy_Text"), L10N.Key("Close"), L10N.Key("ViewVideo"), spTmb);
    }

    private void Play()
    {
        PopSub.Open("popAdLoading");

        System.Action<bool> _action = (bool reward) => 
        {
            PopSub.Close("popAdLoading");

            if(!reward){ return; }

            Debug.Log("リワード有り");

            PopSub.Open("popAdStamp", 1);
            // Reward is stored in CD.C_Action rather than called here, so the grant waits on code
            // that reads that field.
            CD.C_Action = Reward;
        };

        Ad_Manager.instance.Video_Show(_action);
        M_Analytics.instance.SendAdVideo("HeartFairy");
    }

    private void Reward()
    {
        CD.C_Action = null;

        PopSub.Open("popHeartFairyResult");
        Animation(false);

        float famTime = J_Data.iValue("HeartFairy","value");
        famTime = UnityEngine.Random.Range(famTime, famTime*1.5f);

        D_AdTime = System.DateTime.Now.AddMinutes(famTime);
    }

    void Animation(bool b)
    {
        if(b){

            gHeartFairy.SetActive(true);
            xAni = DOTween.Sequence().Append(transform.DOLocalMoveY(120f,8f));
        }else{
            // Leaving flies up to 220, above the 180 start, and hides the fairy only when the move
            // completes.
            xAni = DOTween.Sequence().Append(transform.DOLocalMoveY(220f,2f))
            .OnComplete(() => {
                gHeartFairy.SetActive(false);
            });
        }
    }

    System.DateTime D_AdTime{
		// Stored in DB.D_AdTime under the key HeartPresent; the setter assigns back the collection
		// that DB.Val returns.
		get{ return DB.Val(DB.D_AdTime,"HeartPresent"); }
		set{ DB.D_AdTime = DB.Val(DB.D_AdTime,"HeartPresent",value); }
	}

}
