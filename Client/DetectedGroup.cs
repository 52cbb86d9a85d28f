/*
 * Holds a group of detected units whose membership follows a DetectedGroupInfo: assigning new info
 * refetches the units, makes the first unit the main unit and publishes an update. Add and Remove
 * keep the main unit set to a member whenever the group is not empty. The typed Graphics and
 * MainUnit setters also store their value in the base class. Killing or destroying the group
 * removes it from UnitManager.
 */
using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;

public class DetectedGroup : BaseGroup
{

	#region private variables

	private DetectedGroupGraphics _Graphics = null;
	private DetectedGroupInfo _Info = null;
	private DetectedUnit _MainUnit = null;

	#endregion

	#region Properties

	public override int UnitCount
	{
		// Counted from the info's id list, so it can differ from the number of units actually
		// held.
		get { return _Info.DetectedUnitIds.Count; }
	}

	public override string Id
	{
		get { return Info.Id; }
	}

	public override string Name
	{
		get { return Info.Name; }
	}

	public DetectedGroupGraphics Graphics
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

	public DetectedGroupInfo Info
	{
		get
		{
			return _Info;
		}
		set
		{
			if(_Info != value)
			{
				_Info = value;
				FetchUnits();
				if (_Units.Count > 0)
				{
					MainUnit = _Units[0] as DetectedUnit;
				}
				PublishUpdatedEvent();
			}
		}
	}

	public DetectedUnit MainUnit
	{
		get
		{
			return _MainUnit;
		}
		private set
		{
			_MainUnit = value;
			base.MainUnit = value;
		}
	}

	public GameConstants.FriendOrFoe FriendOrFoeClassification
	{
		get
		{
			DetectedUnit unit = MainUnit;
			if (unit != null)
			{
				return unit.FriendOrFoeClassification;
			}
			return GameConstants.FriendOrFoe.Neutral;
		}
	}

	#endregion

	#region Initialization & Destruction

	protected override void OnDestroy()
	{
		if (UnitManager.Instance != null)
		{
			UnitManager.Instance.RemoveDetectedGroup(this);
		}
		base.OnDestroy();
	}

	#endregion

	#region Parent class overrides

	public override bool Add(BaseUnit unit)
	{
		if (base.Add(unit))
		{
			// The first unit added to an empty group becomes the main unit.
			if (_Units.Count == 1)
			{
				MainUnit = unit as DetectedUnit;
			}
			return true;
		}
		return false;
	}

	public bool Add(List<DetectedUnit> units)
	{
		// Every unit is tried even after a failure, and the result is false if any single add
		// failed.
		bool retVal = true;
		foreach (DetectedUnit unit in units)
		{
			if (!Add(unit))
			{
				retVal = false;
			}
		}
		return retVal;
	}

	public override bool Remove(BaseUnit unit)
	{
		if (base.Remove(unit))
		{
			if (MainUnit == null && _Units.Count > 0)
			{
				MainUnit = _Units[0] as DetectedUnit;
			}
			return true;
		}
		return false;
	}

	public override void Kill()
	{
		if (UnitManager.Instance != null)
		{
			UnitManager.Instance.RemoveDetectedGroup(this);
		}
		base.Kill();
	}

	protected override void GetUnits()
	{
		Add(UnitManager.Instance.GetDetectedUnitsInGroup(Id));
	}

	#endregion
}
