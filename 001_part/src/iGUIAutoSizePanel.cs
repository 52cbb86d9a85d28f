using iGUI; public class iGUIAutoSizePanel : iGUIPanel {}
