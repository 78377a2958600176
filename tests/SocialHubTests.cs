/*
 * Exercises a SocialHubVH created under a fresh root. The tests cover the inbox list and its
 * badge, the clan tab gated by GameServer.ClanFeatureUnlocked, closing with Escape or the close
 * button, Facebook connect analytics and the popup for a failed connect, the visit callback, the
 * clan promotion view and the clan badge driven by SocialNotificationCenter. Each test starts from
 * TestWorld.Reset. Dispose disposes the hub, destroys the root and runs a frame so the objects
 * leave Host.Objects before the next test.
 */
using System;
using System.Linq;
using Core;
using Facebook.Unity;
using gs.clan;
using Kitty.GameStates.World.UI.Social.Inbox;
using Kitty.Social;
using Kitty.Social.Contacts;
using Kitty.UI.Popup;
using Kitty.UI.State;
using TMPro;
using UnityEngine;
using Xunit;

namespace Kitty.Tests
{
    public class SocialHubTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own root.
        /// </summary>
        private readonly GameObject root = new GameObject("root");
        private readonly SocialHubVH hub;

        public SocialHubTests()
        {
            TestWorld.Reset();
            // Host.Remove also removes all children, so destroying root in Dispose removes
            // whatever is parented under it.
            hub = SocialHubVH.CreateSocialHub(root.transform);
        }

        public void Dispose()
        {
            hub.Dispose();
            UnityEngine.Object.Destroy(root);
            Host.RunFrame();
        }

        [Fact]
        public void ShowSocialListsTheInboxAndBadgesItsCount()
        {
            GameServer.Inbox.Add(new InboxMessage("m1", "Hello"));
            GameServer.Inbox.Add(new InboxMessage("m2", "Welcome"));

            hub.Show(SocialHubVH.SocialHubStates.Social);

            Assert.Equal(2, hub.LongList.transform.childCount);
            // Each message is drawn as an InboxMessage row whose messageLabel child holds the
            // text, in inbox order.
            Assert.Equal("longList\n  InboxMessage\n    messageLabel: Hello\n  InboxMessage\n    messageLabel: Welcome\n", Host.Draw(hub.LongList.transform));
            // The social badge must be in the Active state, and its label must show the inbox
            // count, 2.
            Assert.Equal("Active", TestWorld.Part<UIStateController>(hub, "socialBadgeSC").CurrentState);
            Assert.Equal("2", TestWorld.Part<TextMeshPro>(hub, "socialBadgeLabel").text);
            // TestWorld.Reset calls FB.LogOut, and with nobody signed in the Facebook connect
            // object is expected to be shown.
            Assert.True(hub.transform.Find("fbConnectGO").gameObject.activeSelf);
        }

        [Fact]
        public void ClanViewsOpenOnlyWhenUnlockedAndShowTheirClan()
        {
            GameServer.PlayerClan = new Clan("c1", "Whiskers");
            hub.Show(SocialHubVH.SocialHubStates.Social);

            // Reset leaves ClanFeatureUnlocked false, so this click must keep the clan view hidden
            // and the list container shown.
            hub.OnGoToClansClicked();
            Assert.False(hub.ClanVH.gameObject.activeSelf);
            Assert.True(hub.transform.Find("longListContainer").gameObject.activeSelf);

            GameServer.ClanFeatureUnlocked = true;
            hub.OnGoToClansClicked();
            Assert.False(hub.transform.Find("longListContainer").gameObject.activeSelf);
            // Once the feature is unlocked, the list container hides and the clan view shows the
            // name of GameServer.PlayerClan.
            Assert.Equal("ClanTabContents\n  nameLabel: Whiskers\n", Host.Draw(hub.ClanVH.transform));

            hub.Hide();
            // A clan passed in a PropertyContainer under the key "clan" is expected to take the
            // place of PlayerClan in the view.
            hub.Show(SocialHubVH.SocialHubStates.ClanInfo, 0, new PropertyContainer("clan", new Clan("c2", "Paws")));
            Assert.Equal("ClanTabContents\n  nameLabel: Paws\n", Host.Draw(hub.ClanVH.transform));
        }

        [Fact]
        public void EscapeAndTheCloseButtonHideTheHubAndCallOnHideOnce()
        {
            int hides = 0;
            hub.Show(SocialHubVH.SocialHubStates.Social, 0, null, () => hides++);
            // PressKey only queues the key; Input reports Escape as down during the next RunFrame,
            // which is when Update runs.
            Host.PressKey(KeyCode.Escape);
            Host.RunFrame();
            Assert.False(hub.gameObject.activeSelf);
            Assert.Equal(1, hides);

            hub.Show(SocialHubVH.SocialHubStates.Social, 0, null, () => hides++);
            // The hub is closed three ways (button, Hide and Escape), yet hides must go only from
            // 1 to 2, so onHide is expected to run once per Show.
            hub.OnCloseClicked();
            hub.Hide();
            Host.PressKey(KeyCode.Escape);
            Host.RunFrame();
            Assert.False(hub.gameObject.activeSelf);
            Assert.Equal(2, hides);
        }

        [Fact]
        public void FacebookConnectIsTrackedAndAnErrorShowsThePopup()
        {
            hub.Show(SocialHubVH.SocialHubStates.Social);

            hub.OnFBConnectClicked();
            // Reset cleared the event list, so these two events, in this order, come from the
            // first click alone, and each must carry source social_hub.
            Assert.Equal(new[] { "social_connect_start", "social_fb_connect" }, UnityEngine.Analytics.Analytics.Events.Select(e => e.Key));
            Assert.All(UnityEngine.Analytics.Analytics.Events, e => Assert.Equal("social_hub", e.Value["source"]));

            // Signs out again and sets up the next login to fail, so the second click goes through
            // the error path.
            FB.LogOut();
            FB.FailNextLogin("denied");
            hub.OnFBConnectClicked();
            GameObject popup = GameObject.Find("generic");
            Assert.Contains("bodyLabel: We couldn't connect to Facebook. Please try again.", Host.Draw(popup.transform));
            // The first click logged two events, so the failed attempt must add exactly one.
            Assert.Equal(3, UnityEngine.Analytics.Analytics.Events.Count);
            popup.GetComponent<BasePopup>().OnButton1Clicked();
        }

        [Fact]
        public void VisitingAPlayerHandsTheIdToOnVisit()
        {
            string visited = null;
            // onVisit is the fifth argument; onHide is passed as null here.
            hub.Show(SocialHubVH.SocialHubStates.Social, 0, null, null, id => visited = id);

            hub.OnVisitPlayerClicked("id");

            Assert.Equal("id", visited);
        }

        [Fact]
        public void ClanPromotionShowsBothNamesAndIsReused()
        {
            hub.Show(SocialHubVH.SocialHubStates.Social);

            hub.OpenClanPromotion(new Contact("p1", "Mittens"), new Clan("c1", "Whiskers"));
            // Only one ClanPromotionUI child is expected afterwards, so the second call must reuse
            // the first view and show the later names.
            hub.OpenClanPromotion(new Contact("p2", "Tom"), new Clan("c2", "Paws"));

            Transform target = hub.transform.Find("clanContentTarget");
            Assert.Equal("clanContentTarget\n  ClanPromotionUI\n    bodyLabel: Tom has been promoted in Paws!\n", Host.Draw(target));
        }

        [Fact]
        public void ClanNotificationsDriveTheClanBadge()
        {
            hub.Show(SocialHubVH.SocialHubStates.Social);

            // The counts live on the shared SocialNotificationCenter singleton, and Reset puts
            // ClanHub back to 0 for other tests.
            SocialNotificationCenter.Instance.SetCount(SocialNotificationType.ClanHub, 3);
            Assert.Equal("Active", TestWorld.Part<UIStateController>(hub, "clanBadgeSC").CurrentState);
            Assert.Equal("3", TestWorld.Part<TextMeshPro>(hub, "clanBadgeLabel").text);

            SocialNotificationCenter.Instance.SetCount(SocialNotificationType.ClanHub, 0);
            Assert.Equal("Inactive", TestWorld.Part<UIStateController>(hub, "clanBadgeSC").CurrentState);

            // After Dispose the hub is expected to stop following the count: setting 5 leaves the
            // label at the 0 written by the last update.
            hub.Dispose();
            SocialNotificationCenter.Instance.SetCount(SocialNotificationType.ClanHub, 5);
            Assert.Equal("0", TestWorld.Part<TextMeshPro>(hub, "clanBadgeLabel").text);
        }
    }
}
