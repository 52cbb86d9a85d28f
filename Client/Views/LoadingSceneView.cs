/*
 * Builds the "Loading" scene: its camera and an iGUI root run by iGUICode_Loading showing the
 * loading indicator in the middle of the screen.
 */
using UnityEngine;
using iGUI;

public static class LoadingSceneView
{
    public static void Build()
    {
        GameObject camera = new GameObject("LoadingCamera");
        camera.AddComponent<Camera>();

        GameObject rootObject = new GameObject("LoadingGUI");
        iGUIRoot root = rootObject.AddComponent<iGUIRoot>();
        root.codeTypeName = typeof(iGUICode_Loading).FullName;
        root.variableName = "rootGUI";
        rootObject.AddComponent<iGUICode_Loading>().mainCamera = camera.GetComponent<Camera>();
        ViewHelper.Add<iGUILoadingIndicator>(root, "loadingIndicator", 610, 370, 60, 60);
    }
}
