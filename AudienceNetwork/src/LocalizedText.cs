/*
 * Puts a localized string into a UI Text once LocalizationManager reports ready, holding back any
 * SetText call made earlier and applying it after the key's text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LocalizedText : MonoBehaviour
{
    Text text;
    public string key;
    internal string targetText;
    private string[] targetVars;

    IEnumerator Start()
    {
        text = GetComponent<Text>();
        // Polls once per frame and needs LocalizationManager.instance to exist already.
        while (!LocalizationManager.instance.IsReady())
            yield return null;
        text.text = LocalizationManager.instance.GetLocalizedValue(key);
        if (targetText != null)
        {
            text.text = LocalizationManager.instance.GetLocalizedValue(targetText, targetVars);
        }
    }

    public void SetText(string inputText, string[] vars = null)
    {
        // text is still null before Start runs, so early calls are stored instead.
        if (LocalizationManager.instance.IsReady() && text != null)
        {
            text.text = LocalizationManager.instance.GetLocalizedValue(inputText, vars);
        }
        else
        {
            targetText = inputText;
            targetVars = vars;
        }
    }
}
