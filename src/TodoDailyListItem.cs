using UnityEngine;
using UnityEngine.UI;

public class TodoDailyListItem : MonoBehaviour
{
	string sName;

	GameObject txtTitle;
	GameObject SliderMeter;

	[SerializeField] GameObject imgStamp;
	[SerializeField] GameObject txtCount;
	[SerializeField] GameObject btnRefresh;

    void Awake()
	{
		// Captured once in Awake, so renaming the object later does not change which slot it
		// reads.
		sName = gameObject.name;
		SliderMeter = transform.Find("SliderMeter").gameObject;
		txtTitle   = transform.Find("txtTitle").gameObject;
	}
    void OnEnable()
	{
		Reload();
	}
	void Start(){}
	void Update(){}
	void OnDisable(){}

	public void Reload()
	{
		Debug.Log("name ：" + name);

		// データベース名
		string databaseName = D_TodoDailyName;

		// 課題名称
		string sKey = TitleKey(databaseName);
		TitleShow(sKey);

		// 課題排出数
		int max = CountMax(databaseName);
		// now is already clamped to max, so the count reads, for example, 5/5 rather than 7/5, and
		// the bar never passes full.
		int now = CountNow(databaseName);
		CountShow(now, max);

		// 進捗バーの長さを設定
		SliderShow(now, max);

		// 課題達成チェック(最大 >= 現在)
		bool isMax = (now >= max);

		// スタンプ表示
		StampShow(isMax);

		// リフレッシュボタン表示
		ButtonRefreshShow(!isMax);
	}

	// ◆◆◆◆◆◆課題名称
	string TitleKey(string _data)
	{
		return L10N.Key(_data);
	}

	// ◆◆◆◆◆課題完了数
	int CountMax(string _data)
	{
		return int.Parse(J_Challenge(_data, "day"));
	}

	int CountNow(string _data)
	{
		// 課題数
		int max = int.Parse(J_Challenge(_data, "day"));
		// 現在数
		int now = LogClass.Get(_data) - D_TodoDailyCountStart;

		// 現在数が課題数を超えた時
		int n = (now > max)? max: now;
		return n;
	}

	// 課題名称表示
	void TitleShow(string name)
	{
		// テキスト表示
		txtTitle.GetComponent<Text>().text = name;
	}
	// 課題の進み具合表示
	void CountShow(int now, int max)
	{
		txtCount.GetComponent<Text>().text = now + "/" + max;
	}

	// バー進捗度表示
	void SliderShow(float now, float max)
	{
		// 進捗度計算(少数)
		float value = (now/max);
		// The arguments arrive as floats, so the division is fractional: 3 of 5 gives 0.6.
		SliderMeter.GetComponent<Slider>().value = value;
	}
	// スタンプ表示
	void StampShow(bool b)
	{
		imgStamp.SetActive(b);
	}

	// リフレッシュボタン表示
	void ButtonRefreshShow(bool b)
	{
		// The reroll button stays visible only while the task is unfinished.
		btnRefresh.SetActive(b);
	}

	//=====================================
	// ◆◆◆◆◆データアクセス
	string  J_Challenge (string _s, string _val)  { return J_InChallenge.instance.Key(_s, _val); }
	
	// 現在の課題名
	string D_TodoDailyName
	{
		set{DB.D_TodoDailyName = DB.Val(DB.D_TodoDailyName, sName, value);}
		get{return               DB.Val(DB.D_TodoDailyName, sName);}
	}
	// 課題カウント開始地点
	int D_TodoDailyCountStart
	{
		set{DB.D_TodoDailyCountStart = DB.Val(DB.D_TodoDailyCountStart, sName, value);}
		get{return                     DB.Val(DB.D_TodoDailyCountStart, sName);}
	}
}
