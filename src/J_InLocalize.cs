/*
 * L10N.Key returns the text for a data key in the language column named by DB.D_Localize, through
 * the single J_InLocalize instance. J_InLocalize loads the inLocalize sheet from a JSON TextAsset
 * under Resources or from an Apps Script web endpoint, as the parent's M_Localize.LocalJson
 * decides, and lists each row's data cell for lookup. Key finds the row index of a data key in
 * that list and returns the jp, en, zh_cn, zh_tw or ko cell of the same row. For any other column
 * name it falls back to en.
 */
using UnityEngine;
using System.Collections; // Enumerator用
using System.Collections.Generic; // ListArray用(listData)
using System.IO; // IO関連
using UnityEngine.Networking; // Web通信用


// ハードコーディング値の呼び出し用
public static class L10N
{  
    /// <summary>
    /// Returns an empty string for a data key that is not found, including before the table has
    /// loaded.
    /// </summary>
    public static string Key(string _sData)
    {
        return J_InLocalize.instance.Key(_sData, DB.D_Localize);
    }
}

// ハードコーディング値(Spread Sheets)
public class J_InLocalize : MonoBehaviour
{
    /// <summary>
    /// The first instance to run Awake keeps this slot, and L10N reads it.
    /// </summary>
    public static J_InLocalize instance;
    [HideInInspector] public List<string> listData = new List<string>();
    string sSheetName = "inLocalize";
    string sURL = "YOUR_APPS_SCRIPT_DEPLOYMENT_ID";
    InLocalize inList;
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
        int iKey = ListNumber(sData);
        // A missing data key gives an empty string, not the English fallback used below.
        if(iKey < 0)
        {
            Debug.Log("No Data ：" + sData);
            return "";
        }
        //発言内容検索
        switch(sKey)
        {
            case "jp":
                return inList.inLocalize[iKey].jp;
            case "en":
                return inList.inLocalize[iKey].en;
            case "zh_cn":
                return inList.inLocalize[iKey].zh_cn;
            case "zh_tw":
                return inList.inLocalize[iKey].zh_tw;
            case "ko":
                return inList.inLocalize[iKey].ko;
            // Unlike the other tables, an unknown language logs an error and returns the row's en
            // cell; e.g. sKey "fr" gives the en text.
            default:
                Debug.LogError("No Key ：" + sKey);
            return inList.inLocalize[iKey].en;
        }
    }

// ---- Spread Sheet共通処理 ----
    // データが読み込めない場合の処理用
    public void ReadChecker()
    {
        if(listData.Count < 1)
        {
            ReloadJson();
        }
    } 

    IEnumerator GetSpreadSheet(bool _localSave) 
    {
        // Needs M_Localize on the parent; its LocalJson is read on every load.
        bool lLocal = transform.parent.GetComponent<M_Localize>().LocalJson;
        // LocalJsonがTrueの場合はjsonをローカルから呼び出し
        if(!_localSave && lLocal)
        {
            string FileName = "inJSON/" + sSheetName;
            // Loads the TextAsset at Resources/inJSON/inLocalize, the same file that SaveJson
            // writes.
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
                // Kept in JsonText so the save branch writes exactly the downloaded text.
                JsonText = DownJsonText.downloadHandler.text; // jsonを保存する場所から文字取得

                SpreadSheetToList(JsonText); // SpreadSheetから取得した文字をListに詰め込む
                
                // ---- Jsonのローカル保存----
                //----------------------
                if(_localSave) // 保存checkがTrueであれば上書きする
                {
                    string jsonPath = "Assets/_Project/Resources/inJSON/" + sSheetName + ".json"; // 保存する場所
                    // Truncates and rewrites the bundled file; WriteLine adds a trailing newline.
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
        // The JSON's top-level key must be inLocalize to fill the wrapper's array.
        inList = JsonUtility.FromJson<InLocalize>(strJson);
    }

    //jsonからもらったデータをListにStringとして追加していく
    void DataListCreate() 
    {
        //json詰め込みだけ
        int iCount = 0;
        listData = new List<string>();

        while (true) 
        {
            if(!IsDefinedAt(inList.inLocalize, iCount))
            break;
            // Keys rows by their data cell, which no case in Key returns.
            listData.Add(inList.inLocalize[iCount].data);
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

    /// <summary>
    /// Checks only the upper bound; DataListCreate calls it with indices counting up from zero.
    /// </summary>
    static bool IsDefinedAt<T>(IList<T> self, int index) {
        return index < self.Count;
    }
    // #####################

    [System.Serializable]
    public class InLocalize 
        {
        public InArray[] inLocalize;
        }

    [System.Serializable]
    public class InArray
    {
        public string data;
        public string jp;
        public string en;
        public string zh_cn;
        public string zh_tw;
        public string ko;
    }
}
