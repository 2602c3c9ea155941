/*
 * Provides the cost and value columns of the data table, keyed by each row's data name. Start's
 * ReloadJson loads JSON from Resources in local mode or from the web app otherwise. After a
 * successful read, inList holds the rows and DataListCreate rebuilds listData so that a name's
 * index there is its row index. J_Data calls Key through the static instance and parses the
 * returned text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System;
using UnityEngine.UI;
using System.IO;

public class J_InData : MonoBehaviour
{
    public static J_InData instance;

    #region SerializeCreate
    [Serializable]
    public class InData
    {
        /// <summary>
        /// The member name inData must match the JSON's top-level array key for JsonUtility to fill
        /// it.
        /// </summary>
        public InArray[] inData;
    }
    [Serializable]
    public class InArray
    {
        public string data;
        public string cost;
        public string value;
    }
    #endregion

    private InData inList;
    [HideInInspector]
    public List<string> listData = new List<string>();
    /// <summary>
    /// Used for the request's sheetName parameter, the Resources asset path and the saved file
    /// name.
    /// </summary>
    string sSheetName = "inData";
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
        if(instance == null)
        {
            // Only the first instance is kept in the static field.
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
        StartCoroutine(GetSpreadSheet(true));
    }

    /// <summary>
    /// ＪＳＯＮファイルのロード
    /// </summary>
    public void ReloadJson()
    {
        // Each call starts a new coroutine, and overlapping loads each replace inList when they
        // finish.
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
        int number = ListNumber(sData);
        if (number < 0)
        {
            Debug.Log("No Data ：" + sData);
            return "";
        }
        switch (sKey)
        {
            // Only cost and value are readable. Data and any other key log and return an empty
            // string, which J_Data's int and float parses can't convert.
            case "cost": return inList.inData[number].cost;
            case "value": return inList.inData[number].value;
            default: Debug.Log("No Key ：" + sKey); return "";
        }
    }


    public void ReadChecker()
    {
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
        // SaveJson passes true and so always downloads; ordinary loads follow the parent's
        // M_Localize.LocalJson flag.
        if (!_localSave & bLocalMode)
        {
            TextAsset textAsset = Resources.Load<TextAsset>("inJSON/" + sSheetName);
            SpreadSheetToList(textAsset.ToString());
        }
        else
        {
            string strURL = "https://script.google.com/macros/s/" + sURL + "/exec?sheetName=" + sSheetName;
            var DownJsonText = UnityWebRequest.Get(strURL);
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
                    // Writes the raw response plus a line break over the project asset, so the
                    // next local-mode load reads it.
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
        inList = JsonUtility.FromJson<InData>(strJson);
    }
    /// <summary>
    /// 各データのリストを作成
    /// </summary>
    private void DataListCreate()
    {
        int cnt = 0;
        listData = new List<string>();
        // Builds a fresh list each time, so names from an earlier table don't linger.
        while (IsDefinedAt(inList.inData, cnt)) //PHPのIssetみたいに多重配列の値を参照する場合の回避策
        {
            listData.Add(inList.inData[cnt].data);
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
        // Returns -1 when the name is absent, which Key treats as no data.
        return listData.IndexOf(word);
    }
    private bool IsDefinedAt<T>(IList<T> self, int index)
    {
        return index < self.Count;
    }
    #endregion
}
