using System.Linq;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Units
{
    /// <summary>
    /// A sea mine: once armed (ready) it goes off under the first enemy ship or submarine that
    /// comes within its reach.
    /// </summary>
    public class Mine : MissileUnit
    {
        public override void Tick(double deltaGameTimeSec)
        {
            base.Tick(deltaGameTimeSec);
            if (IsMarkedForDeletion || !IsReady || Position == null)
            {
                return;
            }

            BaseUnit target = GameManager.Instance.Game.Players.Where(p => OwnerPlayer.IsEnemy(p)).SelectMany(p => p.Units)
                .FirstOrDefault(u => u.Position != null && !u.IsMarkedForDeletion && u.CarriedByUnit == null && !u.UnitClass.IsMissileOrTorpedo &&
                                     (u.DomainType == DomainType.Surface || u.DomainType == DomainType.Subsurface) &&
                                     MapHelper.CalculateDistance3DM(u.Position, Position) <= ImpactRadiusM);
            if (target != null)
            {
                target.InflictDamageFromProjectileHit(this);
            }
        }
    }
}
