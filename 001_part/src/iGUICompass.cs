using iGUI; public class iGUICompass : iGUICustomElement {}
