using UnityEngine;
using UnityEngine.UI;

/**
 * 《ポイントカード アイコン》
 * ============================================
 * タスク・内装：購入時の獲得演出
 * --------------------------------------------
 * ・Attach：Asset/Common/POPUP_SUB_TROPHY
 * 
 */
public class IconStampCard : MonoBehaviour
{
	[SerializeField] Text txt_Count;

	#region チェック系
	void Awake(){}

	void OnEnable(){
		this.Reload();
	}

	void Start(){}

	void Update(){}

	void OnDisable(){}
	#endregion

	#region カード数表示
	public void Reload(){
		// Integer division drops the remainder: 7 stamps show "x2", every three stamps making one
		// card.
		int num = (this.D_Stamp / 3);
		this.txt_Count.text = "x"+ num;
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
