/*
 * Runs the hub's social view by turning the inbox into rows in the hub's long list. InitContent
 * must come first; it binds the hub, shows the social tab and long list, and shows the Facebook
 * widget only while not logged in. UpdateContent disposes any earlier render, then starts an
 * InboxRenderTask. On completion each row is added to the list and the list is repositioned; on
 * error the message is logged. The task also pushes the message count to SocialNotificationCenter,
 * which is how the world inbox button's badge follows the inbox.
 */
using System;
using System.Collections.Generic;
using Core.AssetManager;
using Core.AsyncTasks;
using Facebook.Unity;
using Kitty.GameStates.World.UI.Social.Inbox;
using UnityEngine;

namespace Kitty.Social
{
    /// <summary>
    /// The social view: the player's inbox in the hub's long list.
    /// </summary>
    public class SocialContentController : ISocialContentController
    {
        private static readonly gs.log.Logger logger = gs.LoggerFactory.GetLogger<SocialContentController>();

        private SocialHubVH hub;

        private InboxRenderTask renderTask;

        public void InitContent(SocialHubVH hub)
        {
            this.hub = hub;
            hub.HideAllContent();
            hub.SetSocialTabActive(true);
            hub.SetActiveList(hub.LongList);
            hub.SetFacebookWidgetActive(!FB.IsLoggedIn);
        }

        public void UpdateContent()
        {
            // Disposing the old task first destroys its rows, so repeated updates don't leave
            // duplicate rows in the list.
            DisposeContent();
            renderTask = new InboxRenderTask();
            // Handlers go on before StartTask because the task completes or errors inside
            // StartTask itself.
            renderTask.TaskCompleted += OnRenderComplete;
            renderTask.TaskError += OnRenderError;
            renderTask.StartTask();
        }

        public void DisposeContent()
        {
            if (renderTask != null)
            {
                renderTask.TaskCompleted -= OnRenderComplete;
                renderTask.TaskError -= OnRenderError;
                renderTask.Dispose();
                renderTask = null;
            }
        }

        public void Update()
        {
        }

        private void OnRenderComplete(IAsyncTask task)
        {
            // The rows were made inactive, so each is activated only after it joins the list;
            // RepositionList then lays out the full set.
            foreach (InboxMessageUIController controller in renderTask.Controllers)
            {
                hub.AddToList(controller.transform, hub.LongList, false);
                controller.gameObject.SetActive(true);
            }

            hub.RepositionList(hub.LongList);
        }

        private void OnRenderError(IAsyncTask task)
        {
            // ErrorResult holds the exception caught from GameServer.GetInbox, since Error stores
            // it before TaskError fires.
            logger.Error(task.ErrorResult.Message);
        }

        /// <summary>
        /// Reads the inbox from the server and makes one inactive row per message; the rows are
        /// the task's until Dispose destroys them.
        /// </summary>
        public class InboxRenderTask : AsyncTask, IDisposable
        {
            /// <summary>
            /// Starts empty, so Dispose on a task that failed or never ran destroys nothing.
            /// </summary>
            private InboxMessageUIController[] controllers = new InboxMessageUIController[0];

            public InboxMessageUIController[] Controllers
            {
                get { return controllers; }
            }

            public override void StartTask()
            {
                List<InboxMessage> messages;
                try
                {
                    messages = GameServer.GetInbox();
                }
                catch (Exception e)
                {
                    // On a server failure the task ends with Error, keeps its empty rows and
                    // leaves the SocialHub count unchanged.
                    Error(e);
                    return;
                }

                InboxMessageUIController[] rows = new InboxMessageUIController[messages.Count];
                for (int i = 0; i < rows.Length; i++)
                {
                    GameObject row = AssetManager.Instance.Instantiate<GameObject>(InboxMessageUIController.ASSET_ID);
                    row.SetActive(false);
                    rows[i] = row.GetComponent<InboxMessageUIController>();
                    rows[i].Init(messages[i]);
                }

                // For example, three messages give three rows and a SocialHub count of 3, which
                // listeners such as the inbox button receive before Complete fires.
                controllers = rows;
                SocialNotificationCenter.Instance.SetCount(SocialNotificationType.SocialHub, rows.Length);
                Complete();
            }

            public void Dispose()
            {
                foreach (InboxMessageUIController controller in controllers)
                {
                    UnityEngine.Object.Destroy(controller.gameObject);
                }
            }
        }
    }
}
