/*
 * Makes each basket tappable. Awake adds a click trigger at runtime. On the "Hall" screen, a click
 * on a basket whose DB.D_Level entry is not 0 spawns a quick pop prefab under the "PopQuick"
 * container, at the basket's "PopPoint" child, showing that basket.
 */
using UniRx.Async;
using UnityEngine;
using UnityEngine.EventSystems;

public class TapBasket : MonoBehaviour
{
    [SerializeField] private GameObject pf_PopQuick;

    private string BasketName;
    private GameObject g_PopPos;
    private GameObject g_PopQuick;


    private void Awake()
    {

        EventTrigger.Entry eventEntry = new EventTrigger.Entry();
        eventEntry.eventID = EventTriggerType.PointerClick;
        eventEntry.callback.AddListener( (data) => { PointerClick(); });
        gameObject.AddComponent<EventTrigger>().triggers.Add(eventEntry);

        g_PopQuick = GameObject.Find("PopQuick").gameObject;
        g_PopPos = this.transform.Find("PopPoint").gameObject;
        // The GameObject name is the basket key for DB.D_Level and QuickBasket.Show.
        BasketName = gameObject.name;
    }

    private void Start()
    {
    }

    public void PointerClick()//======================================= カゴに食パンをタップした時の処理 ここから
    {
        if( CD.C_ScreenName != "Hall" ) return;//============== Hallのみ

        var n = DB.D_Level[BasketName];
        if( n != 0 ) PopRead();
    }

    private async void PopRead()
    {
        await UniTask.Delay( 100 );//フレーム待ちにまつわるバグ防止
        
        var g = Instantiate( pf_PopQuick, Vector3.one, Quaternion.identity ) ;
        g.name = "PopQuick";
        g.transform.SetParent( g_PopQuick.transform );
        // Resets the scale after parenting, then sets the world position from PopPoint.
        g.transform.localScale = Vector3.one;
        g.transform.position = g_PopPos.transform.position;
        g.GetComponent<QuickBasket>().Show( BasketName );//================== カゴを指定する
    }



    

}
