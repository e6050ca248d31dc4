/*
 * Loads a JSON table of key/value strings from a Resources folder into a lowercase-keyed
 * dictionary and answers lookups with numbered placeholder substitution. The first instance
 * becomes the shared singleton and survives scene loads. Start loads fileName, and callers poll
 * IsReady before asking for values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager : MonoBehaviour
{
    public static LocalizationManager instance;
    private Dictionary<string, string> localizedText;
    private bool isReady = false;
    private string missingTextString = "Localized text not found";
    public string fileName = "enUS.json";

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // Duplicate managers remove themselves, so only the first one keeps serving lookups.
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {
        LoadLocalizedText(fileName);
    }

    public void LoadLocalizedText(string fileName)
    {
        localizedText = new Dictionary<string, string>();
        // The path is relative to a Resources folder and carries no file extension.
        string path = "Localization/" + System.IO.Path.ChangeExtension(fileName, null);
        // A missing resource makes Load return null, and ToString then throws.
        string data = Resources.Load(path).ToString();
        LocalizationData loadedData = JsonUtility.FromJson<LocalizationData>(data);

        for (int i = 0; i < loadedData.items.Length; i++)
        {
            // Keys are lowercased here and in lookups, so matching ignores case; two keys that
            // differ only by case make Add throw.
            localizedText.Add(loadedData.items[i].key.ToLower(), loadedData.items[i].value);
        }

        Debug.Log("Data loaded, dictionary contains : " + localizedText.Count + " entries");

        isReady = true;
    }

    public bool IsReady()
    {
        return isReady;
    }

    public string GetLocalizedValue(string key, string[] vars = null)
    {
        key = key.ToLower();
        // Before any load, the lowercased key itself is returned.
        if (localizedText == null)
            return key;

        string result = missingTextString;
        if (localizedText.ContainsKey(key))
        {
            result = localizedText[key];
            if (vars != null)
            {
                for (int i = 0; i < vars.Length; i++)
                {
                    // Each {i} is replaced by vars[i]: "Score {0} of {1}" with vars {"3","5"}
                    // gives "Score 3 of 5".
                    result = result.Replace("{" + i + "}", vars[i]);
                }
            }
        }
        return result;
    }

}
