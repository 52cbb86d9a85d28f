/*
 * Tweens a target's rect through iTween from one partly specified rect to another. The inspector
 * stores each end as parallel key and value arrays, which init unpacks into per-side fields and
 * leaves unnamed sides as NaN. act fills each NaN with the target's current positionAndSize value,
 * passes both rects through the target's generateRect, and hands them to iTween with updateRect as
 * the per-step callback. If init never runs, every side stays NaN and both ends equal the target's
 * current rect.
 */
using System.Collections;
using UnityEngine;

namespace iGUI
{
    public class iGUIPositionAndSizeAnimation : iGUITweenActionBase
    {
        /// <summary>
        /// Parallel arrays: fromKeys[i] names the side that fromValues[i] sets. Only the first
        /// fromCount pairs are read, so fromCount must not exceed the length of either array;
        /// toKeys, toValues and toCount work the same way.
        /// </summary>
        [HideInInspector]
        public RectEnum[] fromKeys = new RectEnum[0];

        [HideInInspector]
        public float[] fromValues;

        [HideInInspector]
        public RectEnum[] toKeys = new RectEnum[0];

        [HideInInspector]
        public float[] toValues;

        [HideInInspector]
        public int fromCount = 0;

        [HideInInspector]
        public int toCount = 0;

        //From
        float fromWidth = float.NaN;

        float fromHeight = float.NaN;

        float fromLeft = float.NaN;

        float fromTop = float.NaN;

        //To
        float toWidth = float.NaN;

        float toHeight = float.NaN;

        float toLeft = float.NaN;

        float toTop = float.NaN;

        Rect fromRect;

        Rect toRect;

        public override void init (iGUIElement caller)
        {
            base.init (caller);

            // Resetting first makes a side dropped from the keys since the last init go back to
            // following the target. If a key appears twice, the later value wins, and keys that
            // match no case are ignored.
            fromWidth = float.NaN;
            fromHeight = float.NaN;
            fromLeft = float.NaN;
            fromTop = float.NaN;

            toWidth = float.NaN;
            toHeight = float.NaN;
            toLeft = float.NaN;
            toTop = float.NaN;

            for (int i = 0; i < fromCount; i++) {
                switch (fromKeys [i]) {
                case RectEnum.Width:
                    fromWidth = fromValues [i];
                    break;
                case RectEnum.Height:
                    fromHeight = fromValues [i];
                    break;
                case RectEnum.Top:
                    fromTop = fromValues [i];
                    break;
                case RectEnum.Left:
                    fromLeft = fromValues [i];
                    break;
                }
            }

            for (int i = 0; i < toCount; i++) {
                switch (toKeys [i]) {
                case RectEnum.Width:
                    toWidth = toValues [i];
                    break;
                case RectEnum.Height:
                    toHeight = toValues [i];
                    break;
                case RectEnum.Top:
                    toTop = toValues [i];
                    break;
                case RectEnum.Left:
                    toLeft = toValues [i];
                    break;
                }
            }
        }

        public override void act (iGUIElement target, Hashtable ht)
        {
            // Copying into locals keeps the NaN markers in the fields, so the target's current
            // values are read again on every call. Example: with only fromWidth set to 200, the
            // start rect is the target's current x, y and height with width 200, and the end rect
            // is the current rect.
            float fromWidth = this.fromWidth, fromHeight = this.fromHeight, fromLeft = this.fromLeft, fromTop = this.fromTop;
            float toWidth = this.toWidth, toHeight = this.toHeight, toLeft = this.toLeft, toTop = this.toTop;
            if (float.IsNaN (fromWidth)) {
                fromWidth = target.positionAndSize.width;
            }
            if (float.IsNaN (fromHeight)) {
                fromHeight = target.positionAndSize.height;
            }

            if (float.IsNaN (fromLeft)) {
                fromLeft = target.positionAndSize.x;
            }

            if (float.IsNaN (fromTop)) {
                fromTop = target.positionAndSize.y;
            }
            
            if (float.IsNaN (toWidth)) {
                toWidth = target.positionAndSize.width;
            }
            if (float.IsNaN (toHeight)) {
                toHeight = target.positionAndSize.height;
            }
            
            if (float.IsNaN (toLeft)) {
                toLeft = target.positionAndSize.x;
            }
            
            if (float.IsNaN (toTop)) {
                toTop = target.positionAndSize.y;
            }

            // Both ends go through generateRect, so the tween runs between the rects it returns
            // rather than between the raw positionAndSize values.
            fromRect = target.generateRect (new Rect (
                fromLeft, 
                fromTop, 
                fromWidth, 
                fromHeight));

            toRect = target.generateRect (new Rect (
                toLeft, 
                toTop, 
                toWidth, 
                toHeight));

            // ht must not already hold these keys, because Hashtable.Add throws on a duplicate
            // key.
            ht.Add ("from", fromRect);
            ht.Add ("to", toRect);
            ht.Add ("onUpdate", "updateRect");

            iTween.ValueTo (target.gameObject, ht);
        }
    }
}
