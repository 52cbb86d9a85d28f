using iGUI; public class iGUICollapsiblePanel : iGUIPanel {}
