/*
 * Loads the lottery table as JSON, from a bundled resource or from a web script endpoint, into
 * inList. It then rebuilds listData from each row's data column, so Key can find a row by that
 * value and return one of its columns. Start runs the first load, and ReadChecker reloads only
 * while listData is empty. The SaveJson context-menu action downloads the table and overwrites the
 * bundled file.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;
using UnityEngine.Networking;

public class J_InLottery : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged.
    /// </summary>
    public static J_InLottery instance;
    /// <summary>
    /// Each row's data value in row order, so an index here is also an index into inList.inLottery.
    /// </summary>
    [HideInInspector] public List<string> listData = new List<string>();

    private string sSheetName = "inLottery";
    private string sURL = "YOUR_SCRIPT_DEPLOYMENT_ID";


    private InLottery inList;
    private string JsonText;
    public int Count
    {
        get { return listData.Count; }
    }
    void Awake()
    {
        if(instance == null){instance = this;}
    }
    void Start()
    {
        ReloadJson();
    }
    ///////////////////////////////////////////  スプレッドシート接続 
    [ContextMenu("SaveJson")]
    void SaveJson()
    {
        StartCoroutine(GetSpreadSheet(true));
    }
    public void ReloadJson()
    {
        StartCoroutine(GetSpreadSheet(false));
    }
    /// <summary>
    /// Finds the first row whose data equals sData and returns the column named by sKey, or an
    /// empty string for an unknown row or column name. With listData ["a","b"], Key("b","rank")
    /// gets index 1 and returns inLottery[1].rank.
    /// </summary>
    public string Key(string sData, string sKey)
    {
        if(ListNumber(sData) < 0)
        {
            Debug.Log("No Data ：" +sData);
            return "";
        }
        switch (sKey)
        {
            case "category":
                return inList.inLottery[ListNumber(sData)].category;
            case "item":
                return inList.inLottery[ListNumber(sData)].item;
            case "view":
                return inList.inLottery[ListNumber(sData)].view;
            case "label":
                return inList.inLottery[ListNumber(sData)].label;
            case "rank":
                return inList.inLottery[ListNumber(sData)].rank;
            case "max":
                return inList.inLottery[ListNumber(sData)].max;
            default:
                Debug.Log("No Key ：" + sKey);
                return "";
        }
    }

    public void ReadChecker()
    {
        if(listData.Count < 1)
        {
            ReloadJson();
        }
    }
    /// <summary>
    /// Needs an M_Localize on the parent object. When that component asks for local JSON and this
    /// is not a save, the Resources asset is parsed without any yield, so StartCoroutine fills the
    /// list before ReloadJson returns; a download finishes on a later frame.
    /// </summary>
    IEnumerator GetSpreadSheet(bool _localSave)
    {
        bool _local = transform.parent.GetComponent<M_Localize>().LocalJson;
        if(!_localSave && _local)
        {
            TextAsset textAsset = Resources.Load<TextAsset>("inJSON/" +sSheetName);
            SpreadSheetToList(textAsset.ToString());
        }
        else
        {
            string url = "https://script.google.com/macros/s/" +sURL +"/exec?sheetName=" +sSheetName;
            UnityWebRequest DownJsonText = UnityWebRequest.Get(url);
            yield return DownJsonText.SendWebRequest();
            if(DownJsonText.isHttpError || DownJsonText.isNetworkError)
            {
                Debug.Log(DownJsonText.error);
                // A failed download leaves the table as it was, and the list with it.
                yield break;
            }
            else
            {
                JsonText = DownJsonText.downloadHandler.text;
                SpreadSheetToList(JsonText);

                if(_localSave)
                {
                    StreamWriter writer;
                    // The false argument overwrites the file, and the relative path resolves
                    // against the working directory, which in the editor is the project folder.
                    writer = new StreamWriter("Assets/_Project/Resources/inJSON/"+ sSheetName +".json", false);
                    writer.WriteLine(JsonText);
                    writer.Flush();
                    writer.Close();
                    Debug.Log("JSON:上書きしました -> "+sSheetName +"/"+JsonText);
                }
                else
                {
                    Debug.Log("JSON:更新 -> "+sSheetName +"/"+ JsonText);
                }

            }
        }
        // Runs after a local read or a download that came through, so listData follows inList.
        DataListCreate();
    }

    void SpreadSheetToList(string strJson)
    {
        // The JSON needs a top-level inLottery array whose row keys match the InArray field names;
        // other keys are ignored.
        inList = JsonUtility.FromJson<InLottery>(strJson);
    }

    void DataListCreate()
    {
        int t = 0;
        listData = new List<string>();
        
        while(IsDefinedAt<InArray>(inList.inLottery, t))
        {
            listData.Add(inList.inLottery[t].data);
            t++;
        }
    }
    int ListNumber(string word)
    {
        return listData.IndexOf(word);
    }
    bool IsDefinedAt<T>(IList<T> self, int index)
    {
        return index < self.Count;
    }

    [Serializable]
    public class InLottery
    {
        public InArray[] inLottery;
    }
    [Serializable]
    public class InArray
    {
        
        public string data;
        public string category;
        public string item;

        public string view;
        public string label;
        public string rank;
        public string max;
    }
}
