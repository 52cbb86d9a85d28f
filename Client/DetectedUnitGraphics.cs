/*
 * Draws a detected unit's position region as an orange vector line on the satellite map. Each unit
 * update destroys and rebuilds the line, and a satellite zoom redraws it. Destroying the component
 * frees the line.
 */
using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;

public class DetectedUnitGraphics : BaseUnitGraphics {

	#region Private variables

	private VectorLine _DetectionRegionLine = null;
	private DetectedUnit _Unit = null;
	#endregion

	#region Properties

	public DetectedUnit Unit
	{
		get
		{
			return _Unit;
		}
		set
		{
			if (_Unit != value)
			{
				_Unit = value;
				base.Unit = value;
			}
		}
	}

	#endregion

	#region Initialization & Destruction

	protected override void OnDestroy()
	{
		base.OnDestroy();
		RemoveDetectionRegionLine();
	}

	#endregion

	#region Parent class overrides

	protected override void OnUnitUpdated(BaseUnit unit)
	{
		base.OnUnitUpdated(unit);
		CreateDetectionRegionLines();
	}

	protected override void OnSateliteControllerZoomed()
	{
		base.OnSateliteControllerZoomed();
		if (_DetectionRegionLine != null)
		{
			Vector.DrawLine3D(_DetectionRegionLine);
		}
	}

	#endregion

	#region Private methods

	private void CreateDetectionRegionLines()
	{
		RemoveDetectionRegionLine();
        // Unit and its Info must be set here. No line is drawn for missiles, torpedoes, fixed
        // units or an empty region, so the line stays removed.
        if ((!_Unit.IsMissileOrTorpedo) && (!_Unit.Info.IsFixed) && (_Unit.Info.PositionRegion.Count > 0))
		{
			RegionInfo region = _Unit.Info.PositionRegion;
			Vector3[] points = new Vector3[region.Count];
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = region.Coordinates[i].ToSatMapPosition();
				// Each region coordinate is mapped to satellite map space and then lowered by 50
				// on the y axis.
				points[i].y -= 50;
			}

			Material mat = UnitySingleton<GUIManager>.Instance.DetectionRegionMaterial;
			_DetectionRegionLine = new VectorLine("Region", points, new Color(1f, 0.5f, 0f), mat, UnitySingleton<GUIManager>.Instance.VectorLineWidth, 0, LineType.Continuous, Joins.None);
			_DetectionRegionLine.vectorObject.layer = LayerMask.NameToLayer("SatelliteUnits");
			// The points are already map positions, so the line object sits at the origin.
			_DetectionRegionLine.vectorObject.transform.position = Vector3.zero;
			Vector.DrawLine3D(_DetectionRegionLine);
		}
	}

	private void RemoveDetectionRegionLine()
	{
		if (_DetectionRegionLine != null)
		{
			Vector.DestroyLine(_DetectionRegionLine);
			_DetectionRegionLine = null;
		}
	}

	#endregion
}
