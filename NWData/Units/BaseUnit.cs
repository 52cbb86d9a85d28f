/*
 * Covers a unit's detection size, its speed and heading changes each tick, whether a waypoint
 * suits its terrain, its weapon loadout with the roles that follow from it, and fuel-range checks.
 * A loadout change goes from SetWeaponLoad by name or by type, which resolves a
 * UnitClassWeaponLoads, to SetWeaponLoad(load). That method checks stores with
 * CanChangeToWeaponLoad, returns the old weapons' ammunition, rebuilds the roles and registers the
 * new weapons, drawing ammunition from the stores. It then recomputes range and marks the unit or
 * its carrier dirty. Weapon stores are shared with the carrier while the unit is carried. Fuel
 * checks scale distances by GetFuelEnduranceModifier against FuelDistanceRemainingM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWComms.NonCommEntities;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Units
{
  public partial class BaseUnit : BaseMovableObject
  {
    /// <summary>
    /// Silhouette area in square metres for a view direction, using height against width or length.
    /// Diagonals average the two faces. Example: length 100, width 10, height 20 gives 200 for
    /// North, 2000 for East and 1100 for NorthEast. Any other enum value gives 0.
    /// </summary>
    public virtual double CalculateSizeInSqM(DirectionCardinalPoints viewAngle)
    {
      switch (viewAngle)
      {
        case DirectionCardinalPoints.North:
        case DirectionCardinalPoints.South:
        {
          return UnitClass.WidthM * UnitClass.HeightM;
        }

        case DirectionCardinalPoints.East:
        case DirectionCardinalPoints.West:
        {
          return UnitClass.LengthM * UnitClass.HeightM;
        }

        case DirectionCardinalPoints.NorthEast:
        case DirectionCardinalPoints.NorthWest:
        case DirectionCardinalPoints.SouthEast:
        case DirectionCardinalPoints.SouthWest:
        {
          return ((UnitClass.LengthM * UnitClass.HeightM) + (UnitClass.WidthM * UnitClass.HeightM)) / 2.0;
        }

        default:
        {
          return 0.0;
        }
      }
    }

    /// <summary>
    /// The square root of the area gives an equivalent side length, and 2·atan(side/2/distance)
    /// gives its angular size. Math.Atan returns radians, so the value held in apparentSizeDeg is
    /// in radians until MapHelper.ToDegreeBearing converts it. Example: 400 m² at 10,000 m gives
    /// side 20 and about 0.002 rad, roughly 412 arcseconds. A distance of zero gives atan of
    /// infinity, so the angle is π radians.
    /// </summary>
    public virtual double CalculateApparentSizeArcSec(
      DirectionCardinalPoints viewAngle,
      double distanceM)
    {
      var sideSizeM = CalculateSizeInSqM(viewAngle);
      var shipSideSize = Math.Sqrt(sideSizeM);

      var apparentSizeDeg = 2 * Math.Atan(0.5 * shipSideSize / distanceM);
      var apparentSizeArcSec = MapHelper.ToDegreeBearing(apparentSizeDeg) * 3600.0;

      return apparentSizeArcSec;
    }

    /// <summary>
    /// Scales the apparent size by the class's base cross-section, not by GetRadarCrossSectionSize,
    /// so a load's increase has no effect here. Large and any unlisted value keep a factor of 1.
    /// Example: 412 arcseconds for a Small class gives about 61.8.
    /// </summary>
    public virtual double CalculateRadarCorrectedSizeArcSec(
      DirectionCardinalPoints viewAngle,
      double distanceM)
    {
      var apparent = CalculateApparentSizeArcSec(viewAngle, distanceM);

      if (UnitClass.RadarCrossSectionSize == RadarCrossSectionSize.VerySmall)
      {
        apparent *= 0.1;
      }
      else if (UnitClass.RadarCrossSectionSize == RadarCrossSectionSize.Small)
      {
        apparent *= 0.15;
      }
      else if (UnitClass.RadarCrossSectionSize == RadarCrossSectionSize.Medium)
      {
        apparent *= 0.3;
      }
      else if (UnitClass.RadarCrossSectionSize == RadarCrossSectionSize.VeryLarge)
      {
        apparent *= 1.5;
      }

      return apparent;
    }

    /// <summary>
    /// Sets desired and actual speed together, skipping the gradual ramp in UpdateActualSpeed. The
    /// next terrain check time is zeroed along with them.
    /// </summary>
    public virtual void SetActualSpeed(double newSpeedKph)
    {
      _GameWorldTimeNextTerrainCheck = 0.0;
      DesiredSpeedKph = newSpeedKph;
      _ActualSpeedKph = newSpeedKph;
    }

    public virtual void ClearAllWaypoints()
    {
      MovementOrder.ClearAllWaypoints();
    }

    /// <summary>
    /// Wraps the waypoint's position in a Position and reuses the Position overload.
    /// </summary>
    public bool IsValidWaypointForUnit(WaypointInfo waypointInfo)
    {
      var position = new Position(waypointInfo.Position);
      return IsValidWaypointForUnit(position);
    }

    /// <summary>
    /// A null position is never valid. Sea units need terrain height strictly below 0 and land
    /// units strictly above 0, so height exactly 0 fails for both. Air and any other domain accept
    /// every position.
    /// </summary>
    public bool IsValidWaypointForUnit(Position position)
    {
      if (position == null)
      {
        return false;
      }

      switch (DomainType)
      {
        case DomainType.Subsurface:
        case DomainType.Surface:
        {
          return TerrainReader.GetHeightM(position.Coordinate) < 0;
        }

        case DomainType.Air:
        {
          return true;
        }

        case DomainType.Land:
        {
          return TerrainReader.GetHeightM(position.Coordinate) > 0;
        }
      }

      return true;
    }

    /// <summary>
    /// In a group the slowest member's speed for that type is used, so the group stays together.
    /// Example: members at 30 and 25 give 25. double.MaxValue is appended so Min never throws on an
    /// empty sequence, and an empty group yields double.MaxValue.
    /// </summary>
    public double GetGroupSpeedFromSpeedType(UnitSpeedType speedType)
    {
      if (IsInGroupWithOthers())
      {
        var speeds = from u in Group.Units select u.GetSpeedInKphFromSpeedType(speedType);
        return (speeds.Concat(new[] {double.MaxValue})).Min();
      }

      return GetSpeedInKphFromSpeedType(speedType);
    }

    /// <summary>
    /// Clean always resets the status. Any other value only replaces the current one when its
    /// underlying integer is higher, so a lower setting never lowers an existing one.
    /// </summary>
    public virtual void SetDirty(DirtyStatus newDirtySetting)
    {
      if (newDirtySetting == DirtyStatus.Clean)
      {
        DirtySetting = DirtyStatus.Clean;
      }
      else if ((int) newDirtySetting > (int) DirtySetting)
      {
        DirtySetting = newDirtySetting;
      }
    }

    /// <summary>
    /// The load's increase is added to the enum's integer value and capped at VeryLarge. Example: a
    /// class value plus one step gives the next enum member unless that would pass VeryLarge.
    /// </summary>
    public virtual RadarCrossSectionSize GetRadarCrossSectionSize()
    {
      int csValue = (int) UnitClass.RadarCrossSectionSize;
      csValue += LoadIncreasesRadarCrossSection;

      if (csValue > (int) RadarCrossSectionSize.VeryLarge)
      {
        csValue = (int) RadarCrossSectionSize.VeryLarge;
      }

      var returnValue = (RadarCrossSectionSize) csValue;
      return returnValue;
    }

    /// <summary>
    /// Always starts again from the class range, so repeated calls don't compound. Example:
    /// 1,000,000 m with a 20 percent reduction gives 800,000, and a 10 percent load increase then
    /// gives 880,000.
    /// </summary>
    public virtual void ReCalculateMaxRange()
    {
      MaxRangeCruiseM = UnitClass.MaxRangeCruiseM;

      // Range reduction calculations.
      double rangeReductionPercent = (CurrentRangeReductionPercent*MaxRangeCruiseM)/100;
      MaxRangeCruiseM -= rangeReductionPercent;

      double rangeIncreasePercent = GetCurrentWeaponLoadRangeIncreasePercent(CurrentWeaponLoadName);
      MaxRangeCruiseM = MaxRangeCruiseM*(1 + (rangeIncreasePercent/100));
    }

    /// <summary>
    /// Returns 0 when the class has no load of that name.
    /// </summary>
    public int GetCurrentWeaponLoadRangeIncreasePercent(string weaponLoadName)
    {
      var load = GameManager.Instance.GameData.GetWeaponLoadByName(UnitClass.Id, weaponLoadName);

      if (load != null)
      {
        return load.IncreasesCruiseRangePercent;
      }

      return 0;
    }

    /// <summary>
    /// Remaining ammunition goes back to the stores first. Ids are gathered and unregistered in a
    /// second loop, so Weapons isn't changed while it is being enumerated.
    /// </summary>
    public virtual void RemoveAllWeapons()
    {
      var weaponsToRemove = new List<string>();

      foreach (BaseWeapon baseWeapon in Weapons)
      {
        AddAmmoToWeaponStores(baseWeapon.WeaponClass.Id, baseWeapon.AmmunitionRemaining);
        weaponsToRemove.Add(baseWeapon.Id);
      }

      foreach (string id in weaponsToRemove)
      {
        UnregisterComponent(id);
      }
    }

    /// <summary>
    /// A class without weapon loads only gets its class roles back. Once gameplay has started, only
    /// a carried unit may change load; otherwise an error is logged and nothing changes. An unknown
    /// name passes a null load on, and the other overload logs it.
    /// </summary>
    public virtual void SetWeaponLoad(string weaponLoadName)
    {
      if (UnitClass.WeaponLoads == null || UnitClass.WeaponLoads.Count == 0)
      {
        RoleList.Clear();

        foreach (Role role in UnitClass.UnitRoles)
        {
          RoleList.Add(role);
        }

        return;
      }

      if (GameManager.Instance.Game.IsGamePlayStarted && CarriedByUnit == null)
      {
        GameManager.Instance.Log.LogError(string.Format("SetWeaponLoad: Unit {0} cannot change its loadout as it is not on a carrier or airport.", ToShortString()));

        return;
      }

      UnitClassWeaponLoads load = GameManager.Instance.GameData.GetWeaponLoadByName(UnitClass.Id, weaponLoadName);
      SetWeaponLoad(load);
    }

    /// <summary>
    /// The order matters: validate, remove the old weapons, rebuild roles, add the new weapons,
    /// recompute range, then mark dirty.
    /// </summary>
    public void SetWeaponLoad(UnitClassWeaponLoads load)
    {
      if (load == null)
      {
        GameManager.Instance.Log.LogError(string.Format("SetWeaponLoad: Load was null."));

        return;
      }

      // Before gameplay starts this check always passes. Afterwards a shortage in stores aborts
      // the change and is reported to a human owner.
      if (!CanChangeToWeaponLoad(load, true))
      {
        return;
      }

      RemoveAllWeapons();

      // The load level starts at the load's level increase, and the cross-section increase feeds
      // GetRadarCrossSectionSize.
      LoadIncreasesRadarCrossSection = load.IncreasesRadarCrossSection;
      LoadIncreasesLoadLevelBy = load.IncreasesLoadRangeByLevels;
      LoadLevel = LoadIncreasesLoadLevelBy;

      // Roles are rebuilt from the class, then IsSubmerged for submarines, then the load's roles
      // without duplicates. Any role added by other means since the last change is dropped.
      RoleList.Clear();

      foreach (Role role in UnitClass.UnitRoles)
      {
        RoleList.Add(role);
      }

      if (UnitClass.UnitType == UnitType.Submarine)
      {
        if (!RoleList.Contains(Role.IsSubmerged))
        {
          RoleList.Add(Role.IsSubmerged);
        }
      }

      var loadoutRoles = CreateRolesListFromWeaponLoads(load);

      foreach (Role role in loadoutRoles)
      {
        if (!RoleList.Contains(role))
        {
          RoleList.Add(role);
        }
      }

      // A null name becomes empty so the Trim below cannot throw.
      if (CurrentWeaponLoadName == null)
      {
        CurrentWeaponLoadName = string.Empty;
      }

      // Only a carried unit that really changes load gets a delay, converted from hours to
      // seconds. Example: 0.5 h gives 1800 s.
      if (CarriedByUnit != null && load != null && CurrentWeaponLoadName.Trim() != load.Name.Trim())
      {
        ReadyInSec = load.TimeToChangeLoadoutHour*60*60;
      }

      CurrentWeaponLoadName = load.Name;

      // Each load entry becomes a new BaseWeapon with full ammunition, registered under its weapon
      // class name.
      foreach (UnitClassWeaponLoad w in load)
      {
        var d = GameManager.Instance.GameData;
        var baseWeapon = new BaseWeapon();

        var weaponClass = d.GetWeaponClassById(w.WeaponClassId);
        baseWeapon.WeaponClass = weaponClass;
        baseWeapon.Name = weaponClass.WeaponClassName;
        baseWeapon.OwnerPlayer = OwnerPlayer;
        baseWeapon.OwnerUnit = this;
        baseWeapon.AmmunitionRemaining = w.MaxAmmunition;

        baseWeapon.IsOperational = true;
        baseWeapon.IsPrimaryWeapon = w.IsPrimaryWeapon;
        baseWeapon.LastFiredGameWorldTimeSec = 0;
        baseWeapon.MaxAmmunition = w.MaxAmmunition;
        baseWeapon.Name = weaponClass.WeaponClassName;
        baseWeapon.WeaponBearingDeg = w.WeaponBearingDeg;

        RegisterComponent(baseWeapon, baseWeapon.Name);

        // The weapon's full ammunition is taken from the stores. The count floors at zero, and
        // with no store entry nothing is deducted.
        AddAmmoToWeaponStores(w.WeaponClassId, w.MaxAmmunition*(-1));
      }

      // This comes after CurrentWeaponLoadName is set, because ReCalculateMaxRange reads that name
      // for the range increase.
      CurrentRangeReductionPercent = CalculateCurrentRangeReductionPercent();
      ReCalculateMaxRange();

      // A carried unit marks its carrier dirty instead of itself.
      if (CarriedByUnit != null)
      {
        CarriedByUnit.SetDirty(DirtyStatus.Complete);
      }
      else
      {
        SetDirty(DirtyStatus.Complete);
      }
    }

    /// <summary>
    /// Same guards as the name overload, but the load is resolved by type and modifier.
    /// </summary>
    public void SetWeaponLoad(WeaponLoadType weaponLoadType, WeaponLoadModifier weaponLoadModifier)
    {
      if (UnitClass.WeaponLoads == null || UnitClass.WeaponLoads.Count == 0)
      {
        RoleList.Clear();

        foreach (Role role in UnitClass.UnitRoles)
        {
          RoleList.Add(role);
        }

        return;
      }

      if (GameManager.Instance.Game.IsGamePlayStarted && CarriedByUnit == null)
      {
        GameManager.Instance.Log.LogError(string.Format("SetWeaponLoad: Unit {0} cannot change its loadout as it is not on a carrier or airport.", ToShortString()));

        return;
      }

      UnitClassWeaponLoads load = GameManager.Instance.GameData.GetWeaponLoadByType(UnitClass.Id, weaponLoadType, weaponLoadModifier);

      SetWeaponLoad(load);
    }

    /// <summary>
    /// Roles come first from the load type and then from each weapon. SupportsRole reads the unit's
    /// role list when it is called, so the CanAirStrike checks depend on what the caller has put in
    /// that list first.
    /// </summary>
    public List<Role> CreateRolesListFromWeaponLoads(UnitClassWeaponLoads weaponLoads)
    {
      var roles = new List<Role>();

      switch (weaponLoads.WeaponLoadType)
      {
        case WeaponLoadType.AirToAir:
        {
          roles.Add(Role.AirInterceptor);
          roles.Add(Role.AirSuperiority);

          break;
        }

        case WeaponLoadType.AirToGround:
        {
            roles.Add(Role.GroundAttack);
            roles.Add(Role.AntiShip);

            break;
        }

        case WeaponLoadType.AntiShip:
        {
          roles.Add(Role.AntiShip);

          break;
        }

        case WeaponLoadType.LandStrike:
        {
          roles.Add(Role.GroundAttack);

          break;
        }

        case WeaponLoadType.NuclearDepthCharge:
        {
          roles.Add(Role.NuclearDepthCharge);

          break;
        }

        case WeaponLoadType.CruiseMissile:
        {
          roles.Add(Role.CruiseMissileAttack);

          break;
        }

        case WeaponLoadType.ResourceReconnaissance:
        {
          roles.Add(Role.ResourceReconnaissance);

          break;
        }

        case WeaponLoadType.Interceptor:
        {
          roles.Add(Role.MissileIntercept);

          break;
        }

        case WeaponLoadType.UnitReconnaissance:
        {
          roles.Add(Role.UnitReconnaissance);

          break;
        }

        case WeaponLoadType.Torpedo:
        {
          roles.Add(Role.TorpedoAttack);

          break;
        }
      }

      foreach (UnitClassWeaponLoad w in weaponLoads)
      {
        WeaponClass wci = GameManager.Instance.GetWeaponClassById(w.WeaponClassId);

        // Air, land and surface targeting only add roles for primary weapons on units with
        // CanAirStrike.
        if (wci.CanTargetAir && w.IsPrimaryWeapon && SupportsRole(Role.CanAirStrike))
        {
          if (!roles.Contains(Role.AirSuperiority))
          {
            roles.Add(Role.AirSuperiority);
          }
        }

        if (wci.CanTargetLand && w.IsPrimaryWeapon && SupportsRole(Role.CanAirStrike))
        {
          if (!roles.Contains(Role.GroundAttack))
          {
            roles.Add(Role.GroundAttack);
          }

          // A primary land or surface weapon reaching at least 200,000 m also adds the matching
          // strike role.
          if (wci.MaxWeaponRangeM >= 200000 && !roles.Contains(Role.StrikeUnit))
          {
            roles.Add(Role.StrikeUnit);
          }
        }

        if (wci.CanTargetSurface && w.IsPrimaryWeapon && SupportsRole(Role.CanAirStrike))
        {
          if (!roles.Contains(Role.AntiShip))
          {
            roles.Add(Role.AntiShip);
          }

          if (wci.MaxWeaponRangeM >= 200000 && !roles.Contains(Role.NavalStrike))
          {
            roles.Add(Role.NavalStrike);
          }
        }

        // Any weapon able to target submarines adds both anti-submarine roles, whether primary or
        // not.
        if (wci.CanTargetSubmarine)
        {
          if (!roles.Contains(Role.AntiSubmarine))
          {
            roles.Add(Role.AntiSubmarine);
          }

          if (!roles.Contains(Role.NuclearDepthCharge))
          {
            roles.Add(Role.NuclearDepthCharge);
          }
        }

        // Non-weapon items with special orders add reconnaissance or depth-charge roles. Unlisted
        // orders add nothing.
        if (wci.IsNotWeapon && wci.SpecialOrders != SpecialOrders.None)
        {
          switch (wci.SpecialOrders)
          {
            case SpecialOrders.DepthCharge:
            {
              if (!roles.Contains(Role.NuclearDepthCharge))
              {
                roles.Add(Role.NuclearDepthCharge);
              }
              break;
            }

            case SpecialOrders.ReconResources:
            {
              if (!roles.Contains(Role.ResourceReconnaissance))
              {
                roles.Add(Role.ResourceReconnaissance);
              }
              break;
            }

            case SpecialOrders.ReconUnit:
            case SpecialOrders.ReconMissiles:
            case SpecialOrders.ReconBases:
            {
              if (!roles.Contains(Role.UnitReconnaissance))
              {
                roles.Add(Role.UnitReconnaissance);
              }
              break;
            }
          }
        }
      }

      return roles;
    }

    /// <summary>
    /// With no game or before gameplay starts this returns true, even for a null load. Entries
    /// whose weapon class has no store entry are not checked. It stops at the first shortage.
    /// </summary>
    public bool CanChangeToWeaponLoad(UnitClassWeaponLoads weaponLoads, bool reportErrorToPlayer)
    {
      if (GameManager.Instance.Game == null || !GameManager.Instance.Game.IsGamePlayStarted)
      {
        return true;
      }

      if (weaponLoads == null)
      {
        return false;
      }

      foreach (UnitClassWeaponLoad ucwl in weaponLoads)
      {
        WeaponStoreEntry wse = GetWeaponStoreEntry(ucwl.WeaponClassId);

        if (wse != null)
        {
          var needed = ucwl.MaxAmmunition;
          var wci = GameManager.Instance.GetWeaponClassById(ucwl.WeaponClassId);

          // A needed count of 0 means the weapon class's own maximum. Example: a class maximum of
          // 4 against a store count of 3 fails.
          if (needed == 0)
          {
            needed = wci.MaxAmmunition;
          }

          if (wse.Count < needed)
          {
            // Computer players just get false. Human owners also get a game state message naming
            // the weapon class.
            if (reportErrorToPlayer && !OwnerPlayer.IsComputerPlayer)
            {
              var gsi = new GameStateInfo(GameStateInfoType.WiewaponLoadingNoMoreAmmunitionInStores, Id);
              gsi.WeaponClassId = wci.Id;

              OwnerPlayer.Send(gsi);

              GameManager.Instance.Log.LogError(string.Format("CanChangeToWeaponLoad: Can not change weapon load on {0} to {1}. No more ammunition for {2} in stores.", ToShortString(), weaponLoads.Name, wci.WeaponClassName));
            }

            return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Positive counts return ammunition and negative counts draw it. Example: a store of 3 drawn
    /// by 5 becomes 0. A missing entry is ignored.
    /// </summary>
    public void AddAmmoToWeaponStores(string weaponClassId, int count)
    {
      WeaponStoreEntry se = GetWeaponStoreEntry(weaponClassId);

      if (se != null)
      {
        se.Count += count;

        if (se.Count < 0)
        {
          se.Count = 0;
        }
      }
    }

    /// <summary>
    /// A carried unit uses its carrier's stores, so both draw from and refill the same entries.
    /// Returns null when no entry matches.
    /// </summary>
    public WeaponStoreEntry GetWeaponStoreEntry(string weaponClassId)
    {
      BaseUnit carrier = this;

      if (CarriedByUnit != null)
      {
        carrier = CarriedByUnit;
      }

      return carrier.CarriedWeaponStores.FirstOrDefault(s => s.WeaponClassId == weaponClassId);
    }

    /// <summary>
    /// Duplicates are never added.
    /// </summary>
    public virtual void AddRole(Role role)
    {
      if (!_RoleList.Contains(role))
      {
        _RoleList.Add(role);
      }
    }

    /// <summary>
    /// Returns whether the role was present.
    /// </summary>
    public virtual bool RemoveRole(Role role)
    {
      return _RoleList.Remove(role);
    }

    public bool SupportsRole(Role role)
    {
      return _RoleList.Contains(role);
    }

    public bool SupportsRole(Role role1, Role role2)
    {
      return (_RoleList.Contains(role1) && _RoleList.Contains(role2));
    }

    /// <summary>
    /// A null list counts as supported, and an empty list also passes through All.
    /// </summary>
    public bool SupportsRole(List<Role> roles)
    {
      if (roles == null)
      {
        return true;
      }

      return roles.All(SupportsRole);
    }

    /// <summary>
    /// Missiles whose weapon has a terminal speed range switch to Flank once within that range of a
    /// live target. The speed then ramps toward the desired value without overshooting.
    /// </summary>
    public virtual void UpdateActualSpeed(double deltaGameTimeSec)
    {
      if (this is MissileUnit)
      {
        var mu = this as MissileUnit;
        if (mu != null && (mu.LaunchWeapon != null && (mu.LaunchWeapon.WeaponClass.TerminalSpeedRangeM > 0 && DesiredSpeedKph < UnitClass.MaxSpeedKph && mu.TargetDetectedUnit != null && !mu.TargetDetectedUnit.IsMarkedForDeletion && mu.TargetDetectedUnit.Position != null)))
        {
          // mu is this same object, so this target is the missile's own.
          var dist = MapHelper.CalculateDistanceApproxM(Position.Coordinate, TargetDetectedUnit.Position.Coordinate);

          if (dist <= mu.LaunchWeapon.WeaponClass.TerminalSpeedRangeM)
          {
            UserDefinedSpeed = UnitSpeedType.Flank;
          }
        }
      }

      // Deceleration is forced negative whatever sign the class data uses.
      var accelerationKph = deltaGameTimeSec*UnitClass.MaxAccelerationKphSec;
      var deAccelerationKph = deltaGameTimeSec*UnitClass.MaxDecelerationKphSec;
      if (deAccelerationKph > 0)
      {
        deAccelerationKph *= -1;
      }

      // Desired speed is clamped to the class limits before stepping. Example: actual 100, desired
      // 150, acceleration 10 kph/s and 2 s elapsed give 120.
      DesiredSpeedKph = MapHelper.Clamp(DesiredSpeedKph, UnitClass.MinSpeedKph, UnitClass.MaxSpeedKph);

      if (_ActualSpeedKph > DesiredSpeedKph)
      {
        _ActualSpeedKph += deAccelerationKph;

        if (_ActualSpeedKph < DesiredSpeedKph)
        {
          _ActualSpeedKph = DesiredSpeedKph;
        }

        // ETA is only recomputed when speed actually changed.
        ReCalculateEta();
      }
      else if (_ActualSpeedKph < DesiredSpeedKph)
      {
        _ActualSpeedKph += accelerationKph;

        if (_ActualSpeedKph > DesiredSpeedKph)
        {
          _ActualSpeedKph = DesiredSpeedKph;
        }

        ReCalculateEta();
      }
    }

    /// <summary>
    /// A group's lead unit turns at the slowest member's rate once any member is at its formation
    /// position, and a submarine lead at a fifth of that. Any other unit uses its class rate.
    /// </summary>
    double GetTurnRangeDegrSec()
    {
      if (IsInGroupWithOthers() && IsGroupMainUnit())
      {
        if (Group.Units.Any(u => u.IsAtFormationPositionFlag))
        {
          double minGroupTurnRate = Group.Units.Min(u => u.UnitClass.TurnRangeDegrSec);

          if (UnitClass.UnitType == UnitType.Submarine)
          {
            minGroupTurnRate *= 0.2;
          }

          return minGroupTurnRate;
        }
      }

      return UnitClass.TurnRangeDegrSec;
    }

    /// <summary>
    /// Both bearings must have values. The turn per call is elapsed time times turn rate, and a
    /// small remaining difference snaps straight to the desired bearing.
    /// </summary>
    public virtual void UpdateActualBearing(double elapsedGameTimeSec)
    {
      if (ActualBearingDeg != null && DesiredBearingDeg != null && (ActualBearingDeg != DesiredBearingDeg || ActualBearingDeg.HasValue != DesiredBearingDeg.HasValue))
      {
        var movementAngleRad = MapHelper.ToRadian(elapsedGameTimeSec*GetTurnRangeDegrSec());
        DesiredBearingDeg = MapHelper.Clamp(DesiredBearingDeg.Value, 0, 360);

        var actualBearingRad = MapHelper.ToRadian(ActualBearingDeg.Value);
        var desiredBearingRad = MapHelper.ToRadian(DesiredBearingDeg.Value);

        var diffRad = desiredBearingRad - actualBearingRad;

        //
        // Diff is small enough to complete move in one step.
        //
        if (Math.Abs(diffRad) <= movementAngleRad)
        {
          ActualBearingDeg = DesiredBearingDeg;
          return;
        }

        //
        // Not small enough angle, recalculate...
        //
        if ((diffRad < 0) && (Math.Abs(diffRad) > Math.PI))
        {
          actualBearingRad += movementAngleRad;
        }
        else if ((diffRad > 0) && (Math.Abs(diffRad) > Math.PI))
        {
          actualBearingRad -= movementAngleRad;
        }
        else if ((diffRad > 0) && (Math.Abs(diffRad) < (2*Math.PI)))
        {
          actualBearingRad += movementAngleRad;
        }
        else
        {
          actualBearingRad -= movementAngleRad;
        }

        ActualBearingDeg = MapHelper.ToDegreeBearing(actualBearingRad);
      }
    }

    /// <summary>
    /// Assumes cruise speed.
    /// </summary>
    public bool HasEnoughFuelToReachTarget(Coordinate coordinate, bool alsoCalculateReturnToBase)
    {
      return HasEnoughFuelToReachTarget(coordinate, UnitSpeedType.Cruise, alsoCalculateReturnToBase);
    }

    /// <summary>
    /// A range of zero or less means no fuel limit. A carried unit with no position measures from
    /// its carrier.
    /// </summary>
    public bool HasEnoughFuelToReachTarget(Coordinate coordinate, UnitSpeedType speedType, bool alsoCalculateReturnToBase)
    {
      if (MaxRangeCruiseM <= 0)
      {
        return true;
      }
  
      Position selfPosition = Position;

      if (Position == null && CarriedByUnit != null && CarriedByUnit.Position != null)
      {
        selfPosition = CarriedByUnit.Position;
      }

      double fuelEndMod = GetFuelEnduranceModifier(speedType);
      // Distances are scaled by the fuel modifier. Example: a jet at Flank counts 100 km as 600
      // km.
      double directTargetDistanceM = MapHelper.CalculateDistanceM(selfPosition.Coordinate, coordinate) * fuelEndMod;

      //
      // Not enough fuel to reach waypoint.
      //
      if (directTargetDistanceM > FuelDistanceRemainingM)
      {
        return false;
      }

      //
      // Launched from base, we want to make sure that we have enough gas to get back
      // to this base, otherwise we would be nagging player for no reason when the
      // unit is fuel critical.
      //
      double returnDistanceM = 0;
      if (alsoCalculateReturnToBase)
      {
        if ((LaunchedFromUnit != null) && (!LaunchedFromUnit.IsMarkedForDeletion) && (LaunchedFromUnit.Position != null))
        {
          returnDistanceM = MapHelper.CalculateDistanceM(coordinate, LaunchedFromUnit.Position.Coordinate) * fuelEndMod;
        }
      }

      // The return leg runs from the target to the launching unit, if it still exists. Example:
      // 100 km out and 150 km back at cruise with 300 km of fuel passes.
      var result = (returnDistanceM + directTargetDistanceM) < FuelDistanceRemainingM;

      return result;
    }

    /// <summary>
    /// Estimates what share of the remaining fuel distance is needed to get home, with a 10 percent
    /// margin. Returns 0 for no limit, missiles, torpedoes, no position or being at home, and 100
    /// when returning already or out of fuel.
    /// </summary>
    public double CalculateBingoFuelPercent()
    {
      if (MaxRangeCruiseM <= 0 || UnitClass.IsMissileOrTorpedo || Position == null)
      {
        return 0;
      }

      if (IsOrderedToReturnToBase || FuelDistanceRemainingM <= 0)
      {
        return 100.0;
      }

      double distM = GetDistanceToHomeM();

      if (distM == 0)
      {
        return 0;
      }

      // Time needed to turn around towards home.
      var bearingArcTime = 180.0/UnitClass.TurnRangeDegrSec;

      // If flying faster than cruising, increase cruise distance.
      if (ActualSpeedKph > UnitClass.CruiseSpeedKph)
      {
        // Models slowing to cruise in one-second steps, converting kph to m/s with 0.277777778.
        // Each step's distance is removed and added back times the fuel modifier for that speed,
        // so a modifier of 1 leaves distM unchanged. Turning distance is added while turn time
        // remains.
        var diff = ActualSpeedKph - UnitClass.CruiseSpeedKph;
        var deceletationTime = diff/Math.Abs(UnitClass.MaxDecelerationKphSec);
        var cruiseMInSec = ActualSpeedKph;

        while (deceletationTime > 0)
        {
          var stepTimeSec = Math.Min(1, deceletationTime);
          var cruiseDistM = cruiseMInSec * 0.277777778;

          // Decelerating distance.
          var decelerationDistM = cruiseDistM * stepTimeSec;
          distM -= decelerationDistM;

          // Fuel usage while decelerating.
          var decelerationFuelUsage = decelerationDistM * GetFuelEnduranceModifier(cruiseMInSec);
          distM += decelerationFuelUsage;

          // Complete.
          deceletationTime -= stepTimeSec;

          if (bearingArcTime > 0)
          {
            var bearingTimeSec = Math.Min(1, stepTimeSec);
            var bearingDistM = cruiseDistM * bearingTimeSec;

            distM += bearingDistM;
            bearingArcTime -= bearingTimeSec;
          }

          // The full per-second deceleration is removed even on a shorter final step.
          cruiseMInSec -= Math.Abs(UnitClass.MaxDecelerationKphSec);
        }
      }

      // Turn distance if there is any bearing left.
      if (bearingArcTime > 0)
      {
        // Any turn time left is flown at cruise. Example: 900 kph is 250 m/s, and 60 s gives
        // 15,000 m.
        var cruiseMInSec = UnitClass.CruiseSpeedKph * 0.277777778;
        var bearingDistM = cruiseMInSec * bearingArcTime;

        distM += bearingDistM;
      }

      // Example: 200,000 m needed with 440,000 m remaining gives 200000 × 1.1 / 440000 × 100 = 50.
      return ((((distM * 1.1)/FuelDistanceRemainingM)*100.0));
    }

    /// <summary>
    /// Only Flank and Speed1 raise consumption: jets 6 or 2, piston engines 12 or 2, nuclear,
    /// diesel and gas turbine 1.5 for both. Every other case returns 1.
    /// </summary>
    protected double GetFuelEnduranceModifier(UnitSpeedType unitSpeedType)
    {
      double fuelEndMod = 1;

      //
      // By default aircraft use up more fuel when flying at flank/speed one speed.
      //

      if (unitSpeedType == UnitSpeedType.Flank || unitSpeedType == UnitSpeedType.Speed1)
      {
        switch (UnitClass.PropulsionSystem)
        {
          case PropulsionSystem.JetEngine:
          {
            if (unitSpeedType == UnitSpeedType.Flank)
            {
              fuelEndMod = 6.0;
            }
            else
            {
              fuelEndMod = 2.0;
            }
            break;
          }

          case PropulsionSystem.PistonEngine:
          {
            if (unitSpeedType == UnitSpeedType.Flank)
            {
              fuelEndMod = 12.0;
            }
            else
            {
              fuelEndMod = 2.0;
            }
            break;
          }

          case PropulsionSystem.Nuclear:
          case PropulsionSystem.Diesel:
          case PropulsionSystem.GasTurbine:
          {
              fuelEndMod = 1.5;
            break;
          }
        }        
      }

      return fuelEndMod;
    }

    /// <summary>
    /// Maps a speed in kph to a speed type first, so the same multipliers apply.
    /// </summary>
    protected double GetFuelEnduranceModifier(double unitSpeed)
    {
      return GetFuelEnduranceModifier(GetSpeedTypeFromKph(unitSpeed));
    }

    protected double GetFuelEnduranceModifier()
    {
      return GetFuelEnduranceModifier(ActualSpeedKph);
    }
  }
}
