using System;
using Core;
using TMPro;
using UnityEngine;

namespace Kitty.UI.Popup
{
    public class BasePopup : MonoBehaviour
    {
        [SerializeField]
        private TextMeshPro titleLabel;

        [SerializeField]
        private TextMeshPro bodyLabel;

        [SerializeField]
        private TextMeshPro button1Label;

        private Action<BasePopup> onButton1;

        /// <summary>
        /// The labels take "titleText", "bodyText" and "button1Text" from data.
        /// </summary>
        public void Init(Action<BasePopup> onButton1, PropertyContainer data)
        {
            this.onButton1 = onButton1;
            titleLabel.text = data.Get<string>("titleText");
            bodyLabel.text = data.Get<string>("bodyText");
            button1Label.text = data.Get<string>("button1Text");
        }

        /// <summary>
        /// Calls the button's callback, closes, and lets the next popup show.
        /// </summary>
        public void OnButton1Clicked()
        {
            if (onButton1 != null)
            {
                onButton1(this);
            }

            Destroy(gameObject);
            PopupManager.Queue.OnPopupClosed();
        }
    }
}
