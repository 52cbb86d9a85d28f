/*
 * Starts an iTween value tween of opacity from 'from' to 'to', calling setOpacity on each step;
 * with toggle on, the ends swap after each call, so 0 to 1 is followed by 1 to 0.
 */
using System.Collections;

namespace iGUI
{
    public class iGUIOpacityAnimation : iGUITweenActionBase
    {
        public bool toggle = false;

        public float from = 0.0f;

        public float to = 1.0f;

        public override void act (iGUIElement target, Hashtable ht)
        {
            ht.Add ("from", from);
            ht.Add ("to", to);
            ht.Add ("onUpdate", "setOpacity");

            iTween.ValueTo (target.gameObject, ht);

            if (toggle) {
                float temp = from;
                from = to;
                to = temp;
            }
        }
    }
}
