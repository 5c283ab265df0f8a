// Stand-in for the phone's ad and analytics SDKs: a rewarded video always plays to its end and reports
// back; an analytics event is logged.
using System;

namespace PhoneSdk
{
    public static class RewardedVideo
    {
        public static void Show(int id, Action<int> onRewarded) => onRewarded(id);
    }

    public static class Analytics
    {
        public static void Event(string id, string value) => UnityEngine.Debug.Log("analytics " + id + ": " + value);
    }
}
