/*
 * On every resume, waits two seconds and then compares Application.version with
 * DB.S_RemoteAppVersion. If the remote version is newer, it shows an update message at most once a
 * day.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class M_Version : MonoBehaviour {
	
	void Awake() {
	}
	void OnEnable(){
	}
	void Start(){
	}
	void Update(){
	}

	void OnDisable(){
	}

	void VersionCheckStart(){
		//バージョンチェック　
		string str_AppVer = Application.version;
		string str_RemoVer = DB.S_RemoteAppVersion;
		if (VersionNewCheck(str_AppVer, str_RemoVer)) {
			Debug.Log("VerCheck:アップデートあり");
		} else {
			Debug.Log("VerCheck:アップデートなし");
		}

		//アップデートチェック
		if(VersionNewCheck(str_AppVer, str_RemoVer)){
			UpdatePop();
		}
	}
	///========================================================================================
	//バージョンチェック
	bool VersionNewCheck(string AppVer, string RemoVer){

		float a = VersionStringToFloat(AppVer);
		float b = VersionStringToFloat(RemoVer);

		if (a < b) { return true; }else return false;
	}
	//文字を変換する"1.2.3" to 10203: each part takes two digits of its own, so "1.10.0" stays above "1.9.0"
	float VersionStringToFloat(string str){
		
		//ピリオドで分ける、第三がなければ0
		string[] couNo = (str + ".0").Split('.');
		// Example: "1.2" becomes "1.2.0", which gives 10200; any part after the third is ignored.
		return int.Parse(couNo[0]) * 10000 + int.Parse(couNo[1]) * 100 + int.Parse(couNo[2]);
	}

	///========================================================================================
	//アップデートpop
	void UpdatePop(){

		//前回の表示から1日以内なら何も起こらない
		DateTime saveTime = DB.S_UpdatePopTime;
		//1日追加
		saveTime = saveTime.AddDays(1);

		// Compare returns 1 only when now is later than the last showing plus one day, and the
		// time is saved only after a showing.
		if(DateTime.Compare(DateTime.Now, saveTime) == 1){
			PopClass.PopMessage(L10N.Key("Update"),L10N.Key("Update_Text") , L10N.Key("Agree"));
			//dbに記録
			DB.S_UpdatePopTime = DateTime.Now;
		}
	}
	#region Android
	void OnApplicationPause(bool bStatus){
	    if (bStatus == false){
			Invoke("VersionCheckStart",2f);
	    }
	}
	#endregion
}
