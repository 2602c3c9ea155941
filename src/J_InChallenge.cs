/*
 * Holds the challenge table, where each row is a data name with label, easy and day text.
 * ReloadJson, run from Start, fills inList from the Resources asset in local mode or from the web
 * app otherwise. It then rebuilds listData from the rows' data fields in order, so the two stay
 * index-aligned. Key finds a row by its name in listData and returns one column; J_Challenge
 * reaches it through the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System;
using UnityEngine.UI;
using System.IO;

public class J_InChallenge : MonoBehaviour
{
    public static J_InChallenge instance;

    #region SerializeCreate
    [Serializable]
    public class InChallenge
    {
        public InArray[] inChallenge;
    }
    [Serializable]
    public class InArray
    {
        public string data;
        public string label;
        public string easy;
        public string day;
    }
    #endregion

    /// <summary>
    /// Null until the first parse. Key does not reach it before then, because listData starts empty
    /// and the name lookup fails first.
    /// </summary>
    private InChallenge inList;
    [HideInInspector]
    public List<string> listData = new List<string>();
    string sSheetName = "inChallenge";
    string sURL = "YOUR_SCRIPT_ID";
    string JsonText;

    #region GetFunctionList
    public int Count
    {
        get { return listData.Count; }
    }
    #endregion
    #region default
    void Awake()
    {
        // First one wins: a second J_InChallenge leaves instance pointing at the earlier one.
        if(instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// 初期化処理：開始直後
    /// </summary>
    void Start()
    {
        ReloadJson();
    }

    /// <summary>
    /// デバック専用：ファイルをセーブ
    /// </summary>
    [ContextMenu("SaveJson")]
    void SaveJson()
    {
        // Downloads regardless of LocalJson and overwrites the bundled JSON file with the
        // response.
        StartCoroutine(GetSpreadSheet(true));
    }

    /// <summary>
    /// ＪＳＯＮファイルのロード
    /// </summary>
    public void ReloadJson()
    {
        StartCoroutine(GetSpreadSheet(false));
    }

    /// <summary>
    /// 値の取得
    /// </summary>
    /// <param name="sData"></param>
    /// <param name="sKey"></param>
    /// <returns></returns>
    public string Key(string sData, string sKey)
    {
        // An unknown name gives -1 from IndexOf, logs, and yields an empty string.
        int number = ListNumber(sData);
        if (number < 0)
        {
            Debug.Log("No Data ：" + sData);
            return "";
        }
        switch (sKey)
        {
            // Only label, easy and day are served; asking for data falls to the default and
            // returns an empty string.
            case "label": return inList.inChallenge[number].label;
            case "easy": return inList.inChallenge[number].easy;
            case "day": return inList.inChallenge[number].day;
            default: Debug.Log("No Key ：" + sKey); return "";
        }
    }


    public void ReadChecker()
    {
        // Reloads only while listData is empty, for example after a failed download or before the
        // first load ends.
        if (listData.Count < 1)
        {
            ReloadJson();
        }
    }

    #endregion
    #region GetSpreadSheetとJson作成

    /// <summary>
    /// JSONを読み込んでリストを作成
    /// </summary>
    /// <param name="_localSave"></param>
    /// <returns></returns>
    private IEnumerator GetSpreadSheet(bool _localSave)
    {
        bool bLocalMode = transform.parent.GetComponent<M_Localize>().LocalJson;
        // The single & evaluates both flags. The local asset is used only when no save was asked
        // for and LocalJson is true.
        if (!_localSave & bLocalMode)
        {
            TextAsset textAsset = Resources.Load<TextAsset>("inJSON/" + sSheetName);
            SpreadSheetToList(textAsset.ToString());
        }
        else
        {
            string strURL = "https://script.google.com/macros/s/" + sURL + "/exec?sheetName=" + sSheetName;
            var DownJsonText = UnityWebRequest.Get(strURL);
            // The coroutine pauses here until the request ends; Key keeps serving the previous
            // table meanwhile.
            yield return DownJsonText.SendWebRequest();

            if (DownJsonText.isHttpError || DownJsonText.isNetworkError)
            {
                Debug.Log(DownJsonText.error);
                //エラー
                // A failed download leaves the table as it was, and the list with it.
                yield break;
            }
            else
            {
                // DownJsonTextから目的のデータを抜き出す
                JsonText = DownJsonText.downloadHandler.text;
                //　listを作る
                SpreadSheetToList(JsonText);
                //　ファイルをセーブする
                if (_localSave)
                {
                    StreamWriter sw = new StreamWriter("Assets/_Project/Resources/inJSON/" + sSheetName + ".json", false);
                    sw.WriteLine(JsonText);
                    sw.Flush();
                    sw.Close();
                    Debug.Log("JSON:上書きしました -> " + sSheetName + "/" + JsonText);
                }
                else
                {
                    Debug.Log("JSON:更新 -> " + sSheetName + "/" + JsonText);
                }
            }
        }
        // Runs after a local read or a download that came through, so listData follows inList.
        DataListCreate();
    }
    /// <summary>
    /// JSONをシリアライズ化
    /// </summary>
    /// <param name="strJson"></param>
    private void SpreadSheetToList(string strJson)
    {
        // JsonUtility expects an object whose inChallenge member holds the row array.
        inList = JsonUtility.FromJson<InChallenge>(strJson);
    }
    /// <summary>
    /// 各データのリストを作成
    /// </summary>
    private void DataListCreate()
    {
        int cnt = 0;
        listData = new List<string>();
        while (IsDefinedAt(inList.inChallenge, cnt)) //PHPのIssetみたいに多重配列の値を参照する場合の回避策
        {
            listData.Add(inList.inChallenge[cnt].data);
            cnt++;
        }
    }
    #endregion
    #region GetData

    /// <summary>
    /// データがリストの何番目にあるか？
    /// </summary>
    /// <param name="word"></param>
    /// <returns></returns>
    private int ListNumber(string word)
    {
        // Matching is exact and case-sensitive, and the first match wins.
        return listData.IndexOf(word);
    }
    private bool IsDefinedAt<T>(IList<T> self, int index)
    {
        return index < self.Count;
    }
    #endregion
}
