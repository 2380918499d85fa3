using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    // creates a target that can be moved by mouse clicks
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;        // optionaly send a message to the game object when the target is moved.
        public float surfaceOffset = 1.5f;

        private void Update()
        {
            if (!Input.GetMouseButtonDown(0))
                return;

            //We need to actually hit an object
            RaycastHit hit;
            // Needs a camera tagged MainCamera; clicks that hit no collider leave the target in
            // place.
            if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                return;

            // Lifts the target off the surface along its normal; offset 1.5 on flat ground puts it
            // 1.5 units above the hit.
            transform.position = hit.point + hit.normal*surfaceOffset;

            if (setTargetOn)
            {
                // The receiver needs a SetTarget method.
                setTargetOn.SendMessage("SetTarget", transform);
            }
        }
    }
}
