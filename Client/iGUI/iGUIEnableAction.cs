namespace iGUI
{
	/// <summary>
	/// Enables its targets.
	/// </summary>
	public class iGUIEnableAction : iGUIAction
	{
		public iGUIEnableAction()
		{
		}

		public override void act(iGUIElement caller)
		{
			foreach (iGUIElement target in targets)
			{
				target.setEnabled(true);
			}
		}
	}
}
