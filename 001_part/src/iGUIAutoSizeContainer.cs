using iGUI; public class iGUIAutoSizeContainer : iGUIContainer {}
