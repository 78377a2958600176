/*
 * Gives one shared WorldUI: Instance loads the "WorldUI" asset through AssetManager the first time
 * it is read. It loads again if the stored component has been destroyed, because Unity's == null
 * is true for destroyed objects.
 */
using Core.AssetManager;
using UnityEngine;

namespace Kitty.GameStates.World
{
    /// <summary>
    /// The world screen's interface, loaded from its asset on first use.
    /// </summary>
    public class WorldUI : MonoBehaviour
    {
        private static WorldUI instance;

        [SerializeField]
        private SocialRegion socialRegion;

        public static WorldUI Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = AssetManager.Instance.Instantiate<GameObject>("WorldUI").GetComponent<WorldUI>();
                }

                return instance;
            }
        }

        public SocialRegion SocialRegion
        {
            get { return socialRegion; }
        }
    }
}
