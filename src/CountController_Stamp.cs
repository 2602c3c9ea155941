using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Stamp counter: the DB keeps stamp units and the text shows them divided by 3, so 3 units make
/// one stamp.
/// </summary>
public class CountController_Stamp : MonoBehaviour
{
	// ==================================================================

	// 見た目
	[SerializeField] GameObject gTxtCount;		// 個数テキストオブジェクト
	[SerializeField] GameObject gImgIcon;		// アイコンイメージ

	// 演出
	[SerializeField] GameObject fx_Smoke;       // [SE]煙FX
	[SerializeField] AudioClip ac_Count;        // [SE]カウントアップ


    Text txtCount;
    int CountUpCoin; // 加算予定のコイン
    Vector3 vCountS; // 個数テキスト原本サイズ
	Vector3 vIconP; // アイコン原本座標
	int _iText;
	Tween xCount;

	// ==============================================


	void Awake()
	{
		// 個数テキスト設定
		txtCount = gTxtCount.GetComponent<Text>();
		vCountS = gTxtCount.transform.localScale;

		// アイコン設定
		vIconP = gImgIcon.transform.position;
	}

	void OnEnable()
	{
		// Integer division drops leftovers. Example: 8 units show as 2.
		txtCount.text = (iDataCount / 3).ToString();
	}

	void Start()
    {
		iNow = iDataCount;
    }

    void Update()
    {
    }

	/// <summary>
	/// Keeps the object inactive when only a parent was turned off, so it stays hidden after the
	/// parent comes back.
	/// </summary>
	void OnDisable() { gameObject.SetActive(false); }

	// ==============================================

	// 取得
	public int Count
	{
		get { return iDataCount; }
		set { CountAnimationSpeed(value); }
	}

	// コインドロップ（起動側）
	public void Drop(int i)
	{
		// Each call's amount is added to what is still pending, and the first icon to land adds it all.
		StartCoroutine(DropSystem(i));
    }


	// ==============================================



	// 数値増減・変動アニメーション
	void CountAnimationSpeed(int i)
	{
		// データカウント
		int iAdd = i - iDataCount;
		// Written before animating, so the DB is already final while the text counts.
		iDataCount = i;

		// アニメーションスピード調整
		float fSpeed;

		// Bigger changes get a longer tween: under 20 takes 0.2s, under 60 takes 0.5s, anything
		// else 0.8s.
		if (iAdd < 20 && iAdd > -20) { fSpeed = 0.20f; }// 通常加算
		else if (iAdd < 60 && iAdd > -60) { fSpeed = 0.50f; }// 少し高速
		else { fSpeed = 0.80f; }// 高速

		// 個数テキストアニメーション
		ScaleAnimation();

		// カウントアニメーション
		CountAnimation(iAdd,fSpeed);

        // SE再生
        SE.Play(ac_Count);
    }
    
    int iNow
	{
		get{ return _iText; }
		set
		{
			_iText = value;

            // The tweened value is in raw units; only the shown text is divided by 3.
            txtCount.text = string.Format("{0}", value / 3);
        }
    }



    // カウントアニメーション
    void CountAnimation(int iAdd,float fSpeed)
	{
		// A count still running gives way, and the new one ends on the stored total.
		xCount.Kill();
		xCount = DOTween.To(() => iNow, x => iNow = x,iDataCount, fSpeed);
	}

	// 個数テキストアニメーション
	void ScaleAnimation()
	{
		DOTween.Sequence()
			// テキスト強調
			.Append(gTxtCount.transform.DOScaleY(vCountS.y * 1.5f,0.1f))
			// テキスト縮小
			.Append(gTxtCount.transform.DOScaleY(vCountS.y * 0.7f,0.1f))
			// テキスト復活
			.Append(gTxtCount.transform.DOScaleY(vCountS.y,0.1f));
	}

	// コインドロップ
	IEnumerator DropSystem(int _iCoin)
	{
		// 加算コインを数値化
		CountUpCoin += _iCoin;

		// 少し間をあける
		yield return new WaitForSeconds(1.00f);

		// 煙オブジェクトOFFだったらON
		if (!fx_Smoke.activeSelf) { fx_Smoke.SetActive(true); }

		// One icon per 3 units, at least one icon, at most 20.
		int _iLoop = _iCoin;

		// コイン出現
		for (int i = 0; i < 20; i++)
		{
            // コインドロップを生成
            DropIconClone();

            // _iCoin変化
            _iLoop -= 3;

			// _iCoinの残量が1未満だったらBreak
			if (_iLoop < 1)
            {
                break;
            }

			// 0.08秒待つ
			yield return new WaitForSeconds(0.08f);
		}

		// 少し間をあける
		yield return new WaitForSeconds(1.00f);

		// 煙オブジェクトONだったらOFF
		if (fx_Smoke.activeSelf) { fx_Smoke.SetActive(false); }
		yield break;
	}

	// コインアイコン複製
	void DropIconClone()
	{
		// 複製
		GameObject xObj = Instantiate(gImgIcon,Vector3.zero,Quaternion.identity);
		xObj.transform.SetParent(transform);
		xObj.transform.position = fx_Smoke.transform.position;
		xObj.transform.localScale = new Vector3(1.5f,1.5f,1.5f);

		// 元の座標
		Vector3 vP = xObj.transform.localPosition;

		// アニメーション
		DOTween.Sequence()
			// 飛び散らしアニメーション
			.Append(xObj.transform.DOLocalMoveY(vP.y + -20,0.8f).SetEase(Ease.OutBounce))
			.Join(xObj.transform.DOLocalMoveX(vP.x + Random.Range(-50.0f,50.0f),0.8f))
			.AppendInterval(1.5f)
			// レジ移動アニメーション
			.Append(xObj.transform.DOMove(vIconP,0.5f))
			.Join(xObj.transform.DOScale(Vector3.one,0.5f))
            .OnComplete(() =>
            {
                // コイン一枚分UP
                CountUp();
                // 加算SE
                SE.Play(ac_Count);
                // 役割終了
                Destroy(xObj);
            });
	}

	// コイン１枚分UP
	void CountUp()
	{
		// 評価
		if(CountUpCoin == 0) { return; }

		// カウントアップ
		Count += CountUpCoin;
		// The first icon to land adds the whole pending amount; later icons find zero and return.
		CountUpCoin = 0;
	}

	// ==============================================
	int iDataCount
	{
		get { return DB.D_Stamp; }
		set { DB.D_Stamp = value; }
	}
}
