/*
 * Keeps one lazily created registry of the player's units and groups, detected units and groups,
 * and the current selection. Server info objects come in through the AddOrUpdate methods. An
 * unknown id gets a new GameObject carrying the matching component, is registered in the lists and
 * raises its added events; a known id only has its Info replaced. Reset must run before anything
 * is added, because only it creates the scene containers that new objects are parented under. The
 * selected list follows each unit's IsSelected flag through AddSelectedUnit and
 * RemoveSelectedUnit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;

public class UnitManager
{
	public delegate void BaseGroupHandler(BaseGroup group);

	public delegate void BaseUnitHandler(BaseUnit unit);

	public delegate void DetectedGroupHandler(DetectedGroup group);

	public delegate void DetectedUnitHandler(DetectedUnit detection);

	public delegate void GroupHandler(Group group);

	public delegate void Handler();

	public delegate void UnitHandler(Unit unit);

	/// <summary>
	/// Created on the first read of Instance and kept for the rest of the process; Reset clears its
	/// contents but never replaces it.
	/// </summary>
	private static UnitManager _Instance;

	/// <summary>
	/// Parent for ungrouped detections and all detected groups; stays null until Reset runs
	/// GetContainerObjects.
	/// </summary>
	private GameObject _SatMapDetectionObject;

	private List<DetectedUnit> _DetectedUnits;

	private List<Unit> _PlayerUnits;

	/// <summary>
	/// Holds both own and detected units, so GetUnit and HasMissiles search both; every add and
	/// remove updates this list together with the specific one.
	/// </summary>
	private List<BaseUnit> _AllUnits;

	private List<Group> _PlayerGroups;

	private List<DetectedGroup> _DetectedGroups;

	/// <summary>
	/// Filled only by AddSelectedUnit and emptied by RemoveSelectedUnit or Reset, so it follows the
	/// units' IsSelected flags rather than driving them.
	/// </summary>
	private List<BaseUnit> _SelectedUnits;

	public static UnitManager Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = new UnitManager();
			}
			return _Instance;
		}
	}

	public GameObject SatMapUnitsObject
	{
		get;
		private set;
	}

	/// <summary>
	/// These read-only wrappers sit over the live lists, so callers see later changes but cannot
	/// edit them.
	/// </summary>
	public IList<BaseUnit> SelectedUnits
	{
		get
		{
			return _SelectedUnits.AsReadOnly();
		}
	}

	public IList<Unit> PlayerUnits
	{
		get
		{
			return _PlayerUnits.AsReadOnly();
		}
	}

	public IList<DetectedUnit> DetectedUnits
	{
		get
		{
			return _DetectedUnits.AsReadOnly();
		}
	}

	public IList<BaseUnit> AllUnits
	{
		get
		{
			return _AllUnits.AsReadOnly();
		}
	}

	public event BaseUnitHandler OnUnitAdded;

	public event BaseUnitHandler OnUnitRemoved;

	public event BaseGroupHandler OnGroupAdded;

	public event BaseGroupHandler OnGroupRemoved;

	public event UnitHandler OnPlayerUnitAdded;

	public event UnitHandler OnPlayerUnitRemoved;

	public event GroupHandler OnPlayerGroupAdded;

	public event GroupHandler OnPlayerGroupRemoved;

	public event DetectedUnitHandler OnDetectedUnitAdded;

	public event DetectedUnitHandler OnDetectedUnitRemoved;

	public event DetectedGroupHandler OnDetectedGroupAdded;

	public event DetectedGroupHandler OnDetectedGroupRemoved;

	public event BaseUnitHandler OnUnitSelected;

	public event BaseUnitHandler OnUnitDeselected;

	public event Handler OnSelectionCleared;

	private UnitManager()
	{
		_PlayerUnits = new List<Unit>();
		_DetectedUnits = new List<DetectedUnit>();
		_AllUnits = new List<BaseUnit>();
		_PlayerGroups = new List<Group>();
		_DetectedGroups = new List<DetectedGroup>();
		_SelectedUnits = new List<BaseUnit>();
	}

	public void Reset()
	{
		if (_AllUnits != null)
		{
			foreach (BaseUnit allUnit in _AllUnits)
			{
				// Unit objects are destroyed, but group objects are handled separately below.
				UnityEngine.Object.Destroy(allUnit.gameObject);
			}
			_AllUnits.Clear();
		}
		_PlayerUnits.Clear();
		_DetectedUnits.Clear();
		// The group lists are copied and cleared before destroying, so each loop walks a snapshot
		// rather than the live list.
		List<Group> list = new List<Group>(_PlayerGroups);
		_PlayerGroups.Clear();
		foreach (Group item in list)
		{
			UnityEngine.Object.Destroy(item.gameObject);
		}
		List<DetectedGroup> list2 = new List<DetectedGroup>(_DetectedGroups);
		_DetectedGroups.Clear();
		foreach (DetectedGroup item2 in list2)
		{
			UnityEngine.Object.Destroy(item2.gameObject);
		}
		_SelectedUnits.Clear();
		if (_SatMapDetectionObject != null)
		{
			// DestroyImmediate is used because Destroy is deferred, and GameObject.Find in
			// GetContainerObjects would otherwise find the dying container and reuse it.
			UnityEngine.Object.DestroyImmediate(_SatMapDetectionObject);
			_SatMapDetectionObject = null;
		}
		if (SatMapUnitsObject != null)
		{
			UnityEngine.Object.DestroyImmediate(SatMapUnitsObject);
			SatMapUnitsObject = null;
		}
		GetContainerObjects();
	}

	public void Select(BaseUnit unit)
	{
		Select(unit, false, false);
	}

	public void Select(BaseUnit unit, bool multiSelect)
	{
		Select(unit, multiSelect, false);
	}

	/// <summary>
	/// Without multiSelect the old selection is cleared first. For example, Select(a), then
	/// Select(b, true) leaves a and b selected, and a later Select(c) leaves only c. An already
	/// selected or null unit raises no OnUnitSelected.
	/// </summary>
	public void Select(BaseUnit unit, bool multiSelect, bool groupSelect)
	{
		if (!multiSelect)
		{
			ClearSelection();
		}
		if (unit != null && !unit.IsSelected)
		{
			unit.IsSelected = true;
			if (groupSelect && unit.Group != null)
			{
				unit.Group.IsSelected = true;
			}
			if (this.OnUnitSelected != null)
			{
				this.OnUnitSelected(unit);
			}
		}
	}

	/// <summary>
	/// When this is the only selected unit, the whole selection is cleared and OnSelectionCleared
	/// fires instead of OnUnitDeselected. A null unit throws.
	/// </summary>
	public void Deselect(BaseUnit unit)
	{
		if (unit.IsSelected)
		{
			if (SelectedUnits.Count == 1)
			{
				ClearSelection();
				return;
			}
			unit.IsSelected = false;
			if (this.OnUnitDeselected != null)
			{
				this.OnUnitDeselected(unit);
			}
		}
	}

	public void ClearSelection()
	{
		// The loop only ends if setting IsSelected to false leads to RemoveSelectedUnit dropping
		// index 0. The event fires even when nothing was selected.
		while (_SelectedUnits.Count > 0)
		{
			_SelectedUnits[0].IsSelected = false;
		}
		if (this.OnSelectionCleared != null)
		{
			this.OnSelectionCleared();
		}
	}

	public void AddSelectedUnit(BaseUnit unit)
	{
		// The flag must already be true, and the Contains check stops duplicates when this is
		// called twice.
		if (unit.IsSelected && !_SelectedUnits.Contains(unit))
		{
			_SelectedUnits.Add(unit);
		}
	}

	public void RemoveSelectedUnit(BaseUnit unit)
	{
		if (!unit.IsSelected && _SelectedUnits.Contains(unit))
		{
			_SelectedUnits.Remove(unit);
		}
	}

	public BaseUnit GetUnit(string id)
	{
		if (string.IsNullOrEmpty(id))
		{
			return null;
		}
        // Find returns the first match or null.
        return _AllUnits.Find((BaseUnit b) => { return b.Id == id; });
	}

	/// <summary>
	/// Checks own and detected units alike, unlike HasDetectedMissiles.
	/// </summary>
	public bool HasMissiles()
	{
        return _AllUnits.Find((BaseUnit d) => { return d.IsMissileOrTorpedo; }) != null;
	}

	public Unit GetPlayerUnit(string id)
	{
		if (string.IsNullOrEmpty(id))
		{
			return null;
		}
        return _PlayerUnits.Find((Unit b) => { return b.Id == id; });
	}

	public List<Unit> GetPlayerUnitsInGroup(string groupId)
	{
		if (string.IsNullOrEmpty(groupId))
		{
			return new List<Unit>();
		}
		return _PlayerUnits.FindAll((Unit b) => { return b.GroupId == groupId; });
	}

	public List<DetectedUnit> GetDetectedUnitsInGroup(string detectedGroupId)
	{
		if (string.IsNullOrEmpty(detectedGroupId))
		{
			return new List<DetectedUnit>();
		}
        return _DetectedUnits.FindAll((DetectedUnit d) => { return d.GroupId == detectedGroupId; });
	}

	public DetectedUnit GetDetectedUnit(string id)
	{
		if (string.IsNullOrEmpty(id))
		{
			return null;
		}
        // Matches on Info.Id, while GetUnit matches on Id.
        return _DetectedUnits.Find((DetectedUnit d) => { return d.Info.Id == id; });
	}

	public bool HasDetectedMissiles()
	{
        return _DetectedUnits.Find((DetectedUnit d) => { return d.IsMissileOrTorpedo; }) != null;
	}

	/// <summary>
	/// Group is read only after Info is set, so a detection with no group goes under the detection
	/// container. An ungrouped new detection posts a single detection message. A grouped one posts
	/// a group message only if its group exists and IsValid; otherwise it posts none. Updating an
	/// existing detection raises no events.
	/// </summary>
	public void AddOrUpdateDetection(DetectedUnitInfo detectedInfo)
	{
		if (detectedInfo != null)
		{
			DetectedUnit detectedUnit = GetDetectedUnit(detectedInfo.Id);
			if (detectedUnit == null)
			{
				GameObject gameObject = new GameObject(detectedInfo.RefersToUnitName);
				detectedUnit = gameObject.AddComponent<DetectedUnit>();
				detectedUnit.Info = detectedInfo;
				if (detectedUnit.Group == null)
				{
					// This throws if Reset has not yet created the container.
					gameObject.transform.parent = _SatMapDetectionObject.transform;
					gameObject.SetLayerRecursively(_SatMapDetectionObject.layer);
				}
				_DetectedUnits.Add(detectedUnit);
				_AllUnits.Add(detectedUnit);
				if (this.OnUnitAdded != null)
				{
					this.OnUnitAdded(detectedUnit);
				}
				if (this.OnDetectedUnitAdded != null)
				{
					this.OnDetectedUnitAdded(detectedUnit);
				}
				if (!detectedUnit.IsInGroup)
				{
					MessageManager.Instance.CreateNewDetectionMessage(detectedUnit);
				}
				else if (detectedUnit.Group != null && detectedUnit.Group.IsValid)
				{
					MessageManager.Instance.CreateNewGroupDetectionMessage(detectedUnit.Group);
				}
			}
			else
			{
				detectedUnit.Info = detectedInfo;
			}
		}
		else
		{
			// A null detection is logged here, while the unit and group methods ignore null
			// silently.
			Debug.LogError("Detection is null!");
		}
	}

	/// <summary>
	/// The GameObject is not destroyed and unknown units are ignored. Deselect runs first, so
	/// selection events fire while the unit is still listed.
	/// </summary>
	public void RemoveDetection(DetectedUnit detectedUnit)
	{
		if (_DetectedUnits.Contains(detectedUnit))
		{
			if (detectedUnit.IsSelected)
			{
				Deselect(detectedUnit);
			}
			_DetectedUnits.Remove(detectedUnit);
			_AllUnits.Remove(detectedUnit);
			if (this.OnUnitRemoved != null)
			{
				this.OnUnitRemoved(detectedUnit);
			}
			if (this.OnDetectedUnitRemoved != null)
			{
				this.OnDetectedUnitRemoved(detectedUnit);
			}
		}
	}

	/// <summary>
	/// Unlike detections, the unit is listed before Info is assigned, and no message is posted. A
	/// known id only has its Info replaced, with no event.
	/// </summary>
	public void AddOrUpdateUnit(BaseUnitInfo unitInfo)
	{
		if (unitInfo != null)
		{
			Unit unit = GetPlayerUnit(unitInfo.Id);
			if (unit == null)
			{
				GameObject gameObject = new GameObject(unitInfo.UnitName);
				unit = gameObject.AddComponent<Unit>();
				_PlayerUnits.Add(unit);
				_AllUnits.Add(unit);
				unit.Info = unitInfo;
				if (unit.Group == null)
				{
					// This needs SatMapUnitsObject from Reset; grouped units are left unparented
					// here.
					gameObject.transform.parent = SatMapUnitsObject.transform;
					gameObject.SetLayerRecursively(SatMapUnitsObject.layer);
				}
				if (this.OnUnitAdded != null)
				{
					this.OnUnitAdded(unit);
				}
				if (this.OnPlayerUnitAdded != null)
				{
					this.OnPlayerUnitAdded(unit);
				}
			}
			else
			{
				unit.Info = unitInfo;
			}
		}
	}

	public void RemoveUnit(Unit unit)
	{
		if (_PlayerUnits.Contains(unit))
		{
			if (unit.IsSelected)
			{
				Deselect(unit);
			}
			_PlayerUnits.Remove(unit);
			_AllUnits.Remove(unit);
			if (this.OnUnitRemoved != null)
			{
				this.OnUnitRemoved(unit);
			}
			if (this.OnPlayerUnitRemoved != null)
			{
				this.OnPlayerUnitRemoved(unit);
			}
		}
	}

	public void AddOrUpdateGroup(GroupInfo groupInfo)
	{
		if (groupInfo != null)
		{
			Group playerGroup = GetPlayerGroup(groupInfo.Id);
			if (playerGroup != null)
			{
				playerGroup.Info = groupInfo;
				return;
			}
			GameObject gameObject = new GameObject(groupInfo.Name);
			// Every new player group goes under the units container, whatever its members do.
			gameObject.transform.parent = SatMapUnitsObject.transform;
			gameObject.SetLayerRecursively(SatMapUnitsObject.layer);
			playerGroup = gameObject.AddComponent<Group>();
			_PlayerGroups.Add(playerGroup);
			playerGroup.Info = groupInfo;
			if (this.OnGroupAdded != null)
			{
				this.OnGroupAdded(playerGroup);
			}
			if (this.OnPlayerGroupAdded != null)
			{
				this.OnPlayerGroupAdded(playerGroup);
			}
		}
	}

	/// <summary>
	/// A detection message is posted only for a new group whose IsValid is true; updating an
	/// existing group posts nothing.
	/// </summary>
	public void AddOrUpdateDetectedGroup(DetectedGroupInfo groupInfo)
	{
		if (groupInfo != null)
		{
			DetectedGroup detectedGroup = GetDetectedGroup(groupInfo.Id);
			if (detectedGroup != null)
			{
				detectedGroup.Info = groupInfo;
				return;
			}
			GameObject gameObject = new GameObject(groupInfo.Name);
			gameObject.transform.parent = _SatMapDetectionObject.transform;
			gameObject.SetLayerRecursively(_SatMapDetectionObject.layer);
			detectedGroup = gameObject.AddComponent<DetectedGroup>();
			detectedGroup.Info = groupInfo;
			_DetectedGroups.Add(detectedGroup);
			if (this.OnGroupAdded != null)
			{
				this.OnGroupAdded(detectedGroup);
			}
			if (this.OnDetectedGroupAdded != null)
			{
				this.OnDetectedGroupAdded(detectedGroup);
			}
			if (detectedGroup.IsValid)
			{
				MessageManager.Instance.CreateNewGroupDetectionMessage(detectedGroup);
			}
		}
	}

	/// <summary>
	/// The group's GameObject and its member units are left untouched; only the list entry and the
	/// events change.
	/// </summary>
	public void RemoveGroup(Group group)
	{
		if (_PlayerGroups.Contains(group))
		{
			_PlayerGroups.Remove(group);
			if (this.OnGroupRemoved != null)
			{
				this.OnGroupRemoved(group);
			}
			if (this.OnPlayerGroupRemoved != null)
			{
				this.OnPlayerGroupRemoved(group);
			}
		}
	}

	public void RemoveDetectedGroup(DetectedGroup group)
	{
		if (_DetectedGroups.Contains(group))
		{
			_DetectedGroups.Remove(group);
			if (this.OnGroupRemoved != null)
			{
				this.OnGroupRemoved(group);
			}
			if (this.OnDetectedGroupRemoved != null)
			{
				this.OnDetectedGroupRemoved(group);
			}
		}
	}

	public GameObject GetUnitGraphics(BaseUnit unit, bool coolView)
	{
		if (unit != null)
		{
			return GetUnitGraphics(unit.ModelFileName, coolView);
		}
		return null;
	}

	public GameObject GetUnitGraphics(string modelFileName, bool coolView)
	{
		if (string.IsNullOrEmpty(modelFileName))
		{
			return null;
		}
		// With coolView true and model "X" this loads "Prefabs/UnitsCoolView/X", otherwise
		// "Prefabs/Satelite/X". A missing prefab, or a non-GameObject asset, gives null.
		return Resources.Load(string.Format("Prefabs/{0}/{1}", coolView ? "UnitsCoolView" : "Satelite", modelFileName)) as GameObject;
	}

	public Group GetPlayerGroup(string id)
	{
		if (string.IsNullOrEmpty(id))
		{
			return null;
		}
        return _PlayerGroups.Find((Group g) => { return g.Id == id; });
	}

	public DetectedGroup GetDetectedGroup(string id)
	{
		if (string.IsNullOrEmpty(id))
		{
			return null;
		}
        return _DetectedGroups.Find((DetectedGroup g) => { return g.Id == id; });
	}

	/// <summary>
	/// Existing scene objects with these names are reused before new ones are made.
	/// DontDestroyOnLoad keeps the containers alive across scene loads, so only Reset removes them.
	/// </summary>
	private void GetContainerObjects()
	{
		if (_SatMapDetectionObject == null)
		{
			_SatMapDetectionObject = GameObject.Find("SatMapDetections");
			if (_SatMapDetectionObject == null)
			{
				_SatMapDetectionObject = new GameObject("SatMapDetections");
				_SatMapDetectionObject.layer = LayerMask.NameToLayer("SatelliteUnits");
			}
			UnityEngine.Object.DontDestroyOnLoad(_SatMapDetectionObject);
		}
		if (SatMapUnitsObject == null)
		{
			SatMapUnitsObject = GameObject.Find("SatMapUnits");
			if (SatMapUnitsObject == null)
			{
				SatMapUnitsObject = new GameObject("SatMapUnits");
				SatMapUnitsObject.layer = LayerMask.NameToLayer("SatelliteUnits");
			}
			UnityEngine.Object.DontDestroyOnLoad(SatMapUnitsObject);
		}
	}
}
