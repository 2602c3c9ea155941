/*
 * Shows or hides the three event items Recipe0, Recipe1 and Recipe2 together, according to
 * EventDayCheck.isEvent. The check runs each time the object is enabled. The flag is read once
 * into ev so all three use the same value, and it is not checked again while the object stays
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 【ショップ商品リスト】
/// =============================================================
/// UI商品リストの表示コントロール
/// -------------------------------------------------------------
/// ・Attach：Asset/Shop/Table/ハートショップ
/// =============================================================
/// </summary>
public class HeartHsopEventList : MonoBehaviour
{
	/// =========================================================
	/// なぞのレシピ
	/// =========================================================
	[SerializeField] GameObject Recipe0;

	/// =========================================================
	/// スペシャルメニュー
	/// =========================================================
	[SerializeField] GameObject Recipe1;

	/// =========================================================
	/// ブックカバー
	/// =========================================================
	[SerializeField] GameObject Recipe2;


	#region ▶virtual
	void Awake(){}

	void OnEnable(){
		bool ev = EventDayCheck.isEvent;
		// SetActive(ev) shows the items during the event and hides them otherwise, so no separate
		// reset step is needed.
		this.Recipe0.SetActive(ev);
		this.Recipe1.SetActive(ev);
		this.Recipe2.SetActive(ev);

	}

	void Start(){}

	void Update(){}

	void OnDisable(){}
	#endregion

}
