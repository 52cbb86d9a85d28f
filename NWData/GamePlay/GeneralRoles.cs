using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWData.GamePlay
{
    /// <summary>
    /// Which kind of aircraft slot on a carrier a set of roles needs.
    /// </summary>
    public static class GeneralRoles
    {
        static readonly Role[] _AirAirRoles = { Role.AirSuperiority, Role.AirInterceptor, Role.AEW, Role.AerialRefueling, Role.JAMMING };

        static readonly Role[] _AirGroundRoles =
        {
            Role.GroundAttack, Role.StrikeUnit, Role.AntiShip, Role.NavalStrike, Role.AntiSubmarine, Role.MARITIME_PATROL,
            Role.SUBMARINE_PATROL, Role.SEAD, Role.UnitReconnaissance, Role.ResourceReconnaissance, Role.SEARCH_AND_RESCUE
        };

        public static bool IsAirAir(List<Role> roles)
        {
            return roles != null && roles.Any(r => _AirAirRoles.Contains(r));
        }

        public static bool IsAirGround(List<Role> roles)
        {
            return roles != null && roles.Any(r => _AirGroundRoles.Contains(r));
        }
    }
}
