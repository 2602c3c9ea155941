// Stand-in for the publisher's ad and tracking SDK (com.norriria.fenlera). No ad network is reached:
// a rewarded video is always ready and plays to its end, and what would be shown or recorded is printed.
using System;
using UnityEngine;

namespace com.norriria.fenlera
{
    public class SingletonMono<T> where T : class, new()
    {
        static T s_Instance;
        public static T Instance { get { return s_Instance ?? (s_Instance = new T()); } }
    }
}

/// <summary>The SDK's ad manager, which the scripts name without its namespace.</summary>
public class GameAdManager
{
    /// <summary>How many scene moves come between two interstitials.</summary>
    public static int InstCounter = 3;
    public static GameAdManager Instance { get { return com.norriria.fenlera.SingletonMono<GameAdManager>.Instance; } }

    public bool getRewardOK() { return true; }
    public void ShowVideo(Action onReward, Action onClose)
    {
        Console.WriteLine("[ad] rewarded video shown and watched to the end");
        onReward?.Invoke();
    }
    public void ShowInterstitial() { Console.WriteLine("[ad] interstitial shown"); }
    public void ShowBanner() { Console.WriteLine("[ad] banner shown"); }
    public void HideBanner() { Console.WriteLine("[ad] banner hidden"); }
    public bool CheckInterstitialTime() { return true; }
}

namespace com.norriria.fenlera
{
    public class FenleraTrackerMgr
    {
        public Tracker GetPlugin() { return new Tracker(); }
        public class Tracker
        {
            public void OnRecordEvent(string group, string name, int count) { Console.WriteLine("[tracker] " + group + " " + name + " " + count); }
        }
    }
}
