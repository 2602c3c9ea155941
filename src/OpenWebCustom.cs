/*
 * When the attached Button is clicked, sends the inspector-set URL itself as the analytics label
 * and then opens it; an unset URL stays the empty string.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class OpenWebCustom : MonoBehaviour 
{
    [SerializeField] private string URL = ""; // 飛び先URL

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
        // 開く
        M_Analytics.instance.SendWeb(URL);
        Application.OpenURL(URL);
    }
}
