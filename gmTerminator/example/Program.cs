/*
 * Builds a small UI tree: Canvas, Panel, a PlayButton holding a Label text, and an inactive Hidden
 * text under the panel. It then puts a gm component on the canvas and calls gm's helpers on these
 * objects in turn. Last, it writes an image file, creates an exit button from it, runs EngineHost
 * briefly, logs the button's size and fires its click.
 */
using System;
using System.IO;
using gmTerminator;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        GameObject panel = new GameObject("Panel");
        panel.AddComponent<RectTransform>();
        panel.transform.SetParent(canvas.transform);
        GameObject button = new GameObject("PlayButton");
        button.transform.SetParent(panel.transform);
        button.AddComponent<Image>();
        GameObject label = new GameObject("Label");
        label.transform.SetParent(button.transform);
        label.AddComponent<Text>().text = "PLAY";
        GameObject hidden = new GameObject("Hidden");
        hidden.transform.SetParent(panel.transform);
        hidden.AddComponent<Text>().text = "secret";
        // Hidden is made inactive after its text is set, so the panel holds one active and one
        // inactive Text.
        hidden.SetActive(false);
        gm helper = canvas.AddComponent<gm>();
        // The click is bound by the method's name as a string, on the helper instance.
        button.AddComponent<Button>().onClick.AddPersistentListener(helper, "gmst_showAllPath");

        gm.gmst_showNowSencen();
        Debug.Log(gm.gmst_getThePath(label));
        gm.lz_gmst_GetTextFromChild(panel);
        gm.lz_ShowBtnInfo(button);
        gm.gmst_findChangeText2(button, "Label", "START", 5);
        // Passes null and a name that no object in this scene has.
        gm.gmst_findTheGameObjMiLi(null, "Missing");

        string image = Path.Combine(Path.GetTempPath(), "gm_example.png");
        // The file is rewritten in the system temp folder on each run, and its path is passed to
        // gm_create_Button_exit.
        File.WriteAllBytes(image, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 64, 0, 0, 0, 32 });
        GameObject exit = helper.gm_create_Button_exit("ExitButton", canvas.transform, Vector3.zero, image, Vector2.zero, Vector2.one);
        EngineHost.Run(0.1f);
        Debug.Log("ExitButton size " + exit.GetComponent<RectTransform>().sizeDelta);
        // Fires the button's handlers directly, without any pointer input.
        exit.GetComponent<Button>().onClick.Invoke();
        gm.lz_gmst_SendMessageToJava("hello", "Canvas", "OnAnswer");
    }
}
