/*
 * Result item that shows the max combo and the excellent, good and miss counts from a play record
 * as plain numbers.
 */
using UnityEngine;

public class DetailResultInfoItem : ResultInfoItemBase
{
	public	FT_Text		m_MaxComboValueText;
	public	FT_Text		m_ExcelentValueText;
	public 	FT_Text		m_GoodValueText;
	public	FT_Text		m_MissValueText;
	
	protected override void UpdateResult(PlayMusicData playMusicData)
	{
		m_MaxComboValueText.SetText(playMusicData.max_combo_count.ToString());
		m_ExcelentValueText.SetText(playMusicData.excellent_count.ToString());
		m_GoodValueText.SetText(playMusicData.good_count.ToString());
		m_MissValueText.SetText(playMusicData.miss_count.ToString());
	}
}
