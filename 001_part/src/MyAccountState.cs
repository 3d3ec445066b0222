/*
 * Shows the player's grade, best ladder grade, next grade icon and progress toward the next level,
 * reading every value from NetworkData each time UpdateData runs.
 */
using UnityEngine;

public class MyAccountState : ContentsPanelBase
{
	#region Ref
	public SimpleSprite m_imgGrade;
	public FT_Text m_txtGrade;
	public SimpleSprite m_imgNextGrade;
	public SimpleSprite m_imgLadderRecord;
	public FT_Text m_txtLadderRecord;
	public PackedSprite m_imgProgressBar;
	public FT_Text m_txtPercent;
	#endregion
	#region Init

	public void Init()
	{	
		mDefPosition = this.transform.position;
	}
	
	public void UpdateData()
	{
		GUI_Base.LevelLoad( NetworkData.Instance.UserLevel, m_imgGrade );
		GUI_Base.LevelLoad( NetworkData.Instance.MaxLadderLevel, m_imgLadderRecord );

		m_txtGrade.SetText(NetworkData.Instance.UserLevelName);
		m_txtLadderRecord.SetText(NetworkData.Instance.MaxLadderLevelName);	
				
		GUI_Base.LevelLoad(NetworkData.Instance.UserLevel + 1, m_imgNextGrade );
		// Both values are measured from the current level's threshold, so the bar covers only the
		// current level.
		UpdateProgressBar(	NetworkData.Instance.User_exp - NetworkData.Instance.current_level_need_exp,
			NetworkData.Instance.User_next_level_exp - NetworkData.Instance.current_level_need_exp
				);
	}
		
	/// <summary>
	/// Fills the bar with the share of this level's experience already earned, clamped to 0..1. For
	/// example, exp 150 with thresholds 100 and 200 gives 50 of 100, so 0.5 and a half bar. A span
	/// of zero shows MAX with a full bar.
	/// </summary>
	private void UpdateProgressBar( long _lNum, long _lMax )
	{
		float fPercent;

		// 달성 할 수 없을경우(Max일 경우)
		if(_lMax !=0)
		{
			fPercent = (float)_lNum/(float)_lMax;
			fPercent = fPercent < 0.0f ? 0.0f : fPercent;
			fPercent = fPercent > 1.0f ? 1.0f : fPercent;
			
			m_txtPercent.SetText(string.Format("{0}%", PBX_Text.ConvertNumberTo3DigitComma(fPercent * 100.0f)));
		}
		else
		{
			fPercent = 1.0f;
			m_txtPercent.SetText("MAX");
		}
		Debug.Log("fPercent - : " + fPercent);	
		m_imgProgressBar.TruncateRight(fPercent);
	}
	#endregion
}
