using iGUI; public class iGUIButtonData : iGUIButton {}
