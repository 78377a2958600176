/*
 * An immutable contact: an id and a name, set once in the constructor and read through properties.
 */
namespace Kitty.Social.Contacts
{
    public class Contact
    {
        private readonly string id;
        private readonly string name;

        public Contact(string id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public string Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }
    }
}
