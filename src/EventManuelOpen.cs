/*
 * One second after this object is enabled, shows the event message popup once and then records a
 * flag so later enables skip it.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventManuelOpen : MonoBehaviour {
	
	void Awake () {}
	

	private void OnEnable () {
		Invoke("ManuelOpen", 1);
	}
	
	void Start () {}

	void Update () {}


	private void OnDisable () {}
	

	private void ManuelOpen(){
		if(EventClass.GetBool("Halloween2020_Start")) return;
		PopSub.Open("popEventMessage");
		EventClass.Set("Halloween2020_Start");
	}
}
