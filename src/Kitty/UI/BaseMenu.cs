using UnityEngine;

namespace Kitty.UI
{
    /// <summary>
    /// A menu window: Show activates it and then calls OnShowMenu; Hide deactivates it and then
    /// calls OnHideComplete.
    /// </summary>
    public class BaseMenu : MonoBehaviour
    {
        public void Show()
        {
            gameObject.SetActive(true);
            OnShowMenu();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
            OnHideComplete();
        }

        protected virtual void OnShowMenu()
        {
        }

        protected virtual void OnHideComplete()
        {
        }
    }
}
