/*
 * Exercises the gm helper class outside a launched game. It covers hierarchy reporting, adding
 * labels, hiding objects and changing text, UI builders that load an image, and Android messages.
 * Each test opens a GameRun without launching, builds objects by hand or through Build, then
 * checks component state or exact lines in the captured console output.
 */
using System.IO;
using gmTerminator;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LibraryTests
{
	private static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	/// <summary>
	/// Builds Canvas/Panel/Button/Label ("PLAY") and an inactive Panel/Hidden ("secret"), plus a
	/// separate inactive root Prefabs/Prefab, so the helpers are seen to reach inactive objects.
	/// The button's persistent listener points at a gm on the canvas, with the method named
	/// gmst_showAllPath.
	/// </summary>
	private static void Build()
	{
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<Canvas>();
		GameObject panel = Child("Panel", canvas);
		panel.AddComponent<RectTransform>();
		GameObject button = Child("Button", panel);
		Child("Label", button).AddComponent<Text>().text = "PLAY";
		GameObject hidden = Child("Hidden", panel);
		hidden.AddComponent<Text>().text = "secret";
		hidden.SetActive(false);
		GameObject holder = new GameObject("Prefabs");
		holder.SetActive(false);
		Child("Prefab", holder);
		button.AddComponent<Button>().onClick.AddPersistentListener(canvas.AddComponent<gm>(), "gmst_showAllPath");
	}

	/// <summary>
	/// Width and height are each cast to one byte, so only values up to 255 survive; 300 would
	/// become 44. The builder tests expect a control made from this file to get a sizeDelta of
	/// width by height.
	/// </summary>
	private static string Png(GameRun run, string name, int width, int height)
	{
		string path = Path.Combine(run.dataPath, name);
		File.WriteAllBytes(path, new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, (byte)width, 0, 0, 0, (byte)height });
		return path;
	}

	private static string[] Lines(GameRun run)
	{
		// Splitting gives whole lines, so Assert.Contains(string, lines) needs an exact match of a
		// full line.
		return run.Output.Split('\n');
	}

	[Fact]
	public void SceneHelpersReportTheHierarchy()
	{
		using (GameRun run = new GameRun(launch: false))
		{
			// The scene is only registered and loaded here; the frame that follows lets the load
			// take place before the helpers run.
			SceneManager.Register("Lab", Build);
			SceneManager.LoadScene("Lab");
			EngineHost.Frame();
			gm.gmst_showNowSencen();
			gm.gmst_showAllPath();
			gm.lz_ShowBtnInfo(GameObject.Find("Button"));
			gm.lz_gmst_GetTextFromChild(GameObject.Find("Panel"));
			gm.lz_gmst_GetTextFromChild(new GameObject("Empty"));
			// A path joins names with '/', and an object holding a Text gets "----Text->" and its
			// text added.
			Assert.Equal("Canvas/Panel/Button/Label----Text->PLAY", gm.gmst_getThePath(GameObject.Find("Label")));
			string[] lines = Lines(run);
			Assert.Contains("0==gmst_showNowSencen==Lab", lines);
			Assert.Contains(lines, l => l.EndsWith("==gmst_showAllPath==>Canvas/Panel/Hidden----Text->secret"));
			Assert.Contains(lines, l => l.EndsWith("==gmst_showAllPath==>Prefabs/Prefab"));
			// A fresh button reports localPosition zero and both anchors at (0.5, 0.5).
			Assert.Contains("==UGUI=button==Button==localPosition==(0.0, 0.0, 0.0)==anchorMin==(0.5, 0.5)==anchorMax==(0.5, 0.5)", lines);
			// The persistent listener is reported as its target object and method name.
			Assert.Contains("Ugui_getTheButtonScript-->Canvas (gmTerminator.gm).gmst_showAllPath", lines);
			Assert.Contains("Ugui_getGameObjectScript-->Button (UnityEngine.UI.Button)", lines);
			Assert.Contains("Lz_Ugui_gm_      --FatherName:Panel          ChildName:Hidden      Text:secret", lines);
			// Panel holds two Text objects below it, Label under Button and the inactive Hidden,
			// hence 2 locations.
			Assert.Contains("Lz_Ugui_gm_GetTextFromChild  Query completed, 2 locations found", lines);
			// Comes from the bare "Empty" object, which has no Text anywhere below it.
			Assert.Contains("Lz_Ugui_gm_GetTextFromChild  Sorry I Can't Find Text with this GameObj", lines);
		}
	}

	[Fact]
	public void SceneHelpersLabelHideAndChangeText()
	{
		using (GameRun run = new GameRun(launch: false))
		{
			// Build runs directly here, with no scene load, so objects exist at once.
			Build();
			GameObject panel = GameObject.Find("Panel");
			GameObject label = GameObject.Find("Label");
			Text hidden = panel.transform.Find("Hidden").GetComponent<Text>();
			gm.gmst_showAll();
			Text tag = panel.transform.Find("new=Panel").GetComponent<Text>();
			// gmst_showAll gave Panel a child "new=Panel" whose text is "==Panel" and whose colour
			// is magenta (1, 0, 1).
			Assert.Equal("==Panel", tag.text);
			Assert.Equal(new Color(1, 0, 1), tag.color);
			// The labels that were added are not labelled a second time.
			Assert.Null(GameObject.Find("new=new=Panel"));
			// Label is not a direct child of Panel, so this lookup fails and leaves Label active;
			// the failure line asserted below comes from this call.
			gm.gmst_findTheGameObjMiLi(panel, "Label");
			Assert.True(label.activeSelf);
			// With a null parent the name is found across the scene, and the object is
			// deactivated.
			gm.gmst_findTheGameObjMiLi(null, "Label");
			Assert.False(label.activeSelf);
			// Hidden is a direct, inactive child of Panel and is still found; mode 9 ends in
			// LowerRight.
			gm.gmst_findChangeText2(panel, "Hidden", "shown", 9);
			Assert.Equal("shown", hidden.text);
			Assert.Equal(TextAnchor.LowerRight, hidden.alignment);
			// No object has this name, giving the "no GameOBJ" line; the mode argument is
			// optional.
			gm.gmst_findChangeText2(null, "Nope", "x");
			// Panel exists but carries no Text, giving the "no Text" line.
			gm.gmst_findChangeText2(null, "Panel", "x");
			string[] lines = Lines(run);
			Assert.Contains("findTheGameObjMiLi-->fail-->no GameOBJ-->Label", lines);
			Assert.Contains("gMi_findChangeText-->fail-->no GameOBJ-->Nope", lines);
			Assert.Contains("gMi_findChangeText-->fail-->no Text-->Panel", lines);
		}
	}

	[Theory]
	[InlineData(0, TextAnchor.LowerRight)]
	[InlineData(1, TextAnchor.UpperLeft)]
	[InlineData(6, TextAnchor.MiddleRight)]
	[InlineData(8, TextAnchor.LowerCenter)]
	[InlineData(10, TextAnchor.LowerRight)]
	public void ChangeTextModesPickTheAlignment(int mode, TextAnchor expected)
	{
		// The text starts at LowerRight, so the rows for modes 0 and 10 pass whether those modes
		// set LowerRight or leave the alignment unchanged.
		using (GameRun run = new GameRun(launch: false))
		{
			Text text = new GameObject("T").AddComponent<Text>();
			text.alignment = TextAnchor.LowerRight;
			gm.gmst_findChangeText2(null, "T", "x", mode);
			Assert.Equal(expected, text.alignment);
		}
	}

	[Fact]
	public void BuildersLoadTheImageAndTheExitButtonCallsAndroid()
	{
		using (GameRun run = new GameRun(launch: false))
		{
			string image = Png(run, "a.png", 64, 32);
			gm helper = new GameObject("Canvas").AddComponent<gm>();
			GameObject plain = helper.gm_create("Plain", helper.transform, Vector3.zero, image);
			GameObject exit = helper.gm_create_Button_exit("Exit", helper.transform, Vector3.zero, image, Vector2.zero, Vector2.one);
			helper.gm_create_Button_music("Music", helper.transform, Vector3.zero, image, image);
			GameObject music2 = helper.gm_create_Button_music2("Music2", helper.transform, Vector3.zero, Vector2.zero, Vector2.one, image, image);
			// Sizes are checked only after a frame has run.
			EngineHost.Frame();
			// gm_create_Button_music gives back no object here, so its button is looked up by
			// name.
			foreach (GameObject made in new[] { plain, exit, GameObject.Find("Music"), music2 })
			{
				Assert.Equal(new Vector2(64, 32), made.GetComponent<RectTransform>().sizeDelta);
				Assert.Same(helper.transform, made.transform.parent);
			}
			// The exit builder and music2 take anchorMin and anchorMax, and anchorMax is stored as
			// given.
			Assert.Equal(Vector2.one, exit.GetComponent<RectTransform>().anchorMax);
			Assert.Equal(Vector2.one, music2.GetComponent<RectTransform>().anchorMax);
			exit.GetComponent<Button>().onClick.Invoke();
			// Clicking exit writes its Android call to the output, with no other argument.
			Assert.Contains("AndroidJavaObject.Call u3dToJava_exit", Lines(run));
		}
	}

	[Fact]
	public void MusicButtonFlipsTheVolumeAndSwapsTheImage()
	{
		// The on and off images differ in size (64x32 and 16x16), so sizeDelta shows which one is
		// displayed.
		using (GameRun run = new GameRun(launch: false))
		{
			string on = Png(run, "on.png", 64, 32);
			string off = Png(run, "off.png", 16, 16);
			gm helper = new GameObject("Canvas").AddComponent<gm>();
			// Volume 0 before the build makes the button start on the off image.
			AudioListener.volume = 0f;
			helper.gm_create_Button_music("Music", helper.transform, Vector3.zero, on, off);
			Button music = GameObject.Find("Music").GetComponent<Button>();
			RectTransform rect = music.GetComponent<RectTransform>();
			EngineHost.Frame();
			Assert.Equal(new Vector2(16, 16), rect.sizeDelta);
			// Each click flips the volume between 0 and 1 and swaps to the matching image after a
			// frame.
			music.onClick.Invoke();
			EngineHost.Frame();
			Assert.Equal(1f, AudioListener.volume);
			Assert.Equal(new Vector2(64, 32), rect.sizeDelta);
			music.onClick.Invoke();
			EngineHost.Frame();
			Assert.Equal(0f, AudioListener.volume);
			Assert.Equal(new Vector2(16, 16), rect.sizeDelta);
		}
	}

	[Fact]
	public void AndroidMessagesCallTheActivity()
	{
		using (GameRun run = new GameRun(launch: false))
		{
			gm.gmst_sendMsgToAndroid("u3dToJava_ping");
			gm.gmst_sendMsgToAndroid("u3dToJava_say", "hi");
			gm.lz_gmst_SendMessageToJava("hello", "Canvas", "OnAnswer");
			// The "u3dToJava_exit" call asserted below comes from this null message, as nothing
			// else in the test sends one.
			gm.lz_gmst_SendMessageToJava(null, "Canvas", "OnAnswer");
			string[] lines = Lines(run);
			Assert.Contains("AndroidJavaObject.Call u3dToJava_ping", lines);
			Assert.Contains("AndroidJavaObject.Call u3dToJava_say hi", lines);
			Assert.Contains("AndroidJavaObject.Call u3dToJava_msg hello", lines);
			Assert.Contains("AndroidJavaObject.Call u3dToJava_exit", lines);
			Assert.Contains("SendMsg_exit  Your CallBack Path is:(\"Canvas\",\"OnAnswer\"", lines);
		}
	}
}
