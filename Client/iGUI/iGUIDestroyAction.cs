using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// Removes its targets from their containers and destroys them.
	/// </summary>
	public class iGUIDestroyAction : iGUIAction
	{
		public iGUIDestroyAction()
		{
		}

		public override void act(iGUIElement caller)
		{
			foreach (iGUIElement target in targets)
			{
				if (target == null)
				{
					continue;
				}
				iGUIContainer container = target.container as iGUIContainer;
				if (container != null)
				{
					container.removeElement(target);
				}
				else
				{
					Destroy(target.gameObject);
				}
			}
		}
	}
}
