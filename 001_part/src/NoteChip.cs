/*
 * Defines two in-game chips. ChipBigPattern only sets GamePlayManager's pattern on Init.
 * ChipExplosion is initialised from ChipInfo properties, then SetTransformOfEffect loads its
 * effect, flash, counter and cooldown prefabs. Each click judges the upcoming unjudged notes
 * within a grid window at once. Over the following Ticks it reports that many results to
 * GamePlayManager, one per BPM-based interval, until the grid window ends. DeActive destroys the
 * four loaded objects.
 */
using UnityEngine;

public class ChipBigPattern : ChipInGameInterface
{
	public ChipBigPattern() { }

	/// <summary>
	/// Base initialisation runs first, then the shared GamePlayManager's pattern is set to
	/// BigPattern.
	/// </summary>
	public override void Init(ChipInfo _Info)
	{
		base.Init(_Info);
		O2Singleton<GamePlayManager>.Ptr.m_pattern = GlobalEnum.CHIP.BigPattern;
	}
}

public class ChipExplosion : ChipInGameInterface
{ 
    /// <summary>
    /// Holds the settings read from ChipInfo and the run state of the current explosion: the
    /// judgement to apply, the grid end, the pending combo count and its interval, and the uses
    /// left.
    /// </summary>
    private struct Property
    {
        public int nCoolDown;
        public eCHECKRESULT explosionResult;
        public int excellectCombo;
        public float comboUpdateTime;
        public float explosionEndGrid;
        public int tunesCount;
        public int remainCount;
    }

	private string m_strPrefab;

	public string CHIP_RESOURCE_EFFECT_L;
	public string CHIP_RESOURCE_EFFECT_R;
	public string CHIP_RESOURCE_FLASH;
	public string CHIP_RESOURCE_NUMBER; 
	public string CHIP_RESOURCE_COOLDOWN;
	public string CHIP_RESOURCE_SOUND;

	private GameObject m_objFlash;
	private EZAnimate m_aniFlash;

	private Effect_Explosion m_EffectScript;
	private GameObject m_objEffect;

	private PackedSprite m_imgNumber;
	private GameObject m_objNumber;

	private ChipInGameCoolDown m_cigCoolDown;
	private GameObject m_objCoolDown;

	private bool m_bUpdate;

    private NoteManager m_noteManager;
    private GamePlayManager m_gamePlayManager;
    private NoteRenderer m_noteRender;
    private float m_currentTime;

    private Property m_Property;

	public ChipExplosion() { }

	/// <summary>
	/// The manager singletons are cached before base.Init. nProperty[0] is the grid span, [1] the
	/// uses left, [2] the judgement to apply and [3] the cooldown value.
	/// </summary>
	public override void Init(ChipInfo _Info)
	{
        m_noteManager = O2Singleton<NoteManager>.Ptr;
        m_gamePlayManager = O2Singleton<GamePlayManager>.Ptr;
        m_noteRender = O2Singleton<NoteRenderer>.Ptr;

		base.Init(_Info);

		// LandscapeLeft uses the L effect prefab; every other orientation uses R.
		if (GlobalData.Instance.CurrentDisplay == ( ScreenOrientation.LandscapeLeft )) {
			m_strPrefab = CHIP_RESOURCE_EFFECT_L;
		} else {
			m_strPrefab = CHIP_RESOURCE_EFFECT_R;
		}

        m_Property.tunesCount = _Info.nProperty[0];
        m_Property.explosionResult = (eCHECKRESULT)_Info.nProperty[2];
        m_Property.nCoolDown = _Info.nProperty[3];
       
        // Only judgements up to CHECK_EXCELLENT are expected; anything higher is logged but still used.
        if ((int)m_Property.explosionResult > (int)eCHECKRESULT.CHECK_EXCELLENT)
        {
            Debug.LogError("[ChipExplosion] Check Explosion Property");
        }

        m_Property.remainCount = _Info.nProperty[1];

        m_bUpdate = false;
		m_fUsedActive = 0;		

		LoadAudioResource(CHIP_RESOURCE_SOUND);
    }

	/// <summary>
	/// Needs Init to have run first, since it uses m_strPrefab, remainCount and nCoolDown. The
	/// effect and flash start hidden until OnClick plays them.
	/// </summary>
	public override void SetTransformOfEffect(GameObject[] _aobjSocket)
	{
		base.SetTransformOfEffect(_aobjSocket);
        Debug.Log("ChipExplosion.SetEffectCenter");

		string Resource = string.Format("{0}/{1}", CHIP_RESOURCE_PATH, m_strPrefab);
		m_objEffect = LoadPrefab(_aobjSocket[ (int)GlobalEnum.CHIP_SOCKET.SOCKET_EDGE_C ], Resource);
		m_EffectScript = m_objEffect.GetComponent<Effect_Explosion>();
		m_EffectScript.Init();

		m_EffectScript.gameObject.SetActiveRecursively( false );

		Resource = string.Format("{0}/{1}", CHIP_RESOURCE_PATH, CHIP_RESOURCE_FLASH);
		m_objFlash = LoadPrefab(_aobjSocket[ (int)GlobalEnum.CHIP_SOCKET.SOCKET_EDGE_C ], Resource);
		m_aniFlash = m_objFlash.GetComponent<EZAnimate>();
		EZTransition trans = m_aniFlash.GetTransition(0);
		trans.AddTransitionEndDelegate(OnEndFlash);

		m_aniFlash.gameObject.active = false;

		Resource = string.Format("{0}/{1}", CHIP_RESOURCE_PATH, CHIP_RESOURCE_NUMBER);
		m_objNumber = LoadPrefab(_aobjSocket[ (int)GlobalEnum.CHIP_SOCKET.SOCKET_COUNT_BACKGROUND_LEFT ], Resource);
		m_imgNumber = m_objNumber.GetComponent<PackedSprite>();
		// The counter sprite plays an animation named after the count, for example "3" when three
		// uses remain.
		m_imgNumber.PlayAnim(m_Property.remainCount.ToString());

		Resource = string.Format("{0}/{1}", CHIP_RESOURCE_PATH, CHIP_RESOURCE_COOLDOWN);
		m_objCoolDown = LoadPrefab(_aobjSocket[ (int)GlobalEnum.CHIP_SOCKET.SOCKET_CHIPICON_OUTLINE_RIGHT_DOWN ], Resource);
		m_cigCoolDown = m_objCoolDown.GetComponent<ChipInGameCoolDown>();
		m_cigCoolDown.Init(m_Info.eID, m_Property.nCoolDown);

	}

	/// <summary>
	/// Turns on the unlimited-result and judgement adapters, which Tick turns off when the window
	/// ends. It writes the explosion judgement onto unjudged notes of every NOTE track up to
	/// explosionEndGrid, advancing the FinalNoteIndex entries past each note it handles.
	/// </summary>
	void Explosion()
	{
        m_gamePlayManager.UnlimitedResultAdapter = true;
        m_noteRender.OnJudgementAdapter(true);

        // 노트변수 초기화
        int[] nFinalIndex = m_noteManager.FinalNoteIndex;
		int nRelativeCount = 0;
        O2Mode Mode = m_noteManager.Mode;
        O2BPMCaurator BPMCaurator = m_noteManager.BPM;

        // 연쇄 업데이트
        m_Property.comboUpdateTime = 0.083333f * 60.0f / BPMCaurator.BPM;
        // The interval is 0.083333 × 60 / BPM; at BPM 120 that is about 0.0417 s, and the first
        // report waits one full interval.
        m_currentTime = m_Property.comboUpdateTime;

        // 연쇄식 끝날시간
        m_Property.explosionEndGrid = BPMCaurator.CurrentGrid + m_Property.tunesCount;

		// The window ends at CurrentGrid + tunesCount; for example, 10.5 + 2 gives 12.5. A note
		// whose nTune + fGrid exceeds that stops its track's scan.
		for (int n = 0; n < nFinalIndex.Length; ++n)
		{
			if (Mode.trackInfo[n].nType != (int)GlobalEnum.TrackType.NOTE)
			{
				continue;
			}

			// Each track's scan resumes from its stored index, so notes handled by earlier
			// explosions are not visited again.
			int nIndex = nFinalIndex[n];

			PlayInfo[][] Notes = m_noteManager.NoteInfo;
            // 노트별로 하나씩 체크한다.
            for (int i = nIndex; i < Notes[n].Length; ++i)
            {
                PlayInfo Note = Notes[n][i];

                // 노트널 체크
                if (Note == null)
                {
                    break;
                }

                O2NoteInfo Node = Mode.trackInfo[Note.m_nChannel].noteInfo[Note.m_nGridIndex];

                if (m_Property.explosionEndGrid < Node.nTune + Node.fGrid)
                {
                    break;
                }
                
                // 체크 검출
                if (Note.m_result != eCHECKRESULT.CHECK_NONE)
                    continue;

                // An unjudged HOLD_END left on its own is stepped over and is not counted.
                if (Note.m_eType == ENOTETYPE.HOLD_END)
                {
                    nFinalIndex[n] = i + 1;
                    continue;
                }

                if (Note.m_eType == ENOTETYPE.SINGLE)
                {
                    Note.m_result = m_Property.explosionResult;
                   
                    // Each single note adds one to the count that Tick later reports.
                    ++nRelativeCount;

            		nFinalIndex[n] = i + 1;
				}
                else if (Note.m_eType == ENOTETYPE.HOLD)
                {
                    // A hold counts once, however many notes it spans.
                    ++nRelativeCount;

                    // Walks i through the hold until its HOLD_END, marking each note. The outer
                    // loop then continues after the HOLD_END.
                    while (true)
                    {
                        Note = Notes[n][i];

                        Note.m_result = m_Property.explosionResult;

                        if (Note.m_eType == ENOTETYPE.HOLD_END)
                        {
                            nFinalIndex[n] = i + 1;
                            break;
                        }

                        ++i;
                    }
                }
            }
        }

        m_noteRender.ClearRenderInfo();

        // Tick reports one result per interval until this count reaches zero.
        m_Property.excellectCombo = nRelativeCount;
	}

    /// <summary>
    /// Nothing happens unless the BPM clock is playing. Each click uses one charge, starts the
    /// cooldown, plays the flash and effect, and runs Explosion.
    /// </summary>
    public override void OnClick( IUIObject _Obj)
	{
		base.OnClick(_Obj);

        // < ChipBase > 에서 < Play > 가 아닌 경우 리턴한다.
        if ( ! m_noteManager.BPM.Play)
        {
            return;
        }

		m_bUpdate = true;

		PlayOnClickedSound();
        
        --m_Property.remainCount;

        // When the last charge is used, the control is disabled, the count is clamped to 0 and the
        // icon becomes "<ChipActiveSelected>_Disable"; no cooldown is started then.
        if (m_Property.remainCount <= 0)
        {
            _Obj.controlIsEnabled = false;
            m_Property.remainCount = 0;
            string strFinalName = string.Format("{0}_{1}", GlobalData.Instance.ChipActiveSelected.ToString(), "Disable");
            O2Singleton<NoteRenderer>.Ptr.SetChipIcon(strFinalName, null, null);
        }
        else
        {
            m_cigCoolDown.Active(_Obj);
        }

        m_imgNumber.PlayAnim(m_Property.remainCount.ToString());

		// The used amount grows by the grid span on every click.
		m_fUsedActive += m_Property.tunesCount;

		m_aniFlash.PlayAnim("Play");
		m_EffectScript.AniStart();
        
		Explosion();
	}
	
	#region UnityContributes

	/// <summary>
	/// The cooldown ticks on every call; everything else runs only after a click has set m_bUpdate.
	/// </summary>
	public override void Tick()
	{
		m_cigCoolDown.Tick();

		if ( ! m_bUpdate)
		{
			return;
		}
	
		m_EffectScript.Tick();		

        // 종료 로직
        if (m_noteManager.BPM.CurrentGrid > m_Property.explosionEndGrid)
        {
            // Once the grid passes explosionEndGrid, both adapters are turned off and updating
            // stops, even if some combo reports are still pending.
            m_noteRender.OnJudgementAdapter(false);
            m_bUpdate = false;
            m_gamePlayManager.UnlimitedResultAdapter = false;
            return;
        }

		if ( m_Property.excellectCombo <= 0)
		{
			return;
		}

        // The timer counts down by smoothDeltaTime. The frame after it drops below zero reports
        // one result with track index -1 and reloads the interval.
        if (m_currentTime < 0.0f)
        {
            m_gamePlayManager.NoteResulte(-1, m_Property.explosionResult, false, false, false);
			m_currentTime = m_Property.comboUpdateTime;
			
			--m_Property.excellectCombo;
        }
        else
        {
            m_currentTime -= Time.smoothDeltaTime;
        }
	}

	#endregion // UnityContributes

	/// <summary>
	/// Destroys the four objects loaded in SetTransformOfEffect after the base deactivation.
	/// </summary>
	public override void DeActive()
	{
		base.DeActive();
		Debug.Log("DestroyImmediate( m_objCoolDown );");

		GameObject.DestroyImmediate( m_objFlash );
		GameObject.DestroyImmediate( m_objEffect );
		GameObject.DestroyImmediate( m_objNumber );
		GameObject.DestroyImmediate( m_objCoolDown );
	}

	#region Event_Handler

	void OnEndFlash( EZTransition transition)
	{
		// Hides the flash once its first transition ends, so it shows again only on the next
		// click.
		m_aniFlash.gameObject.active = false;
	}

	#endregion
}
