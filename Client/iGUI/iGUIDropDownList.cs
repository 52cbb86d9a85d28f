using UnityEngine;
using System;
using System.Collections.Generic;

namespace iGUI
{
    /// <summary>
    /// Drop-down list iGUI element class.
    /// </summary>
    public class iGUIDropDownList : iGUIElement
    {
        /// <summary>
        /// Style of the box.
        /// </summary>
        public GUIStyle style;

        /// <summary>
        /// List Item style of the drop-down list. Default style is "ListItem".
        /// </summary>
        public GUIStyle listItemStyle;

        /// <summary>
        /// Style of the label of the drop-down list.
        /// </summary>
        public GUIStyle labelStyle;

        internal static iGUIDropDownList activeDDL = null;

        private bool isPressed;
        private Rect labelRect;
        private Rect comboRect;
        private Rect listRect;
        private Rect listArea;
        private Rect itemRect;
        internal bool isListActive = false;
        private bool lastIsListActive = false;
        private int numOfItems;
        private Vector2 velocity;
        private Rect winListRect;

        /// <summary>
        ///  Width of the label of the drop down list element.
        /// </summary>
        public float labelWidth = 0.4f;

        /// <summary>
        /// Flag that holds state of the drop down list element. If true, value of this iGUI element cannot be changed by the user.
        /// </summary>
        public bool readOnly = false;

        /// <summary>
        /// Number of list items visible at the same time.
        /// </summary>
        public int visibleListItemCount = 3;

        /// <summary>
        /// Flag that holds if two drop down list element can be active and list element visible at the same time.
        /// </summary>
        public bool deactivateOthers = true;

        /// <summary>
        /// Direction of the drop down list.
        /// </summary>
        public iGUIDropDownListDirection listPopupDirection = iGUIDropDownListDirection.Down;

        /// <summary>
        ///  Content of the combobox if there is no item selected in the drop down list.
        /// </summary>
        public GUIContent emptyText = new GUIContent("Select...");

        /// <summary>
        /// Index of the selected item in the items list.
        /// </summary>
        public int selectedIndex = -1;

        /// <summary>
        /// List of items.
        /// </summary>
        public List<GUIContent> options = new List<GUIContent>();

        /// <summary>
        /// Dynamic font size of the combo box. The font size will be calculated by the height of the element using dynamicFontSize.
        /// </summary>
        public float dynamicFontSize = 0f;

        /// <summary>
        /// Dynamic font size of the list item of the drop down list. The font size will be calculated by the height of the element using dynamicFontSize.
        /// </summary>
        public float listItemDynamicFontSize = 0f;

        /// <summary>
        /// Dynamic font size of the label. The font size will be calculated by the height of the label.
        /// </summary>
        public float labelDynamicFontSize = 0f;

        /// <summary>
        /// Brake speed for the inertial scrolling.
        /// </summary>
        public float scrollBrakeSpeed = 5;

        /// <summary>
        /// Flag that holds visibility of the scroll bars of the list.
        /// </summary>
        public bool hideScrollBars = false;

        /// <summary>
        /// Events on list activation.
        /// </summary>
        public iGUIAction[] onListActivate = new iGUIAction[] { };

        /// <summary>
        /// Events on list deactivation.
        /// </summary>
        public iGUIAction[] onListDeactivate = new iGUIAction[] { };

        /// <summary>
        /// Events on value change.
        /// </summary>
        public iGUIAction[] onValueChange = new iGUIAction[] { };

        /// <summary>
        /// Callback for list activation event. Use it to set a method of a script to fire when the list of this iGUI element is activated.
        /// </summary>
        [System.NonSerialized]
        [HideInInspector]
        public iGUIEventCallback listActivateCallback = null;

        /// <summary>
        /// Callback for list deactivation event. Use it to set a method of a script to fire when the list of this iGUI element is deactivated.
        /// </summary>
        [System.NonSerialized]
        [HideInInspector]
        public iGUIEventCallback listDeactivateCallback = null;

        /// <summary>
        /// Callback for value change event. Use it to set a method of a script to fire when the value of this iGUI element is changed.
        /// </summary>
        [System.NonSerialized]
        [HideInInspector]
        public iGUIEventCallback valueChangeCallback = null;

        private GUIStyle emptyStyle = new GUIStyle();

        private GUIContent content = new GUIContent();
        private bool hasLabel = false;
        private Vector2 scrollPosition = Vector2.zero;

        private bool isFirstLateDraw = true;
        private int windowId = -1;
        private float activeSince = 0;

        /// <summary>
        /// Constructor of the iGUIDropDownList class. This constructor can be used to create a dropdownlist using C# code instead of drag and drop.
        /// </summary>
        public iGUIDropDownList()
        {
        }

        private Rect getAbsoluteListRect()
        {
            Rect absRect = getAbsoluteRect();

            if (listPopupDirection == iGUIDropDownListDirection.Down)
            {
                absRect.x += labelRect.width;
                absRect.y += absRect.height;
                absRect.height = listRect.height;
                absRect.width = listRect.width;
            }
            else
            {
                absRect.x += labelRect.width;
                absRect.y -= listRect.height;
                absRect.height = listRect.height;
                absRect.width = listRect.width;
            }

            return absRect;
        }

        /// <summary>
        /// Sets the width of the label.
        /// </summary>
        /// <param name='labelWidth'>
        /// New label width.
        /// </param>
        public void setLabelWidth(float labelWidth)
        {
            this.labelWidth = labelWidth;
            refreshRect();
        }

        /// <summary>
        /// Gets an event names array of this specific iGUI element.
        /// </summary>
        /// <returns>
        /// An event name array of this iGUI element.
        /// </returns>
        public override List<string> getEventNames()
        {
            base.getEventNames();
            eventNames.Add("ListActivate");
            eventNames.Add("ListDeactivate");
            eventNames.Add("ValueChange");

            return eventNames;
        }

        public override void refreshStyle()
        {
            if (style != null && style.fixedHeight > 0)
            {
                positionAndSize.height = style.fixedHeight;
            }

            setDynamicFontSize(dynamicFontSize, listItemDynamicFontSize, labelDynamicFontSize);
        }

        public override void refreshRect()
        {
            base.refreshRect();

            if (labelWidth > 0)
            {
                hasLabel = true;
                labelRect = rect;
                comboRect = rect;

                float labelWidthInPixels = labelWidth;

                if (labelWidth <= 1) // if width is [0,1] need to multiply to get pixel value
                {
                    labelWidthInPixels = rect.width * labelWidth;
                }

                int labelWidthInPixelsInt = Mathf.RoundToInt(labelWidthInPixels);

                labelRect.width = labelWidthInPixelsInt;
                comboRect.width -= labelWidthInPixelsInt;
                comboRect.x += labelWidthInPixelsInt;

                labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;
                labelRect.height = iGUIRoot.labelHeight;
            }
            else
            {
                hasLabel = false;
                comboRect = rect;
            }

            if (options != null)
            {
                numOfItems = options.Count;
            }

            setDynamicFontSize(dynamicFontSize, listItemDynamicFontSize, labelDynamicFontSize);

            float itemHeight = 0;
            if (listItemStyle.fixedHeight > 0)
            {
                itemHeight = listItemStyle.fixedHeight;
            }
            else
            {
                itemHeight = rect.height;
            }

            listRect = new Rect(comboRect.x, comboRect.y + comboRect.height, comboRect.width, visibleListItemCount * itemHeight);
            listRect.width -= 3;
            listArea = listRect;
            listArea.height = numOfItems * itemHeight;
            
            try
            {
                listArea.width -= GUI.skin.verticalScrollbarThumb.fixedWidth + 2;
            }
            catch (Exception)
            { }

            listArea.x = 0;
            listArea.y = 0;

            itemRect = listArea;
            itemRect.height = itemHeight;
            itemRect.width -= 3;
        }

        protected override void afterInit()
        {
            if (windowId < 0 && root != null)
            {
                windowId = root.getWindowId();
            }

            initActions(onListActivate);
            initActions(onListDeactivate);
            initActions(onValueChange);
        }

        public override void onCreate()
        {
            base.onCreate();
            style = getCopyStyle("DropDown", "button");
            listItemStyle = getCopyStyle("ListItem", "button");
            labelStyle = getCopyStyle("label");

            if (listItemStyle.fixedHeight == 0)
            {
                listItemStyle.fixedHeight = 25;
            }

            if (Mathf.Approximately(positionAndSize.x, 0.5f)
                && Mathf.Approximately(positionAndSize.y, 0.5f)
                && Mathf.Approximately(positionAndSize.width, 0.5f)
                && Mathf.Approximately(positionAndSize.height, 0.5f))
            {
                positionAndSize.width = 1;
                positionAndSize.height = 1;
            }

            if (!Application.isPlaying && options.Count == 0)
            {
                options.Add(new GUIContent("Option 1"));
                options.Add(new GUIContent("Option 2"));
                options.Add(new GUIContent("Option 3"));
            }
        }

        public override void updatePosition(Vector2 newPosition)
        {
            base.updatePosition(newPosition);
            updatePositionDiff(animPositionDiff);
        }

        public override void updatePositionDiff(Vector2 animPositionDiff)
        {
            base.updatePositionDiff(animPositionDiff);

            labelRect.x += animPositionDiff.x;
            labelRect.y += animPositionDiff.y;
            comboRect.x += animPositionDiff.x;
            comboRect.y += animPositionDiff.y;
            listRect.x += animPositionDiff.x;
            listRect.y += animPositionDiff.y;
        }

        internal override void draw()
        {
            beforeDraw();

            if (isListActive)
            {
                iGUIRoot.useLayout = true;
            }

            if (lastIsListActive != isListActive)
            {
                if (isListActive)
                {
                    style.focused = style.normal;
                    style.normal = style.active;
                }
                else
                {
                    style.active = style.normal;
                    style.normal = style.focused;
                }
            }

            lastIsListActive = isListActive;

            content.tooltip = label.tooltip;

            if (hasLabel)
            {
                GUI.Label(labelRect, label, labelStyle);
            }

            if (options == null)
            {
                options = new List<GUIContent>();
            }

            if (selectedIndex < 0 || options.Count <= selectedIndex)
            {
                content = emptyText;
            }
            else
            {
                content = options[selectedIndex];
            }

            content.tooltip = label.tooltip;

            if (!isListActive)
            {
                isPressed = GUI.Button(comboRect, content, style);
                if (Application.isPlaying && isPressed)
                {
                    if (iGUIRoot.isTapped || !iGUIRoot.hasTouch)
                        activateList();
                }
            }
            else
            {
                isPressed = GUI.Button(comboRect, content, style);
                if (isPressed)
                {
                    deactivateList();
                }
            }

            if (isListActive && iGUIRoot.hasTouch)
            {
                switch (iGUIRoot.touch.phase)
                {
                    case TouchPhase.Began:
                        if (iGUIRoot._draggedElement == null && getAbsoluteListRect().Contains(iGUIRoot.mousePositionGUI2D))
                        {
                            iGUIRoot._draggedElement = this;
                            velocity = Vector2.zero;
                        }
                        break;
                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        if (iGUIRoot._draggedElement == this)
                        {
                            velocity = GestureManager.velocityVector;
                            iGUIRoot._draggedElement = null;
                        }
                        break;
                }
            }

            isLateDraw = isListActive;

            base.draw();
        }

        private void Update()
        {
            activeSince += root.deltaTime;

            if (iGUIRoot._draggedElement == this)
            {
                if (iGUIRoot.touch.phase != TouchPhase.Began)
                {
                    scrollPosition -= (iGUIRoot.mousePositionGUI2D - iGUIRoot.lastMousePositionGUI2D);
                }
            }
            else
            {
                scrollPosition += velocity * root.deltaTime;
                velocity = iGUIRoot.Vector2Update(velocity, Vector2.zero, scrollBrakeSpeed);
            }
        }

        protected internal override void lateDraw()
        {
            if (isListActive)
            {
                Matrix4x4 saveMatrix = GUI.matrix;
                Color originalColor = GUI.color;
                Color originalBackgroundColor = GUI.backgroundColor;
                Color originalContentColor = GUI.contentColor;

                if (!isFirstLateDraw) // fixes strange offset
                {
                    GUI.matrix = lateMatrix;
                }

                GUI.backgroundColor = lateBackgroundColor;
                GUI.contentColor = lateLabelColor;
                GUI.color = lateColor;

                GUI.Window(windowId, getAbsoluteListRect(), listWindow, "", emptyStyle);
                GUI.BringWindowToFront(windowId);

                // focus bugfix, focus the list window during the first 0.2 seconds after activation
                if (activeSince < 0.2f)
                {
                    GUI.FocusWindow(windowId);
                }

                GUI.matrix = saveMatrix;
                GUI.color = originalColor;
                GUI.backgroundColor = originalBackgroundColor;
                GUI.contentColor = originalContentColor;

                isFirstLateDraw = false;
            }
        }

        private void listWindow(int id)
        {
            if (isParentAllowsMouseOver)
            {
                if (getAbsoluteListRect().Contains(iGUIRoot.mousePositionGUI))
                {
                    iGUIRoot.mouseOverElement = this;
                    root.showTooltip = false;
                }
            }

            winListRect = listRect;
            winListRect.x = 0;
            winListRect.y = 0;

            if (hideScrollBars)
            {
                GUI.skin = root.emptySkin;
            }

            scrollPosition = GUI.BeginScrollView(winListRect, scrollPosition, listArea);

            if (hideScrollBars)
            {
                GUI.skin = iGUIRoot.skin;
            }

            itemRect.x = 0;
            itemRect.y = 0;

            for (int i = 0; i < numOfItems; ++i)
            {
                if (GUI.Button(itemRect, options[i], listItemStyle))
                {
                    if (iGUIRoot.isTapped || !iGUIRoot.hasTouch)
                    {
                        if (!readOnly && selectedIndex != i)
                        {
                            selectedIndex = i;
                            executeEvent("ValueChange");
                            if (valueChangeCallback != null)
                            {
                                valueChangeCallback(this);
                            }
                            executeActions(onValueChange);
                        }

                        deactivateList();
                    }
                }

                itemRect.y += itemRect.height;
            }

            GUI.EndScrollView();
        }

        /// <summary>
        /// Adds an option into options list of combo box.
        /// </summary>
        /// <param name="option">
        /// Option to be added.
        /// </param>
        /// <returns>
        /// Index of the added option.
        /// </returns>
        public int addOption(GUIContent option)
        {
            options.Add(option);
            refreshRect();
            return options.Count - 1;
        }

        /// <summary>
        /// Adds an option into options list of combo box.
        /// </summary>
        /// <param name="label">
        /// Option label to be added.
        /// </param>
        /// <returns>
        /// Index of the added option.
        /// </returns>
        public int addOption(string label)
        {
            return addOption(new GUIContent(label));
        }

        /// <summary>
        /// Removes an existing option from the options list of the combobox at the index, and returns it.
        /// </summary>
        /// <param name="index">
        /// Index of the option to be removed.
        /// </param>
        /// <returns>
        /// Removed option.
        /// </returns>
        public GUIContent removeOption(int index)
        {
            if (index < 0 || index >= options.Count)
            {
                return null;
            }

            GUIContent option = options[index];
            options.RemoveAt(index);

            if (index < selectedIndex)
            {
                selectedIndex--;
            }

            refreshRect();
            return option;
        }

        /// <summary>
        /// Removes an existing option from the combo box.
        /// </summary>
        /// <param name="option">
        /// Option to be removed.
        /// </param>
        /// <returns>
        /// True if option is removed successfully, false otherwise.
        /// </returns>
        public bool removeOption(GUIContent option)
        {
            if (options.Contains(option))
            {
                int index = options.IndexOf(option);
                options.RemoveAt(index);

                if (index < selectedIndex)
                {
                    selectedIndex--;
                }
                refreshRect();
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Removes all options.
        /// </summary>
        public void removeAll()
        {
            options.Clear();
            selectedIndex = -1;
            refreshRect();
        }

        /// <summary>
        /// Inserts an option to an index.
        /// </summary>
        /// <param name='index'>
        /// Index of the new item in the options list.
        /// </param>
        /// <param name='option'>
        /// New option item.
        /// </param>
        public void insertOption(int index, GUIContent option)
        {
            options.Insert(index, option);
            
            if (index <= selectedIndex)
            {
                selectedIndex++;
            }

            refreshRect();
        }

        /// <summary>
        /// Inserts an option to an index.
        /// </summary>
        /// <param name='index'>
        /// Index of the new item in the options list.
        /// </param>
        /// <param name='label'>
        /// Label of the new option item.
        /// </param>
        public void insertOption(int index, string label)
        {
            insertOption(index, new GUIContent(label));
        }

        /// <summary>
        /// Sets the font size calculating from the element heights using different dynamicFontSize values.
        /// </summary>
        /// <param name='fontSize'>
        /// Font size.
        /// </param>
        /// <param name='listItemFontSize'>
        /// List item font size.
        /// </param>
        /// <param name='labelFontSize'>
        /// Label font size.
        /// </param>
        public void setDynamicFontSize(float fontSize, float listItemFontSize, float labelFontSize)
        {
            dynamicFontSize = fontSize;
            listItemDynamicFontSize = listItemFontSize;
            labelDynamicFontSize = labelFontSize;

            if (root.dynamicFontResizing)
            {
                style.fontSize = Mathf.RoundToInt(rect.height * fontSize);
                listItemStyle.fontSize = Mathf.RoundToInt(rect.height * listItemFontSize);
                labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
            }
            else if (iGUIRoot.isTouchDevice) // if dynamic font sizes are disabled, reset to default font sizes on mobile devices
            {
                style.fontSize = 0;
                listItemStyle.fontSize = 0;
                labelStyle.fontSize = 0;
            }
        }

        /// <summary>
        /// Activates the list element of the drop down list.
        /// </summary>
        public void activateList()
        {
            if (deactivateOthers && activeDDL != null && activeDDL != this)
            {
                activeDDL.deactivateList();
            }

            isListActive = true;
            activeSince = 0;
            activeDDL = this;
            executeEvent("ListActivate");

            if (listActivateCallback != null)
            {
                listActivateCallback(this);
            }

            executeActions(onListActivate);
        }

        /// <summary>
        /// Deactivates the list element of the drop down list.
        /// </summary>
         public void deactivateList()
        {
            if (activeSince > 0.3f)
            {
                isListActive = false;
                activeDDL = null;
                executeEvent("ListDeactivate");

                if (listDeactivateCallback != null)
                {
                    listDeactivateCallback(this);
                }

                executeActions(onListDeactivate);
            }
        }

        protected override void beforeDraw()
        {
            originalColor = GUI.color;
            originalMatrix = GUI.matrix;
            GUI.backgroundColor = backgroundColor;
            GUI.contentColor = labelColor;
            newColor = originalColor;
            newColor.a *= opacity;
            GUI.color = newColor;
            originalGUIEnabled = GUI.enabled;
            GUI.enabled = originalGUIEnabled && !passive;

            if (isScaled)
            {
                GUIUtility.ScaleAroundPivot(scale, center);
            }

            if (!Mathf.Approximately(rotation, 0))
            {
                rotation = rotation % 360;
                GUIUtility.RotateAroundPivot(rotation, center);
                isRotated = true;
            }

            if (isLateDraw)
            {
                lateBackgroundColor = backgroundColor;
                lateLabelColor = labelColor;
                lateColor = newColor;
                lateMatrix = GUI.matrix;
            }

            if (!iGUIRoot.isTouchDevice || Application.isEditor)
            {
                m_isMouseOver = false;
                if (isParentAllowsMouseOver)
                {
                    if (getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI))
                    {
                        m_isMouseOver = true;
                        iGUIRoot.mouseOverElement = this;
                    }
                }

                if (!passive)
                {
                    if (!lastIsMouseOver && m_isMouseOver)
                    {
                        executeEvent("MouseOver");

                        if (mouseOverCallback != null)
                        {
                            mouseOverCallback(this);
                        }

                        executeActions(onMouseOver);
                    }
                    else if (lastIsMouseOver && !m_isMouseOver)
                    {
                        executeEvent("MouseOut");
                        if (mouseOutCallback != null)
                        {
                            mouseOutCallback(this);
                        }

                        executeActions(onMouseOut);
                    }
                }

                lastIsMouseOver = m_isMouseOver;
            }
        }
    }
}
