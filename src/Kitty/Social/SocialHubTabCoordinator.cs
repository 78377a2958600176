using UnityEngine;

namespace Kitty.Social
{
    /// <summary>
    /// Shows the top tabs that belong to the hub's current view.
    /// </summary>
    public class SocialHubTabCoordinator : MonoBehaviour
    {
        [SerializeField]
        private SocialHubTabContainer socialTabs;

        [SerializeField]
        private SocialHubTabContainer clanTabs;

        public void Init()
        {
            Dispose();
        }

        /// <summary>
        /// Social uses the social tabs; Clan and ClanInfo share the clan tabs.
        /// </summary>
        public SocialHubTabContainer UpdateTabLayout(SocialHubVH.SocialHubStates state)
        {
            bool social = state == SocialHubVH.SocialHubStates.Social;
            socialTabs.gameObject.SetActive(social);
            clanTabs.gameObject.SetActive(!social);

            return social ? socialTabs : clanTabs;
        }

        public void Dispose()
        {
            socialTabs.gameObject.SetActive(false);
            clanTabs.gameObject.SetActive(false);
        }
    }
}
