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
    }
}
