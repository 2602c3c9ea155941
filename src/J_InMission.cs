/*
 * Keeps the mission table as JSON parsed into inList, with listData listing each row's data value
 * so a row can be found by it. Start loads once through ReloadJson, and ReadChecker loads again
 * only while listData is empty. SaveJson, run from the context menu, downloads the sheet and
 * writes it over the bundled resource. The source is either the bundled resource or a web script
 * endpoint, chosen by the parent's M_Localize.LocalJson.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;
using UnityEngine.Networking;

public class J_InMission : MonoBehaviour
{
    /// <summary>
    /// The first instance to wake keeps this slot; others never replace it.
    /// </summary>
    public static J_InMission instance;
    [HideInInspector] public List<string> listData = new List<string>();

    private string sSheetName = "inMission";
    private string sURL = "YOUR_SCRIPT_DEPLOYMENT_ID";


    private InMission inList;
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
    /// Column names map one-to-one to InArray fields: a label, an unlock value, and five levels
    /// each paired with a reward. ListNumber gives the first row whose data matches, so duplicate
    /// data values hide later rows. If "m2" sits at index 1, Key("m2","lv3_reward") returns
    /// inMission[1].lv3_reward; an unmatched row or column logs and returns an empty string.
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
            case "label":
                return inList.inMission[ListNumber(sData)].label;
            case "unlock":
                return inList.inMission[ListNumber(sData)].unlock;

            case "lv1":
                return inList.inMission[ListNumber(sData)].lv1;
            case "lv1_reward":
                return inList.inMission[ListNumber(sData)].lv1_reward;

            case "lv2":
                return inList.inMission[ListNumber(sData)].lv2;
            case "lv2_reward":
                return inList.inMission[ListNumber(sData)].lv2_reward;

            case "lv3":
                return inList.inMission[ListNumber(sData)].lv3;
            case "lv3_reward":
                return inList.inMission[ListNumber(sData)].lv3_reward;

            case "lv4":
                return inList.inMission[ListNumber(sData)].lv4;
            case "lv4_reward":
                return inList.inMission[ListNumber(sData)].lv4_reward;

            case "lv5":
                return inList.inMission[ListNumber(sData)].lv5;
            case "lv5_reward":
                return inList.inMission[ListNumber(sData)].lv5_reward;
            default:
                Debug.Log("No Key ：" + sKey);
                return "";
        }
    }
    /// <summary>
    /// Does nothing once any row has loaded, so calling it often costs nothing.
    /// </summary>
    public void ReadChecker()
    {
        if(listData.Count < 1)
        {
            ReloadJson();
        }
    }
    IEnumerator GetSpreadSheet(bool _localSave)
    {
        // The parent object must carry an M_Localize; its LocalJson setting is ignored on a save,
        // which always downloads.
        bool _local = transform.parent.GetComponent<M_Localize>().LocalJson;
        if(!_localSave && _local)
        {
            // This branch has no yield, so the table and list are ready as soon as StartCoroutine
            // returns.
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
                    // Overwrites the previous file rather than appending; the path is relative to
                    // the working directory.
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
        // Row keys in the JSON must match the InArray field names and sit in a top-level inMission
        // array.
        inList = JsonUtility.FromJson<InMission>(strJson);
    }

    void DataListCreate()
    {
        int t = 0;
        // A fresh list replaces the old one, so rows are never doubled across reloads.
        listData = new List<string>();
        
        // Stops at the array's length; IsDefinedAt checks only that upper bound.
        while(IsDefinedAt<InArray>(inList.inMission, t))
        {
            listData.Add(inList.inMission[t].data);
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
    public class InMission
    {
        public InArray[] inMission;
    }
    [Serializable]
    public class InArray
    {
        
        public string data;
        public string label;
        public string unlock;

        public string lv1;
        public string lv1_reward;

        public string lv2;
        public string lv2_reward;

        public string lv3;
        public string lv3_reward;

        public string lv4;
        public string lv4_reward;

        public string lv5;
        public string lv5_reward;
    }
}
