/*
 * Plain data record for a mission. It holds a reward value and type, byte requirements for guitar,
 * keyboard, drum and mike, and an event flag with a runtime. It also holds image names, and
 * descriptions and destination URLs in plain and _kr forms.
 */
using System.Security.Cryptography ;
using UnityEngine ;

/////////////////////////////////////////////////////////////////////////
public class PL_ResetMissionInfo
{
	public int				reward_value ;
	public eMissionType		reward_type ;
	public byte				need_guitar ;
	public byte				need_keyboard ;
	public byte				need_drum ;
	public byte				need_mike ;
	public bool				is_event ;
	public string			guitar_image ;
	public string			keyboard_image ;
	public string			drum_image ;
	public string			mike_image ;
	public string			reward_image ;
	public int				event_runtime ;
	public string			reward_description ;
	public string			reward_description_kr ;
	public string			dest_url ;					//LA 클리어 보상타로 링크
	public string			dest_url_kr ;					//KR 클리어 보상타로 링크
}
