using UnityEngine;
using System.Collections.Generic;

namespace iGUI {
//The iGUICountdown class inherits from iGUILoadingIndicator
public class iGUICountdown : iGUILoadingIndicator {
	
    /*
	 * Editable fields that apear in the inspector window
	 */

	//Current value of the countdown
	public float value = 9;
	//Callback to trigger once the countdown completes.
	[System.NonSerialized]
	[HideInInspector]
	public iGUIEventCallback completeCallback = null;
	//Action to execute once this countdown completes
	public iGUIAction[] onComplete = new iGUIAction[0];
	
	//Called when the element is created
	public override void onCreate() {
		base.onCreate();
		intValue = (int)value;
		label.text = "" + intValue;
	}
	public override List<string> getEventNames() {
		base.getEventNames();
		eventNames.Add("Complete");
		return eventNames;
	}
	protected override void afterInit () {
		base.afterInit();
		initActions(onComplete);
	}
	protected override void generateLabelStyle() {
		//Generate a default style
		labelStyle.alignment = TextAnchor.MiddleCenter;
		labelStyle.clipping = TextClipping.Overflow;
		
		float sizeValue = inputValueToRectValue(containerRect.height, positionAndSize.height);
		
		//Set font size to 70%
		if (!iGUIRoot.isTouchDevice) {
			labelStyle.fontSize = Mathf.RoundToInt(sizeValue*0.7f);
		} else {
			labelStyle.fontSize = Mathf.RoundToInt(sizeValue*dynamicFontSize);
		}
	}

	//Local variables
	
	//Float difference in value between frames
	private float diff;
	private int intValue;
	
	internal override void draw() {
		
		//If playing count down the value of the label
		if (isRotate) {
			diff = rotationSpeed*root.deltaTime;
			value -= diff;
			intValue = (int)(value+1f);
			label.text = "" + intValue;
		}
		
		if (value < 0) { //Countdown has reached 0.
			setEnabled(false);
			
			executeEvent("Complete");
			
			if (completeCallback != null) {
				completeCallback(this);
			}
			
			executeActions(onComplete);
		} else {
			base.draw();
		}
	}
	//Start a countdown
	public void startCountdown(int startValue) {
		value = startValue;
		setEnabled(true);
	}
}

}
