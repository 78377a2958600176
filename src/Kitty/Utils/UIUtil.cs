using Core;
using Kitty.UI;

namespace Kitty.Utils
{
    public static class UIUtil
    {
        /// <summary>
        /// The one-button "generic" popup, with locKey's text as its body.
        /// </summary>
        public static void ShowFacebookErrorPopup(string locKey)
        {
            PopupManager.Queue.Push("generic", null, null,
                new PropertyContainer(
                    "numButtons", 1,
                    "titleText", LocalizationUtils.Get("oh-no"),
                    "bodyText", LocalizationUtils.Get(locKey),
                    "button1Text", LocalizationUtils.Get("ok")));
        }
    }
}
