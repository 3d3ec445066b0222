using UnityEngine;
using MNS;

/// <summary>
/// The start screen. The start button logs in as a guest; the id and password fields (typed on the
/// device keyboard) and the login button log in formally. Either way it connects to the login
/// server and sends the login there; Network then moves on to the game server, and once that is
/// connected Home opens. A login the server refuses comes back through GUI_Main.OnServerDisconnected:
/// the membership codes as EVENT_NET_SERVER_DISCONNECTED, alerted here, the others alerted by
/// GUI_Main itself.
/// </summary>
public class GUI_Title : GUIBehaviour
{
	public UIButton			m_StartButton;
	public TextFieldControl	m_IdField;
	public TextFieldControl	m_PasswordField;
	public UIButton			m_LoginButton;

	public override int GetGUIType()
	{
		return (int)GlobalEnum.GUIType.Title;
	}

	protected override void DoAwake()
	{
		m_StartButton.SetValueChangedDelegate( OnStartClicked );
		m_LoginButton.SetValueChangedDelegate( OnLoginClicked );
	}

	protected override void DoOnEnable()
	{
		PBX_Event.AddListener( "EVENT_NET_SERVER_DISCONNECTED", OnServerDisconnected );
	}

	protected override void DoOnDisable()
	{
		PBX_Event.RemoveListener( "EVENT_NET_SERVER_DISCONNECTED", OnServerDisconnected );
	}

	/// <summary>
	/// The background stays off on the Title, whichever way the player came back to it.
	/// </summary>
	protected override void PreActivation()
	{
		O2Singleton<MaterialManager>.Ptr.LoadMainType( GlobalEnum.MainMaterialType.Title );
		GUI_Main.Instance.m_BackgroundScript.SetBackgroundActive( false );
		GUI_Main.Instance.BlockInput( false );

		m_IdField.Init( null, OnIdInput );
		m_IdField.SetText( GlobalData.Instance.UserName );
		m_PasswordField.Init( null, OnPasswordInput );
		m_PasswordField.SetText( GlobalData.Instance.Password );

		base.PreActivation();
	}

	protected override void PreDeactivation()
	{
		MNS.Singleton<NetworkHandler>.Instance.OnServerConnectedHandler = null;

		base.PreDeactivation();
	}

	void OnIdInput( string text )
	{
		GlobalData.Instance.UserName = text;
	}

	void OnPasswordInput( string text )
	{
		GlobalData.Instance.Password = text;
	}

	void OnStartClicked( IUIObject obj )
	{
		GlobalData.Instance.TryFormal = false;
		GlobalData.Instance.CurrentLoginType = GlobalEnum.LoginType.GuestLogin;
		Connect();
	}

	void OnLoginClicked( IUIObject obj )
	{
		GlobalData.Instance.TryFormal = true;
		GlobalData.Instance.CurrentLoginType = GlobalEnum.LoginType.FormalLogin;
		Connect();
	}

	void Connect()
	{
		GUI_Main.Instance.BlockInput( true, true );
		MNS.Singleton<NetworkHandler>.Instance.OnServerConnectedHandler = OnServerConnected;
		if( !Network.Instance.ConnectTo( ServerType.LOGIN ) )
			GUI_Main.Instance.BlockInput( false );
	}

	void OnServerConnected( ServerType server )
	{
		if( server == ServerType.LOGIN )
		{
			if( _ObroRelU_Application.Instance.identifier == ApplicationIdentifier.com_cyrotix_o2jamu )
				Network.Instance.iOSLogin();
			else
				Network.Instance.Login();
		}
		else if( server == ServerType.GAME )
		{
			TimeData.Instance.Init( MNS.Singleton<NetworkData>.Instance.ServerTime );
			GlobalData.Instance.WasLogin = true;
			GUI_Main.Instance.BlockInput( false );
			GUI_Main.Instance.m_BackgroundScript.SetBackgroundActive( true );
			GUI_Main.Instance.ActiveGUI( GlobalEnum.GUIType.Home, true );
		}
	}

	/// <summary>
	/// Only the membership codes come with the code and the message (server, code, message); for
	/// the others GUI_Main shows the alert, and the wait just ends.
	/// </summary>
	void OnServerDisconnected( params object[] args )
	{
		GUI_Main.Instance.BlockInput( false );
		if( args.Length < 3 )
			return;

		AlertData alertData = new AlertData( GlobalData.GetString( StringDataEnum.UITEXT.ALERT ),
											 GlobalData.GetString( StringDataEnum.AlertMsg.MISMATCH_LOGIN_INFO ),
											 GlobalData.GetString( StringDataEnum.UITEXT.OK ) );
		string message = (string)args[ 2 ];
		alertData.Text2 = string.IsNullOrEmpty( message ) ? ( (DisconnectErrorCode)(int)args[ 1 ] ).ToString() : message;
		GUI_Main.Instance.Popup( PopupControl.Kind.Alert, Vector3.zero, null, alertData );
	}
}
