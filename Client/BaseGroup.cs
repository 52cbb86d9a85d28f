using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public abstract class BaseGroup : MonoBehaviour
{
    // Public member data
    public BaseGroupGraphics Graphics { get; protected set; }

    public bool IsValid { get { return UnitCount == _Units.Count; } }
    public bool IsDestroyed { get; private set; }
    public bool IsSelected
    {
        get
        {
            return _IsSelected;
        }
        set
        {
            if (_IsSelected != value)
            {
                _IsSelected = value;
                if (OnSelectionChanged != null)
                {
                    OnSelectionChanged(this);
                }
            }
        }
    }

    public IList<BaseUnit> Units { get { return _Units.AsReadOnly(); } }
    public BaseUnit MainUnit
    {
        get
        {
            return _MainUnit;
        }
        protected set
        {
            if (_MainUnit != value)
            {
                RemoveGraphics();
                _MainUnit = value;

                // Create group graphics only if we have at least 2 units
                if (_MainUnit != null && _Units.Count > 1)
                {
                    CreateGraphics();
                }
                else if (_MainUnit != null && _MainUnit.Graphics != null)
                {
                    _MainUnit.Graphics.Refresh();
                }
            }
        }
    }
    public bool IsPlayerGroup { get { return MainUnit != null && MainUnit.IsPlayerUnit; } }
    public bool IsDetection { get { return MainUnit != null && MainUnit.IsDetection; } }
    public bool IsFriendly { get { return MainUnit != null && MainUnit.IsFriendly; } }
    public bool IsEnemy { get { return MainUnit != null && MainUnit.IsEnemy; } }
    public bool IsIdentified { get { return MainUnit != null && MainUnit.IsIdentified; } }
    public bool IsAircraftGroup { get { return MainUnit != null && MainUnit.IsAircraft; } }
    public bool IsSubmarineGroup { get { return MainUnit != null && MainUnit.IsSubmarine; } }
    public bool IsSurfaceGroup { get { return MainUnit != null && MainUnit.IsSurfaceShip; } }
    public bool IsMissileOrTorpedoGroup { get { return MainUnit != null && MainUnit.IsMissileOrTorpedo; } }

    // Public events
    public event EventHandler OnUpdated;
    public event EventHandler OnKilled;
    public event EventHandler OnSelectionChanged;

    /// <summary>
    /// When derived classes get a new group update call this method to notify any listeners
    /// </summary>
    protected void PublishUpdatedEvent()
    {
        if (OnUpdated != null)
        {
            OnUpdated(this);
        }
    }

    // Protected member data
    protected List<BaseUnit> _Units;

    // Abstract functions
    public abstract int UnitCount { get; }
    public abstract string Id { get; }
    public abstract string Name { get; }
    protected abstract void GetUnits();


    // Event implementations

    /// <summary>
    /// Initialize members
    /// </summary>
    void Awake()
    {
        _Units = new List<BaseUnit>();
        MainUnit = null;
        IsDestroyed = false;
    }

    protected virtual void OnDestroy()
    {
        IsDestroyed = true;
    }

    // Public functions
    /// <summary>
    /// Add unit to the group
    /// </summary>
    /// <param name="unit"></param>
    /// <returns>True if unit has been add to group.</returns>
    public virtual bool Add(BaseUnit unit)
    {
        if (!_Units.Contains(unit))
        {
            // First remove unit from old group if any
            if (unit.Group != null)
            {
                unit.Group.Remove(unit);
            }

            _Units.Add(unit);
            unit.SetGroup(this);

            if (unit.IsGroupMainUnit)
            {
                MainUnit = unit;
            }

            // Add unit to group's transform
            unit.gameObject.transform.parent = gameObject.transform;
            unit.gameObject.SetLayerRecursively(gameObject.layer);

            UnitSelectionChanged();

            if (_Units.Count > 1 && Graphics == null)
            {
                CreateGraphics();
            }

            if (unit.Graphics != null)
            {
                unit.Graphics.Refresh();
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Add given units to the group.
    /// </summary>
    /// <param name="units"></param>
    /// <returns></returns>
    public bool Add(List<BaseUnit> units)
    {
        // Adding units one by one to make sure the OnUpdate event
        // is triggered properly and everything else as well.
        bool result = true;
        foreach (BaseUnit unit in units)
        {
            if (!Add(unit))
            {
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// Removes the unit from the group. If group becomes empty kill it.
    /// </summary>
    /// <param name="unit"></param>
    /// <returns>True if unit has been removed from group.</returns>
    public virtual bool Remove(BaseUnit unit)
    {
        if (_Units.Contains(unit))
        {
            // In case we remove the main unit we need to reset MainUnit reference
            if (unit.IsGroupMainUnit)
            {
                MainUnit = null;
            }

            _Units.Remove(unit);
            unit.SetGroup(null);

            // Remove unit from group's transform
            if (!unit.IsDestroyed && unit.gameObject != null)
            {
                unit.gameObject.transform.parent = gameObject.transform.parent;
            }

            UnitSelectionChanged();

            if (_Units.Count == 1)
            {
                // Remove potential existing group graphics.
                // Group now has only one unit a no need for a group.
                RemoveGraphics();

                // Refresh graphics of last unit as there is no group anymore
                if (_Units[0] != null && _Units[0].Graphics != null)
                {
                    _Units[0].Graphics.Refresh();
                }
            }

            if (unit.Graphics != null)
            {
                unit.Graphics.Refresh();
            }

            if (_Units.Count == 0)
            {
                // Kill group when the last unit is removed
                Kill();
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Notification when one of the group's units is selected or deselected
    /// </summary>
    public void UnitSelectionChanged()
    {
        bool shouldIsSelectedBeTrue = HasUnitsSelected();

        // Tell graphics about that change
        if (Graphics != null)
        {
            Graphics.SelectionChanged(shouldIsSelectedBeTrue);
        }

        // If no units are selected set us to false
        if (!shouldIsSelectedBeTrue)
        {
            IsSelected = false;
        }
    }

    protected void FetchUnits()
    {
        GetUnits();

        // Remove any units no longer in our group
        List<BaseUnit> removeUnits = _Units.Where(u => u.GroupId != Id).ToList();
        foreach (BaseUnit unit in removeUnits)
        {
            Remove(unit);
        }
    }


    /// <summary>
    /// This function will remove all units from the group and destroy the group object, but will not
    /// send any messages to the server.
    /// </summary>
    public virtual void Kill()
    {
        if (IsDestroyed)
        {
            return;
        }

        IsDestroyed = true;
        if (OnKilled != null)
        {
            OnKilled(this);
        }

        MainUnit = null;

        while (_Units.Count > 0)
        {
            Remove(_Units[0]);
        }

        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Remove group graphics instance.
    /// </summary>
    private void RemoveGraphics()
    {
        if (!IsDestroyed && Graphics != null)
        {
            Destroy(Graphics.gameObject);
            Graphics = null;
        }
    }

    /// <summary>
    /// Create group graphics instance if group contains more than one unit.
    /// </summary>
    private void CreateGraphics()
    {
        RemoveGraphics();

        if (!IsDestroyed && _MainUnit != null)
        {
            // Create graphics object at unit's position
            GameObject graphicsObj = new GameObject("Graphics");
            if (graphicsObj != null)
            {
                // Add new gameobject as child of group
                graphicsObj.transform.parent = transform;
                graphicsObj.transform.localPosition = Vector3.zero;
                graphicsObj.transform.localRotation = Quaternion.identity;
                graphicsObj.SetLayerRecursively(gameObject.layer);

                if (IsPlayerGroup)
                {
                    Group lGroup = this as Group;
                    GroupGraphics lGraphics = graphicsObj.AddComponent<GroupGraphics>();
                    lGraphics.Group = lGroup;
                    lGroup.Graphics = lGraphics;
                }
                else
                {
                    DetectedGroup lGroup = this as DetectedGroup;
                    DetectedGroupGraphics lGraphics = graphicsObj.AddComponent<DetectedGroupGraphics>();
                    lGraphics.Group = lGroup;
                    lGroup.Graphics = lGraphics;
                }

                if (Graphics != null)
                {
                    Graphics.Refresh();
                }

                // Refresh all unit graphics. The main unit graphics will now indicate
                // that it has a group with multiple units.
                foreach (BaseUnit unit in this.Units)
                {
                    if (unit.Graphics != null)
                    {
                        unit.Graphics.Refresh();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Bring group graphics up-to-date
    /// </summary>
    internal void RefreshGraphics()
    {
        RemoveGraphics();
        CreateGraphics();
    }

    /// <summary>
    /// Checks if any units in group is selected.
    /// </summary>
    /// <returns></returns>
    public bool HasUnitsSelected()
    {
        return _Units.Any(u => u.IsSelected);
    }

    /// <summary>
    /// Does any unit in the group have a formation order?
    /// </summary>
    /// <returns></returns>
    public bool HasUnitsInFormation()
    {
        return Units.Any(unit => unit.IsAtFormationPosition);
    }

    /// <summary>
    /// Label for group info view.
    /// </summary>
    /// <returns></returns>
    public string GetTooltip()
    {
        string tooltip = Language.Get("UNIT_INFO_GROUP") + "   " + Name + "\n";
        tooltip = Units.Aggregate(tooltip, (current, unit) => current + ("\n" + unit.GetLabel()));
        return tooltip;
    }

    public string GetLabel()
    {
        return Language.Get("UNIT_INFO_GROUP") + " " + Name;
    }

    public string GetSatMapTooltip()
    {
        return GetTooltip();
    }


    // Private member data
    private bool _IsSelected;
    private BaseUnit _MainUnit;

    // Event handlers & delegates
    public delegate void EventHandler(BaseGroup group);
}
