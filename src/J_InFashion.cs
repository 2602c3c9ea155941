/*
 * Loads the inFashion sheet into rows of strings, from a bundled Resources JSON when the parent's
 * M_Localize.LocalJson is set, or else from an Apps Script web endpoint, and lists each row's data
 * cell as its lookup key. Key resolves a data value to its row index through listData and returns
 * that row's category, item, view, label, rank or max cell. SaveJson, run from the Inspector
 * context menu, downloads whatever LocalJson says and overwrites the bundled file, so later local
 * loads use that copy.
 */
using UnityEngine;
using System.Collections; // Enumerator用
using System.Collections.Generic; // ListArray用(listData)
using System.IO; // IO関連
using UnityEngine.Networking; // Web通信用

// ハードコーディング値(Spread Sheets)
public class J_InFashion : MonoBehaviour
{
    public static J_InFashion instance;
    /// <summary>
    /// Holds each row's data cell, a column Key cannot return, in the same order as
    /// inList.inFashion.
    /// </summary>
    [HideInInspector] public List<string> listData = new List<string>();
    string sSheetName = "inFashion";
    string sURL = "YOUR_APPS_SCRIPT_DEPLOYMENT_ID";
    InFashion inList;
    string JsonText;

// ---- JSON基本処理 ----
    private void Awake()
    {
        if(instance == null)
        instance = this;
    } 

    void Start() 
    {
        ReloadJson();
    }

    // ---- Json呼び出し処理 ----
    [ContextMenu("SaveJson")]
    private void SaveJson()
    {
        StartCoroutine(GetSpreadSheet(true));
    }  

    public void ReloadJson()
    {
        StartCoroutine(GetSpreadSheet(false));
    } 

    // 外部から文字を接続するための別名
    public string Key(string sData, string sKey)
    {
        // A data value absent from listData gives -1, and so does every call made before the first
        // load finishes.
        int iKey = ListNumber(sData);
        if(iKey < 0)
        {
            Debug.Log("No Data ：" + sData);
            return "";
        }
        //発言内容検索
        switch(sKey)
        {
            // Column names are matched exactly and case-sensitively; e.g. "Rank" falls to the
            // default branch.
            case "category":
                return inList.inFashion[iKey].category;
            case "item":
                return inList.inFashion[iKey].item;
            case "view":
                return inList.inFashion[iKey].view;
            case "label":
                return inList.inFashion[iKey].label;
            case "rank":
                return inList.inFashion[iKey].rank;
            case "max":
                return inList.inFashion[iKey].max;
            default:
                Debug.Log("No Key ：" + sKey);
            return "";
        }
    }

// ---- Spread Sheet共通処理 ----
    // データが読み込めない場合の処理用
    public void ReadChecker()
    {
        if(listData.Count < 1)
        {
            // Starts a new load without waiting for it; the list fills only when that coroutine
            // finishes.
            ReloadJson();
        }
    } 

    IEnumerator GetSpreadSheet(bool _localSave) 
    {
        bool lLocal = transform.parent.GetComponent<M_Localize>().LocalJson;
        // LocalJsonがTrueの場合はjsonをローカルから呼び出し
        if(!_localSave && lLocal)
        {
            string FileName = "inJSON/" + sSheetName;
            TextAsset JsonTextAsset = Resources.Load(FileName) as TextAsset;
            SpreadSheetToList(JsonTextAsset.ToString());
        }
        else
        {
            // 名前からjsonを探してくる
            string ConURL = "https://script.google.com/macros/s/" + sURL + "/exec?sheetName=" + sSheetName;          
            // Reached when saving or when LocalJson is false; the sheet name is sent as the
            // sheetName query parameter.
            UnityWebRequest DownJsonText = UnityWebRequest.Get(ConURL);
            //  UnitrWebRequestに接続する
            yield return DownJsonText.SendWebRequest();
            
            // エラーがあるかないか
            if (DownJsonText.isHttpError || DownJsonText.isNetworkError)
            {
                Debug.Log(DownJsonText.error); // エラーならエラー表示
                // A failed download leaves the table as it was, and the list with it.
                yield break;
            }
            else
            {
                JsonText = DownJsonText.downloadHandler.text; // jsonを保存する場所から文字取得

                // Parsed before saving, so the in-memory table updates even when the file is also
                // rewritten.
                SpreadSheetToList(JsonText); // SpreadSheetから取得した文字をListに詰め込む
                
                // ---- Jsonのローカル保存----
                //----------------------
                if(_localSave) // 保存checkがTrueであれば上書きする
                {
                    string jsonPath = "Assets/_Project/Resources/inJSON/" + sSheetName + ".json"; // 保存する場所
                    StreamWriter write = new StreamWriter(jsonPath, false); //保存用
                    write.WriteLine(JsonText); //保存したいテキスト
                    write.Flush();
                    write.Close();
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

    void SpreadSheetToList(string strJson) 
    {
        // The wrapper field is named inFashion, so the JSON's top-level key must match the sheet
        // name.
        inList = JsonUtility.FromJson<InFashion>(strJson);
    }

    //jsonからもらったデータをListにStringとして追加していく
    void DataListCreate() 
    {
        //json詰め込みだけ
        int iCount = 0;
        listData = new List<string>();

        while (true) 
        {
            if(!IsDefinedAt(inList.inFashion, iCount))
            break;
            // Rows are listed by data value; if a data cell is repeated, Key only ever finds the
            // earlier row.
            listData.Add(inList.inFashion[iCount].data);
            iCount++;
        }
    }

    // #####################
    // 以下共通処理
    //目的項目の数値を検索
    private int ListNumber(string word) 
    {
        return listData.IndexOf(word);
    }

    //Listの最大値を取得
    public int Count 
    {
        get { return listData.Count; }
    }

    static bool IsDefinedAt<T>(IList<T> self, int index) {
        return index < self.Count;
    }
    // #####################

    [System.Serializable]
    public class InFashion 
        {
        public InArray[] inFashion;
        }

    [System.Serializable]
    public class InArray
    {
        /// <summary>
        /// Lookup key read by DataListCreate; no case in Key returns it.
        /// </summary>
        public string data;
        public string category;
        public string item;
        public string view;
        public string label;
        public string rank;
        public string max;
    }
}
