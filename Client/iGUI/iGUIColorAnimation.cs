/*
 * Tweens a target's color through iTween from one color to another, calling setColor on each step;
 * when isDynamic is set, init runs again for the target before every start.
 */
using System.Collections;
using UnityEngine;

namespace iGUI
{
    public class iGUIColorAnimation : iGUITweenActionBase
    {
        public bool isDynamic = false;

        public bool toggle = false;

        public Color from = Color.white;

        public Color to = Color.black;

        public override void act (iGUIElement target, Hashtable ht)
        {
            if (isDynamic) {
                init (target);
            }

            ht.Add ("from", from);
            ht.Add ("to", to);
            ht.Add ("onUpdate", "setColor");

            iTween.ValueTo (target.gameObject, ht);

            // With toggle on, the ends swap after each start, so a white-to-black run is followed
            // by black-to-white.
            if (toggle) {
                Color temp = from;
                from = to;
                to = temp;
            }
        }
    }
}
