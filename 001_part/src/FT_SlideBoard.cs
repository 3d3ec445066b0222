using UnityEngine;

/// <summary>
/// Rolling-number effect on an FT_Text (the coin counter): Active lets it run, Deactive stops it.
/// </summary>
public class FT_SlideBoard : UnityBehaviour
{
	public void Active()
	{
	}

	public void Deactive()
	{
	}
}
