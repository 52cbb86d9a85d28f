/*
 * Shows one of several child panels (items) inside a shared content area and draws a bar of tab
 * buttons above or below it. Clicking a button changes the active panel and fires the TabChange
 * event, the callback and the onTabChange actions. titles runs parallel to items by index.
 * refreshRect must run before draw, because initItems computes the bar rect, the shared button
 * rect and the first button's x that draw reads; refreshStyle builds the active-tab styles. The
 * last* fields hold the values from the previous run, so the setters and refreshStyle rebuild only
 * when a setting has changed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace iGUI
{
    public class iGUITabPanel : iGUIElement
    {
        /// <summary>
        /// These actions are prepared in afterInit and run after the TabChange event and the
        /// callback whenever the active panel changes in draw or removePanel.
        /// </summary>
        public iGUIAction[] onTabChange = new iGUIAction[0];

        /// <summary>
        /// Not serialized, so it can only be set from code; it is called with this panel after the
        /// TabChange event.
        /// </summary>
        [NonSerialized, HideInInspector]
        public iGUIEventCallback tabChangeCallback = null;

        /// <summary>
        /// Index into both items and titles for the one panel that is enabled and drawn with the
        /// active tab style.
        /// </summary>
        public int activePanel = 0;

        /// <summary>
        /// One entry per item index; initItems appends an entry, built from the item's label, for
        /// each item that has none, but it never removes entries.
        /// </summary>
        public List<GUIContent> titles;

        public GUIStyle style;

        public GUIStyle tabLeft;

        public GUIStyle tabCenter;

        public GUIStyle tabRight;

        public iGUITabPosition tabPosition = iGUITabPosition.Down;

        public iGUITabAlignment tabAlignment = iGUITabAlignment.Center;

        public iGUITabVerticalAlignment tabVerticalAlignment = iGUITabVerticalAlignment.Middle;

        public int tabButtonSidePadding = 5;

        public int tabButtonUpDownPadding = 0;

        public int tabButtonBetweenPadding = 0;

        public float tabButtonWidth = 0.0f;

        public float tabButtonHeight = 0.0f;

        /// <summary>
        /// When tabButtonHeight is positive, zeroing fixedHeight on the three tab styles lets the
        /// computed height take effect.
        /// </summary>
        public bool autoFixTabButtonHeight = true;

        /// <summary>
        /// If positive, this is converted against the element height by inputValueToRectValue;
        /// otherwise the bar height comes from style.fixedHeight.
        /// </summary>
        public float tabBarHeight = 0.0f;

        public bool autoFixBarHeight = true;

        public iGUITabType tabType = iGUITabType.Black;

        public float dynamicFontSize = 0;

        /*
         * Internals
         */
        Rect titleRect;

        /// <summary>
        /// One rect reused for every button: width and height are the largest measured title sizes,
        /// and draw moves x along from tabButtonsLeft.
        /// </summary>
        Rect tabButtonRect = new Rect (0, 0, 0, 0);

        float tabButtonsLeft = 0.0f;

        /// <summary>
        /// Serialized copies of the settings from the last rebuild, compared against the live
        /// fields to detect a change.
        /// </summary>
        [SerializeField, HideInInspector]
        iGUITabPosition lastTabPosition;

        [SerializeField, HideInInspector]
        iGUITabAlignment lastTabAlignment;

        [SerializeField, HideInInspector]
        iGUITabVerticalAlignment lastTabVerticalAlignment;

        [SerializeField, HideInInspector]
        iGUITabType lastTabType;

        /// <summary>
        /// The panel enabled on the previous pass; draw detects a click when activePanel differs
        /// from it.
        /// </summary>
        [SerializeField, HideInInspector]
        int lastActivePanel = 0;

        [SerializeField, HideInInspector]
        int lastSidePadding;

        [SerializeField, HideInInspector]
        int lastUpDownPadding;

        /// <summary>
        /// Copies of the tab styles whose normal state is replaced by the active state, so the
        /// selected tab always shows the active look.
        /// </summary>
        GUIStyle tabLeftActive, tabCenterActive, tabRightActive;

        /// <summary>
        /// Position of the selected tab, captured during the button loop so it can be drawn after
        /// all the other buttons.
        /// </summary>
        Rect activeButtonRect;

        /// <summary>
        /// Seeding the last* values with the current settings means the first refreshStyle does not
        /// re-run initStyles unless something has changed since.
        /// </summary>
        void Awake ()
        {
            lastTabPosition = tabPosition;
            lastTabAlignment = tabAlignment;
            lastTabVerticalAlignment = tabVerticalAlignment;
            lastSidePadding = tabButtonSidePadding;
            lastUpDownPadding = tabButtonUpDownPadding;
            lastTabType = tabType;
        }

        /// <summary>
        /// Adds TabChange to the eventNames list the base call works on, and returns that list.
        /// </summary>
        public override List<string> getEventNames ()
        {
            base.getEventNames ();
            eventNames.Add ("TabChange");
            return eventNames;
        }

        /// <summary>
        /// With the Black type a single style object serves as left, center and right, so any
        /// change to one of them, such as fixedHeight or fontSize, applies to all three. The Blue
        /// type loads three separate styles. If the bar style has no fixed height, it gets 44.
        /// </summary>
        void initStyles ()
        {
            if (tabType == iGUITabType.Black) {
                style = getCopyStyle ("TabTitleBlack");
                tabLeft = getCopyStyle ("TabGlassButton", "button");
                tabCenter = tabLeft;
                tabRight = tabLeft;
            } else {
                style = getCopyStyle ("TitleBlue");
                tabLeft = getCopyStyle ("TabLeft", "button");
                tabCenter = getCopyStyle ("TabCenter", "button");
                tabRight = getCopyStyle ("TabRight", "button");
            }

            if (style.fixedHeight == 0) {
                style.fixedHeight = 44;
            }
        }

        public override void onCreate ()
        {
            base.onCreate ();

            initStyles ();

            // When all four values are about 0.5, width and height become 1 and x and y stay 0.5.
            if (Mathf.Approximately (positionAndSize.x, 0.5f) && Mathf.Approximately (positionAndSize.y, 0.5f) && Mathf.Approximately (positionAndSize.width, 0.5f) && Mathf.Approximately (positionAndSize.height, 0.5f)) {
                positionAndSize.width = 1f;
                positionAndSize.height = 1f;
            }

            // With no children, two starter panels and two matching titles are created; the icons
            // are loaded only outside play mode, so at runtime the titles have no icons.
            if (transform.childCount == 0) {
                GameObject temp = new GameObject ("1-Stats");
                iGUIPanel oneStatsPanel = temp.AddComponent<iGUIPanel> ();
                oneStatsPanel.label.text = "Game Stats";

                temp.transform.parent = transform;

                GameObject twoSettingsPanel = new GameObject ("2-Settings");
                iGUIPanel settingsPanel = twoSettingsPanel.AddComponent<iGUIPanel> ();
                settingsPanel.label.text = "Settings";

                settingsPanel.type = iGUIPanelType.GlassPanelBlue;

                twoSettingsPanel.transform.parent = transform;

                titles = new List<GUIContent> ();

                Texture2D oneStatsIcon = null;

                Texture2D settingsIcon = null;

                if (!Application.isPlaying) {
                    oneStatsIcon = iGUIRoot.getTexture ("icons/graph");
                    settingsIcon = iGUIRoot.getTexture ("icons/preferences");
                }

                titles.Add (new GUIContent ("Stats", oneStatsIcon, "Detailed Game Statistics"));
                titles.Add (new GUIContent ("Settings", settingsIcon, "Custom Game Settings"));
            }
        }

        /// <summary>
        /// initStyles replaces style, tabLeft, tabCenter and tabRight, so edits to those styles are
        /// lost whenever a tracked setting changes; the active copies are rebuilt on every call.
        /// </summary>
        public override void refreshStyle ()
        {
            if (lastTabType != tabType || lastTabPosition != tabPosition || lastTabAlignment != tabAlignment
                || lastTabVerticalAlignment != tabVerticalAlignment || lastSidePadding != tabButtonSidePadding || lastUpDownPadding != tabButtonUpDownPadding) {
                initStyles ();

                lastTabType = tabType;
                lastTabPosition = tabPosition;
                lastTabAlignment = tabAlignment;
                lastTabVerticalAlignment = tabVerticalAlignment;
                lastSidePadding = tabButtonSidePadding;
                lastUpDownPadding = tabButtonUpDownPadding;
            }

            tabLeftActive = new GUIStyle (tabLeft);
            tabCenterActive = new GUIStyle (tabCenter);
            tabRightActive = new GUIStyle (tabRight);

            tabLeftActive.normal = tabLeftActive.active;
            tabCenterActive.normal = tabCenterActive.active;
            tabRightActive.normal = tabRightActive.active;

            setDynamicFontSize (dynamicFontSize);
        }

        /// <summary>
        /// Re-runs initStyles and refreshRect on a change but does not rebuild the active styles;
        /// only refreshStyle does that.
        /// </summary>
        public void setTabType (iGUITabType tabType)
        {
            this.tabType = tabType;
            if (lastTabType != tabType) {
                initStyles ();
                refreshRect ();

                lastTabType = tabType;
            }
        }

        public void setTabPosition (iGUITabPosition tabPosition)
        {
            this.tabPosition = tabPosition;
            if (lastTabPosition != tabPosition) {
                refreshRect ();
                lastTabPosition = tabPosition;
            }
        }

        public void setTabAlignment (iGUITabAlignment tabAlignment)
        {
            this.tabAlignment = tabAlignment;
            if (lastTabAlignment != tabAlignment) {
                refreshRect ();
                lastTabAlignment = tabAlignment;
            }
        }

        /// <summary>
        /// Overload of setTabAlignment that sets the vertical alignment, chosen by the argument
        /// type.
        /// </summary>
        public void setTabAlignment (iGUITabVerticalAlignment tabVerticalAlignment)
        {
            this.tabVerticalAlignment = tabVerticalAlignment;
            if (lastTabVerticalAlignment != tabVerticalAlignment) {
                refreshRect ();
                lastTabVerticalAlignment = tabVerticalAlignment;
            }
        }

        public void setSidePadding (int sidePadding)
        {
            tabButtonSidePadding = sidePadding;
            if (lastSidePadding != sidePadding) {
                refreshRect ();
                lastSidePadding = sidePadding;
            }
        }

        public void setUpDownPadding (int upDownPadding)
        {
            tabButtonUpDownPadding = upDownPadding;
            if (lastUpDownPadding != upDownPadding) {
                refreshRect ();
                lastUpDownPadding = upDownPadding;
            }
        }

        /// <summary>
        /// The order matters: rect comes first, items are fetched before initItems lays them out,
        /// and setDynamicFontSize comes last because it reads titleRect.height, which initItems
        /// sets.
        /// </summary>
        public override void refreshRect ()
        {
            rect = generateRect (containerRect, positionAndSize);
            m_center = getRectCenter (rect);
            fetchItems ();
            initItems ();
            afterInit ();
            setDynamicFontSize (dynamicFontSize);
        }

        protected override void afterInit ()
        {
            initActions (onTabChange);
        }

        /// <summary>
        /// The local rect becomes the content area handed to the children, while this.rect keeps
        /// the whole element, including the bar.
        /// </summary>
        protected internal override void initItems ()
        {
            Rect rect = this.rect;

            // With no items, titleRect and the button rect keep their values from the previous
            // layout.
            if (itemCount == 0) {
                return;
            }

            float barHeight = style.fixedHeight;

            if (tabBarHeight > 0) {
                barHeight = inputValueToRectValue (rect.height, tabBarHeight);
                if (autoFixBarHeight) {
                    // Once this is zeroed, setting tabBarHeight back to 0 gives a bar height of 0
                    // until initStyles runs again.
                    style.fixedHeight = 0;
                }
            }

            // Example with rect y 0, height 400 and a bar of 44: Up gives content at y 44 with
            // height 356 and the bar at y 0; Down gives content at y 0 with height 356 and the bar
            // at y 356.
            if (tabPosition == iGUITabPosition.Up) {
                rect.y += barHeight;
            }

            rect.height -= barHeight;

            if (tabPosition == iGUITabPosition.Up) {
                titleRect = new Rect (this.rect.x, this.rect.y, this.rect.width, barHeight);
            } else {
                titleRect = new Rect (this.rect.x, this.rect.y + rect.height, this.rect.width, barHeight);
            }
            // Example: 3 items and 2 titles add one title, built from items[2].label; titles must
            // not be null.
            int titlesCount = titles.Count;
            for (int i = itemCount - titlesCount, j = 0; j < i; j++) {
                titles.Add (new GUIContent (items [titlesCount + j].label.text, items [titlesCount + j].label.tooltip));
            }

            // Reset so the loop below can take the largest title size.
            tabButtonRect.width = 0;
            tabButtonRect.height = 0;

            // Injection For Dynamic/Static Variables
            if (Application.isPlaying) {
                injectVariables ();
            }

            // Each non-null item gets the full rect as baseRect and the content rect for init, and
            // only the item at activePanel is enabled. Titles are measured with tabLeft, so for
            // the Blue type the center and right styles do not affect the size.
            for (int j = 0; j < itemCount; j++) {
                if (items [j] != null) {
                    items [j].baseRect = this.rect;
                    items [j].init (this, rect);

                    if (activePanel == j) {
                        items [j].enabled = true;
                    } else {
                        items [j].enabled = false;
                    }

                    items [j].isRectStatic = isRectStatic;

                    Vector2 size = tabLeft.CalcSize (titles [j]);
                    if (size.x > tabButtonRect.width) {
                        tabButtonRect.width = size.x;
                    }

                    if (size.y > tabButtonRect.height) {
                        tabButtonRect.height = size.y;
                    }
                }
            }

            // Synced here so that a selection made during layout does not fire TabChange on the
            // next draw.
            lastActivePanel = activePanel;

            // A fixed height on tabLeft overrides the measured height, and a positive
            // tabButtonHeight overrides both.
            if (tabLeft.fixedHeight > 0) {
                tabButtonRect.height = tabLeft.fixedHeight;
            }

            if (tabButtonWidth > 0) {
                tabButtonRect.width = inputValueToRectValue (this.rect.width, tabButtonWidth);
            }

            if (tabButtonHeight > 0) {
                tabButtonRect.height = inputValueToRectValue (barHeight, tabButtonHeight);
                if (autoFixTabButtonHeight) {
                    tabLeft.fixedHeight = 0;
                    tabRight.fixedHeight = 0;
                    tabCenter.fixedHeight = 0;
                }
            }

            // The horizontal padding is added even when tabButtonWidth sets the width.
            tabButtonRect.width += tabLeft.padding.left + tabLeft.padding.right;

            switch (tabAlignment) {
            case iGUITabAlignment.Center:
                // Example: x 0, width 500, buttons 100 wide, 3 items and spacing 10 give a group
                // 320 wide, so the first button starts at 90.
                tabButtonsLeft = this.rect.x + (this.rect.width - (tabButtonRect.width * itemCount + tabButtonBetweenPadding * (itemCount - 1))) * 0.5f;
                break;
            case iGUITabAlignment.Left:
                tabButtonsLeft = this.rect.x + (float)tabButtonSidePadding;
                break;
            case iGUITabAlignment.Right:
                // With the same numbers and side padding 5, the first button starts at 500 - 300 -
                // 20 - 5 = 175.
                tabButtonsLeft = this.rect.x + (this.rect.width - tabButtonRect.width * itemCount - tabButtonBetweenPadding * (itemCount - 1) - tabButtonSidePadding);
                break;
            }

            switch (tabVerticalAlignment) {
            case iGUITabVerticalAlignment.Middle:
                // Example: a bar of 44 and a button of 30 put the button 7 below the top of the
                // bar.
                tabButtonRect.y = titleRect.y + (barHeight - tabButtonRect.height) * 0.5f;
                break;
            case iGUITabVerticalAlignment.Down:
                tabButtonRect.y = titleRect.y + barHeight - tabButtonRect.height - (float)tabButtonUpDownPadding;
                break;
            case iGUITabVerticalAlignment.Up:
                tabButtonRect.y = titleRect.y + (float)tabButtonUpDownPadding;
                break;
            }
        }

        /// <summary>
        /// After the base move, the same animPositionDiff shifts the bar, the buttons and the
        /// children.
        /// </summary>
        public override void updatePosition (Vector2 newPosition)
        {
            base.updatePosition (newPosition);
            updatePositionDiff (animPositionDiff);
        }

        /// <summary>
        /// Shifts the bar, the x of the first button, the button row's y and every non-null child
        /// by the same offset.
        /// </summary>
        public override void updatePositionDiff (Vector2 animPositionDiff)
        {
            base.updatePositionDiff (animPositionDiff);
            titleRect.x += animPositionDiff.x;
            titleRect.y += animPositionDiff.y;
            tabButtonsLeft += animPositionDiff.x;
            tabButtonRect.y += animPositionDiff.y;

            foreach (iGUIElement item in items) {
                if (item != null) {
                    item.updatePositionDiff (animPositionDiff);
                }
            }
        }

        /// <summary>
        /// With no items nothing is drawn. GUI.enabled is saved, set to false for passive items,
        /// and restored after the buttons. Buttons after the first move right by width plus
        /// spacing, and the first, last and middle buttons use the left, right and center styles.
        /// The selected tab is skipped in the loop and drawn afterwards with its active style; the
        /// result of that button is ignored.
        /// </summary>
        internal override void draw ()
        {
            if (itemCount == 0) {
                return;
            }

            beforeDraw ();

            GUI.Box (titleRect, "", style);

            tabButtonRect.x = tabButtonsLeft;

            bool guiEnabled = GUI.enabled;

            for (int i = 0; i < itemCount; i++) {
                if (items [i].passive) {
                    GUI.enabled = false;
                } else {
                    GUI.enabled = guiEnabled;
                }

                if (i == 0) {
                    if (activePanel == i) {
                        activeButtonRect = tabButtonRect;
                    } else {
                        if (GUI.Button (tabButtonRect, titles [i], tabLeft)) {
                            activePanel = i;
                        }
                    }
                } else if (i == itemCount - 1) {
                    tabButtonRect.x += tabButtonRect.width + tabButtonBetweenPadding;
                    if (activePanel == i) {
                        activeButtonRect = tabButtonRect;
                    } else {
                        if (GUI.Button (tabButtonRect, titles [i], tabRight)) {
                            activePanel = i;
                        }
                    }
                } else {
                    tabButtonRect.x += tabButtonRect.width + tabButtonBetweenPadding;
                    if (activePanel == i) {
                        activeButtonRect = tabButtonRect;
                    } else {
                        if (GUI.Button (tabButtonRect, titles [i], tabCenter)) {
                            activePanel = i;
                        }
                    }
                }
            }

            if (activePanel == 0) {
                GUI.Button (activeButtonRect, titles [activePanel], tabLeftActive);
            } else if (activePanel == itemCount - 1) {
                GUI.Button (activeButtonRect, titles [activePanel], tabRightActive);
            } else {
                GUI.Button (activeButtonRect, titles [activePanel], tabCenterActive);
            }

            GUI.enabled = guiEnabled;

            // lastActivePanel is updated on both the success and the failure path, so a handler
            // that throws is logged once and not retried on every frame.
            if (lastActivePanel != activePanel) {
                try {
                    items [lastActivePanel].setEnabled (false);
                    items [activePanel].setEnabled (true);
                    executeEvent ("TabChange");
                    if (tabChangeCallback != null) {
                        tabChangeCallback (this);
                    }
                    executeActions (onTabChange);
                    lastActivePanel = activePanel;
                } catch (Exception e) {
                    lastActivePanel = activePanel;
                    Debug.LogException (e);
                }
            }

            // Children are drawn after the switch, so a newly enabled panel appears in the same
            // frame.
            drawItems ();

            base.draw ();
        }

        /// <summary>
        /// Creates a disabled panel set to 0.5, 0.5, 1, 1, parents it here, and names it from the
        /// child count taken after parenting. It appends the title to the end of titles, then calls
        /// refreshRect to lay everything out again.
        /// </summary>
        public iGUIPanel newPanel (GUIContent buttonTitle)
        {
            GameObject temp = new GameObject ();
            iGUIPanel panel = temp.AddComponent<iGUIPanel> ();
            panel.enabled = false;
            panel.positionAndSize = new Rect (0.5f, 0.5f, 1, 1);
            panel.onCreate ();
            panel.transform.parent = transform;
            panel.name = transform.GetChildCount ().ToString () + "- Panel";
            titles.Add (buttonTitle);
            refreshRect ();

            return panel;
        }

        public iGUIPanel newPanel (string buttonTitle)
        {
            return newPanel (new GUIContent (buttonTitle));
        }

        public iGUIPanel newPanel (string buttonTitle, Texture icon)
        {
            return newPanel (new GUIContent (buttonTitle, icon));
        }

        /// <summary>
        /// The panel is matched by reference; if it appears more than once, the last index wins. It
        /// is destroyed and the layout refreshed before titles is trimmed. Example: 3 panels with
        /// active 2, remove 2: itemCount becomes 2, the disable is skipped, and panel 1 becomes
        /// active and fires TabChange. Removing 0 while 0 is active fires nothing, and the former
        /// panel 1 becomes active as index 0.
        /// </summary>
        public bool removePanel (iGUIElement element)
        {
            bool doesHaveElement = false;
            int index = 0;
            int i = 0;
            foreach (iGUIElement item in items) {
                if (item == element) {
                    doesHaveElement = true;
                    index = i;
                }
                i++;
            }

            if (doesHaveElement) {
                DestroyImmediate (element.gameObject);
                refreshRect ();

                if (activePanel == index && index > 0) {
                    if (activePanel != itemCount) {
                        items [activePanel].enabled = false;
                    }
                    activePanel = activePanel - 1;

                    items [activePanel].setEnabled (true);

                    executeEvent ("TabChange");

                    if (tabChangeCallback != null) {
                        tabChangeCallback (this);
                    }

                    executeActions (onTabChange);
                }

                if (activePanel > index) {
                    if (activePanel != itemCount) {
                        items [activePanel].enabled = false;
                    }
                    activePanel = activePanel - 1;
                    items [activePanel].enabled = true;
                }

                lastActivePanel = activePanel;

                titles.RemoveAt (index);

                return true;
            }

            return false;
        }

        /// <summary>
        /// With dynamic resizing, the tab font size is the bar height times fontSize, so 44 × 0.4 =
        /// 17.6 rounds to 18. On touch devices it is set to 0 instead. In all cases the bar style
        /// itself is left alone.
        /// </summary>
        public void setDynamicFontSize (float fontSize)
        {
            dynamicFontSize = fontSize;

            if (root.dynamicFontResizing) {
                tabLeft.fontSize = Mathf.RoundToInt (titleRect.height * fontSize);
                tabCenter.fontSize = tabLeft.fontSize;
                tabRight.fontSize = tabLeft.fontSize;

            } else if (iGUIRoot.isTouchDevice) {
                tabLeft.fontSize = 0;
                tabCenter.fontSize = 0;
                tabRight.fontSize = 0;
            }
        }
    }
}
