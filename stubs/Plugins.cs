// Stand-ins for the ad, share and analytics plug-ins, which are services that cannot be had here:
// they keep the state the calls imply and print what would have been shown or sent.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class UM_AdManager
{
    private static int bannerCount;

    public static bool IsInited { get; private set; }

    public static void Init()
    {
        IsInited = true;
        Console.WriteLine("[ads] ready");
    }

    public static int CreateAdBanner(TextAnchor anchor)
    {
        Console.WriteLine($"[ads] banner {++bannerCount} made at {anchor}");
        return bannerCount;
    }

    public static void ShowBanner(int id) => Console.WriteLine($"[ads] banner {id} shown");

    public static void StartInterstitialAd() => Console.WriteLine("[ads] interstitial shown");
}

public static class UM_ShareUtility
{
    public static void FacebookShare(string text) => Console.WriteLine("[share] Facebook: " + text);
}

public static class GoogleAnalytics
{
    public static readonly HitClient Client = new HitClient();
    private static bool tracking;

    public static void StartTracking()
    {
        if (!tracking) Console.WriteLine("[analytics] tracking started");
        tracking = true;
    }

    // Hits wait in a queue until Send.
    public class HitClient
    {
        private readonly List<string> queue = new List<string>();

        public void SendScreenHit(string screen) => queue.Add("screen " + screen);

        public void SendEventHit(string category, string action, string label, int value, bool nonInteraction) =>
            queue.Add($"event {category}:{action}");

        public void Send()
        {
            queue.ForEach(hit => Console.WriteLine("[analytics] sent " + hit));
            queue.Clear();
        }
    }
}
