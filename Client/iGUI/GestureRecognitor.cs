/*
 * Base for the swipe tests that GestureManager runs in order after each move.
 */
using UnityEngine;

namespace iGUI
{
public abstract class GestureRecognitor
{
	public abstract bool validateGesture ();
}
}
