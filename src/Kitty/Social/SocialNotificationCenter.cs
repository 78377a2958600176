/*
 * One shared center keeps a count and a list of listeners for each notification type. SetCount
 * stores the count and then calls every listener of that type with it. Register adds a listener
 * once and can replay the stored count immediately. Counts and listener lists are made on demand,
 * so a type never set reads as 0 and starts with no listeners.
 */
using System.Collections.Generic;

namespace Kitty.Social
{
    /// <summary>
    /// Keeps the current count of each notification type and tells that type's listeners when it
    /// changes.
    /// </summary>
    public class SocialNotificationCenter
    {
        private static readonly SocialNotificationCenter instance = new SocialNotificationCenter();

        private readonly Dictionary<SocialNotificationType, int> counts = new Dictionary<SocialNotificationType, int>();

        private readonly Dictionary<SocialNotificationType, List<ISocialNotificationListener>> listeners = new Dictionary<SocialNotificationType, List<ISocialNotificationListener>>();

        public static SocialNotificationCenter Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// With notifyNow the listener gets the current count at once.
        /// </summary>
        public void Register(SocialNotificationType type, ISocialNotificationListener listener, bool notifyNow)
        {
            List<ISocialNotificationListener> typeListeners = Listeners(type);
            // A second registration is ignored, so a listener is called only once per change.
            if (!typeListeners.Contains(listener))
            {
                typeListeners.Add(listener);
            }

            if (notifyNow)
            {
                int count;
                // TryGetValue leaves count at 0 for a type never set, so a new listener sees 0.
                counts.TryGetValue(type, out count);
                listener.OnNotificationUpdate(type, count);
            }
        }

        public void Deregister(SocialNotificationType type, ISocialNotificationListener listener)
        {
            // Removing a listener that was never registered does nothing.
            Listeners(type).Remove(listener);
        }

        public void SetCount(SocialNotificationType type, int count)
        {
            // Listeners are called on every SetCount, even when the count is unchanged.
            counts[type] = count;
            // Iterating a copy lets a listener Register or Deregister during its callback without
            // breaking the loop.
            foreach (ISocialNotificationListener listener in new List<ISocialNotificationListener>(Listeners(type)))
            {
                listener.OnNotificationUpdate(type, count);
            }
        }

        private List<ISocialNotificationListener> Listeners(SocialNotificationType type)
        {
            List<ISocialNotificationListener> typeListeners;
            if (!listeners.TryGetValue(type, out typeListeners))
            {
                typeListeners = new List<ISocialNotificationListener>();
                listeners[type] = typeListeners;
            }

            return typeListeners;
        }
    }
}
