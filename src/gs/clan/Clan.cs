/*
 * An immutable clan record: an id and a name, set once in the constructor and exposed read-only.
 */
namespace gs.clan
{
    public class Clan
    {
        private readonly string id;
        private readonly string name;

        public Clan(string id, string name)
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
