using TMPro;
using UnityEngine;

namespace Kitty.Social
{
    /// <summary>
    /// The world screen's inbox button, with a badge of the inbox's message count.
    /// </summary>
    public class StandaloneInboxButton : MonoBehaviour, ISocialNotificationListener
    {
        [SerializeField]
        private TextMeshPro badgeLabel;

        private int currentCount;

        public int CurrentCount
        {
            get { return currentCount; }
        }

        private void Awake()
        {
            SocialNotificationCenter.Instance.Register(SocialNotificationType.SocialHub, this, true);
        }

        /// <summary>
        /// The badge shows the number while it is above 0.
        /// </summary>
        public void SetNotificationBadgeCount(int count)
        {
            currentCount = count;
            badgeLabel.text = count.ToString();
            badgeLabel.gameObject.SetActive(count > 0);
        }

        public void OnNotificationUpdate(SocialNotificationType type, int value)
        {
            SetNotificationBadgeCount(value);
        }
    }
}
