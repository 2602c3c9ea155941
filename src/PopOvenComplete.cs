/*
 * Plays the reveal of a finished bread. Send stores the bread name and a callback, activates the
 * object and starts a coroutine. The coroutine plays a sound, shows the plate after 0.3 s, then
 * after another 1.2 s shows the localized title, the sprite, the effects and the storage button. A
 * name containing "@good" marks a good bread: the tag is stripped for every lookup, and the
 * glitter, spark and good text are shown as well. Tapping the storage button runs the callback,
 * closes the parent PopContents popup and moves a saved bread state of 2 to 3. OnEnable hides
 * every piece, so each reveal starts blank.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D; //2D画像処理
using DG.Tweening;

/// <summary>
/// ポップオーブンコンプリート
/// </summary>
public class PopOvenComplete : MonoBehaviour
{
    [SerializeField] private GameObject g_FX;
	[SerializeField] private GameObject g_GoodText;
	[SerializeField] private GameObject gr_Glitter;
    [SerializeField] private GameObject gFX_Smoke;
	[SerializeField] private GameObject gFxSpark;
	[SerializeField] private SpriteAtlas sa_Bread;
	[SerializeField] private GameObject gImgBread;  		// パンになる前の食材の画像
	[SerializeField] private GameObject grTitle;  			// パンの名前を表示させているシート
	[SerializeField] private GameObject gTxtTitle;  		// パンの名前
	[SerializeField] private GameObject gTxtCount;  		// パンの個数を表示するためのテキスト。アニメーション中非表示。
	[SerializeField] private AudioClip	acComplete;			// 出てくるときの効果音
	[SerializeField] private GameObject	gBtnInStorage;		// 倉庫に移動するためのボタン
	[SerializeField] private GameObject gBreadPlate;		// 出てくるときのお皿
    private System.Action action;
    
    /// <summary>
    /// 初期化
    /// </summary>
    void Awake()
    {
        
    }

    void OnEnable()
    {
		// Clears the tap lock so that a reopened panel accepts its first tap.
		Tap = false;
		// 最初見えないようにする
		g_FX.SetActive(false);
		g_GoodText.SetActive(false);
		gr_Glitter.SetActive(false);
		gBtnInStorage.SetActive(false);
		gImgBread.SetActive(false);
		gFX_Smoke.SetActive(false);
		gTxtCount.SetActive (false);
		grTitle.SetActive(false);
		gBreadPlate.SetActive(false);
		gFxSpark.SetActive(false);
    }

    void Start()
    {
        
    }
    
    void Update()
    {
        
    }
    
    void OnDisable()
    {
		Tap = false;
    }

	/// <summary>
	/// Tap lock for the storage button; ButtonON clears it.
	/// </summary>
	private bool Tap;
	public void Tap_StorageMove()
	{
		// The reset is scheduled on every tap, blocked ones included, so the lock clears 0.4 s
		// after the latest tap.
		Invoke("ButtonON", 0.4f);
		// ボタン操作のクールタイム
		if(Tap) return;
		// The lock is set before the callback runs, so a second tap within the cool-down returns
		// early.
		Tap = true;
		// タップしたら倉庫に移動
		action();
		// 押せて移動できたらパン完成を閉じる
		transform.parent.gameObject.GetComponent<PopContents>().PopClose();
		// 既出のレシピなら作成済みにする
		D_Bread = D_Bread == 2 ? 3 : D_Bread;
	}



    private string sBreadName;
    /// <summary>
    /// 外からの送り
    /// </summary>
    public void Send(System.Action _action, string _text)
    {
		// The name must be set before the coroutine starts, because Result reads it after its
		// waits.
		sBreadName = _text;
        // The object is activated first, because Unity cannot start a coroutine on an inactive
        // GameObject.
        gameObject.SetActive(true);
        action = _action;
        StartCoroutine(Result());
    }

    // アウトプットの完成品
    IEnumerator Result()
    {
        SE.Play(acComplete);

        yield return new WaitForSeconds(0.3f);
		gBreadPlate.SetActive(true);
		yield return new WaitForSeconds(1.2f);
		// ここに演出
		grTitle.SetActive(true);

		// The title key is the untagged name, so a good bread and a plain bread share one
		// localized title.
		string str = sBreadName.Replace ("@good", "");
		gTxtTitle.GetComponent<Text> ().text = L10N.Key(str);

		// パン表示
		gFX_Smoke.SetActive(true);
		gImgBread.SetActive(true);
		gTxtCount.SetActive (true);
		g_FX.SetActive(true);
		// スプライト変更
		gImgBread.GetComponent<Image>().sprite = sa_Bread.GetSprite("bread_" + sBreadName.Replace("@good", ""));
		// goodパンなら
		if(sBreadName.Contains("@good"))
		{
			// These three pieces appear only for a tagged name; OnEnable hides them again for the
			// next reveal.
			gr_Glitter.SetActive(true);
			gFxSpark.SetActive(true);
			g_GoodText.SetActive(true);
		}
		// ボタン表示
		gBtnInStorage.SetActive(true);
	}
		
	private void BreadPlateAnimation()
	{
		gBreadPlate.SetActive(false);
		gBreadPlate.GetComponent<Image>().DOFade(0, 0);
		gBreadPlate.transform.DOLocalMoveY(10, 0);
		Sequence x = DOTween.Sequence();
		x.Append(gBreadPlate.transform.DOLocalMoveY(0, 0)).Join(gBreadPlate.GetComponent<Image>().DOFade(0, 0));
	}


	private void ButtonON()
	{
		Tap = false;
	}

	private int D_Bread
	{
		// The key is the untagged name, so "X@good" reads and writes the same entry as "X".
		get{ return DB.Val(DB.D_Bread, sBreadName.Replace("@good", "")); }
		set{ DB.D_Bread = DB.Val(DB.D_Bread, sBreadName.Replace("@good", ""), value); }
	}
}
