/*
 * Decides whether a timed event is running and publishes the answer in the static isEvent flag
 * that other scripts read. The check runs at Awake and again whenever the app resumes. With no
 * network or an empty NextEventDate, the flag stays false. Otherwise NextEventDate, "start@end"
 * with each side as "year_month_day_hour_minute", is parsed as local time and compared with
 * NtpDate's time.
 */
using System;
using UnityEngine;

public class EventDayCheck : MonoBehaviour { 
	
	public static bool isEvent = false;
	public static string NextEventDate = "2020_10_31_00_00@2020_12_01_00_00";
	
    void Awake () {
		CheckAction();
    }

    void OnEnable () {}

    void Start () {}

	void OnApplicationPause(bool pause){
		if (pause) return;
		Debug.Log("復帰した：");
		CheckAction();
	}
	
    private void CheckAction () {
		// Cleared first, so any early return leaves no event.
		isEvent = false;
		
		Debug.Log("イベント期間確認");
		if (!NetworkChecker.Status()) {
			return;
		}
		
		if(NextEventDate == "") return;
		IsEventTime(NextEventDate);
	}
	
	
	
	private void IsEventTime (string eventName) {
		DateTime startDate;
		DateTime endDate;
		string[] eventDate = eventName.Split('@');
		startDate = ToDateTime(eventDate[0]);
		endDate = ToDateTime(eventDate[1]);
		
		DateTime LogNow = NtpDate.instance.NtpDateTime;
		
		Debug.Log (string.Format ("Event ：{0} 〜 {1}", startDate, endDate));
		Debug.Log (string.Format ("NTC(Local)：{0} / 端末時間：{1}", LogNow, DateTime.Now));
		
		var startDiff =  LogNow - startDate;
		// Casting to int truncates, so a time less than a minute before the start, such as -0.5
		// minutes, gives 0 and counts as started.
		if ((int)startDiff.TotalMinutes < 0) return;
		var endDiff = endDate - LogNow;
		// The same truncation keeps the event on for up to a minute past the end.
		if((int)endDiff.TotalMinutes < 0) return;
		isEvent = true;
	}
	
	
	
	private DateTime ToDateTime (string time) {
		string[] t = time.Split('_');
		int year  = int.Parse(t[0]);
		int month = int.Parse(t[1]);
		int day   = int.Parse(t[2]);
		int hour  = int.Parse(t[3]);
		int min   = int.Parse(t[4]);
		// Seconds are fixed at zero; a missing or non-numeric part throws.
		return new DateTime (year, month, day, hour, min, 0, DateTimeKind.Local);
	}
}
