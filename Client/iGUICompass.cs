/*
 * The 3D view's compass: the compass texture turns so its north points where north lies from the
 * 3D camera. It is drawn big while the 3D view fills the screen and small while it is the small
 * view; each size has its own place and size (positionAndSize) and texture.
 */
using UnityEngine;
using iGUI;

public class iGUICompass : iGUICustomElement
{
    public enum Size
    {
        Big,
        Small
    }

    public Texture BigCompassTexture;
    public Texture SmallCompassTexture;
    public Rect BigPositionAndSize = new Rect(0.98f, 0.02f, 0.12f, 0.12f);
    public Rect SmallPositionAndSize = new Rect(0.98f, 0.02f, 0.06f, 0.06f);

    private Size _Size = Size.Small;

    public void SetCompassSize(Size size)
    {
        _Size = size;
        setPositionAndSize(size == Size.Big ? BigPositionAndSize : SmallPositionAndSize);
    }

    protected override void customDraw()
    {
        Texture texture = _Size == Size.Big ? BigCompassTexture : SmallCompassTexture;
        if (texture == null)
        {
            return;
        }

        Matrix4x4 matrix = GUI.matrix;
        GUIUtility.RotateAroundPivot(-GetHeadingDeg(), rect.center);
        GUI.DrawTexture(rect, texture);
        GUI.matrix = matrix;
    }

    /// <summary>
    /// The angle from north to where the 3D camera looks, clockwise in degrees.
    /// </summary>
    private float GetHeadingDeg()
    {
        if (CameraManager.Instance == null || CameraManager.Instance.CoolCamera == null || CoolViewManager.Instance == null)
        {
            return 0f;
        }

        Transform camera = CameraManager.Instance.CoolCamera.transform;
        Vector3 north = CoolViewManager.Instance.NorthPolePosition - camera.position;
        float northDeg = Mathf.Atan2(north.x, north.z) * Mathf.Rad2Deg;
        float lookDeg = Mathf.Atan2(camera.forward.x, camera.forward.z) * Mathf.Rad2Deg;
        return Mathf.Repeat(lookDeg - northDeg, 360f);
    }
}
