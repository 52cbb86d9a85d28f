/*
 * Client-side group that turns a GroupInfo record into loaded units, formation slot assignments
 * and a main unit, then combines per-unit state for display and targeting. Setting Info drives the
 * whole refresh: it fetches units, keeps or replaces the formation, assigns slots, picks the main
 * unit and only then publishes the update event. Weapon-class selection is pushed to every unit,
 * and engagement queries ask each unit in turn, returning Ready at once or else the
 * highest-priority failure reason. Show and hide calls fan out to the units and the group
 * graphics, and mission graphics follow the main unit's mission type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWComms.Entities;

public class Group : BaseGroup
{
    // PRIVATE MEMBERS ////////////////////////////////////////////////////////
    private GroupGraphics _Graphics;
    
    /// <summary>
    /// Stays null until Info is first set, and UnitCount reads it without a check, so Info must be
    /// assigned before counts are read.
    /// </summary>
    private GroupInfo _Info;    
    /// <summary>
    /// An empty id means no weapon filter: the target overload of GetEngagementStatus then asks
    /// every unit.
    /// </summary>
    private string _SelectedWeaponClassId = string.Empty;

    
    // PUBLIC METHODS /////////////////////////////////////////////////////////
    public Group() {}
    
    
    // PUBLIC PROPERTIES //////////////////////////////////////////////////////
    
    public override int UnitCount
    {
      get { return _Info.UnitCount; }
    }
    
    public override string Id
    {
        get { return Info.Id; }
    }
    
    public override string Name
    {
      get { return Info.Name; }
    }

    public Unit MainUnit
    {
      // Yields null when the base main unit is not a Unit, so the mission and speed properties
      // below fall back to their defaults.
      get { return base.MainUnit as Unit; }
      set { base.MainUnit = value; }
    }
    
    public GroupGraphics Graphics
    {
        get { return _Graphics; }
        set
        {
            _Graphics = value;
            // Both the typed field and the base property hold the same object, so base-class code
            // and this class draw through one GroupGraphics.
            base.Graphics = value;
        }
    }  
    
    public GroupInfo Info
    {
        get { return _Info; }
        set
        {
            // Assigning a value that compares equal skips the refresh and the update event.
            if (_Info != value)
            {
                _Info = value;
                
                // The slot loop below walks _Units, so units are fetched before formations are
                // assigned.
                FetchUnits();
                
                // assign formation and positions                
                if (Formation == null || Formation.Id != _Info.FormationId)
                {
                    // The formation is replaced only when the id changes. A clone receives the
                    // slot assignments, not the instance GameManager returned, and an unknown id
                    // leaves the group with no formation.
                    Formation formation = GameManager.Instance.GetFormation(_Info.FormationId);
                    if (formation != null)
                        Formation = formation.Clone();
                    else
                        Formation = null;
                }
                
                foreach (Unit u in _Units)
                {   
                    if (Formation != null)
                    {
                        // When the formation id is unchanged, the existing formation is kept and
                        // slots assigned earlier are not cleared; this loop only sets the slots
                        // named by current units.
                        FormationPosition position = Formation.GetFormationPositionById(u.Info.FormationPositionId);
                        if (position != null)
                        {
                            position.AssignedUnitId = u.Id;
                            position.IsAssigned = true;
                        }
                    }
                    
                    // If several units report being the group's main unit, the last one in _Units
                    // wins.
                    if (u.IsGroupMainUnit)
                        MainUnit = u;
                }                
                
                // Listeners are notified only once units, formation and main unit are all in
                // place.
                PublishUpdatedEvent();
            }
        }
    }
    
    public Formation Formation { get; set; }
    
    public MissionType MissionType 
    { 
      get 
      {     
        // Mission data lives on the main unit; a group without one reports None.
        if (MainUnit != null)
          return MainUnit.MissionType; 
        
        return MissionType.None;
      }  
    }
    
    public MissionTargetType MissionTargetType 
    { 
      get 
      {     
        if (MainUnit != null)
          return MainUnit.MissionTargetType; 
        
        return MissionTargetType.Undefined;
      }  
    }
    
    public string SelectedWeaponClassId
    {
        get { return _SelectedWeaponClassId; }
        set
        {
            // Each unit gets the new id, and the group keeps it as soon as any unit reads it back
            // non-empty. For example, with value "X" and three units where only the second reads
            // back non-empty, the group holds "X"; if none does, the check after the loop resets
            // it to empty.
            if (_SelectedWeaponClassId != value)
            {
                foreach (Unit u in _Units)
                {
                    u.SelectedWeaponClassId = value;
                    if (!string.IsNullOrEmpty(u.SelectedWeaponClassId))
                        _SelectedWeaponClassId = value;
                }
                
                if (_SelectedWeaponClassId != value)
                    _SelectedWeaponClassId = string.Empty;
            }
        }
    }
    
    public WeaponClass SelectedWeaponClass
    {
      // Looked up again on every read, so it always follows the current id.
      get { return GameManager.Instance.GetWeaponClass(_SelectedWeaponClassId); }
    }
    
    protected override void OnDestroy()         
    {       
      // Skipped when no UnitManager instance exists, so the group is still torn down.
      if (UnitManager.Instance != null)       
        UnitManager.Instance.RemoveGroup(this);    
      
      base.OnDestroy();
    }
    
    /// <summary>
    /// Add units to the group.
    /// </summary>
    /// <param name='units'>List of units to add</param>
    /// <returns><c>True</c> if all input units were added; <c>False</c> otherwise.</returns>
    public bool Add(List<Unit> units)
    {
        // One failed add marks the result false, but the loop still tries the remaining units.
        bool result = true;
        
        foreach (Unit unit in units)
        {
            // The cast binds the single-unit BaseUnit overload instead of this list overload.
            if (!Add((BaseUnit)unit))
                result = false;
        }
        
        return result;
    }
    
    public override void Kill()
    {
      if (UnitManager.Instance != null)
        UnitManager.Instance.RemoveGroup(this);

      base.Kill();
    }
    
    protected override void GetUnits()
    {
        // Loads the player units that UnitManager lists under this group's Id.
        Add(UnitManager.Instance.GetPlayerUnitsInGroup(Id));
    }
    
    public EngagementStatusResultType GetEngagementStatus(DetectedUnit target)
    {            
        List<EngagementStatusResultType> results = new List<EngagementStatusResultType>();
        
        foreach (Unit u in Units)
        {
            // With a weapon class selected, only units using that same class are asked.
            if (!string.IsNullOrEmpty(SelectedWeaponClassId) && u.SelectedWeaponClassId != SelectedWeaponClassId)
                continue;
            
            EngagementStatusResultType result = u.GetEngagementStatus(target);
            // Any single Ready unit makes the whole group ready.
            if (result == EngagementStatusResultType.Ready)
                return result; // immediately return "ok" if line of sight is ok             
            else if (result != EngagementStatusResultType.None)
            {
              if (!results.Contains(result))
                  results.Add(result);
            }
        }
        
        // Fixed priority: minimum range, maximum range, no line of sight, ID requirement, no
        // weapon loaded. For example, A reporting NoLoS and B DisqualRangeMax gives
        // DisqualRangeMax; any other collected reason falls through to None.
        if (results.Count > 0)
        {
            if (results.Contains(EngagementStatusResultType.DisqualRangeMin))
                return EngagementStatusResultType.DisqualRangeMin;
            if (results.Contains(EngagementStatusResultType.DisqualRangeMax))
                return EngagementStatusResultType.DisqualRangeMax;

            if (results.Contains(EngagementStatusResultType.NoLoS))
                return EngagementStatusResultType.NoLoS;
            if (results.Contains(EngagementStatusResultType.NoIdRequirement))
                return EngagementStatusResultType.NoIdRequirement;
            if (results.Contains(EngagementStatusResultType.NoWeaponLoaded))
                return EngagementStatusResultType.NoWeaponLoaded;
        }
        
        return EngagementStatusResultType.None;
    }
    
    public EngagementStatusResultType GetEngagementStatus(Position position)
    {   
      // Unlike the target overload, this one does not filter units by the selected weapon class.
      List<EngagementStatusResultType> results = new List<EngagementStatusResultType>();
      
      foreach (Unit u in Units)
      {          
        EngagementStatusResultType result = u.GetEngagementStatus(position);   
        if (result == EngagementStatusResultType.Ready)
            return result; // immediately return "ok" if line of sight is ok
        else if (result != EngagementStatusResultType.None)
        {
            if (!results.Contains(result))
                results.Add(result);
        }
      }
      
      if (results.Count > 0)
      {
        if (results.Contains(EngagementStatusResultType.DisqualRangeMin))
          return EngagementStatusResultType.DisqualRangeMin;          
        if (results.Contains(EngagementStatusResultType.DisqualRangeMax))
          return EngagementStatusResultType.DisqualRangeMax;
  
        if (results.Contains(EngagementStatusResultType.NoLoS))
          return EngagementStatusResultType.NoLoS;      
        if (results.Contains(EngagementStatusResultType.NoIdRequirement))
          return EngagementStatusResultType.NoIdRequirement;
        if (results.Contains(EngagementStatusResultType.NoWeaponLoaded))
          return EngagementStatusResultType.NoWeaponLoaded;
      }
      
      return EngagementStatusResultType.None;
    }
    
    public EngagementStatusResultType GetEngagementStatus(PositionInfo positionInfo)
    {
      // Wraps the record in a Position so both overloads share one priority order.
      return GetEngagementStatus(new Position(positionInfo));
    }
    
    public void ShowWeaponRanges()
    {
      ShowWeaponRanges(true);  
    }
    
    public void HideWeaponRanges()
    {
      ShowWeaponRanges(false);  
    }
    
    public void ShowWeaponRanges(bool show)
    {
      // With a class selected, only units whose selected class equals the group's show rings, and
      // the group-level ring is hidden. Otherwise every unit ring is hidden and the group graphics
      // get the flag, so ShowWeaponRanges(true) with no class shows only the group ring.
      if (show && SelectedWeaponClass != null)
      {        
        foreach (Unit u in _Units)
          u.ShowWeaponRanges(u.SelectedWeaponClass == SelectedWeaponClass);
          
        if (Graphics != null)
          Graphics.ShowWeaponRanges(false);
      }
      else
      {
        foreach (Unit u in _Units)
          u.HideWeaponRanges();
        
        if (Graphics != null)
          Graphics.ShowWeaponRanges(show);
      }
      
    }
    
    public void ShowTargetLine()
    {
      ShowTargetLine(true);
    }
    
    public void HideTargetLine()
    {
      ShowTargetLine(false);
    }
    
    public void ShowTargetLine(bool show)
    {
      if (show)
      {
        DetectedUnit target = null;
        foreach (Unit u in _Units)
        {
          // The first unit with a target draws its line, and later units draw only when their
          // target differs from that first one. For A→T1, B→T1, C→T2, A and C draw.
          if (target == null && u.Target != null)
          {
            target = u.Target;
            u.ShowTargetLine();
          }
          else if (target != null && u.Target != null && u.Target != target)
            u.ShowTargetLine();  
        }
      }
      else
      {
        foreach (Unit u in _Units)
          u.HideTargetLine();
      }
    }
    
    public void ShowBearingLine(bool show)
    {
      foreach (Unit u in _Units)
      {
        if (u.Graphics != null)
          u.Graphics.ShowBearingLine(show);
      }
    }
    
    public void ShowWaypoints()
    {
      // The main unit and units without a formation order show waypoints; formation followers get
      // false.
      foreach (Unit u in _Units)
        u.ShowWaypoints(u.IsGroupMainUnit || !u.HasFormationOrder);
    }
    
    public void HideWaypoints()
    {
      foreach (Unit u in _Units)
        u.HideWaypoints();
    }
    
    public void ShowSatMapMissionGraphics()
    {      
      // Clearing first keeps a mission-type change from leaving stale lines; mission types other
      // than these three end with nothing shown.
      HideSatMapMissionGraphics();
        
      switch (MissionType)
      {
        case MissionType.Normal:
        case MissionType.StandOff:        
          ShowWaypoints();
          break;
        case MissionType.Intercept:
          ShowTargetLine();          
          break;
      }
    }
    
    public void HideSatMapMissionGraphics()
    {      
      HideWaypoints();
      HideTargetLine();
    }
    
    public bool HasRadar()
    {
      // Cast expects every entry to be a Unit, unlike the OfType filter in GetCarriedUnitCount.
      return _Units.Cast<Unit>().Any<Unit>(u => u.HasRadar);
    }
    
    public bool HasSonar()
    {
      return _Units.Cast<Unit>().Any<Unit>(u => u.HasSonar);
    }
    
    public int GetAvgBingoFuelPercent()
    {
      int avgEndurance = 0;
      if (Units.Count > 0)
      {
        // Integer division truncates: units at 50 and 51 give 101 / 2 = 50. An empty group gives
        // 0.
        avgEndurance = Units.Cast<Unit>().Sum<Unit>(unit => unit.BingoFuelPercent);
        avgEndurance /= Units.Count;
      }
      
      return avgEndurance;
    }
    /// <summary>
    /// The average damage of the group's units.
    /// </summary>
    public int DamagePercent
    {
      // Averaged as a double and truncated by the cast, so 33 and 34 give 33.
      get { return Units.Count > 0 ? (int)Units.Average(u => u.DamagePercent) : 0; }
    }

    /// <summary>
    /// The average share of bingo fuel used, 1 at bingo.
    /// </summary>
    public double FuelRatio
    {
      // The truncated integer average is scaled, so 75 gives 0.75 and no finer fraction survives.
      get { return GetAvgBingoFuelPercent() / 100.0; }
    }

    public double ActualSpeedKph
    {
      // Speed and height come from the main unit alone, and are 0 without one.
      get { return MainUnit != null ? MainUnit.ActualSpeedKph : 0; }
    }

    public float HeightOverSeaLevelM
    {
      get { return MainUnit != null ? MainUnit.HeightOverSeaLevelM : 0; }
    }

    /// <summary>
    /// The time the main unit needs to reach its last waypoint.
    /// </summary>
    public string ETA
    {
      // An empty string when there is no main unit.
      get { return MainUnit != null ? MainUnit.EtaAllWaypoints.ToShortString() : string.Empty; }
    }

    public int GetCarriedUnitCount()
    {
      // OfType skips entries that are not Unit before summing their carried units.
      return Units.OfType<Unit>().Sum(u => u.CarriedUnits.Count);
    }
}
