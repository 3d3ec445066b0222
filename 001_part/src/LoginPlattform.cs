/// <summary>
/// None is zero, so an unset platform is distinct from every real login path.
/// </summary>
public enum LoginPlattform : short
{
	None		= 0,
	Editor		= 1,
	Mobile		= 2,
	Facebook	= 3,		// FB로 로그인
}
