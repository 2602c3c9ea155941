/*
 * Loads the bread table, either from a bundled Resources text asset or from a Google Apps Script
 * web app, and looks up fields by row name. Start runs ReloadJson, whose coroutine parses the JSON
 * into inList with JsonUtility and then rebuilds listData from each row's data field. A name's
 * position in listData is therefore its row index in inList. Until a load finishes, listData is
 * empty and Key returns an empty string for every name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System;
using UnityEngine.UI;
using System.IO;

public class J_InBread : MonoBehaviour
{
    public static J_InBread instance;

    #region SerializeCreate
    /// <summary>
    /// Field names must match the JSON keys. The row array is read from the inBread member, and
    /// every column arrives as a string that callers parse.
    /// </summary>
    [Serializable]
    public class InBread
    {
        public InArray[] inBread;
    }
    [Serializable]
    public class InArray
    {
        public string data;
        public string rank;
        public string time;
        public string price;
        public string heart;
        public string ticket;
        public string flour_cost;
        public string milk_cost;
        public string egg_cost;
        public string stuff_a_name;
        public string stuff_a_cost;
        public string stuff_b_name;
        public string stuff_b_cost;
        public string stuff_c_name;
        public string stuff_c_cost;
	}
    #endregion

    /// <summary>
    /// Starts as an empty wrapper and is replaced as a whole on each parse.
    /// </summary>
    private InBread inList = new InBread();
    [HideInInspector]
    public List<string> listData = new List<string>();
    /// <summary>
    /// sSheetName selects the sheet in the request, the Resources asset inJSON/inBread and the
    /// saved file name.
    /// </summary>
    string sSheetName = "inBread";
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
        // Later instances leave the field as it is, so the first J_InBread to wake serves all of
        // J_Bread's static lookups.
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
        // Because _localSave is true, this always downloads, even in local mode, and then writes
        // the result into the project's Resources folder.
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
        // With duplicate data names, IndexOf picks the first row, so later rows with that name
        // can't be read.
        int number = ListNumber(sData);
        if (number < 0)
        {
            Debug.Log("No Data ：" + sData);
            return "";
        }
        switch (sKey)
        {
            // Every serialized column has a case here, including data itself; any other key logs
            // and returns an empty string.
            case "data": return inList.inBread[number].data;
            case "rank": return inList.inBread[number].rank;
            case "time": return inList.inBread[number].time;
            case "price": return inList.inBread[number].price;
            case "flour_cost": return inList.inBread[number].flour_cost;
            case "milk_cost": return inList.inBread[number].milk_cost;
            case "egg_cost": return inList.inBread[number].egg_cost;
            case "stuff_a_name": return inList.inBread[number].stuff_a_name;
            case "stuff_a_cost": return inList.inBread[number].stuff_a_cost;
            case "stuff_b_name": return inList.inBread[number].stuff_b_name;
            case "stuff_b_cost": return inList.inBread[number].stuff_b_cost;
            case "stuff_c_name": return inList.inBread[number].stuff_c_name;
            case "stuff_c_cost": return inList.inBread[number].stuff_c_cost;
            case "heart": return inList.inBread[number].heart;
            case "ticket": return inList.inBread[number].ticket;
            default: Debug.Log("No Key ：" + sKey); return "";
        }
    }


    public void ReadChecker()
    {
        // Only an empty list triggers a reload, so a call made while a request is still running
        // starts a second one.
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
        // The parent object must carry an M_Localize component. Its LocalJson flag picks the
        // bundled asset unless a save was requested.
        bool bLocalMode = transform.parent.GetComponent<M_Localize>().LocalJson;
        if (!_localSave & bLocalMode)
        {
            TextAsset textAsset = Resources.Load<TextAsset>("inJSON/" + sSheetName);
            SpreadSheetToList(textAsset.ToString());
        }
        else
        {
            // The script ID goes into the path and the sheet name into the query string.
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
                    // The path is relative to the working directory, which in the Editor is the
                    // project folder. The file is overwritten, not appended to.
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
        inList = JsonUtility.FromJson<InBread>(strJson);
    }
    /// <summary>
    /// 各データのリストを作成
    /// </summary>
    private void DataListCreate()
    {
        int cnt = 0;
        listData = new List<string>();
        // IsDefinedAt stops the loop at the array's length, so listData gets one entry per row, in
        // row order.
        while (IsDefinedAt(inList.inBread, cnt)) //PHPのIssetみたいに多重配列の値を参照する場合の回避策
        {
            listData.Add(inList.inBread[cnt].data);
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
        return listData.IndexOf(word);
    }
    private bool IsDefinedAt<T>(IList<T> self, int index)
    {
        return index < self.Count;
    }
    #endregion
}
