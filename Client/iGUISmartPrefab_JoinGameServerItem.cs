/*
 * One clickable row in the server list. It shows a server's host name and localized scenario name,
 * and tells listeners when the row becomes selected.
 */
using UnityEngine;

using iGUI;

public class iGUISmartPrefab_JoinGameServerItem : MonoBehaviour
{
	[HideInInspector]
	public iGUIPanelClickable rootPnl;
	[HideInInspector]
	public iGUILabel serverNameLbl;
	[HideInInspector]
	public iGUILabel serverScenarioLbl;

	public delegate void EventHandler(iGUISmartPrefab_JoinGameServerItem item);

	public ServerInfo Server { get; private set; }

	public event EventHandler OnSelected;
	private bool bSelected;

	public void SetServer(ServerInfo server)
	{
		Server = server;
		// Init GUI
		if(server != null)
			serverNameLbl.label.text = server.HostName;
		else
			serverNameLbl.label.text = string.Empty;

		if(server != null && server.Scenario != null)
			serverScenarioLbl.label.text = server.Scenario.GameName.GetLocalized();
		else
			serverScenarioLbl.label.text = string.Empty;
	}

	public void rootPnl_Click(iGUIPanelClickable caller)
	{
		SetSelected(true);
	}

	public void SetSelected(bool selected)
	{
		// Only a real change is applied. OnSelected is raised only on becoming selected, so
		// deselecting a row from outside never re-enters the listener.
		if(bSelected != selected)
		{
			bSelected = selected;
			rootPnl.setHightlighted(bSelected);
			if(bSelected && OnSelected != null)
				OnSelected(this);
		}
	}
}
