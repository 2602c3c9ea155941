/*
 * Opens one of a fixed set of web pages when the attached Button is clicked. The Open_Type chosen
 * in the inspector selects both a page address and an analytics label. The label is sent through
 * M_Analytics.SendWeb before the page opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class OpenWeb : MonoBehaviour
{
    [SerializeField] private URL_Type Open_Type; // オープンするタイプ

    [SerializeField] private enum URL_Type
    {
        HomePage,
        PrivacyPolicy,
        Twitter_normefen,
        Twitter_talrorel,
        GoodsShop,
        MessageForm
    }

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OpenWebMove);
    }
    private void Start()
    {

    }

    // Web画面オープン
    private void OpenWebMove() 
    {
        // 入力したタイプ時、URLを開く
        string sScreenName; string sURL;
        // The labels do not always match the enum names: the two Twitter_ entries send numbered
        // member labels, so Twitter_talrorel sends "Twitter_member2".
        switch (Open_Type)
        {
            case URL_Type.HomePage:
                sScreenName = "HomePage";
                sURL = "http://studio.example/";
                break;
            case URL_Type.PrivacyPolicy:
                sScreenName = "PrivacyPolicy";
                sURL = "http://studio.example/privacy_policy/";
                break;
            case URL_Type.Twitter_normefen:
                sScreenName = "Twitter_member1";
                sURL = "https://twitter.com/studio_member1";
                break;
            case URL_Type.Twitter_talrorel:
                sScreenName = "Twitter_member2";
                sURL = "https://twitter.com/studio_member2";
                break;
            case URL_Type.GoodsShop:
                sScreenName = "GoodsShop";
                sURL = "http://studio.example/shop/";
                break;
            case URL_Type.MessageForm:
                sScreenName = "MessageForm";
                sURL = "http://studio.example/form/fairybakery/";
                break;
            // The default branch catches Open_Type values outside the enum, such as a cast int,
            // and sends "non" while opening the same address as HomePage.
            default:
                sScreenName = "non";
                sURL = "http://studio.example/";
                break;

        }
        // 解析データ送信
        M_Analytics.instance.SendWeb(sScreenName);

        Application.OpenURL(sURL);
    }
}
