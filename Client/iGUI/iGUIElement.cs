using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace iGUI
{
	public class iGUIElement : MonoBehaviour
	{

		/// <summary>
		/// Main rect of the element. This value cannot be edited.
		/// </summary>
		[HideInInspector]
		public Rect rect;

		private iGUIElement m_container;
		/// <summary>
		/// Container of this element. If this element is orphan, then container is null.
		/// </summary>
		public iGUIElement container { get { return m_container; } }

		/// <summary>
		/// The container's rect of the element that assigned to temporary variable.
		/// </summary>
		[HideInInspector]
		public Rect containerRect;

		/// <summary>
		/// Child items of this element.
		/// </summary>
		public iGUIElement[] items { get { return m_items; } }

		/// <summary>
		/// Child items of this element, including non active ones.
		/// </summary>
		public iGUIElement[] allItems { get { return m_allItems; } }

		protected Vector2 m_center;
		/// <summary>
		/// Center of the element.
		/// </summary>
		public Vector2 center { get { return m_center; } }

		/// <summary>
		/// The user defined data.
		/// </summary>
		[NonSerialized]
		public System.Object userData;

		/// <summary>
		/// The variable name of this element. Should be unique between siblings.
		/// </summary>
		public string variableName = "";

		/// <summary>
		/// Makes element enabled/disabled on initialization.
		/// </summary>
		public bool enabled = true;

		/// <summary>
		/// Makes element passive.
		/// </summary>
		public bool passive = false;

		/// <summary>
		/// Position and size of the element. For relative values, 0 is top/left and 1 is bottom/right.
		/// </summary>
		public Rect positionAndSize = new Rect(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>
		/// The margin for the element.
		/// </summary>
		public RectOffset margin = new RectOffset(0, 0, 0, 0);

		/// <summary>
		/// The scale of the element.
		/// </summary>
		public Vector2 scale = Vector2.one;

		/// <summary>
		/// The rotation of the element.
		/// </summary>
		public float rotation = 0;

		/// <summary>
		/// The opacity of the element.
		/// </summary>
		public float opacity = 1f;

		/// <summary>
		/// The background color of the element.
		/// </summary>
		public Color backgroundColor = Color.white;
		/// <summary>
		/// The text color of the element.
		/// </summary>
		public Color labelColor = Color.white;

		/// <summary>
		/// The layer of the element. Higher layer is drawn later.
		/// </summary>
		public int layer = 0;

		/// <summary>
		/// The order of the elements in the same layer. Lower order is drawn later.
		/// </summary>
		public int order = 0;

		/// <summary>
		/// The aspect ratio (width/height) of the element.
		/// If aspect ratio is 0, then aspect ratio is not used.
		/// </summary>
		public float elementAspectRatio = 0;

		/// <summary>
		/// The aspect ratio fit strategy of the element.
		/// </summary>
		public AspectRatioFitStrategy aspectRatioFitStrategy = AspectRatioFitStrategy.ScaleDown;

		/// <summary>
		/// The label of the element.
		/// </summary>
		public GUIContent label = new GUIContent();

		protected List<string> eventNames = new List<string>();
		protected Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		protected Dictionary<string, MethodInfo> routineMethods = new Dictionary<string, MethodInfo>();
		protected Dictionary<string, iGUIElement[]> parameters = new Dictionary<string, iGUIElement[]>();



		/// <summary>
		/// Animations to play when the element is enabled.
		/// </summary>
		public iGUITweenActionBase[] enableAnimation = new iGUITweenActionBase[] { };
		/// <summary>
		/// Animations to play when the element is disabled.
		/// </summary>
		public iGUITweenActionBase[] disableAnimation = new iGUITweenActionBase[] { };

		/// <summary>
		/// Actions to play when the element is initialized.
		/// </summary>
		public iGUIAction[] onInit = new iGUIAction[] { };
		/// <summary>
		/// Actions to play when the element is enabled.
		/// </summary>
		public iGUIAction[] onEnable = new iGUIAction[] { };
		/// <summary>
		/// Actions to play when the element is disabled.
		/// </summary>
		public iGUIAction[] onDisable = new iGUIAction[] { };
		/// <summary>
		/// Actions to play when the mouse pointer is over the element.
		/// </summary>
		public iGUIAction[] onMouseOver = new iGUIAction[] { };
		/// <summary>
		/// Actions to play when the mouse pointer is out of the element.
		/// </summary>
		public iGUIAction[] onMouseOut = new iGUIAction[] { };

		/// <summary>
		/// The element's initialization callback. This callback is called when the element is initialized.
		/// After the processes that are on the inspector inits the element. (Actions, normal methods...)
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback initCallback = null;

		/// <summary>
		/// The element's enable callback. This callback is called when the element is enabled.
		/// After the processes that are on the inspector enables the element. (Animations, actions, normal methods...)
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback enableCallback = null;

		/// <summary>
		/// The element's disable callback. This callback is called when the element is disabled.
		/// After the processes that are on the inspector disables the element. (Animations, actions, normal methods...)
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback disableCallback = null;

		/// <summary>
		/// The element's mouse over callback. This callback is called when the mouse pointer is over the element.
		/// After the processes that are on the inspector called. (Actions, normal methods...)
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback mouseOverCallback = null;

		/// <summary>
		/// The element's mouse out callback. This callback is called when the mouse pointer is out of the element.
		/// After the processes that are on the inspector called. (Actions, normal methods...)
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback mouseOutCallback = null;



		/// <summary>
		/// Determines whether the mouse cursor is over the element or not.
		/// </summary>
		public bool isMouseOver { get { return m_isMouseOver; } }

		internal iGUIElement[] m_items = new iGUIElement[] { };
		internal iGUIElement[] m_allItems = new iGUIElement[] { };

		private iGUIElement[] itemsInDrawOrder = new iGUIElement[] { };

		[HideInInspector]
		/// <summary>
		/// The base rect of the container of this element in the first generation element.
		/// The base rect is generated in the initialization frame of the first generation element.
		/// </summary>
		internal Rect baseRect = new Rect(0, 0, 0, 0);

		protected Rect absoluteRect = new Rect(0, 0, 0, 0);
		protected Vector2 xyDiff = Vector2.zero;

		internal bool m_isMouseOver = false;
		internal bool lastIsMouseOver = false;

		internal Color originalColor;
		internal bool originalGUIEnabled = true;
		internal Color newColor;

		internal Matrix4x4 originalMatrix;

		internal bool isRotated = false;
		internal bool isScaled = false;
		protected bool isInitCalled = false;

		internal bool isEnableAnimRunning = false;
		internal bool isDisableAnimRunning = false;

		internal bool isRectStatic = true;

		private string lastVariableName = "";

		/// <summary>
		/// The number of child items of this element.
		/// </summary>
		public int itemCount { get { return m_itemCount; } }
		protected int m_itemCount = 0;

		[HideInInspector]
		public iGUISmartObject smartObject = null;

		[NonSerialized]
		[HideInInspector]
		public bool isParentAllowsMouseOver = true;

		private iGUIRoot m_root = null;
		public iGUIRoot root
		{
			get
			{
				if (m_root == null)
				{
					m_root = iGUIRoot.instance;
				}

				return m_root;
			}
			set
			{
				m_root = value;
			}
		}

		protected bool isLateDraw = false;
		protected Color lateBackgroundColor;
		protected Color lateLabelColor;
		protected Color lateColor;
		protected Matrix4x4 lateMatrix;

		public static Event e;

		public virtual List<string> getEventNames()
		{
			eventNames.Clear();
			eventNames.Add("Init");
			eventNames.Add("Enable");
			eventNames.Add("Disable");
			eventNames.Add("MouseOut");
			eventNames.Add("MouseOver");

			return eventNames;
		}

		public T addAction<T>(string eventName) where T : iGUIAction
		{
			FieldInfo field = GetType().GetField(eventName);
			if (field != null)
			{
				T t = gameObject.AddComponent<T>();

				iGUIAction[] array = (iGUIAction[])field.GetValue(this);
				int length = array.Length;
				array = resizeActionList(field, array, length + 1);
				array[length] = t;

				field.SetValue(this, array);
				t.init(this);

				if (eventName.EndsWith("Animation"))
				{
					refreshAnimations();
				}

				return t;
			}

			Debug.LogWarning("An action or animation list with name " + eventName + " cannot be found");
			return null;
		}

		public iGUIAction addAction(string actionTypeName, string eventName)
		{
			FieldInfo field = GetType().GetField(eventName);
			if (field != null)
			{
				iGUIAction action;
				try
				{
					action = (iGUIAction)gameObject.AddComponent(actionTypeName);
				}
				catch
				{
					Debug.LogWarning(actionTypeName + " is not an iGUI action");
					return null;
				}

				iGUIAction[] array = (iGUIAction[])field.GetValue(this);
				int length = array.Length;
				array = resizeActionList(field, array, length + 1);
				array[length] = action;

				field.SetValue(this, array);

				action.init(this);

				if (eventName.EndsWith("Animation"))
				{
					refreshAnimations();
				}

				return action;
			}

			Debug.LogWarning("An action or animation list with name " + eventName + " cannot be found in " + GetType().Name);
			return null;
		}

		public void removeAction(iGUIAction action, string actionListName)
		{
			FieldInfo field = GetType().GetField(actionListName);
			if (field != null)
			{
				iGUIAction[] array = (iGUIAction[])field.GetValue(this);
				int length = array.Length;

				bool flag = false;
				int i;
				for (i = 0; i < length; i++)
				{
					if (flag)
					{
						if (i != length - 1)
						{
							array[i] = array[i + 1];
						}
					}
					else
					{
						if (array[i] == action)
						{
							DestroyImmediate(action);
							flag = true;
							if (i != length - 1)
							{
								array[i] = array[i + 1];
							}
						}
					}
				}
				if (flag)
				{
					field.SetValue(this, resizeActionList(field, array, length - 1));
				}
			}
		}

		// Array.Resize would give an iGUIAction[], which a field of a derived action type (e.g. the
		// animation lists) does not take, so the copy is made of the field's own element type.
		static iGUIAction[] resizeActionList(FieldInfo field, iGUIAction[] array, int length)
		{
			iGUIAction[] resized = (iGUIAction[])Array.CreateInstance(field.FieldType.GetElementType(), length);
			Array.Copy(array, resized, Math.Min(array.Length, length));
			return resized;
		}

		internal static Assembly targetAssembly = null;

		internal static Assembly getTargetAssembly()
		{
			if (targetAssembly == null)
			{
				Assembly[] arr = AppDomain.CurrentDomain.GetAssemblies();
				foreach (Assembly assembly in arr)
				{
					if (assembly.GetType(iGUIRoot.getCodeTypeName()) != null)
					{
						targetAssembly = assembly;
						return targetAssembly;
					}
				}
			}

			return targetAssembly;
		}

		public virtual void onCreate()
		{
			root = iGUIRoot.instance;
		}

		#region Events

		/// <summary>
		/// Collects event methods from CodeComponent
		/// </summary>
		protected void initEvents()
		{
			List<string> events = getEventNames();
			methods.Clear();
			routineMethods.Clear();
			parameters.Clear();
			if (smartObject == null)
			{
				foreach (string eventName in events)
				{
					MethodInfo method = root.codeTypeRuntime.GetMethod(variableName + "_" + eventName);
					if (method != null)
					{
						if (method.ReturnType == typeof(IEnumerator))
						{
							routineMethods.Add(eventName, method);
						}
						else
						{
							methods.Add(eventName, method);
						}
						parameters.Add(eventName, new iGUIElement[] { this });
					}
				}
			}
			else
			{
				foreach (string eventName in events)
				{
					MethodInfo method = getTargetAssembly().GetType(smartObject.codeTypeName).GetMethod(variableName + "_" + eventName);
					if (method != null)
					{
						if (method.ReturnType == typeof(IEnumerator))
						{
							routineMethods.Add(eventName, method);
						}
						else
						{
							methods.Add(eventName, method);
						}
						parameters.Add(eventName, new iGUIElement[] { this });
					}
				}
			}
		}

		protected void executeEvent(string eventName)
		{
			if (!Application.isPlaying)
			{
				return;
			}

			if (smartObject == null)
			{
				if (methods.ContainsKey(eventName))
				{
					methods[eventName].Invoke(root.codeComponentRuntime, parameters[eventName]);
				}
				else if (routineMethods.ContainsKey(eventName))
				{
					StartCoroutine((IEnumerator)routineMethods[eventName].Invoke(root.codeComponentRuntime, parameters[eventName]));
				}
			}
			else
			{
				if (methods.ContainsKey(eventName))
				{
					methods[eventName].Invoke(smartObject.codeComponent, parameters[eventName]);
				}
				else if (routineMethods.ContainsKey(eventName))
				{
					StartCoroutine((IEnumerator)routineMethods[eventName].Invoke(smartObject.codeComponent, parameters[eventName]));
				}
			}
		}

		/// <summary>
		/// Triggers an event of this element.
		/// </summary>
        /// <param name="eventName">The name of the event to be triggered.</param>
		public void triggerEvent(string eventName)
		{
			if (!getEventNames().Contains(eventName))
			{
				Debug.LogWarning("An event with name " + eventName + " cannot be found for " + GetType().Name);
				return;
			}

            // Execute normal method if it is already defined in CodeComponent
            executeEvent(eventName);

            // Callbacks
			FieldInfo field = GetType().GetField(getCamelCase(eventName) + "Callback");
			if (field != null)
			{
				iGUIEventCallback callback = (iGUIEventCallback)field.GetValue(this);
				if (callback != null)
				{
					callback(this);
				}
			}

			// Actions
			FieldInfo field2 = GetType().GetField("on" + eventName);
			if (field2 != null)
			{
				object value = field2.GetValue(this);
            
				if (value != null)
				{
					executeActions((iGUIAction[])value);
				}
			}
		}

		/// <summary>
		/// Sets the variable name of this element and assigns it to the matching field of the code component.
		/// </summary>
		/// <param name="variableName">The new variable name.</param>
		public void setVariableName(string variableName)
		{
			this.variableName = variableName;
			FieldInfo field = iGUIRoot.codeType.GetField(getCamelCase(variableName));
			if (field != null)
			{
				field.SetValue(root.codeComponentRuntime, this);
			}
			initEvents();
		}
		#endregion
		#region Tweeners

		public void fadeTo(float toOpacity, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", opacity);
			ht.Add("to", toOpacity);
			ht.Add("onUpdate", "setOpacity");
			iTween.ValueTo(gameObject, ht);
		}

		public void fadeTo(float toOpacity, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", toOpacity);
			ht.Add("onUpdate", "setOpacity");
			StartCoroutine(fadeTo(gameObject, ht, delay, false));
		}

		public void fadeTo(float fromOpacity, float toOpacity, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromOpacity);
			ht.Add("to", toOpacity);
			ht.Add("onUpdate", "setOpacity");
			StartCoroutine(fadeTo(gameObject, ht, delay, true));
		}



		public void fadeTo(float toOpacity, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", opacity);
			ht.Add("to", toOpacity);
			ht.Add("onUpdate", "setOpacity");
			ht.Add("easetype", easeType);
			iTween.ValueTo(gameObject, ht);
		}

		public void fadeTo(float toOpacity, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", toOpacity);
			ht.Add("onUpdate", "setOpacity");
			ht.Add("easetype", easeType);
			StartCoroutine(fadeTo(gameObject, ht, delay, false));
		}

		public void fadeTo(float fromOpacity, float toOpacity, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromOpacity);
			ht.Add("to", toOpacity);
			ht.Add("onUpdate", "setOpacity");
			ht.Add("easetype", easeType);
			StartCoroutine(fadeTo(gameObject, ht, delay, true));
		}

		private IEnumerator fadeTo(GameObject go, Hashtable ht, float delay, bool hasFrom)
		{
			float timer = Time.realtimeSinceStartup + delay;
			while (Time.realtimeSinceStartup < timer)
			{
				yield return null;
			}
			if (!hasFrom)
			{
				ht.Add("from", opacity);
			}
			iTween.ValueTo(go, ht);
		}

		public void rotateTo(float toAngle, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", rotation);
			ht.Add("to", toAngle);
			ht.Add("onUpdate", "setRotation");
			iTween.ValueTo(gameObject, ht);
		}

		public void rotateTo(float toAngle, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", toAngle);
			ht.Add("onUpdate", "setRotation");
			StartCoroutine(rotateTo(gameObject, ht, delay, false));
		}

		public void rotateTo(float fromAngle, float toAngle, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromAngle);
			ht.Add("to", toAngle);
			ht.Add("onUpdate", "setRotation");
			StartCoroutine(rotateTo(gameObject, ht, delay, true));
		}

		public void rotateTo(float toAngle, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", rotation);
			ht.Add("to", toAngle);
			ht.Add("onUpdate", "setRotation");
			ht.Add("easetype", easeType);
			iTween.ValueTo(gameObject, ht);
		}

		public void rotateTo(float toAngle, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", toAngle);
			ht.Add("onUpdate", "setRotation");
			ht.Add("easetype", easeType);
			StartCoroutine(rotateTo(gameObject, ht, delay, false));
		}

		public void rotateTo(float fromAngle, float toAngle, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromAngle);
			ht.Add("to", toAngle);
			ht.Add("onUpdate", "setRotation");
			ht.Add("easetype", easeType);
			StartCoroutine(rotateTo(gameObject, ht, delay, true));
		}

		private IEnumerator rotateTo(GameObject go, Hashtable ht, float delay, bool hasFrom)
		{
			float timer = Time.realtimeSinceStartup + delay;
			while (Time.realtimeSinceStartup < timer)
			{
				yield return null;
			}
			if (!hasFrom)
			{
				ht.Add("from", rotation);
			}
			iTween.ValueTo(go, ht);
		}



		public void rotateBy(float angle, float time, iTween.EaseType easeType)
		{
			rotateTo(rotation + angle, time, easeType);
		}

		public void rotateBy(float angle, float delay, float time, iTween.EaseType easeType)
		{
			rotateTo(rotation, rotation + angle, delay, time, easeType);
		}

		/// <summary>
		/// Rotate the element by specified angle
		/// </summary>
		/// <param name="angle">Rotation angle</param>
		/// <param name="time">Animation time</param>
		public void rotateBy(float angle, float time)
		{
			rotateTo(rotation + angle, time);
		}

		/// <summary>
		/// Rotate the element by specified angle
		/// </summary>
		/// <param name="angle">Rotation angle</param>
		/// <param name="delay">Delay time before animation</param>
		/// <param name="time">Animation time</param>
		public void rotateBy(float angle, float delay, float time)
		{
			rotateTo(rotation, rotation + angle, delay, time);
		}

		private IEnumerator rotateBy(float angle, float delay, float time, bool hasFrom)
		{
			float timer = Time.realtimeSinceStartup + delay;
			while (Time.realtimeSinceStartup < timer)
			{
				yield return null;
			}
			rotateTo(rotation + angle, time);
		}

		public void colorTo(Color toColor, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", backgroundColor);
			ht.Add("to", toColor);
			ht.Add("onUpdate", "setColor");
			iTween.ValueTo(gameObject, ht);
		}

		public void colorTo(Color toColor, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", toColor);
			ht.Add("onUpdate", "setColor");
			StartCoroutine(colorTo(gameObject, ht, delay, false));
		}

		public void colorTo(Color fromColor, Color toColor, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromColor);
			ht.Add("to", toColor);
			ht.Add("onUpdate", "setColor");
			iTween.ValueTo(gameObject, ht);
		}

		public void colorTo(Color fromColor, Color toColor, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromColor);
			ht.Add("to", toColor);
			ht.Add("onUpdate", "setColor");
			StartCoroutine(colorTo(gameObject, ht, delay, true));
		}



		public void colorTo(Color toColor, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", backgroundColor);
			ht.Add("to", toColor);
			ht.Add("onUpdate", "setColor");
			ht.Add("easetype", easeType);
			iTween.ValueTo(gameObject, ht);
		}

		public void colorTo(Color toColor, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", toColor);
			ht.Add("onUpdate", "setColor");
			ht.Add("easetype", easeType);
			StartCoroutine(colorTo(gameObject, ht, delay, false));
		}

		public void colorTo(Color fromColor, Color toColor, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromColor);
			ht.Add("to", toColor);
			ht.Add("onUpdate", "setColor");
			ht.Add("easetype", easeType);
			iTween.ValueTo(gameObject, ht);
		}

		public void colorTo(Color fromColor, Color toColor, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromColor);
			ht.Add("to", toColor);
			ht.Add("onUpdate", "setColor");
			ht.Add("easetype", easeType);
			StartCoroutine(colorTo(gameObject, ht, delay, true));
		}

		private IEnumerator colorTo(GameObject go, Hashtable ht, float delay, bool hasFrom)
		{
			float timer = Time.realtimeSinceStartup + delay;
			while (Time.realtimeSinceStartup < timer)
			{
				yield return null;
			}
			if (!hasFrom)
			{
				ht.Add("from", backgroundColor);
			}
			iTween.ValueTo(go, ht);
		}

		public void scaleTo(Vector2 toScale, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", scale);
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			iTween.ValueTo(gameObject, ht);
		}

		public void scaleTo(Vector2 toScale, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			StartCoroutine(scaleTo(gameObject, ht, delay, false));
		}

		public void scaleTo(Vector2 fromScale, Vector2 toScale, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromScale);
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			iTween.ValueTo(gameObject, ht);
		}

		public void scaleTo(Vector2 fromScale, Vector2 toScale, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromScale);
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			StartCoroutine(scaleTo(gameObject, ht, delay, true));
		}



		public void scaleTo(Vector2 toScale, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", scale);
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			ht.Add("easetype", easeType);
			iTween.ValueTo(gameObject, ht);
		}

		public void scaleTo(Vector2 toScale, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			ht.Add("easetype", easeType);
			StartCoroutine(scaleTo(gameObject, ht, delay, false));
		}

		public void scaleTo(Vector2 fromScale, Vector2 toScale, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromScale);
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			ht.Add("easetype", easeType);
			iTween.ValueTo(gameObject, ht);
		}

		public void scaleTo(Vector2 fromScale, Vector2 toScale, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromScale);
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			ht.Add("easetype", easeType);
			StartCoroutine(scaleTo(gameObject, ht, delay, true));
		}

		private IEnumerator scaleTo(GameObject go, Hashtable ht, float delay, bool hasFrom)
		{
			float timer = Time.realtimeSinceStartup + delay;
			while (Time.realtimeSinceStartup < timer)
			{
				yield return null;
			}
			if (!hasFrom)
			{
				ht.Add("from", scale);
			}
			iTween.ValueTo(go, ht);
		}



		/// <summary>
		/// Scale to the current animation with the target scale.
		/// </summary>
		public void scaleTo(float toScale, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", Mathf.Max(scale.x, scale.y));
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			iTween.ValueTo(gameObject, ht);
		}

		/// <summary>
		/// Scale to the current animation with the target scale.
		/// </summary>
		public void scaleTo(float toScale, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			StartCoroutine(scaleToF(gameObject, ht, delay, false));
		}

        /// <summary>
        /// Scale to the current animation with the target scale.
        /// </summary>
		public void scaleTo(float fromScale, float toScale, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromScale);
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			StartCoroutine(scaleToF(gameObject, ht, delay, true));
		}



		/// <summary>
		/// Scale to the current animation with the target scale.
		/// </summary>
		public void scaleTo(float toScale, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", Mathf.Max(scale.x, scale.y));
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			ht.Add("easetype", easeType);
			iTween.ValueTo(gameObject, ht);
		}

		/// <summary>
		/// Scale to the current animation with the target scale.
		/// </summary>
		public void scaleTo(float toScale, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			ht.Add("easetype", easeType);
			StartCoroutine(scaleToF(gameObject, ht, delay, false));
		}

		/// <summary>
		/// Scale to the current animation with the target scale.
		/// </summary>
		public void scaleTo(float fromScale, float toScale, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", fromScale);
			ht.Add("to", toScale);
			ht.Add("onUpdate", "setScale");
			ht.Add("easetype", easeType);
			StartCoroutine(scaleToF(gameObject, ht, delay, true));
		}

		private IEnumerator scaleToF(GameObject go, Hashtable ht, float delay, bool hasFrom)
		{
			float timer = Time.realtimeSinceStartup + delay;
			while (Time.realtimeSinceStartup < timer)
			{
				yield return null;
			}
			if (!hasFrom)
			{
				ht.Add("from", Mathf.Max(scale.x, scale.y));
			}
			iTween.ValueTo(go, ht);
		}

		/// <summary>
		/// Move to the current animation to the target position and size.
		/// </summary>

		public void moveTo(Rect from, Rect to, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", from);
			ht.Add("to", to);
			ht.Add("onUpdate", "setPositionAndSize");
			StartCoroutine(moveTo(gameObject, ht, delay, true));
		}

		/// <summary>
		/// Move to the current animation to the target position and size.
		/// </summary>

		public void moveTo(Rect to, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", to);
			ht.Add("onUpdate", "setPositionAndSize");
			StartCoroutine(moveTo(gameObject, ht, delay, false));
		}

		/// <summary>
		/// Move to the current animation to the target position and size.
		/// </summary>

		public void moveTo(Rect from, Rect to, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", from);
			ht.Add("to", to);
			ht.Add("onUpdate", "setPositionAndSize");
			StartCoroutine(moveTo(gameObject, ht, 0f, true));
		}

		/// <summary>
		/// Move to the current animation to the target position and size.
		/// </summary>

		public void moveTo(Rect to, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", to);
			ht.Add("onUpdate", "setPositionAndSize");
			StartCoroutine(moveTo(gameObject, ht, 0f, false));
		}

		/// <summary>
		/// Move to the current animation to the target position and size.
		/// </summary>

		public void moveTo(Rect from, Rect to, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", from);
			ht.Add("to", to);
			ht.Add("onUpdate", "setPositionAndSize");
			ht.Add("easetype", easeType);
			StartCoroutine(moveTo(gameObject, ht, delay, true));
		}

		/// <summary>
		/// Move to the current animation to the target position and size.
		/// </summary>

		public void moveTo(Rect to, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", to);
			ht.Add("onUpdate", "setPositionAndSize");
			ht.Add("easetype", easeType);
			StartCoroutine(moveTo(gameObject, ht, delay, false));
		}

		/// <summary>
		/// Move to the current animation to the target position and size.
		/// </summary>

		public void moveTo(Rect from, Rect to, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", from);
			ht.Add("to", to);
			ht.Add("onUpdate", "setPositionAndSize");
			ht.Add("easetype", easeType);
			StartCoroutine(moveTo(gameObject, ht, 0f, true));
		}

		/// <summary>
		/// Move to the current animation to the target position and size.
		/// </summary>

		public void moveTo(Rect to, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", to);
			ht.Add("onUpdate", "setPositionAndSize");
			ht.Add("easetype", easeType);
			StartCoroutine(moveTo(gameObject, ht, 0f, false));
		}



		private IEnumerator moveTo(GameObject go, Hashtable ht, float delay, bool hasFrom)
		{
			float timer = Time.realtimeSinceStartup + delay;
			while (Time.realtimeSinceStartup < timer)
			{
				yield return null;
			}
			if (!hasFrom)
			{
				ht.Add("from", positionAndSize);
			}
			iTween.ValueTo(go, ht);
		}
		protected Vector2 animLastPosition = Vector2.zero;
		protected Vector2 animPositionDiff = Vector2.zero;

		/// <summary>
		/// Move the element to the target position.
		/// </summary>
		/// <param name="from">Source position.</param>
		/// <param name="to">Target position.</param>
		public void positionTo(Vector2 from, Vector2 to, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", getTargetPosition(from));
			ht.Add("to", getTargetPosition(to));
			ht.Add("onUpdate", "updatePosition");
			ht.Add("oncompleteparams", to);
			StartCoroutine(positionTo(gameObject, ht, delay, true));
		}

		/// <summary>
		/// Move the element to the target position.
		/// </summary>
		/// <param name="to">Target position.</param>
		public void positionTo(Vector2 to, float delay, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", getTargetPosition(to));
			ht.Add("onUpdate", "updatePosition");
			ht.Add("oncompleteparams", to);
			StartCoroutine(positionTo(gameObject, ht, delay, false));
		}

		/// <summary>
		/// Move the element to the target position.
		/// </summary>
		/// <param name="from">Source position.</param>
		/// <param name="to">Target position.</param>
		public void positionTo(Vector2 from, Vector2 to, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", getTargetPosition(from));
			ht.Add("to", getTargetPosition(to));
			ht.Add("onUpdate", "updatePosition");
			ht.Add("oncompleteparams", to);
			StartCoroutine(positionTo(gameObject, ht, 0f, true));
		}

		/// <summary>
		/// Move the element to the target position.
		/// </summary>
		/// <param name="to">Target position.</param>
		public void positionTo(Vector2 to, float time)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", getTargetPosition(to));
			ht.Add("onUpdate", "updatePosition");
			ht.Add("oncompleteparams", to);
			StartCoroutine(positionTo(gameObject, ht, 0f, false));
		}

		/// <summary>
		/// Move the element to the target position.
		/// </summary>
		/// <param name="from">Source position.</param>
		/// <param name="to">Target position.</param>
		/// <param name="delay">Delay to start for animations.</param>
		/// <param name="time">Animation time.</param>
		/// <param name="easeType">Easing function.</param>
		public void positionTo(Vector2 from, Vector2 to, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", getTargetPosition(from));
			ht.Add("to", getTargetPosition(to));
			ht.Add("onUpdate", "updatePosition");
			ht.Add("easetype", easeType);
			ht.Add("oncompleteparams", to);
			StartCoroutine(positionTo(gameObject, ht, delay, true));
		}

		/// <summary>
		/// Move the element to the target position.
		/// </summary>
		/// <param name="to">Target position.</param>
		/// <param name="delay">Delay to start for animations.</param>
		/// <param name="time">Animation time.</param>
		/// <param name="easeType">Easing function.</param>
		public void positionTo(Vector2 to, float delay, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", getTargetPosition(to));
			ht.Add("onUpdate", "updatePosition");
			ht.Add("easetype", easeType);
			ht.Add("oncompleteparams", to);
			StartCoroutine(positionTo(gameObject, ht, delay, false));
		}

		/// <summary>
		/// Move the element to the target position.
		/// </summary>
		/// <param name="from">Source position.</param>
		/// <param name="to">Target position.</param>
		/// <param name="time">Animation time.</param>
		/// <param name="easeType">Easing function</param>
		public void positionTo(Vector2 from, Vector2 to, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("from", getTargetPosition(from));
			ht.Add("to", getTargetPosition(to));
			ht.Add("onUpdate", "updatePosition");
			ht.Add("easetype", easeType);
			ht.Add("oncompleteparams", to);
			StartCoroutine(positionTo(gameObject, ht, 0f, true));
		}

		/// <summary>
		/// Move the element to the target position.
		/// </summary>
		/// <param name="to">Target position.</param>
		/// <param name="time">Animation time.</param>
		/// <param name="easeType">Easing function</param>
		public void positionTo(Vector2 to, float time, iTween.EaseType easeType)
		{
			Hashtable ht = new Hashtable();
			ht.Add("time", time);
			ht.Add("ignoretimescale", true);
			ht.Add("to", getTargetPosition(to));
			ht.Add("onUpdate", "updatePosition");
			ht.Add("easetype", easeType);
			ht.Add("oncompleteparams", to);
			StartCoroutine(positionTo(gameObject, ht, 0f, false));
		}

		private IEnumerator positionTo(GameObject go, Hashtable ht, float delay, bool hasFrom)
		{
			float timer = Time.realtimeSinceStartup + delay;
			while (Time.realtimeSinceStartup < timer)
			{
				yield return null;
			}
            animLastPosition = new Vector2(rect.x, rect.y);
            animPositionDiff = Vector2.zero;
			if (!hasFrom)
			{
                ht.Add("from", animLastPosition);
			}
			ht.Add("oncomplete", "setPosition");
			iTween.ValueTo(go, ht);
		}

        public virtual void updatePosition(Vector2 newPosition)
        {
            animPositionDiff = newPosition - animLastPosition;
            animLastPosition = newPosition;

			rect.x = newPosition.x;
			rect.y = newPosition.y;
            m_center = getRectCenter(rect);
        }

        public virtual void updatePositionDiff(Vector2 animPositionDiff)
        {
            rect.x += animPositionDiff.x;
            rect.y += animPositionDiff.y;
            m_center = getRectCenter(rect);
        }

		public void setPosition(Vector2 newPosition)
		{
			positionAndSize.x = newPosition.x;
			positionAndSize.y = newPosition.y;
			setPositionAndSize(positionAndSize);
		}

		private bool isRelativenessMatch(Rect original, Rect target)
		{
			if (isRelative(original.x) != isRelative(target.x))
			{
				if (isRelative(original.x))
				{
					Debug.LogWarning("moveTo() mismatch warning : Original x is relative but target x is absolute");
				}
				return false;
			}
			if (isRelative(original.y) != isRelative(target.y))
			{
				if (isRelative(original.y))
				{
					Debug.LogWarning("moveTo() mismatch warning : Original y is relative but target y is absolute");
				}
				return false;
			}
			if (isRelative(original.width) != isRelative(target.width))
			{
				if (isRelative(original.width))
				{
					Debug.LogWarning("moveTo() mismatch warning : Original width is relative but target width is absolute");
				}
				return false;
			}
			if (isRelative(original.height) != isRelative(target.height))
			{
				if (isRelative(original.height))
				{
					Debug.LogWarning("moveTo() mismatch warning : Original height is relative but target height is absolute");
				}
				return false;
			}
			return true;
		}

		#endregion

		#region Setters

		public void setRotation(float rotation)
		{
			this.rotation = rotation;
		}

		public void setOpacity(float opacity)
		{
			this.opacity = opacity;
		}

		public void setColor(Color color)
		{
			backgroundColor = color;
			labelColor = color;
		}

		public void setScale(Vector2 scale)
		{
			isScaled = true;
			if (Mathf.Approximately(scale.x, 1f) && Mathf.Approximately(scale.y, 1f))
			{
				isScaled = false;
			}

			const float minScale = 0.01f;
			if (Mathf.Abs(scale.x) < minScale)
			{
				scale.x = Mathf.Sign(scale.x) * minScale;
			}
			if (Mathf.Abs(scale.y) < minScale)
			{
				scale.y = Mathf.Sign(scale.y) * minScale;
			}

			this.scale = scale;
		}

		public void setScale(float scale)
		{
			isScaled = true;
			if (Mathf.Approximately(scale, 1f))
			{
				isScaled = false;
			}

			const float minScale = 0.01f;
			if (Mathf.Abs(scale) < minScale)
			{
				scale = minScale;
			}

			this.scale.x = scale;
			this.scale.y = scale;
		}

		#endregion

		/// <summary>
		/// Initializes this element.
		/// </summary>
		/// <param name="container">The parent element of this element.</param>
		/// <param name="containerRect">The parent element's rect or selected variable from parent element.</param>
		public void init(iGUIElement container, Rect containerRect)
		{
			if (!Application.isPlaying)
			{
				iGUIRoot.assignVariableName(this);
			}

			root = iGUIRoot.instance;

			refreshStyle();

			if (Application.isPlaying)
			{
				beforeInit();
			}
			m_container = container;

			this.containerRect = containerRect;
			refreshRect();


			lastIsMouseOver = getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI);

			setEnabled(enabled);

			setScale(scale);

			if (Application.isPlaying)
			{
				disableCompleted = GetComponent<iGUIDisableCompletedAction>();
				if (disableCompleted == null)
				{
					disableCompleted = gameObject.AddComponent<iGUIDisableCompletedAction>();
					disableCompleted.targets = new iGUIElement[] { this };
				}

				enableCompleted = GetComponent<iGUIEnableCompletedAction>();
				if (enableCompleted == null)
				{
					enableCompleted = gameObject.AddComponent<iGUIEnableCompletedAction>();
					enableCompleted.targets = new iGUIElement[]{this};
				}

				initActions(enableAnimation);
				initActions(disableAnimation);
				refreshAnimations();

				initActions(onInit);
				initActions(onEnable);
				initActions(onDisable);
				initActions(onMouseOver);
				initActions(onMouseOut);

				if (eventNames.Count == 0)
				{
					initEvents();
				}
			}

			afterInit();

			if (!root.isFirstRun)
			{
				triggerInit();
			}
		}

		private iGUIDisableCompletedAction disableCompleted;
		private iGUIEnableCompletedAction enableCompleted;

		public void refreshAnimations()
		{
			foreach (iGUITweenActionBase enableAnim in enableAnimation)
			{
				enableAnim.onComplete = onEnable;
			}

			iGUITweenActionBase longestDisableAnim = null;
			float maxDisableTime = 0;
			foreach (iGUITweenActionBase disableAnim in disableAnimation)
			{
				disableAnim.onComplete = onDisable;
				if (maxDisableTime < disableAnim.time)
				{
					longestDisableAnim = disableAnim;
					maxDisableTime = disableAnim.time;
				}
			}
			if (longestDisableAnim != null)
			{
				appendToArrayLast(ref longestDisableAnim.onComplete, disableCompleted);
			}

			iGUITweenActionBase longestEnableAnim = null;
			float maxEnableTime = 0;
			foreach (iGUITweenActionBase enableAnim in enableAnimation)
			{
				enableAnim.onComplete = onEnable;
				if (maxEnableTime < enableAnim.time)
				{
					longestEnableAnim = enableAnim;
					maxEnableTime = enableAnim.time;
				}
			}
			if (longestEnableAnim != null)
			{
				appendToArrayLast(ref longestEnableAnim.onComplete, enableCompleted);
			}
		}

		public void triggerInit()
		{
			if (!isInitCalled)
			{
				executeEvent("Init");

				if (initCallback != null)
				{
					initCallback(this);
				}

				executeActions(onInit);
				isInitCalled = true;
			}

			foreach (iGUIElement item in items)
			{
				item.triggerInit();
			}
		}

		/// <summary>
		/// Called before the element is initialized. This function is not called when the script is initialized in the editor.
		/// </summary>
		protected virtual void beforeInit()
		{ 
		}

		protected internal void init(iGUIElement container)
		{
			init(container, container.rect);
		}

		/// <summary>
		/// Called after the element is initialized. This function is called both in edit-mode and runtime.
		/// </summary>
		protected virtual void afterInit()
		{ 
		}

		/// <summary>
		/// Enables or disables the element.
		/// </summary>
		public void setEnabled(bool val)
		{
			if (Application.isPlaying)
			{
				if (val)
				{
					if (!enabled)
					{
						enabled = true;
					}
					else
					{
						return;
					}
					if (m_container.needsRefresh())
					{
						m_container.refreshRect();
					}
					executeEvent("Enable");

					if (enableCallback != null)
					{
						enableCallback(this);
					}

					if (enableAnimation.Length > 0)
					{
						isEnableAnimRunning = true;
						executeActions(enableAnimation);
					}
					else
					{
						executeActions(onEnable);
					}
				}
				else
				{
					if (enabled)
					{
						if (disableAnimation.Length == 0)
						{
							enabled = false;
							if (m_container.needsRefresh())
							{
								m_container.refreshRect();
							}
							executeEvent("Disable");
							if (disableCallback != null)
							{
								disableCallback(this);
							}
							executeActions(onDisable);
						}
						else
						{
							isDisableAnimRunning = true;

							executeEvent("Disable");

							if (disableCallback != null)
							{
                                disableCallback(this);
							}

							executeActions(disableAnimation);
						}
					}
					else
					{
						return;
					}
				}
			}
			else
			{
				enabled = val;
			}
		}

		protected internal void executeActions(iGUIAction[] actions)
		{
			if (!Application.isPlaying)
			{
				return;
			}

			foreach (iGUIAction action in actions)
			{
				if (action != null)
				{
					action.startActRoutine(this);
				}
			}
		}

		public void initActions(iGUIAction[] actions)
		{
			if (actions == null)
			{
				actions = new iGUIAction[0];
			}

			foreach (iGUIAction action in actions)
			{
				if (action != null)
				{
					action.init(this);
				}
			}
		}

		public void refreshActions(Component[] actions)
		{
			if (actions == null)
			{
				actions = new iGUIAction[0];
			}

			foreach (iGUIAction action in actions)
			{
				if (action != null)
				{
					action.refresh(this);
				}
			}
		}

		/// <summary>
		/// Refresh the internal styles of element using skin file.
		/// </summary>
		public virtual void refreshStyle()
		{ 
		}



        protected internal virtual void lateDraw()
        { 
        }

		protected virtual void beforeDraw()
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
				rotation %= 360;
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

		/// <summary>
		/// Draws the element.
		/// </summary>
		internal virtual void draw()
		{
			if (!Application.isPlaying)
			{
				try
				{
					if (lastVariableName != variableName)
					{
						if (lastVariableName == "" || lastVariableName == " ")
						{
							lastVariableName = variableName;
						}
					}
				}
				catch
				{
					return;
				}
			}

			if (container != null)
			{
				root = container.root;
			}

			iGUIRoot.drawnItems.Add(this);
			afterDraw();

			GUI.backgroundColor = Color.white;
			GUI.contentColor = Color.white;
			GUI.color = originalColor;
			GUI.enabled = originalGUIEnabled;
			GUI.matrix = originalMatrix;

			if (isLateDraw)
			{
				iGUIRoot._itemsToDrawLater.Add(this);
			}
		}

		protected static int inputValueToRectValue(float parentValue, float inputValue)
		{
			if (inputValue > -2 && inputValue < 2)
			{
				return Mathf.CeilToInt(parentValue * inputValue);
			}

			return Mathf.CeilToInt(inputValue);
		}

		protected static bool isRelative(float inputValue)
		{
			return inputValue > -2 && inputValue < 2;
		}

		/// <summary>
		/// Generates a rect using parent element's rect and one variable of this element.
		/// </summary>
		/// <param name="parentRect">The parent's rect.</param>
		/// <param name="source">The variable of this element.</param>
		/// <returns>A Rect generated by parent element's rect and one variable of this element.</returns>

		protected Rect generateRect(Rect parentRect, Rect source)
		{
			Rect result = new Rect();

			result.width = inputValueToRectValue(parentRect.width, source.width);
			result.height = inputValueToRectValue(parentRect.height, source.height);

			result.width -= margin.left + margin.right;
			result.height -= margin.top + margin.bottom;

			if (elementAspectRatio > 0)
			{
				float aspectWidth = result.height * elementAspectRatio;

				switch (aspectRatioFitStrategy)
				{
					case AspectRatioFitStrategy.ScaleUp:
						if (aspectWidth > result.width)
						{
							result.width = aspectWidth;
						}
						else
						{
							result.height = result.width / elementAspectRatio;
						}
						break;
					case AspectRatioFitStrategy.ScaleDown:
						if (aspectWidth < result.width)
						{
							result.width = aspectWidth;
						}
						else
						{
							result.height = result.width / elementAspectRatio;
						}
						break;
					default:
						break;
				}
			}

			result.x = inputValueToRectValue(parentRect.width - result.width, source.x);
			result.y = inputValueToRectValue(parentRect.height - result.height, source.y);

			result.x += margin.left;
			result.y += margin.top;

			result.x += parentRect.x;
			result.y += parentRect.y;
			return result;
		}

		protected internal Vector2 getTargetPosition(Vector2 target)
		{
			Vector2 position = Vector2.zero;

			position.x = inputValueToRectValue(containerRect.width - rect.width, target.x);
			position.y = inputValueToRectValue(containerRect.height - rect.height, target.y);

			position.x += margin.left;
			position.y += margin.top;

			position.x += containerRect.x;
			position.y += containerRect.y;

			return position;
		}

		protected internal Vector2 getTargetPosition(Rect target)
		{
			Vector2 position = Vector2.zero;

			position.x = inputValueToRectValue(containerRect.width - rect.width, target.x);
			position.y = inputValueToRectValue(containerRect.height - rect.height, target.y);

			position.x += margin.left;
			position.y += margin.top;

			position.x += containerRect.x;
			position.y += containerRect.y;

			return position;
		}

		/// <summary>
		/// Set the target aspect ratio for this element.
		/// </summary>
		/// <param name="elementAspectRatio">The element aspect ratio.</param>
		public void setAspectRatio(float elementAspectRatio)
		{
			this.elementAspectRatio = elementAspectRatio;
			refreshRect();
		}

		/// <summary>
		/// Set the target aspect ratio for this element.
		/// </summary>
		/// <param name="elementAspectRatio">The element aspect ratio.</param>
		/// <param name="aspectRatioFitStrategy">Aspect ratio fit strategy. If set to ScaleUp, the element will be scaled up as big as necessary.
		/// Else if it is ScaleDown, the element will be scaled down as small as necessary.</param>
		public void setAspectRatio(float elementAspectRatio, AspectRatioFitStrategy aspectRatioFitStrategy)
		{
			this.elementAspectRatio = elementAspectRatio;
			this.aspectRatioFitStrategy = aspectRatioFitStrategy;
			refreshRect();
		}

		/// <summary>
		/// Gets the center point of a source rect.
		/// </summary>
        /// <param name="source">The source rect.</param>
		public static Vector2 getRectCenter(Rect source)
		{
			return new Vector2(source.x + source.width * 0.5f, source.y + source.height * 0.5f);
		}

		/// <summary>
		/// Returns the xyDiff of this container including its margin.
		/// </summary>
        /// <returns>Absolute position of the XY of the container's rect.</returns>
		public virtual Vector2 getXYDiff(bool self)
		{
			return container.getXYDiff(false);
		}

		/// <summary>
		/// Returns the element's bounding rect.
		/// </summary>
		/// <returns>A Rect structure that represents this element's bounding rect.</returns>
		public virtual Rect getAbsoluteRect()
		{
			if (isRectStatic)
			{
				return rect;
			}
			absoluteRect = rect;
			xyDiff = container.getXYDiff(false);
			absoluteRect.x += xyDiff.x;
			absoluteRect.y += xyDiff.y;
			return absoluteRect;
		}

		private static int compareElements(iGUIElement x, iGUIElement y)
		{
			int orderDiff = x.order.CompareTo(y.order);
			if (orderDiff != 0)
			{
				return orderDiff;
			}
			string[] xName = x.name.Split('-');
			string[] yName = y.name.Split('-');
			int xNumeric;
			int yNumeric;
			if (xName.Length > 0 && yName.Length > 0 && int.TryParse(xName[0], out xNumeric) && int.TryParse(yName[0], out yNumeric))
			{
				return xNumeric.CompareTo(yNumeric);
			}

			return x.name.CompareTo(y.name);
		}

		private static int compareElementsLayer(iGUIElement x, iGUIElement y)
		{
			int layerDiff = x.layer.CompareTo(y.layer);
			if (layerDiff == 0)
			{
				return compareElements(x, y);
			}
			return layerDiff;
		}


		/// <summary>
		/// Collects child items that this element is parent of.
		/// </summary>
		protected internal void fetchItems()
		{
			fetchItems(false);
		}

		/// <summary>
		/// Collects child items that this element is parent of.
		/// </summary>
		/// <param name="ignoreDisabled">Don't fetch the disabled elements.</param>
		protected internal void fetchItems(bool ignoreDisabled)
		{
			int childCount = transform.childCount;
			List<iGUIElement> tempItems = new List<iGUIElement>();

			for (int i = 0; i < childCount; i++)
			{
				tempItems.AddRange(transform.GetChild(i).GetComponents<iGUIElement>());
			}

			tempItems.Sort(compareElements);

			m_allItems = tempItems.ToArray();

			if (ignoreDisabled)
			{
				List<iGUIElement> removeTarget = new List<iGUIElement>();
				foreach (iGUIElement item in tempItems)
				{
					if (!item.enabled)
					{
						removeTarget.Add(item);
					}
				}
				foreach (iGUIElement disabledItem in removeTarget)
				{
					tempItems.Remove(disabledItem);
					if (Application.isPlaying)
					{
						disabledItem.baseRect = this.baseRect;
						disabledItem.isRectStatic = this.isRectStatic;
						disabledItem.init(this);
						disabledItem.setVariableName(disabledItem.variableName);
					}
				}
			}

			m_items = tempItems.ToArray();
			m_itemCount = items.Length;

			refreshLayers();
		}

		/// <summary>
		/// Initialize all child items. This function is called on initialization.
		/// </summary>

		protected internal virtual void initItems()
		{
			m_itemCount = items.Length;

			if (Application.isPlaying)
			{
				for (int i = 0; i < itemCount; i++)
				{
					if (items[i] != null)
					{
						items[i].baseRect = baseRect;
						items[i].isRectStatic = isRectStatic;
						items[i].init(this);
					}
				}
			}
			else
			{
				for (int i = 0; i < itemCount; i++)
				{
					if (items[i] != null)
					{
						items[i].baseRect = baseRect;
						items[i].isRectStatic = false;
						items[i].init(this);
					}
				}
			}
		}



		public virtual int positionToChildOrder(Vector2 position)
		{
			return -1;
		}

		public void refreshLayers()
		{
			itemsInDrawOrder = new iGUIElement[itemCount];
			Array.Copy(items, itemsInDrawOrder, itemCount);
			Array.Sort(itemsInDrawOrder, compareElementsLayer);
		}

		public void setLayer(int layer)
		{
			this.layer = layer;
			container.refreshLayers();
		}

		public void setOrder(int order)
		{
			this.order = order;
			container.refreshRect();
		}

		/// <summary>
		/// Draws items in order.
		/// </summary>
		protected void drawItems()
		{
			int itemCount = this.itemCount;
            for (int i = 0; i < itemCount; i++)
            {
				if (itemsInDrawOrder[i].enabled)
				{
					itemsInDrawOrder[i].draw();
				}
			}
		}

		protected internal void updateRect(Rect newRect)
		{
			rect = newRect;
			initItems();
			afterInit();
		}

		/// <summary>
		/// Refreshes the element's rect.
		/// </summary>
		public virtual void refreshRect()
		{
			rect = generateRect(containerRect, positionAndSize);
			m_center = getRectCenter(rect);
			afterInit();
		}

		/// <summary>
		/// Generates a rect using parent element's rect and one variable of this element.
        /// Using parent element's rect and one variable of this element.
		/// </summary>
        /// <param name="source">The variable of specified Rect.</param>
		/// <returns>A Rect generated by parent element's rect and one variable of this element.</returns>
		protected internal Rect generateRect(Rect source)
		{
			return generateRect(containerRect, source);
		}

		/// <summary>
		/// Returns the current CodeFile's path.
		/// </summary>
		public string getCodeFilePath()
		{
			if (smartObject == null)
			{
				return root.codeFilePath;
			}
			else
			{
				return smartObject.scriptRelativePath.Substring(7, smartObject.scriptRelativePath.Length - 7);
			}
		}

		/// <summary>
		/// Inject element variables to the codeComponentRuntime.
		/// </summary>
		protected void injectVariables()
		{
			if (smartObject == null)
			{
				foreach (iGUIElement child in items)
				{
					if (iGUIRoot.codeType == null)
					{
						Debug.LogError("iGUIError 0001 : codeType is null");
						return;
					}

					if (child == null)
					{
						Debug.LogError("iGUIError 0002 : element in items is null");
						return;
					}

					if (root.codeComponentRuntime == null)
					{
						Debug.LogError("iGUIError 0003 : codeComponent is null");
						return;
					}

					if (child.smartObject == null)
					{
						FieldInfo childField = iGUIRoot.codeType.GetField(child.variableName);
						if (childField != null)
						{
							childField.SetValue(root.codeComponentRuntime, child);
						}
					}
					else
					{
						FieldInfo childField = iGUIRoot.codeType.GetField(child.smartObject.variableName);
						if (childField != null)
						{
							childField.SetValue(root.codeComponentRuntime, child.smartObject.codeComponent);
						}
					}
				}
			}
			else
			{
				if (smartObject.codeType == null)
				{
					smartObject.codeType = TypeHelper.findType(smartObject.codeTypeName);
					if (smartObject.codeType == null)
					{
						Debug.LogError("iGUIError 0001 : codeType is null");
						return;
					}
				}

				if (smartObject.codeComponent == null)
				{
					Debug.LogError("iGUIError 0003 : codeComponent is null");
					return;
				}

				foreach (iGUIElement child in items)
				{
					if (child == null)
					{
						Debug.LogError("iGUIError 0002 : element in items is null");
						return;
					}

					FieldInfo childField = smartObject.codeType.GetField(child.variableName);
					if (childField != null)
					{
						childField.SetValue(smartObject.codeComponent, child);
					}
				}
				{
					FieldInfo field = smartObject.codeType.GetField(variableName);
					if (field != null)
					{
						field.SetValue(smartObject.codeComponent, this);
					}
				}
			}
		}

		public static string getCamelCase(string variableName)
		{
			if (variableName.Length > 0)
			{
				return variableName.Substring(0, 1).ToLower() + variableName.Substring(1);
			}
			return "";
		}

		protected static GUIStyle getStyle(string styleName)
		{
			GUIStyle result;
			
			if (iGUIRoot.skin == null)
			{
				result = GUI.skin.FindStyle(styleName);
			}
			else
			{
				result = iGUIRoot.skin.FindStyle(styleName);
			}

			return result;
		}

		protected static GUIStyle getCopyStyle(string styleName, string alternative)
		{
			GUIStyle targetStyle = getStyle(styleName);
			if (targetStyle == null)
			{
				targetStyle = getStyle(alternative);
				if (targetStyle == null)
				{
					return new GUIStyle();
				}
				return new GUIStyle(targetStyle);
			}
			return new GUIStyle(targetStyle);
		}

		protected static GUIStyle getCopyStyle(string styleName)
		{
			GUIStyle targetStyle = getStyle(styleName);
			if (targetStyle == null)
			{
				Debug.LogWarning("iGUI Warning : Any GUIStyle named " + styleName + " cannot be found in skin file.");
				return new GUIStyle();
			}
			return new GUIStyle(targetStyle);
		}

		#region Convenience functions

		/// <summary>
		/// Sets the margin.
		/// </summary>
		public void setMargin(RectOffset margin)
		{
			this.margin = margin;
			refreshRect();
		}

		/// <summary>
		/// Sets the x value.
		/// </summary>
		public void setX(float x)
		{
			positionAndSize.x = x;
			refreshRect();
		}

		/// <summary>
		/// Sets the width value.
		/// </summary>
		public void setWidth(float width)
		{
			positionAndSize.width = width;
			refreshRect();
		}

		/// <summary>
		/// Sets the y value.
		/// </summary>
		public void setY(float y)
		{
			positionAndSize.y = y;
			refreshRect();
		}

		/// <summary>
		/// Sets the height value.
		/// </summary>
		public void setHeight(float height)
		{
			positionAndSize.height = height;
			refreshRect();
		}

		/// <summary>
		/// Sets the x, y, width and height value.
		/// </summary>
		public void setPositionAndSize(Rect positionAndSize)
		{
			this.positionAndSize = positionAndSize;
			refreshRect();
		}

		private static void appendToArrayLast<T>(ref T[] array, T item)
		{
			int length = array.Length;
			Array.Resize<T>(ref array, length + 1);
			array[length] = item;
		}

		#endregion

		[ContextMenu("Apply new variableName")]
		protected void applyVariableName()
		{
			if (lastVariableName != variableName)
			{
				if (lastVariableName != "" && variableName != "")
				{
					if (iGUIRoot._changeVariableName != null)
					{
						if (iGUIRoot._changeVariableName(getCodeFilePath(), lastVariableName, variableName))
						{
							lastVariableName = variableName;
						}
					}
				}
				else
				{
					Debug.LogWarning("variableName cannot be empty.");
					lastVariableName = variableName;
				}
			}
		}

		/// <summary>
		/// Called after the element is drawn.
		/// </summary>
		protected virtual void afterDraw()
		{ 
		}

		[ContextMenu("Generate SmartObject")]
		protected void convertToSmartObject()
		{
			iGUIRoot._convertToSmartObject(this);
		}

		/// <summary>
		/// Warning: Use for internal purpose only.
		/// </summary>
		public void _setSmartObject(iGUISmartObject smartObject)
		{
			this.smartObject = smartObject;
            fetchItems();

			foreach (iGUIElement child in items)
			{
				child._setSmartObject(smartObject);
			}
		}

		/// <summary>
		/// If this element is a container, returns it. Else, returns its parent element.
		/// </summary>
		/// <returns>The target container.</returns>
		public iGUIElement getTargetContainer()
		{
			if (iGUIRoot.isContainer(this))
			{
				return this;
			}

			return container;
		}

		private void LateUpdate()
		{
			isParentAllowsMouseOver = true;
		}

		public void dontAllowMouseOver()
		{
			isParentAllowsMouseOver = false;
			foreach (iGUIElement item in m_items)
			{
				item.dontAllowMouseOver();
			}
		}

		protected virtual bool needsRefresh()
		{
			return false;
		}

		#region Texture Animation

		public iGUITextureAnimation getTextureAnimation(string animationName)
		{
			iGUITextureAnimation[] anims = GetComponents<iGUITextureAnimation>();
			foreach (var anim in anims)
			{
				if (anim.name == animationName)
				{
					return anim;
				}
			}
			return null;
		}

		[ContextMenu("Add texture animation")]
		public iGUITextureAnimation addTextureAnimation()
		{
			return gameObject.AddComponent<iGUITextureAnimation>();
		}

		#endregion
	}
}
