using iGUI; public class iGUIChatScrollView : iGUIScrollView {}
