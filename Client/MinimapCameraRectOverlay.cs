/*
 * After this object's camera renders, draws the ground area seen by the satellite camera as a
 * four-sided outline on top of the image. Each corner of the satellite camera's viewport is turned
 * into a world point and then into this camera's viewport coordinates. The outline is drawn with
 * GL lines in orthographic 0 to 1 space, using one line material that all instances share.
 */
using UnityEngine;

public class MinimapCameraRectOverlay : MonoBehaviour
{
    public Camera SatelliteCamera;
    public Color OverlayColor = Color.white;
    /// <summary>
    /// Created at most once, on first use, and shared by every instance.
    /// </summary>
    private static Material lineMaterial;

    private static void CreateLineMaterial()
    {
        if (!lineMaterial)
        {
            lineMaterial = new Material("Shader \"Lines/Colored Blended\" {SubShader { Pass {     Blend SrcAlpha OneMinusSrcAlpha     ZWrite Off Cull Off Fog { Mode Off }     BindChannels {      Bind \"vertex\", vertex Bind \"color\", color }} } }");
            // HideAndDontSave keeps the material and its shader out of the hierarchy and out of
            // saved scenes.
            lineMaterial.hideFlags = HideFlags.HideAndDontSave;
            lineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;
        }
    }

    public void OnPostRender()
    {
        if (SatelliteCamera == null)
        {
            // While no camera is assigned, the CameraManager singleton is checked again after
            // every render until it supplies one.
            if (UnitySingleton<CameraManager>.Instance != null)
            {
                SatelliteCamera = UnitySingleton<CameraManager>.Instance.SateliteCamera;
            }
        }

        if (SatelliteCamera != null)
        {
            CreateLineMaterial();

            var tl = SatelliteCamera.ViewportToWorldPoint(new Vector3(0, 1));
            // camera is the Camera on this object, so the corner ends up in its viewport; z is
            // then cleared so the point lies in the flat plane that GL.LoadOrtho draws in.
            tl = camera.WorldToViewportPoint(tl);
            tl.z = 0;

            var tr = SatelliteCamera.ViewportToWorldPoint(new Vector3(1, 1));
            tr = camera.WorldToViewportPoint(tr);
            tr.z = 0;

            var bl = SatelliteCamera.ViewportToWorldPoint(new Vector3(0, 0));
            bl = camera.WorldToViewportPoint(bl);
            bl.z = 0;

            var br = SatelliteCamera.ViewportToWorldPoint(new Vector3(1, 0));
            br = camera.WorldToViewportPoint(br);
            br.z = 0;

            GL.PushMatrix();

            lineMaterial.SetPass(0);

            GL.LoadOrtho();

            GL.Color(OverlayColor);

            // GL.LINES takes vertices in pairs, so each corner is sent twice: once as the end of
            // one edge and once as the start of the next.
            GL.Begin(GL.LINES);

            GL.Vertex(tl);
            GL.Vertex(tr);

            GL.Vertex(tr);
            GL.Vertex(br);

            GL.Vertex(br);
            GL.Vertex(bl);

            GL.Vertex(bl);
            GL.Vertex(tl);

            GL.End();
            GL.PopMatrix();

        }
    }
}
