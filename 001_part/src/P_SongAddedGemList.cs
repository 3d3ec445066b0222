/*
 * Per-song record giving the grade and the gem and experience added for music_idx.
 */
using System.Security.Cryptography ;
using UnityEngine ;

/////////////////////////////////////////////////////////////////////////
public class P_SongAddedGemList
{
	public int    music_idx ;
	public byte   grade ;
	public int    added_gem ;
	public int    added_exp ;
}
