/*
 * Holds one inbox message's id and text, both fixed at construction. CreateDeleteRequest returns a
 * task that, once started, asks GameServer to delete the message by id and then calls Complete
 * inside StartTask itself. TaskCompleted therefore fires before StartTask returns, so handlers
 * must be subscribed before the task is started.
 */
using Core.AsyncTasks;

namespace Kitty.GameStates.World.UI.Social.Inbox
{
    public class InboxMessage
    {
        private readonly string id;
        private readonly string text;

        public InboxMessage(string id, string text)
        {
            this.id = id;
            this.text = text;
        }

        public string Id
        {
            get { return id; }
        }

        public string Text
        {
            get { return text; }
        }

        /// <summary>
        /// A task that deletes this message on the server.
        /// </summary>
        public IAsyncTask CreateDeleteRequest()
        {
            return new DeleteRequest(id);
        }

        private class DeleteRequest : AsyncTask
        {
            private readonly string messageId;

            public DeleteRequest(string messageId)
            {
                this.messageId = messageId;
            }

            public override void StartTask()
            {
                GameServer.DeleteInboxMessage(messageId);
                Complete();
            }
        }
    }
}
