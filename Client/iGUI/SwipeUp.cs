/*
 * Matches when GestureManager's velocity y exceeds 400 and exceeds five times the absolute x.
 */
using UnityEngine;

namespace iGUI
{
public class SwipeUp : GestureRecognitor
{
	public override bool validateGesture ()
	{
		return GestureManager.velocityVector.y > 400 && 
			GestureManager.velocityVector.y > Mathf.Abs(GestureManager.velocityVector.x) * 5;
	}
}
}
