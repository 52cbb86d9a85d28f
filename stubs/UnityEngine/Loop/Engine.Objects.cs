// Stand-in for the engine's object lifecycle (UnityEngine): messages called by name, activation,
// destruction at the end of the frame, cloning (Instantiate), coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		internal sealed class InvokeEntry
		{
			public MonoBehaviour behaviour;
			public string methodName;
			public float time;
			public float repeatRate;
		}

		internal static List<GameObject> gameObjects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<InvokeEntry> invokes = new List<InvokeEntry>();
		private static List<Object> pendingDestroy = new List<Object>();
		private static List<KeyValuePair<float, Object>> timedDestroy = new List<KeyValuePair<float, Object>>();
		private static Dictionary<string, MethodInfo> messageCache = new Dictionary<string, MethodInfo>();

		private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		#region Messages

		internal static MethodInfo FindMessage(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo method;
			if (!messageCache.TryGetValue(key, out method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				{
					method = t.GetMethod(name, Declared, null, Type.EmptyTypes, null);
				}
				messageCache[key] = method;
			}
			return method;
		}

		internal static object Call(object target, MethodInfo method, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
			return null;
		}

		internal static object Send(Component c, string message)
		{
			MethodInfo method = c is MonoBehaviour ? FindMessage(c.GetType(), message) : null;
			return method == null ? null : Call(c, method, null);
		}

		internal static bool SendToObject(GameObject go, string methodName, object value)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_Destroyed)
				{
					continue;
				}
				MethodInfo best = null;
				for (Type t = c.GetType(); best == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(Declared))
					{
						ParameterInfo[] p = m.GetParameters();
						if (m.Name != methodName || p.Length > 1)
						{
							continue;
						}
						if (p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value)))
						{
							best = m;
							break;
						}
						if (p.Length == 0 && best == null)
						{
							best = m;
						}
					}
				}
				if (best != null)
				{
					Call(c, best, best.GetParameters().Length == 1 ? new object[] { value } : null);
					received = true;
				}
			}
			return received;
		}

		#endregion

		#region Activation

		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.m_Awoken)
			{
				return;
			}
			b.m_Awoken = true;
			Send(b, "Awake");
			if (b.m_Enabled && !b.m_Destroyed && b.gameObject.activeInHierarchy)
			{
				Send(b, "OnEnable");
			}
		}

		internal static void ActivationChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (was != now)
			{
				SetTreeActive(go, now);
			}
		}

		private static void SetTreeActive(GameObject go, bool now)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null || b.m_Destroyed)
				{
					continue;
				}
				if (now)
				{
					if (!b.m_Awoken)
					{
						Wake(b);
					}
					else if (b.m_Enabled)
					{
						Send(b, "OnEnable");
					}
				}
				else
				{
					if (b.m_Awoken && b.m_Enabled)
					{
						Send(b, "OnDisable");
					}
					StopCoroutines(b as MonoBehaviour);
				}
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
			{
				if (child.gameObject.m_ActiveSelf)
				{
					SetTreeActive(child.gameObject, now);
				}
			}
		}

		#endregion

		#region Destruction

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (obj == null)
			{
				return;
			}
			if (t > 0f)
			{
				timedDestroy.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
			}
			else if (!pendingDestroy.Contains(obj))
			{
				pendingDestroy.Add(obj);
			}
		}

		private static void DestroyPending()
		{
			foreach (KeyValuePair<float, Object> entry in timedDestroy.ToArray())
			{
				if (entry.Key <= Time.time)
				{
					timedDestroy.Remove(entry);
					pendingDestroy.Add(entry.Value);
				}
			}
			Object[] pending = pendingDestroy.ToArray();
			pendingDestroy.Clear();
			foreach (Object obj in pending)
			{
				DestroyNow(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			if (obj is GameObject)
			{
				DestroyGameObject((GameObject)obj);
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not allowed.");
			}
			else if (obj is Component)
			{
				DestroyComponent((Component)obj);
			}
			else
			{
				obj.m_Destroyed = true;
			}
		}

		private static void DestroyGameObject(GameObject go)
		{
			foreach (Transform child in go.transform.m_Children.ToArray())
			{
				DestroyGameObject(child.gameObject);
			}
			for (int i = go.m_Components.Count - 1; i > 0; i--)
			{
				DestroyComponent(go.m_Components[i]);
			}
			Transform parent = go.transform.m_Parent;
			if (parent != null)
			{
				parent.m_Children.Remove(go.transform);
			}
			go.transform.m_Destroyed = true;
			gameObjects.Remove(go);
			go.m_Destroyed = true;
		}

		private static void DestroyComponent(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.m_Awoken && !b.m_Destroyed)
			{
				if (b.m_Enabled && b.gameObject.activeInHierarchy)
				{
					Send(b, "OnDisable");
				}
				Send(b, "OnDestroy");
			}
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				StopCoroutines(mb);
				invokes.RemoveAll(i => i.behaviour == mb);
				behaviours.Remove(mb);
			}
			c.gameObject.m_Components.Remove(c);
			c.m_Destroyed = true;
		}

		#endregion

		#region Instantiate

		internal static Object Clone(Object original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			if (original is GameObject || original is Component)
			{
				GameObject source = original as GameObject ?? ((Component)original).gameObject;
				GameObject copy = CopyTree(source, null, map);
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					if (pair.Key is Component && !(pair.Key is Transform))
					{
						CopyFields(pair.Key, pair.Value, map);
					}
				}
				copy.name = source.name + "(Clone)";
				if (copy.activeInHierarchy)
				{
					SetTreeActive(copy, true);
				}
				return map[original];
			}
			Object asset = (Object)Activator.CreateInstance(original.GetType(), true);
			CopyFields(original, asset, map);
			asset.name = original.name + "(Clone)";
			return asset;
		}

		private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.m_ActiveSelf = source.m_ActiveSelf;
			go.layer = source.layer;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.m_Parent = parent;
			if (parent != null)
			{
				parent.m_Children.Add(go.transform);
			}
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = go;
				go.m_Components.Add(n);
				if (n is Behaviour)
				{
					((Behaviour)n).m_Enabled = ((Behaviour)c).m_Enabled;
				}
				if (n is MonoBehaviour && !go.m_IsAsset)
				{
					behaviours.Add((MonoBehaviour)n);
				}
				map[c] = n;
			}
			foreach (Transform child in source.transform.m_Children)
			{
				CopyTree(child.gameObject, go.transform, map);
			}
			return go;
		}

		private static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized || !IsSerializableType(f.FieldType))
			{
				return false;
			}
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false) || f.DeclaringType.Assembly == typeof(Object).Assembly;
		}

		private static bool IsSerializableType(Type t)
		{
			if (t.IsArray)
			{
				return IsSerializableType(t.GetElementType());
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				return IsSerializableType(t.GetGenericArguments()[0]);
			}
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsClass && t.IsSerializable && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t));
		}

		private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (IsSerialized(f))
					{
						f.SetValue(target, CloneValue(f.GetValue(source), map, 0));
					}
				}
			}
		}

		internal static object CloneData(object value)
		{
			return CloneValue(value, new Dictionary<Object, Object>(), 0);
		}

		private static object CloneValue(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value == null || value is string || value.GetType().IsValueType || depth > 10)
			{
				return value;
			}
			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			if (value is Array)
			{
				Array source = (Array)value;
				Array copy = Array.CreateInstance(source.GetType().GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					copy.SetValue(CloneValue(source.GetValue(i), map, depth + 1), i);
				}
				return copy;
			}
			if (value is IList)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
				{
					copy.Add(CloneValue(item, map, depth + 1));
				}
				return copy;
			}
			object clone = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(value.GetType());
			for (Type t = value.GetType(); t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (!f.IsStatic)
					{
						f.SetValue(clone, IsSerialized(f) ? CloneValue(f.GetValue(value), map, depth + 1) : f.GetValue(value));
					}
				}
			}
			return clone;
		}

		#endregion

		#region Coroutines and Invoke

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.routine = routine;
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, object value)
		{
			MethodInfo method = null;
			for (Type t = owner.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				method = Array.Find(t.GetMethods(Declared), m => m.Name == methodName && m.GetParameters().Length == (value == null ? 0 : 1));
			}
			IEnumerator routine = method == null ? null : Call(owner, method, value == null ? null : new object[] { value }) as IEnumerator;
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.routine = routine;
			co.methodName = methodName;
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines)
			{
				if (co.owner == owner)
				{
					co.done = true;
				}
			}
		}

		private static void Step(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				more = false;
			}
			if (!more)
			{
				co.done = true;
				return;
			}
			object current = co.routine.Current;
			co.frame = Time.frameCount;
			co.resumeTime = current is WaitForSeconds ? Time.time + ((WaitForSeconds)current).m_Seconds : 0f;
			co.endOfFrame = current is WaitForEndOfFrame;
			co.waitingOn = current is Coroutine ? (Coroutine)current : (current is IEnumerator ? StartCoroutine(co.owner, (IEnumerator)current) : null);
			co.waitingOnOperation = current as AsyncOperation;
		}

		private static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.done && (co.owner == null || !co.owner.gameObject.activeInHierarchy))
				{
					co.done = true;
				}
				if (co.done || co.endOfFrame != endOfFrame)
				{
					continue;
				}
				bool ready = co.waitingOn != null ? co.waitingOn.done : (endOfFrame || (co.frame < Time.frameCount && Time.time >= co.resumeTime));
				ready &= co.waitingOnOperation == null || co.waitingOnOperation.isDone;
				if (ready)
				{
					Step(co);
				}
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void AddInvoke(MonoBehaviour behaviour, string methodName, float time, float repeatRate)
		{
			InvokeEntry entry = new InvokeEntry();
			entry.behaviour = behaviour;
			entry.methodName = methodName;
			entry.time = Time.time + time;
			entry.repeatRate = repeatRate;
			invokes.Add(entry);
		}

		private static void RunInvokes()
		{
			foreach (InvokeEntry entry in invokes.ToArray())
			{
				if (entry.time > Time.time || !invokes.Contains(entry))
				{
					continue;
				}
				if (entry.repeatRate > 0f)
				{
					entry.time += entry.repeatRate;
				}
				else
				{
					invokes.Remove(entry);
				}
				MethodInfo method = FindMessage(entry.behaviour.GetType(), entry.methodName);
				if (method != null)
				{
					Call(entry.behaviour, method, null);
				}
			}
		}

		#endregion
	}
}
