/*
 * Gives the menu's controls their sounds: every control in an element's tree that can be clicked
 * plays the hover sound when the mouse comes over it and the click sound when it is clicked or
 * changes value, through iGUI's own sound action. A control gets its sounds once.
 */
using UnityEngine;
using iGUI;

public static class MenuUISoundManager
{
    const string HoverSoundPath = "Sounds/GUI/MenuHover";
    const string ClickSoundPath = "Sounds/GUI/MenuClick";

    public static void AddSound(iGUIElement element)
    {
        AddSound(element, MenuUISoundEvent.Hover | MenuUISoundEvent.Click);
    }

    public static void AddSound(iGUIElement element, MenuUISoundEvent soundEvents)
    {
        if (element == null)
            return;

        string clickEvent = element.GetType().GetField("onClick") != null ? "onClick"
            : element.GetType().GetField("onValueChange") != null ? "onValueChange" : null;
        if (clickEvent != null && element.GetComponent<iGUIPlaySoundAction>() == null)
        {
            if ((soundEvents & MenuUISoundEvent.Hover) != 0)
            {
                element.addAction<iGUIPlaySoundAction>("onMouseOver").clip = Resources.Load(HoverSoundPath) as AudioClip;
            }
            if ((soundEvents & MenuUISoundEvent.Click) != 0)
            {
                element.addAction<iGUIPlaySoundAction>(clickEvent).clip = Resources.Load(ClickSoundPath) as AudioClip;
            }
        }

        foreach (iGUIElement item in element.items)
        {
            AddSound(item, soundEvents);
        }
    }
}
