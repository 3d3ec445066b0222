/// <summary>
/// Pattern modes are numbered from 0: None, Mirror, Random, SuperRandom.
/// </summary>
public enum PATTERN
{
	None = 0,
	Mirror,
	Random,
	SuperRandom,
}
