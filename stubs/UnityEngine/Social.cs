// Stand-in for the game engine (UnityEngine): the social platform (sign-in, scores) and analytics.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get; internal set; } = new LocalUser();
        public static ISocialPlatform Active { get; set; }
    }

    // Sign-in always succeeds.
    sealed class LocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        int rank { get; }
        string formattedValue { get; }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Only logs and returns nothing, unlike Unity Analytics, which sends the event and returns
        /// a result.
        /// </summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Debug.Log("Analytics " + customEventName + ": " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
    }
}
