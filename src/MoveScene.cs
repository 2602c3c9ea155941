/*
 * Moves to the scene named in NextSceneName, either from a Button on this object or on its own
 * after fNextSecond seconds. It first plays the cover transition and loads the scene 0.3 seconds
 * later, recording the scene it leaves in BackSceneName.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MoveScene : MonoBehaviour
{
    [HideInInspector] public static string BackSceneName;
    public string NextSceneName;
    public float fNextSecond;       // 次シーンへ移動する秒数

    void Awake()
    {
        // シーン移行
        if (GetComponent<Button>() != null)
        {
            GetComponent<Button>().onClick.AddListener(NextScenes);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // シーン移行
        if (0.1f < fNextSecond)
        {
            // Only delays above 0.1 seconds start the timed move; a delay of zero turns it off.
            Invoke("NextScenes", fNextSecond);
        }
    }



    // シーン移動
    public void NextScenes()
    {
        // シーン移動
        M_Cover.instance.Transition();
        Invoke("NextScenesNotTransition",0.3f);
    }

    // シーン移動・演出なし
    public void NextScenesNotTransition()
    {
        // 現在のシーン名渡す
        BackSceneName = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(NextSceneName);
    }
}
