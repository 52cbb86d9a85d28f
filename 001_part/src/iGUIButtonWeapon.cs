using iGUI; public class iGUIButtonWeapon : iGUIButton {}
