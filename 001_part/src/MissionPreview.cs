using UnityEngine;

/// <summary>
/// The Home screen's summary of the player's current missions.
/// </summary>
public class MissionPreview : UnityBehaviour
{
	public void UpdateMission()
	{
	}
}
