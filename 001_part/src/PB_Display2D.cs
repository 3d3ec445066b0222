
/// <summary>
/// The framework's 2D display system. DisplayInit is true once it has set up the view itself, in
/// which case scene cameras step aside (CameraSetup).
/// </summary>
public static class PB_Display2D
{
	public static bool DisplayInit = false;
}
