// Stand-in for the engine's Object (UnityEngine): base of everything the engine owns. A destroyed
// object compares equal to null, as in the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags
	{
		None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13
	}

	public class Object
	{
		private string m_Name = "";
		internal bool m_Destroyed;

		public HideFlags hideFlags;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyNow(obj);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (go != null)
			{
				go.transform.root.gameObject.m_DontDestroy = true;
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindSceneObjectsOfType(Type type)
		{
			return FindObjectsOfType(type);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> result = new List<Object>();
			foreach (GameObject go in Engine.gameObjects.ToArray())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					result.Add(go);
				}
				foreach (Component c in go.m_Components)
				{
					if (type.IsInstanceOfType(c))
					{
						result.Add(c);
					}
				}
			}
			// As in the engine, an array of the type asked for, so that "as T[]" takes it.
			Object[] found = (Object[])Array.CreateInstance(type, result.Count);
			result.CopyTo(found);
			return found;
		}

		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Engine.Clone(original);
			Transform t = clone is GameObject ? ((GameObject)clone).transform : (clone is Component ? ((Component)clone).transform : null);
			if (t != null)
			{
				t.position = position;
				t.rotation = rotation;
			}
			return clone;
		}

		private static bool IsNull(Object o)
		{
			return (object)o == null || o.m_Destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = IsNull(x), yNull = IsNull(y);
			if (xNull || yNull)
			{
				return xNull && yNull;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		public override bool Equals(object other)
		{
			return other is Object ? this == (Object)other : other == null && m_Destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}
}
