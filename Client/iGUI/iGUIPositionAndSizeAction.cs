/*
 * Moves and resizes every target at once by writing left, top, width and height into its
 * positionAndSize, then calling refreshRect so the drawn rect is recomputed from the new values.
 */
namespace iGUI
{
    public class iGUIPositionAndSizeAction : iGUIAction
    {
        public float width;

        public float height;

        public float left;

        public float top;

        public override void act (iGUIElement caller)
        {
            foreach (iGUIElement target in targets) {
                target.positionAndSize.width = width;
                target.positionAndSize.height = height;
                target.positionAndSize.x = left;
                target.positionAndSize.y = top;
                target.refreshRect ();
            }
        }
    }
}
