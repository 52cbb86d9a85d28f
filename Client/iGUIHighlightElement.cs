/*
 * Draws a border texture over another element's on-screen rect and can make it pulse. refreshRect
 * rebuilds the texture to match the target's size and sets this element's draw order just above
 * the target. Clearing the target stops the pulse and frees the texture. The pulse is an iTween
 * value tween that drives setOpacity between 1 and 0.2.
 */
using System.Collections;
using UnityEngine;
using iGUI;

public class iGUIHighlightElement : iGUICustomElement
{
    public iGUIElement highlightElement;
    /// <summary>
    /// Pulsing starts on refreshRect when this is set and a target exists.
    /// </summary>
    public bool pulse = false;
    public float pulseTimer = 1f;
    /// <summary>
    /// Values up to 1 are fractions of the target's size; larger values are pixels.
    /// </summary>
    public float borderWidth = 2;
    public float borderHeight = 2;
    public Color borderColor = Color.red;

    Texture2D borderTex;

    bool isPulsing;

    //To create textures
    //http://answers.unity3d.com/questions/13249/drawing-basic-shapes-with-guicontrols-in-unity.html

    public override void refreshRect()
    {
        //Rect is set by the element to highlight on regeneration.
        this.positionAndSize = new Rect();
        base.refreshRect();

        if (highlightElement != null)
        {
            createBorderTexture();
            // Ordering one above the target makes the border draw after it.
            this.order = highlightElement.order + 1;
            if (pulse && !isPulsing)
            {
                startPulse();
            }
        }
        else
        {
            stopPulse();
            destroyBorderTexture();
        }
    }

    protected override void customDraw()
    {
        // Nothing is drawn while the target is disabled, so the border hides with its target.
        if (borderTex != null && highlightElement != null && highlightElement.isEnabled())
        {
            Rect border = highlightElement.getAbsoluteRect();
            GUI.DrawTexture(border, borderTex);
        }
    }

    /// <summary>
    /// Builds a texture the size of the target, with border pixels set to borderColor and the rest
    /// clear. A width of 0.05 on a 100-wide target gives a 5-pixel side; a width of 2 gives 2
    /// pixels.
    /// </summary>
    void createBorderTexture()
    {
        // The previous texture is destroyed first so that each rebuild does not leave the old one
        // allocated.
        destroyBorderTexture();

        if (highlightElement != null)
        {
            Rect rectangle = highlightElement.rect;

            borderTex = new Texture2D((int) rectangle.width, (int) rectangle.height, TextureFormat.ARGB32, false);

            float borderX = borderWidth <= 1 ? borderWidth * rectangle.width : borderWidth;
            float borderY = borderHeight <= 1 ? borderHeight * rectangle.height : borderHeight;

            Color[] pixels = new Color[borderTex.width * borderTex.height];

            for (int y = 0; y < borderTex.height; y++)
            {
                for (int x = 0; x < borderTex.width; x++)
                {
                    if (y < borderY || y >= rectangle.height - borderY || x < borderX || x >= rectangle.width - borderX)
                    {
                        pixels[y * borderTex.width + x] = borderColor;
                    }
                    else
                    {
                        pixels[y * borderTex.width + x] = Color.clear;
                    }
                }
            }
            borderTex.SetPixels(pixels);
            borderTex.Apply();
        }
    }

    void destroyBorderTexture()
    {
        if (borderTex != null)
        {
            DestroyImmediate(borderTex);
            borderTex = null;
        }
    }

    public void setHighlightElement(iGUIElement element)
    {
        highlightElement = element;
        this.refreshRect();
    }

    public void setPulse(bool pulse)
    {
        if (pulse)
        {
            startPulse();
        }
        else
        {
            stopPulse();
        }
    }

    /// <summary>
    /// Any running tween is stopped first, so repeated calls do not stack tweens. The tween loops
    /// in ping-pong and ignores the time scale, so it keeps pulsing while the game is paused.
    /// </summary>
    public void startPulse()
    {
        stopPulse();
        isPulsing = true;
        Hashtable animationData = new Hashtable();
        animationData.Add("time", pulseTimer);
        animationData.Add("ignoretimescale", true);
        animationData.Add("from", 1f);
        animationData.Add("to", 0.2f);
        animationData.Add("easetype", iTween.EaseType.easeInSine);
        animationData.Add("looptype", iTween.LoopType.pingPong);
        animationData.Add("onupdate", "setOpacity");

        iTween.ValueTo(this.gameObject, animationData);
    }

    /// <summary>
    /// Opacity is reset to 1 so that the border does not stay faded at wherever the tween stopped.
    /// </summary>
    public void stopPulse()
    {
        if (isPulsing)
        {
            iTween.Stop(this.gameObject, true);
            this.setOpacity(1);
            isPulsing = false;
        }
    }

    /// <summary>
    /// The guard returns early when Unity reports this object as already destroyed; otherwise the
    /// highlight destroys itself.
    /// </summary>
    public void callbackHandler(iGUIElement caller)
    {
        if (this == null || this.gameObject == null)
        {
            return;
        }
        this.destroy();
    }
}
