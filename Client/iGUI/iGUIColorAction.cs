/*
 * Sets both the background color and the label color of every target to one fixed color.
 */
using UnityEngine;

namespace iGUI
{
    public class iGUIColorAction : iGUIAction
    {
        public Color color;

        public override void act (iGUIElement caller)
        {
            foreach (iGUIElement target in targets) {
                target.backgroundColor = color;
                target.labelColor = color;
            }
        }
    }
}
