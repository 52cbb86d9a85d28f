using iGUI; public class iGUIButtonUnitSensors : iGUIButton {}
