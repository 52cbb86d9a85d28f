/*
 * Builds the first scene, "Start": the managers that live from here on (each on its own object,
 * kept over scene loads by UnitySingleton; those of the mission's views, the cameras, object pools,
 * 3D and formation views, come with the Game scene) with the music manager's clips, the splash
 * camera and the splash screen, an iGUI root run by iGUICode_Start whose rootContainer shows the
 * splash image.
 */
using System.Reflection;
using UnityEngine;
using iGUI;

public static class StartSceneView
{
    public static void Build()
    {
        MonoBehaviour[] managers = new MonoBehaviour[]
        {
            AddManager<SteamAPI>(), AddManager<GameManager>(), AddManager<NetworkManager>(), AddManager<OptionsManager>(),
            AddManager<SoundManager>(), AddManager<MusicManager>(), AddManager<MessageManager>(), AddManager<OrderManager>(),
            AddManager<InputManager>(), AddManager<GUIManager>()
        };
        // Set before the managers wake: GUIManager's Awake registers the normal cursor.
        GUIManager gui = (GUIManager)managers[managers.Length - 1];
        gui.MouseCursorNormal = new MouseCursor();
        gui.MouseCursorNormal.image = Resources.Load("Cursors/Normal", typeof(Texture2D)) as Texture2D;
        // The music manager's clips, in its fields named after them.
        foreach (string music in new string[] { "Menu", "Normal", "Battle", "NewsAndDialog" })
        {
            typeof(MusicManager).GetField(music + "Music", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(managers[5], Resources.Load("Music/" + music, typeof(AudioClip)));
        }
        foreach (MonoBehaviour manager in managers)
        {
            manager.gameObject.SetActive(true);
        }

        GameObject guiCamera = new GameObject("GUICamera");
        guiCamera.AddComponent<Camera>();

        GameObject rootObject = new GameObject("StartGUI");
        iGUIRoot root = rootObject.AddComponent<iGUIRoot>();
        root.codeTypeName = typeof(iGUICode_Start).FullName;
        root.variableName = "guiRoot";
        iGUICode_Start code = rootObject.AddComponent<iGUICode_Start>();
        code.GUICam = guiCamera;

        // Hidden until iGUICode_Start fades it in.
        iGUIPanel splash = root.addElement<iGUIPanel>(new Rect(0, 0, 1, 1));
        splash.variableName = "rootContainer";
        splash.label.image = Resources.Load("GUI/Splash", typeof(Texture2D)) as Texture2D;
        splash.enabled = false;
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
