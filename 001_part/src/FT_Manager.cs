using UnityEngine;

/// <summary>
/// The maker's text manager. Language is the language of the texts, Korean on a Korean device and
/// English elsewhere.
/// </summary>
public static class FT_Manager
{
	public static MNS.LocalizeType Language = ( Application.systemLanguage == SystemLanguage.Korean ) ? MNS.LocalizeType.KO : MNS.LocalizeType.EN;
}
