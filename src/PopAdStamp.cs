/*
 * Plays the stamp-card popup. On enable it shows the stamps already filled on the current
 * three-slot card, then a coroutine adds the number of new stamps passed in PopSub.oData, one at a
 * time. Each new stamp animates into the next free slot and increments DB.D_Stamp. When the total
 * reaches a multiple of three, the card shrinks, flies to the card icon, resets and refreshes that
 * icon's count. Touches are blocked and the close button is hidden until the sequence ends. On
 * disable, PopSub.oData is reset to 0 and CD.C_Action is invoked if it is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

/**
 * 《ポップアップ スタンプ》
 * ============================================
 * ポップアップ処理
 * --------------------------------------------
 * ・Attach：PopClass.cs
 */

public class PopAdStamp : MonoBehaviour
{
    [SerializeField] GameObject g_Card;             // label スタンプカード

    [SerializeField] GameObject gIconCard;          // label スタンプカード アイコン

    [SerializeField] GameObject g_Point1;
    [SerializeField] GameObject g_Point2;
    [SerializeField] GameObject g_Point3;

    [SerializeField] GameObject btn_Close;                       // label 閉じるボタン


    #region スタート
    // Awake //
    void Awake()
    {

    }

    // 開始 //
    void OnEnable()
    {
        this.Reload();
    }

    // 開始後毎フレーム呼ばれる //
    void Start()
    {
    }

    // 毎フレーム呼ばれる //
    void Update()
    {
    }

    void OnDisable()
    {
        // 追加するスタンプ数は初期化 //
        PopSub.oData = 0;
        // 制御コール //
        if (CD.C_Action != null) { CD.C_Action(); }
    }
    #endregion

    #region Actions
    // 更新時 //
    void Reload()
    {
        // 最初全て表示なし //
        this.g_Point1.GetComponent<StampIcon>().SendStampShow(false, false);
        this.g_Point2.GetComponent<StampIcon>().SendStampShow(false, false);
        this.g_Point3.GetComponent<StampIcon>().SendStampShow(false, false);
        // 数値に応じてリセット画像 //
        int num = this.D_Stamp % 3;
        // Example: 7 stamps give 7 % 3 = 1, so only slot 1 is filled. A remainder of 0 leaves all
        // three slots empty.
        switch (num)
        {
            case 1:
                this.g_Point1.GetComponent<StampIcon>().SendStampShow(true, false);
                break;
            case 2:
                this.g_Point2.GetComponent<StampIcon>().SendStampShow(true, false);
                this.g_Point1.GetComponent<StampIcon>().SendStampShow(true, false);
                break;
            case 3:
                break;
        }

        // コルーチン //
        int count = PopSub.oData != null ? (int)PopSub.oData : 0;
        // count comes from PopSub.oData, with null treated as 0. With a count of 0 the loop is
        // skipped, and only the close button reappears after the waits.
        StartCoroutine(Result(count));
    }

    IEnumerator Result(int count)
    {
        // Touch input stays blocked until CloseButtonShow runs 0.3 s after the loop, so the popup
        // cannot be closed partway through the animation.
        M_Cover.instance.TouchBlock(true);

        btn_Close.SetActive(false);
        // 間隔 //
        yield return new WaitForSeconds(0.8f);


        // 演出ループ //
        for (int i = 0; i < count; i++)
        {
            #region StampSet
            // The remainder before incrementing picks the slot to stamp: 0 stamps slot 1, 1 stamps
            // slot 2, and 2 stamps slot 3.
            int num = this.D_Stamp % 3;
            switch (num)
            {
                case 2:
                    this.g_Point3.GetComponent<StampIcon>().SendStampShow(true, true);
                    break;
                case 1:
                    this.g_Point2.GetComponent<StampIcon>().SendStampShow(true, true);
                    break;
                case 0:
                    this.g_Point1.GetComponent<StampIcon>().SendStampShow(true, true);
                    break;
            }
            #endregion
            // 記録+1 //
            this.D_Stamp = this.D_Stamp + 1;
            // Example: stamping from 5 makes the count 6, and 6 % 3 = 0, so the card completes.
            // The longer 1.0 s wait covers the card animation of 0.3 s scaling plus 0.4 s moving.
            num = this.D_Stamp % 3;
            // クリアだった場合のみ演出 //
            if (num < 1)
            {
                #region サブ演出
                // 大きさを変えて中央へ移動してクリア数に追加演出 //
                this.CardCompleteShow();
                yield return new WaitForSeconds(1.0f);
                #endregion
            }
            else
            {
                // 間隔 //
                yield return new WaitForSeconds(0.6f);
            }
        }
        // Invoke finds CloseButtonShow by its name string, so renaming that method needs this
        // string changed too.
        Invoke("CloseButtonShow", 0.3f);
    }
    #endregion

    #region Sub
    // スタンプ表示 //
    void StampShow(int number, bool show, bool anim)
    {
        GameObject obj = null;
        switch (number)
        {
            case 3:
                obj = this.g_Point3;
                break;
            case 2:
                obj = this.g_Point2;
                break;
            default:
                obj = this.g_Point1;
                break;
        }
        obj.GetComponent<StampIcon>().SendStampShow(show, anim);
    }

    // カードを中心に移動して中心点に到達したら加算表示 //
    void CardCompleteShow()
    {
        // The card's starting world position is saved so the card can be put back after it flies
        // to the icon.
        Vector3 _v3Card = g_Card.GetComponent<RectTransform>().position;

        Vector3 v3 = this.gIconCard.GetComponent<RectTransform>().position;
        var seq = DOTween.Sequence();
        // The card scales down to 0.15 over 0.3 s, then moves to the icon's world position over
        // 0.4 s with an InBack ease. The two steps run one after the other.
        seq.Append(g_Card.transform.DOScale(new Vector3(0.15f, 0.15f, 1.0f), 0.3f));
        seq.Append(g_Card.transform.DOMove(v3, 0.4f).SetEase(Ease.InBack));
        seq.OnComplete(() =>
        {
            //1.大きさを戻す　2.オブジェクトを移動しなおす 
            this.g_Card.GetComponent<RectTransform>().localScale = Vector3.one;
            g_Card.transform.position = _v3Card;

            // オブジェクトの表示を消す //
            this.g_Point1.GetComponent<StampIcon>().SendStampShow(false, false);
            this.g_Point2.GetComponent<StampIcon>().SendStampShow(false, false);
            this.g_Point3.GetComponent<StampIcon>().SendStampShow(false, false);

            // IconStampCard.Reload recomputes D_Stamp / 3 from the count the loop has already
            // raised, so the icon shows the new number of completed cards.
            this.gIconCard.GetComponent<IconStampCard>().Reload();
        });
    }

    // クローズボタン表示 //
    void CloseButtonShow()
    {
        // タップブロック解除 //
        M_Cover.instance.TouchBlock(false);
        // クローズボタンを表示 //
        this.btn_Close.SetActive(true);
    }
    #endregion

    #region PlayerData
    int D_Stamp
    {
        get { return DB.D_Stamp; }
        set { DB.D_Stamp = value; }
    }
    #endregion
}
