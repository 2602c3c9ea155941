using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// ポップストレージ
/// </summary>
public class Storage : MonoBehaviour
{
	[SerializeField]private GameObject Storage1;	//Lv1のストレージ
	[SerializeField]private GameObject Storage2;	//Lv2のストレージ
	[SerializeField]private GameObject Storage3;	//Lv3のストレージ
	[SerializeField]private GameObject Storage4;	//Lv4のストレージ
	[SerializeField]private bool DeleteOnly;		//削除専用モード
	private int iLevel;

	/// <summary>
	/// 初期化
	/// </summary>
    void Awake()
    {

    }

    void OnEnable()
    {
		// The static flag is shared, so the last Storage enabled decides delete-only mode for
		// every StorageBread.
		CD.C_DeleteOnly = false;
		CD.C_DeleteOnly = DeleteOnly;
        Reload();
    }

    void Start()
    {
        
    }

    void Update()
    {
    }

	public void Reload()
	{
		// ReloadView runs 0.1 seconds later, after any level change in the same frame has been
		// saved.
		Invoke ("ReloadView", 0.1f);
	}

	/// <summary>
	/// リロード時はLvを参照する
	/// </summary>
	private void ReloadView()
	{
        Debug.Log("ミニストレージ更新 ：");

		// 一旦全部非表示にする
		AllHide();
		// Lvを参照
		iLevel = DB.D_Level["Storage"];
		// Lvによって要素表示
		StorageObject(iLevel).SetActive(true);
	}

	/// <summary>
	/// 全非表示
	/// </summary>
	private void AllHide()
	{
		// 初期化
		foreach (Transform tf in transform)
		{
			// Every direct child is hidden, not only the four level objects.
			tf.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// ストレージ先を返す
	/// </summary>
	/// <param name="i"></param>
	/// <returns></returns>
	private GameObject StorageObject(int i)
	{
		switch(i)
		{
			case 4:
				return this.Storage4;
			case 3:
				return this.Storage3;
			case 2:
				return this.Storage2;
			default:
				// Level 1 and any unexpected value show Storage1.
				return this.Storage1;
		}
	}
}
