// Stand-in for Firebase Analytics (Firebase.Analytics): the events the game logs are not sent.

namespace Firebase.Analytics
{
    public class Parameter
    {
        public readonly string Name;
        public readonly object Value;
        public Parameter(string name, string value) { Name = name; Value = value; }
        public Parameter(string name, long value) { Name = name; Value = value; }
        public Parameter(string name, double value) { Name = name; Value = value; }
    }

    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name) => LogEvent(name, new Parameter[0]);
        public static void LogEvent(string name, string parameterName, string parameterValue) => LogEvent(name, new Parameter(parameterName, parameterValue));
        public static void LogEvent(string name, string parameterName, long parameterValue) => LogEvent(name, new Parameter(parameterName, parameterValue));
        public static void LogEvent(string name, string parameterName, double parameterValue) => LogEvent(name, new Parameter(parameterName, parameterValue));
        /// <summary>
        /// Empty here, so every overload ends in this call and records nothing, while Firebase
        /// Analytics logs the event.
        /// </summary>
        public static void LogEvent(string name, params Parameter[] parameters) { }
    }
}
