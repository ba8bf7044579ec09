// Replacement for the studio's utility class. The links are the store and developer pages the
// main menu already opens; the analytics service is a plain stand-in that only says it started.
using System;
using UnityEngine;

public static class AGameUtils
{
    public const string MORE_APPS_URL = "https://play.google.com/store/apps/developer?id=Sample+Studio";
    const string StorePage = "https://play.google.com/store/apps/details?id=com.example.zombieattack";

    public static void rateUsLink() => Application.OpenURL(StorePage);

    public static void SendFeedbackMail() => Application.OpenURL("mailto:?subject=" + Uri.EscapeDataString("Zombies Bus Attack feedback"));

    public static void initAnalytics() => Console.WriteLine("analytics: started");
}
