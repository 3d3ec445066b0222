using UnityEngine;

/// <summary>
/// Optimize preset popup of the Play scene.
/// </summary>
public class GUI_OptimizePresetPopup : UnityBehaviour
{
	public void Init()
	{
	}

	public void Rotate(int nAngle)
	{
		transform.localEulerAngles = new Vector3(0, 0, nAngle);
	}
}
