// Stand-in for the phone plug-in NativePopups (native message box), written from this project's calls.
using System;

public static class NativePopups
{
	public static void ShowMessagePopup(string title, string message)
	{
		Console.WriteLine("NativePopup " + title + ": " + message);
	}
}
