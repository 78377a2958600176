// Stand-in for the game's server, which can't be had here: the player's inbox and clan, kept in memory.
using System;
using System.Collections.Generic;
using gs.clan;
using Kitty.GameStates.World.UI.Social.Inbox;

public static class GameServer
{
    public static List<InboxMessage> Inbox = new List<InboxMessage>();

    public static Clan PlayerClan;

    public static bool ClanFeatureUnlocked;

    public static bool Online = true;

    /// <summary>
    /// A copy of the inbox; throws when the server is not online.
    /// </summary>
    public static List<InboxMessage> GetInbox()
    {
        if (!Online)
        {
            throw new InvalidOperationException("The game server could not be reached.");
        }
        return new List<InboxMessage>(Inbox);
    }

    public static void DeleteInboxMessage(string id)
    {
        Inbox.RemoveAll(message => message.Id == id);
    }
}
