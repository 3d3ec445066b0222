namespace MNS
{
	/// <summary>
	/// The language the texts are shown in.
	/// </summary>
	public enum LocalizeType
	{
		EN,
		KO,
	}
}
