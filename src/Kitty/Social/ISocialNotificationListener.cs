/*
 * Callback that SocialNotificationCenter calls with a type's new notification count.
 */
namespace Kitty.Social
{
    public interface ISocialNotificationListener
    {
        void OnNotificationUpdate(SocialNotificationType type, int value);
    }
}
