/*
 * Extension methods that destroy, enable, disable and fade iGUI elements, either at once or
 * through an action component added to the element with a delay and the element as its single
 * target. The enabled and passive checks recurse up the container chain.
 */
using UnityEngine;

using iGUI;

public static class iGUIExtensions
{
	public static void destroy(this iGUIElement element)
	{
		// The container is read before the destroy so that it can still be refreshed afterwards.
		iGUIElement	container	= element.container;
		
		Object.DestroyImmediate(element.gameObject);
	
		if(container != null)
		{
			container.refreshRect();
		}
	}
	
	public static void destroy(this iGUIElement element, float delay)
	{
		iGUIDestroyAction	act					= element.gameObject.AddComponent<iGUIDestroyAction>();
							act.delay			= delay;
							act.targets			= new iGUIElement[] { element };
							act.startActRoutine(element);
	}
	
	public static bool	isEnabled(this iGUIElement element)
	{
		if(!element.enabled)
		{
			return false;
		}
		
		// An enabled element inside a disabled container reports false, because every ancestor
		// must be enabled too.
		if(element.container != null)
		{
			return element.container.isEnabled();
		}
		
		return true;
	}
	
	public static bool isPassive(this iGUIElement element)
	{
		if(element.passive)
		{
			return true;
		}
		
		// A single passive ancestor makes the element passive.
		if(element.container != null)
		{
			return element.container.isPassive();
		}
		
		return false;
	}
	
	public static void setEnabled(this iGUIElement element, bool enabled, float delay)
	{
		iGUIAction act  = null;

		if(enabled)
		{
			act = element.gameObject.AddComponent<iGUIEnableAction>();
		}
		else
		{
			act = element.gameObject.AddComponent<iGUIDisableAction>();
		}
		
		act.delay       = delay;
		act.targets     = new iGUIElement[] { element };
		act.startActRoutine(element);
	}

	/// <summary>
	/// Shows the element, fading it in from transparent to its opacity over half a second.
	/// </summary>
	public static void fadeIn(this iGUIElement element)
	{
		// An opacity of zero or less falls back to 1, so an element that was faded fully out still
		// becomes visible, for example fading from 0 to 1 rather than from 0 to 0.
		float opacity = element.opacity > 0f ? element.opacity : 1f;
		element.setEnabled(true);
		element.fadeTo(0f, opacity, 0f, 0.5f);
	}
}
