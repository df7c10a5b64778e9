// Stand-ins for the mobile plugin suite: the shared-instance holder, the leaderboard service, the
// Google Play connection, the interstitial and banner ads, and the in-app store. There is no store,
// ad network or sign-in here. The store answers unpaid: every purchase fails and a restore finds
// nothing, unless a test's own call fills paidProducts or ownedProducts.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class SA_Singleton<T> where T : class, new()
{
    static T shared;

    public static T Instance
    {
        get
        {
            if (shared == null) shared = new T();
            return shared;
        }
    }

    public static T instance
    {
        get { return Instance; }
    }
}

public class UM_GameServiceManager
{
    Dictionary<string, long> bestScores = new Dictionary<string, long>();

    public void Connect()
    {
        Debug.Log("(leaderboard service connected)");
    }

    // Keeps the best score of each board.
    public void SubmitScore(string leaderboardId, long score)
    {
        if (!bestScores.ContainsKey(leaderboardId) || bestScores[leaderboardId] < score) bestScores[leaderboardId] = score;
    }

    public void ShowLeaderBoardsUI()
    {
        if (bestScores.Count == 0) Debug.Log("(leaderboards: no scores yet)");
        foreach (KeyValuePair<string, long> board in bestScores) Debug.Log("(leaderboard " + board.Key + ": " + board.Value + ")");
    }
}

public class GooglePlayConnection
{
    public void Connect()
    {
        Debug.Log("(Google Play connected)");
    }
}

public static class GoogleMobileAd
{
    static bool interstitialLoaded;

    public static void Init()
    {
        Debug.Log("(ads started)");
    }

    public static void LoadInterstitialAd()
    {
        interstitialLoaded = true;
    }

    public static void ShowInterstitialAd()
    {
        if (!interstitialLoaded) return;
        interstitialLoaded = false;
        Debug.Log("(interstitial ad shown)");
    }
}

public class GoogleMobileAdBanner
{
}

public class UM_InAppPurchaseManager
{
    public List<string> paidProducts = new List<string>();
    public List<string> ownedProducts = new List<string>();
    public Action<string, bool> OnPurchaseFinished;
    public Action<string[]> OnRestoreFinished;

    public void Init()
    {
        Debug.Log("(store connected)");
    }

    // Reports whether the product was paid for.
    public void Purchase(string productId)
    {
        bool paid = paidProducts.Contains(productId);
        Debug.Log("(store: " + productId + (paid ? " paid)" : " not paid, purchase failed)"));
        if (OnPurchaseFinished != null) OnPurchaseFinished(productId, paid);
    }

    // Reports the products the store says are owned.
    public void RestorePurchases()
    {
        Debug.Log("(store: " + ownedProducts.Count + " purchases to restore)");
        if (OnRestoreFinished != null) OnRestoreFinished(ownedProducts.ToArray());
    }
}
