/*
 * Builds the "Game" scene: the mission's managers (cameras, object pools, 3D and formation views;
 * copies of the input manager and of the camera manager hand the scene's objects to the kept
 * ones), the satellite map (its camera looking straight down, the "MapCollider" the input manager
 * and the minimap cast rays at, the parents of the unit and detection icons), the 3D view (its
 * cameras, world position, ocean and sun), the 3D view's and the HUD's sounds with their clips,
 * ConnectLan (the loading screen removes it), and an iGUI root run by iGUICode_Game holding the HUD
 * (GameHudView) and the order panels (GameOrderPanelsView).
 */
using System.Reflection;
using UnityEngine;
using iGUI;

public static class GameSceneView
{
    /// <summary>
    /// The map spans the world in map units (SatelliteMapManager.UnitsPerDegree per degree), at
    /// this height, under the satellite camera and above what the 3D view shows.
    /// </summary>
    private const float MapHeight = 2000f;

    /// <summary>
    /// Where the small view sits on the screen (viewport shares, from the bottom left): over the
    /// bottom right panel, where GameHudView puts smallGameViewMouseHandler.
    /// </summary>
    private static readonly Rect SmallViewRect = new Rect(1000f / 1280f, 40f / 800f, 270f / 1280f, 150f / 800f);

    /// <summary>
    /// The effects the code asks the object pool for by name.
    /// </summary>
    private static readonly string[] PooledEffects =
    {
        "MapExplosion", "Explosion", "Flare", "Fire_Aircraft", "Fire_SmokingHull", "Fire_Minor", "Fire_Major", "Fire_Huge",
        "Damage_VeryHigh", "Damage_High", "Damage_Medium", "Damage_Low",
        "MissileLaunch", "TorpedoLaunch", "aircraft_missile_small", "Gatling", "GunFire"
    };

    public static void Build()
    {
        // Satellite map
        GameObject map = new GameObject("MapCollider");
        map.layer = LayerMask.NameToLayer("SatelliteMap");
        map.transform.position = new Vector3(0f, MapHeight, 0f);
        map.AddComponent<BoxCollider>().size = new Vector3(360f * SatelliteMapManager.UnitsPerDegree, 0f, 180f * SatelliteMapManager.UnitsPerDegree);
        // The parents of the unit and detection icons, unless the unit manager made them already.
        foreach (string parent in new string[] { "SatMapUnits", "SatMapDetections" })
        {
            if (GameObject.Find(parent) == null)
            {
                new GameObject(parent).layer = LayerMask.NameToLayer("SatelliteUnits");
            }
        }

        Camera satelliteCamera = AddCamera("SatelliteCamera", new Rect(0f, 0f, 1f, 1f), 0);
        satelliteCamera.orthographic = true;
        satelliteCamera.orthographicSize = 500f;
        satelliteCamera.nearClipPlane = 1f;
        satelliteCamera.farClipPlane = 2000f;
        satelliteCamera.cullingMask = (1 << LayerMask.NameToLayer("SatelliteMap")) | (1 << LayerMask.NameToLayer("SatelliteUnits"));
        satelliteCamera.transform.position = new Vector3(0f, MapHeight + 1000f, 0f);
        satelliteCamera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        SateliteController sateliteController = satelliteCamera.gameObject.AddComponent<SateliteController>();

        // The minimap's camera sees the whole map from above; the minimap renders it into its texture.
        Camera minimapCamera = new GameObject("MinimapCamera").AddComponent<Camera>();
        minimapCamera.orthographic = true;
        minimapCamera.orthographicSize = 90f * SatelliteMapManager.UnitsPerDegree;
        minimapCamera.nearClipPlane = 10f;
        minimapCamera.farClipPlane = 1000f;
        minimapCamera.cullingMask = (1 << LayerMask.NameToLayer("SatelliteMap")) | (1 << LayerMask.NameToLayer("MiniMap"));
        minimapCamera.transform.position = new Vector3(0f, MapHeight + 200f, 0f);
        minimapCamera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        minimapCamera.enabled = false;
        minimapCamera.gameObject.AddComponent<MinimapCameraRectOverlay>();

        // 3D view
        Camera coolCamera = AddCamera("CoolViewCamera", SmallViewRect, 1);
        coolCamera.cullingMask = 1 << LayerMask.NameToLayer("CoolView");
        OrbitCam orbitCam = coolCamera.gameObject.AddComponent<OrbitCam>();
        Camera terrainAndUnitCamera = AddCamera("TerrainAndUnitCamera", SmallViewRect, 2);
        terrainAndUnitCamera.cullingMask = 1 << LayerMask.NameToLayer("Terrain");
        Camera effectsCamera = AddCamera("EffectsCamera", SmallViewRect, 3);
        Camera formationCamera = AddCamera("FormationCamera", new Rect(0f, 0f, 1f, 1f), -1);
        formationCamera.enabled = false;

        GameObject ocean = new GameObject("Ocean");
        ocean.AddComponent<MeshRenderer>();
        OceanSimple simpleOcean = ocean.AddComponent<OceanSimple>();
        simpleOcean.ObjectToFollow = coolCamera.transform;
        GameObject advancedOcean = new GameObject("OceanAdvanced");
        advancedOcean.AddComponent<Ocean>();
        simpleOcean.OceanAdvanced = advancedOcean.transform;
        ocean.AddComponent<OceanSound>().Camera = coolCamera.transform;
        GameObject world = new GameObject("GameWorldPosition");
        GameWorldPosition worldPosition = world.AddComponent<GameWorldPosition>();
        worldPosition.TerrainTileParent = world.transform;
        worldPosition.SimpleOcean = simpleOcean;
        GameObject sun = new GameObject("Sun");
        sun.AddComponent<Light>();

        // Managers: those kept from the Start scene get this scene's objects through their copies.
        CameraManager cameraManager = AddManager<CameraManager>();
        cameraManager.SateliteCamera = satelliteCamera;
        cameraManager.CoolCamera = coolCamera;
        cameraManager.EffectsCamera = effectsCamera;
        cameraManager.FormationCamera = formationCamera;
        cameraManager.TerrainAndUnitCamera = terrainAndUnitCamera;
        cameraManager.SateliteController = sateliteController;

        InputManager inputManager = AddManager<InputManager>();
        inputManager.Map = map;

        CoolViewManager coolViewManager = AddManager<CoolViewManager>();
        coolViewManager.CoolViewUnitParent = new GameObject("CoolViewUnits").transform;
        coolViewManager.CoolViewDetectedUnitParent = new GameObject("CoolViewDetectedUnits").transform;
        coolViewManager.WorldPosition = worldPosition;
        coolViewManager.OrbitCam = orbitCam;
        coolViewManager.Sun = sun;
        coolViewManager.SimpleOcean = simpleOcean;
        AddClips(coolViewManager, "Sounds/CoolView/");

        ObjectPoolManager poolManager = AddManager<ObjectPoolManager>();
        poolManager.Pools = new ObjectPoolManager.ObjectPoolEntry[PooledEffects.Length];
        for (int i = 0; i < PooledEffects.Length; i++)
        {
            // The pool's prefabs are kept with it.
            GameObject prefab = new GameObject(PooledEffects[i]);
            prefab.SetActive(false);
            prefab.transform.parent = poolManager.transform;
            poolManager.Pools[i] = new ObjectPoolManager.ObjectPoolEntry();
            poolManager.Pools[i].Prefab = prefab;
            poolManager.Pools[i].Count = 1;
            poolManager.Pools[i].ExpandOnEmpty = true;
        }

        FormationViewManager formationViewManager = AddManager<FormationViewManager>();
        foreach (MonoBehaviour manager in new MonoBehaviour[] { cameraManager, inputManager, coolViewManager, poolManager, formationViewManager })
        {
            manager.gameObject.SetActive(true);
        }

        GameUISoundManager sounds = new GameObject("GameUISoundManager").AddComponent<GameUISoundManager>();
        ViewHelper.SetEditorDefaults(sounds);
        AddClips(sounds, "Sounds/Game/");

        new GameObject("ConnectLan").AddComponent<ConnectLan>();

        // HUD
        GameObject rootObject = new GameObject("GameGUI");
        iGUIRoot root = rootObject.AddComponent<iGUIRoot>();
        root.codeTypeName = typeof(iGUICode_Game).FullName;
        root.variableName = "gameUIRoot";
        iGUICode_Game code = rootObject.AddComponent<iGUICode_Game>();
        code.mouseCursorMove = Cursor("Move");
        code.mouseCursorAttack = Cursor("Attack");
        code.mouseCursorLaunch = Cursor("Launch");
        code.mouseCursorDropMine = Cursor("DropMine");
        code.mouseCursorDropMinefield = Cursor("DropMinefield");
        code.mouseCursorDropSonobuoy = Cursor("DropSonobuoy");
        code.mouseCursorJamming = Cursor("Jamming");
        code.mouseCursorIdentify = Cursor("Identify");
        code.mouseCursorStop = Cursor("Stop");
        GameHudView.Build(root);
        GameOrderPanelsView.Build(root);
        foreach (iGUIElement element in rootObject.GetComponentsInChildren<iGUIElement>(true))
        {
            ViewHelper.SetEditorDefaults(element);
        }
    }

    private static Camera AddCamera(string name, Rect rect, float depth)
    {
        Camera camera = new GameObject(name).AddComponent<Camera>();
        camera.rect = rect;
        camera.depth = depth;
        return camera;
    }

    private static MouseCursor Cursor(string name)
    {
        MouseCursor cursor = new MouseCursor();
        cursor.image = Resources.Load("Cursors/" + name, typeof(Texture2D)) as Texture2D;
        return cursor;
    }

    /// <summary>
    /// Gives each sound of the component its clip, in the folder under the sound's name.
    /// </summary>
    private static void AddClips(Component component, string folder)
    {
        foreach (FieldInfo field in component.GetType().GetFields())
        {
            if (field.FieldType == typeof(Sound))
            {
                ((Sound)field.GetValue(component)).AudioClips = new AudioClip[] { Resources.Load(folder + field.Name, typeof(AudioClip)) as AudioClip };
            }
        }
    }

    /// <summary>
    /// Adds a manager on an object of its own, inactive until its fields are set.
    /// </summary>
    private static T AddManager<T>() where T : MonoBehaviour
    {
        GameObject managerObject = new GameObject(typeof(T).Name);
        managerObject.SetActive(false);
        return managerObject.AddComponent<T>();
    }
}
