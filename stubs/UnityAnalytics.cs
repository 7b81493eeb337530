// Stand-in for Unity Analytics (UnityEngine.Analytics), an analytics service: an event is only logged.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class AnalyticsEvent
    {
        public static void Custom(string customEventName, IDictionary<string, object> eventData = null) =>
            Debug.Log("AnalyticsEvent " + customEventName + string.Concat((eventData ?? new Dictionary<string, object>()).Select(p => " " + p.Key + "=" + p.Value)));
    }
}
