// Stand-in for the Facebook SDK (Facebook.Unity), a sign-in service that can't be had here: it
// initialises, but nobody is ever logged in, so a login answers cancelled and every graph call or
// app request answers with an error, results the game's code already handles.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET, POST, DELETE }
    public enum OGActionType { SEND, ASKFOR, TURN }

    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
        bool Cancelled { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }
    public interface ILoginResult : IResult { }
    public interface IGraphResult : IResult
    {
        /// <summary>The picture a picture query answers with.</summary>
        Texture2D Texture { get; }
    }
    public interface IAppRequestResult : IResult { }

    class Result : ILoginResult, IGraphResult, IAppRequestResult
    {
        public string Error { get; set; }
        public string RawResult { get; set; }
        public bool Cancelled { get; set; }
        public IDictionary<string, object> ResultDictionary { get; } = new Dictionary<string, object>();
        public Texture2D Texture => null;
    }

    public static class FB
    {
        const string NotLoggedIn = "The user is not logged in to Facebook";
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => false;

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() { }

        /// <summary>The player does not log in: the login answers cancelled.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            callback?.Invoke(new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" });
        }

        public static void LogOut() { }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            callback?.Invoke(new Result { Error = NotLoggedIn, RawResult = "" });
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
        {
            callback?.Invoke(new Result { Error = NotLoggedIn, RawResult = "" });
        }

        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds,
                                      int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback = null)
        {
            callback?.Invoke(new Result { Error = NotLoggedIn, RawResult = "" });
        }
    }
}
