/*
 * Static entry points for native calls, rating prompts, dialogs, messages and redirects to a store
 * page or web page; every method body is empty, so each call returns at once with no effect.
 */
using UnityEngine;
using System;

public class AndroidNative
{

    public static void CallStatic(String methodName, params object[] args)
    {
    }

    public static void showRateUsPopUP(string title, string message, string rate, string remind, string declined)
    {
    }


    public static void showDialog(string title, string message, string yes, string no)
    {
    }

    public static void showMessage(string title, string message, string ok)

    {
    }

    public static void RedirectToAppStoreRatingPage(string appLink)
    {
    }

    public static void RedirectToWebPage(string urlString)
    {
    }

}
