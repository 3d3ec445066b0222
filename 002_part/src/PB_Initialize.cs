/// <summary>
/// The framework's start and end of the application's services. UnInitialize runs once the run loop has ended.
/// </summary>
public class PB_Initialize {

	static PB_Initialize _Instance = null;
	public static PB_Initialize Instance {
		get {
			if( _Instance == null ) _Instance = new PB_Initialize();
			return _Instance;
		}
	}

	public void UnInitialize()
	{
		PBX_LOG.LogDebug( "- Uninitialize" );
	}
}
