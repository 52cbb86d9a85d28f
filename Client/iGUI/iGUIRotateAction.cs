/*
 * Sets the same rotation value on every target.
 */
namespace iGUI
{
    public class iGUIRotateAction : iGUIAction
    {
        public float rotation;

        public override void act (iGUIElement caller)
        {
            foreach (iGUIElement target in targets) {
                target.rotation = rotation;
            }
        }
    }
}
