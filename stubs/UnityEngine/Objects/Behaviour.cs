// Stand-in for the engine's Behaviour (UnityEngine): a component that can be enabled and disabled;
// OnEnable/OnDisable run when that changes on an active object.

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;
		internal bool m_Awoken;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
				{
					return;
				}
				m_Enabled = value;
				if (m_Awoken && gameObject.activeInHierarchy)
				{
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}
}
