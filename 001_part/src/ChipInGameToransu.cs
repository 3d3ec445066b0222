/*
 * Keeps one chip's property values and later checks a chip's current values against them, zeroing
 * any that differ. In must run first with the same CHIP key, or Out does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChipInGameToransu
{
    private static ChipInGameToransu _instance;

    public Dictionary<GlobalEnum.CHIP, ChipInfo> m_dctChipInfo = new Dictionary<GlobalEnum.CHIP, ChipInfo>();

    public ChipInGameToransu()
    {
    }

    public static ChipInGameToransu Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ChipInGameToransu();
            }
            return _instance;
        }
    }

    public void In(GlobalEnum.CHIP _eID, ChipInfo _infChip)
    {
        // Clearing first means only the latest chip's snapshot is held.
        m_dctChipInfo.Clear();
        ChipInfo _Info = new ChipInfo();
        foreach (int _p in _infChip.nProperty)
        {
            // Only bits above the low eight are kept, so 0x1234 is stored as 0x12 and a later
            // 0x12FF still matches.
            _Info.nProperty.Add(_p >> 8);
        }
        m_dctChipInfo.Add(_eID, _Info);
    }

    public void Out(GlobalEnum.CHIP _eID, ChipInfo _infChip)
    {
        ChipInfo _Info;
        if (m_dctChipInfo.ContainsKey(_eID))
        {
            _Info = m_dctChipInfo[_eID];
        }
        else
        {
            return;
        }
        Debug.Log("Toransu - : " + _eID.ToString() );
        int _Max = _infChip.nProperty.Count;
        // The loop follows the current list's count, so the snapshot must hold at least that many
        // entries.
        for (int i = 0; i < _Max; i++)
        {
            if (_Info.nProperty[i] != (_infChip.nProperty[i]>>8))
            {
                Debug.Log("Toransu Error");
                _infChip.nProperty[i] = 0;
            }
            else
            {
                Debug.Log("Property : " + i + " : " + _infChip.nProperty[i] );
            }
        }
    }
}
