/*
 * Records which tab index is selected, with -1 meaning none. SelectTab stores the index as given,
 * without checking it, and takes no action on force.
 */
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

        public void SelectTab(int index, bool force)
        {
            selectedTab = index;
        }
    }
}
