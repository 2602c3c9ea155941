/*
 * Offers a rewarded video for better bread. Click opens a confirm popup, and Play shows a loading
 * popup and then the video. Only a rewarded result opens the stamp popup and stores Result in
 * CD.C_Action, so the reward itself comes later, when Result clears that slot and calls the cook
 * UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdGoodDough : MonoBehaviour
{
    [SerializeField] UI_Cook scUI_Cook;

    void Awake()
    {
        // The listener is added only when this object has a Button; otherwise Click has to be
        // called from elsewhere.
        if (GetComponent<Button>() != null)
        {
            GetComponent<Button>().onClick.AddListener(Click);
        }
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

    int D_Stamp
    {
        get { return DB.D_Stamp; }
        set { DB.D_Stamp = value; }
    }

    public void Click()
    {
        PopClass.PopCheck(Play, L10N.Key("VideoRewardGoodBread"), L10N.Key("Close"), L10N.Key("ViewVideo"));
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
            CD.C_Action = Result;
        };
        Ad_Manager.instance.Video_Show(c);

        // アナリティクス
        M_Analytics.instance.SendAdVideo("VideoRewardGoodBread");
    }

    void Result()
    {
        CD.C_Action = null;
        scUI_Cook.AdGoodBread();
    }
}
