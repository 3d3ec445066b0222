using UnityEngine;

/// <summary>
/// Draws the notes of a play and the in-play chip icons.
/// </summary>
public class NoteRenderer : O2Singleton<NoteRenderer>
{
	/// <summary>
	/// Drops the cached visible notes, so that notes judged outside the renderer disappear.
	/// </summary>
	public void ClearRenderInfo()
	{
	}

	/// <summary>
	/// Visual state while a chip judges the notes in place of the player.
	/// </summary>
	public void OnJudgementAdapter(bool bOn)
	{
	}

	/// <summary>
	/// Sets the icons of the active, passive and pattern chips; null leaves an icon unchanged.
	/// </summary>
	public void SetChipIcon(string strActive, string strPassive, string strPattern)
	{
	}
}
