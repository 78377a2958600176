/*
 * Inbox window that fills itself from an asynchronous render task started each time the menu is
 * shown. When the task completes, its message controllers are parented into the layout and hooked
 * for action clicks, and the empty label is shown only when there are none. When the task fails, a
 * popup shows its error message. Clicking a message's action deletes that message, removes its row
 * and lowers the inbox button's badge by one. Hiding unsubscribes from the task and disposes it.
 */
using gs;
using Kitty.Analytics;
using Kitty.GameStates.World;
using Kitty.GameStates.World.UI.Social.Inbox;
using Kitty.Managers;
using Kitty.UI;
using Kitty.Utils;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Kitty.Social
{
    /// <summary>
    /// The inbox window shown on standalone (wide screen) clients.
    /// </summary>
    public class StandaloneInboxMenu : BaseMenu
    {
        /// <summary>
        /// Asset id of the inbox menu.
        /// </summary>
        public const string ASSET_ID = "TempInboxMenu";

        [SerializeField]
        private TextMeshPro noMessagesLabel;

        [SerializeField]
        private UIScrollView messageScrollView;

        [SerializeField]
        private UILayout messageUILayout;

        // Private 
        private SocialContentController.InboxRenderTask currentInboxRenderTask;

        private static readonly gs.log.Logger logger = gs.LoggerFactory.GetLogger<StandaloneInboxMenu>();

        #region BaseMenu Implementation
        protected override void OnShowMenu()
        {
            base.OnShowMenu();

            currentInboxRenderTask = new SocialContentController.InboxRenderTask();
            currentInboxRenderTask.TaskCompleted += OnInboxRenderTaskComplete;
            currentInboxRenderTask.TaskError += OnInboxRenderTaskError;
            currentInboxRenderTask.StartTask();
        }

        private void OnInboxRenderTaskComplete(Core.AsyncTasks.IAsyncTask task)
        {
            // The check against the current task makes a callback from a task replaced by a later
            // show, or cleared on hide, do nothing.
            if (currentInboxRenderTask == task)
            {
                foreach (InboxMessageUIController controller in currentInboxRenderTask.Controllers)
                {
                    // Register for message action callbacks
                    controller.ActionClicked += OnInboxMessageActionClicked;
                    // Rows are activated before being parented into the layout, so the Reposition
                    // below includes them.
                    controller.gameObject.SetActive(true);

                    // Layout the message containers
                    controller.transform.SetParent(messageUILayout.transform, false);
                }

                messageUILayout.Reposition();

                // only show the no messages label if there are no messages to render
                noMessagesLabel.gameObject.SetActive(currentInboxRenderTask.Controllers.Length == 0);
            }
        }

        private void OnInboxRenderTaskError(Core.AsyncTasks.IAsyncTask task)
        {
            if (currentInboxRenderTask == task)
            {
                // The task's error message becomes both the popup body and the log entry.
                string bodyText = currentInboxRenderTask.ErrorResult.Message;

                logger.Error(currentInboxRenderTask.ErrorResult.Message);

                PopupManager.Queue.Push("generic",
                    null,
                    null,
                    new Core.PropertyContainer(
                        "numButtons", 1,
                        "titleText", LocalizationUtils.Get("oh-no"),
                        "bodyText", bodyText,
                        "button1Text", LocalizationUtils.Get("ok")));
            }
        }

        private void OnInboxMessageActionClicked(object sender, EventArgs e)
        {
            InboxMessageUIController messageController = (InboxMessageUIController)sender;

            // The delete request is started without waiting for its result, and the row is
            // destroyed at once.
            messageController.Message.CreateDeleteRequest().StartTask();
            Destroy(messageController.gameObject);
            // Flags the layout for repositioning instead of calling Reposition here.
            messageUILayout.repositionNow = true;

            // Decrement the external number of messages on the notification
            StandaloneInboxButton inboxButton = WorldUI.Instance.SocialRegion.StandaloneInboxButton;
            // Lowers the badge by one from its current count, for example 5 becomes 4.
            inboxButton.SetNotificationBadgeCount(inboxButton.CurrentCount - 1);
        }

        protected override void OnHideComplete()
        {
            base.OnHideComplete();

            // The task is null when the menu hides without having been shown, or after an earlier
            // hide has already released it.
            if (currentInboxRenderTask != null)
            {
                currentInboxRenderTask.TaskCompleted -= OnInboxRenderTaskComplete;
                currentInboxRenderTask.TaskError -= OnInboxRenderTaskError;
                currentInboxRenderTask.Dispose();
                currentInboxRenderTask = null;
            }
        }
        #endregion
    }
}
