using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Ai;
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Units
{
    /// <summary>
    /// Units that move together: the main unit leads, the others keep their places in the
    /// group's formation around it.
    /// </summary>
    public class Group
    {
        /// <summary>How close to its place in the formation a unit must be to count as there.</summary>
        public const double FormationPositionToleranceM = 200;

        public Group()
        {
            Id = GameManager.Instance.GetNewId();
            DirtySetting = DirtyStatus.IsDirtyNew;
        }

        #region Properties

        public string Id { get; set; }

        public string Name { get; set; }

        public string Tag { get; set; }

        public Player OwnerPlayer { get; set; }

        public List<BaseUnit> Units { get; } = new List<BaseUnit>();

        public BaseUnit MainUnit { get; set; }

        public Formation Formation { get; set; }

        public DirtyStatus DirtySetting { get; set; }

        public bool IsMarkedForDeletion { get; set; }

        #endregion

        #region Members

        /// <summary>Adds the unit (leaving any other group); the first unit becomes the main unit.</summary>
        public void AddUnit(BaseUnit unit)
        {
            if (unit == null || Units.Contains(unit))
            {
                return;
            }
            if (unit.Group != null)
            {
                unit.Group.RemoveUnit(unit);
            }
            Units.Add(unit);
            unit.Group = this;
            if (MainUnit == null)
            {
                MainUnit = unit;
            }
            if (OwnerPlayer == null)
            {
                OwnerPlayer = unit.OwnerPlayer;
            }
            if (OwnerPlayer != null && !OwnerPlayer.Groups.Contains(this))
            {
                IsMarkedForDeletion = false;
                OwnerPlayer.Groups.Add(this);
            }
            unit.SetDirty(DirtyStatus.UnitChanged);
            DirtySetting = DirtyStatus.IsDirty;
        }

        /// <summary>
        /// Removes the unit, which moves on alone; a new main unit takes the lead, and an empty
        /// group is gone.
        /// </summary>
        public void RemoveUnit(BaseUnit unit)
        {
            if (!Units.Remove(unit))
            {
                return;
            }
            unit.Group = null;
            unit.FormationPositionId = null;
            unit.IsAtFormationPositionFlag = false;
            if (unit.MovementOrder is MovementFormationOrder)
            {
                unit.MovementOrder = new MovementOrder();
            }
            unit.SetDirty(DirtyStatus.UnitChanged);

            if (MainUnit == unit)
            {
                MainUnit = Units.FirstOrDefault(u => !u.IsMarkedForDeletion) ?? Units.FirstOrDefault();
                if (MainUnit != null)
                {
                    if (MainUnit.MovementOrder is MovementFormationOrder)
                    {
                        MainUnit.MovementOrder = new MovementOrder();
                    }
                    MainUnit.FormationPositionId = null;
                    foreach (BaseUnit other in Units.Where(u => u != MainUnit))
                    {
                        other.SetUnitFormationOrder();
                    }
                }
            }

            DirtySetting = DirtyStatus.IsDirty;
            if (Units.Count == 0)
            {
                IsMarkedForDeletion = true;
                if (OwnerPlayer != null)
                {
                    OwnerPlayer.Groups.Remove(this);
                }
            }
        }

        /// <summary>A group of one is no group: its unit leaves it.</summary>
        public void RemoveIfSingleUnit()
        {
            if (Units.Count <= 1)
            {
                foreach (BaseUnit unit in Units.ToList())
                {
                    RemoveUnit(unit);
                }
                IsMarkedForDeletion = true;
                if (OwnerPlayer != null)
                {
                    OwnerPlayer.Groups.Remove(this);
                }
            }
        }

        /// <summary>
        /// Moves the units with the ids into a new group of their own. A group left with one unit
        /// is dissolved, and its owner hears of it (no units) after its units' infos.
        /// </summary>
        public Group SplitGroup(List<string> unitIds)
        {
            List<BaseUnit> leaving = Units.Where(u => unitIds != null && unitIds.Contains(u.Id)).ToList();
            if (leaving.Count == 0 || leaving.Count == Units.Count)
            {
                return null;
            }
            var group = new Group { Name = Name, Formation = Formation == null ? null : Formation.Clone() };
            foreach (BaseUnit unit in leaving)
            {
                group.AddUnit(unit);
            }
            group.AutoAssignUnitsToFormation();
            group.RemoveIfSingleUnit();
            AutoAssignUnitsToFormation();
            RemoveIfSingleUnit();
            if (IsMarkedForDeletion && OwnerPlayer != null)
            {
                OwnerPlayer.Send(GetGroupInfo());
            }
            return group;
        }

        #endregion

        #region Formation

        /// <summary>
        /// Gives each unit but the main unit a place in the formation (the first place that
        /// suits its type and role, else the first free one) and an order to keep it. A group
        /// without a formation takes the game data's first formation of its kind.
        /// </summary>
        public void AutoAssignUnitsToFormation()
        {
            if (MainUnit == null)
            {
                return;
            }
            if (Formation == null)
            {
                bool isAircraft = MainUnit.UnitClass.IsAircraft;
                Formation formation = GameManager.Instance.GameData.Formations.FirstOrDefault(f => f.IsAircraftFormation == isAircraft);
                if (formation == null)
                {
                    return;
                }
                Formation = formation.Clone();
            }

            foreach (FormationPosition position in Formation.FormationPositions)
            {
                position.IsAssigned = false;
                position.AssignedUnitId = null;
            }
            foreach (BaseUnit unit in Units.Where(u => u != MainUnit))
            {
                FormationPosition position =
                    Formation.FormationPositions.FirstOrDefault(p => !p.IsAssigned &&
                                                                     (p.UnitType == null || p.UnitType == unit.UnitClass.UnitType) &&
                                                                     (p.Role == null || unit.SupportsRole(p.Role.Value)))
                    ?? Formation.FormationPositions.FirstOrDefault(p => !p.IsAssigned);
                if (position == null)
                {
                    continue;
                }
                position.IsAssigned = true;
                position.AssignedUnitId = unit.Id;
                unit.FormationPositionId = position.Id;
                unit.SetUnitFormationOrder();
            }
            DirtySetting = DirtyStatus.IsDirty;
        }

        /// <summary>Marks which units have reached their places in the formation.</summary>
        public void CheckIfGroupIsStaging()
        {
            foreach (BaseUnit unit in Units)
            {
                var order = unit.MovementOrder as MovementFormationOrder;
                if (unit == MainUnit || order == null)
                {
                    unit.IsAtFormationPositionFlag = unit == MainUnit;
                    continue;
                }
                Waypoint place = order.GetActiveWaypoint();
                bool isThere = place != null && unit.Position != null &&
                               MapHelper.CalculateDistanceM(unit.Position.Coordinate, place.Position.Coordinate) <= FormationPositionToleranceM;
                if (isThere != unit.IsAtFormationPositionFlag)
                {
                    unit.IsAtFormationPositionFlag = isThere;
                    unit.SetDirty(DirtyStatus.Movement);
                }
            }
        }

        #endregion

        /// <summary>Engagement statuses of all the group's weapons against the detected unit.</summary>
        public List<EngagementStatus> GetAllWeaponEngagementStatuses(string weaponClassId, DetectedUnit detectedUnit, bool primaryWeaponOnly)
        {
            return Units.Where(u => !u.IsMarkedForDeletion && u.Position != null)
                        .SelectMany(u => u.GetAllWeaponEngagementStatuses(weaponClassId, detectedUnit))
                        .Where(s => !primaryWeaponOnly || s.Weapon == null || s.Weapon.IsPrimaryWeapon)
                        .ToList();
        }

        public GroupInfo GetGroupInfo()
        {
            return new GroupInfo
            {
                Id = Id,
                Name = Name,
                FormationId = Formation == null ? null : Formation.Id,
                UnitCount = Units.Count,
                MaxWeaponRangeAirM = Units.Select(u => u.GetMaxWeaponRangeM(DomainType.Air)).DefaultIfEmpty(0).Max(),
                MaxWeaponRangeSurfaceM = Units.Select(u => u.GetMaxWeaponRangeM(DomainType.Surface)).DefaultIfEmpty(0).Max(),
                MaxWeaponRangeSubM = Units.Select(u => u.GetMaxWeaponRangeM(DomainType.Subsurface)).DefaultIfEmpty(0).Max(),
                MaxWeaponRangeLandM = Units.Select(u => u.GetMaxWeaponRangeM(DomainType.Land)).DefaultIfEmpty(0).Max()
            };
        }
    }
}
