/*
 * Draws a box at the element's rect showing its label, using a style made in onCreate whose normal
 * background refreshStyle sets to image.
 */
using UnityEngine;

namespace iGUI
{
    public class iGUIBox : iGUIElement
    {
        public Texture2D image;

        public GUIStyle style;

        public override void onCreate ()
        {
            base.onCreate ();
            style = new GUIStyle ();
        }

        public override void refreshStyle ()
        {
            style.normal.background = image;
        }

        internal override void draw ()
        {
            beforeDraw ();

            GUI.Box (rect, label, style);

            base.draw ();
        }
    }
}
