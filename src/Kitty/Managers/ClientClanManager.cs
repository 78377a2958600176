using gs.clan;

namespace Kitty.Managers
{
    /// <summary>
    /// The player's clan state, as the game server has it.
    /// </summary>
    public static class ClientClanManager
    {
        public static bool ClanFeatureUnlocked
        {
            get { return GameServer.ClanFeatureUnlocked; }
        }

        public static Clan PlayerClan
        {
            get { return GameServer.PlayerClan; }
        }
    }
}
