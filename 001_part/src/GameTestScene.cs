using System.Collections.Generic;
using UnityEngine;

public class GameTestScene : UnityBehaviour
{
	public int       m_nActiveChipDataIdx;
	public int       m_nPassiveChipDataIdx;
	public int       m_nPatternChipDataIdx;
	public Transform m_camera;

	public GamePlayManager     m_manager;
	public string              m_strFilePath;
	public string              m_strFileName;
	public List<AudioClip>     m_MP3Data;
	/// <summary>
	/// True sets the manager to Portrait in Start, false sets it to LandscapeLeft.
	/// </summary>
	public bool				   m_bPotrait = true;
	// Use this for initialization
	void Start ()
	{
		if( m_bPotrait == true )
		{
			m_manager.m_Orientation = ScreenOrientation.Portrait;
		}
		else
		{
			m_manager.m_Orientation = ScreenOrientation.LandscapeLeft;
		}
		// Each chip slot gets a newly constructed ChipInfo, handed to SetChipData below.
		ChipInfo active = new ChipInfo();
		ChipInfo passive = new ChipInfo();
		ChipInfo pattern = new ChipInfo();
		Application.targetFrameRate = 60;

		Dictionary<string, AudioClip> data = new Dictionary<string, AudioClip>();
		foreach( var clip in m_MP3Data )
		{
			Debug.Log( " clip.name - " + clip.name );
			// Keys are the clip name plus ".mp3", so clip "intro" becomes "intro.mp3"; Add throws
			// if two clips share a name.
			data.Add( clip.name+".mp3", clip );
		}
		m_manager.Init();
		m_manager.SetChipData(active, passive, pattern);
		// The two strings are joined as they are, so m_strFilePath must end with its own
		// separator.
		m_manager.InitGameData( m_strFilePath + m_strFileName, data );
		m_manager.Play( 140, false );
	}
}
