/*
 * On each resume with a network, compares the local clock with NTP time from NtpDate. It stores in
 * DB.F_TimeTraveler whether that offset moved by nine minutes or more since the previous check.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using DG.Tweening;

public class NtpChecker : MonoBehaviour {
	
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

	void OnApplicationPause(bool pause){

		//バックから復帰時
		if(pause == false){
			Debug.Log("Pause:復帰した");

			//保存
			Saved();
		}
	}

	#region 終了・復帰
	void Saved(){

		if(NetworkChecker.Status() == false){ return; }

		DB.F_TimeTraveler = DateChecker();

		Debug.Log("DB.F_TimeTraveler ："+DB.F_TimeTraveler);
	}

	//時刻取得：　正　⇒　「時刻改変」　⇒　真「通知をしない」
	bool DateChecker(){

		//NtpTimeから取得
		DateTime day = NtpDate.instance.NtpDateTime;

		//初回登録処理
		if (DB.F_DifferenceTime == int.MinValue){
			//差分を分で取得
			TimeSpan diff = DateTime.Now - day;
			DB.F_DifferenceTime = (int)diff.TotalMinutes;
			//初回:False　　2回目にTrue
			return false;
		}else{
			//ローカルとNtpを計算し、差分を分で取得
			TimeSpan diff = DateTime.Now - day;
			int new_DifferenceTime = (int)diff.TotalMinutes;
			//前回の差分から9分以上ずれたら true
			bool check = DB.F_DifferenceTime - new_DifferenceTime <= -9 || DB.F_DifferenceTime - new_DifferenceTime >= 9;

			//ローカル時間更新
			DB.F_DifferenceTime = new_DifferenceTime;
        
			return check;
		}
	}
	#endregion
}
