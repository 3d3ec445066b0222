using System.Collections.Generic;

/// <summary>
/// One chip as the game hands it to the in-play chips: its id and its integer properties, whose
/// meaning depends on the chip (ChipExplosion: beats covered, uses, forced judgement, cooldown).
/// </summary>
[System.Serializable]
public class ChipInfo
{
	public GlobalEnum.CHIP	eID;
	public List<int>		nProperty = new List<int>();
}
