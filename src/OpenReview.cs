/*
 * On a click of the attached Button, opens the Google Play store page held in URL_GooglePlay and
 * then reports "Review_Android" through M_Analytics.SendWeb.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class OpenReview : MonoBehaviour
{
    private string URL_GooglePlay = "https://play.google.com/store/apps/details?id=com.example.bakeryapp";
    private string URL_AppStore = "https://apps.apple.com/jp/app/id0000000000";

    private void Awake()
    {
        // A Button on the same object is required here.
        GetComponent<Button>().onClick.AddListener(ButtonAction);
    }
    private void Start()
    {

    }
    private void ButtonAction()
    {
        OpenWeb();
    }

    // レビュー画面オープン
    private void OpenWeb()
    {
        Application.OpenURL(URL_GooglePlay);

        M_Analytics.instance.SendWeb("Review_Android");
    }
}
