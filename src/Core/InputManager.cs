/*
 * Turns the Escape key into a BackButtonPressed event. Instance builds the component on first
 * read, and its per-frame Update raises the event with EventArgs.Empty on the frame Escape goes
 * down, only while some handler is subscribed.
 */
using System;
using UnityEngine;

namespace Core
{
    public class InputManager : MonoBehaviour
    {
        private static InputManager instance;

        public event EventHandler BackButtonPressed;

        /// <summary>
        /// Made on first use, on an object of its own.
        /// </summary>
        public static InputManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject("InputManager").AddComponent<InputManager>();
                }

                return instance;
            }
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape) && BackButtonPressed != null)
            {
                BackButtonPressed(this, EventArgs.Empty);
            }
        }
    }
}
