/*
 * Represents a contact as the sensors see it, driven mainly by the Info setter. Each new
 * DetectedUnitInfo updates the position, name and class, rebuilds the map and cool-view graphics
 * when the identified status flips, moves the unit between detected groups, and raises events. The
 * Position setter feeds an interpolated sat-map transform that Update advances each frame. Most
 * exposed properties answer from the resolved unit class when there is one, and otherwise fall
 * back on the DetectionClassification.
 */
using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;

public class DetectedUnit : BaseUnit {

	#region Delegates

	public delegate void EventHandler(DetectedUnit unit);
	/// <summary>
	/// Raised only from the Info setter, after all other updates, when the new info's IsIdentified
	/// differs from the previous one.
	/// </summary>
	public event EventHandler OnIdentifiedStatusChanged;

	#endregion

	#region Private variables

	/// <summary>
	/// Created on the first Position assignment. Update, SatMapPosition and SatMapRotation rely on
	/// a position having been set first.
	/// </summary>
	private InterpolatedTransform _SatMapTransform = null;

	private DetectedUnitInfo _Info = null;
	private DetectedGroup _Group = null;
	private DetectedUnitGraphics _Graphics = null;
	private PositionInfo _PositionInfo = null;

	#endregion

	#region Properties

	public DetectedUnitInfo Info
	{
		get
		{
			return _Info;
		}
		set
		{
			// Assigning info equal to the current one does nothing, so no graphics rebuild or
			// events happen.
			if (_Info != value)
			{
				// False on the first assignment because there is no previous info. Example: a
				// previous info that is unidentified plus a new one that is identified gives true.
				bool wasOutdated = _Info != null && _Info.IsIdentified != value.IsIdentified;
				// Captured before _Info is overwritten so a change of group id can be detected
				// further down.
				string previousGroupId = _Info != null ? _Info.DetectedGroupId : null;
				
				_Info = value;

				// Goes through the Position property so the sat-map transform, cool-view snap and
				// position event are all updated.
				Position = _Info.Position;
				gameObject.name = Name;

				if (_Info.IsIdentified)
				{
					// The class is resolved only for identified contacts. Null makes every
					// Class-based property fall back to the detection classification.
					Class = UnitySingleton<GameManager>.Instance.GetUnitClass(_Info.RefersToUnitClassId);
				}
				else
				{
					Class = null;
				}

				// Graphics is built on the first info and rebuilt when identification flips; the
				// old object is destroyed first.
				if (Graphics == null || wasOutdated)
				{
					if (Graphics != null)
					{
						Destroy(Graphics.gameObject);
						Graphics = null;
					}

					GameObject graphicsObject = new GameObject( "Graphics");
					if (graphicsObject != null)
					{
						graphicsObject.transform.parent = transform;
						graphicsObject.transform.localPosition = Vector3.zero;
						graphicsObject.transform.localRotation = Quaternion.identity;

						Graphics = graphicsObject.AddComponent<DetectedUnitGraphics>();
						Graphics.Unit = this;
					}
				}

				// The cool-view object is parented under the CoolViewManager's detected-unit
				// parent. It copies that parent's layer and active state, so it appears only when
				// that view does.
				if (CoolViewGraphics == null || wasOutdated)
				{
					if (wasOutdated)
					{
						Destroy(CoolViewGraphics.gameObject);
					}

					GameObject coolViewGraphicsObject = new GameObject(_Info.RefersToUnitName + " CoolViewDetectedUnit");
					if (coolViewGraphicsObject != null)
					{
						coolViewGraphicsObject.transform.parent = UnitySingleton<CoolViewManager>.Instance.CoolViewDetectedUnitParent;
						CoolViewGraphics = coolViewGraphicsObject.AddComponent<CoolViewUnitGraphics>();
						CoolViewGraphics.Unit = this;

						coolViewGraphicsObject.SetLayerRecursively(UnitySingleton<CoolViewManager>.Instance.CoolViewDetectedUnitParent.gameObject.layer);
						coolViewGraphicsObject.SetActiveRecursively(UnitySingleton<CoolViewManager>.Instance.CoolViewDetectedUnitParent.gameObject.active);
					}
				}

				// Membership is re-resolved when no group is held or the group id changed. The
				// unit joins the group found by id; when none is found but one is held, it leaves
				// that group.
				if (Group == null || previousGroupId != _Info.DetectedGroupId)
				{
					DetectedGroup group = UnitManager.Instance.GetDetectedGroup(_Info.DetectedGroupId);
					if (group != null)
					{
						group.Add(this);
					}
					else if (Group != null)
					{
						Group.Remove(this);
					}
				}

				// Fired after all state is updated, and before the identified-status event, so
				// listeners read the new info.
				PublishUpdatedEvent();
				
				if (wasOutdated)
				{
					if (OnIdentifiedStatusChanged != null) OnIdentifiedStatusChanged(this);
				}
			}
		}
	}

	public DetectedGroup Group
	{
		get
		{
			return _Group;
		}
		set
		{
			// Both the typed field here and the base class's copy are kept in step.
			_Group = value;
			base.Group = value;
		}
	}

	public DetectedUnitGraphics Graphics
	{
		get
		{
			return _Graphics;
		}
		set
		{
			_Graphics = value;
			base.Graphics = value;
		}
	}

	public override PositionInfo Position
	{
		get
		{
			return _PositionInfo;
		}
		set
		{
			// The new value is always stored, but the transform and event are refreshed only on
			// the first position or a real change.
			bool changed = _PositionInfo == null || !IsSamePosition(_PositionInfo, value);

			_PositionInfo = value;

			if (changed)
			{
				// The first position places the transform directly. Later ones only set targets
				// that Update interpolates toward.
				if (_SatMapTransform == null)
				{
					var posInSatMap = _PositionInfo.ToSatMapPosition();
					var rotInSatMap = _PositionInfo.ToSatMapRotation();
					_SatMapTransform = new InterpolatedTransform(posInSatMap, rotInSatMap);
				}
				else
				{
					_SatMapTransform.SetTargetPosition(_PositionInfo.ToSatMapPosition());
					_SatMapTransform.SetTargetRotation(_PositionInfo.ToSatMapRotation());
				}

				if (CoolViewGraphics != null)
				{
					// The cool view snaps at once even though the sat map interpolates.
					CoolViewGraphics.UpdateTransform(snap:true);
				}

				PublishPositionUpdatedEvent();
			}
		}
	}

	public override Vector3 SatMapPosition
	{
		get { return _SatMapTransform.Position; }
	}

	public override Quaternion SatMapRotation
	{
		get { return _SatMapTransform.Rotation; }
	}

	[ExposeProperty]
	public override string Id
	{
		get { return _Info.Id; }
	}

	[ExposeProperty]
	public override string Name
	{
		// Unidentified contacts are named from a spaced form of their classification followed by "
		// Contact".
		get { return Info.IsIdentified ? Info.RefersToUnitName : Info.DetectionClassification.ToString().InsertSpaceBeforeCapitalLetters() + " Contact"; }
	}

	[ExposeProperty]
	public override string ClassId
	{
		// Example: an unidentified Torpedo contact gives "unknownTorpedo".
		get { return Info.IsIdentified ? Info.RefersToUnitClassId : "unknown" + Info.DetectionClassification.ToString(); }
	}

	[ExposeProperty]
	public override string ClassShortName
	{
		get { return Class != null ? Class.UnitClassShortName : _Info.DomainType.ToString(); }
	}

	[ExposeProperty]
	public override string ClassLongName
	{
		get { return Class != null ? Class.UnitClassLongName : Info.DetectionClassification.ToString().InsertSpaceBeforeCapitalLetters(); }
	}

	[ExposeProperty]
	public override string ModelFileName
	{
		// Without a class, the model is a generic one per classification, and several
		// classifications share a model. Classifications not listed get "unknown".
		get 
		{
			if (Class != null) return Class.UnitModelFileName;
			switch (_Info.DetectionClassification)
			{
				case GameConstants.DetectionClassification.RadarSignatureLessThan50m:
					return "unknownSurfaceSmall";
				case GameConstants.DetectionClassification.RadarSignature50To100m:
					return "unknownSurfaceMedium";
				case GameConstants.DetectionClassification.RadarSignatureOver100m:
					return "unknownSurfaceLarge";
				case GameConstants.DetectionClassification.RadarSignatureAircraftFixedWing:
					return "unknownFixedWing";
				case GameConstants.DetectionClassification.RadarSignatureAircraftFixedWingLarge:
					return "unknownFixedWingLarge";
				case GameConstants.DetectionClassification.RadarSignatureAircraftHelicopter:
					return "unknownHeli";
				case GameConstants.DetectionClassification.Missile:
				case GameConstants.DetectionClassification.Torpedo:
				case GameConstants.DetectionClassification.LargeObjectMissileTorpedo:
					return "unknownMissile";
				case GameConstants.DetectionClassification.SonarSignatureSubmarineOrNuclearBlast:
				case GameConstants.DetectionClassification.SonarSignatureSubmarine:
					return "unknownSubmarine";
				case GameConstants.DetectionClassification.Mine:
				case GameConstants.DetectionClassification.Sonobuoy:
					return "unknownSunobuoy";
				case GameConstants.DetectionClassification.LandInstallation:
					return "unknownLandInstallation";
				default:
					return "unknown";
			}
		}
	}

	[ExposeProperty]
	public override bool IsGroupMainUnit
	{
		get
		{
			if (Group != null)
			{
				return (Group.MainUnit == this);
			}
			return false;
		}
	}

	[ExposeProperty]
	public override bool IsInGroup
	{
		// Taken from the info's group id, whereas HasFormationOrder depends on a resolved local
		// group. The two differ when the id names a group not found locally.
		get { return !string.IsNullOrEmpty(_Info.DetectedGroupId); }
	}

	[ExposeProperty]
	public override string GroupId
	{
		get { return _Info.DetectedGroupId; }
	}

	[ExposeProperty]
	public override bool HasFormationOrder
	{
		get { return Group != null; }
	}

	[ExposeProperty]
	public override bool HasRunway
	{
		get { return Class != null && Class.CarriedRunwayStyle > 0; }
	}

	[ExposeProperty]
	public override bool IsDetection
	{
		get { return true; }
	}

	[ExposeProperty]
	public override bool IsAircraft
	{
		get
		{
            // When identified, missiles and torpedoes are excluded. When unidentified, only the
            // three aircraft radar classifications count.
            return Class != null ? Class.IsAircraft && !Class.IsMissileOrTorpedo : Info.DetectionClassification == GameConstants.DetectionClassification.RadarSignatureAircraftFixedWing || Info.DetectionClassification == GameConstants.DetectionClassification.RadarSignatureAircraftFixedWingLarge || Info.DetectionClassification == GameConstants.DetectionClassification.RadarSignatureAircraftHelicopter;
		}
	}

	[ExposeProperty]
	public override bool IsHelicopter
	{
		get { return Class != null ? Class.UnitType == GameConstants.UnitType.Helicopter : Info.DetectionClassification == GameConstants.DetectionClassification.RadarSignatureAircraftHelicopter; }
	}

	[ExposeProperty]
	public override bool IsSubmarine
	{
		// When unidentified, only SonarSignatureSubmarine counts, not
		// SonarSignatureSubmarineOrNuclearBlast.
		get { return Class != null ? Class.IsSubmarine : Info.DetectionClassification == GameConstants.DetectionClassification.SonarSignatureSubmarine; }
	}

	[ExposeProperty]
	public override bool IsSurfaceShip
	{
		get { return Class != null ? Class.IsSurfaceShip : Info.DetectionClassification == GameConstants.DetectionClassification.RadarSignatureLessThan50m || Info.DetectionClassification == GameConstants.DetectionClassification.RadarSignature50To100m || Info.DetectionClassification == GameConstants.DetectionClassification.RadarSignatureOver100m; }
	}

	[ExposeProperty]
	public override bool IsMissileOrTorpedo
	{
		get { return Class != null ? Class.IsMissileOrTorpedo : Info.DetectionClassification == GameConstants.DetectionClassification.Missile || Info.DetectionClassification == GameConstants.DetectionClassification.Torpedo; }
	}

	[ExposeProperty]
	public override bool IsLandInstallation
	{
		get { return Class != null ? Class.UnitType == GameConstants.UnitType.LandInstallation : Info.DetectionClassification == GameConstants.DetectionClassification.LandInstallation; }
	}

	[ExposeProperty]
	public override bool IsSonobuoy
	{
		get { return Class != null ? Class.UnitType == GameConstants.UnitType.Sonobuoy : Info.DetectionClassification == GameConstants.DetectionClassification.Sonobuoy; }
	}

	[ExposeProperty]
	public override bool IsMine
	{
		get { return Class != null ? Class.UnitType == GameConstants.UnitType.Mine : Info.DetectionClassification == GameConstants.DetectionClassification.Mine; }
	}

	[ExposeProperty]
	public override GameConstants.DetectionClassification DetectionClassification
	{
		get { return Info.DetectionClassification; }
	}

	[ExposeProperty]
	public override int DamagePercent
	{
		get { return Info.KnownDamagePercent; }
	}

	public override WeatherSystemInfo WeatherSystem
	{
		get { return Info.WeatherSystemInfo; }
	}

	[ExposeProperty]
	public override double ActualSpeedKph
	{
		get { return _PositionInfo.ActualSpeedKph; }
	}

	[ExposeProperty]
	public override GameConstants.UnitSpeedType ActualSpeed
	{
		// Without a class, the result is Stopped whatever the reported speed.
		get { return Class != null ? Class.GetSpeedTypeFromKph(ActualSpeedKph) : GameConstants.UnitSpeedType.Stopped; }
	}

	[ExposeProperty]
	public override GameConstants.FireLevel FireLevel
	{
		get { return _Info.KnownFireLevel; }
	}

	[ExposeProperty]
	public override float HeightOverSeaLevelM
	{
		// Reports 0 when the position carries no height.
		get { return _PositionInfo.HasHeightOverSeaLevel ? _PositionInfo.HeightOverSeaLevelM : 0; }
	}

	public override void DestroyUnit(bool isUnitKilled)
	{
		// The killed flag is set before removal, so it is already in place when the manager and
		// the base class handle the unit.
		IsKilled = isUnitKilled;

		// Tell the unit manager to remove it without going through this function again
		UnitManager.Instance.RemoveDetection(this);

		base.DestroyUnit(isUnitKilled);
	}

	public override bool IsIdentified
	{
		get { return _Info.IsIdentified; }
	}

	public override bool IsEnemy
	{
		get { return _Info.FriendOrFoeClassification == GameConstants.FriendOrFoe.Foe; }
	}

	public override bool IsFriendly
	{
		get { return _Info.FriendOrFoeClassification == GameConstants.FriendOrFoe.Friend; }
	}

	public GameConstants.FriendOrFoe FriendOrFoeClassification
	{
		get { return _Info.FriendOrFoeClassification; }
	}

	public DetecedUnitSensorInfo LastDetectedSensorInfo
	{
		get
		{
			// The last list entry is taken as the most recent sensor. An empty list yields a new
			// placeholder named "Intelligence" on every call; it is not stored.
			if (_Info.DetectionSensors.Count > 0)
			{
				return _Info.DetectionSensors[_Info.DetectionSensors.Count - 1];
			}
			return new DetecedUnitSensorInfo()
			{
				SensorName = "Intelligence"
			};
		}
	}

	public List<DetecedUnitSensorInfo> DetectionSensors
	{
		get { return _Info.DetectionSensors; }
	}

	public double DetectedGameTimeMs
	{
		get { return _Info.DetectedGameTimeMs; }
	}

	#endregion

	#region Initialization


	private void Update()
	{
		// Advances the sat-map interpolation by this frame's elapsed time.
		_SatMapTransform.Update(Time.deltaTime);
	}

	#endregion

	#region Parent class overrides

	public override void SetGroup(BaseGroup baseGroup)
	{
		// Anything that is not a DetectedGroup becomes null through the as cast.
		Group = baseGroup as DetectedGroup;
	}

	public override string GetTooltip()
	{
		string toolTip = Name;

		toolTip += System.Environment.NewLine + string.Format(Language.Get("DET_INFO_POSITION_FIXED"), (Info.IsFixed ? Language.Get("ID_YES").ToUpper() : Language.Get("ID_NO").ToUpper()));
		toolTip += System.Environment.NewLine + string.Format(Language.Get("DET_INFO_IS_IDENTIFIED"), (Info.IsIdentified ? Language.Get("ID_YES").ToUpper() : Language.Get("ID_NO").ToUpper()));
		toolTip += System.Environment.NewLine + string.Format(Language.Get("UNIT_INFO_CLASS") + ": {0}", ClassLongName);
		toolTip += System.Environment.NewLine + string.Format(Language.Get("UNIT_INFO_GROUP") + " {0}", (Group != null ? Group.Name : Language.Get("UNIT_INFO_NONE")));
		if (IsGroupMainUnit)
		{
			toolTip += string.Format(" [{0}]", Language.Get("UNIT_INFO_GROUP_LEADER"));
		}
		// Health is shown as the complement of damage: 35 damage shows 65.
		toolTip += System.Environment.NewLine + string.Format(Language.Get("UNIT_INFO_HEALTH") + " {0}", 100 - DamagePercent);
		if (FireLevel != GameConstants.FireLevel.NoFire)
		{
			// The localisation key is built from the fire level's enum name.
			toolTip += string.Format(" [{0}]", Language.Get("E_FireLevel_" + FireLevel.ToString()).ToUpper());
		}

		toolTip += System.Environment.NewLine + string.Format(Language.Get("DET_INFO_ACTIVE_RADAR_TIP") + ": {0}", Info.IsKnownToUseActiveRadar ? Language.Get("ID_YES").ToUpper() : Language.Get("ID_NO").ToUpper());
		toolTip += System.Environment.NewLine + string.Format(Language.Get("DET_INFO_ACTIVE_SONAR_TIP") + ": {0}", Info.IsKnownToUseActiveSonar ? Language.Get("ID_YES").ToUpper() : Language.Get("ID_NO").ToUpper());

		// Altitude is shown only for contacts that are neither surface ships nor land
		// installations.
		if (!IsSurfaceShip && !IsLandInstallation)
		{
			toolTip += System.Environment.NewLine + string.Format(Language.Get("UNIT_INFO_ALTITUDE") + ": {0}M", HeightOverSeaLevelM);
		}

		return toolTip;
	}

	public override string GetLabel()
	{
		string label = string.Empty;

		// Land installations show Name, and aircraft show the short class name, which is the
		// domain type when unidentified. Everything else shows Name, with the short class name in
		// parentheses only once identified.
		if (IsLandInstallation)
		{
			label = Name;
		}
		else if (IsAircraft)
		{
			label = ClassShortName;
		} 
		else 
		{
			label = Name;
			if (IsIdentified) label = label + " (" + ClassShortName + ")";
		}
		
		return label;
	}

	#endregion
}
