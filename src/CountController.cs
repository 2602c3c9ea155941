using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Shows one of the stored counts from DB as animated text, and can drop coin icons that fly to the
/// icon and add a pending amount in one step.
/// </summary>
public class CountController : MonoBehaviour
{
	public enum Type
	{
		Coin,
		Heart,
		Ticket,
	}

	// ==================================================================
	[SerializeField] Type type;					// 表示する項目
	[SerializeField] GameObject gTxtCount;		// 個数テキストオブジェクト
	[SerializeField] GameObject gImgIcon;		// アイコンイメージ
	[SerializeField] GameObject fx_Smoke;       // [SE]煙FX
	[SerializeField] AudioClip ac_Count;        // [SE]カウントアップ


    Text txtCount;
    int CountUpCoin; // 加算予定のコイン
    Vector3 vCountS; // 個数テキスト原本サイズ
	Vector3 vIconP; // アイコン原本座標
	int _iText;
	Tween xCount;


	void Awake()
	{
		// 個数テキスト設定
		txtCount = gTxtCount.GetComponent<Text>();
		vCountS = gTxtCount.transform.localScale;

		// アイコン設定
		vIconP = gImgIcon.transform.position;
	}

	void Start()
    {
		// Shows the stored value at once; later changes through Count animate from this shown
		// value.
		iNow = iDataCount;
	}

	void Update()
    {
    }

	// ==============================================

	// 取得
	public int Count
	{
		get { return iDataCount; }
		// Assigning writes the DB value at once, then tweens the text from the old shown value to
		// the new one.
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
		// Stored before the tween starts, so the DB holds the final value while the text still
		// counts.
		iDataCount = i;

		// アニメーションスピード調整
		float fSpeed = 0.1f;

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
			// Thousands separators follow the current culture; the completion handler then writes
			// the plain value with none.
			txtCount.text = string.Format("{0:N0}",value);
		}
    }
    

    // カウントアニメーション
	void CountAnimation(int iAdd,float fSpeed)
	{
		// A tween still running when a new change arrives gives way, and the new one counts from the
		// shown value to the stored total.
		xCount.Kill();
		xCount = DOTween.To(() => iNow, x => iNow = x,iDataCount, fSpeed)
        .OnComplete(() =>
        {
            // 一応
            txtCount.text = iDataCount.ToString();
        });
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

		// One icon per 3 units, at least one icon, at most 20. Example: 10 gives 4 icons, 0 or
		// less still gives 1.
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
		yield return new WaitForSeconds(1.5f);

		// 煙オブジェクトONだったらOFF
		if (fx_Smoke.activeSelf) { fx_Smoke.SetActive(false); }
		yield break;
	}

	// コインアイコン複製
	void DropIconClone()
	{
		// 複製
		GameObject xObj = Instantiate(gImgIcon,Vector3.zero,Quaternion.identity);
		// Parented to this object so the icons draw inside the same UI hierarchy as the counter.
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
		get
		{
			switch(type)
			{
				case Type.Coin: return DB.D_Coin;
				case Type.Heart: return DB.D_Heart;
				case Type.Ticket: return DB.D_Ticket;
			}
			// Reached only for a Type value outside the three cases.
			return DB.D_Coin;
		}
		set
		{
			switch(type)
			{
				case Type.Coin: DB.D_Coin = value; break;
				case Type.Heart: DB.D_Heart = value; break;
				case Type.Ticket: DB.D_Ticket = value; break;
			}
		}
	}
}
