/*
 * A button that can be highlighted and can pulse. A highlighted button is drawn with a tint of
 * highlightColor over it; the pulse fades the label in and out through an iTween value tween,
 * like the toggle button's pulse.
 */
using System.Collections;
using UnityEngine;
using iGUI;

public class iGUIButtonHighlight : iGUIButton
{
    public Color highlightColor = new Color(1f, 0.8f, 0.2f, 0.35f);

    private static Texture2D _HighlightTexture;

    public bool highlighted { get; private set; }

    public void setHighlighted(bool highlighted)
    {
        this.highlighted = highlighted;
    }

    /// <summary>
    /// Fades label alpha from 1 to 0.2 over one second and back, repeating, until stopPulse.
    /// </summary>
    public void startPulse()
    {
        stopPulse();
        Hashtable args = new Hashtable();
        args.Add("time", 1f);
        args.Add("ignoretimescale", true);
        args.Add("from", 1f);
        args.Add("to", 0.2f);
        args.Add("easetype", iTween.EaseType.easeInSine);
        args.Add("looptype", iTween.LoopType.pingPong);
        args.Add("onUpdate", "setLabelOpacity");
        iTween.ValueTo(this.gameObject, args);
    }

    public void stopPulse()
    {
        iTween.Stop(this.gameObject, "value");
        setLabelOpacity(1);
    }

    /// <summary>
    /// Called by iTween on each update with the tweened value.
    /// </summary>
    public void setLabelOpacity(float opacity)
    {
        labelColor.a = opacity;
    }

    protected override void afterDraw()
    {
        base.afterDraw();
        if (highlighted)
        {
            if (_HighlightTexture == null)
            {
                _HighlightTexture = new Texture2D(1, 1);
                _HighlightTexture.SetPixels(new Color[] { Color.white });
                _HighlightTexture.Apply();
            }
            Color color = GUI.color;
            GUI.color = highlightColor;
            GUI.DrawTexture(rect, _HighlightTexture);
            GUI.color = color;
        }
    }
}
