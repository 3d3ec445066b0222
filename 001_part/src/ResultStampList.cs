using UnityEngine;

/// <summary>
/// Stamp list panel of the result screen, hidden when the screen wakes.
/// </summary>
public class ResultStampList : UnityBehaviour
{
}
