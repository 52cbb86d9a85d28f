/*
 * An integer text box for immediate-mode GUI that keeps the typed text in strValue and the last
 * accepted number in value. It turns away non-numeric edits and edits that overshoot the range.
 */
using UnityEngine;

namespace iGUI
{
internal class NumberFieldInt
{
	
	public int value;
	public int max;
	public int min;
	
	public string strValue = "";
	private string originalStrValue = "";
	
	private GUIStyle style;
	
	public NumberFieldInt(GUIStyle style, int min, int max) {
		this.min = min;
		this.max = max;
		this.style = style;
	}
	
	public void draw(Rect rect) { 
		originalStrValue = strValue;
		strValue = GUI.TextField(rect, strValue, style);
		int newValue = 0;
		if(strValue == "") {
			value = 0;
		}else if (int.TryParse(strValue, out newValue)) {
			if(newValue >= min && newValue <= max) {
				value = newValue;
				strValue = value.ToString();
			}else if((newValue > max && newValue > 0) || (newValue < min && newValue < 0)) {
				strValue = originalStrValue;
			}
		} else if (strValue != "-") {
			strValue = originalStrValue;
		}
	}
	public void setValue (int val) {
		strValue = val.ToString();
		value = val;
	}

	public void blurred () {
		setValue(value);
	}

}
}
