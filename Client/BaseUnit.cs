/*
 * Base for client-side units. Derived classes supply the unit's data, such as position, class,
 * type flags, ids and names, and this class builds on them: derived type, formation state,
 * selection and destruction. The IsSelected setter keeps UnitManager's selection, the unit
 * graphics and the owning group in step, then raises OnSelectionChanged. Destruction runs once,
 * whether it starts in DestroyUnit or in Unity's OnDestroy. Either path marks the unit destroyed
 * and takes it out of its group. DestroyUnit also raises OnUnitDestroyed, deselects the unit and
 * destroys its GameObject immediately.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;

using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;


public abstract class BaseUnit : MonoBehaviour
{
    #region Member data
    // Protected member data
    [ HideInInspector,
      SerializeField ]
    protected bool _IsSelected;
    #endregion Member data
    // Public member data
    public delegate void EventHandler(BaseUnit unit);
    public delegate void DestroyedEventHandler(BaseUnit unit);
    public event EventHandler OnUpdated;
    /// <summary>
    /// Raised only from DestroyUnit, before the unit is deselected and leaves its group, so
    /// handlers still see Group set.
    /// </summary>
    public event DestroyedEventHandler OnUnitDestroyed;
    public event EventHandler OnPositionUpdated;
    public event EventHandler OnSelectionChanged;

    /// <summary>
    /// Derived classes set this in SetGroup, which BaseGroup.Add and Remove call to keep both sides
    /// in step.
    /// </summary>
    public BaseGroup Group { get; protected set; }
    public BaseUnitGraphics Graphics { get; protected set; }
    /// <summary>
    /// Class can stay null, in which case UnitType falls back to the type flags.
    /// </summary>
    public UnitClass Class { get; protected set; }

    [ ExposeProperty ]
    public abstract PositionInfo Position { get; set; }
    [ ExposeProperty ]
    public virtual bool IsInGroup { get { return Group != null; } }
    [ ExposeProperty ]
    public abstract UnityEngine.Vector3 SatMapPosition { get; }
    /// <summary>
    /// These defaults describe a unit that is not the player's, not a detection, not carried,
    /// identified, and neither enemy nor friendly; derived classes override them.
    /// </summary>
    [ ExposeProperty ]
    public virtual bool IsPlayerUnit { get { return false; } }
    [ ExposeProperty ]
    public virtual bool IsDetection { get { return false; } }
    [ ExposeProperty ]
    public virtual bool IsCarriedUnit { get { return false; } }
    [ ExposeProperty ]
    public virtual bool IsIdentified { get { return true; } }
    [ ExposeProperty ]
    public virtual bool IsEnemy { get { return false; } }
    [ ExposeProperty ]
    public virtual bool IsFriendly { get { return false; } }
    [ ExposeProperty ]
    public abstract UnityEngine.Quaternion SatMapRotation { get; }
    [ ExposeProperty ]
    public abstract string Id { get; }
    [ ExposeProperty ]
    public abstract bool IsGroupMainUnit { get; }
    [ ExposeProperty ]
    public abstract bool HasFormationOrder { get; }
    [ ExposeProperty ]
    public bool IsAtFormationPosition { get { return IsGroupMainUnit || (Position != null && Position.IsAtFormationPosition); } }
    [ ExposeProperty ]
    public abstract bool HasRunway { get; }
    [ ExposeProperty ]
    public abstract string Name { get; }
    [ ExposeProperty ]
    public abstract string ClassId { get; }
    [ ExposeProperty ]
    public abstract string ClassShortName { get; }
    [ ExposeProperty ]
    public abstract string ClassLongName { get; }
    [ ExposeProperty ]
    public abstract string ModelFileName { get; }
    [ ExposeProperty ]
    public UnitType UnitType
    {
        get
        {
            // Class wins when present. Otherwise the flags are checked in a fixed order and the
            // first true one decides: a unit reporting both IsHelicopter and IsAircraft yields
            // Helicopter, and one reporting both IsSubmarine and IsSurfaceShip yields Submarine.
            if (Class != null)
            {
                return Class.UnitType;
            }
            else if (IsSubmarine)
            {
                return UnitType.Submarine;
            }
            else if (IsSurfaceShip)
            {
                return UnitType.Ship;
            }
            else if (IsMissileOrTorpedo)
            {
                return UnitType.MissileTorpedo;
            }
            else if (IsMine)
            {
                return UnitType.Mine;
            }
            else if (IsSonobuoy)
            {
                return UnitType.Sonobuoy;
            }
            else if (IsHelicopter)
            {
                return UnitType.Helicopter;
            }
            else if (IsAircraft)
            {
                return UnitType.Aircraft;
            }
            else if (IsLandInstallation)
            {
                return UnitType.LandInstallation;
            }
            else
            {
                // With no class and no flag set, the unit is treated as a ship.
                return UnitType.Ship;
            }
        }
    }
    [ ExposeProperty ]
    public abstract bool IsMissileOrTorpedo { get; }
    [ ExposeProperty ]
    public abstract bool IsLandInstallation { get; }
    [ ExposeProperty ]
    public abstract bool IsAircraft { get; }
    [ ExposeProperty ]
    public abstract bool IsHelicopter { get; }
    [ ExposeProperty ]
    public abstract bool IsSubmarine { get; }
    [ ExposeProperty ]
    public abstract bool IsSurfaceShip { get; }
    [ ExposeProperty ]
    public abstract bool IsSonobuoy { get; }
    [ ExposeProperty ]
    public abstract bool IsMine { get; }
    [ ExposeProperty ]
    public abstract int DamagePercent { get; }
    [ ExposeProperty ]
    public abstract WeatherSystemInfo WeatherSystem { get; }
    [ ExposeProperty ]
    public abstract string GroupId { get; }
    [ ExposeProperty ]
    public abstract UnitSpeedType ActualSpeed { get; }
    [ ExposeProperty ]
    public abstract double ActualSpeedKph { get; }
    [ ExposeProperty ]
    public abstract FireLevel FireLevel { get; }
    [ ExposeProperty ]
    public abstract float HeightOverSeaLevelM { get; }
    [ ExposeProperty ]
    public abstract DetectionClassification DetectionClassification { get; }
    [ ExposeProperty ]
    public bool IsDestroyed { get; private set; }
    [ ExposeProperty ]
    public bool IsKilled { get; protected set; }
    [ ExposeProperty ]
    public virtual bool IsSelected
    {
        get
        {
            return _IsSelected;
        }
        set
        {
            // Only a real change does anything, so setting the same value again neither touches
            // UnitManager nor raises events.
            if (_IsSelected != value)
            {
                _IsSelected = value;
                if(_IsSelected == true)
                {
                    UnitManager.Instance.AddSelectedUnit(this);
                }
                else
                {
                    UnitManager.Instance.RemoveSelectedUnit(this);
                }

                if (Graphics != null)
                {
                    Graphics.SelectionChanged(_IsSelected);
                }
                if (Group != null)
                {
                    // The group recomputes its state from all its units; it clears its own
                    // IsSelected when none is selected but never sets it to true here.
                    Group.UnitSelectionChanged();
                }

                if (OnSelectionChanged != null)
                {
                    // The event fires last, after the manager, graphics and group already reflect
                    // the new state.
                    OnSelectionChanged(this);
                }
            }
        }
    }
    // Event implementations

    #region Constructor
    /// <summary>
    /// Initialize members
    /// </summary>
    public BaseUnit() : base()
    {
        IsDestroyed = false;
        Class = null;
    }
    #endregion Constructor
    #region Update data
    /// <summary>
    /// When derived classes get a new unit update call this method to notify any listeners
    /// </summary>
    protected void PublishUpdatedEvent()
    {
        if (OnUpdated != null)
        {
            OnUpdated(this);
        }
    }

    protected void PublishPositionUpdatedEvent()
    {
        if (OnPositionUpdated != null)
        {
            OnPositionUpdated(this);
        }
    }

    public abstract void SetGroup(BaseGroup baseGroup);
    #endregion Update data
    #region Selection
    public Texture GetIcon()
    {
        // Icons are looked up by model file name, so units sharing a model share icons.
        return GUIManager.Instance.GetUnitIconBig(ModelFileName);
    }

    public Texture GetIconSide()
    {
        return GUIManager.Instance.GetUnitIconSide(ModelFileName);
    }

    public Texture GetUnitTypeIcon()
    {
        return GUIManager.Instance.GetUnitTypeIcon(this);
    }
    #endregion Selection
    #region Destroy
    /// <summary>
    /// React on object gone
    /// </summary>
    protected virtual void OnDestroy()
    {
        // DestroyUnit sets IsDestroyed before DestroyImmediate triggers this method, so the guard
        // stops the group removal and deselection from running twice.
        if (!IsDestroyed)
        {
            IsDestroyed = true;

            if (Group != null)
            {
                // Because IsDestroyed is already true, BaseGroup.Remove does not reparent this
                // object; if this was the last unit, the group kills itself.
                Group.Remove(this);
            }

            if (IsSelected && UnitManager.Instance != null)
            {
                UnitManager.Instance.Deselect(this);
            }
        }
    }

    public virtual void DestroyUnit(bool isUnitKilled)
    {
        if (IsDestroyed)
        {
            return;
        }

        // Set before anything else, so any re-entrant call to DestroyUnit or OnDestroy returns at
        // once.
        IsDestroyed = true;
        // Records whether the unit was killed or only removed, for listeners of OnUnitDestroyed.
        IsKilled = isUnitKilled;

        if (OnUnitDestroyed != null)
        {
            OnUnitDestroyed(this);
        }

        // Deselection goes through UnitManager before the unit leaves its group.
        SetSelected(false);

        if (Group != null)
        {
            Group.Remove(this);
        }

        if (gameObject != null)
        {
            // DestroyImmediate runs OnDestroy right away, which is a no-op here because
            // IsDestroyed is already set.
            DestroyImmediate(gameObject);
        } 
        else
        {
            Debug.LogWarning("Trying to kill unit with no gameobject!");
        }
    }
    #endregion Destroy
    /// Utility functions

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            UnitManager.Instance.Select(this, true);
        }
        else
        {
            UnitManager.Instance.Deselect(this);
        }
    }

    protected bool IsSamePosition(PositionInfo lhs, PositionInfo rhs)
    {
        // All six fields must match exactly, with no tolerance; a bearing of 90.0 against 90.0001
        // counts as a different position. Both arguments must be non-null.
        return lhs.Latitude == rhs.Latitude &&
               lhs.Longitude == rhs.Longitude &&
               lhs.LatitudeOrthoProjected == rhs.LatitudeOrthoProjected &&
               lhs.LongitudeOrthoProjected == rhs.LongitudeOrthoProjected &&
               lhs.HeightOverSeaLevelM == rhs.HeightOverSeaLevelM &&
               lhs.BearingDeg == rhs.BearingDeg;
    }

    /// <summary>
    /// By default a unit supports no role; derived classes override this for the roles they can
    /// fill.
    /// </summary>
    public virtual bool SupportsRole(Role role)
    {
        return false;
    }

    public abstract string GetTooltip();

    public string GetSatMapTooltip()
    {
        // The map shows only the short label for a unit, whereas BaseGroup uses its full tooltip.
        return GetLabel();
    }

    public abstract string GetLabel();

    public CoolViewUnitGraphics CoolViewGraphics
    {
        get { return _CoolViewGraphics;  }
        set
        {
            if (_CoolViewGraphics == null || _CoolViewGraphics != value)
            {
                _CoolViewGraphics = value;
            }
        }
    }

    private CoolViewUnitGraphics _CoolViewGraphics;
}
