/*
 * Holds per-unit settings edited in the Unity inspector: camera limits, roll and yaw ranges,
 * afterburner object, gun fire platforms, explosion offset, kill rotation bounds and burn time.
 * Each fire platform turns its local offset into a world-space fire position and can draw a random
 * rotation within per-axis bounds. In the editor, a small cube gizmo marks each platform's fire
 * position.
 */
using UnityEngine;

[AddComponentMenu("Units/Unit Constraints")]
public class CoolViewUnitConstraints : MonoBehaviour
{
	#region FirePlatform class

	[System.Serializable]
	public class FirePlatform
	{
		public CoolViewUnitGraphics.FirePlatformType Type;
		public Transform Platform;
		public Vector3 PositionOffset;
		public Vector3 MinRotation;
		public Vector3 MaxRotation;
		public Vector3 Direction;
		public float Force;
		public float LifeTimeS;
		public int MaxAmount;

		public Color GizmoColor = Color.white;

		public Vector3 FirePosition
		{
			// Rotates the local offset by the platform's rotation, then adds its position; offset
			// (0,0,1) on a platform at the origin facing +X gives (1,0,0). Platform must be
			// assigned.
			get { return Platform.rotation * PositionOffset + Platform.position; }
		}

		public Vector3 GetRandomRotation()
		{
			// Each axis is drawn on its own, and the float Range includes both ends.
			return new Vector3(
				Random.Range(MinRotation.x, MaxRotation.x),
				Random.Range(MinRotation.y, MaxRotation.y),
				Random.Range(MinRotation.z, MaxRotation.z));
		}
	}

	#endregion

	public float MinCameraY;
	public float MaxCameraY;
	public float MinCameraDistance;
	public float MaxCameraDistance;
	public Vector3 CameraTargetOffset = Vector3.zero;
	public float MinRoll = -30;
	public float MaxRoll = 30;
	public float MinYaw = -15;
	public float MaxYaw = 15;
	public GameObject Afterburner;
	public FirePlatform[] GunFirePlatforms;
	public Vector3 ExplosionsOffset = Vector3.up;
	public Vector3 KillRotationMin = Vector3.zero;
	public Vector3 KillRotationMax = Vector3.one;
	public float LayerHeight = 1f;
	public bool ShowDamageEffect = true;
	public float BurnTimeS = 5f;

	private void OnDrawGizmos()
	{
		if (GunFirePlatforms != null)
		{
			foreach (FirePlatform ufp in GunFirePlatforms)
			{
				// Unity's bool conversion skips platforms whose transform is unassigned or
				// destroyed.
				if (ufp.Platform)
				{
					Gizmos.color = ufp.GizmoColor;
					// Uses the same formula as FirePosition.
					Gizmos.DrawCube(ufp.Platform.rotation * ufp.PositionOffset + ufp.Platform.position, Vector3.one * 0.02f);
				}
			}
		}
	}
}
