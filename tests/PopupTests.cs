/*
 * Checks that PopupManager.Queue shows pushed popups one at a time, in push order. The second
 * popup appears only after the first one's button is clicked and a frame runs, the first push's
 * callback receives the click, and no popup is left once both are closed.
 */
using Core;
using Kitty.UI;
using Kitty.UI.Popup;
using UnityEngine;
using Xunit;

namespace Kitty.Tests
{
    public class PopupTests
    {
        [Fact]
        public void PopupsShowOneAtATimeInTheOrderPushed()
        {
            TestWorld.Reset();
            string clicked = null;
            PopupManager.Queue.Push("generic", popup => clicked = "first", null, new PropertyContainer("bodyText", "first"));
            PopupManager.Queue.Push("generic", null, null, new PropertyContainer("bodyText", "second"));

            GameObject shown = GameObject.Find("generic");
            Assert.Contains("bodyLabel: first", Host.Draw(shown.transform));
            shown.GetComponent<BasePopup>().OnButton1Clicked();
            // The frame applies the closed popup's destroy, so the next Find can reach the popup
            // that comes after it.
            Host.RunFrame();

            Assert.Equal("first", clicked);
            shown = GameObject.Find("generic");
            Assert.Contains("bodyLabel: second", Host.Draw(shown.transform));
            shown.GetComponent<BasePopup>().OnButton1Clicked();
            Host.RunFrame();
            Assert.Null(GameObject.Find("generic"));
        }
    }
}
