// Stand-in for the engine's PlayerPrefs: the keys are kept in memory, and Save() writes them to the
// plain text file PlayerPrefs.txt in the working folder, one "key=value" a line, which the next
// launch reads back.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

public static class PlayerPrefs {
    const string path = "PlayerPrefs.txt";
    static Dictionary<string, string> prefs = load();

    static Dictionary<string, string> load() {
        Dictionary<string, string> loaded = new Dictionary<string, string>();
        if(File.Exists(path)) {
            foreach(string line in File.ReadAllLines(path)) {
                int split = line.IndexOf('=');
                if(split > 0) {
                    loaded[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
        }
        return loaded;
    }

    public static string GetString(string key, string defaultValue) {
        string value;
        return prefs.TryGetValue(key, out value) ? value : defaultValue;
    }

    public static int GetInt(string key, int defaultValue) {
        int value;
        return int.TryParse(GetString(key, null), out value) ? value : defaultValue;
    }

    public static void SetString(string key, string value) {
        prefs[key] = value;
    }

    public static void SetInt(string key, int value) {
        prefs[key] = value.ToString();
    }

    public static void DeleteAll() {
        prefs.Clear();
    }

    public static void Save() {
        File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
    }
}

}
