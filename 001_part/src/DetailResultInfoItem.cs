using UnityEngine;

public class DetailResultInfoItem : ResultInfoItemBase
{
	public	FT_Text		m_MaxComboValueText;
	public	FT_Text		m_ExcelentValueText;
	public 	FT_Text		m_GoodValueText;
	public	FT_Text		m_MissValueText;
	
	/// <summary>
	/// Logs an error instead of showing the max combo and judgement counts.
	/// </summary>
	protected override void UpdateResult(PlayMusicData playMusicData)
	{
		Debug.LogError("RecordResultInfoItem - UpdateResult");	
	}
}
