// Stand-in for the Unity engine's scene manager, web requests and analytics
// (UnityEngine.SceneManagement, UnityEngine.Networking, UnityEngine.Analytics).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public struct Scene
    {
        internal string m_Name;
        public string name { get { return m_Name; } }
    }

    /// <summary>Scenes are builders that the start registers by name; a load runs at the start of the next frame.</summary>
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
        internal static string s_Active = "";
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>The start's part: the code that builds a scene's objects.</summary>
        public static void Register(string name, Action builder) { s_Builders[name] = builder; }
        public static Scene GetActiveScene() { return new Scene { m_Name = s_Active }; }
        public static void LoadScene(string sceneName)
        {
            if (!s_Builders.ContainsKey(sceneName)) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings"); return; }
            Engine.PendingScene = sceneName;
        }
        internal static void RaiseLoaded(string name) { sceneLoaded?.Invoke(new Scene { m_Name = name }, LoadSceneMode.Single); }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }
    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    /// <summary>There is no network here: every request ends at once with a connection error.</summary>
    public class UnityWebRequest : IDisposable
    {
        readonly string m_Url;
        UnityWebRequest(string url) { m_Url = url; }
        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            error = "Cannot resolve destination host";
            Debug.Log("[web] GET " + m_Url + ": " + error);
            return new UnityWebRequestAsyncOperation();
        }
        public bool isNetworkError { get { return error != null; } }
        public bool isHttpError { get { return false; } }
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public void Dispose() { }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled }
    /// <summary>Stand-in for Unity Analytics: an event is printed, not sent.</summary>
    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Console.WriteLine("[analytics] " + customEventName + " " + string.Join(", ", System.Linq.Enumerable.Select(eventData, p => p.Key + "=" + p.Value)));
            return AnalyticsResult.Ok;
        }
    }
}
