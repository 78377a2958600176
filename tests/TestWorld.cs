using Facebook.Unity;
using Kitty.Social;
using UnityEngine;
using Xunit;

// The tests share static state, so none run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Kitty.Tests
{
    /// <summary>
    /// Puts the shared static state (server stand-in, sign-in, analytics, badge counts) back to a
    /// known start, and lets pending destroys take effect.
    /// </summary>
    public static class TestWorld
    {
        public static void Reset()
        {
            GameServer.Online = true;
            GameServer.Inbox.Clear();
            GameServer.PlayerClan = null;
            GameServer.ClanFeatureUnlocked = false;
            FB.LogOut();
            UnityEngine.Analytics.Analytics.Events.Clear();
            SocialNotificationCenter.Instance.SetCount(SocialNotificationType.SocialHub, 0);
            SocialNotificationCenter.Instance.SetCount(SocialNotificationType.ClanHub, 0);
            Host.RunFrame();
        }

        public static T Part<T>(Component owner, string name) where T : class
        {
            return owner.transform.Find(name).GetComponent<T>();
        }
    }
}
