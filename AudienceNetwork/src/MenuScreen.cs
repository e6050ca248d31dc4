/*
 * Runs the menu screens as a registry keyed by object name plus a stack of open screens. Opening a
 * screen puts it on top and makes it activeScreen; closing removes it and activeScreen falls to
 * the new top. Among autoOrder screens only one, currentMenu, stays open: opening another closes
 * it first. SetupMenuScreens must run before name lookups, and it rebuilds all of this from the
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuScreen : MonoBehaviour
{
	public static MenuScreen activeScreen;

	public static MenuScreen currentMenu;

	private static Dictionary<string, MenuScreen> screens = new Dictionary<string, MenuScreen>();

	private static List<MenuScreen> openScreens = new List<MenuScreen>();

	public bool autoOrder = true;

	[HideInInspector]
	public bool open;

	internal Animator anim;

	public static void SetupMenuScreens(Transform root)
	{
		screens.Clear();
		openScreens.Clear();
		activeScreen = null;
		currentMenu = null;
		foreach (MenuScreen screen in root.GetComponentsInChildren<MenuScreen>(true))
		{
			// A later screen with the same name replaces the earlier one.
			screens[screen.name] = screen;
			if (!screen.open)
			{
				screen.gameObject.SetActive(false);
			}
			else
			{
				openScreens.Add(screen);
				activeScreen = screen;
				currentMenu = screen.autoOrder ? screen : currentMenu;
			}
		}
	}

	public static MenuScreen GetByName(string name)
	{
		MenuScreen screen;
		screens.TryGetValue(name, out screen);
		// Unknown names give null.
		return screen;
	}

	public static MenuScreen Open(MenuScreen screen)
	{
		screen.Open(true, true);
		return screen;
	}

	public static MenuScreen Open(string name, bool useAnimation = true)
	{
		return Open(GetByName(name));
	}

	public static void Close(MenuScreen screen, bool useAnimation, bool setPreviousMenu)
	{
		screen.Close(useAnimation);
	}

	public static void Close(string name, bool useAnimation, bool setPreviousMenu)
	{
		Close(GetByName(name), useAnimation, setPreviousMenu);
	}

	public static void CloseAll(bool useAnimation, bool setPreviousMenu)
	{
		// Iterates a copy because each Close removes from openScreens.
		foreach (MenuScreen screen in openScreens.ToArray())
		{
			screen.Close(useAnimation);
		}
	}

	public virtual void Awake()
	{
		// Fetches the Animator already in Awake, so anim is set before Unity's own Start call.
		Start();
	}

	public void Start()
	{
		anim = GetComponent<Animator>();
	}

	public virtual void Open(bool useAnimation = true, bool setPreviousMenu = true)
	{
		if (autoOrder)
		{
			if (currentMenu != null && currentMenu != this)
			{
				currentMenu.Close(useAnimation);
			}
			currentMenu = this;
		}
		open = true;
		// Remove then Add moves an already open screen to the top instead of listing it twice.
		openScreens.Remove(this);
		openScreens.Add(this);
		activeScreen = this;
		gameObject.SetActive(true);
	}

	public virtual void Close(bool useAnimation = true)
	{
		open = false;
		openScreens.Remove(this);
		if (currentMenu == this)
		{
			currentMenu = null;
		}
		activeScreen = openScreens.Count > 0 ? openScreens[openScreens.Count - 1] : null;
		gameObject.SetActive(false);
	}

	public virtual void Back()
	{
		Close(true);
	}
}
