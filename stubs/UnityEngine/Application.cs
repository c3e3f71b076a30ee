// Stand-in for UnityEngine's Application, WWW, Debug and inspector attributes (Unity can't be had here):
// the platform is settable, URLs are printed, logs go to stderr.
using System;
using System.Net;

namespace UnityEngine
{
    public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public class WWW
    {
        // Spaces become '+', other reserved characters %XX.
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }

    public static class Debug
    {
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
