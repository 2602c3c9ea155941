/*
 * On click, opens the message form with a ver query built from the app version and DB.F_MiniID,
 * then reports "MessageForm" for analytics.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class OpenWebPost : MonoBehaviour
{
    private string Url = "http://studio.example/form/fairybakery/";

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(Push_OpenWeb);
    }
    private void Start()
    {

    }

    // 意見投稿画面起動ボタン処理
    private void Push_OpenWeb()
    {
        string sUrl = Url + "?ver=" + AppID();
        Application.OpenURL(sUrl);
        M_Analytics.instance.SendWeb("MessageForm");
    }
    // コード参照用アプリID
    private string AppID()
    {
        // Example: version "1.2.0" with F_MiniID 42 gives "1.2.0(a_42)".
        return "" + Application.version + "(a_" + DB.F_MiniID + ")";
    }
}
