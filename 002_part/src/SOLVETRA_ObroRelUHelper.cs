/*
 * A singleton that sends music-player commands as '|'-joined request strings on its own command
 * key. The commands load, play, stop, pause, resume, set volume, seek and clear music, plus one
 * file-encrypt command. Most command names are upper-case. GetMusicPlayTime is the only call that
 * reads a value back, through RequestFloat.
 */
using UnityEngine;

//SOLVETRA_ObroRelU_Helper
public class SOLVETRA_ObroRelUHelper : SOLVETRA_NativeBase
{
// Singleton

	public SOLVETRA_ObroRelUHelper ()
	{
	}
	private static SOLVETRA_ObroRelUHelper _Instance = null;
	public static SOLVETRA_ObroRelUHelper Instance {
		get {
			if (_Instance == null)
				_Instance = new SOLVETRA_ObroRelUHelper ();
			return _Instance;
		}
	}

//====================================
// Calling native functions on Android
//	: JAVA -> Unity
//====================================

	//곡 재생 길이 가져오기(초)
	private float _GetMusicTime (string musicName)
	{
		return 0;
	}

	//==========================================================================

	#region implemented abstract members of SOLVETRA_NativeBase
	protected override string GetCommandKey ()
	{
		return "PBNO2JamUCommand";
	}

	protected override string GetResultKey ()
	{
		return "PBNO2JamUResult";
	}

	protected override bool IsValid ()
	{
		return true;
	}
	#endregion

	//===========================================================================



	//===========================================================================
	//Unity -> JAVA
	//===========================================================================

	//곡 로드
	public void LoadMusic (string packPath, string password, string[] musicNames)
	{
		string musics = string.Empty;
		foreach (string music in musicNames)
		{
			// Every name, including the last, gets a trailing '|', and the count field comes
			// before the names. For example, packPath 'p', password 'pw' and names {'a','b'} give
			// 'LOADMUSIC|p|pw|2|a|b|'.
			musics += music + DELIMITER;
		}

		Request (MakeRequest ("LOADMUSIC", packPath, password, musicNames.Length, musics));
	}

	//로드 중지
	public void LoadCancel ()
	{
		// With no arguments, MakeRequest returns just the command name.
		Request (MakeRequest ("LOADCANCEL"));
	}

	//곡 재생
	public void PlayMusic (string musicName, float fVolume)
	{
		// Example: ('song', 0.8f) sends 'PLAYMUSIC|song|0.8', with the float written in the
		// current culture's format.
		Request (MakeRequest ("PLAYMUSIC", musicName, fVolume));
	}

	//곡 종료
	public void StopMusic (string musicName)
	{
		Request (MakeRequest ("STOPMUSIC", musicName));
	}

	public void StopMusicAll ()
	{
		Request (MakeRequest ("STOPMUSICALL"));
	}

	//곡 일시 중지
	public void PauseMusic (string musicName)
	{
		Request (MakeRequest ("PAUSEMUSIC", musicName));
	}

	public void PauseMusicAll ()
	{
		Request (MakeRequest ("PAUSEMUSICALL"));
	}

	//곡 다시 재생
	public void ResumeMusic (string musicName)
	{
		Request (MakeRequest ("RESUMEMUSIC", musicName));
	}

	public void ResumeMusicAll ()
	{
		Request (MakeRequest ("RESUMEMUSICALL"));
	}

	//곡 재생된 시간 가져오기
	public float GetMusicPlayTime (string musicName)
	{
		// On Android the value comes straight back from Java. On iOS it is whatever float
		// PlayerPrefs holds under the result key at that moment, and on other platforms it is 0.
		return RequestFloat (MakeRequest ("GETMUSICTIME", musicName));
	}

	//메모리 정리(모든 곡 삭제)
	public void ClearMusic ()
	{
		Request (MakeRequest ("CLEARMUSIC"));
	}

	//볼륨 조절
	public void SetVolume (string musicName, float fVolume)
	{
		Request (MakeRequest ("SETVOLUME", musicName, fVolume));
	}

	//재생 위치 조절
	public void SetMusicTime (string musicName, float fTime)
	{
		// Example: SetMusicTime('song', 12.5f) sends 'SETMUSICTIME|song|12.5'.
		Request (MakeRequest ("SETMUSICTIME", musicName, fTime));
	}

	//패턴 암호화
	public void FileEncrypt (string filePath) 
	{
		Request (MakeRequest ("FileEncrypt", filePath));
	}
}
