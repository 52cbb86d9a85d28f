/*
 * A labelled group of toggles that works as a multi-select list or, with isSingleSelect, as a
 * radio group. refreshRect keeps values, itemsEnabled and itemsPassive the same length as
 * optionList. It also splits the rect into an optional label area and equal cells for the enabled
 * options, and rebuilds the selection from values. draw lays the toggles out horizontally or
 * vertically, optionally in reverse, and passes each toggle's result to updateSelect, which
 * selectOption and deselectOption also use. A real change updates values, the selected indexes and
 * lastChangedIndex, then fires ValueChange to the named event, the callback and the action list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUICheckboxGroup : iGUIElement
	{
		[SerializeField, HideInInspector]
		private iGUICheckboxType lastType;

		public GUIStyle style;

		public GUIStyle labelStyle;

		/// <summary>
		/// A value up to 1 is a fraction of the rect width, a larger value is a width in pixels,
		/// and 0 or less means no label.
		/// </summary>
		public float labelWidth = 0.4f;

		public bool readOnly = false;

		public iGUIAction[] onValueChange = new iGUIAction[0];

		[NonSerialized, HideInInspector]
		public iGUIEventCallback valueChangeCallback = null;

		public bool isSingleSelect = false;

		public bool forceSelectionInSingleSelect = true;

		public bool reverseOrder = false;

		public List<GUIContent> optionList = new List<GUIContent>();

		[HideInInspector, SerializeField]
		private List<string> options = new List<string>();

		[SerializeField, HideInInspector]
		private bool isOptionsCopied = false;

		private Rect unitRect;

		private Rect labelRect;

		private Rect groupRect;

		/// <summary>
		/// Holds the number of enabled options, which decides how many cells the group is split
		/// into.
		/// </summary>
		private int optionCount;

		[HideInInspector, SerializeField]
		private int m_selectedIndex = -1;

		[HideInInspector, SerializeField]
		private List<int> m_selectedIndexes = new List<int>();

		[NonSerialized]
		public int lastChangedIndex = -1;

		/// <summary>
		/// The state requested of updateSelect: the toggle's result during draw, or true or false
		/// from selectOption and deselectOption.
		/// </summary>
		private bool newValue;

		public List<bool> values = new List<bool>();

		public iGUICheckboxLayout layout = iGUICheckboxLayout.Vertical;

		public iGUICheckboxType type = iGUICheckboxType.Toggle;

		public List<bool> itemsEnabled = new List<bool>();

		public List<bool> itemsPassive = new List<bool>();

		public float labelDynamicFontSize = 0f;

		public float optionDynamicFontSize = 0f;

		private bool hasLabel = false;
		
		public int selectedIndex
		{
			get
			{
				return this.m_selectedIndex;
			}
		}

		public List<int> selectedIndexes
		{
			get
			{
				return this.m_selectedIndexes;
			}
		}

		public List<GUIContent> selectedOptions
		{
			get
			{
				// A new list is built on each read, in the order of selectedIndexes.
				List<GUIContent> list = new List<GUIContent>();
				foreach (int current in this.m_selectedIndexes)
				{
					list.Add(this.optionList[current]);
				}
				return list;
			}
		}

		private void Awake()
		{
			this.lastType = this.type;
			this.lastChangedIndex = -1;
		}

		public override List<string> getEventNames()
		{
			base.getEventNames();
			this.eventNames.Add("ValueChange");
			return this.eventNames;
		}

		public override void onCreate()
		{
			base.onCreate();
			this.labelStyle = iGUIElement.getCopyStyle("label");
			this.style = iGUIElement.getCopyStyle(this.type.ToString(), "toggle");
			// If all four creation values are 0.5, the width and height become 1.
			if (Mathf.Approximately(this.positionAndSize.x, 0.5f) && Mathf.Approximately(this.positionAndSize.y, 0.5f) && Mathf.Approximately(this.positionAndSize.width, 0.5f) && Mathf.Approximately(this.positionAndSize.height, 0.5f))
			{
				this.positionAndSize.width = 1f;
				this.positionAndSize.height = 1f;
			}
			// These are edit-mode placeholder options; marking them as copied keeps refreshRect
			// from appending the stored string options after them.
			if (!Application.isPlaying && this.optionList.Count == 0)
			{
				this.optionList.Add(new GUIContent("Option1"));
				this.optionList.Add(new GUIContent("Option2"));
				this.optionList.Add(new GUIContent("Option3"));
				this.isOptionsCopied = true;
			}
		}

		public void setLabelWidth(float labelWidth)
		{
			this.labelWidth = labelWidth;
			this.refreshRect();
		}

		public override void refreshStyle()
		{
			if (this.lastType != this.type)
			{
				this.style = iGUIElement.getCopyStyle(this.type.ToString(), "toggle");
				this.lastType = this.type;
				// Font sizes are applied again because the new style copy carries its own size.
				this.setDynamicFontSize(this.labelDynamicFontSize, this.optionDynamicFontSize);
			}
		}
		
		public void setType(iGUICheckboxType type)
		{
			this.type = type;
			this.refreshStyle();
			this.refreshRect();
		}

		public void setLayout(iGUICheckboxLayout layout)
		{
			this.layout = layout;
			this.refreshRect();
		}

		public override void refreshRect()
		{
			if (this.m_selectedIndexes == null)
			{
				return;
			}
			if (!this.isOptionsCopied && !Application.isPlaying)
			{
				foreach (string option in this.options)
				{
					this.optionList.Add(new GUIContent(option));
				}
				this.isOptionsCopied = true;
			}
			base.refreshRect();
			if (this.labelWidth > 0f)
			{
				this.hasLabel = true;
				this.labelRect = this.rect;
				this.groupRect = this.rect;
				float labelSize = this.labelWidth;
				// For example, labelWidth 0.4 on a 300 px rect gives a 120 px label and a 180 px
				// group, while labelWidth 150 gives a 150 px label.
				if (this.labelWidth <= 1f)
				{
					labelSize = this.rect.width * this.labelWidth;
				}
				int labelPixels = Mathf.RoundToInt(labelSize);
				this.labelRect.width = (float)labelPixels;
				this.groupRect.width -= (float)labelPixels;
				// The label is centred on a row of style.fixedHeight and given
				// iGUIRoot.labelHeight: fixedHeight 20 with labelHeight 30 moves it up 5 px.
				this.labelRect.height = this.style.fixedHeight;
				this.labelRect.y -= ((float)iGUIRoot.labelHeight - this.labelRect.height) * 0.5f;
				this.labelRect.height = (float)iGUIRoot.labelHeight;
				this.groupRect.x += (float)labelPixels;
			}
			else
			{
				this.hasLabel = false;
				this.groupRect = this.rect;
			}
			if (this.optionList == null)
			{
				this.optionList = new List<GUIContent>();
			}
			if (this.values == null)
			{
				this.values = new List<bool>();
			}
			if (this.itemsEnabled == null)
			{
				this.itemsEnabled = new List<bool>();
			}
			if (this.itemsPassive == null)
			{
				this.itemsPassive = new List<bool>();
			}
			// The side lists are padded or trimmed at their end to match optionList. New entries
			// default to unchecked, enabled and not passive.
			this.optionCount = this.optionList.Count;
			if (this.values.Count != this.optionCount)
			{
				int valueDiff = this.optionCount - this.values.Count;
				if (valueDiff > 0)
				{
					for (int i = 0; i < valueDiff; i++)
					{
						this.values.Add(false);
					}
				}
				else if (valueDiff < 0)
				{
					for (int j = valueDiff; j < 0; j++)
					{
						this.values.RemoveAt(this.values.Count - 1);
					}
				}
			}
			if (this.itemsEnabled.Count != this.optionCount)
			{
				int enabledDiff = this.optionCount - this.itemsEnabled.Count;
				if (enabledDiff > 0)
				{
					for (int k = 0; k < enabledDiff; k++)
					{
						this.itemsEnabled.Add(true);
					}
				}
				else if (enabledDiff < 0)
				{
					for (int l = enabledDiff; l < 0; l++)
					{
						this.itemsEnabled.RemoveAt(this.itemsEnabled.Count - 1);
					}
				}
			}
			if (this.itemsPassive.Count != this.optionCount)
			{
				int passiveDiff = this.optionCount - this.itemsPassive.Count;
				if (passiveDiff > 0)
				{
					for (int m = 0; m < passiveDiff; m++)
					{
						this.itemsPassive.Add(false);
					}
				}
				else if (passiveDiff < 0)
				{
					for (int n = passiveDiff; n < 0; n++)
					{
						this.itemsPassive.RemoveAt(this.itemsPassive.Count - 1);
					}
				}
			}
			// Disabled items get no cell, so 4 options with 1 disabled split the group into 3
			// cells.
			foreach (bool itemEnabled in this.itemsEnabled)
			{
				if (!itemEnabled)
				{
					this.optionCount--;
				}
			}
			this.unitRect = this.groupRect;
			// Cells divide the group evenly along the layout axis; across that axis they grow to
			// at least the style's fixed size.
			if (this.layout == iGUICheckboxLayout.Horizontal)
			{
				this.unitRect.width = this.groupRect.width / (float)this.optionCount;
				if (this.unitRect.height < this.style.fixedHeight)
				{
					this.unitRect.height = this.style.fixedHeight;
				}
			}
			else
			{
				this.unitRect.height = this.groupRect.height / (float)this.optionCount;
				if (this.unitRect.width < this.style.fixedWidth)
				{
					this.unitRect.width = this.style.fixedWidth;
				}
			}
			this.setDynamicFontSize(this.labelDynamicFontSize, this.optionDynamicFontSize);
			// The selection is rebuilt from values in index order, so selectedIndexes is sorted
			// after every refresh.
			this.m_selectedIndexes.Clear();
			int index = 0;
			foreach (bool value in this.values)
			{
				if (value)
				{
					this.m_selectedIndexes.Add(index);
				}
				index++;
			}
			// selectedIndex is kept if it is still selected; otherwise it becomes the lowest
			// selected index, or -1.
			if (!this.m_selectedIndexes.Contains(this.m_selectedIndex))
			{
				if (this.m_selectedIndexes.Count > 0)
				{
					this.m_selectedIndex = this.m_selectedIndexes[0];
				}
				else
				{
					this.m_selectedIndex = -1;
				}
			}
			base.refreshRect();
		}

		protected override void afterInit()
		{
			base.initActions(this.onValueChange);
		}

		public void selectOption(int index)
		{
			this.newValue = true;
			this.updateSelect(index);
		}

		public void deselectOption(int index)
		{
			this.newValue = false;
			this.updateSelect(index);
		}

		private void updateSelect(int i)
		{
			// In single-select, a change happens only when an unchecked option is turned on, or,
			// if forceSelectionInSingleSelect is false, when the checked option is turned off. Any
			// other request does nothing, so by default clicking the checked option cannot clear
			// it.
			if (this.isSingleSelect)
			{
				if (this.newValue && this.newValue != this.values[i])
				{
					for (int j = 0; j < this.values.Count; j++)
					{
						this.values[j] = false;
					}
					this.m_selectedIndexes.Clear();
					this.m_selectedIndexes.Add(i);
					this.m_selectedIndex = i;
					this.values[i] = true;
					this.lastChangedIndex = i;
					base.executeEvent("ValueChange");
					if (this.valueChangeCallback != null)
					{
						this.valueChangeCallback(this);
					}
					base.executeActions(this.onValueChange);
					return;
				}
				if (!this.forceSelectionInSingleSelect && !this.newValue && this.values[i])
				{
					for (int k = 0; k < this.values.Count; k++)
					{
						this.values[k] = false;
					}
					this.m_selectedIndexes.Clear();
					this.m_selectedIndex = -1;
					this.lastChangedIndex = i;
					base.executeEvent("ValueChange");
					if (this.valueChangeCallback != null)
					{
						this.valueChangeCallback(this);
					}
					base.executeActions(this.onValueChange);
					return;
				}
			}
			else if (this.newValue != this.values[i])
			{
				// Multi-select acts only when the requested state differs from the stored one, so
				// redrawing an unchanged toggle fires nothing.
				this.values[i] = this.newValue;
				if (this.newValue)
				{
					// Appending keeps the order in which options were selected until the next
					// refreshRect sorts the list.
					this.m_selectedIndexes.Add(i);
					this.m_selectedIndex = i;
				}
				else
				{
					this.m_selectedIndexes.Remove(i);
					if (this.m_selectedIndexes.Count > 0)
					{
						this.m_selectedIndex = this.m_selectedIndexes[0];
					}
					else
					{
						this.m_selectedIndex = -1;
					}
				}
				this.lastChangedIndex = i;
				base.executeEvent("ValueChange");
				if (this.valueChangeCallback != null)
				{
					this.valueChangeCallback(this);
				}
				base.executeActions(this.onValueChange);
			}
		}

		public override void updatePosition(Vector2 newPosition)
		{
			base.updatePosition(newPosition);
			// Shifts the label and group rects by the current animation offset after the base
			// move.
			this.updatePositionDiff(this.animPositionDiff);
		}

		public override void updatePositionDiff(Vector2 animPositionDiff)
		{
			base.updatePositionDiff(animPositionDiff);
			this.labelRect.x += animPositionDiff.x;
			this.labelRect.y += animPositionDiff.y;
			this.groupRect.x += animPositionDiff.x;
			this.groupRect.y += animPositionDiff.y;
		}

		internal override void draw()
		{
			base.beforeDraw();
			if (this.hasLabel)
			{
				GUI.Label(this.labelRect, this.label, this.labelStyle);
			}
			// The caller's GUI.enabled is saved so passive items can be greyed out one by one and
			// the state restored after the loops.
			bool enabled = GUI.enabled;
			if (this.layout == iGUICheckboxLayout.Horizontal)
			{
				this.unitRect.x = this.groupRect.x;
				if (this.reverseOrder)
				{
					for (int i = this.optionList.Count - 1; i >= 0; i--)
					{
						if (!this.itemsEnabled[i])
						{
							continue;
						}
						GUI.enabled = (enabled && !this.itemsPassive[i]);
						// GUI.Toggle returns the state after this event, and updateSelect compares
						// it with values to detect a click.
						this.newValue = GUI.Toggle(this.unitRect, this.values[i], this.optionList[i], this.style);
						// A read-only group still draws its toggles but ignores their results, so
						// clicks never change values.
						if (!this.readOnly)
						{
							this.updateSelect(i);
						}
						// Cells advance one width per enabled item, so disabled items leave no
						// gap.
						this.unitRect.x = this.unitRect.x + this.unitRect.width;
					}
				}
				else
				{
					for (int j = 0; j < this.optionList.Count; j++)
					{
						if (!this.itemsEnabled[j])
						{
							continue;
						}
						GUI.enabled = (enabled && !this.itemsPassive[j]);
						this.newValue = GUI.Toggle(this.unitRect, this.values[j], this.optionList[j], this.style);
						if (!this.readOnly)
						{
							this.updateSelect(j);
						}
						this.unitRect.x = this.unitRect.x + this.unitRect.width;
					}
				}
			}
			else
			{
				this.unitRect.y = this.groupRect.y;
				if (this.reverseOrder)
				{
					for (int k = this.optionList.Count - 1; k >= 0; k--)
					{
						if (!this.itemsEnabled[k])
						{
							continue;
						}
						GUI.enabled = (enabled && !this.itemsPassive[k]);
						this.newValue = GUI.Toggle(this.unitRect, this.values[k], this.optionList[k], this.style);
						if (!this.readOnly)
						{
							this.updateSelect(k);
						}
						this.unitRect.y = this.unitRect.y + this.unitRect.height;
					}
				}
				else
				{
					for (int l = 0; l < this.optionList.Count; l++)
					{
						if (!this.itemsEnabled[l])
						{
							continue;
						}
						GUI.enabled = (enabled && !this.itemsPassive[l]);
						this.newValue = GUI.Toggle(this.unitRect, this.values[l], this.optionList[l], this.style);
						if (!this.readOnly)
						{
							this.updateSelect(l);
						}
						this.unitRect.y = this.unitRect.y + this.unitRect.height;
					}
				}
			}
			GUI.enabled = enabled;
			base.draw();
		}

		public int addOption(string option)
		{
			// Only this overload adds itemsEnabled and itemsPassive entries itself; the others
			// rely on refreshRect padding them with the same defaults.
			this.optionList.Add(new GUIContent(option));
			this.values.Add(false);
			this.itemsEnabled.Add(true);
			this.itemsPassive.Add(false);
			this.refreshRect();
			return this.optionList.Count - 1;
		}

		public int addOption(GUIContent option)
		{
			this.optionList.Add(option);
			this.values.Add(false);
			this.refreshRect();
			return this.optionList.Count - 1;
		}

		public int addOption(string option, bool value)
		{
			this.optionList.Add(new GUIContent(option));
			this.values.Add(value);
			this.refreshRect();
			return this.optionList.Count - 1;
		}

		public int addOption(GUIContent option, bool value)
		{
			this.optionList.Add(option);
			this.values.Add(value);
			this.refreshRect();
			return this.optionList.Count - 1;
		}

		public GUIContent removeOption(int index)
		{
			// An index at or past the end returns null and changes nothing.
			if (index >= this.optionList.Count)
			{
				return null;
			}
			GUIContent result = this.optionList[index];
			this.optionList.RemoveAt(index);
			this.values.RemoveAt(index);
			// The side lists are trimmed only if they are long enough to hold the index.
			if (index < this.itemsEnabled.Count)
			{
				this.itemsEnabled.RemoveAt(index);
			}
			if (index < this.itemsPassive.Count)
			{
				this.itemsPassive.RemoveAt(index);
			}
			this.refreshRect();
			return result;
		}

		public bool removeOption(string option)
		{
			int index = 0;
			// Only the first option whose text matches is removed.
			foreach (GUIContent current in this.optionList)
			{
				if (current.text == option)
				{
					this.removeOption(index);
					return true;
				}
				index++;
			}
			return false;
		}

		public void removeAll()
		{
			// itemsEnabled and itemsPassive are emptied by the trimming in refreshRect, not here.
			this.optionList.Clear();
			this.values.Clear();
			this.refreshRect();
		}

		public void insertOption(int index, string option)
		{
			// Inserted options start unchecked; refreshRect then pads itemsEnabled and
			// itemsPassive at their end.
			this.optionList.Insert(index, new GUIContent(option));
			this.values.Insert(index, false);
			this.refreshRect();
		}

		public void insertOption(int index, GUIContent option)
		{
			this.optionList.Insert(index, option);
			this.values.Insert(index, false);
			this.refreshRect();
		}

		public void insertOption(int index, string option, bool value)
		{
			this.optionList.Insert(index, new GUIContent(option));
			this.values.Insert(index, value);
			this.refreshRect();
		}

		public void insertOption(int index, GUIContent option, bool value)
		{
			this.optionList.Insert(index, option);
			this.values.Insert(index, value);
			this.refreshRect();
		}

		public void setDynamicFontSize(float labelFontSize, float optionFontSize)
		{
			this.labelDynamicFontSize = labelFontSize;
			this.optionDynamicFontSize = optionFontSize;
			// Sizes are fractions of the rect height, e.g. height 30 with 0.5 gives 15. On touch
			// devices without dynamic resizing, 0 makes both styles use their default size.
			if (this.root.dynamicFontResizing)
			{
				this.labelStyle.fontSize = Mathf.RoundToInt(this.rect.height * labelFontSize);
				this.style.fontSize = Mathf.RoundToInt(this.rect.height * optionFontSize);
				return;
			}
			if (iGUIRoot.isTouchDevice)
			{
				this.labelStyle.fontSize = 0;
				this.style.fontSize = 0;
			}
		}
	}
}
