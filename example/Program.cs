// Does the host's part that Unity plays in the game: seeds the server stand-in, opens the social hub
// and the inbox window as the game's code does, runs frames and prints what each screen shows.
using System;
using Core.AssetManager;
using gs.clan;
using Kitty.GameStates.World;
using Kitty.GameStates.World.UI.Social.Inbox;
using Kitty.Social;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Seeds GameServer with three inbox messages for the social view and the inbox window to
        // list.
        GameServer.Inbox.Add(new InboxMessage("m1", "Welcome to the neighbourhood!"));
        GameServer.Inbox.Add(new InboxMessage("m2", "Your friend sent you a gift."));
        GameServer.Inbox.Add(new InboxMessage("m3", "Clan war starts tomorrow."));
        // The clan view gets this clan through ClientClanManager.PlayerClan, so its name is what
        // the clan screen shows.
        GameServer.PlayerClan = new Clan("c1", "Whiskers");
        GameServer.ClanFeatureUnlocked = true;

        GameObject root = new GameObject("UIRoot");
        SocialHubVH hub = SocialHubVH.CreateSocialHub(root.transform);
        // Opens the hub in its social view; the hide callback and the visit callback only print.
        hub.Show(SocialHubVH.SocialHubStates.Social, 0, null, () => Console.WriteLine("(hub hidden)"), id => Console.WriteLine("visit " + id));
        Host.RunFrame();
        Print("Social hub, social view", root.transform);

        hub.OnGoToClansClicked();
        Host.RunFrame();
        Print("Social hub, clan view", root.transform);

        // Escape is the key that InputManager.Update turns into BackButtonPressed.
        Host.PressKey(KeyCode.Escape);
        Host.RunFrame();
        Print("After Escape", root.transform);

        // Passing false to SetParent keeps the window's local position, rotation and scale under
        // the root rather than its world placement.
        StandaloneInboxMenu menu = AssetManager.Instance.Instantiate<GameObject>(StandaloneInboxMenu.ASSET_ID).GetComponent<StandaloneInboxMenu>();
        menu.transform.SetParent(root.transform, false);
        menu.Show();
        Host.RunFrame();
        Print("Inbox window", menu.transform);

        // OnActionClicked on the row at index 0 of messageUILayout raises that row's
        // ActionClicked, as a tap on its button would.
        Transform rows = menu.transform.Find("messageUILayout");
        rows.GetChild(0).GetComponent<InboxMessageUIController>().OnActionClicked();
        Host.RunFrame();
        Print("Inbox window, first message deleted", menu.transform);
        // Reading WorldUI.Instance loads the world interface on first use; its inbox button
        // registers for SocialHub in Awake and gets the stored count at once.
        Console.WriteLine("World inbox button count: " + WorldUI.Instance.SocialRegion.StandaloneInboxButton.CurrentCount);
    }

    /// <summary>
    /// Writes a title line, then whatever Host.Draw renders for the screen's transform.
    /// </summary>
    private static void Print(string title, Transform screen)
    {
        Console.WriteLine("== " + title + " ==");
        Console.Write(Host.Draw(screen));
    }
}
