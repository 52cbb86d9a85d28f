/*
 * Links group graphics to a DetectedGroup both ways: setting Group clears the old group's Graphics
 * back-reference and points the new group's Graphics at this object.
 */
using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;

public class DetectedGroupGraphics : BaseGroupGraphics
{

	#region Private variables

	private DetectedGroup _Group = null;

	#endregion

	#region Properties

	public DetectedGroup Group
	{
		get
		{
			return _Group;
		}
		set
		{
			if (_Group != value)
			{
				if (_Group != null)
				{
					_Group.Graphics = null;
				}

				_Group = value;
				base.Group = value;

				if (_Group != null)
				{
					_Group.Graphics = this;
				}
			}
		}
	}

	#endregion

}
