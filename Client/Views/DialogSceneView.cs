/*
 * Builds the "Dialog" scene: its camera, its background sound and an iGUI root run by
 * iGUICode_Dialog showing the background picture, the two speakers' items (DialogCharacterItem
 * smart objects) on the left, the player's on the right and the any-key label at the bottom. The
 * screen belongs to the scene it is loaded with.
 */
using UnityEngine;
using iGUI;

public static class DialogSceneView
{
    public static void Build()
    {
        GameObject camera = new GameObject("DialogCamera");
        camera.AddComponent<Camera>();

        GameObject rootObject = new GameObject("DialogGUI");
        rootObject.SetActive(false);
        iGUIRoot root = rootObject.AddComponent<iGUIRoot>();
        root.codeTypeName = typeof(iGUICode_Dialog).FullName;
        root.variableName = "guiRoot";
        iGUICode_Dialog code = rootObject.AddComponent<iGUICode_Dialog>();
        code.DestroyOnLoad = true;
        code.mainCamera = camera.GetComponent<Camera>();
        code.BackgroundSound = new Sound();
        code.BackgroundSound.Loop = true;

        ViewHelper.Add<iGUIImage>(root, "backgroundImg", 0, 0, 1280, 800);
        AddCharacter(root, "dialogCharacterItem1", 0.05f, 0.08396089f);
        AddCharacter(root, "dialogCharacterItem2", 0.05f, 0.8f);
        AddCharacter(root, "dialogCharacterItemPlayer", 0.95f, 0.5f);
        ViewHelper.Add<iGUILabel>(root, "anyKeyLbl", 440, 760, 400, 30);

        rootObject.SetActive(true);
    }

    /// <summary>
    /// Adds a speaker's item at a position given as shares of the free space (0 left or top, 1
    /// right or bottom), as iGUICode_Dialog moves the first one.
    /// </summary>
    private static void AddCharacter(iGUIRoot root, string variableName, float x, float y)
    {
        iGUIElement item = root.addSmartObject("DialogCharacterItem");
        item.smartObject.variableName = variableName;
        item.setPositionAndSize(new Rect(x, y, 0.45f, 0.4f));
    }
}
