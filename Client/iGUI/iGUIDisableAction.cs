namespace iGUI
{
	/// <summary>
	/// Disables its targets.
	/// </summary>
	public class iGUIDisableAction : iGUIAction
	{
		public iGUIDisableAction()
		{
		}

		public override void act(iGUIElement caller)
		{
			foreach (iGUIElement target in targets)
			{
				target.setEnabled(false);
			}
		}
	}
}
