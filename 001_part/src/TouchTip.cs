using UnityEngine;

/// <summary>
/// The tip bubble of the option screens. Init readies it, hidden, when the screen opens; Close
/// hides a tip that is showing.
/// </summary>
public class TouchTip : O2Singleton<TouchTip>
{
	public static TouchTip Instance
	{
		get { return Ptr; }
	}

	public void Init()
	{
		gameObject.SetActiveRecursively( false );
	}

	public void Close()
	{
		gameObject.SetActiveRecursively( false );
	}
}
