namespace MNS
{
	/// <summary>
	/// The language the texts are shown in. Korean is another name of KO.
	/// </summary>
	public enum LocalizeType
	{
		EN,
		KO,

		Korean = KO,
	}
}
