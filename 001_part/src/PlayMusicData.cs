/*
 * Holds one song's play results: counters, flags, a scoreboard, the song info and timing values.
 * It is reusable through Reset.
 */
using UnityEngine ;

/////////////////////////////////////////////////////////////////////////
public class PlayMusicData
{
	public ScoreBoard	m_nScoreBoard		= new ScoreBoard() ;
	public int			score				= 0 ;
	public int			total_note			= 0 ;
	public int			max_combo_count		= 0 ;
	public int			excellent_count		= 0 ;
	public int			good_count			= 0 ;
	public int			miss_count			= 0 ;
	public bool			is_played			= false ;
	public bool			is_gameover			= false ;
	public _GetMusicInfobyAlbumIDX	mMusicInfo ;

	public long			musicTime ;
	public long			elapsedTime ;

	public int			raisedResume_Count	= 0 ;

	//--------------------------------------------------------------------
	public void Reset()
	{
		// Reset zeroes the counters and flags and clears the scoreboard. It leaves mMusicInfo,
		// musicTime, elapsedTime and raisedResume_Count unchanged.
		score = 0 ;
		total_note = 0 ;
		max_combo_count = 0 ;
		excellent_count = 0 ;
		good_count = 0 ;
		miss_count = 0 ;
		is_played = false ;
		is_gameover = false ;

		m_nScoreBoard.Clear() ;
	}
}
