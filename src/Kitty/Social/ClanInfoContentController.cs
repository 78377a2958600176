using gs.clan;

namespace Kitty.Social
{
    /// <summary>
    /// The clan info view: the clan handed to the hub as "clan" in its data.
    /// </summary>
    public class ClanInfoContentController : ClanContentController
    {
        protected override Clan GetClan()
        {
            return hub.Data.Get<Clan>("clan");
        }
    }
}
