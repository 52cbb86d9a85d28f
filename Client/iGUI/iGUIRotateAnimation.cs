/*
 * Tweens rotation through iTween, calling setRotation on each step, by default from 0 to 360; with
 * toggle on, the ends swap after each call, so the next run goes from 360 back to 0.
 */
using System.Collections;

namespace iGUI
{
    public class iGUIRotateAnimation : iGUITweenActionBase
    {
        public bool toggle = false;

        public float from = 0;

        public float to = 360;

        public override void act (iGUIElement target, Hashtable ht)
        {
            ht.Add ("from", from);
            ht.Add ("to", to);
            ht.Add ("onUpdate", "setRotation");

            iTween.ValueTo (target.gameObject, ht);

            if (toggle) {
                float temp = from;
                from = to;
                to = temp;
            }
        }
    }
}
