// Stand-in for the engine's Transform (UnityEngine): position, rotation and scale of a GameObject
// and its place in the parent/child hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();
		private Vector3 m_LocalPosition = Vector3.zero;
		private Quaternion m_LocalRotation = Quaternion.identity;
		private Vector3 m_LocalScale = Vector3.one;

		internal Transform()
		{
		}

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (value == m_Parent)
				{
					return;
				}
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				bool was = gameObject.activeInHierarchy;
				if (m_Parent != null)
				{
					m_Parent.m_Children.Remove(this);
				}
				m_Parent = value;
				if (value != null)
				{
					value.m_Children.Add(this);
				}
				position = pos;
				rotation = rot;
				Vector3 parentScale = value != null ? value.lossyScale : Vector3.one;
				m_LocalScale = new Vector3(scale.x / parentScale.x, scale.y / parentScale.y, scale.z / parentScale.z);
				Engine.ActivationChanged(gameObject, was);
			}
		}

		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
		public int childCount { get { return m_Children.Count; } }

		public int GetChildCount()
		{
			return m_Children.Count;
		}

		public Transform GetChild(int index)
		{
			return m_Children[index];
		}

		public Transform Find(string name)
		{
			string[] path = name.Split(new char[] { '/' }, 2);
			foreach (Transform child in m_Children)
			{
				if (child.name == path[0])
				{
					Transform found = path.Length == 1 ? child : child.Find(path[1]);
					if (found != null)
					{
						return found;
					}
				}
			}
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			return m_Children.ToArray().GetEnumerator();
		}

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalRotation.eulerAngles; }
			set { m_LocalRotation = Quaternion.Euler(value); }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
				return m_Parent == null ? local : m_Parent.localToWorldMatrix * local;
			}
		}

		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 position)
		{
			return localToWorldMatrix.MultiplyPoint3x4(position);
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			return worldToLocalMatrix.MultiplyPoint3x4(position);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position, Vector3.up);
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 forward = worldPosition - position;
			if (forward.sqrMagnitude > 1E-10f)
			{
				rotation = Quaternion.LookRotation(forward, worldUp);
			}
		}
	}
}
