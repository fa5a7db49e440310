// Stand-in for the publisher's analytics and push plugin (RGPlugins): analytics events go nowhere;
// a phone's notification service is not here, so a scheduled local push is only kept.
using System.Collections.Generic;

namespace RGPlugins
{
    public static class RGPluginsManager
    {
        public static void Initialize() { }
    }

    public static class PluginsManager
    {
        public static void InitializeRGAnalytics() { }
        public static void InitializeRGPricingTool() { }
        public static void RegisterRGPushNotification() { }
        public static void SendAnalyticsEvent(string category, string action) { }
        public static void SendAnalyticsEvent(string category, string action, string label, string value, string extra) { }

        /// <summary>The local pushes waiting to be shown, by id; a push scheduled again under its id replaces it.</summary>
        public static readonly Dictionary<int, LocalPush> ScheduledPushes = new Dictionary<int, LocalPush>();

        public static void ScheduleLocalPush(int id, string title, string message, long delayMilliseconds) =>
            ScheduledPushes[id] = new LocalPush(title, message, delayMilliseconds);
    }

    public class LocalPush
    {
        public readonly string Title, Message;
        public readonly long DelayMilliseconds;
        public LocalPush(string title, string message, long delayMilliseconds)
        {
            Title = title; Message = message; DelayMilliseconds = delayMilliseconds;
        }
    }
}
