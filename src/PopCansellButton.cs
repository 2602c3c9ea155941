/*
 * On each enable, hides the cancel button and error text, then shows the cancel button again after
 * ten seconds; the error text stays hidden here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopCansellButton : MonoBehaviour
{
    [SerializeField] private GameObject btn_Cancel;         //キャンセルボタン
    [SerializeField] private GameObject txt_ErrorText;      //エラーテキスト

    private void Awake() { }

    /// <summary>
    /// Unity stops coroutines when the object is deactivated, so closing within ten seconds leaves
    /// the button hidden until the next enable restarts the wait.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(Result());
    }

    void Start() { }

    private void Update() { }

    private void OnDisable() { }
    IEnumerator Result()
    {
        if (btn_Cancel.activeSelf)
        {
            btn_Cancel.SetActive(false);
        }
        if (txt_ErrorText.activeSelf)
        {
            txt_ErrorText.SetActive(false);
        }

        // 10秒待つ
        yield return new WaitForSeconds(10);

        if (!btn_Cancel.activeSelf)
        {
            btn_Cancel.SetActive(true);
        }
    }
}
