/*
 * Loads the inEvent sheet as rows of strings, either from a JSON TextAsset under Resources or from
 * an Apps Script web endpoint, and then lists each row's id so rows can be found by id. On normal
 * loads the parent's M_Localize.LocalJson picks the source, while SaveJson always downloads and
 * rewrites the bundled file. Key turns an id and a column name into a cell by finding the id's
 * index in listData and reading the same index of inList.inEvent. Until a load completes, listData
 * is empty, so Key logs and returns an empty string.
 */
using UnityEngine;
using System.Collections; // Enumerator用
using System.Collections.Generic; // ListArray用(listData)
using System.IO; // IO関連
using UnityEngine.Networking; // Web通信用

// ハードコーディング値(Spread Sheets)
public class J_InEvent : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake; any later instance leaves it unchanged.
    /// </summary>
    public static J_InEvent instance;
    /// <summary>
    /// Row ids in sheet order, so an index here is also that row's index in inList.inEvent.
    /// </summary>
    [HideInInspector] public List<string> listData = new List<string>();
    string sSheetName = "inEvent";
    string sURL = "YOUR_APPS_SCRIPT_DEPLOYMENT_ID";
    InEvent inList;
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
        // IndexOf returns the first match, so with duplicate ids only the earliest row is
        // reachable; e.g. listData ["a", "b"] and sData "b" give 1, and inEvent[1] is read.
        int iKey = ListNumber(sData);
        if(iKey < 0)
        {
            Debug.Log("No Data ：" + sData);
            return "";
        }
        //発言内容検索
        switch(sKey)
        {
            case "id":
                return inList.inEvent[iKey].id;
            case "log":
                return inList.inEvent[iKey].log;
            case "date":
                return inList.inEvent[iKey].date;
            case "label":
                return inList.inEvent[iKey].label;
            case "v0":
                return inList.inEvent[iKey].v0;
            case "v1":
                return inList.inEvent[iKey].v1;
            case "v2":
                return inList.inEvent[iKey].v2;
            case "v3":
                return inList.inEvent[iKey].v3;
            case "v4":
                return inList.inEvent[iKey].v4;
            case "v5":
                return inList.inEvent[iKey].v5;
            // An unknown column logs and gives the same empty string as a missing id, so callers
            // cannot tell the two apart from the result.
            default:
                Debug.Log("No Key ：" + sKey);
            return "";
        }
    }

// ---- Spread Sheet共通処理 ----
    // データが読み込めない場合の処理用
    public void ReadChecker()
    {
        // An empty list covers both a table not loaded yet and a loaded table with no rows.
        if(listData.Count < 1)
        {
            ReloadJson();
        }
    } 

    IEnumerator GetSpreadSheet(bool _localSave) 
    {
        // Needs an M_Localize on the parent; it is read on each call, so a changed LocalJson
        // applies at the next reload.
        bool lLocal = transform.parent.GetComponent<M_Localize>().LocalJson;
        // LocalJsonがTrueの場合はjsonをローカルから呼び出し
        if(!_localSave && lLocal)
        {
            // Resources paths omit the extension; this names the same file that the save branch
            // writes under Assets/_Project/Resources.
            string FileName = "inJSON/" + sSheetName;
            TextAsset JsonTextAsset = Resources.Load(FileName) as TextAsset;
            SpreadSheetToList(JsonTextAsset.ToString());
        }
        else
        {
            // 名前からjsonを探してくる
            string ConURL = "https://script.google.com/macros/s/" + sURL + "/exec?sheetName=" + sSheetName;          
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

                SpreadSheetToList(JsonText); // SpreadSheetから取得した文字をListに詰め込む
                
                // ---- Jsonのローカル保存----
                //----------------------
                if(_localSave) // 保存checkがTrueであれば上書きする
                {
                    // Overwrites (append is false) the file that the local branch loads; the path
                    // is relative to the process working directory.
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
        // JsonUtility matches field names, so the JSON must be an object whose inEvent key holds
        // the row array.
        inList = JsonUtility.FromJson<InEvent>(strJson);
    }

    //jsonからもらったデータをListにStringとして追加していく
    void DataListCreate() 
    {
        //json詰め込みだけ
        int iCount = 0;
        listData = new List<string>();

        while (true) 
        {
            // Ends when iCount reaches the row count; e.g. 3 rows add indices 0, 1 and 2, and
            // iCount 3 stops the loop.
            if(!IsDefinedAt(inList.inEvent, iCount))
            break;
            // This table is keyed by the id column, which Key can also return; the other tables
            // key by a separate data column.
            listData.Add(inList.inEvent[iCount].id);
            iCount++;
        }
    }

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

    [System.Serializable]
    public class InEvent 
        {
        public InArray[] inEvent;
        }

    [System.Serializable]
    public class InArray
    {
        public string id;
        public string log;
        public string date;
        public string label;
        public string v0;
        public string v1;
        public string v2;
        public string v3;
        public string v4;
        public string v5;
    }
}
