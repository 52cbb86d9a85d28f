/*
 * Builds "Prefabs/Satelite/MapExplosion": the flash shown on the map where a unit is hit, a
 * particle emitter (the game sizes it to the icon it covers) on the satellite units' layer. The
 * object pool hands out copies of it under its name, "MapExplosion".
 */
using UnityEngine;

public static class MapExplosionView
{
    public static Object Build()
    {
        GameObject explosion = new GameObject("MapExplosion");
        explosion.layer = LayerMask.NameToLayer("SatelliteUnits");
        explosion.AddComponent<ParticleEmitter>();
        return explosion;
    }
}
