/*
 * Every UpdateInterval seconds, copies the bottom-left pixel of Render into a 1x1 texture, keeps
 * it as HorizonColor and, if SetSampledColorToFog is set, also makes it the scene's fog colour.
 */
using UnityEngine;
using System.Collections;

public class SampleHorizonColor : MonoBehaviour
{
    public Color HorizonColor;
    private Texture2D _RenderedTexture;
    public bool SetSampledColorToFog;
    public float UpdateInterval;
    public RenderTexture Render;

    IEnumerator Start()
    {
        _RenderedTexture = new Texture2D(1, 1);
        while(true)
        {
            // ReadPixels in Sample reads from whichever render texture is active, so Render must
            // be made active before each sample.
            RenderTexture.active = this.Render;
            this.HorizonColor = Sample();
            if (this.SetSampledColorToFog)
                RenderSettings.fogColor = this.HorizonColor;

            yield return new WaitForSeconds(UpdateInterval);
        }
    }

    public Color Sample()
    {
        _RenderedTexture.ReadPixels(new Rect(0, 0, 1, 1), 0, 0);
        return _RenderedTexture.GetPixel(0, 0);
    }
}
