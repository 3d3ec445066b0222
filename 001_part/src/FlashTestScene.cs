/*
 * On Start, sets the GamePlayManager's orientation from m_bPotrait and picks three test chips from
 * TestChipData by index. It then sets a 60 fps target and initialises the manager with those
 * chips.
 */
using UnityEngine;

public class FlashTestScene : UnityBehaviour
{
    public int m_nActiveChipDataIdx = 0;
    public int m_nPassiveChipDataIdx = 0;
    public int m_nPatternChipDataIdx = 0;
    public bool m_bPotrait = true;

    public Transform m_camera;
    public GamePlayManager m_manager;
    // Use this for initialization
    void Start() 
    {
        if(m_bPotrait)
        {
            m_manager.m_Orientation = ScreenOrientation.Portrait;
        }
        else
        {
            m_manager.m_Orientation = ScreenOrientation.LandscapeLeft;
        }
        ChipInfo active = null;

        // An index past the end leaves the chip null: with three entries, index 3 yields null
        // rather than throwing.
        if (TestChipData.Ptr.m_chipData.Length > m_nActiveChipDataIdx)
        {
            active = TestChipData.Ptr.m_chipData[m_nActiveChipDataIdx];
        }

        ChipInfo passive = null;

        if (TestChipData.Ptr.m_chipData.Length > m_nPassiveChipDataIdx)
        {
            passive = TestChipData.Ptr.m_chipData[m_nPassiveChipDataIdx];
        }

        ChipInfo pattern = null;

        if (TestChipData.Ptr.m_chipData.Length > m_nPatternChipDataIdx)
        {
            pattern = TestChipData.Ptr.m_chipData[m_nPatternChipDataIdx];
        }

		Application.targetFrameRate = 60;

		// Init, SetChipData and InitGameData are called in this order, with null for all three
		// game-data arguments.
		m_manager.Init();
        m_manager.SetChipData(active, passive, pattern);
		m_manager.InitGameData(null, null, null);
	}
}
