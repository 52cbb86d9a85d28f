using iGUI; public class iGUIChatListBox : iGUIListBox {}
