/*
 * Shows pushed popups one at a time, in push order. Push queues a closure that loads the popup by
 * id and passes it the first-button callback and data, then shows it at once if no popup is
 * current. The shown popup calls OnPopupClosed when its button is clicked, which shows the next
 * one.
 */
using System;
using System.Collections.Generic;
using Core;
using Core.AssetManager;
using Kitty.UI.Popup;
using UnityEngine;

namespace Kitty.UI
{
    /// <summary>
    /// Shows one popup at a time; the others wait in the order they were pushed.
    /// </summary>
    public class PopupManager
    {
        private static readonly PopupManager queue = new PopupManager();

        private readonly Queue<Action> waiting = new Queue<Action>();

        private BasePopup current;

        public static PopupManager Queue
        {
            get { return queue; }
        }

        public void Push(string popupId, Action<BasePopup> onButton1, Action<BasePopup> onButton2, PropertyContainer data)
        {
            waiting.Enqueue(() => Show(popupId, onButton1, data));

            // While a popup is showing, the new one waits until that popup closes.
            if (current == null)
            {
                ShowNext();
            }
        }

        /// <summary>
        /// Called by the shown popup when it closes.
        /// </summary>
        public void OnPopupClosed()
        {
            // When the queue is empty, current stays null, so the next Push shows its popup at
            // once.
            current = null;
            ShowNext();
        }

        private void ShowNext()
        {
            if (waiting.Count > 0)
            {
                waiting.Dequeue()();
            }
        }

        private void Show(string popupId, Action<BasePopup> onButton1, PropertyContainer data)
        {
            current = AssetManager.Instance.Instantiate<GameObject>(popupId).GetComponent<BasePopup>();
            current.Init(onButton1, data);
        }
    }
}
