// Stand-in for Unity Ads (UnityEngine.Advertisements): every ad shown is watched to the end.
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
            Debug.Log("Unity Ads shown: " + placementId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}
