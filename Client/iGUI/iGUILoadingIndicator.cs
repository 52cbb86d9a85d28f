using UnityEngine;

namespace iGUI {
//The iGUILoadingIndicator class inherits from iGUIElement
public class iGUILoadingIndicator : iGUIElement {
	
    /*
	 * Editable fields that apear in the inspector window
	 */

	//Which predefined loading indicator this is
	public iGUILoadingType type;
	//Texture of loading indicator to use
	public Texture2D image;
	//Style used to display the text for the loading indicator
	public GUIStyle labelStyle;

	//Scale mode used to draw the image
	public ScaleMode scaleMode = ScaleMode.ScaleToFit;
	//Render with alpha blending
	public bool alpha = true;
	//Aspect ration of the image
	public float aspectRatio = 0;
	//Direction to rotate the image
	public iGUIRotateDirection rotateDirection = iGUIRotateDirection.CounterClockWise;
	//Speed of rotation for the image
	public float rotationSpeed = 1.0f;
	//Number of steps used for stepped rotation images
	public int rotationSteps = 0;
	//Fonts custom font size, 0 = default
	public float dynamicFontSize = 0f;
	
	//Called when the element is created
	public override void onCreate() {
		base.onCreate();
		//Labels default text
		labelStyle = getCopyStyle("label");
		label.text = "Loading ...";
		backgroundColor = Color.black;
		labelStyle.normal.textColor = Color.black;
	}

	//Local variables
	
	//If the image should be rotated
	protected bool isRotate;
	//If the image is stepped rotation
	protected bool isStepped;
	//Time for stepped rotation images
	protected float stepTimer;
	//Rect for the loading indicator image
	protected Rect imageRect;
	//Current rotation angle
	protected float indicatorRotation = 0;
	
	public override void refreshStyle() {
		
		//The rotation steps, names and rotation direction are default values only, users can use custom images but they must use them correctly.
		if (type == iGUILoadingType.Smooth) { //Using the default Smooth loading indicator
			rotationSteps = 0;
			image = Resources.Load("loadingSmooth", typeof(Texture2D)) as Texture2D;
		} else if (type == iGUILoadingType.Stepped) { //Using the default stepped loading indicator
			rotationSteps = 18;
			image = Resources.Load("loadingStepped", typeof(Texture2D)) as Texture2D;
		}
		
		if (type != iGUILoadingType.Custom) { //If this isn't a custom loading indicator, we know the exact rotation direction of the predefined ones.
			if (rotateDirection == iGUIRotateDirection.CounterClockWise) { //Rotate counter clock wise (normal)
				aspectRatio = -1;
			} else { //Rotate clock wise (flipped vertial texture clock wise)
				aspectRatio = 1;
			}
		}
		
		isStepped = rotationSteps > 0;
		//Generate a label style
		generateLabelStyle();
		//Resize the font
		setDynamicFontSize(dynamicFontSize);
	}
	
	//Change the font size dynamically - 0 is default
	public void setDynamicFontSize(float fontSize) {
		dynamicFontSize = fontSize;
		if (root.dynamicFontResizing) {
			labelStyle.fontSize = Mathf.RoundToInt(rect.height*fontSize);
		} else if (iGUIRoot.isTouchDevice) {
			labelStyle.fontSize = 0;
		}
	}
	public override void refreshRect() {
		base.refreshRect();
		setDynamicFontSize(dynamicFontSize);
	}
	protected virtual void generateLabelStyle() {
		//Generate a default style
		labelStyle.alignment = TextAnchor.UpperCenter;
		labelStyle.clipping = TextClipping.Overflow;
		
		float sizeValue = inputValueToRectValue(containerRect.height, positionAndSize.height);
		
		//Set the padding so the label sits below the image
		labelStyle.padding.top = Mathf.RoundToInt(sizeValue);
	}

	internal override void draw() {
		beforeDraw();
		
		isRotate = Application.isPlaying && !Mathf.Approximately(rotationSpeed,0);
		
		if (image != null){
			
			//If rotating
			if (isRotate && e.type == EventType.repaint) {
				if (isStepped) {
					if (Time.realtimeSinceStartup > stepTimer) {
						if (rotateDirection == iGUIRotateDirection.CounterClockWise) {
							indicatorRotation -= (360f/rotationSteps);
							stepTimer = Time.realtimeSinceStartup + (1f/(rotationSpeed*rotationSteps));
						} else { 
							indicatorRotation += (360f/rotationSteps);
							stepTimer = Time.realtimeSinceStartup + (1f/(rotationSpeed*rotationSteps));
						}
					}
				} else {
					if (rotateDirection == iGUIRotateDirection.CounterClockWise) {
						indicatorRotation -= rotationSpeed*360.0f*root.deltaTime;
					} else {
						indicatorRotation += rotationSpeed*360.0f*root.deltaTime;
					}
				}
				indicatorRotation = indicatorRotation%360;
				GUIUtility.RotateAroundPivot(indicatorRotation, center);
			}
			
			//Draw Image in the background color
			if (image != null) {
				Color newColor2 = backgroundColor;
				newColor2.a = GUI.color.a;
				GUI.color = newColor2;
				GUI.DrawTexture(rect, image, scaleMode, alpha, aspectRatio); //Center
				GUI.color = newColor;
			}
			
			if (isRotate && e.type == EventType.repaint) { //Always reset the rotation
				GUIUtility.RotateAroundPivot(-indicatorRotation, center);
			}
		}
		
		GUI.Label(rect,label,labelStyle);

		base.draw();
	}
}

}
