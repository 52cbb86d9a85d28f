/*
 * Builds the "News" scene: its camera and an iGUI root run by iGUICode_News showing the newspaper
 * page (title and date, the header and sub-header, the picture beside the text, the copyright
 * line) and the any-key label below it. The screen belongs to the scene it is loaded with.
 */
using UnityEngine;
using iGUI;

public static class NewsSceneView
{
    public static void Build()
    {
        GameObject camera = new GameObject("NewsCamera");
        camera.AddComponent<Camera>();

        GameObject rootObject = new GameObject("NewsGUI");
        rootObject.SetActive(false);
        iGUIRoot root = rootObject.AddComponent<iGUIRoot>();
        root.codeTypeName = typeof(iGUICode_News).FullName;
        root.variableName = "guiRoot";
        iGUICode_News code = rootObject.AddComponent<iGUICode_News>();
        code.DestroyOnLoad = true;
        code.mainCamera = camera.GetComponent<Camera>();

        iGUIPanel page = ViewHelper.Add<iGUIPanel>(root, "newsPaperPanel", 240, 20, 800, 700);
        ViewHelper.Add<iGUILabel>(page, "titleLbl", 10, 10, 770, 50, "THE WORLD TODAY");
        ViewHelper.Add<iGUILabel>(page, "dateLbl", 10, 64, 770, 24);
        iGUIContainer headers = ViewHelper.Add<iGUIContainer>(page, "container2", 10, 96, 770, 110);
        ViewHelper.Add<iGUILabel>(headers, "headerLbl", 0, 0, 770, 60);
        ViewHelper.Add<iGUILabel>(headers, "subHeaderLbl", 0, 64, 770, 40);
        iGUIContainer content = ViewHelper.Add<iGUIContainer>(page, "contentContainer", 10, 212, 770, 430);
        iGUIContainer illustration = ViewHelper.Add<iGUIContainer>(content, "illustrationContainer", 0, 0, 300, 430);
        ViewHelper.Add<iGUIImage>(illustration, "illustrationImg", 0, 0, 300, 300);
        iGUIContainer text = ViewHelper.Add<iGUIContainer>(content, "textContainer", 310, 0, 460, 430);
        ViewHelper.Add<iGUILabel>(text, "bodyLbl", 0, 0, 460, 430);
        ViewHelper.Add<iGUILabel>(page, "copyrightLbl", 10, 650, 770, 24, "All rights reserved");
        ViewHelper.Add<iGUILabel>(root, "anyKeyLbl", 440, 740, 400, 30);

        rootObject.SetActive(true);
    }
}
