// Plain stand-in for the GameAnalytics SDK (the analytics service): an event is written to the log.
namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Complete, Fail }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus status, string progression) =>
            UnityEngine.Debug.Log("GameAnalytics: " + status + " " + progression);
    }
}
