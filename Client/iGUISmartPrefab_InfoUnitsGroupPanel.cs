/*
 * Shows one group's units as a row of buttons next to a toggle that selects the whole group, and
 * keeps the row in step with the group. Assigning Group moves the event subscriptions from the old
 * group to the new one and rebuilds the row. The group's updated, killed and selection events then
 * rebuild the row, destroy the panel or re-highlight the buttons.
 */
using UnityEngine;
using System.Linq;

using iGUI;

public class iGUISmartPrefab_InfoUnitsGroupPanel : MonoBehaviour
{
	[HideInInspector]
	public iGUISelectedUnitsContainer unitsContainer;
	[HideInInspector]
	public iGUIToggleButton groupSelectBtn;
	[HideInInspector]
	public iGUIAutoSizePanel rootPanel;
	
	// Prefab properies
	private BaseGroup _Group = null;

	public BaseGroup Group {
		get { return _Group; }
		set 
		{
			// Assigning the same group again does nothing, so the handlers are never subscribed
			// twice.
			if(_Group != value)
			{
				if(_Group != null) {
					_Group.OnUpdated -= OnGroupUpdated;
					_Group.OnKilled -= OnGroupKilled;
					_Group.OnSelectionChanged -= OnGroupSelectionChanged;
				}
				_Group = value;
				if(_Group != null) {
					_Group.OnUpdated += OnGroupUpdated;
					_Group.OnKilled += OnGroupKilled;
					_Group.OnSelectionChanged += OnGroupSelectionChanged;
					if(_Group.IsDetection)
						unitsContainer.overlayColor = Color.red;
				}
				fetchGroupUnits();
			}
		}
	}
	
	private void OnDestroy() {
		// Clearing Group unsubscribes from the group's events, so a destroyed panel is not called
		// back.
		Group = null;
	}
	
	public void unitsContainer_Init(iGUISelectedUnitsContainer caller)
	{
		fetchGroupUnits();
	}
	
	private void autoSizeGroupBtn()
	{
		groupSelectBtn.setHeight(unitsContainer.rect.height);
	}
	
	/// <summary>
	/// The tooltip and buttons are cleared first, so a null group leaves an empty row. The toggle's
	/// height is matched to the container afterwards.
	/// </summary>
	private void fetchGroupUnits()
	{
		groupSelectBtn.label.tooltip = string.Empty;
		unitsContainer.removeAll();
		if(_Group != null)
		{
			groupSelectBtn.label.tooltip = _Group.GetTooltip();
			foreach(var u in _Group.Units)
			{
				iGUIButtonUnit btn = unitsContainer.addElement<iGUIButtonUnit>();
				btn.highlightOnUnitSelected = true;
				btn.setData(u);
				btn.clickCallback = onUnitButtonClicked;
				btn.doubleClickCallback = onUnitButtonDoubleClicked;
			}
		}
		autoSizeGroupBtn();
	}
	
	private void OnGroupUpdated(BaseGroup group)
	{
		if(_Group == group)
			fetchGroupUnits();
	}
	
	private void OnGroupKilled(BaseGroup group)
	{
		if(_Group == group && rootPanel != null)
			rootPanel.destroy();
	}
	
	private void OnGroupSelectionChanged(BaseGroup group)
	{
		if(_Group == group)
		{
			foreach(var btn in unitsContainer.items.OfType<iGUIButtonUnit>())
			{
				// A button stays highlighted while the whole group is selected, even if its own
				// unit is not.
				btn.setHighlighted(_Group.IsSelected || (btn.unit != null && btn.unit.IsSelected));
			}
		}
	}
	
	private void onUnitButtonClicked(iGUIElement caller)
	{		
		iGUIButtonUnit btn = caller as iGUIButtonUnit;
		if(btn != null && btn.unit != null)
		{
			UnitManager.Instance.Select(btn.unit, Input.GetKey (KeyCode.LeftShift), false);
			// The toggle is switched off and unlocked, so it can select the group again.
			groupSelectBtn.value = false;
			groupSelectBtn.readOnly = false;
		}
	}
	
	private void onUnitButtonDoubleClicked(iGUIElement caller)
	{
		iGUIButtonUnit btn = caller as iGUIButtonUnit;
		if(btn != null && btn.unit != null)
		{
			UnitManager.Instance.Select(btn.unit, Input.GetKey (KeyCode.LeftShift), false);
			UnitySingleton<CameraManager>.Instance.SetCameraFocus(btn.unit);
			groupSelectBtn.value = false;
			groupSelectBtn.readOnly = false;
		}
	}
	
	public void groupSelectBtn_ValueChange(iGUIToggleButton caller)
	{
		if(_Group != null && caller.value)
		{
			UnitManager.Instance.Select(_Group.MainUnit, Input.GetKey (KeyCode.LeftShift), true);
			// Locking stops a second click from switching the toggle off. Only a unit-button click
			// unlocks it.
			caller.readOnly = true;
		}
	}
}
