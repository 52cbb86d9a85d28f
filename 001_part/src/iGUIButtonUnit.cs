using iGUI; public class iGUIButtonUnit : iGUIButton {}
