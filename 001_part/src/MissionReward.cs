using UnityEngine;

/// <summary>
/// Mission reward panel of the play scene.
/// </summary>
public class MissionReward : UnityBehaviour
{
}
