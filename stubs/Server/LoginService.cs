// Stand-in of the game's login server: checks the client's version, logs a guest (by device) or a
// registered id in, and hands over to the game server with a connection key.
using System;
using System.IO;
using System.Linq;
using MNS;

namespace ServerStandIn
{
	public class LoginService : Service
	{
		readonly Servers m_Servers;

		public LoginService( Servers servers )
			: base( servers.State, typeof(PID_C2L) )
		{
			m_Servers = servers;
		}

		protected override bool Hello( Connection c, short id, BinaryReader hello )
		{
			if( id != Session.HELLO_VERSIONED )
			{
				c.Kick( DisconnectErrorCode.ChannelNotActivated, "expected a versioned hello" );
				return false;
			}
			string app = (string)PacketCodec.ReadValue( hello, typeof(string) );
			string version = (string)PacketCodec.ReadValue( hello, typeof(string) );
			if( version != State.GameVersion )
			{
				c.Kick( DisconnectErrorCode.VersionCheckError, "version " + version + " is not " + State.GameVersion );
				return false;
			}
			return true;
		}

		protected override void Answer( Connection c, object request )
		{
			C2L_Login login = request as C2L_Login;
			C2L_LoginForiOS ios = request as C2L_LoginForiOS;
			if( login != null )
			{
				LogIn( c, login.isFormal, login.login_id, login.password, login.device_serial, login.game_version );
			}
			else if( ios != null )
			{
				LogIn( c, ios.isFormal, ios.login_id, ios.password, ios.uuid, ios.game_version );
			}
			else if( request is C2L_FindAccount )
			{
				C2L_FindAccount find = (C2L_FindAccount)request;
				User user = State.Players.users.FirstOrDefault( u => !string.IsNullOrEmpty( u.login_id ) && u.email == find.user_email );
				c.Send( new L2C_FindAccountAck { user_id = (user != null) ? user.login_id : string.Empty } );
			}
			else if( request is C2L_FindPassword )
			{
				C2L_FindPassword find = (C2L_FindPassword)request;
				User user = State.FindUser( find.user_id );
				L2C_FindPasswordAck ack = new L2C_FindPasswordAck();
				if( user == null || user.email != find.user_email || string.IsNullOrEmpty( find.password ) )
				{
					ack.return_code = 1;
				}
				else
				{
					user.password = find.password;
				}
				c.Send( ack );
			}
		}

		void LogIn( Connection c, bool formal, string loginId, string password, string device, string version )
		{
			if( version != State.GameVersion )
			{
				c.Kick( DisconnectErrorCode.VersionCheckError, "version " + version + " is not " + State.GameVersion );
				return;
			}

			User user;
			if( formal )
			{
				user = State.FindUser( loginId );
				if( user == null )
				{
					c.Kick( DisconnectErrorCode.MemberShipNotFound, "no account " + loginId );
					return;
				}
				if( user.password != password )
				{
					c.Kick( DisconnectErrorCode.MemberShipError, "wrong password" );
					return;
				}
			}
			else
			{
				user = State.Guest( device );
			}
			Servers.Log( "login " + user.nickname + (formal ? "" : " (guest)") );

			DateTime now = DateTime.Now;
			State.Recharge( user, now );
			Level level = State.LevelOf( user.exp );
			Level next = State.NextLevel( level );

			L2C_LoginAck ack = new L2C_LoginAck();
			ack.userIndex = user.user_idx;
			ack.bResume = user.key != 0;
			ack.nickname = user.nickname;
			ack.user_email = user.email;
			ack.account_flag = user.account_flag;
			ack.cash = user.cash;
			ack.gem = user.gem;
			ack.expoint = user.expoint;
			ack.coin = user.coin;
			ack.max_coin = State.Rules.max_coin;
			ack.recharge_time = State.Rules.recharge_minutes;
			ack.ticket_expired_at = user.ticket_expired_at;
			ack.coin_recharge_at = user.coin_recharge_at;
			ack.free_ticket_at = user.free_ticket_at;
			ack.server_time = now;
			ack.hostIp = "127.0.0.1";
			ack.port = m_Servers.GamePort;
			ack.connectionKey = State.IssueKey( user );
			ack.player_level = (byte)level.level;
			ack.beLadderLevelUp = level.level > user.shown_level;
			ack.player_exp = user.exp;
			ack.next_level_exp = next.exp;
			ack.current_level_need_exp = level.exp;
			ack.level_name = level.name;
			ack.player_maxLadderLevel = (byte)State.MaxLevel.level;
			ack.maxLadder_name = State.MaxLevel.name;
			ack.levelUpRewardInfo = GameService.LevelUps( State, user.shown_level, level.level );
			ack.shop_cash_items = State.Rules.shop_cash_items;
			ack.shop_game_moeny_item = State.Rules.shop_game_money_items;
			ack.album_cost = State.Rules.album_cost;
			c.Send( ack );

			user.shown_level = level.level;
			if( user.account_flag == 2 )
			{
				user.account_flag = 3;
			}
		}
	}
}
