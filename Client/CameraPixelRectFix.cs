/*
 * Snaps the camera's pixel rectangle to whole pixels once at start: the corner is floored and the
 * size rounded, so width 799.6 becomes 800.
 */
using UnityEngine;

[RequireComponent(typeof (Camera))]
public class CameraPixelRectFix : MonoBehaviour
{
    private void Start()
    {
        camera.pixelRect = new Rect(Mathf.Floor(camera.pixelRect.xMin),
                                    Mathf.Floor(camera.pixelRect.yMin),
                                    Mathf.Floor(camera.pixelRect.width + 0.5f),
                                    Mathf.Floor(camera.pixelRect.height + 0.5f));
    }
}
