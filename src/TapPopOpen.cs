/*
 * Opens a popup when this object is clicked. The click comes from an EventTrigger added in Awake,
 * and PointerClick can also be called directly.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TapPopOpen : MonoBehaviour
{
    //呼出したいポップアップpref名（プロジェクト＞Prefabs＞Popup＞popUp...　空白だったら②でOpen
    public string s_PopName="";
    //呼出したいポップアップオブジェクト
    public GameObject g_PopName;

    void Awake()
    {
        // EventTrigger Entry を生成
        var entry = new EventTrigger.Entry();

        // クリックイベントを登録
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback.AddListener((data) =>
        {
            PointerClick();
        });

        // EventTrigger を生成
        this.gameObject.AddComponent<EventTrigger>().triggers.Add(entry);
    }

    void Start()
    {

    }

    public void PointerClick()
    {
        print("クリックされたよ。");

        //if文で①prefab名に記載されていたらそのポップアップprefabを出す　No　②記載がなかったらオブジェクトを直接出す　、にしてるから、
        //①か②かどちらかを使用する
        if(s_PopName!="")
        {   //呼出したいポップアップpref名、　呼出元object(HomeTownManagerからPopOpen使う場合はthis使ったら行ける）
            PopMain.Open(s_PopName, name);
        }
        else
        {
            g_PopName.SetActive(true);
        }
    }//void PointerClick 終
}
