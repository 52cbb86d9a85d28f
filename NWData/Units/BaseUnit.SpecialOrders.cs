/*
 * Builds the snapshot of a unit that is sent to clients, and carries out special orders such as
 * sonobuoy drops, mine laying and radar or communications jamming. It also holds engagement
 * helpers and tracks detected units that are targeting this one. ExecuteSpecialOrder checks the
 * distance to the order's position first. If the unit is too far away, it puts a waypoint carrying
 * the same order on top of MovementOrder, so the order runs again when the unit arrives. Otherwise
 * it hands the order to ExecuteDropSonobuoy, ExecuteDropMine or ExecuteJammer, which pick a device
 * through GetSpecialWeapon and spawn units or area effects. The list of units targeting this one
 * is pruned only when it is read through DetectedUnitsTargettingThis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWComms.NonCommEntities;
using RALRENOR.NavalWar.NWData.Ai;
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Units
{
  public partial class BaseUnit : BaseMovableObject
  {
    #region Public Functions

    /// <summary>
    /// Copies the unit's state into a new BaseUnitInfo and builds SupportsOrderType, the order
    /// types a client may issue, from the unit class, group membership, hangar, weapons and
    /// sensors.
    /// </summary>
    public virtual BaseUnitInfo GetBaseUnitInfo()
    {
      BaseUnitInfo info = new BaseUnitInfo
      {
        DamagePercent = DamagePercent(),
        IsCivilianUnit = IsCivilianUnit,
        Id = Id,
        UnitName = Name,
        UnitClassId = UnitClass.Id,
        Position = GetPositionInfo(),
        GroupId = GroupId,
        ReadyInSec = (float) ReadyInSec,
        TimeToLiveRemainingSec = (float) TimeToLiveSec,
        CalculatedMaxRangeCruiseM = (float) MaxRangeCruiseM
      };

      info.IsMarkedForDeletion = IsMarkedForDeletion;
      info.CurrentWeaponLoadName = CurrentWeaponLoadName;
      info.FormationPositionId = FormationPositionId;

      info.MissionType = MissionType;

      info.MissionTargetType = MissionTargetType;

      info.UserDefinedSpeed = UserDefinedSpeed;

      // UserDefinedElevation is nullable, so the flag lets the receiver tell "not set" apart from
      // a real elevation value.
      if (UserDefinedElevation != null)
      {
        info.UserDefinedElevation = UserDefinedElevation.Value;
        info.IsUserDefinedElevationSet = true;
      }
      else
      {
        info.IsUserDefinedElevationSet = false;
      }

      if (TargetDetectedUnit != null)
      {
        info.TargetDetectedUnitId = TargetDetectedUnit.Id;
      }

      // Movement orders are offered only to units that can be steered: not fixed, not a missile or
      // torpedo, and not a sonobuoy or mine.
      if (UnitClass.IsFixed == false && UnitClass.IsMissileOrTorpedo == false && UnitClass.UnitType != UnitType.Sonobuoy && UnitClass.UnitType != UnitType.Mine)
      {
        info.SupportsOrderType.Add(OrderType.Move);

        // SetSpeed is offered only when the class has more than one speed type, because with a
        // single one there is nothing to choose; SetElevation follows the same rule for
        // height/depth levels.
        if (UnitClass.GetPossibleSpeedTypes().Count > 1)
        {
          info.SupportsOrderType.Add(OrderType.SetSpeed);
        }

        if (UnitClass.GetPossibleHeightDepth().Count > 1)
        {
          info.SupportsOrderType.Add(OrderType.SetElevation);
        }

        if (LaunchedFromUnit != null)
        {
          info.SupportsOrderType.Add(OrderType.MoveToPlatform);
        }

        info.SupportsOrderType.Add(OrderType.MoveToSelf);
        info.SupportsOrderType.Add(OrderType.FormationOrder);

        if (string.IsNullOrEmpty(GroupId) == false)
        {
          info.SupportsOrderType.Add(OrderType.MoveFormation);
        }
      }

      // Group members under a formation order report that order's offset, and a main unit without
      // one reports a zero offset. Any other member keeps whatever PositionOffset the new info
      // object starts with.
      if (string.IsNullOrEmpty(GroupId) == false)
      {
        info.IsGroupMainUnit = IsGroupMainUnit();
        if (MovementOrder is MovementFormationOrder)
        {
          MovementFormationOrder mfo = MovementOrder as MovementFormationOrder;
          info.PositionOffset = mfo.PositionOffset;
        }
        else if (info.IsGroupMainUnit)
        {
          info.PositionOffset = new PositionOffset(0.0, 0.0, 0.0);
        }

        // NoLongerFlightLead is offered to every group member that is not the main unit.
        if (info.IsGroupMainUnit == false)
        {
          info.SupportsOrderType.Add(OrderType.NoLongerFlightLead);
        }
      }

      info.FireLevel = FireLevel;

      info.CalculatedMaxSpeedKph = (float) GetMaxSpeedKph();
      WeatherSystem ws = GetWeatherSystem();
      if (ws != null)
      {
        info.WeatherSystem = ws.GetWeatherSystemInfo();
      }

      if (MovementOrder != null && MovementOrder.CountWaypoints > 0)
      {
        // Waypoints that are null or have no Position are left out of the snapshot.
        IEnumerable<Waypoint> waypoints = MovementOrder.GetWaypoints().Where(wp => wp != null && wp.Position != null);

        foreach (Waypoint waypoint in waypoints)
        {
          info.Waypoints.Add(waypoint.GetWaypointInfo());
        }
      }

      if (MovementOrder != null && MovementOrder is MovementFormationOrder)
      {
        info.HasFormationOrder = true;
      }

      if (CarriedByUnit != null)
      {
        info.CarriedByUnitId = CarriedByUnit.Id;
      }

      if (UnitClass.CanCarryUnits && AircraftHangar != null)
      {
        info.SupportsOrderType.Add(OrderType.LaunchAircraft);
        foreach (AircraftUnit unit in AircraftHangar.Aircraft)
        {
          info.CarriedUnits.Add(unit.GetCarriedUnitInfo());
        }
      }

      info.WeaponOrders = WeaponOrders;

      if (RoleList.Count > 0)
      {
        foreach (Role role in RoleList)
        {
          info.RoleList.Add(role);
        }
      }

      foreach (BaseOrder baseOrder in Orders)
      {
        info.OrderQueue.Add(baseOrder.GetBaseOrderInfo());
      }

      foreach (WeaponStoreEntry carriedWeaponStore in CarriedWeaponStores)
      {
        info.CarriedWeaponStores.Add(carriedWeaponStore);
      }

      // Attack needs at least one real weapon; units whose only devices are special ones
      // (IsNotWeapon) do not get it.
      if (Weapons.Any(w => w.WeaponClass.IsNotWeapon == false))
      {
        info.SupportsOrderType.Add(OrderType.Attack);
      }

      foreach (BaseWeapon weapon in Weapons)
      {
        // Each weapon with a special order adds an entry to SupportsSpecialOrders, while the
        // Contains check keeps SpecialWeapons to a single entry.
        if (weapon.WeaponClass.SpecialOrders != SpecialOrders.None)
        {
          info.SupportsSpecialOrders.Add(weapon.WeaponClass.SpecialOrders);
          if (info.SupportsOrderType.Contains(OrderType.SpecialWeapons) == false)
          {
            info.SupportsOrderType.Add(OrderType.SpecialWeapons);
          }
        }

        info.Weapons.Add(weapon.GetWeaponInfo());
      }

      if (UnitClass.IsMissileOrTorpedo == false && Sensors.Any())
      {
        info.SupportsOrderType.Add(OrderType.SetSensorOperational);
        info.SupportsOrderType.Add(OrderType.SetSensorActivePassive);
      }

      info.IsUsingActiveRadar = false;
      info.IsUsingActiveSonar = false;
      // A flag becomes true if any one sensor of that type can switch between passive and active,
      // is set active and is operational.
      foreach (BaseSensor sensor in Sensors)
      {
        if (sensor.SensorClass.SensorType == SensorType.Radar && sensor.SensorClass.IsPassiveActiveSensor && sensor.IsActive && sensor.IsOperational)
        {
          info.IsUsingActiveRadar = true;
        }

        if (sensor.SensorClass.SensorType == SensorType.Sonar && sensor.SensorClass.IsPassiveActiveSensor && sensor.IsActive && sensor.IsOperational)
        {
          info.IsUsingActiveSonar = true;
        }

        info.Sensors.Add(sensor.GetSensorInfo());
      }

      info.ActualSpeedKph = (float) ActualSpeedKph;

      info.UnitSubType = GetUnitSubType();

      // Add GUI information about launching units
      if (this is MissileUnit)
      {
        // A missile reports the platform and weapon class it was fired from; any other launched
        // unit reports only LaunchedFromUnit.
        MissileUnit mu = (MissileUnit) this;
        info.LaunchPlatformId = mu.LaunchPlatform.Id;
        info.LaunchWeaponClassId = mu.WeaponClassId;
      }
      else if (LaunchedFromUnit != null)
      {
        info.LaunchPlatformId = LaunchedFromUnit.Id;
      }

      return info;
    }

    /// <summary>
    /// Returns lost hitpoints as a rounded percentage of MaxHitpoints. For example, with max 200
    /// and 150 left, 50 points are lost, giving 25. At or above max, the result is 0. Math.Round
    /// uses banker's rounding by default, so 12.5 becomes 12.
    /// </summary>
    public int DamagePercent()
    {
      int damagePoints = UnitClass.MaxHitpoints - HitPoints;

      if (damagePoints <= 0)
      {
        return 0;
      }

      double damagePercent = (double) damagePoints / (double) UnitClass.MaxHitpoints * 100;
      return (int) Math.Round(damagePercent);
    }

    /// <summary>
    /// True when an enemy communications-jamming area effect covers this unit. Candidates come from
    /// a blackboard search of 500000 around the unit. Each must be unexpired, belong to another
    /// player and lie within its own RadiusM of the unit, so the unit's own side's jamming never
    /// counts. A unit without a position is reported as not jammed.
    /// </summary>
    public bool IsCommunicationJammingCurrentlyInEffect()
    {
      if (Position == null)
      {
        return false;
      }

      BlackboardFinder<AreaEffect> bb = new BlackboardFinder<AreaEffect>();
      IEnumerable<IBlackboardObject> all = bb.GetAllSortedByCoordinateAndType(Position.Coordinate, 500000.0);
      IEnumerable<IBlackboardObject> jammingObjects = all.Where(j => j is AreaEffect && ((AreaEffect) j).TimeToLiveSec >= 0.0 && ((AreaEffect) j).AreaEffectType == AreaEffectType.CommunicationsJamming
        && j.OwnerId != OwnerPlayer.Id && j.DistanceToM(Position.Coordinate) <= ((AreaEffect) j).RadiusM);

      return jammingObjects.Any();
    }

    /// <summary>
    /// Entry point for special orders; it either defers the order by moving toward its position or
    /// dispatches it to the matching Execute method.
    /// </summary>
    public virtual void ExecuteSpecialOrder(BaseOrder order)
    {
      if (Position == null)
      {
        return;
      }

      if (order.Position != null)
      {
        // Ignore waypoint if this uni is already where it should be. This could happen if it is a repeat order (AWOP or continuously throw chaff)
        double distM = MapHelper.CalculateDistanceM(order.Position.Coordinate, Position.Coordinate);
        // Sonobuoy orders keep this 100 default. Jamming, radar distortion and mine orders use the
        // device's MaxWeaponRangeM. For example, with a 20000 range, a target 5000 away runs at
        // once, while one 25000 away sends the unit there first.
        double specialWeaponRangeM = 100;
        if (order.SpecialOrders == SpecialOrders.JamCommunications || order.SpecialOrders == SpecialOrders.DistortRadar || order.SpecialOrders == SpecialOrders.DropMine || order.SpecialOrders == SpecialOrders.JamRadar)
        {
          BaseWeapon w = GetSpecialWeapon(order.SpecialOrders);
          if (w != null)
          {
            specialWeaponRangeM = w.WeaponClass.MaxWeaponRangeM;
          }
        }

        // if not near the position, proceed to the position and come back later to execute the special order
        if (distM > specialWeaponRangeM)
        {
          // The waypoint carries the order itself, so reaching it runs this method again, and this
          // time the distance test passes.
          Waypoint p = new Waypoint(order.Position);
          p.Orders.Add(order);
          // A formation order or a missing order is replaced by a fresh movement order; an
          // existing ordinary order keeps its route with this waypoint placed first.
          if (MovementOrder == null || MovementOrder is MovementFormationOrder)
          {
            MovementOrder = new MovementOrder(p);
          }
          else
          {
            MovementOrder.AddWaypointToTop(p);
          }
          // A unit that is nearly stopped is set to cruise speed so that it actually heads for the
          // waypoint.
          if (ActualSpeedKph < 1.0)
          {
            ActualSpeedKph = UnitClass.CruiseSpeedKph;
          }

          return;
        }
      }

      // Special orders not listed here do nothing.
      switch (order.SpecialOrders)
      {
        case SpecialOrders.DropSonobuoy:
          ExecuteDropSonobuoy(order);
          break;
        case SpecialOrders.DropMine:
          ExecuteDropMine(order);
          break;
        case SpecialOrders.DistortRadar:
        case SpecialOrders.JamRadar:
        case SpecialOrders.JamCommunications:
          // For all radar, chaff and communications jamming (be it AC or decoy)
          ExecuteJammer(order);
          break;
      }
    }

    /// <summary>
    /// Lays one mine, or every remaining mine when IsParameter is set, at order.Position. This
    /// method reads that position directly, so mine orders need one.
    /// </summary>
    public void ExecuteDropMine(BaseOrder order)
    {
      BaseWeapon mineWeapon = GetSpecialWeapon(order.SpecialOrders);
      if (mineWeapon == null)
      {
        // A missing mine capability is logged only for orders given by a player, whereas running
        // out of mines is logged for every order.
        if (order.IsComputerGenerated == false)
        {
          GameManager.Instance.Log.LogError(string.Format("ExecuteDropMine: {0} has no capability to drop mines.", ToShortString()));
        }

        return;
      }

      if (mineWeapon.AmmunitionRemaining < 1)
      {
        GameManager.Instance.Log.LogError(string.Format("ExecuteDropMine: {0} is out of mines.", ToShortString()));
        return;
      }

      if (TerrainReader.GetHeightM(order.Position.Coordinate) > 0)
      {
        GameManager.Instance.Log.LogError(string.Format("ExecuteDropMine: {0} ordered to drop mines on land. Ignored.", ToShortString()));
        return;
      }

      // Create a move order to the position and then handle below. If already at the precise position, skip this.
      double distM = MapHelper.CalculateDistance3DM(order.Position, this.Position);
      // Beyond max range, the unit is sent toward a point EffectiveWeaponRangeM short of the
      // target along the bearing. For example, a target 30000 away with an effective range of 2000
      // gives a waypoint 28000 out. The waypoint carries the order so it runs again on arrival.
      if (distM > mineWeapon.WeaponClass.MaxWeaponRangeM)
      {
        double calculatedDistanceM = distM - mineWeapon.WeaponClass.EffectiveWeaponRangeM;
        double directionDeg = MapHelper.CalculateBearingDegrees(Position.Coordinate, order.Position.Coordinate);
        Coordinate dropPosition = MapHelper.CalculateNewPosition2(Position.Coordinate, directionDeg, calculatedDistanceM);
        Waypoint way = new Waypoint(dropPosition);
        way.Orders.Add(order);
        if (MovementOrder == null || MovementOrder is MovementFormationOrder)
        {
          MovementOrder = new MovementOrder();
        }

        MovementOrder.AddWaypointToTop(way);
        return;
      }

      // We should be within the effective range by now

      // Drop all if IsParameter, otherwise only one
      int numberOfMines = 1;
      if (order.IsParameter)
      {
        numberOfMines = mineWeapon.AmmunitionRemaining;
      }

      // Create a grid if more than one mine
      List<Coordinate> pos = new List<Coordinate>();
      pos.Add(order.Position.Coordinate.Clone());
      if (numberOfMines > 1)
      {
        // For several mines, a grid around the target with spacing argument 300 replaces the
        // single point.
        pos = MapHelper.CreateCoordinateGrid(order.Position.Coordinate.Clone(), numberOfMines, 300);
      }

      int numberCreated = 0;
      Group group = new Group();
      foreach (Coordinate coord in pos)
      {
        // The loop stops once numberCreated reaches the requested count. Grid points over land are
        // skipped, so fewer mines than requested can be created.
        if (numberCreated >= numberOfMines)
        {
          break;
        }

        Position p = new Position(coord);
        if (TerrainReader.GetHeightM(p.Coordinate) <= 0)
        {
          // Each mine is placed at a depth of 50, faces bearing 90 and is armed after 300 seconds.
          // Its launch weapon and platform are set so it can be traced back to this unit.
          p.HeightOverSeaLevelM = -50.0;
          p.BearingDeg = 90;

          BaseUnit u = GameManager.Instance.GameData.CreateUnit(OwnerPlayer, group, mineWeapon.WeaponClass.SpawnUnitClassId, string.Empty, p, true, true);
          Mine m = u as Mine;
          if (m == null)
          {
            GameManager.Instance.Log.LogError("ExecuteDropMine: Mine is null!");
            continue;
          }

          m.HitPercent = 100;
          m.DamageHitpoints = mineWeapon.WeaponClass.DamageHitPoints;
          m.ReadyInSec = 300; // Five minutes

          numberCreated++;

          m.LaunchWeapon = mineWeapon;
          m.LaunchPlatform = this;
        }
      }

      // Ammunition drops by the requested count, not by numberCreated, and is floored at zero.
      mineWeapon.AmmunitionRemaining -= numberOfMines;
      if (mineWeapon.AmmunitionRemaining < 0)
      {
        mineWeapon.AmmunitionRemaining = 0;
      }

      // Called after the loop so that the group's final size is known.
      group.RemoveIfSingleUnit();
    }

    /// <summary>
    /// Creates a timed area effect for chaff, radar jamming or communications jamming. With no
    /// order position the distance counts as 0, and the effect is centred on the unit itself.
    /// </summary>
    public void ExecuteJammer(BaseOrder order)
    {
      BaseWeapon jammingWeapon = GetSpecialWeapon(order.SpecialOrders);
      string jammingName = GameManager.Instance.GetJammingNameFromSpecialOrder(order.SpecialOrders);
      if (jammingWeapon == null)
      {
        if (order.IsComputerGenerated == false)
        {
          GameManager.Instance.Log.LogError(string.Format("ExecuteJammer: {0} has no capability for {1}.", ToShortString(), jammingName));
        }

        return;
      }

      if (jammingWeapon.AmmunitionRemaining < 1)
      {
        if (order.IsComputerGenerated == false)
        {
          GameManager.Instance.Log.LogError(string.Format("ExecuteJammer: {0} has no more 'ammo' for {1}.", ToShortString(), jammingName));
        }

        return;
      }

      // Create a move order to the position and then handle below. If already at the precise position, skip this.
      double distM = order.Position != null ? MapHelper.CalculateDistance3DM(order.Position, this.Position) : 0.0;
      // Same approach as mine laying: move to a point EffectiveWeaponRangeM short of the target
      // with the order attached. SetDirty marks the unit as changed so the new route is reported.
      if (distM > jammingWeapon.WeaponClass.MaxWeaponRangeM)
      {
        double calculatedDistanceM = distM - jammingWeapon.WeaponClass.EffectiveWeaponRangeM;
        double directionDeg = MapHelper.CalculateBearingDegrees(Position.Coordinate, order.Position.Coordinate);
        Coordinate jammerPosition = MapHelper.CalculateNewPosition2(Position.Coordinate, directionDeg, calculatedDistanceM);
        Waypoint way = new Waypoint(jammerPosition);
        way.Orders.Add(order);
        if (MovementOrder == null || MovementOrder is MovementFormationOrder)
        {
          MovementOrder = new MovementOrder();
        }

        MovementOrder.AddWaypointToTop(way);
        SetDirty(DirtyStatus.Unit);
        return;
      }

      // Create the area effect
      jammingWeapon.AmmunitionRemaining--;
      // JamRadar maps to RadarJamming and JamCommunications to CommunicationsJamming.
      // DistortRadar, the other case that reaches here, keeps Chaff.
      AreaEffectType aet = AreaEffectType.Chaff; // Note that this does not mean they are dropping chaff as this is fired from units too
      if (order.SpecialOrders == SpecialOrders.JamRadar)
      {
        aet = AreaEffectType.RadarJamming;
      }
      else if (order.SpecialOrders == SpecialOrders.JamCommunications)
      {
        aet = AreaEffectType.CommunicationsJamming;
      }

      AreaEffect ae = new AreaEffect(aet);
      ae.Coordinate = (order.Position ?? Position).Coordinate;
      ae.Strength = jammingWeapon.WeaponClass.StrengthPercent;
      ae.TimeToLiveSec = jammingWeapon.WeaponClass.MaxEffectDurationSec;
      ae.OwnerId = OwnerPlayer.Id;
      ae.RadiusM = jammingWeapon.WeaponClass.EffectRangeM;
      ae.Weapon = jammingWeapon;

      // Once on the blackboard, the effect is what IsCommunicationJammingCurrentlyInEffect finds
      // when it runs for other players' units.
      BlackboardController.Objects.Add((IBlackboardObject) ae);

      // Inform human clients
      GameStateInfo gsi = new GameStateInfo(GameStateInfoType.JammingIsForced, this.Id);
      gsi.WeaponClassId = jammingWeapon.WeaponClass.Id;
      gsi.RadiusM = ae.RadiusM;
      // The client message carries a position only when the order had one.
      if (order.Position != null)
      {
        gsi.Position = order.Position.Clone().GetPositionInfo();
      }

      SetDirty(DirtyStatus.Unit);
      OwnerPlayer.Send(gsi);
    }

    public void AddTargetingDetectedUnit(DetectedUnit detectedUnit)
    {
      // Keeps the list free of duplicates.
      if (!_DetectedUnitsTargettingThis.Contains(detectedUnit))
      {
        _DetectedUnitsTargettingThis.Add(detectedUnit);
      }
    }

    /// <summary>
    /// Prunes stale entries before returning the live backing list, so changes a caller makes to it
    /// affect this unit.
    /// </summary>
    public List<DetectedUnit> DetectedUnitsTargettingThis
    {
      get
      {
        ForgetOldTargettingThis();
        return _DetectedUnitsTargettingThis;
      }
    }

    /// <summary>
    /// Unlike the property above, this does not prune first. It returns a new list holding only
    /// missiles, sea-skimming missiles and torpedoes.
    /// </summary>
    public List<DetectedUnit> DetecedMissilesTargettingThis
    {
      get
      {
        return _DetectedUnitsTargettingThis.Where(d => d.DetectionClassification == DetectionClassification.Missile || d.DetectionClassification == DetectionClassification.MissileSeaskimming || d.DetectionClassification == DetectionClassification.Torpedo).ToList();
      }
    }

    #endregion Public Functions

    #region Private Functions

    private void ForgetOldTargettingThis()
    {
      // Drops entries marked for deletion, then those no longer known to be targeting this unit.
      _DetectedUnitsTargettingThis.RemoveAll(d => d.IsMarkedForDeletion);

      _DetectedUnitsTargettingThis.RemoveAll(d => d.IsKnownToTargetUnit(this, true) == false);
    }

    public bool EngageDetectedGroup(DetectedGroup detectedGroup, EngagementOrderType engagementOrderType, EngagementStrength engagementStrength, bool isGroupAttack)
    {
      // Delegates to the owning player's AI handler, passing an empty weapon class id.
      return OwnerPlayer.AIHandler.EngageDetectedGroup(this, detectedGroup, engagementOrderType, engagementStrength, string.Empty, isGroupAttack);
    }

    public bool EngageDetectedGroup(EngagementOrder order)
    {
      return OwnerPlayer.AIHandler.EngageDetectedGroup(this, order);
    }

    public bool EngageDetectedUnit(DetectedUnit detectedUnit, EngagementOrderType engagementOrderType, bool isGroupAttack)
    {
      return EngageDetectedUnit(detectedUnit, engagementOrderType, string.Empty, isGroupAttack, false);
    }

    public bool EngageDetectedUnit(DetectedUnit detectedUnit, EngagementOrderType engagementOrderType, string weaponClassId, bool isGroupAttack, bool immediateExecution)
    {
      // A new order is made only when none already exists against this target, unless
      // immediateExecution forces one. The return value tells whether an order was made.
      if (HasAnyEngagementOrders(detectedUnit) == false || immediateExecution)
      {
        EngagementOrder eo = new EngagementOrder(detectedUnit, engagementOrderType);
        eo.IsGroupAttack = isGroupAttack;
        eo.WeaponClassId = weaponClassId;
        // Air units attacking surface or subsurface targets use maximum engagement strength.
        if (DomainType == DomainType.Air)
        {
          if (detectedUnit.DomainType == DomainType.Surface || detectedUnit.DomainType == DomainType.Subsurface)
          {
            eo.EngagementStrength = EngagementStrength.Maximum;
          }
        }

        eo.Priority = Priority.High;
        // Immediate orders bypass the queue and run now; all others wait in Orders.
        if (immediateExecution) // For external formation attacks on sub-orders
        {
          ExecuteEngagementOrder(eo);
        }
        else
        {
          Orders.Enqueue(eo);
        }

        return true;
      }

      return false;
    }

    /// <summary>
    /// Picks the non-weapon device whose SpecialOrders matches. With none it returns null, and with
    /// one it returns that device. With several it returns the first with the most ammunition; for
    /// example, dispensers with 3 and 7 left give the one with 7. Any exception also yields null.
    /// </summary>
    public virtual BaseWeapon GetSpecialWeapon(SpecialOrders specialOrders)
    {
      try
      {
        List<BaseWeapon> ws = Weapons.Where(w => w.WeaponClass.IsNotWeapon && w.WeaponClass.SpecialOrders == specialOrders).ToList();

        if (ws.Count() == 1)
        {
          return ws.First();
        }

        if (!ws.Any())
        {
          return null;
        }

        int maxAmmo = ws.Max(w => w.AmmunitionRemaining);

        return ws.First(w => w.AmmunitionRemaining == maxAmmo);
      }
      catch (Exception)
      {
        return null;
      }
    }

    /// <summary>
    /// Drops a sonobuoy at the unit's own position, or hands area orders (RadiusM above 0) to
    /// ExecuteDropSonobuoyAll.
    /// </summary>
    public virtual void ExecuteDropSonobuoy(BaseOrder order)
    {
      BaseWeapon dropper = GetSpecialWeapon(SpecialOrders.DropSonobuoy);

      if (dropper == null)
      {
        if (order.IsComputerGenerated == false)
        {
          GameManager.Instance.Log.LogError(string.Format("Unit {0} has no sonobuoy deployment capability.", ToShortString()));
        }

        return;
      }

      if (dropper.AmmunitionRemaining < 1)
      {
        if (order.IsComputerGenerated == false)
        {
          GameManager.Instance.Log.LogError(string.Format("Unit {0} has no more sonobuoys.", ToShortString()));
        }

        return;
      }

      // Check if weapon's sea state limit exceeded
      if (dropper.WeaponClass.MaxSeaState < GetEffectiveSeaState())
      {
        if (order.IsComputerGenerated == false)
        {
          GameStateInfo gsi = new GameStateInfo(GameStateInfoType.WeaponInoperable, this.Id);
          OwnerPlayer.Send(gsi);
        }

        return;
      }

      // Check if we have AIO
      if (order.RadiusM > 0.0)
      {
        ExecuteDropSonobuoyAll(order);
        return;
      }

      // The land check uses the unit's own position, because that is where the buoy is created.
      if (TerrainReader.GetHeightM(Position.Coordinate) > 0)
      {
        GameManager.Instance.Log.LogWarning(string.Format("ExecuteDropSonobouy: {0} ordered to drop sonobuoys on land. Ignored.", ToShortString()));
        return;
      }

      // A sonobuoy is used up before creation, so a failed creation still costs one.
      dropper.AmmunitionRemaining--;

      // Create new unit
      string sonobuoyClassId = dropper.WeaponClass.SpawnUnitClassId;
      Sonobuoy s = (Sonobuoy) GameManager.Instance.GameData.CreateUnit(OwnerPlayer, null, sonobuoyClassId, string.Empty, Position, true, true);

      if (s == null)
      {
        if (order.IsComputerGenerated == false)
        {
          GameManager.Instance.Log.LogError(string.Format("ExecuteDropSonobouy: Unit {0} failed to deploy sonobuoy for unknown reasons.", ToShortString()));
        }

        return;
      }

      // Trigger GUI dnd event
      OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.UnitCreated, s.Id, Id)
      {
        UnitClassId = s.UnitClass.Id
      });

      // Operate the new sonar...
      s.Position.HeightOverSeaLevelM = -50;
      // The buoy sits at a depth of 50, lives for its class's TimeToLiveSec and becomes ready
      // after 60 seconds.
      s.DesiredHeightOverSeaLevelM = -50;
      s.UserDefinedElevation = HeightDepthPoints.Deploy;
      s.TimeToLiveSec = s.UnitClass.TimeToLiveSec;

      s.ReadyInSec = 60;

      Sonar sensor = (Sonar) s.Sensors.First();
      if (sensor != null)
      {
        sensor.IsOperational = true;

        // IsParameter switches the sonar to active when it supports that. A non-zero
        // ValueParameter deploys a variable-depth sensor at intermediate depth; otherwise it stays
        // at normal depth.
        if (order.IsParameter && sensor.SensorClass.IsPassiveActiveSensor)
        {
          sensor.IsActive = true;
        }

        if (order.ValueParameter != 0 && sensor.SensorClass.IsVariableDepthSensor)
        {
          sensor.IsDeployedIntermediateDepth = true;
        }
        else
        {
          sensor.IsDeployedIntermediateDepth = false;
        }
      }
    }

    /// <summary>
    /// Queues an AI-built aircraft search pattern over the order's circle. The remaining sonobuoy
    /// count limits how many drops it plans, and 100 is used when no dropper is found.
    /// </summary>
    private void ExecuteDropSonobuoyAll(BaseOrder order)
    {
      int ammo = 100;
      BaseWeapon ammoCheck = GetSpecialWeapon(SpecialOrders.DropSonobuoy);
      if (ammoCheck != null)
      {
        ammo = ammoCheck.AmmunitionRemaining;
      }
      MovementOrder sub = this.OwnerPlayer.AIHandler.CreateSearchOrdersAircraft(order.Position.Coordinate, order.RadiusM, ammo, true, order.IsParameter);
      Orders.Enqueue(sub);
    }

    #endregion Private Functions
  }
}
