/*
 * Shows a badge image when an unlocked mission has reached a level goal beyond the level stored in
 * D_Todo. Update polls every 5 seconds, and a button on the same object triggers a check when
 * clicked. Once the badge is shown, Reload skips checking until Click hides it and checks again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Todo_Batch : MonoBehaviour
{
    [SerializeField] GameObject gImgBatch;
    /// <summary>
    /// Starts at 2, so the first periodic check comes about 3 s after start.
    /// </summary>
    float xTime = 2;

    void Awake()
    {
        if (GetComponent<Button>() != null)
        {
            GetComponent<Button>().onClick.AddListener(() => Reload());
        }
    }
    void OnEnable() { }
    void Start() { Reload(); }
    void Update() { xTime += Time.deltaTime; if (xTime < 5) { return; } Reload(); xTime = 0; }
    void OnDisable() { }

    public void Reload()
    {
        // A badge that is already shown stays shown. Only Click clears it.
        if (gImgBatch.activeSelf) { return; }
        WatchList();
    }

    // meganeボタンクリック
    public void Click()
    {
        gImgBatch.SetActive(false);
        WatchList();

    }

    // タスクリスト参照
    void WatchList()
    {
        foreach (var item in J_InMission.instance.listData)
        {
            var s_unlock = J_Mission(item, "unlock");

            if (s_unlock == "")
            {
                WatchCompleteCheck(item);
            }
            else
            {
                // An unlock value has the form "key@count", split at the last "@". The mission
                // counts once the log value for that key is at least count.
                var s_data = s_unlock.Substring(0, s_unlock.LastIndexOf("@"));
                var i_count = int.Parse(s_unlock.Substring(s_unlock.LastIndexOf("@") + 1));
                var iA = LogClass.Get(s_data);
                if (i_count <= iA)
                {
                    WatchCompleteCheck(item);
                }
            }
        }
    }

    // タスク完了チェック
    void WatchCompleteCheck(string _data)
    {
        int iLv = 1;

        // もう達成済み？
        if (D_Complete(_data)) { return; }

        // Walks the levels from 1 and returns with no badge at the first level whose goal is above
        // the current count. Otherwise it breaks when a met level is above D_Todo. For example,
        // with D_Todo at 1, a count of 12 and goals of 5 and 10, level 2 is met and 2 > 1, so the
        // badge is shown. With a count of 7, level 2 returns instead.
        while (true)
        {

            // 報酬発生チェック
            var s_Reward = J_Mission(_data, "lv" + iLv + "_reward");
            // 現在数値取得
            int i_count = D_LogInt(_data);
            // 目標数取得
            int i_goal = int.Parse(J_Mission(_data, "lv" + iLv));
            if (i_goal > i_count)
            {
                return;
            }

            if (iLv > D_Todo(_data))
            {
                break;
            }

            iLv += 1;
        }
        gImgBatch.SetActive(true);
    }


    string J_Mission(string _sData, string _sValue) { return J_InMission.instance.Key(_sData, _sValue); }
    int D_LogInt(string s) { return DB.Val(DB.D_LogInt, s); }
    int D_Todo(string s) { return DB.Val(DB.D_Todo, s); }
    bool D_Complete(string s) { return DB.Val(DB.D_Complete, s); }
}
