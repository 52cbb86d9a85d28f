// Tests of the iGUI framework (004) as the client joins it, driven through the engine stand-in's
// host API: input goes in through Engine, and what is on screen is read from Engine.DrawnControls.
using System.Globalization;
using System.Linq;
using iGUI;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class IGuiTests
	{
		/// <summary>The code component of the test screen: iGUI injects its fields and calls its handlers.</summary>
		public class TestScreen : MonoBehaviour
		{
			public iGUIRoot guiRoot;
			public iGUIPanel panel;
			public iGUIButton okBtn;
			public int clicks;
			public int changes;
			public int rootInits;

			public void guiRoot_Init(iGUIRoot caller) { rootInits++; }
			public void okBtn_Click(iGUIButton caller) { clicks++; }
			public void options_ValueChange(iGUICheckboxGroup caller) { changes++; }
			public void list_ValueChange(iGUIDropDownList caller) { changes++; }
			public void slider_ValueChange(iGUIFloatHorizontalSlider caller) { changes++; }
		}

		/// <summary>A form element of the kind a game writes: its own drawing in customDraw.</summary>
		public class CustomField : iGUICustomFormElement
		{
			protected override void customDraw()
			{
				GUI.Label(fieldRect, "custom");
			}
		}

		private readonly iGUIRoot root;
		private readonly iGUIPanel panel;

		public IGuiTests()
		{
			foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject)))
			{
				if (go.transform.parent == null)
				{
					Object.DestroyImmediate(go);
				}
			}
			root = new GameObject("root").AddComponent<iGUIRoot>();
			root.codeTypeName = typeof(TestScreen).FullName;
			root.variableName = "guiRoot";
			panel = root.addElement<iGUIPanel>(new Rect(100, 100, 600, 400));
			panel.variableName = "panel";
		}

		private TestScreen screen { get { return (TestScreen)root.codeComponentRuntime; } }

		private static DrawnControl Drawn(string text)
		{
			return Engine.DrawnControls.FirstOrDefault(c => c.text == text);
		}

		private static void Click(string text)
		{
			Rect r = Drawn(text).rect;
			Engine.MoveMouse(r.x + r.width / 2, r.y + r.height / 2);
			Engine.PressMouse(0);
			Engine.ReleaseMouse(0);
			Engine.Run(0.5f);
		}

		private T Add<T>(string variableName, Rect positionAndSize) where T : iGUIElement
		{
			T element = panel.addElement<T>(positionAndSize);
			element.variableName = variableName;
			return element;
		}

		[Fact]
		public void ClickReachesTheCodeComponentHandler()
		{
			iGUIButton ok = Add<iGUIButton>("okBtn", new Rect(20, 40, 120, 30));
			ok.label.text = "OK";
			Engine.Run(0.1f);
			Assert.Same(root, screen.guiRoot);
			Assert.Same(panel, screen.panel);
			Assert.Same(ok, screen.okBtn);
			Assert.Equal(1, screen.rootInits);

			Click("OK");
			Assert.Equal(1, screen.clicks);

			// A press on the button released elsewhere is no click.
			Rect r = Drawn("OK").rect;
			Engine.MoveMouse(r.x + 5, r.y + 5);
			Engine.PressMouse(0);
			Engine.MoveMouse(r.xMax + 50, r.y + 5);
			Engine.ReleaseMouse(0);
			Engine.Run(0.5f);
			Assert.Equal(1, screen.clicks);

			// A passive button takes no clicks.
			ok.passive = true;
			Click("OK");
			Assert.Equal(1, screen.clicks);
		}

		[Fact]
		public void ToggleSwitchesOnAndOffWithValueChange()
		{
			iGUICheckboxGroup options = Add<iGUICheckboxGroup>("options", new Rect(20, 40, 300, 90));
			options.addOption("A");
			options.addOption("B");
			Engine.Run(0.1f);

			Click("B");
			Assert.Equal(new[] { false, true }, options.values);
			Assert.Equal(1, options.lastChangedIndex);
			Assert.Equal("on", Drawn("B").value);
			Click("B");
			Assert.Equal(new[] { false, false }, options.values);
			Assert.Equal(-1, options.selectedIndex);
			Assert.Equal(2, screen.changes);
		}

		[Fact]
		public void ToggleButtonPulsesForItsTimeoutAndThenStops()
		{
			iGUIToggleButton toggle = Add<iGUIToggleButton>("toggle", new Rect(20, 40, 100, 30));
			Engine.Run(0.1f);

			toggle.startPulse(2f);
			Engine.Run(1.5f);
			Assert.True(toggle.labelColor.a < 1f);
			Engine.Run(2f);
			Assert.Equal(1f, toggle.labelColor.a);
		}

		[Fact]
		public void SingleSelectCheckboxGroupKeepsOneSelection()
		{
			iGUICheckboxGroup options = Add<iGUICheckboxGroup>("options", new Rect(20, 40, 300, 90));
			options.isSingleSelect = true;
			options.addOption("A");
			options.addOption("B");
			options.addOption("C");
			Engine.Run(0.1f);

			Click("A");
			Click("C");
			Assert.Equal(2, options.selectedIndex);
			Assert.Equal(new[] { 2 }, options.selectedIndexes);
			Assert.Equal(new[] { false, false, true }, options.values);

			// Clicking the selected option again keeps it selected.
			Click("C");
			Assert.Equal(2, options.selectedIndex);
			Assert.Equal(2, screen.changes);
		}

		[Fact]
		public void DisabledOptionIsHiddenAndTheOthersKeepOneSelection()
		{
			iGUICheckboxGroup options = Add<iGUICheckboxGroup>("options", new Rect(20, 40, 300, 90));
			options.isSingleSelect = true;
			options.addOption("A");
			options.addOption("B");
			options.addOption("C");
			options.itemsEnabled[1] = false;
			options.refreshRect();
			Engine.Run(0.1f);
			Assert.Null(Drawn("B"));

			Click("C");
			Click("A");
			Assert.Equal(new[] { true, false, false }, options.values);
		}

		[Fact]
		public void DropDownListSelectsTheClickedOption()
		{
			iGUIDropDownList list = Add<iGUIDropDownList>("list", new Rect(20, 40, 300, 30));
			list.addOption("Easy");
			list.addOption("Hard");
			Engine.Run(0.1f);
			Assert.NotNull(Drawn("Select..."));
			Assert.Null(Drawn("Hard"));

			Click("Select...");
			Assert.NotNull(Drawn("Easy"));
			Click("Hard");
			Assert.Equal(1, list.selectedIndex);
			Assert.Equal(1, screen.changes);
			Assert.NotNull(Drawn("Hard"));
			Assert.Null(Drawn("Easy"));
		}

		[Fact]
		public void CustomFormElementDrawsOnceAndLeavesTheNextControlEnabled()
		{
			CustomField field = Add<CustomField>("field", new Rect(20, 40, 300, 30));
			field.passive = true;
			iGUIButton ok = Add<iGUIButton>("okBtn", new Rect(20, 80, 120, 30));
			ok.label.text = "OK";
			Engine.Run(0.1f);
			Assert.Single(Engine.DrawnControls, c => c.text == "custom");

			Click("OK");
			Assert.Equal(1, screen.clicks);
		}

		[Fact]
		public void RestrictedSliderKeepsItsValueInsideTheAllowedRange()
		{
			iGUIFloatHorizontalSlider slider = Add<iGUIFloatHorizontalSlider>("slider", new Rect(20, 40, 300, 20));
			slider.labelWidth = 0;
			slider.min = 2;
			slider.max = 10;
			slider.restrictValue = true;
			slider.allowedMin = 4;
			slider.allowedMax = 6;
			Engine.Run(0.1f);

			// A click at the right end asks for max; the slider stops at the allowed max.
			Rect r = Engine.DrawnControls.First(c => c.kind == "HorizontalSlider").rect;
			Engine.MoveMouse(r.xMax - 1, r.center.y);
			Engine.PressMouse(0);
			Engine.ReleaseMouse(0);
			Engine.Run(0.1f);
			Assert.Equal(6f, slider.value);
			Assert.True(screen.changes >= 1);
		}

		[Fact]
		public void NumberFieldTakesADecimalUnderACommaCulture()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				iGUINumberField field = Add<iGUINumberField>("number", new Rect(20, 40, 200, 30));
				Engine.Run(0.1f);
				Engine.MoveMouse(field.rect.xMax - 5, field.rect.center.y);
				Engine.PressMouse(0);
				Engine.ReleaseMouse(0);
				for (int i = 0; i < 4; i++)
				{
					Engine.PressKey(KeyCode.Backspace);
				}
				Engine.TypeText("2.5");
				Engine.Run(1f);
				Assert.Equal(2.5f, field.value);
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void TabChangeThatThrowsIsNotRetriedEveryFrame()
		{
			iGUITabPanel tabs = Add<iGUITabPanel>("tabs", new Rect(20, 40, 400, 300));
			int calls = 0;
			tabs.tabChangeCallback = caller => { calls++; throw new System.InvalidOperationException(); };
			Engine.Run(0.1f);

			Click("Settings");
			Assert.Equal(1, tabs.activePanel);
			Assert.Equal(1, calls);
		}

		[Fact]
		public void EnableAnimationCanBeAddedAndRemoved()
		{
			iGUILabel label = Add<iGUILabel>("label", new Rect(20, 40, 200, 20));
			iGUIOpacityAnimation fade = label.addAction<iGUIOpacityAnimation>("enableAnimation");
			Assert.Equal(new iGUITweenActionBase[] { fade }, label.enableAnimation);
			label.removeAction(fade, "enableAnimation");
			Assert.Empty(label.enableAnimation);
		}

		[Fact]
		public void RemovedItemsAreNoLongerDrawn()
		{
			iGUILabel first = Add<iGUILabel>("first", new Rect(20, 40, 200, 20));
			first.label.text = "first";
			iGUILabel second = Add<iGUILabel>("second", new Rect(20, 70, 200, 20));
			second.label.text = "second";
			Engine.Run(0.1f);
			Assert.NotNull(Drawn("first"));

			panel.removeElement(first);
			Engine.Run(0.1f);
			Assert.Null(Drawn("first"));
			Assert.NotNull(Drawn("second"));
			Assert.Equal(1, panel.itemCount);

			panel.removeAll();
			Engine.Run(0.1f);
			Assert.Null(Drawn("second"));
			Assert.Equal(0, panel.itemCount);
		}
	}
}
