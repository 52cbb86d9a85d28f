/*
 * Every IntervalS seconds, renders the attached camera into its target texture and copies that
 * into a Texture2D. It takes the bottom-left pixel as ColorSampled and copies it into the scene
 * fog colour when SampleToFog is set. The camera needs a targetTexture before Start, which sizes
 * the readback texture.
 */
using System.Collections;
using UnityEngine;

public class SampleColor : MonoBehaviour
{

public Camera source;
[SerializeField] Texture2D sourceRender;
public Color ColorSampled;
public bool SampleToFog;
public float IntervalS = 5;

	// Use this for initialization
	void Start ()
	{
        sourceRender = new Texture2D(camera.targetTexture.width, camera.targetTexture.height);
        StartCoroutine(Sample());

	}
	
    IEnumerator Sample()
	{
        while (true)
        {

            // back up the old render texture (our custom one is in use)
            RenderTexture oldTexture = RenderTexture.active;
            // ReadPixels reads from the active render texture, so the camera's target is made
            // active first and the previous one is restored afterwards.
            RenderTexture.active = camera.targetTexture;

            // render this camera to its target texture
            camera.Render();

            // Copy the render target to a Texture2D
            sourceRender.ReadPixels(new Rect(0, 0, camera.targetTexture.width, camera.targetTexture.height), 0, 0, false);

            // (0,0) is the bottom-left pixel in Unity texture coordinates; the rest of the image
            // is not used.
            ColorSampled = sourceRender.GetPixel(0, 0);

            if (SampleToFog)
            {
                RenderSettings.fogColor = ColorSampled;
            }

            // restore the old render texture
            RenderTexture.active = oldTexture;

            yield return new WaitForSeconds(IntervalS);
        }
	}
}
