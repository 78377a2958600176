using UnityEngine;

namespace Kitty.UI.State
{
    /// <summary>
    /// Holds the named state a widget shows, such as a badge's "Active" or "Inactive".
    /// </summary>
    public class UIStateController : MonoBehaviour
    {
        private string currentState;

        public string CurrentState
        {
            get { return currentState; }
        }

        public void ChangeState(string state)
        {
            currentState = state;
        }
    }
}
