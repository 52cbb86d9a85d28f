using iGUI; public class iGUIColorStateCheckboxGroup : iGUICheckboxGroup {}
