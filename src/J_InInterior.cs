/*
 * J_Interior gives static access to the single J_InInterior instance and returns a cell of the
 * inInterior sheet as a string, int or float. J_InInterior loads that sheet either from a JSON
 * TextAsset under Resources or from an Apps Script web endpoint, as the parent's
 * M_Localize.LocalJson chooses. It lists each row's data cell so Key can map a data value and a
 * column name to that row's cell. SaveJson downloads even in local mode and rewrites the bundled
 * JSON file.
 */
using UnityEngine;
using System.Collections; // Enumerator用
using System.Collections.Generic; // ListArray用(listData)
using System.IO; // IO関連
using UnityEngine.Networking; // Web通信用

// ハードコーディング値の呼び出し用
public static class J_Interior
{
    /// <summary>
    /// Needs J_InInterior.instance to be set by Awake; any lookup miss returns an empty string.
    /// </summary>
    public static string sValue(string _sName, string _sKey)
    {
        return J_InInterior.instance.Key(_sName, _sKey);
    }

    /// <summary>
    /// A missing row or column yields an empty string, which int.Parse rejects with a
    /// FormatException; e.g. a cost cell of "120" returns 120.
    /// </summary>
    public static int iValue(string _sName, string _sKey)
    {
        return int.Parse(J_InInterior.instance.Key(_sName, _sKey));
    }

    public static float fValue(string _sName, string _sKey)
    {
        // Parses with the current culture's number format, so decimal separators in the sheet must
        // match it.
        return float.Parse(J_InInterior.instance.Key(_sName, _sKey));
    }
}

// ハードコーディング値(Spread Sheets)
public class J_InInterior : MonoBehaviour
{
    public static J_InInterior instance;
    /// <summary>
    /// data cells in row order, so each position is that row's index into inList.inInterior.
    /// </summary>
    [HideInInspector] public List<string> listData = new List<string>();
    string sSheetName = "inInterior";
    string sURL = "YOUR_APPS_SCRIPT_DEPLOYMENT_ID";
    InInterior inList;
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
        // Finds the first row whose data cell equals sData; e.g. listData ["desk", "lamp"] and
        // sData "lamp" give index 1.
        int iKey = ListNumber(sData);
        if(iKey < 0)
        {
            Debug.Log("No Data ：" + sData);
            return "";
        }
        //発言内容検索
        switch(sKey)
        {
            case "category":
                return inList.inInterior[iKey].category;
            case "item":
                return inList.inInterior[iKey].item;
            case "tmb":
                return inList.inInterior[iKey].tmb;
            case "view":
                return inList.inInterior[iKey].view;
            case "max":
                return inList.inInterior[iKey].max;
            case "cost":
                return inList.inInterior[iKey].cost;
            case "rank":
                return inList.inInterior[iKey].rank;
            // Unknown columns log and return an empty string, and iValue and fValue then throw
            // when they parse it.
            default:
                Debug.Log("No Key ：" + sKey);
            return "";
        }
    }

// ---- Spread Sheet共通処理 ----
    // データが読み込めない場合の処理用
    public void ReadChecker()
    {
        // Counts listed rows, so a table that loaded with zero rows also triggers a reload.
        if(listData.Count < 1)
        {
            ReloadJson();
        }
    } 

    IEnumerator GetSpreadSheet(bool _localSave) 
    {
        // Read on each load, so toggling LocalJson changes the source from the next ReloadJson on.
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
            // SaveJson always reaches here whatever LocalJson says, because the local branch needs
            // _localSave to be false.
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
                    string jsonPath = "Assets/_Project/Resources/inJSON/" + sSheetName + ".json"; // 保存する場所
                    // append false truncates any earlier file; Flush and then Close finish the
                    // write before the log line.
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
        inList = JsonUtility.FromJson<InInterior>(strJson);
    }

    //jsonからもらったデータをListにStringとして追加していく
    void DataListCreate() 
    {
        //json詰め込みだけ
        int iCount = 0;
        listData = new List<string>();

        while (true) 
        {
            // The loop stops at the first index not below the row count; e.g. 4 rows give listData
            // entries 0 to 3.
            if(!IsDefinedAt(inList.inInterior, iCount))
            break;
            listData.Add(inList.inInterior[iCount].data);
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
    public class InInterior 
        {
        /// <summary>
        /// Named like the sheet, because JsonUtility fills it from the JSON key of the same name.
        /// </summary>
        public InArray[] inInterior;
        }

    [System.Serializable]
    public class InArray
    {
        public string data;
        public string category;
        public string item;
        public string tmb;
        public string view;
        public string max;
        public string cost;
        public string rank;
    }
}
