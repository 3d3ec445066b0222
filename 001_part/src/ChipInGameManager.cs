using UnityEngine;

/// <summary>
/// Keeps the chips of a play and what they were used for, as sent with the play result. SetChips
/// makes the in-play part of each chip given (ChipExplosion for Explosion and Explosion_X2,
/// ChipBigPattern; the other chips have none), Tick runs them each frame, the active chip's button
/// reaches OnClickActive, and DeActive takes their used times at the end.
/// </summary>
public class ChipInGameManager
{
	private static ChipInGameManager _instance;

	private int m_nTotalUsedResultAdapter = 0;
	private int m_nUsedActive = 0;
	private int m_nUsedPassive = 0;

	private float m_fResultAdapterGrid = 0.0f;
	private ChipInGameInterface[] m_Chips = new ChipInGameInterface[3];

	public static ChipInGameManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ChipInGameManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The measures played while a chip judged in place of the player.
	/// </summary>
	public int TotalUsedResultAdapter
	{
		get { return m_nTotalUsedResultAdapter; }
	}

	public int UsedActive
	{
		get { return m_nUsedActive; }
	}

	public int UsedPassive
	{
		get { return m_nUsedPassive; }
	}

	public bool HasActive
	{
		get { return m_Chips[0] != null; }
	}

	/// <summary>
	/// Lets go of the last play's chips, then makes these (any may be null) with their effects under
	/// the sockets.
	/// </summary>
	public void SetChips(ChipInfo active, ChipInfo passive, ChipInfo pattern, GameObject[] aobjSocket)
	{
		DeActive();
		m_nTotalUsedResultAdapter = 0;
		m_nUsedActive = 0;
		m_nUsedPassive = 0;
		m_fResultAdapterGrid = 0.0f;

		ChipInfo[] infos = { active, passive, pattern };
		for (int i = 0; i < infos.Length; ++i)
		{
			m_Chips[i] = Create(infos[i]);
			if (m_Chips[i] != null)
			{
				m_Chips[i].Init(infos[i]);
				m_Chips[i].SetTransformOfEffect(aobjSocket);
			}
		}
	}

	static ChipInGameInterface Create(ChipInfo info)
	{
		if (info == null)
		{
			return null;
		}
		switch (info.eID)
		{
			case GlobalEnum.CHIP.Explosion:
			case GlobalEnum.CHIP.Explosion_X2:
				// The effect prefabs are NotePrefabs/ChipExplosion_<part>, the sound _Audio/ChipExplosion_SOUND.
				ChipExplosion explosion = new ChipExplosion();
				explosion.CHIP_RESOURCE_EFFECT_L = "ChipExplosion_EFFECT_L";
				explosion.CHIP_RESOURCE_EFFECT_R = "ChipExplosion_EFFECT_R";
				explosion.CHIP_RESOURCE_FLASH = "ChipExplosion_FLASH";
				explosion.CHIP_RESOURCE_NUMBER = "ChipExplosion_NUMBER";
				explosion.CHIP_RESOURCE_COOLDOWN = "ChipExplosion_COOLDOWN";
				explosion.CHIP_RESOURCE_SOUND = "ChipExplosion_SOUND";
				return explosion;
			case GlobalEnum.CHIP.BigPattern:
				return new ChipBigPattern();
		}
		return null;
	}

	/// <summary>
	/// Once a frame while the song clock runs; fAdapterGrid is the measures just played while a chip
	/// judged in place of the player.
	/// </summary>
	public void Tick(float fAdapterGrid)
	{
		m_fResultAdapterGrid += fAdapterGrid;
		m_nTotalUsedResultAdapter = (int)m_fResultAdapterGrid;
		foreach (ChipInGameInterface chip in m_Chips)
		{
			if (chip != null)
			{
				chip.Tick();
			}
		}
	}

	public void OnClickActive(IUIObject obj)
	{
		if (m_Chips[0] != null)
		{
			m_Chips[0].OnClick(obj);
		}
	}

	/// <summary>
	/// Ends the chips of the play, keeping what they were used for.
	/// </summary>
	public void DeActive()
	{
		if (m_Chips[0] != null)
		{
			m_nUsedActive = m_Chips[0].UsedTime;
		}
		if (m_Chips[1] != null)
		{
			m_nUsedPassive = m_Chips[1].UsedTime;
		}
		for (int i = 0; i < m_Chips.Length; ++i)
		{
			if (m_Chips[i] != null)
			{
				m_Chips[i].DeActive();
				m_Chips[i] = null;
			}
		}
	}
}
