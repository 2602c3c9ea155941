/*
 * Wraps the GameAdManager singleton for rewarded videos, interstitials and banners, and keeps the
 * first instance alive across scene loads. A video runs Callback_Show, which clears the reward
 * flag and mutes BGM. The ad's reward path sets the flag before Callback_End, which unmutes BGM
 * and half a second later passes the flag to the action stored by the latest show call.
 */
using UnityEngine;
using com.norriria.fenlera;

public class Ad_Manager : MonoBehaviour {
    public static Ad_Manager instance;
    [SerializeField] private bool isDebug;

    void Awake() {

        if (instance == null) {
            instance = this;
            //シーン遷移でも破棄されない
            DontDestroyOnLoad(this.gameObject);
        }
        else {
            Destroy(this.gameObject);
        }

        // In development builds the component is disabled, so Unity stops calling its messages
        // such as Start.
        if (Debug.isDebugBuild) {
            GetComponent<Ad_Manager>().enabled = false;
        }
    }
    void Start() { }

    /// 動画
    ///動画確認
    public bool Video_Check() {
        if (SingletonMono<GameAdManager>.Instance.getRewardOK()) { return true; }
        else { return false; }
    }

    ///動画リクエスト
    public void Video_Request() {
    }

    ///===========================================
    bool bReward = false;//報酬処理用
    ///===========================================
    ///広告表示：開始
    public void Callback_Show() {
        bReward = false;
        BGM.Mute(true);
    }
    ///広告表示：終了
    public void Callback_End() {
        BGM.Mute(false);
        // The stored action receives whatever bReward holds when the delayed Callback fires.
        Invoke("Callback", 0.5f);
    }
    ///広告表示：動画報酬終了
    public void Callback_RewardEnd() {
        bReward = true;
    }
    ///===========================================
    void Callback() {
        //付与
        aAction(bReward);
    }
    /// <summary>
    /// Only one pending action is kept, and each show call replaces it.
    /// </summary>
    System.Action<bool> aAction;
    ///===========================================
    public void Video_Show(System.Action<bool> _action) {
        aAction = _action;
        // Each video starts unrewarded, so a video closed early never reports an earlier one's reward.
        Callback_Show();

        // The first lambda is the rewarded close, which flags the reward before closing; the
        // second closes unrewarded.
        if (SingletonMono<GameAdManager>.Instance.getRewardOK()) {
            SingletonMono<GameAdManager>.Instance.ShowVideo(() => {
                Callback_RewardEnd();
                Callback_End();
            }, () => {
                Callback_End();
            });
        }
        // With no video ready the caller still hears back, unrewarded, and closes what it opened.
        else { Callback_End(); }
    }
    public void Interstitial_Show(System.Action<bool> _action) {
        
        aAction = _action;
        SingletonMono<GameAdManager>.Instance.ShowInterstitial();
        Callback_End();
    }
    public void Rectangle_View(bool b) {
    }

    public void Banner_Show(bool b) {
        if (b) SingletonMono<GameAdManager>.Instance.ShowBanner();
        else SingletonMono<GameAdManager>.Instance.HideBanner();
    }
}
