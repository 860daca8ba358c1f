/*
 * Sets the sibling Image's alpha hit-test threshold to 0.99 at Start, so raycasts only hit nearly
 * opaque pixels.
 */
using UnityEngine;

namespace Telnovik.UI
{
    public class AlphaHitTestMinimumThreshold : MonoBehaviour
    {
        private void Start()
        {
            GetComponent<UnityEngine.UI.Image>().alphaHitTestMinimumThreshold = 0.99f;
        }
    }
}
