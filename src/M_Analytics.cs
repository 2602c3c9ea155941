/*
 * Sends named game events to Unity Analytics and to the Fenlera tracker plugin through two private
 * senders, each building a small parameter dictionary. With isDebug set nothing is sent, but each
 * event is still logged. Each Awake overwrites instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

using UnityEngine.Purchasing;



public class M_Analytics : MonoBehaviour {

	public static M_Analytics instance;
	
	[SerializeField]
    private bool isDebug;


	void Awake(){
		instance = this;
	}
	void Start () {
		
	}

	/// <summary>
	/// Reports the active scene's name under the Screen group.
	/// </summary>
	public void SendScreen(){
		string CountName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

		CustomAnalytics("Screen","ScreenName",CountName);
	}
	
	public void SendWeb(string str){
		CustomAnalytics("Web","LinkName",str);
	}

	///ストーリー：解放
	public void SendStoryUnlock(string UnlockName){
		CustomAnalytics("Story","UnlockName",UnlockName);
	}

	/// ToDo：クリア
	public void SendTodoClear(string UnlockName){
		CustomAnalytics("ClearTodo","UnlockName",UnlockName);
	}
	
	/// レシピ：解放
	public void SendRecipeUnlock(string UnlockName){
		CustomAnalytics("RecipeUnlock","UnlockName",UnlockName);
	}

	/// AD：広告再生
	public void SendAdVideo(string Type){
		CustomAnalyticsAD("Video",Type);
	}
	/// AD：バナー表示
	public void SendAdBanner(string scene){
		CustomAnalyticsAD("Banner",scene);
	}


	///分析データ 送信
	void CustomAnalytics(string GroupName,string CategoryName,string CountName){

		if(!isDebug) {
			var parameters = new Dictionary<string, object>(){
				{CategoryName, CountName},
			};
			Analytics.CustomEvent(GroupName, parameters);

			// The tracker gets the group and the value but not the category name.
			com.norriria.fenlera.SingletonMono<com.norriria.fenlera.FenleraTrackerMgr>.Instance.GetPlugin().OnRecordEvent(GroupName,CountName,1);
		}

		Debug.Log("@Analytics:"+GroupName+"/"+CategoryName+"/"+CountName);
	}
	void CustomAnalyticsAD(string AdType,string AdName){

		if(!isDebug) {
			// Example: SendAdVideo("Reward") posts event AD with {Video: Reward, All: Video}, so
			// All counts ads by type, and the tracker records ("Video", "Reward", 1).
			var parameters = new Dictionary<string, object>(){
				{AdType, AdName},
				{"All", AdType},
			};
			Analytics.CustomEvent("AD", parameters);

			com.norriria.fenlera.SingletonMono<com.norriria.fenlera.FenleraTrackerMgr>.Instance.GetPlugin().OnRecordEvent(AdType,AdName,1);
		}

		Debug.Log("@AnalyticsAD:AD/"+AdType+"/"+AdName);
	}
}
