/*
 * Draws straight lines in immediate-mode GUI, so the calls belong in OnGUI. A line is drawn as a
 * horizontal rectangle that starts at lineStart, is as long as the line and is rotated about
 * lineStart. A colour line is stretched from a cached 1x1 texture, while a texture line tiles the
 * given texture along its length.
 */
using UnityEngine;

public static class GuiHelper 
{
    /// <summary>
    /// A single 1x1 texture shared by all colour lines. It is rebuilt whenever the requested colour
    /// differs from _coloredLineColor by rewriting its single pixel.
    /// </summary>
    private static Texture2D _coloredLineTexture;
    private static Color _coloredLineColor;

    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Color color)
    {
        DrawLine(lineStart, lineEnd, color, 1);
    }

    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Color color, int thickness)
    {
        if (_coloredLineTexture == null || _coloredLineColor != color)
        {
            _coloredLineColor = color;
            if (_coloredLineTexture == null)
                _coloredLineTexture = new Texture2D(1, 1);
            _coloredLineTexture.SetPixel(0, 0, _coloredLineColor);
            _coloredLineTexture.wrapMode = TextureWrapMode.Repeat;
            _coloredLineTexture.Apply();
        }

        DrawLineStretched(lineStart, lineEnd, _coloredLineTexture, thickness);
    }

    public static void DrawLineStretched(Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness)
    {
        Vector2 diff = lineEnd - lineStart;
        // Atan only gives -90 to 90 degrees, so lines pointing left get 180 added. For example,
        // (0,0) to (-10,0) gives 0, then 180.
        float angle = 180 / Mathf.PI * Mathf.Atan(diff.y / diff.x);
        if (float.IsNaN(angle))
            angle = 0;
        if (diff.x < 0)
            angle += 180;

        if (thickness < 1)
            thickness = 1;

        int boxWidth = (int)Mathf.Ceil(thickness / 2);

        // The GUI matrix is rotated before the rectangle is drawn and rotated back afterwards, so
        // later GUI drawing is not left rotated.
        GUIUtility.RotateAroundPivot(angle, lineStart);
        GUI.DrawTexture(new Rect(lineStart.x, lineStart.y - boxWidth, diff.magnitude, thickness), texture);
        GUIUtility.RotateAroundPivot(-angle, lineStart);
    }

    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Texture2D texture)
    {
        DrawLine(lineStart, lineEnd, texture, 1);
    }

    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness)
    {
        Vector2 diff = lineEnd - lineStart;
        float angle = 180 / Mathf.PI * Mathf.Atan(diff.y / diff.x);
        if (float.IsNaN(angle))
            angle = 0;
        if (diff.x < 0)
            angle += 180;

        if (thickness < 1)
            thickness = 1;

        int boxWidth = (int) Mathf.Ceil(thickness/2);

        Rect positionRect = new Rect(lineStart.x, lineStart.y - boxWidth, Vector2.Distance(lineStart, lineEnd), thickness);

        GUIUtility.RotateAroundPivot(angle, lineStart);
        // The group clips drawing to the line's rectangle and makes tile positions relative to it,
        // so a last tile that runs past the line's end is cut off.
        GUI.BeginGroup(positionRect);

        int width = Mathf.RoundToInt(positionRect.width);
        int height = Mathf.RoundToInt(positionRect.height);

        // Tiles step by the texture's own size. For example, a 16-pixel-wide texture on a 40-pixel
        // line is drawn at x 0, 16 and 32.
        for (int y = 0; y < height; y+=texture.height)
        {
            for (int x = 0; x < width; x+=texture.width)
            {
                GUI.DrawTexture(new Rect(x, y, texture.width, texture.height), texture);
            }
        }

        GUI.EndGroup();
        GUIUtility.RotateAroundPivot(-angle, lineStart);
    }
}
