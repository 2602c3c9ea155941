/*
 * Shows, for the oven keyed by OvenName, either a timer balloon whose number is tweened toward the
 * seconds left or a completion balloon. Both balloons are hidden on enable, and Reload picks one
 * from the stored finish time and bread.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Oven_Balloon : MonoBehaviour
{
    [SerializeField] private GameObject g_Balloon_Time;
    [SerializeField] private GameObject g_Balloon_Complete;    
    [SerializeField] private Text txt_Timer;
    [SerializeField] private string OvenName = "Oven_0";
    int NowCount = 0;

    void Awake()
    {

    }

    void OnEnable()
    {
        g_Balloon_Time.SetActive(false);
        g_Balloon_Complete.SetActive(false);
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

    /// <summary>
    /// While the oven bakes, counts the label up from 0 to the seconds left until the stored time,
    /// taking that many seconds; once it is done, shows the completion balloon.
    /// </summary>
    private void Reload()
    {
        if(System.DateTime.Compare(D_OvenTime, System.DateTime.Now) > 0)
        {
            g_Balloon_Time.SetActive(true);

            // Truncates to whole seconds; for example, 90.8 becomes 90.
            int _nDiff = (int)(D_OvenTime - System.DateTime.Now).TotalSeconds;
            Debug.Log("Diff:" + _nDiff);
            Countdown(_nDiff);
        }else{
            // A past finish time shows the completion balloon only if bread is still in the oven.
            if(UsedOven){
                g_Balloon_Complete.SetActive(true);
            }
        }

    }

    private void Countdown (int i)
    {
        CountAnimation(i,i);
    }

    /// <summary>
    /// The setter only writes the label; the getter returns NowCount, which stays 0, so each tween
    /// starts from 0.
    /// </summary>
    private int Num {
     set {
            txt_Timer.text = value.ToString();
        }

     get { return NowCount; }
     }

   void CountAnimation(int max, float speed)
        {
            // DOTween.To tweens an int from the getter's value to max over speed seconds, then
            // swaps the balloons on completion.
            DOTween.To(() => Num , (x) => Num = x , max , speed )
                .OnComplete(
                    () => Complete()
                );
        }

    void Complete()
    {
        g_Balloon_Time.SetActive(false);
        g_Balloon_Complete.SetActive(true);
    }

    private bool UsedOven{
		get{ return D_OvenBread != ""; }
	}

    private string D_OvenBread{
		get{ return DB.Val(DB.D_OvenBread, OvenName); }
		set{ DB.D_OvenBread = DB.Val(DB.D_OvenBread, OvenName, value); }
	}

    private System.DateTime D_OvenTime{
		get{ return DB.Val(DB.D_OvenTime, OvenName); }
		set{ DB.D_OvenTime = DB.Val(DB.D_OvenTime, OvenName, value); }
	}
}
