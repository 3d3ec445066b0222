/*
 * Owns the client's login and game sessions and turns their replies into NetworkData values and
 * NetworkHandler events. Constructing the singleton runs InitNetwork, which picks a host from the
 * app identifier, reads ClientConfig, builds both sessions and registers one handler per server
 * packet type. The usual path is ConnectTo(LOGIN), then Login or iOSLogin, then
 * L2C_LoginAckHandler, which closes the login session and opens the game session with the address
 * and key it received. Once connected, OnGameServerConnected wires store purchase callbacks; each
 * one sends a request and registers a one-shot listener that updates balances and settles the
 * pending payment.
 */
using UnityEngine;
using System.Net.Sockets;
using System.ComponentModel;
using PlatformBridgeNameSpace;

/// <summary>
/// Singleton whose constructor does all setup. m_LoginServer and m_GameServer stay null if
/// InitNetwork stops at a missing ClientConfig, and every member that reads them without a null
/// check then throws NullReferenceException.
/// </summary>
public class Network : MNS.Singleton<Network>
{
    public Network()
    {
        InitNetwork();
    }

    /// <summary>
    /// Each member carries its host or download base in a DescriptionAttribute, which SelectServer
    /// reads by reflection using the member's own name. A member added without the attribute makes
    /// SelectServer throw for it. The four download entries carry the same string.
    /// </summary>
    private enum eConnectServerList
    {
        [Description("test.game.example")]
        TEST_OPEN_URL,

        [Description("192.168.0.240")]
        TEST_OPEN_LOCAL,

        [Description("192.168.0.26")]
        TEST_DEV_A,

        [Description("192.168.0.75")]
        TEST_DEV_B,
		
		[Description("global.game.example")]
        RELEASE_SERVER_1_5_iOS,
		
        [Description("play.game.example")]
        RELEASE_SERVER_1_5_Google,
		
        [Description("tstore.game.example")]
        RELEASE_SERVER_1_5_TStore,
		
        [Description("olleh.game.example")]
        RELEASE_SERVER_1_5_Olleh,
		
        [Description("pantech.game.example")]
        RELEASE_SERVER_1_5_Pantech,

        [Description("samsung.game.example")]
        RELEASE_SERVER_1_5_SamsungApps,

        [Description("http://download.example/OBROREL_U/")]
        IMAGE_DOWNLOAD_SERVER,

        [Description("http://download.example/OBROREL_U/")]
        DATA_DOWNLOAD_SERVER,
		
		[Description("http://download.example/OBROREL_U/")]
        DEV_IMAGE_DOWNLOAD_SERVER,
		
		[Description("http://download.example/OBROREL_U/")]
        DEV_DATA_DOWNLOAD_SERVER,
    };

    /// <summary>
    /// These instance fields start from SELECTED_SERVER, which is already set because static
    /// initializers run before any instance exists. SetConnectServer then overwrites all three with
    /// the host chosen for the app identifier.
    /// </summary>
    private string REAL_SERVER_HOST = SELECTED_SERVER;
    private string DEV_SERVER_HOST = SELECTED_SERVER;
    private string TEST_SERVER_HOST = SELECTED_SERVER;



    /// <summary>
    /// Default host: the Description of RELEASE_SERVER_1_5_Google. SetConnectServer falls back to
    /// it for LGUPlus and for any identifier without its own case.
    /// </summary>
    static string SELECTED_SERVER = SelectServer(eConnectServerList.RELEASE_SERVER_1_5_Google);


    /// <summary>
    /// Sent as game_version in both login packets and passed to the LoginServer constructor.
    /// SetGameVersion can replace it but ignores null or empty input.
    /// </summary>
    public static string GAME_VERSION = "1.5.9.92";


    /// <summary>
    /// Left writable because InitNetwork replaces both with the download URL from ClientConfig when
    /// the config provides one. The DEV_ pair below is readonly and always keeps its enum value.
    /// </summary>
    public static string IMAGE_DOWNLOAD_URL = SelectServer(eConnectServerList.IMAGE_DOWNLOAD_SERVER);
    public static string DATA_DOWNLOAD_URL = SelectServer(eConnectServerList.DATA_DOWNLOAD_SERVER);
	
	public static readonly string DEV_IMAGE_DOWNLOAD_URL = SelectServer(eConnectServerList.DEV_IMAGE_DOWNLOAD_SERVER);
    public static readonly string DEV_DATA_DOWNLOAD_URL = SelectServer(eConnectServerList.DEV_DATA_DOWNLOAD_SERVER);

    /// <summary>
    /// Finds the enum field whose name is server.ToString() and returns the text of its first
    /// DescriptionAttribute. For example, RELEASE_SERVER_1_5_TStore resolves its own field and
    /// returns that field's Description. A member without the attribute yields an empty array, and
    /// attributes[0] then throws IndexOutOfRangeException.
    /// </summary>
    private static string SelectServer(eConnectServerList server)
    {
        DescriptionAttribute[] attributes = (DescriptionAttribute[])server.GetType().GetField(server.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
        return attributes[0].Description;
    }

    // 1) login server framework
    private LoginServer m_LoginServer;
    public LoginServer LoginServer { get { return m_LoginServer; } }

    // 1) game server framework
    private GameServer m_GameServer;
    public GameServer GameServer { get { return m_GameServer; } }

    /// <summary>
    /// Reads only the game session, so an open login session on its own still reports false.
    /// </summary>
    public bool is_Connected() 
    {
        return m_GameServer.Connected;
    }

    /// <summary>
    /// IsDevVersion picks DEV_SERVER_HOST, otherwise REAL_SERVER_HOST. Both fields are written only
    /// by SetConnectServer, which gives them the same value, so either branch returns the host
    /// chosen from the app identifier. ConnectTo(LOGIN) connects to this value.
    /// </summary>
    public string CONNECT_HOST
    {
        get
        {
            if (GlobalData.Instance.IsDevVersion)
                return DEV_SERVER_HOST;

            return REAL_SERVER_HOST;
        }
    }

    /// <summary>
    /// FindAccount and PasswordFind reset these flags to false after sending; nothing in this class
    /// sets them to true.
    /// </summary>
    public bool findAccount = false;
    public bool findPassword = false;
    
#region delegate Network Event

    /// <summary>
    /// Callback the login session runs with the result of a connect attempt. Device reachability is
    /// checked first, so with no network every outcome becomes error -103, even when bConnected is
    /// true. With a network, a failed connect becomes -102 when the session flags a ping timeout,
    /// and 113 with the maintenance text otherwise.
    /// </summary>
    private void OnLoginServerConnected(bool bConnected)
    {


		if (isNetwork())
		{
	        if(!bConnected)
	        {
				if(m_LoginServer.CheckPingTimeout)
				{
					MNS.Singleton<NetworkHandler>.Instance.ServerDisconnected(MNS.ServerType.LOGIN, -102, "Check your network state");
				}
				else
				{
					MNS.Singleton<NetworkHandler>.Instance.ServerDisconnected(MNS.ServerType.LOGIN, 113, GlobalData.GetString(StringDataEnum.Network.MAINTENANCE));
				}
	        }
	        else
	        {
	            MNS.Singleton<NetworkHandler>.Instance.ServerConnected(MNS.ServerType.LOGIN);
	        }
		}
		else
		{
		    MNS.Singleton<NetworkHandler>.Instance.ServerDisconnected(MNS.ServerType.LOGIN, -103, "Please check \nyour network connection.");
		}
    }
    

    /// <summary>
    /// DisconnectTo, ConnectTo(GAME) and L2C_LoginAckHandler pass 0 to Disconnect. Only nonzero
    /// codes are reported to NetworkHandler as a login disconnect.
    /// </summary>
    private void OnLoginServerDisconnected(MNS.Session session, int error_code, string error_string)
    {
		if(error_code != 0)
        	MNS.Singleton<NetworkHandler>.Instance.ServerDisconnected(MNS.ServerType.LOGIN, error_code, error_string);
    }

	/// <summary>
	/// Returns true for any reachability other than NotReachable, so carrier data and local network
	/// both count. It says nothing about whether a server can actually be reached.
	/// </summary>
	public bool isNetwork()
	{
		if( iPhoneSettings.internetReachability == iPhoneNetworkReachability.NotReachable)
		{
			return false;
		}
		else
		{
			return true;
		}
	}

    /// <summary>
    /// Runs after each game-session connect attempt. On success it reports the connection,
    /// registers the refreshed-info listener and assigns the purchase callback that matches the
    /// current app identifier. A failed attempt is reported as game error -10 with the disconnected
    /// text.
    /// </summary>
    private void OnGameServerConnected(bool bConnected)
    {
        if (bConnected)
        {

            MNS.Singleton<NetworkHandler>.Instance.ServerConnected(MNS.ServerType.GAME);

            // Added on every successful connect and removed either in
            // GameServerDisconnectedProcess or in the catch of OnGameServerDisconnected. This
            // keeps one registration per connection as long as each connect is followed by a
            // disconnect callback.
            MNS.Singleton<NetworkHandler>.Instance.Add_G2C_Handler<G2C_GetRefreshedMyInfoAck>(OnG2C_GetRefreshedMyInfoAck);

			// At most one branch of this chain runs, because identifier holds a single value. The
			// branch that compares the cast value with 0 catches whichever enum member has the
			// value 0.
			if( _ObroRelU_Application.Instance.identifier == ApplicationIdentifier.Tstore )
			{
                SOLVETRA_IAP.OnIAPPaymentTstoreReceiptEvent = OnIAPPaymentTstoreEvent;
			}
			else if( _ObroRelU_Application.Instance.identifier == ApplicationIdentifier.GooglePlay )
			{
                SOLVETRA_IAP.OnIAPPaymentReceiptEventWithGooglePlay = OnIAPPaymentReceiptEventWithGooglePlay;
			}
            else if (_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.OllehMarket)
            {
                SOLVETRA_IAP.OnIAPPaymentOllehReceiptEvent = OnIAPPaymentOllehEvent;
            }
			else if( (int)_ObroRelU_Application.Instance.identifier == 0 )
            {
                SOLVETRA_IAP.OnIAPPaymentAppsplayReceiptEvent = OnIAPPaymentAppsplayEvent;
            }
            else if (_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.OuterLocal )
            {
                SOLVETRA_IAP.OnIAPPaymentPlasmaReceipt = OnIAPPaymentPlasmaReceiptEvent;
            }
            else if (_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.LGUPlus)
            {
                SOLVETRA_IAP.OnIAPPaymentNaverReceipt = OnIAPPaymentNaverReceiptEvent;
            }

            // Separate from the chain above, so for this identifier these two callbacks are set in
            // addition to any callback the chain assigned.
            if (_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.com_cyrotix_o2jamu)
            {
                SOLVETRA_IAP.OnIAPPaymentReceiptEvent = OnPostIAPPaymentEvent;
                SOLVETRA_IAP.OnIAPEvent = OnPostIAPEvent;
            }


            // Both checks run only after the callbacks above have been assigned for this
            // connection.
            bool bCallPaymentEvent = SOLVETRA_IAP_Helper.Instance.IAPCheckPayment();
            bool bCallPurchaseEvent = SOLVETRA_IAP_Helper.Instance.IAPCheckPurchase();


        }
        else
        {
            MNS.Singleton<NetworkHandler>.Instance.ServerDisconnected(MNS.ServerType.GAME, -10, GlobalData.GetString(StringDataEnum.Network.DISCONNECTED));
        }
    }

    /// <summary>
    /// Store callback for a Google Play receipt. The signed data and signature are kept on the
    /// helper first. The ack listener is registered before the request is sent, so it is in place
    /// when the reply arrives. SendPacket drops the request when the game session is down; the
    /// listener then stays registered until an ack arrives or the disconnect cleanup removes it.
    /// </summary>
    private void OnIAPPaymentReceiptEventWithGooglePlay( string signedData, string signature )
    {
        Debug.LogWarning("IN OnIAPPaymentReceiptEventWithGooglePlay!");
        
        SOLVETRA_IAP_Helper.Instance.mSignedData = signedData;
        SOLVETRA_IAP_Helper.Instance.mSignature = signature;

        MNS.Singleton<NetworkHandler>.Instance.Add_G2C_Handler<G2C_RequestGooglePaymentV3Ack>(OnG2C_RequestGooglePaymentV3Ack);

        C2G_RequestGooglePaymentV3 updatePacket = new C2G_RequestGooglePaymentV3();

        updatePacket.data_field = signedData;
        updatePacket.signature = signature;

        SendPacket( updatePacket );
        
        Debug.LogWarning("END OnIAPPaymentReceiptEventWithGooglePlay!");
    }
    
    /// <summary>
    /// Balances are overwritten from the ack whatever return_code says. The listener removes
    /// itself, so the next purchase registers a fresh one. The pending payment is cleared on every
    /// reply, and only return_code 0 also calls Confirm.
    /// </summary>
    protected void OnG2C_RequestGooglePaymentV3Ack( G2C_RequestGooglePaymentV3Ack packet )
    {
        MNS.Singleton<NetworkData>.Instance.Coin = packet.now_coin;
        MNS.Singleton<NetworkData>.Instance.GEM = packet.now_gem;
        MNS.Singleton<NetworkData>.Instance.TicketExpiredAt = packet.ticket_expired_at;
        
        Debug.Log("**** OnG2C_BuyCoinItemGooglePlayAck");

        MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_RequestGooglePaymentV3Ack>(OnG2C_RequestGooglePaymentV3Ack);

        SOLVETRA_IAP_Helper.Instance.IAPPaymentClear();

        if( packet.return_code == 0 )
        {
            Debug.Log("[GooglePlay] In App Billing - OnG2C_RequestGooglePaymentV3Ack : Success");

            SOLVETRA_IAP_Helper.Instance.Confirm();
        }
        else
        {
            Debug.LogWarning("[GooglePlay] In App Billing - OnG2C_RequestGooglePaymentV3Ack ERROR_CODE : " + packet.return_code );
        }
    }

    /// <summary>
    /// Any store event simply lifts the input block; the event index and product id are not read.
    /// </summary>
    void OnPostIAPEvent(int eventIndex, string productId)
    {
        GUIBlockInput(false, false);
    }
    /// <summary>
    /// Receipt callback for the com_cyrotix_o2jamu identifier. A missing product id or receipt
    /// lifts the input block and shows the invalid-purchase alert without contacting the server.
    /// Otherwise the receipt is sent as C2G_BuyCoinItem marked post_process, which
    /// OnG2C_BuyCoinItemAck requires before it shows a success popup.
    /// </summary>
    void OnPostIAPPaymentEvent(string productId, string transactionId, string receiptUTF8Str, bool isRestore)
    {
        if (string.IsNullOrEmpty(productId) || string.IsNullOrEmpty(receiptUTF8Str))
        {
            GUIBlockInput(false, true);
            
            AlertData alertData = new AlertData(GlobalData.GetString(StringDataEnum.StoreText.STORE_IAP),
                                                GlobalData.GetString(StringDataEnum.StoreText.STORE_IAPInvalid),
                                                GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
            GUIAlertPopup(PopupControl.Kind.Alert, ContentsControl.CONTENTS_POSITION, null, alertData);

            return;
        }

        // G2C_BuyCoinItemAck
        MNS.Singleton<NetworkHandler>.Instance.Add_G2C_Handler<G2C_BuyCoinItemAck>(OnG2C_BuyCoinItemAck);

        C2G_BuyCoinItem packet = new C2G_BuyCoinItem();
        packet.product_id = productId;
        packet.receipt_data = receiptUTF8Str;
        packet.post_process = true;
        SendPacket(packet);
    }
    

    /// <summary>
    /// One-shot listener for the post-process purchase. G2C_BuyCoinItemAck, the session-level
    /// handler for this packet type, also clears the payment and raises the event. Here, balances
    /// are applied and input is unblocked on every reply. A popup appears only when status is 0 and
    /// the ack's post_process is true.
    /// </summary>
    protected void OnG2C_BuyCoinItemAck(G2C_BuyCoinItemAck packet)
    {
        Debug.LogError("OnG2C_BuyCoinItemAck please!");

        MNS.Singleton<NetworkData>.Instance.Coin = packet.coin;
        MNS.Singleton<NetworkData>.Instance.TicketExpiredAt = packet.ticket_expired_at;
        MNS.Singleton<NetworkData>.Instance.GEM = packet.gem;

        GUIBlockInput(false, false);
        
        Debug.Log("**** OnG2C_BuyCoinItemAck");
        
        MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_BuyCoinItemAck>(OnG2C_BuyCoinItemAck);

        SOLVETRA_IAP_Helper.Instance.IAPPaymentClear();

        if (packet.status == 0 && packet.post_process == true )
        {
            AlertData alertData = null;
            
            // Type byte 0 is handled like Coin, so both show the generic success text. Ticket and
            // Gem get their own messages. Any other type leaves alertData null and shows nothing.
            if(packet.type == ShopCashItemType.Coin)
            {
                alertData = new AlertData(GlobalData.GetString(StringDataEnum.StoreText.STORE_IAP), 
                                                GlobalData.GetString(StringDataEnum.StoreText.STORE_IAPSuccess), 
                                                GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
            }
            else if( packet.type == ShopCashItemType.Ticket )
            {
                Debug.LogError("***********************************************************");
                Debug.LogError("packet.ticket_expired_at : " + packet.ticket_expired_at.ToString());

                MNS.Singleton<NetworkData>.Instance.TicketExpiredAt = packet.ticket_expired_at;

                alertData = new AlertData(GlobalData.GetString(StringDataEnum.StoreText.STORE_IAP), 
                                                GlobalData.GetString(StringDataEnum.StoreText.STORE_IAP_TICKET), 
                                                GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
            }    
            else if( packet.type == ShopCashItemType.Gem )
            {
                alertData = new AlertData(GlobalData.GetString(StringDataEnum.StoreText.STORE_IAP), 
                                                GlobalData.GetString(StringDataEnum.StoreText.STORE_IAP_GEM), 
                                                GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
            }
            else if ( (byte)packet.type == 0 )
            {
                alertData = new AlertData(GlobalData.GetString(StringDataEnum.StoreText.STORE_IAP), 
                                                GlobalData.GetString(StringDataEnum.StoreText.STORE_IAPSuccess), 
                                                GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
            }

            if(alertData != null)
                GUIAlertPopup(PopupControl.Kind.Alert, ContentsControl.CONTENTS_POSITION, null, alertData);


        }


    }

    // Do not remove about IAP T-Store codes.
    void OnIAPPaymentTstoreEvent(string purchase_time, string tid, string state, long transaction_idx)
    {
        Debug.LogError("*** 80001 OnIAPPaymentTstoreEvent");

        // Handles receipts for the Tstore identifier. The listener is registered before any
        // parsing. A purchase_time that does not match the 17-digit yyyyMMddHHmmssfff layout, or a
        // state that int.Parse rejects, therefore throws after registration but before anything is
        // sent.
        MNS.Singleton<NetworkHandler>.Instance.Add_G2C_Handler<G2C_BuyCoinItemTstoreAck>(OnG2C_BuyCoinItemTstoreAck);

        C2G_BuyCoinItemTstore packet = new C2G_BuyCoinItemTstore();
        
        // 20131018124159918
        System.DateTime converter = System.DateTime.ParseExact(purchase_time, "yyyyMMddHHmmssfff", null);
        packet.purchase_time = converter;
        packet.transaction_idx = transaction_idx;
        // state is parsed as an int and narrowed to byte without a checked context. So "3" becomes
        // 3, while "256" wraps to 0.
        packet.state = (byte)int.Parse(state);
        packet.tid = tid;
        
        Network.Instance.SendPacket(packet);
    }

    /// <summary>
    /// Applies balances and removes itself on every reply. It then packs coin, return_code,
    /// transaction_state and transaction_idx as strings, in that order, for IAPPaymentRequestGC.
    /// Example: transaction_state 0 with return_code 0 goes to IAPPaymentRequestGC, while
    /// transaction_state 0 with return_code 9100 is cleared instead.
    /// </summary>
    protected void OnG2C_BuyCoinItemTstoreAck(G2C_BuyCoinItemTstoreAck packet)
    {
        MNS.Singleton<NetworkData>.Instance.Coin = packet.coin;
        MNS.Singleton<NetworkData>.Instance.GEM = packet.gem;
        MNS.Singleton<NetworkData>.Instance.TicketExpiredAt = packet.ticket_expired_at;

        
        Debug.Log("**** OnG2C_BuyCoinItemTstoreAck");

        MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_BuyCoinItemTstoreAck>(OnG2C_BuyCoinItemTstoreAck);

        string[] inputData = new string[] { 
                                             packet.coin.ToString()
                                           , packet.return_code.ToString()
                                           , packet.transaction_state.ToString()
                                           , packet.transaction_idx.ToString()
                                          };

        // 트랜잭션 번호가 FAIL일 경우 결제를 실패시킨다.  
        // 서버에서 9100(기 지급되었다는 메시지나 9999(서버 시스템 에러 메시지가 내려오면)
        // 결제를 실패시킨다.
        if (packet.transaction_state != 0 
            || packet.return_code == 9100 
            || packet.return_code == 9999)
        {
            SOLVETRA_IAP_Helper.Instance.IAPPaymentClear();
        }
        else
        {
            SOLVETRA_IAP_Helper.Instance.IAPPaymentRequestGC(inputData);
        }



    }

    /// <summary>
    /// OllehMarket identifier. Input is unblocked before the request is sent, not after the reply;
    /// then the listener is registered and the packet is sent. currentTime must match the same
    /// 17-digit layout as the Tstore path, or ParseExact throws after the listener was added.
    /// </summary>
    void OnIAPPaymentOllehEvent(string appID, string productID, string tr_id, string currentTime)
    {
        Debug.LogError("*** 80001 OnIAPPaymentOllehEvent");

        GUIBlockInput(false, false);
        
        MNS.Singleton<NetworkHandler>.Instance.Add_G2C_Handler<G2C_BuyCoinItemOllehMarketAck>(OnG2C_BuyCoinItemOllehAck);

        C2G_BuyCoinItemOllehMarket packet = new C2G_BuyCoinItemOllehMarket();
        packet.appId = appID;
        packet.product_id = productID;
        packet.tr_id = tr_id;
        packet.current_time = System.DateTime.ParseExact(currentTime, "yyyyMMddHHmmssfff", null);

        Network.Instance.SendPacket(packet);
    }

    /// <summary>
    /// Clears the pending payment only for return_code 0 or 80011. Any other code leaves it in
    /// place after the balances have been applied.
    /// </summary>
    protected void OnG2C_BuyCoinItemOllehAck(G2C_BuyCoinItemOllehMarketAck packet)
    {
        MNS.Singleton<NetworkData>.Instance.Coin = packet.coin;
        MNS.Singleton<NetworkData>.Instance.GEM = packet.gem;
        MNS.Singleton<NetworkData>.Instance.TicketExpiredAt = packet.ticket_expired_at;

        Debug.Log("**** OnG2C_BuyCoinItemOllehAck");
        
        MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_BuyCoinItemOllehMarketAck>(OnG2C_BuyCoinItemOllehAck);

        if (packet.return_code == 0 || packet.return_code == 80011)
        {
            SOLVETRA_IAP_Helper.Instance.IAPPaymentClear();
        }
    }

    /// <summary>
    /// Same order as the OllehMarket path: unblock, register, fill the packet field by field, parse
    /// currentTime, send. Every string except currentTime is passed through unchecked.
    /// </summary>
    void OnIAPPaymentAppsplayEvent(string iid, string purchaseType, string purchaseDeviceID, string orderID, string deviceIDList, string publicKey, string currentTime)
    {
        Debug.LogError("*** 80001 OnIAPPaymentAppsplayEvent");
        
        GUIBlockInput(false, false);
        
        MNS.Singleton<NetworkHandler>.Instance.Add_G2C_Handler<G2C_BuyCoinItemPantechAppsplayAck>(OnG2C_BuyCoinItemAppsplayAck);

        C2G_BuyCoinItemPantechAppsplay packet = new C2G_BuyCoinItemPantechAppsplay();
        packet.m_sIID = iid;
        packet.m_arDeviceIdList = deviceIDList;
        packet.m_sOrderId = orderID;
        packet.m_sPurchaseDeviceId = purchaseDeviceID;
        packet.m_sPurchaseType = purchaseType;
        packet.publicKey = publicKey;
        packet.current_time = System.DateTime.ParseExact(currentTime, "yyyyMMddHHmmssfff", null);


        Network.Instance.SendPacket(packet);
    }

    /// <summary>
    /// Here the coin balance comes from the ack's point field. Clearing follows the same 0-or-80011
    /// rule as the OllehMarket ack.
    /// </summary>
    protected void OnG2C_BuyCoinItemAppsplayAck(G2C_BuyCoinItemPantechAppsplayAck packet)
    {
        MNS.Singleton<NetworkData>.Instance.Coin = packet.point;
        MNS.Singleton<NetworkData>.Instance.GEM = packet.gem;
        MNS.Singleton<NetworkData>.Instance.TicketExpiredAt = packet.ticket_expired_at;

        Debug.Log("**** OnG2C_BuyCoinItemAppsplayAck");

        MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_BuyCoinItemPantechAppsplayAck>(OnG2C_BuyCoinItemAppsplayAck);

        if (packet.return_code == 0 || packet.return_code == 80011)
        {
            SOLVETRA_IAP_Helper.Instance.IAPPaymentClear();
        }
    }

    /// <summary>
    /// Wired for the OuterLocal identifier but sends the SamsungApps packet type. All six strings,
    /// including PurchaseDate, are forwarded as received with no parsing, so unlike the time-based
    /// paths nothing here can throw on format.
    /// </summary>
    void OnIAPPaymentPlasmaReceiptEvent(string VerifyUrl, string ItemName, string ItemId, 
        string PaymentId, string PurchaseDate, string ItemPriceString)
    {
        MNS.Singleton<NetworkHandler>.Instance.Add_G2C_Handler<G2C_BuyCoinItemSamsungAppsAck>(OnG2C_BuyCoinItemPlasmaAck);

        C2G_BuyCoinItemSamsungApps packet = new C2G_BuyCoinItemSamsungApps();
        packet.VerifyUrl = VerifyUrl;
        packet.ItemName = ItemName;
        packet.ItemId = ItemId;
        packet.PaymentId = PaymentId;
        packet.PurchaseDate = PurchaseDate;
        packet.ItemPriceString = ItemPriceString;

        Network.Instance.SendPacket(packet);
    }

    /// <summary>
    /// Logs the code, removes itself, then applies balances; only return_code 0 clears the pending
    /// payment.
    /// </summary>
    protected void OnG2C_BuyCoinItemPlasmaAck(G2C_BuyCoinItemSamsungAppsAck packet)
    {
        Debug.Log("OnG2C_BuyCoinItemPlasmaAck : " + packet.return_code);

        MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_BuyCoinItemSamsungAppsAck>(OnG2C_BuyCoinItemPlasmaAck);

        MNS.Singleton<NetworkData>.Instance.Coin = packet.coin;
        MNS.Singleton<NetworkData>.Instance.GEM = packet.gem;
        MNS.Singleton<NetworkData>.Instance.TicketExpiredAt = packet.ticket_expired_at;

        if (packet.return_code == 0)
        {
            SOLVETRA_IAP_Helper.Instance.IAPPaymentClear();
        }
    }
    
    /// <summary>
    /// LGUPlus identifier. Mirrors the Google Play request but does not store the data on the
    /// helper, and its ack never calls Confirm.
    /// </summary>
    void OnIAPPaymentNaverReceiptEvent(string signeddata, string signature)
    {
        MNS.Singleton<NetworkHandler>.Instance.Add_G2C_Handler<G2C_RequestNaverPaymentAck>(OnG2C_RequestNaverPaymentAck);

        C2G_RequestNaverPayment updatePacket = new C2G_RequestNaverPayment();

        updatePacket.data_field = signeddata;
        updatePacket.signature = signature;

        SendPacket(updatePacket);
    }

    /// <summary>
    /// Removes itself before applying balances, and clears the payment only on return_code 0.
    /// </summary>
    protected void OnG2C_RequestNaverPaymentAck( G2C_RequestNaverPaymentAck packet )
    {
        MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_RequestNaverPaymentAck>(OnG2C_RequestNaverPaymentAck);

        MNS.Singleton<NetworkData>.Instance.Coin = packet.now_coin;
        MNS.Singleton<NetworkData>.Instance.GEM = packet.now_gem;
        MNS.Singleton<NetworkData>.Instance.TicketExpiredAt = packet.ticket_expired_at;
        
        if(packet.return_code == 0)
        {
            SOLVETRA_IAP_Helper.Instance.IAPPaymentClear();
        }
    }
    
    
    
    /// <summary>
    /// Hold the latest game-disconnect arguments for GameServerDisconnectedProcess, because its
    /// popup-callback signature has no room for them. A second disconnect before the button press
    /// overwrites them.
    /// </summary>
    int d_error_code = 0;
    string d_error_string = null;
    /// <summary>
    /// Normal path: the error report and handler cleanup wait for the popup button. If showing the
    /// popup throws (for example, with no main GUI), the catch does the same cleanup immediately.
    /// A planned close (code 0) shows no popup and cleans up at once.
    /// </summary>
    private void OnGameServerDisconnected(MNS.Session session, int error_code, string error_string)
    {
        d_error_code = error_code;
        d_error_string = error_string;

        if (error_code == 0)
        {
            GameServerDisconnectedProcess(0, PopupControl.Kind.Alert);
            return;
        }

        try
        {
            // Every nonzero code gets the same ALREADY_USE_DEVICE alert type with the
            // session-disconnected text; the code itself is not shown.
            AlertData alertData = new AlertData(AlertData.AlertType.ALREADY_USE_DEVICE);
            alertData.Text1 = GlobalData.GetString(StringDataEnum.POPUPTEXT.DISCONNECTED_SESSION);

			GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, GameServerDisconnectedProcess, alertData);
        }
        catch(System.Exception err)
        {
            Debug.LogError("OnGameSeverDisconnected Excepiton: " + err);

            if(error_code != 0)
                MNS.Singleton<NetworkHandler>.Instance.ServerDisconnected(MNS.ServerType.GAME, error_code, error_string);

            MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_GetRefreshedMyInfoAck>(OnG2C_GetRefreshedMyInfoAck);

            // IAP
            if( _ObroRelU_Application.Instance.identifier == ApplicationIdentifier.GooglePlay )
			{
				MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_RequestGooglePaymentV3Ack>(OnG2C_RequestGooglePaymentV3Ack);
				SOLVETRA_IAP.OnIAPPaymentReceiptEventWithGooglePlay = null;
			}
            else if (_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.com_cyrotix_o2jamu)
            {
                SOLVETRA_IAP.OnIAPPaymentReceiptEvent = null;
                SOLVETRA_IAP.OnIAPEvent = null;
            }
        }
    }
    
    /// <summary>
    /// btnIndex and popupKind are ignored, so any button finishes the cleanup. The code-0 path
    /// calls this directly and skips the report. Store callbacks are set to null only for
    /// GooglePlay and com_cyrotix_o2jamu; those of other stores stay assigned until
    /// OnGameServerConnected reassigns them.
    /// </summary>
    void GameServerDisconnectedProcess(int btnIndex, PopupControl.Kind popupKind)
    {
        if(d_error_code != 0)
            MNS.Singleton<NetworkHandler>.Instance.ServerDisconnected(MNS.ServerType.GAME, d_error_code, d_error_string);

        MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_GetRefreshedMyInfoAck>(OnG2C_GetRefreshedMyInfoAck);
        
        // IAP
        if( _ObroRelU_Application.Instance.identifier == ApplicationIdentifier.GooglePlay )
        {
        	MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_RequestGooglePaymentV3Ack>(OnG2C_RequestGooglePaymentV3Ack);
        	SOLVETRA_IAP.OnIAPPaymentReceiptEventWithGooglePlay = null;
        }
        else if (_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.com_cyrotix_o2jamu)
        {
            SOLVETRA_IAP.OnIAPPaymentReceiptEvent = null;
            SOLVETRA_IAP.OnIAPEvent = null;
        }
    }
#endregion
    
#region Network Low Function
    /// <summary>
    /// Sends only while the login session is connected, then pumps it once through UpdateNetwork.
    /// Otherwise the packet is dropped with just a log line, so ConnectTo(LOGIN) must have
    /// succeeded first.
    /// </summary>
    public void SendLoginPacket(System.Object packet)
    {
		if (m_LoginServer.Connected) {
			Debug.Log ("m_LoginServer.Connected");
			m_LoginServer.SendPacket (packet);
			UpdateNetwork ();
		}
		else
		{
			Debug.Log("SFEKASEKFNASKEF");
		}
    }

    // 이 부분이 계속호출됨
    public void SendPacket(System.Object packet)
    {
        // 따라서 호출 할 때마다 게임 서버로 연결되어 있는지 
        if (m_GameServer.Connected)
        {
            // A disconnected game session drops the packet with no log and no error. Callers that
            // registered a reply listener before calling this keep it registered. After a send,
            // UpdateNetwork pumps the session once.
            m_GameServer.SendPacket(packet);
            UpdateNetwork();
        }
    }    

    /// <summary>
    /// Pumps at most one session per call and returns true only when the game session is connected.
    /// Priority goes to a connected game session, then a login session that is connecting or
    /// connected, then a game session still connecting. Example: login connecting and game idle
    /// updates login and returns false; game connected updates game and returns true even while
    /// login is open.
    /// </summary>
    public bool UpdateNetwork()
    {
        if (m_GameServer.Connected)
        {
            m_GameServer.Update();
            return true;
        }

        // 로그인 서버와 연계
        if (m_LoginServer.Connecting || m_LoginServer.Connected)
        {
            m_LoginServer.Update();
            return false;
        }

        if (m_GameServer.Connecting)
        {
            m_GameServer.Update();
            return false;
        }

        if (m_GameServer.Connected)
        {
            m_GameServer.Update();
            return true;
        }

        return false;
    }

    /// <summary>
    /// On false, type names the session to look at: GAME whenever the game session is down, LOGIN
    /// when the game session is up but the login session is still open. It returns true only with
    /// the game session up and the login session closed.
    /// </summary>
    public bool CheckConnected(ref MNS.ServerType type)
    {
        if(m_GameServer.Connected == false )
        {
            type = MNS.ServerType.GAME;
            return false;
        }

        if(m_LoginServer.Connected)
        {
            type = MNS.ServerType.LOGIN;
            return false;
        }

        return true;
    }
#endregion
    
#region Init Network Session
    /// <summary>
    /// Version and host are set before the config is read, so CONNECT_HOST is valid even when
    /// ClientConfig is missing. In that case both sessions stay null and no handlers are
    /// registered.
    /// </summary>
    private void InitNetwork()
    {
        SetGameVersion(GAME_VERSION);
        SetConnectServer( _ObroRelU_Application.Instance.GetAppIdentifier() );

        // read client config
        TextAsset clientConfig = Resources.Load("_NetworkConfig/ClientConfig") as TextAsset;
        if (clientConfig == null)
        {
            Debug.LogError("Can't find ClientConfig");
            return;
        }

        // 로그 함수 포인트르 검
        MNS.Log._Log = new MNS.Log._LogDelegate(Debug.Log);

        // The config's download server, when it names one, stands for the built-in ones.
        string downloadUrl = MNS.ConnectorConfig.DownloadUrl(clientConfig.text);
        // A null result keeps the enum URLs. Any non-null result, even an empty string, replaces
        // both the image and data URLs with the same value.
        if (downloadUrl != null)
        {
            IMAGE_DOWNLOAD_URL = DATA_DOWNLOAD_URL = downloadUrl;
        }

        // 로그인서버 객체 만들
        m_LoginServer = new LoginServer(clientConfig.text, GAME_VERSION,(short)_ObroRelU_Application.Instance.GetAppIdentifier());

        // 게임 서버 객체 만들
        m_GameServer = new GameServer(clientConfig.text);

        // 로그인서버 등록
        m_LoginServer.OnConnectedCallback = OnLoginServerConnected;
        m_LoginServer.OnDisconnectedCallback = OnLoginServerDisconnected;

        // DECLARE_HANDLER_METHOD(L2C_LoginAck) --\> L2C_LoginAckHandler함수 처리
        m_LoginServer.AddHandler<L2C_LoginAck>(this.L2C_LoginAckHandler);
        
        //  비밀번호 찾기
        m_LoginServer.AddHandler<L2C_FindPasswordAck>(this.L2C_FindPasswordAck);
        
        //  ID 발송
        m_LoginServer.AddHandler<L2C_FindAccountAck>(this.L2C_FindAccountAck);    
        
        // Runs after the login handlers are added, so the check sees the full set; the game
        // session gets the same check at the end of this method.
        m_LoginServer.PacketHandlerManager.CheckEmptyHandler(MNS.CheckEmptyHandlerType.Warning);
        
        // connect server의 콜백 함수
        m_GameServer.OnConnectedCallback = OnGameServerConnected;
        m_GameServer.OnDisconnectedCallback = OnGameServerDisconnected;
        
        // 음악 리스트 요청 DECLARE_HANDLER_METHOD(G2C_RequestMusicListAck) 자동 생성
        m_GameServer.AddHandler<G2C_RequestMusicListAck>(this.G2C_RequestMusicListAck);
        
        // 아티스트 별 앨범 리스트 요청  DECLARE_HANDLER_METHOD(G2C_RequestAlbumListbyArtistnameIDXAck)
		m_GameServer.AddHandler<G2C_RequestAlbumListbyArtistnameIDXAck>(G2C_RequestAlbumListByArtistNameAck);
		
		// 뮤직리스트_키워드 DECLARE_HANDLER_METHOD(G2C_RequestMusicListbyKeywordAck)
		m_GameServer.AddHandler<G2C_RequestMusicListbyKeywordAck>(G2C_RequestMusicListByKeywordAck);
        
		// 뮤직리스트_정렬 DECLARE_HANDLER_METHOD(G2C_RequestMusicListbySortAck)
		m_GameServer.AddHandler<G2C_RequestMusicListbySortAck>(G2C_RequestMusicListBySortAck);
        
		// 나만의 앨범 리스트 요청 DECLARE_HANDLER_METHOD(G2C_RequestMyAlbumListAck)
		m_GameServer.AddHandler<G2C_RequestMyAlbumListAck>(this.G2C_RequestMyAlbumListAck);
        
		// 나만의 앨범에 포함된 음악리스트 가져오기 DECLARE_HANDLER_METHOD(G2C_RequestMyAlbumMusicListAck)
		m_GameServer.AddHandler<G2C_RequestMyAlbumMusicListAck>(this.G2C_RequestMyAlbumMusicListAck);
        
		// 앨범 별 음악 리스트 DECLARE_HANDLER_METHOD(G2C_RequestMusicInfoListbyAlbumIDXAck)
		m_GameServer.AddHandler<G2C_RequestMusicInfoListbyAlbumIDXAck>(this.G2C_RequestMusicInfoListbyAlbumIDXAck);
        
		// 나만의 앨범 추가 DECLARE_HANDLER_METHOD(G2C_AddNewMyAlbumAck)
		m_GameServer.AddHandler<G2C_AddNewMyAlbumAck>(this.G2C_AddNewMyAlbumAck);
        
    	// 나만의 앨범에 곡리스트 저장 DECLARE_HANDLER_METHOD(G2C_SetMyAlbumMusicListAck)	
		m_GameServer.AddHandler<G2C_SetMyAlbumMusicListAck>(this.G2C_SetMyAlbumMusicListAck);
        
        // 나만의 앨범 제목저장 DECLARE_HANDLER_METHOD(G2C_SetMyAlbumNewTitleAck)		
		m_GameServer.AddHandler<G2C_SetMyAlbumNewTitleAck>(this.G2C_SetMyAlbumNewTitleAck);
        
		// 음악 상세정보 요청 DECLARE_HANDLER_METHOD(G2C_RequestMusicDetailInfoAck)		
		m_GameServer.AddHandler<G2C_RequestMusicDetailInfoAck>(this.G2C_RequestMusicDetailInfoAck);
        
        // 게임 결과 저장 DECLARE_HANDLER_METHOD(G2C_SetGameplayResultAck)
		m_GameServer.AddHandler<G2C_SetGameplayResultAck>(this.G2C_SetGameplayResultAck);
        
        // 게임에서 사용하는 사용자 정보 업데이트 DECLARE_HANDLER_METHOD(G2C_GetRefreshedMyInfoAck)
		m_GameServer.AddHandler<G2C_GetRefreshedMyInfoAck>(this.G2C_GetRefreshedMyInfoAck);
		
		// 나만의 앨범 게임 결과 DECLARE_HANDLER_METHOD(G2C_SetMyAlbumGameplayResultAck)
		m_GameServer.AddHandler<G2C_SetMyAlbumGameplayResultAck>(this.G2C_SetMyAlbumGameplayResultAck);
        
		// 과자 구입 DECLARE_HANDLER_METHOD(G2C_BuyCashItemAck)
		m_GameServer.AddHandler<G2C_BuyCashItemAck>(this.G2C_BuyCashItemAck);
        
		// 캐쉬를 게임 머니로 교환 DECLARE_HANDLER_METHOD(G2C_BuyCashToCoinAck)
		m_GameServer.AddHandler<G2C_BuyCashToCoinAck>(this.G2C_BuyCashToCoinAck);
        
		// 캐쉬를 게임 보석으로 교환 DECLARE_HANDLER_METHOD(G2C_BuyCashToGemAck)	
		m_GameServer.AddHandler<G2C_BuyCashToGemAck>(this.G2C_BuyCashToGemAck);
        
		// 캐쉬를 게임 머니로 교환(이용권) DECLARE_HANDLER_METHOD(G2C_BuyCashToItemAck)
		m_GameServer.AddHandler<G2C_BuyCashToItemAck>(G2C_BuyCashToTicketAck);
        
		// 단순 유저 정보 요청 DECLARE_HANDLER_METHOD(G2C_RequestPlayerSimplyInfoAck)
		m_GameServer.AddHandler<G2C_RequestPlayerSimplyInfoAck>(this.G2C_RequestPlayerSimplyInfoAck);
        
		// 나만의 앨범 신규 저장 후 리스트 추가 DECLARE_HANDLER_METHOD(G2C_AddNewMyAlbumAndAddMusicAck)
		m_GameServer.AddHandler<G2C_AddNewMyAlbumAndAddMusicAck>(this.G2C_AddNewMyAlbumAndAddMusicAck);
        
        // MY ROOM에서 나만의 앨범으로 보내기 DECLARE_HANDLER_METHOD(G2C_TwiceAddMyAlbumAck)
		m_GameServer.AddHandler<G2C_TwiceAddMyAlbumAck>(this.G2C_TwiceAddMyAlbumAck);
		
		// 뮤직 랭킹(내 등수)
		m_GameServer.AddHandler<G2C_RequestMusicRankingMyRankingAck>(this.G2C_RequestMusicRankingMyRankingAck);	
		
		// Each AddHandler binds one packet type to a method of this class. Type and method names
		// need not match; for example, G2C_BuyCashToItemAck goes to G2C_BuyCashToTicketAck.
		m_GameServer.AddHandler<G2C_RequestPromotionAck>(this.G2C_RequestPromotionAck);
		
		// 이용권 구입 침체크
		m_GameServer.AddHandler<G2C_PlayerGameStartCostCheckAck>(this.G2C_PlayerGameStartCostCheckAck);
		
        // Session-level handlers for the purchase acks forward with Trigger_G2C_Event. These are
        // the same types the one-shot IAP listeners register for through
        // NetworkHandler.Add_G2C_Handler.
        m_GameServer.AddHandler<G2C_BuyCoinItemAck>(this.G2C_BuyCoinItemAck);
        
		m_GameServer.AddHandler<G2C_BuyCoinItemTstoreAck>(this.G2C_BuyCoinItemTstoreAck);
		
        m_GameServer.AddHandler<G2C_BuyCoinItemGoogleplayAck>(this.G2C_BuyCoinItemGoogleplayAck);
		
		m_GameServer.AddHandler<G2C_BuyCoinItemOllehMarketAck>(this.G2C_BuyCoinItemOllehMarketAck);
		
		m_GameServer.AddHandler<G2C_BuyCoinItemPantechAppsplayAck>(this.G2C_BuyCoinItemPantechAppsplayAck);
        
		m_GameServer.AddHandler<G2C_BuyCoinItemSamsungAppsAck>(this.G2C_BuyCoinItemSamsungAppsAck);
		
		m_GameServer.AddHandler<G2C_RequestNaverPaymentAck>(this.G2C_RequestNaverPaymentAck);
		
		m_GameServer.AddHandler<G2C_GameConfigSettings>(this.G2C_GameConfigSettings);
		
		m_GameServer.AddHandler<G2C_PurchaseListAck>(this.G2C_PurchaseListAck);
		
		m_GameServer.AddHandler<G2C_PurchaseMusicAck>(this.G2C_PurchaseMusicAck);
		
		m_GameServer.AddHandler<G2C_PurchaseInventoryAck>(this.G2C_PurchaseInventoryAck);
		
		m_GameServer.AddHandler<G2C_PurchaseListByKeywordAck>(this.G2C_PurchaseListByKeywordAck);
		
        m_GameServer.AddHandler<G2C_RequestMusicListFilterAck>(this.G2C_RequestMusicListFilterAck);
		
        m_GameServer.AddHandler<G2C_RequestBoughtMusicListAck>(this.G2C_RequestBoughtMusicListAck);
		
        m_GameServer.AddHandler<G2C_RequestHiddenMusicListAck>(this.G2C_RequestHiddenMusicListAck);
        m_GameServer.AddHandler<G2C_RequestAdditionBuyCardAck>(this.G2C_RequestAdditionBuyCardAck);
        m_GameServer.AddHandler<G2C_PlayerMissionSpot>(this.G2C_PlayerMissionSpot);
        m_GameServer.AddHandler<G2C_RequestMyMissionInfoAck>(this.G2C_RequestMyMissionInfoAck);
        m_GameServer.AddHandler<G2C_RequestReviewWriteAck>(this.G2C_RequestReviewWriteAck);


        m_GameServer.AddHandler<G2C_RequestAccountRegistAck>(this.G2C_RequestAccountRegistAck);
        
		m_GameServer.AddHandler<G2C_RequestSMSAuthcodeAck>(this.G2C_RequestSMSAuthcodeAck);

		m_GameServer.AddHandler<G2C_RequestRegistConfirmAck>(this.G2C_RequestRegistConfirmAck);

		// Forwarded through Trigger_G2C_Event like the other purchase acks.
		// OnG2C_RequestGooglePaymentV3Ack listens for this type separately while a Google Play
		// purchase is pending.
		m_GameServer.AddHandler<G2C_RequestGooglePaymentV3Ack>(this.G2C_RequestGooglePaymentV3Ack);
		
		//New Random Play
		m_GameServer.AddHandler<G2C_RequestNewRandomPlayAck>(this.G2C_RequestNewRandomPlayAck);

        m_GameServer.AddHandler<G2C_RequestRandomPlayAck>(this.G2C_RequestRandomPlayAck);
		
        //AD 
        m_GameServer.AddHandler<G2C_RequestWatchAdVideoStartAck>(this.G2C_RequestWatchAdVideoStartAck);
        m_GameServer.AddHandler<G2C_RequestWatchAdVideoEndAck>(this.G2C_RequestWatchAdVideoEndAck);

        m_GameServer.PacketHandlerManager.CheckEmptyHandler(MNS.CheckEmptyHandlerType.Warning);
    }

    /// <summary>
    /// Null or empty input leaves GAME_VERSION unchanged.
    /// </summary>
    private void SetGameVersion(string _version)
    {
        if (string.IsNullOrEmpty(_version))
            return;

        GAME_VERSION = _version;
    }

    /// <summary>
    /// Maps the app identifier to a release host and writes it into all three host fields. Example:
    /// Tstore reads the Description of RELEASE_SERVER_1_5_TStore, while LGUPlus, like any unlisted
    /// identifier, keeps SELECTED_SERVER.
    /// </summary>
    private void SetConnectServer(ApplicationIdentifier _identifier)
    {
        string host = string.Empty;

        switch (_identifier)
        {
            case ApplicationIdentifier.com_cyrotix_o2jamu:
                host = SelectServer(eConnectServerList.RELEASE_SERVER_1_5_iOS);
                break;
            case ApplicationIdentifier.GooglePlay:
                host = SelectServer(eConnectServerList.RELEASE_SERVER_1_5_Google);
                break;
            case ApplicationIdentifier.LGUPlus:
                host = SELECTED_SERVER;
                break;
            case ApplicationIdentifier.OllehMarket:
                host = SelectServer(eConnectServerList.RELEASE_SERVER_1_5_Olleh);
                break;
            case ApplicationIdentifier.Pantech:
                host = SelectServer(eConnectServerList.RELEASE_SERVER_1_5_Pantech);
                break;
            case ApplicationIdentifier.Tstore:
                host = SelectServer(eConnectServerList.RELEASE_SERVER_1_5_TStore);
                break;
            case ApplicationIdentifier.OuterLocal:
                host = SelectServer(eConnectServerList.RELEASE_SERVER_1_5_SamsungApps);
                break;
            default:
                host = SELECTED_SERVER;
                break;
        }

        REAL_SERVER_HOST = host;
        DEV_SERVER_HOST = host;
        TEST_SERVER_HOST = host;
    }
#endregion    
    

#region Client send & handle packets
    #region Request MusicList
    /// <summary>
    /// Pure forwarder: the packet goes to NetworkHandler listeners unchanged. Most handlers below
    /// have the same shape.
    /// </summary>
    void G2C_RequestMusicListAck(GameServer session, G2C_RequestMusicListAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestMusicListAck>(packet);
    }
    #endregion
    #region Buy Item
    /// <summary>
    /// Cash is set to added_cash, not increased by it, and only when status is 0 and the type byte
    /// is 0. The event is raised only for acks whose post_process is false.
    /// </summary>
    void G2C_BuyCashItemAck(GameServer session, G2C_BuyCashItemAck packet)
    {
        if (packet.status == 0 && (byte)packet.type == 0)
			MNS.Singleton<NetworkData>.Instance.Cash = (int)packet.added_cash;

        if(packet.post_process == false)
        	MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_BuyCashItemAck>(packet);
    }

    /// <summary>
    /// Return code 0 sets coin, cash and CoinRechargeAtNumCoin from the ack and shows the success
    /// popup. 90001 shows the failure popup. Any other code changes nothing and shows nothing. This
    /// handler raises no NetworkHandler event.
    /// </summary>
    void G2C_BuyCashToCoinAck(GameServer session, G2C_BuyCashToCoinAck packet)
    {
        if (packet.return_code == 0)
        {
            MNS.Singleton<NetworkData>.Instance.Coin = (int)packet.coin;
            MNS.Singleton<NetworkData>.Instance.Cash = (int)packet.cash;
            MNS.Singleton<NetworkData>.Instance.CoinRechargeAtNumCoin = (int)packet.coin;
            Debug.LogError("CoinRechargeAtNumCoin: " + (int)packet.coin);

            AlertData alertData = new AlertData(GlobalData.GetString(StringDataEnum.ShopText.SHOP_COIN),
                                                string.Format("{0}", GlobalData.GetString(StringDataEnum.ShopText.SHOP_COINSuccess)),
                                                GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
            GUIAlertPopup(PopupControl.Kind.Alert, ContentsControl.CONTENTS_POSITION, null, alertData);
        }
        else if (packet.return_code == 90001)
        {
            AlertData alertData = new AlertData(GlobalData.GetString(StringDataEnum.ShopText.SHOP_COIN),
                                                string.Format("{0}", GlobalData.GetString(StringDataEnum.ShopText.SHOP_COINFailed)),
                                                GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
            GUIAlertPopup(PopupControl.Kind.Alert, ContentsControl.CONTENTS_POSITION, null, alertData);
        }
    }

    /// <summary>
    /// Same rule as the coin exchange: 0 applies gem and cash and shows success, 90001 shows
    /// failure, and any other code is silent.
    /// </summary>
    void G2C_BuyCashToGemAck(GameServer session, G2C_BuyCashToGemAck packet)
    {
        if (packet.return_code == 0)
        {
            MNS.Singleton<NetworkData>.Instance.GEM = (int)packet.gem;
            MNS.Singleton<NetworkData>.Instance.Cash = (int)packet.cash;

            AlertData alertData = new AlertData(GlobalData.GetString(StringDataEnum.ShopText.SHOP_GEM),
                                                string.Format("{0}", GlobalData.GetString(StringDataEnum.ShopText.SHOP_GEMSuccess)),
                                                GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
            GUIAlertPopup(PopupControl.Kind.Alert, ContentsControl.CONTENTS_POSITION, null, alertData);
        }
        else if (packet.return_code == 90001)
        {
            AlertData alertData = new AlertData(GlobalData.GetString(StringDataEnum.ShopText.SHOP_GEM),
                                                string.Format("{0}", GlobalData.GetString(StringDataEnum.ShopText.SHOP_GEMFailed)),
                                                GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
            GUIAlertPopup(PopupControl.Kind.Alert, ContentsControl.CONTENTS_POSITION, null, alertData);
        }
    }

    /// <summary>
    /// Registered for G2C_BuyCashToItemAck. On 0 it applies the ticket expiry and cash, with the
    /// same 90001 failure popup as the other exchanges.
    /// </summary>
    void G2C_BuyCashToTicketAck(GameServer session, G2C_BuyCashToItemAck packet)
    {
        if (packet.return_code == 0)
        {
            MNS.Singleton<NetworkData>.Instance.TicketExpiredAt = packet.ticket_expired_at;
            MNS.Singleton<NetworkData>.Instance.Cash = (int)packet.cash;

            AlertData alertData = new AlertData(GlobalData.GetString(StringDataEnum.ShopText.SHOP_ITEM),
                                                string.Format("{0}", GlobalData.GetString(StringDataEnum.ShopText.SHOP_ITEMSuccess)),
                                                GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
            GUIAlertPopup(PopupControl.Kind.Alert, ContentsControl.CONTENTS_POSITION, null, alertData);
        }
        else if (packet.return_code == 90001)
        {
            AlertData alertData = new AlertData(GlobalData.GetString(StringDataEnum.ShopText.SHOP_ITEM),
                                                string.Format("{0}", GlobalData.GetString(StringDataEnum.ShopText.SHOP_ITEMFailed)),
                                                GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
            GUIAlertPopup(PopupControl.Kind.Alert, ContentsControl.CONTENTS_POSITION, null, alertData);
        }
    }

    /// <summary>
    /// Clears the pending payment on every ack, before status is checked. Balances are applied only
    /// when status is 0 and the type is Coin. The event is raised in every case.
    /// </summary>
    void G2C_BuyCoinItemAck(GameServer session, G2C_BuyCoinItemAck packet)
    {
        Debug.LogWarning("void G2C_BuyCoinItemAck(GameServer session, G2C_BuyCoinItemAck packet)");
        Debug.LogWarning("packet.post_process");

        SOLVETRA_IAP_Helper.Instance.IAPPaymentClear();

        if (packet.status == 0 && packet.type == ShopCashItemType.Coin)
        {
            MNS.Singleton<NetworkData>.Instance.Coin = packet.coin;
            MNS.Singleton<NetworkData>.Instance.GEM = packet.gem;
            MNS.Singleton<NetworkData>.Instance.TicketExpiredAt = packet.ticket_expired_at;
            Debug.LogError("NetworkData.Instance.CoinRechargeAtNumCoin = (int)packet.added_coin;");
        }

        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_BuyCoinItemAck>(packet);
    }

    /// <summary>
    /// The store-specific acks below only forward. Their balances are applied by the one-shot
    /// listeners in the IAP region.
    /// </summary>
    void G2C_BuyCoinItemTstoreAck(GameServer session, G2C_BuyCoinItemTstoreAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_BuyCoinItemTstoreAck>(packet);
    }

    void G2C_BuyCoinItemGoogleplayAck(GameServer session, G2C_BuyCoinItemGoogleplayAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_BuyCoinItemGoogleplayAck>(packet);
    }

    void G2C_BuyCoinItemOllehMarketAck(GameServer session, G2C_BuyCoinItemOllehMarketAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_BuyCoinItemOllehMarketAck>(packet);
    }

    void G2C_BuyCoinItemPantechAppsplayAck(GameServer session, G2C_BuyCoinItemPantechAppsplayAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_BuyCoinItemPantechAppsplayAck>(packet);
    }

    void G2C_BuyCoinItemSamsungAppsAck(GameServer session, G2C_BuyCoinItemSamsungAppsAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_BuyCoinItemSamsungAppsAck>(packet);
    }

    void G2C_RequestNaverPaymentAck(GameServer session, G2C_RequestNaverPaymentAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestNaverPaymentAck>(packet);
    }

    void G2C_RequestGooglePaymentV3Ack(GameServer session, G2C_RequestGooglePaymentV3Ack packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestGooglePaymentV3Ack>(packet);
    }

    #endregion
    #region nativeCode
    /// <summary>
    /// Builds the iOS login packet. TryFormal takes precedence over SignUp: it sends the stored id
    /// and password with an empty email. SignUp adds the email, and any other login type sends an
    /// informal login with all three fields empty. Device serial and uuid both come from the
    /// keychain value.
    /// </summary>
    public void iOSLogin()
    {
        C2L_LoginForiOS packet = new C2L_LoginForiOS();

        if (GlobalData.Instance.TryFormal)
        {
            packet.isFormal = true;
            packet.login_id = GlobalData.Instance.UserName;
            packet.password = GlobalData.Instance.Password;
            packet.email = string.Empty;
        }
        else if (GlobalData.Instance.CurrentLoginType == GlobalEnum.LoginType.SignUp)
        {
            packet.isFormal = true;
            packet.login_id = GlobalData.Instance.UserName;
            packet.password = GlobalData.Instance.Password;
            packet.email = GlobalData.Instance.Email;
        }
        else
        {
            packet.isFormal = false;
            packet.login_id = string.Empty;
            packet.password = string.Empty;
            packet.email = string.Empty;
        }

        packet.game_version = GAME_VERSION;
        packet.login_platform = LoginPlattform.Mobile;
		
		packet.usn = SOLVETRA_System_Helper.Instance.GetMacAddress();
		packet.device_serial = SOLVETRA_System_Helper.Instance.GetKeychainAddress();
		packet.uuid = SOLVETRA_System_Helper.Instance.GetKeychainAddress();

        // Editor runs have no device data, so the host OS string and fixed placeholders are sent
        // instead.
        if ( Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor )
        {
            packet.device_type = System.Environment.OSVersion.ToString();
            packet.os_version = "Editor";
            packet.push_token = "None PNS token";
            packet.isCarrierDataNetwork = false;
        }
        else
        {
            packet.device_type = SOLVETRA_System_Helper.Instance.GetModel();
            packet.os_version = SOLVETRA_System_Helper.Instance.GetOSVersion();
            packet.push_token = SOLVETRA_System_Helper.Instance.GetPushServiceDeviceToken();
            // The carrier flag is true only for the carrier-data reachability state; Wi-Fi and no
            // network both send false.
            packet.isCarrierDataNetwork = iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaCarrierDataNetwork;
        }
        // Dropped without error if the login session is not connected.
        Network.Instance.SendLoginPacket(packet);
    }
    #endregion
    #region etc Function
    /// <summary>
    /// Same credential rules as iOSLogin, but device_serial repeats the MAC address value, no uuid
    /// is set, and carrier data is read from Application.internetReachability.
    /// </summary>
    public void Login()
    {
        C2L_Login packet = new C2L_Login();
        if (GlobalData.Instance.TryFormal)
        {
            packet.isFormal = true;
            packet.login_id = GlobalData.Instance.UserName;
            packet.password = GlobalData.Instance.Password;
            packet.email = string.Empty;
        }
        
        //회원로그인
        else if (GlobalData.Instance.CurrentLoginType == GlobalEnum.LoginType.SignUp)
        {
            packet.isFormal = true;
            packet.login_id = GlobalData.Instance.UserName;
            packet.password = GlobalData.Instance.Password;
            packet.email = GlobalData.Instance.Email;
        }
        else
        {
            packet.isFormal = false;
            packet.login_id = string.Empty;
            packet.password = string.Empty;
            packet.email = string.Empty;
        }
       
        packet.game_version = GAME_VERSION;
        packet.login_platform = LoginPlattform.Mobile;
		
		packet.usn = SOLVETRA_System_Helper.Instance.GetMacAddress();
		packet.device_serial = SOLVETRA_System_Helper.Instance.GetMacAddress();
		
        if ( Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor )
        {
            packet.device_type = System.Environment.OSVersion.ToString();
            packet.os_version = "Editor";
            packet.push_token = "None PNS token";
            packet.isCarrierDataNetwork = false;
        }
        else
        {
            packet.device_type = SOLVETRA_System_Helper.Instance.GetModel();
            packet.os_version = SOLVETRA_System_Helper.Instance.GetOSVersion();
            packet.push_token = SOLVETRA_System_Helper.Instance.GetPushServiceDeviceToken();
            packet.isCarrierDataNetwork = Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;


        }
        Network.Instance.SendLoginPacket(packet);
    }
    #endregion
    /// <summary>
    /// findAccount is reset right after the send call, whether or not SendLoginPacket actually sent
    /// anything.
    /// </summary>
    public void FindAccount()
    {
        C2L_FindAccount packet = new C2L_FindAccount();
        packet.user_email = GlobalData.Instance.Email;
        Network.Instance.SendLoginPacket(packet);
        findAccount = false;
    }
    /// <summary>
    /// Reads slots 1 to 3 of GlobalData.Instance.data as id, email and password; slot 0 is not used
    /// here. A missing slot or a null entry throws before anything is sent.
    /// </summary>
    public void PasswordFind()
    {
        C2L_FindPassword packet = new C2L_FindPassword();
        packet.user_id = GlobalData.Instance.data[1].ToString();
        packet.user_email = GlobalData.Instance.data[2].ToString();
        packet.password = GlobalData.Instance.data[3].ToString();
		
		Network.Instance.SendLoginPacket(packet);
        findPassword = false;
    }

	/// <summary>
	/// Has four branches that each return a fixed login host. Any other identifier logs, asks the
	/// application to quit and returns an empty string. Application.Quit has no effect in the
	/// editor, so there callers simply get the empty string.
	/// </summary>
	static string getLoginIP(ApplicationIdentifier identifier)
	{
		if( identifier == ApplicationIdentifier.GooglePlay )
		{
			return "play.login.example";
		}
		else if ( identifier == ApplicationIdentifier.Tstore )
		{
			return "tstore.login.example";
		}
		else if ( (int)identifier == 0 )
		{
			return "olleh.login.example";
		}
		else if ( identifier == ApplicationIdentifier.Pantech)
		{
			return "pantech.login.example";
		}
        Debug.Log("Check Identifier on get Login IP!");
        Application.Quit();
		return string.Empty;
	}

    /// <summary>
    /// Listener added on each game connection. It overwrites the profile, balances and timers from
    /// the ack, and refreshes the ticket display only when GUI_Main exists.
    /// </summary>
    private void OnG2C_GetRefreshedMyInfoAck( G2C_GetRefreshedMyInfoAck _packet )
    {
        MNS.Singleton<NetworkData>.Instance.GEM = _packet.gem;
        MNS.Singleton<NetworkData>.Instance.Coin = _packet.coin;
        MNS.Singleton<NetworkData>.Instance.eMail = _packet.email_address;
        MNS.Singleton<NetworkData>.Instance.UserNickname = _packet.player_nickname;
        MNS.Singleton<NetworkData>.Instance.UserLevel = _packet.player_level;
        MNS.Singleton<NetworkData>.Instance.UserLevelName = _packet.level_name;
        MNS.Singleton<NetworkData>.Instance.MaxLadderLevel = _packet.player_maxLadderLevel;
        MNS.Singleton<NetworkData>.Instance.MaxLadderLevelName = _packet.maxLadder_name;
        MNS.Singleton<NetworkData>.Instance.User_exp = _packet.player_exp;
        MNS.Singleton<NetworkData>.Instance.current_level_need_exp = _packet.current_level_need_exp;
        MNS.Singleton<NetworkData>.Instance.User_next_level_exp = _packet.next_level_exp;
        
        MNS.Singleton<NetworkData>.Instance.CoinRechargeAt = _packet.rechargeAt;

        MNS.Singleton<NetworkData>.Instance.TicketExpiredAt = _packet.ticket_expired_at;
        MNS.Singleton<NetworkData>.Instance.FreeTicketAt = _packet.free_ticket_at;
        MNS.Singleton<NetworkData>.Instance.ServerTime = _packet.server_time;
        Debug.LogError("Check TimeDifference: " + (System.DateTime.Now - _packet.server_time).ToString() + "          Now" + System.DateTime.Now.ToString() + "            packettime: " + _packet.server_time.ToString());
        if (GUI_Main.Instanced())
        {
            GUI_Main.Instance.UpdateTicketExpireTime();
        }
    }
#endregion        
    
#region Method
    /// <summary>
    /// Falls back to the gameplay GUI when GUI_Main.Instance is null. That fallback passes Text1,
    /// Text2 and Title but not notifyHandler, so a callback given here runs only when GUI_Main
    /// handles the popup.
    /// </summary>
    private void GUIAlertPopup(PopupControl.Kind kind, Vector3 position, PopupControl.delegatePopupNotify notifyHandler
                                , AlertData alertData)
    {
        if(GUI_Main.Instance != null)
        {
            GUI_Main.Instance.Popup(kind, position, notifyHandler, alertData);
        }
        else
        {
            GUI_GamePlay.Ptr.ShowAlertPopup(null, null, 
                                            alertData.Text1, 
                                            alertData.Text2, 
                                            alertData.Title, 
                                            string.Empty, 
                                            string.Empty
                                           );
        }
    }

    /// <summary>
    /// With GUI_Main present, the block is shown or hidden there. Otherwise the native loading view
    /// is shown or hidden, and withIndicator has no effect.
    /// </summary>
    private void GUIBlockInput(bool bShow, bool withIndicator)
    {   
        if(GUI_Main.Instance != null)
        {
            GUI_Main.Instance.BlockInput(bShow, withIndicator, true);
        }
        else
        {
            if (bShow == true)
                SOLVETRA_NativeViewHelper.Instance.ShowLoadingView();
            else
                SOLVETRA_NativeViewHelper.Instance.HideLoadingView();
        }
    }

    /// <summary>
    /// Popup callback in which only the first button acts. A connected game session is closed with
    /// the nonzero code -101, unlike the planned closes that pass 0. Otherwise a fresh login
    /// connect starts, unless a login session is already open.
    /// </summary>
    private void RetryConnectTo(int btnIndex, PopupControl.Kind popupKind)
    {
        if (btnIndex == 0)
        {
            if (m_GameServer.Connected)
            {
                m_GameServer.Disconnect(-101, "³×Æ®¿öÅ©žŠ È®ÀÎÇÏŒŒ¿ä");
            }
            else if (!m_LoginServer.Connected)
            {
                ConnectTo(MNS.ServerType.LOGIN);
            }    
        }
    }
    
    /// <summary>
    /// 설정한 서버에 연결을 끊습니다.
    /// </summary>
    public void DisconnectTo(MNS.ServerType server)
    {
        // The null checks allow calls when InitNetwork stopped early and left the sessions null.
        // Code 0 is the value both disconnect callbacks treat as a planned close.
        if (server == MNS.ServerType.LOGIN)
        {
            if (m_LoginServer != null && m_LoginServer.Connected == true)
            {
                m_LoginServer.Disconnect(0, null);
            }
        }
        else if (server == MNS.ServerType.GAME)
        {
            if (m_GameServer != null && m_GameServer.Connected == true)
            {
                m_GameServer.Disconnect(0, null);
            }
        }
    }

    /// <summary>
    /// 설정한 서버에 연결을 시도합니다.
    /// </summary>
    public bool ConnectTo(MNS.ServerType server)
    {
        // Returns false at once when the OS reports no available network interface, before either
        // session is touched.
        Debug.Log("System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() - : " + System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable());
        if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
        {
            return false;
        }

        if (server == MNS.ServerType.LOGIN)
        {
            Debug.Log("m_GameServer.Connected - " + m_GameServer.Connected + " m_LoginServer.Connected - : " + m_LoginServer.Connected );
            // for direct join - 이미 게임서버에 연결이 되어 있다면 로그인 서버에 연결하지 않는다
            if (!m_GameServer.Connected && !m_LoginServer.Connected)
            {
                // Only a SocketException from the connect call becomes false. The method still
                // returns true when the connect was skipped because a session is already open.
                try
                {
                    m_LoginServer.ConnectTo(CONNECT_HOST);
                }
                catch (SocketException)
                {

                    return false;
                }
            }
			return true;
        }
        else if (server == MNS.ServerType.GAME)
        {
            if (m_GameServer.Connected)
            {
                // if already connected to game server
                return false;
            }
                
            // The login session is closed first, so at most one session is open. The game address,
            // port and key come from NetworkData, which L2C_LoginAckHandler fills.
            if (m_LoginServer.Connected)
            {
                m_LoginServer.Disconnect(0, "Connect to GameServer");
            }

            m_GameServer.ConnectTo(MNS.Singleton<NetworkData>.Instance.GameServerIP, 
                                   MNS.Singleton<NetworkData>.Instance.GameServerPort, 
                                   MNS.Singleton<NetworkData>.Instance.GameServerConnectionKey);

			// True means the attempt has started; the outcome arrives later through
			// OnGameServerConnected.
			return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Handles a login reply. It copies profile, balances and timers into NetworkData, rebuilds the
    /// shop lists, closes the login session and opens the game session with the address and key
    /// from the packet.
    /// </summary>
    void L2C_LoginAckHandler(LoginServer session, L2C_LoginAck packet)
    {
        MNS.Singleton<NetworkData>.Instance.UserIndex = packet.userIndex;
        MNS.Singleton<NetworkData>.Instance.ResumeConnect = packet.bResume;

        MNS.Singleton<NetworkData>.Instance.UserNickname = packet.nickname;
        MNS.Singleton<NetworkData>.Instance.eMail = packet.user_email;
        

        MNS.Singleton<NetworkData>.Instance.Cash = (int)packet.cash;
        MNS.Singleton<NetworkData>.Instance.GEM = (int)packet.gem;
        MNS.Singleton<NetworkData>.Instance.Expoint = (int)packet.expoint;

        MNS.Singleton<NetworkData>.Instance.Coin = (int)packet.coin;
        // CoinRechargeAtNumCoin starts at the login coin value, as it does in the coin exchange
        // and start-check acks.
        MNS.Singleton<NetworkData>.Instance.CoinRechargeAtNumCoin = (int)packet.coin;
        Debug.LogError("CoinRechargeAtNumCoin: " + (int)packet.coin);

        MNS.Singleton<NetworkData>.Instance.TicketExpiredAt = packet.ticket_expired_at;
        MNS.Singleton<NetworkData>.Instance.CoinRechargeAt = packet.coin_recharge_at;

        // hostIp is stored as a string, which ConnectTo(GAME) reuses for later connects.
        MNS.Singleton<NetworkData>.Instance.GameServerIP = packet.hostIp.ToString();
        MNS.Singleton<NetworkData>.Instance.GameServerPort = packet.port;
        MNS.Singleton<NetworkData>.Instance.GameServerConnectionKey = packet.connectionKey;

		// A level of 0 is stored as 1, so this path never leaves level 0 in NetworkData.
		MNS.Singleton<NetworkData>.Instance.UserLevel = packet.player_level == 0 ? 1 : packet.player_level;
        MNS.Singleton<NetworkData>.Instance.UserLadderLevelUp = packet.beLadderLevelUp;
        MNS.Singleton<NetworkData>.Instance.User_exp = packet.player_exp;
        MNS.Singleton<NetworkData>.Instance.User_next_level_exp = packet.next_level_exp;
        MNS.Singleton<NetworkData>.Instance.current_level_need_exp = packet.current_level_need_exp;
        MNS.Singleton<NetworkData>.Instance.UserLevelName = packet.level_name;
        MNS.Singleton<NetworkData>.Instance.MaxLadderLevel = packet.player_maxLadderLevel;
        MNS.Singleton<NetworkData>.Instance.MaxLadderLevelName = packet.maxLadder_name;
		MNS.Singleton<NetworkData>.Instance.levelUpRewardInfo = packet.levelUpRewardInfo;

		MNS.Singleton<NetworkData>.Instance.FreeTicketAt = packet.free_ticket_at;

        MNS.Singleton<NetworkData>.Instance.ServerTime = packet.server_time;

        // The lists are cleared first, so a repeated login replaces them instead of appending.
        // Null entries are skipped, and items of any type other than Coin, Gem or Ticket are not
        // kept.
        MNS.Singleton<NetworkData>.Instance.shopCashPointList.Clear();
        MNS.Singleton<NetworkData>.Instance.shopCashGemList.Clear();
        MNS.Singleton<NetworkData>.Instance.shopCashTicketList.Clear();

        ApplicationIdentifier identifier = _ObroRelU_Application.Instance.GetAppIdentifier();

        ShopCashItem shopCashItem = null;
        for (int i = 0; i < packet.shop_cash_items.Count; ++i) 
        {
            shopCashItem = packet.shop_cash_items[i];

            if( shopCashItem == null )
                continue;

            Debug.Log("########### " + i + "- item : " + shopCashItem.ToString());

            if (shopCashItem.type == ShopCashItemType.Coin)
            {
                MNS.Singleton<NetworkData>.Instance.shopCashPointList.Add (shopCashItem);
            }
            else if (shopCashItem.type == ShopCashItemType.Gem)
            {
                MNS.Singleton<NetworkData>.Instance.shopCashGemList.Add (shopCashItem);
            }
            else if (shopCashItem.type == ShopCashItemType.Ticket)
            {
                MNS.Singleton<NetworkData>.Instance.shopCashTicketList.Add (shopCashItem);
            }
        }

        // GetRange(0, Count) gives NetworkData its own shallow list, so later changes to the
        // packet's list object do not show up there.
        MNS.Singleton<NetworkData>.Instance.ShopGameMoneyDataList = packet.shop_game_moeny_item.GetRange(0, packet.shop_game_moeny_item.Count);
        MNS.Singleton<NetworkData>.Instance.Album_Cost = packet.album_cost.GetRange(0, packet.album_cost.Count);

		MNS.Singleton<NetworkData>.Instance.recharge_max_coin = packet.max_coin;
		MNS.Singleton<NetworkData>.Instance.recharge_time = packet.recharge_time;

		MNS.Singleton<NetworkData>.Instance.account_flag = packet.account_flag;

        // The login session is closed with code 0 before the game connect. The chip info is built
        // only after ShopGameMoneyDataList has been replaced.
        m_LoginServer.Disconnect(0, string.Format("Connect to GameServer({0}:{1})", packet.hostIp, packet.port));

        GlobalData.Instance.ChangeShopGameMoneyToChipInfo(MNS.Singleton<NetworkData>.Instance.ShopGameMoneyDataList);


        // Connects directly on the GameServer object, bypassing ConnectTo's availability and
        // already-connected checks. The login event is raised after the connect call has been
        // made.
        Network.Instance.GameServer.ConnectTo(packet.hostIp.ToString(), packet.port, packet.connectionKey);

        MNS.Singleton<NetworkHandler>.Instance.Trigger_L2C_Event<L2C_LoginAck>(packet);

        if (GUI_Main.Instanced())
        {
            GUI_Main.Instance.UpdateTicketExpireTime();
        }
    }
        
    /// <summary>
    /// user_id is stored before the event, so listeners can read it from GlobalData.
    /// </summary>
    void L2C_FindAccountAck(LoginServer session, L2C_FindAccountAck packet)
    {
        GlobalData.Instance.UserName = packet.user_id;
        MNS.Singleton<NetworkHandler>.Instance.Trigger_L2C_Event<L2C_FindAccountAck>(packet);
    }
        
    void L2C_FindPasswordAck(LoginServer session, L2C_FindPasswordAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_L2C_Event<L2C_FindPasswordAck>(packet);
    }
    
    /// <summary>
    /// bPlayState is set true by G2C_PlayerGameStartCostCheckAck and back to false here or in
    /// G2C_SetMyAlbumGameplayResultAck, so it is true between a start check and its result.
    /// </summary>
    void G2C_SetGameplayResultAck(GameServer session, G2C_SetGameplayResultAck packet)
    {
        m_GameServer.bPlayState = false;
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_SetGameplayResultAck>(packet);
    }

    void G2C_RequestMusicInfoListbyAlbumIDXAck(GameServer session, G2C_RequestMusicInfoListbyAlbumIDXAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestMusicInfoListbyAlbumIDXAck>(packet);
    }

    void G2C_AddNewMyAlbumAck(GameServer session, G2C_AddNewMyAlbumAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_AddNewMyAlbumAck>(packet);
    }
    
    void G2C_SetMyAlbumMusicListAck(GameServer session, G2C_SetMyAlbumMusicListAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_SetMyAlbumMusicListAck>(packet);
    }
	
	void G2C_SetMyAlbumNewTitleAck(GameServer session, G2C_SetMyAlbumNewTitleAck packet)
	{
		MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_SetMyAlbumNewTitleAck>(packet);
	}

    void G2C_RequestMusicDetailInfoAck(GameServer session, G2C_RequestMusicDetailInfoAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestMusicDetailInfoAck>(packet);
    }


	/// <summary>
	/// The method name differs from the packet type name; the forwarded type is the packet's own,
	/// G2C_RequestAlbumListbyArtistnameIDXAck.
	/// </summary>
	void G2C_RequestAlbumListByArtistNameAck(GameServer session, G2C_RequestAlbumListbyArtistnameIDXAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestAlbumListbyArtistnameIDXAck>(packet);
    }

    void G2C_RequestMusicListByKeywordAck(GameServer session, G2C_RequestMusicListbyKeywordAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestMusicListbyKeywordAck>(packet);
    }
	
	void G2C_RequestMusicListBySortAck(GameServer session, G2C_RequestMusicListbySortAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestMusicListbySortAck>(packet);
    }

	void G2C_RequestMyAlbumListAck(GameServer session, G2C_RequestMyAlbumListAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestMyAlbumListAck>(packet);
    }

	void G2C_RequestMyAlbumMusicListAck(GameServer session, G2C_RequestMyAlbumMusicListAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestMyAlbumMusicListAck>(packet);
    }

    /// <summary>
    /// Forwards the refreshed-info packet. The NetworkData update is done by
    /// OnG2C_GetRefreshedMyInfoAck, the listener registered on each game connect.
    /// </summary>
    void G2C_GetRefreshedMyInfoAck(GameServer session, G2C_GetRefreshedMyInfoAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_GetRefreshedMyInfoAck>(packet);
    }

    void G2C_SetMyAlbumGameplayResultAck(GameServer session, G2C_SetMyAlbumGameplayResultAck packet)
    {
        m_GameServer.bPlayState = false;
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_SetMyAlbumGameplayResultAck>(packet);
    }

    /// <summary>
    /// Updates data and the ticket display only; no NetworkHandler event is raised for this packet.
    /// </summary>
    void G2C_RequestPlayerSimplyInfoAck(GameServer session, G2C_RequestPlayerSimplyInfoAck packet)
    {
        MNS.Singleton<NetworkData>.Instance.Cash = (int)packet.cash;
        MNS.Singleton<NetworkData>.Instance.GEM = (int)packet.gem;
        MNS.Singleton<NetworkData>.Instance.Coin = (int)packet.coin;
        MNS.Singleton<NetworkData>.Instance.TicketExpiredAt = packet.ticket_expired_at;
        MNS.Singleton<NetworkData>.Instance.CoinRechargeAt = packet.coin_recharge_at;
        MNS.Singleton<NetworkData>.Instance.CoinRechargeAtNumCoin = (int)packet.coin;
        Debug.LogError("CoinRechargeAtNumCoin: " + (int)packet.coin);

        if (GUI_Main.Instanced())
        {
            GUI_Main.Instance.UpdateTicketExpireTime();
        }
    }

    void G2C_AddNewMyAlbumAndAddMusicAck(GameServer session, G2C_AddNewMyAlbumAndAddMusicAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_AddNewMyAlbumAndAddMusicAck>(packet);
    }

    void G2C_TwiceAddMyAlbumAck(GameServer session, G2C_TwiceAddMyAlbumAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_TwiceAddMyAlbumAck>(packet);
    }

    void G2C_RequestMusicRankingMyRankingAck(GameServer session, G2C_RequestMusicRankingMyRankingAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestMusicRankingMyRankingAck>(packet);
    }

    void G2C_RequestPromotionAck(GameServer session, G2C_RequestPromotionAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestPromotionAck>(packet);
    }

    /// <summary>
    /// Marks play as started before raising the event, so listeners already see bPlayState as true.
    /// </summary>
    void G2C_PlayerGameStartCostCheckAck(GameServer session, G2C_PlayerGameStartCostCheckAck packet)
    {
        m_GameServer.bPlayState = true;

        MNS.Singleton<NetworkData>.Instance.Coin = packet.coin;
        MNS.Singleton<NetworkData>.Instance.GEM = packet.gem;
        MNS.Singleton<NetworkData>.Instance.CoinRechargeAt = packet.coinRechargedAt;
        MNS.Singleton<NetworkData>.Instance.CoinRechargeAtNumCoin = packet.coin;
        Debug.LogError("CoinRechargeAtNumCoin: " + packet.coin);

        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_PlayerGameStartCostCheckAck>(packet);
    }

    /// <summary>
    /// Config settings from the server are forwarded as they are; NetworkData is not touched here.
    /// </summary>
    void G2C_GameConfigSettings(GameServer session, G2C_GameConfigSettings packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_GameConfigSettings>(packet);
    }

    void G2C_PurchaseListAck(GameServer session, G2C_PurchaseListAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_PurchaseListAck>(packet);
    }

    void G2C_PurchaseMusicAck(GameServer session, G2C_PurchaseMusicAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_PurchaseMusicAck>(packet);
    }

    void G2C_PurchaseInventoryAck(GameServer session, G2C_PurchaseInventoryAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_PurchaseInventoryAck>(packet);
    }

    void G2C_PurchaseListByKeywordAck(GameServer session, G2C_PurchaseListByKeywordAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_PurchaseListByKeywordAck>(packet);
    }

    void G2C_RequestMusicListFilterAck(GameServer session, G2C_RequestMusicListFilterAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestMusicListFilterAck>(packet);
    }

    void G2C_RequestBoughtMusicListAck(GameServer session, G2C_RequestBoughtMusicListAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestBoughtMusicListAck>(packet);
    }

    void G2C_RequestHiddenMusicListAck(GameServer session, G2C_RequestHiddenMusicListAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestHiddenMusicListAck>(packet);
    }

    void G2C_RequestAdditionBuyCardAck(GameServer session, G2C_RequestAdditionBuyCardAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestAdditionBuyCardAck>(packet);
    }

    void G2C_PlayerMissionSpot(GameServer session, G2C_PlayerMissionSpot packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_PlayerMissionSpot>(packet);
    }

    void G2C_RequestMyMissionInfoAck(GameServer session, G2C_RequestMyMissionInfoAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestMyMissionInfoAck>(packet);
    }

    void G2C_RequestReviewWriteAck(GameServer session, G2C_RequestReviewWriteAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestReviewWriteAck>(packet);
    }

    /// <summary>
    /// Registration, SMS code and confirmation replies are forwarded as three separate events.
    /// </summary>
    void G2C_RequestAccountRegistAck(GameServer session, G2C_RequestAccountRegistAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestAccountRegistAck>(packet);
    }

    void G2C_RequestSMSAuthcodeAck(GameServer session, G2C_RequestSMSAuthcodeAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestSMSAuthcodeAck>(packet);
    }

    void G2C_RequestRegistConfirmAck(GameServer session, G2C_RequestRegistConfirmAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestRegistConfirmAck>(packet);
    }

    /// <summary>
    /// New and old random-play replies are separate packet types, each forwarded on its own.
    /// </summary>
    void G2C_RequestNewRandomPlayAck(GameServer session, G2C_RequestNewRandomPlayAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestNewRandomPlayAck>(packet);
    }

    void G2C_RequestRandomPlayAck(GameServer session, G2C_RequestRandomPlayAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestRandomPlayAck>(packet);
    }

    /// <summary>
    /// Ad video start and end replies are forwarded without changing NetworkData.
    /// </summary>
    void G2C_RequestWatchAdVideoStartAck(GameServer session, G2C_RequestWatchAdVideoStartAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestWatchAdVideoStartAck>(packet);
    }

    void G2C_RequestWatchAdVideoEndAck(GameServer session, G2C_RequestWatchAdVideoEndAck packet)
    {
        MNS.Singleton<NetworkHandler>.Instance.Trigger_G2C_Event<G2C_RequestWatchAdVideoEndAck>(packet);
    }
}
