using System;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// The top element of an iGUI screen. It fills the screen, creates its code component from the
	/// code type, injects the elements into that component's fields by variableName, draws the element
	/// tree in OnGUI and holds the state the elements share (mouse position, dragged element, skin...).
	/// This runtime is the desktop one: there is no touch screen and no on-screen keyboard.
	/// </summary>
	public class iGUIRoot : iGUIContainer
	{
		#region Shared state

		/// <summary>
		/// The root the elements use; the last root that woke up or was set.
		/// </summary>
		public static iGUIRoot instance = null;

		/// <summary>
		/// The skin the elements' styles are copied from.
		/// </summary>
		public static GUISkin skin = null;

		public static Vector2 mousePositionGUI = Vector2.zero;
		public static Vector2 mousePositionGUI2D = Vector2.zero;
		public static Vector2 lastMousePositionGUI2D = Vector2.zero;
		public static Vector2 mainEventMousePosition = Vector2.zero;
		public static iGUIElement mouseOverElement = null;
		public static iGUIElement _draggedElement = null;

		public static bool isTouchDevice = false;
		public static bool isTouchPlayer = false;
		public static bool hasTouch = false;
		public static bool isTapped = false;
		public static Touch touch;

		public static bool isiPhoneKeyboardActive = false;
		public static bool isiPhoneKeyboardDone = false;
		public static string iPhoneKeyboardText = "";

		public static bool useLayout = false;
		public static int labelHeight = 22;

		public static List<iGUIElement> drawnItems = new List<iGUIElement>();
		public static List<iGUIElement> _itemsToDrawLater = new List<iGUIElement>();

		public static ChangeVariableName _changeVariableName = null;
		public static ConvertToSmartObject _convertToSmartObject = null;

		/// <summary>
		/// The code type of the current root.
		/// </summary>
		public static Type codeType { get { return instance != null ? instance.codeTypeRuntime : null; } }

		private static Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
		private static int lastMouseOverResetFrame = -1;
		private static int windowIds = 1000;

		#endregion

		#region Root settings

		/// <summary>
		/// Full name of the type of the code component (a MonoBehaviour holding the element fields and event methods).
		/// </summary>
		public string codeTypeName = "";

		[HideInInspector]
		public string codeFilePath = "";

		public bool dynamicFontResizing = false;
		public bool keepSizes = false;

		public GUISkin guiSkin = null;
		public GUISkin emptySkin = null;

		public ScreenOrientation[] allowedScreenOrientations = new ScreenOrientation[] { ScreenOrientation.Landscape };

		[NonSerialized]
		public Type codeTypeRuntime = null;

		[NonSerialized]
		public Component codeComponentRuntime = null;

		[NonSerialized]
		public bool isFirstRun = true;

		/// <summary>
		/// Real seconds since the last frame; iGUI animates in real time.
		/// </summary>
		[NonSerialized]
		public float deltaTime = 0;

		[NonSerialized]
		public bool showTooltip = false;

		/// <summary>
		/// The tooltip text the game sets for what the mouse is over outside the elements (the map).
		/// </summary>
		[NonSerialized]
		public string tooltip = string.Empty;

		[NonSerialized]
		private GUIContent tooltipContent = new GUIContent();

		private Rect tooltipRect;
		private float lastRealtime;

		#endregion

		private void Awake()
		{
			instance = this;
			root = this;
			lastRealtime = Time.realtimeSinceStartup;
		}

		private void Start()
		{
			initRoot();
		}

		/// <summary>
		/// Creates the code component, lays out and injects the element tree and fires the Init events.
		/// </summary>
		private void initRoot()
		{
			instance = this;
			root = this;

			if (guiSkin == null)
			{
				guiSkin = GUI.skin;
			}
			if (emptySkin == null)
			{
				emptySkin = (GUISkin)Instantiate(guiSkin);
				emptySkin.horizontalScrollbar = new GUIStyle();
				emptySkin.verticalScrollbar = new GUIStyle();
			}
			skin = guiSkin;

			codeTypeRuntime = TypeHelper.findType(codeTypeName);
			if (codeTypeRuntime != null)
			{
				codeComponentRuntime = GetComponent(codeTypeRuntime);
				if (codeComponentRuntime == null)
				{
					codeComponentRuntime = gameObject.AddComponent(codeTypeRuntime);
				}
				System.Reflection.FieldInfo field = codeTypeRuntime.GetField(variableName);
				if (field != null)
				{
					field.SetValue(codeComponentRuntime, this);
				}
			}

			positionAndSize = new Rect(0, 0, 1, 1);
			containerRect = new Rect(0, 0, Screen.width, Screen.height);
			initEvents();
			refreshRect();
			isFirstRun = false;
			triggerInit();
		}

		public override Vector2 getXYDiff(bool self)
		{
			return Vector2.zero;
		}

		private void Update()
		{
			deltaTime = Time.realtimeSinceStartup - lastRealtime;
			lastRealtime = Time.realtimeSinceStartup;
			lastMousePositionGUI2D = mousePositionGUI2D;
		}

		private void OnGUI()
		{
			if (isFirstRun || !enabled)
			{
				return;
			}

			e = Event.current;
			GUI.skin = skin;
			mousePositionGUI = e.mousePosition;
			mousePositionGUI2D = mousePositionGUI;
			mainEventMousePosition = mousePositionGUI;

			if (e.type == EventType.Repaint && lastMouseOverResetFrame != Time.frameCount)
			{
				mouseOverElement = null;
				lastMouseOverResetFrame = Time.frameCount;
			}

			drawnItems.Clear();
			_itemsToDrawLater.Clear();

			// An empty control that takes the keyboard focus when a field gives it up (see iGUITextfield.unFocus).
			GUI.SetNextControlName("__root__");
			GUIUtility.GetControlID(FocusType.Keyboard);

			draw();

			foreach (iGUIElement item in _itemsToDrawLater.ToArray())
			{
				item.lateDraw();
			}
			_itemsToDrawLater.Clear();
		}

		#region Smart objects

		private static Dictionary<string, iGUIElement> smartObjectPrefabs = new Dictionary<string, iGUIElement>();
		private static Dictionary<string, KeyValuePair<Type, Action<iGUIContainer>>> smartObjectBuilders = new Dictionary<string, KeyValuePair<Type, Action<iGUIContainer>>>();

		/// <summary>
		/// Registers how to build the smart object with the given name. The builder adds the smart
		/// object's top element (and its items) to the container it gets; codeType is the type of the
		/// smart object's code component, or null when it has none.
		/// </summary>
		public static void registerSmartObject(string smartObjectName, Type codeType, Action<iGUIContainer> build)
		{
			smartObjectBuilders[smartObjectName] = new KeyValuePair<Type, Action<iGUIContainer>>(codeType, build);
			smartObjectPrefabs.Remove(smartObjectName);
		}

		/// <summary>
		/// Returns the inactive prefab of a registered smart object, building it on first use.
		/// </summary>
		internal static iGUIElement getSmartObjectPrefab(string smartObjectName)
		{
			iGUIElement prefab;
			if (smartObjectPrefabs.TryGetValue(smartObjectName, out prefab) && prefab != null)
			{
				return prefab;
			}

			KeyValuePair<Type, Action<iGUIContainer>> builder;
			if (!smartObjectBuilders.TryGetValue(smartObjectName, out builder))
			{
				return null;
			}

			GameObject holder = new GameObject(smartObjectName + " prefab");
			holder.SetActive(false);
			DontDestroyOnLoad(holder);
			iGUIContainer holderContainer = holder.AddComponent<iGUIContainer>();
			builder.Value(holderContainer);
			prefab = holderContainer.allItems[0];
			prefab.gameObject.SetActive(false);
			if (builder.Key != null)
			{
				iGUISmartObject smartObject = prefab.gameObject.AddComponent<iGUISmartObject>();
				smartObject.variableName = prefab.variableName;
				smartObject.codeTypeName = builder.Key.FullName;
				smartObject.codeType = builder.Key;
				smartObject.codeComponent = prefab.gameObject.AddComponent(builder.Key);
				prefab._setSmartObject(smartObject);
			}
			smartObjectPrefabs[smartObjectName] = prefab;
			return prefab;
		}

		#endregion

		#region Styles and textures

		/// <summary>
		/// Returns the texture iGUI keeps under the name (a blank placeholder here).
		/// </summary>
		public static Texture2D getTexture(string textureName)
		{
			Texture2D texture;
			if (!textures.TryGetValue(textureName, out texture))
			{
				texture = Resources.Load("iGUI/" + textureName, typeof(Texture2D)) as Texture2D;
				textures[textureName] = texture;
			}
			return texture;
		}

		public static Texture2D getTexturePsd(string textureName)
		{
			return getTexture(textureName);
		}

		/// <summary>
		/// Sizes a style's background to show an image of the given size in the rect.
		/// </summary>
		public static void applyImageScaleMode(GUIStyle style, Vector2 size, Rect rect, iGUIImageScaleMode scaleMode)
		{
			Vector2 result = size;
			if (scaleMode == iGUIImageScaleMode.StretchToFill || size.x <= 0 || size.y <= 0)
			{
				result = new Vector2(rect.width, rect.height);
			}
			else if (scaleMode != iGUIImageScaleMode.OriginalSize)
			{
				float scaleX = rect.width / size.x, scaleY = rect.height / size.y;
				float scale = scaleMode == iGUIImageScaleMode.ScaleAndFit ? Mathf.Min(scaleX, scaleY) : Mathf.Max(scaleX, scaleY);
				result = size * scale;
			}
			style.fixedWidth = result.x;
			style.fixedHeight = result.y;
			style.contentOffset = new Vector2((rect.width - result.x) * 0.5f, (rect.height - result.y) * 0.5f);
		}

		#endregion

		#region Tooltips

		public void prepareTooltipFixedBottom(GUIContent content, float y)
		{
			tooltipContent = content;
			Vector2 size = GUI.skin.box.CalcSize(content);
			tooltipRect = new Rect(mousePositionGUI.x - size.x * 0.5f, y - size.y - labelHeight, size.x, size.y);
			showTooltip = true;
		}

		public void prepareTooltipFixedLeft(GUIContent content, float x)
		{
			tooltipContent = content;
			Vector2 size = GUI.skin.box.CalcSize(content);
			tooltipRect = new Rect(x - size.x - labelHeight, mousePositionGUI.y - size.y * 0.5f, size.x, size.y);
			showTooltip = true;
		}

		public void drawTooltip()
		{
			if (showTooltip)
			{
				GUI.Box(tooltipRect, tooltipContent, GUI.skin.box);
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Moves a vector towards a target, faster the further away it is.
		/// </summary>
		public static Vector2 Vector2Update(Vector2 current, Vector2 target, float speed)
		{
			return Vector2.Lerp(current, target, speed * instance.deltaTime);
		}

		public int getWindowId()
		{
			return windowIds++;
		}

		public static string getCodeTypeName()
		{
			return codeType != null ? codeType.FullName : "";
		}

		public static bool isContainer(iGUIElement element)
		{
			return element is iGUIContainer;
		}

		public static void assignVariableName(iGUIElement element)
		{
		}

		/// <summary>
		/// Text fields keep their cursor at the end of their text here.
		/// </summary>
		public static void moveCursorRight()
		{
		}

		/// <summary>
		/// Text fields have no selection here.
		/// </summary>
		public static string getHighlightedText()
		{
			return "";
		}

		public static void openiPhoneKeyboard(string text, bool autocorrection, bool multiline, bool secure)
		{
		}

		public static void openiPhoneNumericKeyboard(string text)
		{
		}

		#endregion
	}
}
