/*
 * Sends analytics events for the social connect flow through Unity Analytics' CustomEvent, each
 * carrying a single "source" parameter set to the caller's string.
 */
using System.Collections.Generic;

namespace Kitty.Analytics
{
    public static class SocialConnectUtils
    {
        public static void TrackConnectStart(string source)
        {
            Track("social_connect_start", source);
        }

        public static void TrackFBConnect(string source)
        {
            Track("social_fb_connect", source);
        }

        private static void Track(string eventName, string source)
        {
            UnityEngine.Analytics.Analytics.CustomEvent(eventName, new Dictionary<string, object> { { "source", source } });
        }
    }
}
