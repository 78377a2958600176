/*
 * Keys for SocialNotificationCenter's counts; the inbox render sets SocialHub.
 */
namespace Kitty.Social
{
    public enum SocialNotificationType
    {
        SocialHub,
        ClanHub
    }
}
