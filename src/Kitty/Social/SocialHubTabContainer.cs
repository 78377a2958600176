using UnityEngine;

namespace Kitty.Social
{
    public class SocialHubTabContainer : MonoBehaviour
    {
        private int selectedTab = -1;

        public int SelectedTab
        {
            get { return selectedTab; }
        }

        /// <summary>
        /// No tab is selected after a reset.
        /// </summary>
        public void Reset()
        {
            selectedTab = -1;
        }

        /// <summary>
        /// Selecting the tab already selected is skipped unless forced.
        /// </summary>
        public void SelectTab(int index, bool force)
        {
            if (force || index != selectedTab)
            {
                selectedTab = index;
            }
        }
    }
}
