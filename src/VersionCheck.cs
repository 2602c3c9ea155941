using System.Collections.Generic;
using UnityEngine;

public class VersionCheck : MonoBehaviour
{
	[SerializeField] GameObject PopUpdateMessage;
	void Awake()
    {
    }

    void OnEnable()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
		// Blocks touches during the one-second delay before the check.
		M_Cover.instance.TouchBlock(true);
		Invoke("VersionCheckStart",1);
    }

    // Update is called once per frame
    void Update()
    {
    }

	void OnDisable()
	{
	}

	//バージョンチェックスタート
	void VersionCheckStart()
	{
		//画面
		M_Cover.instance.TouchBlock(false);

		//　記録しているバージョン↓
		string SaveVersion = DB.D_GameVersion;          //例 1.0.0
		//　端末のアプリバージョン↓
		string nowVersion = Application.version;   //例 1.0.1

		//　上記を数値化したもの
		float fSaveVersion = VersionStringToFloat(SaveVersion);
		float fnowVersion = VersionStringToFloat(nowVersion);

		//　もし、記録していたバージョンが、端末バージョンより小さかったら
		if (fSaveVersion < fnowVersion)
		{
			//　アップデートメッセージパネルを出す（たとえ：type1をポチして、「アップデートしました」とか表示）
			OpenUpdatePop();

			//　現在のアプリのバージョンを記録する
			//※DB.csの読み込み方法が、直接呼ぶ物と定数で呼び方が変わるので注意。
			DB.D_GameVersion = Application.version;

			Debug.Log("VerCheck:アップデートあり");
		}
		else
		{
			Debug.Log("VerCheck:アップデートなし");
		}
	}

	//　文字列のバージョンを少数化する
	float VersionStringToFloat(string str)
	{
		// Each part takes two digits of its own, a missing third part counting as 0: "1.0.1"
		// becomes 10001 and "1.0.10" 10010, above "1.0.9" at 10009.
		string[] num = (str + ".0").Split('.');
		return int.Parse(num[0]) * 10000 + int.Parse(num[1]) * 100 + int.Parse(num[2]);
	}

	//アップデートメッセージパネルを出す（たとえ：type1をポチして、「アップデートしました」とか表示）
	// type1・・・GETボタンを押してアップデートされている場合
	void OpenUpdatePop()
	{
		PopUpdateMessage.SetActive(true);
	}
}
