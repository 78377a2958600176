/*
 * Drives the hub's clan view: InitContent keeps the hub, hides every view and marks the clan tab.
 * UpdateContent shows whatever clan GetClan returns, which a subclass can override, and
 * DisposeContent hides it. Both need InitContent first, or hub is null.
 */
using gs.clan;
using Kitty.Managers;

namespace Kitty.Social
{
    /// <summary>
    /// The clan view: the player's own clan.
    /// </summary>
    public class ClanContentController : ISocialContentController
    {
        protected SocialHubVH hub;

        public void InitContent(SocialHubVH hub)
        {
            this.hub = hub;
            hub.HideAllContent();
            hub.SetClanTabActive(true);
        }

        public void UpdateContent()
        {
            hub.ClanVH.Show(GetClan());
        }

        public void DisposeContent()
        {
            hub.ClanVH.Hide();
        }

        public void Update()
        {
        }

        protected virtual Clan GetClan()
        {
            return ClientClanManager.PlayerClan;
        }
    }
}
