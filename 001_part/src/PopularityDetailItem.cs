/*
 * Lights a row of popularity stars. Star i is active when i <= popularity, so popularity 2 lights
 * stars 0, 1 and 2 and popularity 0 lights one star. An active star's reflection, if it has one,
 * gets offset -8 and size 20; an inactive star's gets offset 0 and size 14.
 */
using UnityEngine ;

/////////////////////////////////////////////////////////////////////////
public class PopularityDetailItem : DetailItemBase
{
	public PackedSprite[] m_aimgPopularityStar = new PackedSprite[5] ;

	//--------------------------------------------------------------------
	public override void OnActiveAnimEnd(_GetMusicInfobyAlbumIDX _MusicInfo)
	{
		base.OnActiveAnimEnd(_MusicInfo) ;

		for(int i = 0; i < m_aimgPopularityStar.Length; i++)
		{
			if(i <= _MusicInfo.popularity)
			{
				EZReflection refl = m_aimgPopularityStar[i].gameObject.GetComponent<EZReflection>() ;
				if(refl != null)
				{
					refl.ReflectionOffset = -8 ;
					refl.ReflectionSize = 20 ;
				}
				m_aimgPopularityStar[i].PlayAnim("Active") ;
			}
			else
			{
				EZReflection refl = m_aimgPopularityStar[i].gameObject.GetComponent<EZReflection>() ;
				if(refl != null)
				{
					refl.ReflectionOffset = 0 ;
					refl.ReflectionSize = 14 ;
				}
				m_aimgPopularityStar[i].PlayAnim("Deactive") ;
			}
		}
	}
}
