/*
 * The 3D view ("cool view") of the watched unit. The world around it is laid out in "pixels" of
 * 32 m measured on the server's projection (PositionInfo.CalculateOrthoCoordinates): a unit's
 * place is its pixel value less CurrentPixelValue, the origin, with both axes turned round, and
 * heights are metres / 32 too. GameWorldPosition streams the terrain tiles around the watched
 * unit and moves the origin when the unit goes more than a tile away, which raises
 * OnOriginChanged. The manager also holds the tuning values, sounds and effect names the unit
 * graphics read, and applies the graphics options to the view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RALRENOR.NavalWar.NWComms.GameConstants;

public class CoolViewManager : UnitySingleton<CoolViewManager>
{
    public enum DamageTypes
    {
        NoDamage,
        VeryHighDamage,
        HighDamage,
        MediumDamage,
        LowDamage
    }

    /// <summary>
    /// A terrain texture of the tiles.
    /// </summary>
    [Serializable]
    public class TerrainSplat
    {
        public Texture2D Texture;
        public Vector2 TileOffset = Vector2.zero;
        public Vector2 TileSize = new Vector2(15, 15);
    }

    public delegate void OriginChangedHandler(Vector2 origin);

    /// <summary>
    /// Raised with the new origin whenever CurrentPixelValue changes.
    /// </summary>
    public event OriginChangedHandler OnOriginChanged;

    const double MetersPerDegree = 111194.93;
    const double OrthoRadius = 180.0 / Math.PI;

    #region Scene objects

    public Transform CoolViewUnitParent;
    public Transform CoolViewDetectedUnitParent;
    public GameWorldPosition WorldPosition;
    public OrbitCam OrbitCam;
    public GameObject Sun;
    public OceanSimple SimpleOcean;
    /// <summary>
    /// The camera image effects that the post-processing option switches.
    /// </summary>
    public MonoBehaviour[] PostEffects = new MonoBehaviour[0];

    #endregion

    #region Terrain

    public float MetersPerPixel = 32f;
    public Vector3 TerrainTileSize = new Vector3(1000f, 300f, 1000f);
    public int TileCountX = 400;
    public int TileCountY = 400;
    public float TerrainWaterHeight = 0f;
    public int TerrainPixelError = 5;
    public int TerrainMaximumLOD = 0;
    public bool TerrainCastShadows = true;
    public List<TerrainSplat> SplatPrototypes = new List<TerrainSplat>();
    public bool ForceUnitsOverTerrain = true;
    public float MinHeightOverLandM = 50f;

    #endregion

    #region Units and camera

    public float CameraFadeTime = 1f;
    public bool LerpAndNoFadeWhilstInGroup = true;
    public float MinCameraY = 0.5f;
    public float MaxCameraY = 300f;
    public bool OverClouds = false;

    public float HelicopterForwardYaw = 10f;
    public float MinAircraftYaw = -30f;
    public float MaxAircraftYaw = 30f;
    public float MinAircraftRoll = -45f;
    public float MaxAircraftRoll = 45f;
    public float MinSubmarineYaw = -10f;
    public float MaxSubmarineYaw = 10f;
    public float MinSubmarineDepthThreshold = 1f;

    public float MissileForce = 10f;
    public float MissileLifeTimeS = 5f;
    public float KillFadeOutTimeS = 3f;

    #endregion

    #region Sounds and effects

    public Sound SoundFireAlarm = new Sound();
    public Sound SoundPlaneCrashLand = new Sound();
    public Sound SoundPlaneCrashWater = new Sound();
    public Sound SoundShipSinking = new Sound();
    public Sound SoundSubmarineSinking = new Sound();

    /// <summary>
    /// Object pool types of the fires, by fire level (none for NoFire).
    /// </summary>
    public string[] FireEffects = { null, "Fire_SmokingHull", "Fire_Minor", "Fire_Major", "Fire_Huge" };
    public string AircraftFireEffect = "Fire_Aircraft";
    /// <summary>
    /// Object pool types of the damage smoke, by damage type (none for NoDamage).
    /// </summary>
    public string[] DamageEffects = { null, "Damage_VeryHigh", "Damage_High", "Damage_Medium", "Damage_Low" };
    public string ExplosionEffect = "Explosion";

    #endregion

    private Vector2 _CurrentPixelValue;
    private BaseUnit _Unit;

    #region Properties

    /// <summary>
    /// The pixel value at the world's origin.
    /// </summary>
    public Vector2 CurrentPixelValue
    {
        get { return _CurrentPixelValue; }
        set
        {
            if (_CurrentPixelValue != value)
            {
                _CurrentPixelValue = value;
                if (OnOriginChanged != null)
                {
                    OnOriginChanged(_CurrentPixelValue);
                }
            }
        }
    }

    /// <summary>
    /// The tile the terrain is centred on.
    /// </summary>
    public Vector2 CurrentTile { get; set; }

    /// <summary>
    /// Where the North Pole is in the world, at height 0.
    /// </summary>
    public Vector3 NorthPolePosition
    {
        get
        {
            Vector2 pole = CalculatePixelvalue(new Coordinate(0f, 0f));
            return new Vector3(-(pole.x - _CurrentPixelValue.x), 0f, -(pole.y - _CurrentPixelValue.y));
        }
    }

    /// <summary>
    /// The unit the view watches; setting it moves the terrain to the unit and points the camera
    /// at its graphics.
    /// </summary>
    public BaseUnit Unit
    {
        get { return _Unit; }
        set
        {
            _Unit = value;
            if (_Unit != null && _Unit.Position != null && WorldPosition != null)
            {
                WorldPosition.Coordinate = new Coordinate(_Unit.Position);
            }
            if (OrbitCam != null)
            {
                OrbitCam.Target = WatchUnit;
            }
        }
    }

    /// <summary>
    /// The graphics of the watched unit, if it has any.
    /// </summary>
    public Transform WatchUnit
    {
        get { return _Unit != null && _Unit.CoolViewGraphics != null ? _Unit.CoolViewGraphics.transform : null; }
    }

    public bool UnderWater
    {
        get
        {
            Camera camera = CameraManager.Instance != null ? CameraManager.Instance.CoolCamera : null;
            return camera != null && camera.transform.position.y < TerrainWaterHeight;
        }
    }

    #endregion

    #region Unity

    void Start()
    {
        if (WorldPosition == null)
        {
            WorldPosition = FindObjectOfType(typeof(GameWorldPosition)) as GameWorldPosition;
        }
        GraphicsOptions options = OptionsManager.Instance.Graphics;
        SetTerrainQuality(options.TerrainQuality);
        SetTerrainCastShadows(options.TerrainCastShadows);
        SetOceanQuality(options.OceanQuality);
        SetPostEffectsEnabled(options.PostEffectsEnabled);
    }

    /// <summary>
    /// The kept manager takes a new game scene's objects and applies the options to them.
    /// </summary>
    protected override void CopyFieldsToInstance()
    {
        Instance.CoolViewUnitParent = CoolViewUnitParent;
        Instance.CoolViewDetectedUnitParent = CoolViewDetectedUnitParent;
        Instance.WorldPosition = WorldPosition;
        Instance.OrbitCam = OrbitCam;
        Instance.Sun = Sun;
        Instance.SimpleOcean = SimpleOcean;
        Instance.Start();
    }

    /// <summary>
    /// Keeps the terrain around the watched unit as it moves.
    /// </summary>
    void Update()
    {
        if (_Unit != null && _Unit.Position != null && WorldPosition != null)
        {
            WorldPosition.Coordinate = new Coordinate(_Unit.Position);
        }
    }

    #endregion

    #region Coordinates

    /// <summary>
    /// The pixel value of a projected coordinate (Latitude and Longitude hold the projected
    /// values); both grow with the projected values, from 0 at -90°.
    /// </summary>
    public Vector2 CalculatePixelvalue(Coordinate orthoCoordinate)
    {
        double pixelsPerDegree = MetersPerDegree / MetersPerPixel;
        return new Vector2((float)((OrthoRadius + orthoCoordinate.Longitude) * pixelsPerDegree),
                           (float)((OrthoRadius + orthoCoordinate.Latitude) * pixelsPerDegree));
    }

    /// <summary>
    /// The tile holding a pixel value; tiles count down from TileCountX and TileCountY as the
    /// pixel value grows.
    /// </summary>
    public Vector2 CalculateTile(Vector2 pixelValue)
    {
        return new Vector2(TileCountX - Mathf.Floor(pixelValue.x / TerrainTileSize.x),
                           TileCountY - Mathf.Floor(pixelValue.y / TerrainTileSize.z));
    }

    /// <summary>
    /// The folder the terrain tiles' asset bundles are read from.
    /// </summary>
    public string GetTerrainTilePath()
    {
        string folder = Application.isEditor ? Application.dataPath + "/../AssetsRaw/TerrainTiles/"
                                             : GameManager.GetApplicationPath() + "/Data/TerrainTiles/";
        return "file://" + folder;
    }

    #endregion

    #region Effects

    public string GetFireEffectName(FireLevel fireLevel, bool isAircraft)
    {
        if (fireLevel == FireLevel.NoFire)
        {
            return null;
        }
        return isAircraft ? AircraftFireEffect : FireEffects[(int)fireLevel];
    }

    public string GetDamageEffectName(DamageTypes damageType)
    {
        return DamageEffects[(int)damageType];
    }

    /// <summary>
    /// An explosion at the unit's graphics, if it has any.
    /// </summary>
    public void SpawnExplosion(BaseUnit unit)
    {
        if (unit == null || unit.CoolViewGraphics == null || ObjectPoolManager.Instance == null)
        {
            return;
        }

        GameObject explosion = ObjectPoolManager.Instance.GetObjectForType(ExplosionEffect);
        if (explosion != null)
        {
            explosion.transform.position = unit.CoolViewGraphics.transform.position;
            explosion.SetActiveRecursively(true);
            explosion.SendMessage("SetCamera", CameraManager.Instance.CoolCamera, SendMessageOptions.DontRequireReceiver);
            StartCoroutine(explosion.ResetEffect(5f));
        }
    }

    #endregion

    #region Options

    public void SetCoolViewEnabled(bool viewEnabled)
    {
        CameraManager cameras = CameraManager.Instance;
        if (cameras != null)
        {
            if (cameras.CoolCamera != null)
                cameras.CoolCamera.enabled = viewEnabled;
            if (cameras.EffectsCamera != null)
                cameras.EffectsCamera.enabled = viewEnabled;
            if (cameras.TerrainAndUnitCamera != null)
                cameras.TerrainAndUnitCamera.enabled = viewEnabled;
        }
        if (WorldPosition != null)
        {
            WorldPosition.enabled = viewEnabled;
        }
    }

    public void SetPostEffectsEnabled(bool efxEnabled)
    {
        foreach (MonoBehaviour effect in PostEffects)
        {
            if (effect != null)
            {
                effect.enabled = efxEnabled;
            }
        }
    }

    /// <summary>
    /// Better quality draws the terrain with a smaller pixel error and more detail.
    /// </summary>
    public void SetTerrainQuality(GraphicsOptions.Quality quality)
    {
        TerrainPixelError = 20 - 3 * (int)quality;
        TerrainMaximumLOD = quality <= GraphicsOptions.Quality.Low ? 1 : 0;
        if (WorldPosition != null)
        {
            WorldPosition.SetPixelError(TerrainPixelError);
            WorldPosition.SetMaximumLOD(TerrainMaximumLOD);
        }
    }

    public void SetTerrainCastShadows(bool castShadows)
    {
        TerrainCastShadows = castShadows;
        if (WorldPosition != null)
        {
            WorldPosition.SetCastShadows(castShadows);
        }
    }

    /// <summary>
    /// From High up the shaded ocean is drawn, below it the plain one.
    /// </summary>
    public void SetOceanQuality(GraphicsOptions.Quality quality)
    {
        if (SimpleOcean != null && SimpleOcean.OceanAdvanced != null)
        {
            SimpleOcean.OceanAdvanced.gameObject.SetActiveRecursively(quality >= GraphicsOptions.Quality.High);
        }
    }

    #endregion

    /// <summary>
    /// Forgets the watched unit and the loaded terrain at the end of a game.
    /// </summary>
    public void Reset()
    {
        Unit = null;
        CurrentTile = Vector2.zero;
        CurrentPixelValue = Vector2.zero;
        if (WorldPosition != null)
        {
            WorldPosition.Reset();
        }
    }
}
