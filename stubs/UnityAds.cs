// Stand-in for Unity Ads (UnityEngine.Advertisements). There is no ad network here, so every ad
// that is asked for fails to show, and the caller hears so.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("(ad " + placementId + ": no ad network, failed)");
            options.resultCallback(ShowResult.Failed);
        }
    }
}
