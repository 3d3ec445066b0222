using UnityEngine;

/// <summary>
/// Base of the in-play chips (Chip + the GlobalEnum.CHIP name): keeps the chip's info, loads its
/// effect prefabs under the sockets it is given and its click sound, and is ticked by the chip
/// manager every frame while the song plays.
/// </summary>
public class ChipInGameInterface
{
	private static readonly string AUDIO_RESOURCE_PATH = "_Audio";

	protected static readonly string CHIP_RESOURCE_PATH = GUI_GamePlay.PREFABS_RESOURCE_PATH;

	protected ChipInfo	m_Info;
	protected float		m_fUsedActive = 0;

	private AudioClip	m_ClickedSound;

	/// <summary>
	/// What the chip was used for in this play (ChipExplosion: the measures it covered), as the
	/// result sends it.
	/// </summary>
	public int UsedTime
	{
		get { return (int)m_fUsedActive; }
	}

	public virtual void Init(ChipInfo _Info)
	{
		m_Info = _Info;
	}

	public virtual void SetTransformOfEffect(GameObject[] _aobjSocket)
	{
	}

	public virtual void OnClick(IUIObject _Obj)
	{
	}

	public virtual void Tick()
	{
	}

	public virtual void DeActive()
	{
		m_ClickedSound = null;
	}

	/// <summary>
	/// Instantiates the prefab at the Resources path under the parent, at the parent's position.
	/// </summary>
	protected GameObject LoadPrefab(GameObject _objParent, string _strPath)
	{
		GameObject prefab = Resources.Load(_strPath) as GameObject;
		GameObject instance = (GameObject)GameObject.Instantiate(prefab);
		instance.transform.parent = _objParent.transform;
		instance.transform.localPosition = Vector3.zero;

		return instance;
	}

	protected void LoadAudioResource(string _strName)
	{
		m_ClickedSound = Resources.Load(AUDIO_RESOURCE_PATH + "/" + _strName) as AudioClip;
	}

	protected void PlayOnClickedSound()
	{
		PB_Audio.PlayOneShotSound(m_ClickedSound);
	}
}
