/*
 * Builds the 3D view prefab of a model, "Prefabs/UnitsCoolView/<model>", which a unit's
 * CoolViewUnitGraphics puts under itself: a plain renderer with a box collider for its size, its
 * engine sound (a looping clip whose pitch follows the unit's speed) and the unit constraints the
 * graphics read (camera limits; no fire platforms, as the missing models have no guns or launchers
 * to fire from).
 */
using UnityEngine;

public static class CoolViewUnitView
{
    public static Object Build(string model)
    {
        GameObject unit = new GameObject(model);
        unit.AddComponent<MeshRenderer>();
        unit.AddComponent<BoxCollider>().size = new Vector3(1, 0.5f, 4);
        unit.AddComponent<EngineSound>();
        unit.audio.clip = Resources.Load("Sounds/Engines/" + model, typeof(AudioClip)) as AudioClip;
        unit.audio.loop = true;
        CoolViewUnitConstraints constraints = unit.AddComponent<CoolViewUnitConstraints>();
        constraints.MinCameraY = 0.5f;
        constraints.MaxCameraY = 300f;
        constraints.MinCameraDistance = 4f;
        constraints.MaxCameraDistance = 12f;
        constraints.GunFirePlatforms = new CoolViewUnitConstraints.FirePlatform[0];
        return unit;
    }
}
