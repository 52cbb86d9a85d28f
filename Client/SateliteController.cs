/*
 * Controls the satellite camera, an orthographic camera looking straight down on the map: the
 * mouse wheel zooms it while the mouse is over the map, and dragging with the middle button moves
 * it. ZoomFactor tells the map icons how much to scale so they keep their size on screen whatever
 * the zoom and the size of the view.
 */
using UnityEngine;

public class SateliteController : MonoBehaviour
{
    public float MinOrthographicSize = 10f;
    public float MaxOrthographicSize = 4000f;
    /// <summary>
    /// Each wheel step changes the orthographic size by this fraction.
    /// </summary>
    public float ZoomSpeed = 0.2f;
    /// <summary>
    /// Icons have their prefab scale at this orthographic size in a view this many pixels high.
    /// </summary>
    public float ReferenceOrthographicSize = 500f;
    public float ReferencePixelHeight = 768f;

    private Vector3 _LastMousePosition;

    public float ZoomFactor { get; private set; }

    void Awake()
    {
        ZoomFactor = 1f;
    }

    void Start()
    {
        UpdateZoomFactor();
    }

    void Update()
    {
        if (iGUICode_Game.Instance != null && iGUICode_Game.Instance.IsMouseOverSatelliteMap)
        {
            CameraZoom();
        }

        if (Input.GetMouseButton(2))
        {
            Vector3 delta = Input.mousePosition - _LastMousePosition;
            float unitsPerPixel = 2f * camera.orthographicSize / Mathf.Max(1f, camera.pixelRect.height);
            transform.position -= new Vector3(delta.x, 0f, delta.y) * unitsPerPixel;
        }
        _LastMousePosition = Input.mousePosition;
    }

    /// <summary>
    /// Zooms by this frame's mouse wheel movement, in towards the map as the wheel turns forward.
    /// </summary>
    public void CameraZoom()
    {
        float scroll = Input.GetAxis("Mouse ScrollWheel");
        if (scroll != 0)
        {
            camera.orthographicSize = Mathf.Clamp(camera.orthographicSize * (1f - Mathf.Sign(scroll) * ZoomSpeed),
                                                  MinOrthographicSize, MaxOrthographicSize);
            UpdateZoomFactor();
            if (CameraManager.Instance != null)
            {
                CameraManager.Instance.SateliteControllerZoomed();
            }
        }
    }

    public void UpdateZoomFactor()
    {
        ZoomFactor = camera.orthographicSize / ReferenceOrthographicSize * ReferencePixelHeight / Mathf.Max(1f, camera.pixelRect.height);
    }
}
