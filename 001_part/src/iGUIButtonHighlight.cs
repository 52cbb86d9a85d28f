using iGUI; public class iGUIButtonHighlight : iGUIButton {}
