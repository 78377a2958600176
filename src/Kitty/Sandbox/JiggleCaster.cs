/*
 * On each left mouse press, casts a ray from this camera through the cursor and calls Interact on
 * every touch receiver on the first object hit within the interactable layers.
 */
using Kitty.GameStates.World.WorldInteractable;
using UnityEngine;

namespace Kitty.Sandbox
{
    [RequireComponent(typeof(Camera))]
    public class JiggleCaster : MonoBehaviour
    {
        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                int layerMask = LayerMask.GetMask(WorldInteractableTouchReceiver.WORLD_INTERACTABLE_LAYERS);

                // Collide makes trigger colliders count as hits, so trigger-only interactables
                // still respond.
                if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask, QueryTriggerInteraction.Collide))
                {
                    // Only receivers on the hit transform itself are called, not those on its
                    // parents or children.
                    WorldInteractableTouchReceiver[] touchReceivers = hit.transform.GetComponents<WorldInteractableTouchReceiver>();

                    foreach (WorldInteractableTouchReceiver touchReceiver in touchReceivers)
                    {
                        touchReceiver.Interact(hit);
                    }
                }
            }
        }
    }
}
