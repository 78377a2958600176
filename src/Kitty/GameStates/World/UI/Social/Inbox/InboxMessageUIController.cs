/*
 * Binds one inbox row to its message: Init stores the message and copies its text into the
 * serialized label, so it must run before Message is read. OnActionClicked raises ActionClicked
 * with the row as sender, so the owner can read that row's Message.
 */
using System;
using TMPro;
using UnityEngine;

namespace Kitty.GameStates.World.UI.Social.Inbox
{
    /// <summary>
    /// One inbox row: the message's text and its action button.
    /// </summary>
    public class InboxMessageUIController : MonoBehaviour
    {
        public const string ASSET_ID = "InboxMessage";

        [SerializeField]
        private TextMeshPro messageLabel;

        private InboxMessage message;

        public event EventHandler ActionClicked;

        public InboxMessage Message
        {
            get { return message; }
        }

        public void Init(InboxMessage message)
        {
            this.message = message;
            messageLabel.text = message.Text;
        }

        public void OnActionClicked()
        {
            if (ActionClicked != null)
            {
                ActionClicked(this, EventArgs.Empty);
            }
        }
    }
}
