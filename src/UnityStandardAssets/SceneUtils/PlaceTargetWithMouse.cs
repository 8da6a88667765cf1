/*
 * On each left click, moves this object to the surface under the mouse and passes its transform to
 * setTargetOn.
 */
using UnityEngine;
/// Attach this to a navmesh or collider arena floor or wall.

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        [SerializeField] public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;


        void Update()
        {

            if (Input.GetMouseButtonDown(0))
            {
                // Uses Camera.main, so a camera tagged MainCamera must exist.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    // Lifts the marker off the surface along its normal; with an offset of 1.5, a
                    // hit on flat ground puts it 1.5 units above the point.
                    transform.position = hit.point + hit.normal*surfaceOffset;
                    if (setTargetOn != null)
                        setTargetOn.SendMessage("SetTarget", transform);
                }
            }


        }
    }
}
