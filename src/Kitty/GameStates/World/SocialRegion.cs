/*
 * Holds the inbox button from its serialized field and exposes it read-only, the route callers
 * take through WorldUI.Instance.
 */
using Kitty.Social;
using UnityEngine;

namespace Kitty.GameStates.World
{
    /// <summary>
    /// The world screen's social corner.
    /// </summary>
    public class SocialRegion : MonoBehaviour
    {
        [SerializeField]
        private StandaloneInboxButton standaloneInboxButton;

        public StandaloneInboxButton StandaloneInboxButton
        {
            get { return standaloneInboxButton; }
        }
    }
}
