/*
 * Gives the login bonus again for a rewarded video. Click asks for confirmation and Play shows the
 * video. A rewarded result opens the stamp popup and stores Reward in CD.C_Action to run later.
 */
using UnityEngine;

public class AdLoginBonusNext : MonoBehaviour
{
    [SerializeField] GameObject Btn_Ad;

    void Awake()
    {
    }

    void OnEnable()
    {
    }

    // Start is called before the first frame update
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

    public void Click()
    {
        PopClass.PopCheck(Play, L10N.Key("Btn_Ad_LoginBonus"), L10N.Key("Close"), L10N.Key("ViewVideo"));
    }

    void Play()
    {
        // ロード画面表示
        PopSub.Open("popAdLoading");

        // アピール対象が見つからない場合もあるので、リワードを付与するかの分岐もつくる
        System.Action<bool> c = (reward) =>
        {
            // ロード画面閉じる
            PopSub.Close("popAdLoading");

            // 広告エラー時
            if (!reward) { return; }
            Debug.Log("リワード有り");

            // 報酬画面
            PopSub.Open("popAdStamp",1);
            // リワードアニメーション未完了時用CD消去
            CD.C_Action = Reward;
        };
        Ad_Manager.instance.Video_Show(c);

        // アナリティクス
        M_Analytics.instance.SendAdVideo("LoginBonus");
    }

    /// <summary>
    /// Marks the ad bonus as taken and hides the ad button so it is not offered again, then claims
    /// the reward through the LoginBonusManager on this same object.
    /// </summary>
    void Reward()
    {
        CD.C_Action = null;
        DB.D_LoginBonusAd = true;
        Btn_Ad.SetActive(false);

        // 報酬受けとるぜ
        GetComponent<LoginBonusManager>().Click_GetReward();
    }
}
