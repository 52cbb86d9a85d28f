using System.Linq;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Units
{
    /// <summary>
    /// A missile or torpedo in flight: it heads for its target (a detected unit or a position)
    /// and hits it on arrival with its launch weapon's hit chance and damage.
    /// </summary>
    public class MissileUnit : BaseUnit
    {
        /// <summary>How far from its impact point a missile still hits a unit.</summary>
        public const double ImpactRadiusM = 100;

        public BaseUnit LaunchPlatform { get; set; }

        public BaseWeapon LaunchWeapon { get; set; }

        public string WeaponClassId { get; set; }

        /// <summary>A position fired at, when no detected unit is the target.</summary>
        public Position TargetPosition { get; set; }

        public int HitPercent { get; set; }

        public int DamageHitpoints { get; set; }

        /// <summary>A jammer fools radar-guided missiles, a towed decoy fools torpedoes.</summary>
        public bool CanBeSoftKilled(BaseWeapon countermeasure)
        {
            switch (countermeasure.WeaponClass.EwCounterMeasures)
            {
                case EwCounterMeasuresType.RadarJammer:
                    return UnitClass.UnitType != UnitType.Torpedo;
                case EwCounterMeasuresType.TowedDecoy:
                    return UnitClass.UnitType == UnitType.Torpedo;
            }
            return false;
        }

        /// <summary>Hits the target at the end of the missile's path; a missile that finds none is spent.</summary>
        public void Impact()
        {
            if (IsMarkedForDeletion)
            {
                return;
            }

            BaseUnit target = null;
            if (TargetDetectedUnit != null && TargetDetectedUnit.RefersToUnit != null && !TargetDetectedUnit.RefersToUnit.IsMarkedForDeletion)
            {
                target = TargetDetectedUnit.RefersToUnit;
            }
            else if (Position != null)
            {
                target = GameManager.Instance.Game.Players.Where(p => OwnerPlayer.IsEnemy(p)).SelectMany(p => p.Units)
                    .FirstOrDefault(u => u.Position != null && !u.IsMarkedForDeletion && u.CarriedByUnit == null &&
                                         MapHelper.CalculateDistance3DM(u.Position, Position) <= ImpactRadiusM);
            }

            if (target != null && target.Position != null)
            {
                target.InflictDamageFromProjectileHit(this);
            }

            if (!IsMarkedForDeletion)
            {
                IsMarkedForDeletion = true;
                HitPoints = 0;
                OwnerPlayer.RemoveTargettingForDetectedUnitAfterImpact(this, false);
            }
        }

        public void SearchForTarget()
        {
            SearchForTarget(null);
        }

        /// <summary>
        /// Picks the nearest detected unit its owner knows, within its sensors' reach (of the
        /// order's position, if given), that its launch weapon can hit, and heads for it.
        /// </summary>
        public void SearchForTarget(BaseOrder order)
        {
            if (Position == null)
            {
                return;
            }
            Position center = order != null && order.Position != null ? order.Position : Position;
            double rangeM = MaxSensorDetectionDistanceM;

            DetectedUnit target = OwnerPlayer.DetectedUnits
                .Where(d => !d.IsMarkedForDeletion && d.Position != null && d.RefersToUnit != null &&
                            (LaunchWeapon == null || LaunchWeapon.CanTargetDetectedUnit(d.RefersToUnit, true)))
                .Select(d => new { Detection = d, DistanceM = MapHelper.CalculateDistanceM(center.Coordinate, d.Position.Coordinate) })
                .Where(d => d.DistanceM <= rangeM)
                .OrderBy(d => d.DistanceM)
                .Select(d => d.Detection)
                .FirstOrDefault();

            TargetPosition = null;
            TargetDetectedUnit = target;
            if (target != null)
            {
                MovementOrder = new MovementOrder(new Waypoint(target) { DesiredDistanceToTargetM = 50 });
                target.TargettingList.Add(new Ai.DetectedUnitTargetted(this, LaunchPlatform));
            }
        }
    }
}
