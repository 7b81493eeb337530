// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: no ads are shown; a shown ad ends with Host.AdResult.
using System;
using UnityStandIn;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
            Debug.Log("Advertisement.Initialize " + gameId);
        }

        public static bool IsReady() => initialized;
        public static void Show() => Show("video", null);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Advertisement.Show " + placementId + " " + Host.AdResult);
            showOptions?.resultCallback?.Invoke(Host.AdResult);
        }
    }
}
