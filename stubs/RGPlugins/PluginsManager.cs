// Stand-in for the publisher's analytics and push plugin (RGPlugins): it records what it is sent
// (initialisations, analytics events and scheduled local pushes) instead of sending it; a phone's
// notification service is not here, so a scheduled push is only kept.
using System.Collections.Generic;

namespace RGPlugins
{
    public static class RGPluginsManager
    {
        public static bool Initialized { get; private set; }
        public static void Initialize() => Initialized = true;
    }

    public static class PluginsManager
    {
        /// <summary>Everything the game sent, in order: "init:..." entries, then each event's strings.</summary>
        public static readonly List<string[]> Sent = new List<string[]>();

        public static void InitializeRGAnalytics() => Sent.Add(new[] { "init:analytics" });
        public static void InitializeRGPricingTool() => Sent.Add(new[] { "init:pricing" });
        public static void RegisterRGPushNotification() => Sent.Add(new[] { "init:push" });
        public static void SendAnalyticsEvent(string category, string action) => Sent.Add(new[] { category, action });
        public static void SendAnalyticsEvent(string category, string action, string label, string value, string extra) =>
            Sent.Add(new[] { category, action, label, value, extra });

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
