/*
 * Drives StandaloneInboxMenu against the in-memory GameServer inbox. The tests check the rows
 * printed by Host.Draw, the empty-inbox label, the popup shown when the server is offline, and
 * that a row's action deletes its message, restacks the rows and lowers the inbox button's badge.
 * Each test gets a fresh menu after TestWorld.Reset restores the shared state; Dispose hides and
 * destroys that menu, then runs a frame so the destroy takes effect.
 */
using System;
using System.Linq;
using Core.AssetManager;
using Kitty.GameStates.World;
using Kitty.GameStates.World.UI.Social.Inbox;
using Kitty.Social;
using Kitty.UI.Popup;
using TMPro;
using UnityEngine;
using Xunit;

namespace Kitty.Tests
{
    public class InboxMenuTests : IDisposable
    {
        private readonly StandaloneInboxMenu menu;
        private readonly Transform layout;

        public InboxMenuTests()
        {
            TestWorld.Reset();
            // The menu comes from AssetManager by its ASSET_ID, and the message rows are expected
            // under its messageUILayout child.
            menu = AssetManager.Instance.Instantiate<GameObject>(StandaloneInboxMenu.ASSET_ID).GetComponent<StandaloneInboxMenu>();
            layout = menu.transform.Find("messageUILayout");
        }

        public void Dispose()
        {
            menu.Hide();
            UnityEngine.Object.Destroy(menu.gameObject);
            // The destroy stays queued until this frame runs, and until then the old menu is still
            // found in Host.Objects.
            Host.RunFrame();
        }

        private static void AddMessages(int count)
        {
            for (int i = 1; i <= count; i++)
            {
                // Ids and texts follow the loop counter from 1: count 3 adds m1/Message 1,
                // m2/Message 2 and m3/Message 3, in that order.
                GameServer.Inbox.Add(new InboxMessage("m" + i, "Message " + i));
            }
        }

        private bool NoMessagesLabelShown()
        {
            return menu.transform.Find("noMessagesLabel").gameObject.activeSelf;
        }

        [Fact]
        public void ShowListsTheMessagesOrTheNoMessagesLabel()
        {
            AddMessages(3);
            menu.Show();

            // Host.Draw indents two spaces per level and prints a TextMeshPro's text after the
            // name, so each row is an InboxMessage object whose messageLabel child holds the text.
            Assert.Equal("messageUILayout\n  InboxMessage\n    messageLabel: Message 1\n  InboxMessage\n    messageLabel: Message 2\n  InboxMessage\n    messageLabel: Message 3\n", Host.Draw(layout));
            Assert.False(NoMessagesLabelShown());

            menu.Hide();
            GameServer.Inbox.Clear();
            menu.Show();
            Assert.True(NoMessagesLabelShown());
        }

        [Fact]
        public void AnUnreachableServerShowsItsMessageInThePopup()
        {
            // GetInbox throws InvalidOperationException while Online is false, and the popup is
            // expected to show that exception's message as its body.
            GameServer.Online = false;

            menu.Show();

            GameObject popup = GameObject.Find("generic");
            Assert.Equal("generic\n  titleLabel: Oh no!\n  bodyLabel: The game server could not be reached.\n  button1Label: OK\n", Host.Draw(popup.transform));
            // Clicks the popup's first button, the same way PopupTests closes a popup.
            popup.GetComponent<BasePopup>().OnButton1Clicked();
        }

        [Fact]
        public void ARowsActionDeletesItsMessageAndLowersTheBadge()
        {
            AddMessages(3);
            menu.Show();
            StandaloneInboxButton button = WorldUI.Instance.SocialRegion.StandaloneInboxButton;
            Assert.Equal(3, button.CurrentCount);

            // Row 0 holds m1. The frame applies the row's queued destroy, which detaches it, so
            // childCount is read only after the frame.
            layout.GetChild(0).GetComponent<InboxMessageUIController>().OnActionClicked();
            Host.RunFrame();

            Assert.Equal(new[] { "m2", "m3" }, GameServer.Inbox.Select(m => m.Id));
            Assert.Equal(2, layout.childCount);
            // The two remaining rows are expected to be restacked 100 units apart, starting at 0:
            // y is 0 and then -100.
            Assert.Equal(new[] { 0f, -100f }, new[] { layout.GetChild(0).localPosition.y, layout.GetChild(1).localPosition.y });
            Assert.Equal(2, button.CurrentCount);
            // The badge text is read from the button's badgeLabel child and must match
            // CurrentCount.
            Assert.Equal("2", TestWorld.Part<TextMeshPro>(button, "badgeLabel").text);
        }

        [Fact]
        public void HideDestroysTheRowsAndShowRendersThemAfresh()
        {
            AddMessages(2);
            menu.Show();

            menu.Hide();
            // The frame applies the queued destroys of the rows and detaches them, so the layout
            // has no children left.
            Host.RunFrame();
            Assert.Equal(0, layout.childCount);

            menu.Show();
            // The second Show must list both messages again, with no rows left over from the first
            // one.
            Assert.Equal("messageUILayout\n  InboxMessage\n    messageLabel: Message 1\n  InboxMessage\n    messageLabel: Message 2\n", Host.Draw(layout));
        }
    }
}
