using UnityEngine;
using System.Text;

/// <summary>
/// Draws the notes of a play and the in-play chip icons. There is no drawing here: each lane is a
/// key control (Key0, Key1, ...) whose text lists the notes coming within sight, as beats to the
/// judgement line ("2.0", a hold as "2.0~4.0", a hold being held as "~1.5"). The speed option
/// narrows the sight: VISIBLE_GRID measures at speed 1, half that at 2, and so on.
/// </summary>
public class NoteRenderer : O2Singleton<NoteRenderer>
{
	public const float VISIBLE_GRID = 2.0f;

	public UIButton	m_ActiveChip;
	public FT_Text	m_ChipIcons;

	private GameObject[]	m_ChipSockets;
	private FT_Text[]		m_Lanes = new FT_Text[0];
	private float			m_fVisibleGrid = VISIBLE_GRID;
	private bool			m_bJudgementAdapter = false;
	private string[]		m_ChipIconNames = { "", "", "" };

	/// <summary>
	/// The chips' effect sockets, in GlobalEnum.CHIP_SOCKET order.
	/// </summary>
	public GameObject[] ChipSockets
	{
		get { return m_ChipSockets; }
	}

	protected override void DoAwake()
	{
		base.DoAwake();
		m_ActiveChip.SetValueChangedDelegate(ChipInGameManager.Instance.OnClickActive);
		string[] names = System.Enum.GetNames(typeof(GlobalEnum.CHIP_SOCKET));
		m_ChipSockets = new GameObject[names.Length];
		for (int i = 0; i < names.Length; ++i)
		{
			m_ChipSockets[i] = new GameObject(names[i]);
			m_ChipSockets[i].transform.parent = transform;
		}
	}

	/// <summary>
	/// Makes one key control a lane, in place of the last play's.
	/// </summary>
	public UIButton[] SetLanes(int nKeyCount, int nSpeed)
	{
		foreach (FT_Text lane in m_Lanes)
		{
			DestroyImmediate(lane.gameObject);
		}
		m_fVisibleGrid = VISIBLE_GRID / Mathf.Max(1, nSpeed);
		m_bJudgementAdapter = false;
		m_Lanes = new FT_Text[nKeyCount];
		UIButton[] keys = new UIButton[nKeyCount];
		for (int i = 0; i < nKeyCount; ++i)
		{
			GameObject key = new GameObject("Key" + i);
			key.transform.parent = transform;
			keys[i] = key.AddComponent<UIButton>();
			m_Lanes[i] = key.AddComponent<FT_Text>();
		}
		return keys;
	}

	protected override void DoUpdate()
	{
		ClearRenderInfo();
	}

	/// <summary>
	/// Draws the lanes again from the notes as they are judged now.
	/// </summary>
	public void ClearRenderInfo()
	{
		NoteManager manager = O2Singleton<NoteManager>.Ptr;
		float fNow = manager.BPM.CurrentGrid;
		for (int n = 0; n < m_Lanes.Length && n < manager.NoteInfo.Length; ++n)
		{
			StringBuilder text = new StringBuilder(m_bJudgementAdapter ? "AUTO" : "");
			PlayInfo[] notes = manager.NoteInfo[n];
			for (int i = manager.FinalNoteIndex[n]; i < notes.Length; ++i)
			{
				float fBeats = (manager.Grid(n, i) - fNow) * O2BPMCaurator.BEATS_PER_MEASURE;
				if (manager.Grid(n, i) - fNow > m_fVisibleGrid)
				{
					break;
				}
				if (notes[i].m_result != eCHECKRESULT.CHECK_NONE)
				{
					continue;
				}
				text.Append(notes[i].m_eType == ENOTETYPE.HOLD_END ? "~" : " ").Append(fBeats.ToString("0.0"));
			}
			m_Lanes[n].SetText(text.ToString().Trim());
		}
	}

	/// <summary>
	/// Visual state while a chip judges the notes in place of the player: the lanes read AUTO.
	/// </summary>
	public void OnJudgementAdapter(bool bOn)
	{
		m_bJudgementAdapter = bOn;
		ClearRenderInfo();
	}

	/// <summary>
	/// Sets the icons of the active, passive and pattern chips; null leaves an icon unchanged.
	/// </summary>
	public void SetChipIcon(string strActive, string strPassive, string strPattern)
	{
		string[] icons = { strActive, strPassive, strPattern };
		for (int i = 0; i < icons.Length; ++i)
		{
			if (icons[i] != null)
			{
				m_ChipIconNames[i] = icons[i];
			}
		}
		m_ChipIcons.SetText(string.Join(" | ", m_ChipIconNames));
	}
}
