/*
 * Reports whether the device can reach a network, returning true for carrier data or a local
 * network and false when unreachable, and logs which case applied.
 */
using UnityEngine;
using DG.Tweening;

public class NetworkChecker : MonoBehaviour {
	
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


	#region ネットワーク
	public static bool Status () {//ネットワーク状態確認

	    switch (Application.internetReachability) {
		    case NetworkReachability.NotReachable:
			    Debug.Log ("オフライン");
			    return false;
		    case NetworkReachability.ReachableViaCarrierDataNetwork:
			    Debug.Log ("オンライン：キャリアデータネットワーク");
			    return true;
		    case NetworkReachability.ReachableViaLocalAreaNetwork:
			    Debug.Log ("オンライン：Wifiまたはケーブル");
			    return true;
			default:
				return false; 
	    }
	}
	#endregion
}
