/*
 * Schedules Android local notifications while the app is in the background. SetEntry arms a title,
 * body and time. When the app then pauses, six reminders are reserved: one at that time, and
 * others one day, three days, one week, two weeks and one month ahead. Returning to the foreground
 * disarms the entry and cancels all scheduled and displayed notifications, so SetEntry must run
 * again before the next pause.
 */
using Unity.Notifications.Android;
using System;
using System.Collections;
using UnityEngine;

public class M_Notification : MonoBehaviour
{
    public static M_Notification instance;
    private bool bPushAction;
    private string sTitle, sDescription;
    private DateTime dtPush;
    

    void Awake() {
        instance = this;
    }
    void Start() {
        // RequestPush runs ten seconds after Start; its coroutine ends at once.
        Invoke("RequestPush",10.0f);
    }
    ///認証OKで設定：時間、タイトル、本文
    public void SetEntry(DateTime _dTime, string _sTitle, string _sDescription) {
        // Nothing is scheduled on pause unless this has run since the last resume.
        bPushAction = true;
        dtPush = _dTime;
        sTitle = _sTitle; sDescription = _sDescription;
    }
    private void OnApplicationPause(bool pause) {
        if (!bPushAction) { return; }

        if (pause) {
            Debug.Log(" バックグラウンドへ移行");
            // Each reminder uses its own id as both the channel id and the send id.
            ReserveNotification(dtPush, sTitle, sDescription, "Id_xHour");
            ReserveNotification(DateTime.Now.AddDays(1), sTitle, sDescription, "Id_1Day");
            ReserveNotification(DateTime.Now.AddDays(3), sTitle, sDescription, "Id_3Day");
            ReserveNotification(DateTime.Now.AddDays(7), sTitle, sDescription, "Id_1Week");
            ReserveNotification(DateTime.Now.AddDays(14), sTitle, sDescription, "Id_2Week");
            ReserveNotification(DateTime.Now.AddMonths(1), sTitle, sDescription, "Id_1Month");
        }else {
            Debug.Log("バックグラウンドから復帰");
            bPushAction = false;
            CancelAll();
        }
    }
    //通知：アンドロイド
    public static void ReserveNotification(DateTime _dTime,string title, string body, string id) {
        InitializeIfNeed(id);

        var notification = new AndroidNotification();
        notification.Title = title;
        notification.Text = body;
        notification.LargeIcon = "icon_large";
        notification.SmallIcon = "icon_small";
        // Every notification carries a badge number of 1.
        notification.Number = 1;
        notification.FireTime = _dTime;
        AndroidNotificationCenter.SendNotification(notification, id);
    }

    //通知：チャンネル登録
    public static void InitializeIfNeed(string id) {
        // Each id is its own channel, so every reminder is registered before it is posted.
        //Android
        var channel = new AndroidNotificationChannel();
        channel.Id = id;
        channel.Name = "Default ChannelName";
        channel.Importance = Importance.High;
        channel.Description = "Channel Description";
        AndroidNotificationCenter.RegisterNotificationChannel(channel);
    }
    //通知：クリア "AndroidNotificationCenter.CancelAllScheduledNotifications" ＋ "AndroidNotificationCenter.CancelAllDisplayedNotifications"
    public void CancelAll() {
        AndroidNotificationCenter.CancelAllScheduledNotifications();
        AndroidNotificationCenter.CancelAllDisplayedNotifications();
    }
    //手動：Push通知
    public void RequestPush() {
        Debug.Log("手動Push通知承認 ：");
        StartCoroutine(RequestAuthorizationAction());
    }
    private IEnumerator RequestAuthorizationAction() {
        yield break;
    }

    //承認確認
   public void AuthorizationStatusFetched() {
        
    }

}
