using UnityEngine;

/// <summary>
/// Scene object of the chip test scene holding the chips it can pick from.
/// </summary>
public class TestChipData : O2Singleton<TestChipData>
{
	public ChipInfo[] m_chipData = new ChipInfo[0];
}
