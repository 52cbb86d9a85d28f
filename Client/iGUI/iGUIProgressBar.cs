using UnityEngine;

namespace iGUI {
//The iGUIProgressBar inherits from iGUIElement
public class iGUIProgressBar : iGUIElement {
	
    /*
	 * Editable fields that apear in the inspector window
	 */

	//Minimum value for the progress bar
	public float min = 0.0f;
	//Maximum value for the progress bar
	public float max = 100.0f;
	//Current value for the progress bar
	public float value = 50.0f;
	
	//Local variables
	
	//Rect of the filled part of the bar
	Rect barRect;
	//Size that the filled bar sould be
	float maxSize;
	//The style used for the empty bar
	public GUIStyle emptyStyle;
	//The style used for the filled bar
	public GUIStyle fillStyle;
	
	//Called when the element is created
	public override void onCreate() {
		base.onCreate();
		emptyStyle = getCopyStyle("ProgressEmpty", "horizontalSlider");
		fillStyle = getCopyStyle("ProgressFull", "horizontalSlider");
	}
	public override void refreshStyle() {
		//If the style has a fixed height
		if (emptyStyle.fixedHeight > 0) {
			//Set the height of the element to the fixed height
			positionAndSize.height = emptyStyle.fixedHeight;
		}
	}
	public override void updatePosition(Vector2 newPosition) {
		base.updatePosition (newPosition);
		updatePositionDiff (animPositionDiff);
	}
	public override void updatePositionDiff(Vector2 animPositionDiff) {
		base.updatePositionDiff (animPositionDiff);
		barRect.x += animPositionDiff.x;
		barRect.y += animPositionDiff.y;
	}
	
	internal override void draw() {
		beforeDraw();
		
		if (value < min) { //If the current value is less than the min, fix its.
			value = min;
		} else if (value > max) { //If the value is more than the max, fix it.
			value = max;
		}
		barRect.width = maxSize * ((value - min) / (max - min));
		if (barRect.width < 10) { //Width needs to be atleast big enough to render the scroller
			barRect.width = 10;
		}
		GUI.Box (rect, "", emptyStyle);
		GUI.Box (barRect, "", fillStyle);
		base.draw ();
	}
	
	public override void refreshRect() {
		base.refreshRect();
		barRect = rect;
		maxSize = barRect.width;
	}
}

}
