using iGUI; public class iGUIButtonCarriedUnit : iGUIButton {}
