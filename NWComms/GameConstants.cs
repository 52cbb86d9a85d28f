/*
 * The game's shared enumerations. Client and server name each meaning with one member; where
 * code compares or casts members, the declared order is the order that code relies on.
 */
namespace RALRENOR.NavalWar.NWComms.GameConstants
{
    public enum AreaEffectType { Chaff, RadarJamming, CommunicationsJamming }

    public enum ConnectionStatusEnum { Disconnected, Connected }

    public enum CriticalDamageType { None, Fire, Sensor, Weapon, Hangar }

    public enum DetectionClassification
    {
        SurfaceShip, RadarSignatureLessThan50m, RadarSignature50To100m, RadarSignatureOver100m,
        RadarSignatureAircraftFixedWing, RadarSignatureAircraftFixedWingLarge, RadarSignatureAircraftHelicopter,
        SonarSignatureSubmarine, SonarSignatureSubmarineOrNuclearBlast, SubmarineSub,
        Missile, MissileSeaskimming, Torpedo, LargeObjectMissileTorpedo, GuidedBomb, Decoy,
        Mine, Sonobuoy, LandInstallation, EWR, Immobile, Type3, Type4, Type5, Type6
    }

    public enum DirectionCardinalPoints { North, NorthEast, East, SouthEast, South, SouthWest, West, NorthWest }

    /// <summary>How much of a unit must be sent again; a higher value includes the lower ones.</summary>
    public enum DirtyStatus { Clean, Low, Movement, UpdateStatus, AttributesChanged, UnitChanged, IsDirty, Unit, IsDirtyNew, Complete }

    public enum DomainType { Unknown, Air, Surface, Subsurface, Land, SpaceDomain }

    public enum EngagementOrderType { Target, Sail, Intercept, EngageNoClosing, BearingFire }

    public enum EngagementStatusResultType
    {
        None, Ready, TargetAlmostInRange, DisqualRangeMax, DisqualRangeMin, NoLoS, NoIdRequirement, TargetInvisible,
        NoTargetAvailable, NoValidWeaponForTarget, NoWeaponLoaded, WeaponOutOfAmmo, NoWeaponAvailableDueToDamage
    }

    /// <summary>The first three are, in order, the battle panel's minimal, normal and overkill buttons.</summary>
    public enum EngagementStrength { Skirmish, MODERATE, Lethal, Maximum }

    public enum EsmRadiationLevel { NoRadiation, RadiationLow, RadiationMedium, RadiationHigh }

    public enum EwCounterMeasuresType { None, TowedDecoy, RadarJammer }

    public enum FireLevel { NoFire, SmokingHull, Minor, Major, Huge }

    /// <summary>Unknown is the designation list's first entry, which a player cannot choose.</summary>
    public enum FriendOrFoe { Unknown, Friend, Foe, Neutral }

    public enum GameStateInfoType
    {
        AirUnitLanded, AirUnitTakenOff, AirUnitHasBingo, AirUnitHasReturnedToBase, AirUnitFailedToLand,
        AirUnitFailedToTakeOff, AirUnitHasCrashed, EmbarkedAirUnitHasCrashed, AirUnitLacksCarrier, UnitHomeBaseSetTo,
        AirUnitNewCarrierIsFull, AirUnitNewCarrierIsLowOnFuel, AirUnitNewCarrierHasWrongRunway, UniteCarrierIsNotACarrier,
        AirUnitHasLanded, AirUnitHasRunOutOfFuel, UnitReceivingAirRefuelingListing, AirUnitFailedToRefuel,
        AirUnitsHangarAreDamaged, AirUnitIsReady, DetectedGroupLost, DetectedPlatformLost, DetectionLost,
        DetectionSensorTypeEliminated, DetectedHasFired, DetectedHasFiredAtTarget, DetectedUnknownContactHasBingo,
        PlayerPlatformLost, PlayerSensorTypeEliminated, PlayerPlatformFailedToReceiveScenario, PlayerWeaponTypeEliminated,
        PlayerPlatformHasNoOrders, PlayerPlatformDamagedAndUnableToMove, PlatformWasDestroyedByFire,
        RemoveDetectedUnitById, JammingIsForced, NoLongerUsingSonarSource, NotSupportingSonarSource,
        NowUsingSonarSource, MultiTimeCompressionChanged, MultiTimeCompressionBlocked, ActiveSensorSupport,
        TransponderActivityDetected, SonarPassiveDetection, SonarActiveDetection, RadarDetection, AwacsTargetEngaged,
        GunFireFocus, GunFireDetectedFocus, RuntimeError, PlayerPlatformCastsFlares, DetectedPlatformCastsFlares,
        FireDetected, FireDetectedMore, GameActionFailed, FailedOrderExecution, JoinGroupFailed,
        NewGroupMemberWaypointAdded, NoValidWeaponForTarget, TargetOutOfRange, RulesOfEngagementViolationAttempt,
        UnitCreated, WeaponInoperable, WiewaponLoadingNoMoreAmmunitionInStores
    }

    public enum GameUiControlType
    {
        FollowPlayerUnit, SelectPlayerUnit, ShowMessageBox, AddSatMackerMarker, ClearSatMarkerMarkers,
        HighlightGuiElement, ClassSelectedEventTrigger
    }

    public enum HeightDepthPoints
    {
        Minimum, Atmosphere, Orbital, HighAltitude, MediumAltitude, LowAltitude, VERY_LOW, HOVER, Ground, Airborne,
        FlightDeck, Surface, Periscope, ThermalLayer, UpperLayer, SubSearch, Littoral, MidLayer, SubDeep, BottomLayer,
        DeepFloor, Deploy, MaxDepth
    }

    public enum MissionTargetType { Undefined, Air, Ship, Submarine, LandUnit }

    public enum MissionType
    {
        None, Normal, Attack, Intercept, InterceptAmbush, Pincer, StandOff, Racetrack, MoveBase, WorkingMission, Critical
    }

    public enum OrderType
    {
        Move, MoveToPlatform, MoveToSelf, MoveFormation, MoveToTacticalPosition, FormationOrder, SetTacticalFormation,
        NoLongerFlightLead, JoinNewGroup, SplitGroup, SetSpeed, SetElevation, Attack, Identify, LaunchMissiles, FireGun,
        MissileSearchForTarget, LaunchAircraft, ReturnToBase, RefuelInAir, SetWeaponLoad, SpecialWeapons,
        SetSensorOperational, SetSensorActivePassive, ExecuteMissionOrder
    }

    /// <summary>Most urgent first: a message below Normal is more urgent than a normal one.</summary>
    public enum Priority { Flash, Immediate, Critical, Warning, High, ImportantOrder, P2HighGreen, Order, Normal, Low }

    public enum PropulsionSystem
    {
        Diesel, GasTurbine, Nuclear, PistonEngine, JetEngine, JetAfterburner, SingleJetEngine, DoubleJetEngine,
        SingleTurboProp, DoubleTurboProp
    }

    public enum RadarCrossSectionSize { VerySmall, Small, Medium, VeryLarge }

    public enum RelativeBearing { Ahead, Astern, MovingAway }

    public enum Role
    {
        Undefined, AirSuperiority, AirInterceptor, GroundAttack, StrikeUnit, AntiShip, NavalStrike, USurfaceWarfare,
        MARITIME_PATROL, AntiSubmarine, SUBMARINE_PATROL, UFleetTransportation, AerialRefueling, AEW,
        UnitReconnaissance, ResourceReconnaissance, JAMMING, SEAD, SEARCH_AND_RESCUE, Minesweeping, CanAirStrike,
        MultiRole, CruiseMissileAttack, MissileIntercept, TorpedoAttack, NuclearDepthCharge, AirToAirMissile,
        SurfaceToSurfaceMissile, Artillery, USubMissileRemoteControl, USubMissileSelfGuided, USurfaceMissileSelfGuided,
        CarrierBattleGroup, HomeCarrier, TouchAndGo, IsSubmerged
    }

    public enum SendMessageTo { ToAll }

    public enum SensorType { Radar, Sonar, ESM, FIRE_CONTROL }

    public enum SonarNoiseLevel { SoundLevelI, SoundLevelII, SoundLevelIII, SoundLevelIV, SoundLevelV, SoundLevelVI }

    public enum SpecialOrders
    {
        None, DropMine, DropSonobuoy, JamRadar, JamCommunications, DistortRadar, DatalinkJamming,
        ElectronicWarfare, DepthCharge, ReconResources, ReconUnit, ReconMissiles, ReconBases
    }

    public enum UnitOrderType
    {
        Move, Attack, SetSpeed, SetElevation, Sensor, ReadyStatus, LAUNCH, ChangeAircraftLoadout, ReturnToFriendlyBase,
        SetHomeBase, RefuelInAir, SetFormation, SetFormationPosition, JoinGroup, SplitGroup, SpecialOrder
    }

    /// <summary>From slowest to fastest, so speeds compare; None leaves a unit's speed unchanged.</summary>
    public enum UnitSpeedType
    {
        None, FlankAstern, HalfAstern, Stopped, Slow, Loiter, Cruise, CombatSpeed, AboveCruise, Military, Full, Speed1,
        Max, Flank, OverDrive, KNOTS80, KNOTS160, KNOTS240, KNOTS320
    }

    public enum UnitSubType
    {
        Other, SubOther, SubAttackGroup, SubCruiseMissile, SubBallisticMissile, SurfaceOther, SurfaceAttackGroup,
        SurfaceMineSweeper, AirOther, AirTanker, AirAttackStrike, CivilianOther, FarpOther, DecoyOther, HelicopterOther,
        HelicopterAntiSub
    }

    public enum UnitType
    {
        Ship, Submarine, Aircraft, Helicopter, LandInstallation, Missile, Torpedo, MissileTorpedo, Mine, Sonobuoy,
        Decoy, Farp, Amphib, CivilianShip, Support, BattleGroup, AircraftGroup, Weapon
    }

    public enum WeaponLoadModifier { None }

    public enum WeaponLoadType
    {
        AirToAir, AirToGround, AntiShip, LandStrike, CruiseMissile, Torpedo, NuclearDepthCharge, Interceptor,
        ResourceReconnaissance, UnitReconnaissance
    }

    /// <summary>In the order of the weapon orders buttons and the default weapon orders list.</summary>
    public enum WeaponOrders { WEAPON_FIRE_AT_WILL, WEAPON_SELF_DEFENCE, WEAPON_HOLD_FIRE }
}
