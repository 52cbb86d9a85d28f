/*
 * A checkbox group whose colour shows its state: it is tinted selectedColor while an option is
 * selected and unselectedColor while none is.
 */
using UnityEngine;
using iGUI;

public class iGUIColorStateCheckboxGroup : iGUICheckboxGroup
{
    public Color selectedColor = Color.green;
    public Color unselectedColor = Color.white;

    internal override void draw()
    {
        backgroundColor = selectedIndex >= 0 ? selectedColor : unselectedColor;
        base.draw();
    }
}
