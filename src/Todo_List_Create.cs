/*
 * Rebuilds the mission rows under this object each time it is enabled or Reload is called. The old
 * rows are destroyed, and one row is created every 0.02 s for each mission with no unlock value or
 * whose unlock count is reached. Rows for incomplete missions are placed at sibling indices 0, 1,
 * 2 and so on in the order they are created.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Todo_List_Create : MonoBehaviour
{
    [SerializeField] GameObject pfTodoListItem;
    List<string> listMission = new List<string>();
    /// <summary>
    /// Next sibling index for an incomplete row. Reload resets it to 0.
    /// </summary>
    int iRum;
    /// <summary>
    /// The mission key D_Complete reads. Clone sets it before checking.
    /// </summary>
    string xData;

    void Awake() { }
    void OnEnable() { Reload(); }
    void Start() { }
    void Update() { }
    void OnDisable() { }

    // Manegeボタンをクリック（もしくは、ページ読み込みのタイミング）
    // リストを再構築
    public void Reload()
    {
        iRum = 0;
        // Destroy takes effect at the end of the frame, so the old children are still there during
        // this frame.
        DeleteList();
        // A list still being built stops adding rows.
        StopAllCoroutines();
        // Stopping first means a list still being built stops adding rows. The new one then
        // starts.
        StartCoroutine(ListCreate());
    }
    IEnumerator ListCreate()
    {
        foreach (var item in J_InMission.instance.listData)
        {
            var s_unlock = J_Mission(item, "unlock");

            if (s_unlock == "")
            {
                Clone(item);
                yield return new WaitForSeconds(0.02f);
            }
            else
            {
                var s_data = s_unlock.Substring(0, s_unlock.LastIndexOf("@"));
                var i_count = int.Parse(s_unlock.Substring(s_unlock.LastIndexOf("@") + 1));
                var iA = LogClass.Get(s_data);

                if (i_count <= iA)
                {
                    Clone(item);
                    yield return new WaitForSeconds(0.02f);
                }
            }
        }

    }


    void Clone(string _sData)
    {
        var newObject = Instantiate(pfTodoListItem, Vector3.zero, Quaternion.identity);
        newObject.transform.SetParent(gameObject.transform);
        newObject.transform.localPosition = Vector3.zero;
        newObject.transform.localScale = Vector3.one;
        newObject.name = _sData;
        // Must be set before D_Complete is read below.
        xData = _sData;

        if (D_Complete)
        {
            gameObject.transform.SetAsLastSibling();
        }
        else
        {
            // For example, if the first two incomplete rows got indices 0 and 1, the third goes to
            // index 2, ahead of the rows placed later in the list.
            newObject.transform.SetSiblingIndex(iRum);
            iRum += 1;
        }
        // Called after the row is named and placed.
        newObject.GetComponent<Todo_List_Item>().Entry(_sData);
    }

    void DeleteList()
    {
        foreach (Transform n in gameObject.transform)
        {
            Destroy(n.gameObject);
        }

    }
    string J_Mission(string _sData, string _sValue) { return J_InMission.instance.Key(_sData, _sValue); }
    bool D_Complete { get { return DB.Val(DB.D_Complete, xData); } set { DB.D_Complete = DB.Val(DB.D_Complete, xData, value); } }
}
