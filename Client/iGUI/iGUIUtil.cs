/*
 * Static helpers shared by GUI elements: an RGB↔HSV conversion whose hue runs 0–6 in sixths, an
 * interpolation between two HSVA colors, and an immediate-mode 2D slider. lerpHsva rebuilds RGB
 * with the same six-segment hue blend and white/black mixing used by the color picker. The slider
 * keeps its grab offset in one static field between mouse events, so all slider2D controls share
 * it.
 */
using System;
using UnityEngine;

namespace iGUI
{
public class iGUIUtil
{
  public iGUIUtil ()
  {
  }

	private static Vector2 offset;

	/// <summary>
	/// A fixed hint for GetControlID keeps slider IDs consistent between layout and repaint passes.
	/// </summary>
	private static int slider2Dhash = "Slider2D".GetHashCode ();

	/// <summary>
	/// Hue is measured in sixths of the circle. For example, pure blue (0,0,1) gives 4, and
	/// (1,0,0.5) gives −0.5 % 6 = −0.5, which becomes 5.5 after the +6 below. Grays get hue 0 and
	/// saturation 0.
	/// </summary>
	public  static Vector3 rgbToHsv (Color rgb) {
		float max = Mathf.Max (Mathf.Max (rgb.r, rgb.g), rgb.b);
		float min = Mathf.Min (Mathf.Min (rgb.r, rgb.g), rgb.b);
		float chroma = max - min;
		float h = 0.0f;
		float s = 0.0f;
		float v = max;
            
		if(chroma == 0f) {
			h = 0f;
		} else if(max == rgb.r) {
			h = ((rgb.g - rgb.b)/chroma) % 6f;
		} else if(max == rgb.g) {
			h = ((rgb.b - rgb.r) / chroma) + 2f;
		} else {
			h = ((rgb.r - rgb.g) / chroma) + 4f;
		}

		if(v == 0f || chroma == 0f) {
			s = 0f;
		} else {
			s = chroma/v;
		}
            
		if(h < 0.0f) {
			h = h + 6f;
		}
            
		return new Vector3(h, s, v);
	}

	public static Vector4 rgbaToHsva(Color color) {
		Vector3 hsv = rgbToHsv(color);
		return new Vector4(hsv.x, hsv.y, hsv.z, color.a);
	}

	
/// <summary>
/// All four components are interpolated linearly, and hue does not wrap: 5.5 to 0.5 at t = 0.5
/// passes through 3, cyan. A hue of 6 or more falls to red. The mix toward black uses 1 − value.
/// </summary>
public static Color lerpHsva(Vector4 fromHsva, Vector4 toHsva, float t) {
	Vector4 hsva = Vector4.Lerp(fromHsva, toHsva, t);
	int hi = (int)hsva.x;
	Color baseColor1, baseColor2;
	Color pureColor; // normal bright colorful color, that we use in our rgb color it is the essential color before to apply white or black to it.
	switch (hi) {
	case 0:
		baseColor1 = Color.red;
		baseColor2 = new Color(1f, 1f, 0f, 1f);
		break;
	case 1:
		baseColor1 = new Color(1f, 1f, 0f, 1f);
		baseColor2 = Color.green;
		break;
	case 2:
		baseColor1 = Color.green;
		baseColor2 = new Color(0f, 1f, 1f, 1f);
		break;
	case 3:
		baseColor1 = new Color(0f, 1f, 1f, 1f);
		baseColor2 = Color.blue;
		break;
	case 4:
		baseColor1 = Color.blue;
		baseColor2 = new Color(1f, 0f, 1f, 1f);
		break;
	case 5:
		baseColor1 = new Color(1f, 0f, 1f, 1f);
		baseColor2 = Color.red;
		break;		
	default:
		baseColor1 = Color.red;
		baseColor2 = Color.red;
		break;
	}

	// The fractional part of the hue sets the position within its segment.
	pureColor = Color.Lerp(baseColor1, baseColor2, hsva.x - hi);
	Color newColor = Color.Lerp(Color.white, pureColor, hsva.y);
	 newColor = Color.Lerp (newColor, Color.black, 1.0f - hsva.z);
	
	newColor.a = hsva.w;
	
	return newColor;
}

	private static void swap(ref float f1, ref float f2) {
		float temp = f1;
		f1 = f2;
		f2 = temp;
	}
	
	/// <summary>
	/// Returns value unchanged when either style is null. pixelSize is pixels per unit after
	/// padding. For example, a 224 px rect over 0..1 gives 224, so x = 0.5 centers the thumb 112 px
	/// from the left edge.
	/// </summary>
	public static Vector2 slider2D(Rect rect, Vector2 value, Vector2 max, Vector2 min, GUIStyle bgStyle, GUIStyle thumbStyle) {
		
		if (bgStyle == null) {
			return value;
		}
		
		if (thumbStyle == null) {
			return value;
		}
		
		int id = GUIUtility.GetControlID (slider2Dhash, FocusType.Native);
		
		// Swapping the bounds lets callers pass them in either order.
		if (max.x < min.x) {swap (ref max.x, ref min.x);}
		if (max.y < min.y) {swap (ref max.y, ref min.y);}
		
		Vector2 pixelSize = new Vector2 ((rect.width - (bgStyle.padding.right + bgStyle.padding.left)) / (max.x - min.x), (rect.height - (bgStyle.padding.top + bgStyle.padding.bottom)) / (max.y - min.y));
		
		float cursorHeight = thumbStyle.fixedHeight != 0 ? thumbStyle.fixedHeight : thumbStyle.padding.vertical;
		float cursorWidth = thumbStyle.fixedWidth != 0 ? thumbStyle.fixedWidth : thumbStyle.padding.horizontal;
		Rect cursorPos = new Rect (rect.x + value.x * pixelSize.x - cursorWidth / 2.0f + bgStyle.padding.left - min.x * pixelSize.x, rect.y + value.y * pixelSize.y - cursorHeight / 2.0f + bgStyle.padding.top - min.y * pixelSize.y, cursorWidth, cursorHeight);
		
		Event current = Event.current;
		switch(current.GetTypeForControl(id)) {
			case EventType.mouseDown:
				if(rect.Contains(current.mousePosition)) {
					GUIUtility.hotControl = id;
					
					// A press on the thumb keeps the grab point so the thumb does not jump. A
					// press elsewhere uses offset (7,7), which centers a 14 px thumb under the
					// pointer, and moves the value there at once.
					if(cursorPos.Contains(current.mousePosition)) {
						offset = new Vector2(current.mousePosition.x - cursorPos.x, current.mousePosition.y - cursorPos.y);			
					} else {
						offset = new Vector2(7f,7f);
						value.x = (current.mousePosition.x - rect.x - offset.x + cursorWidth / 2.0f - bgStyle.padding.left) / pixelSize.x + min.x;
						value.y = (current.mousePosition.y - rect.y - offset.y + cursorHeight / 2.0f - bgStyle.padding.top) / pixelSize.y + min.y;
						value.x = Mathf.Clamp(value.x, min.x, max.x);
						value.y = Mathf.Clamp(value.y, min.y, max.y);

					}
					// The press is consumed so that other controls do not also act on it.
					Event.current.Use();	
				}
			break;
			
			case EventType.mouseUp:
			if(GUIUtility.hotControl == id) {
				GUIUtility.hotControl = 0;
			}
			break;
			
			case EventType.mouseDrag:
				if(GUIUtility.hotControl == id) {
				// While this control is hot, the value follows the pointer minus the grab offset
				// and is clamped to the range.
				value.x = ((current.mousePosition.x - rect.x) + cursorWidth / 2.0f - offset.x - bgStyle.padding.left) / pixelSize.x + min.x;
				value.y = ((current.mousePosition.y - rect.y) + cursorHeight / 2.0f - offset.y - bgStyle.padding.top) / pixelSize.y + min.y;
				value.x = Mathf.Clamp(value.x, min.x, max.x);
				value.y = Mathf.Clamp(value.y, min.y, max.y);
				}
			break;
			// Drawing happens only on repaint, with the thumb drawn after the background.
			case EventType.repaint:
				bgStyle.Draw(rect, GUIContent.none, id);
				thumbStyle.Draw(cursorPos, GUIContent.none, id);
			break;
		}
		return value;
	}
}
}
