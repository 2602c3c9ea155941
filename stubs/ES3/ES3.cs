// Stand-in for Easy Save (ES3): keys saved as JSON in one file under Application.persistentDataPath.
// Every Load reads a fresh object from what was saved.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class ES3
{
    const string DefaultFile = "SaveFile.es3";
    static JsonObject s_Data;
    static string s_Path;

    static string PathOf(string file) { return Path.Combine(Application.persistentDataPath, file); }
    static JsonObject Data()
    {
        string path = PathOf(DefaultFile);
        if (s_Path != path || s_Data == null)
        {
            s_Path = path;
            s_Data = File.Exists(path) ? (JsonObject)JsonNode.Parse(File.ReadAllText(path)) : new JsonObject();
        }
        return s_Data;
    }

    public static void Save<T>(string key, T value)
    {
        JsonObject data = Data();
        // System.Text.Json writes public properties and skips fields by default, so a class that
        // keeps its data in fields saves as {} here; Easy Save stores public fields.
        data[key] = JsonSerializer.SerializeToNode(value);
        Directory.CreateDirectory(Path.GetDirectoryName(s_Path));
        File.WriteAllText(s_Path, data.ToJsonString());
    }
    public static T Load<T>(string key)
    {
        if (!KeyExists(key)) throw new KeyNotFoundException("Key \"" + key + "\" was not found in file \"" + DefaultFile + "\"");
        return Data()[key].Deserialize<T>();
    }
    public static bool KeyExists(string key) { return Data().ContainsKey(key); }
    public static void DeleteFile(string filePath)
    {
        if (File.Exists(PathOf(filePath))) File.Delete(PathOf(filePath));
        s_Data = null;
    }
    public static void DeleteDirectory(string directoryPath)
    {
        if (Directory.Exists(PathOf(directoryPath))) Directory.Delete(PathOf(directoryPath), true);
        s_Data = null;
    }
}
