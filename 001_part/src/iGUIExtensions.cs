using UnityEngine;

using iGUI;

public static class iGUIExtensions
{
	public static void destroy(this iGUIElement element)
	{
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
}
