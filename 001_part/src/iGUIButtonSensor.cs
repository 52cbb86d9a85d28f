using iGUI; public class iGUIButtonSensor : iGUIButton {}
