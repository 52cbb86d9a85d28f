using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using iGUI;
using RALRENOR.NavalWar.NWComms.GameConstants;

public partial class iGUICode_Game : MonoBehaviour
{
	[HideInInspector]public iGUIModalDialog missionBriefingModal;

	/// <summary>
	/// Fills the movement panel from the selected units that can move: the heights or depths and
	/// the speeds they support and have set, their waypoints and ranges as the toggles ask, and
	/// the indicators of the selected unit (or the group's main unit), which follow its position
	/// until the panel closes. Selected units that cannot move are shown passive.
	/// </summary>
	private void updateMovePlanner()
	{
		var prevUnit = movementPanel.userData as Unit;
		if (prevUnit != null)
		{
			prevUnit.OnPositionUpdated -= updateMovePanelIndicators;
		}
		movementPanel.userData = null;

		foreach (var unitBtn in selectedUnitsContainer.items.OfType<iGUIButtonUnit>())
		{
			var unit = unitBtn.unit as Unit;
			unitBtn.passive = unit == null || !unit.SupportsOrder(OrderType.Move);
		}

		var supportedHeightDepthPoints = new List<HeightDepthPoints>();
		var selectedHeightDepthPoints = new Dictionary<HeightDepthPoints, BaseUnit>();
		var supportedSpeedTypes = new List<UnitSpeedType>();
		var selectedSpeedTypes = new List<UnitSpeedType>();
		foreach (var unit in getActiveUnits().Where(u => u.SupportsOrder(OrderType.Move)))
		{
			supportedHeightDepthPoints.AddRange(unit.SupportedDepthHeight.Except(supportedHeightDepthPoints).ToList());
			supportedSpeedTypes.AddRange(unit.SupportedSpeedTypes.Except(supportedSpeedTypes).ToList());
			if (!selectedHeightDepthPoints.ContainsKey(unit.UserDefinedElevation))
			{
				selectedHeightDepthPoints.Add(unit.UserDefinedElevation, unit);
			}
			if (!selectedSpeedTypes.Contains(unit.UserDefinedSpeed))
			{
				selectedSpeedTypes.Add(unit.UserDefinedSpeed);
			}
		}
		updateMoveHeightDepthPanel(supportedHeightDepthPoints, selectedHeightDepthPoints);
		updateMoveSpeedPanel(supportedSpeedTypes, selectedSpeedTypes);

		showUnitWaypoints(moveShowAllWaypointsTglBtn.value);
		showOperatingRange(moveShowRangesTglBtn.value);

		var indicatorUnit = (CurrentSelectedGroup != null ? CurrentSelectedGroup.MainUnit : CurrentSelectedUnit) as Unit;
		if (indicatorUnit != null)
		{
			indicatorUnit.OnPositionUpdated += updateMovePanelIndicators;
			movementPanel.userData = indicatorUnit;
			updateMovePanelIndicators(indicatorUnit, false);
		}
	}
}
