/// <summary>
/// When BytesImage loads its image: in Awake, in Start, or only when Load is called.
/// </summary>
public enum LoadingType {
	Awake,
	Start,
	Manual,
}
