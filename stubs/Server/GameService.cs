// Stand-in of the game's game server: takes the connection key from the login, then answers each
// request with its ack (paired by name: C2G_X with G2C_XAck, and the few pairs of PacketId.cs that differ),
// computed from the request and the shared state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using MNS;

namespace ServerStandIn
{
	public class GameService : Service
	{
		const int Refused = 1;			// a request the state refuses (no such album, no phone number)
		const int NoSong = 90001;
		const int CashShort = 90001;
		const int CoinsShort = 90002;
		const int GemsShort = 90003;
		const int Unpaid = 9999;		// a store receipt that is not taken as paid

		readonly Dictionary<Type, MethodInfo> m_Answers = new Dictionary<Type, MethodInfo>();

		public GameService( Servers servers )
			: base( servers.State, typeof(PID_C2G) )
		{
			foreach( MethodInfo method in GetType().GetMethods( BindingFlags.Instance | BindingFlags.NonPublic ) )
			{
				ParameterInfo[] parameters = method.GetParameters();
				if( method.Name == "On" && parameters.Length == 2 )
				{
					m_Answers[parameters[1].ParameterType] = method;
				}
			}
		}

		protected override bool Hello( Connection c, short id, BinaryReader hello )
		{
			if( id != Session.HELLO_PASSED )
			{
				c.Kick( DisconnectErrorCode.ChannelNotActivated, "expected a passed hello" );
				return false;
			}
			PacketCodec.ReadValue( hello, typeof(string) );
			long key = (long)PacketCodec.ReadValue( hello, typeof(long) );
			User user = State.UserOfKey( key );
			if( user == null )
			{
				c.Kick( DisconnectErrorCode.PLA_EXPIRED_USER_SESSION, "unknown connection key" );
				return false;
			}
			// One session a player: a newer one with the same account closes the older.
			foreach( Connection other in OpenConnections() )
			{
				if( other != c && other.User == user && !other.Kicked )
				{
					other.Kick( DisconnectErrorCode.LoginDuplication, "logged in elsewhere" );
				}
			}
			c.User = user;
			return true;
		}

		protected override void Answer( Connection c, object request )
		{
			MethodInfo method;
			if( !m_Answers.TryGetValue( request.GetType(), out method ) )
			{
				Servers.Log( "no answer to " + request.GetType().Name );
				return;
			}
			State.Recharge( c.User, DateTime.Now );
			object ack = method.Invoke( this, new object[] { c.User, request } );
			if( ack != null )
			{
				c.Send( ack );
			}
			if( request is C2G_SetGameplayResult )
			{
				c.Send( MissionSpot( c.User, ((C2G_SetGameplayResult)request).isDemo ? 0 : 1 ) );
			}
			else if( request is C2G_SetMyAlbumGameplayResult && ((C2G_SetMyAlbumGameplayResult)request).resultList != null )
			{
				c.Send( MissionSpot( c.User, ((C2G_SetMyAlbumGameplayResult)request).resultList.Count( r => !r.isDemo ) ) );
			}
		}

		#region Songs and lists
		_GetMusicInfobyAlbumIDX Info( User u, Song s, byte key )
		{
			Score best = u.Best( s.music_idx, key );
			_GetMusicInfobyAlbumIDX info = new _GetMusicInfobyAlbumIDX();
			info.music_idx = s.music_idx;
			info.title = s.title;
			info.music_artist_name = s.artist;
			info.music_artist_name_idx = s.artist_idx;
			info.level = s.Level( key );
			info.grade = (best != null) ? best.grade : (byte)0;
			info.album_asset_idx = s.Album.asset;
			info.music_asset_idx = s.asset;
			info.music_key = s.key;
			info.purchase_type = PurchaseType( u, s );
			info.purchase_cash_cost = u.Owns( s ) ? 0 : s.play_cost;
			info.play_gem_cost = s.price;
			info.origin_purchase_cost = s.origin_price;
			info.ranker_best_score = (best != null) ? best.score : 0;
			info.popularity = s.popularity;
			info.is_new = s.is_new;
			info.is_hot = s.is_hot;
			info.created_at = s.created_at;
			return info;
		}

		// A bought song reads 6 (with coins) or 7 (with gems), as MusicSelect marks it after a purchase.
		static byte PurchaseType( User u, Song s )
		{
			if( s.purchase_type != 0 && u.Owns( s ) )
			{
				return (byte)(s.purchase_type == 1 ? 6 : 7);
			}
			return s.purchase_type;
		}

		static T Copy<T>( object source ) where T : new()
		{
			T target = new T();
			foreach( FieldInfo field in source.GetType().GetFields() )
			{
				FieldInfo to = typeof(T).GetField( field.Name );
				if( to != null )
				{
					to.SetValue( target, field.GetValue( source ) );
				}
			}
			return target;
		}

		IEnumerable<Song> Listed
		{
			get { return State.Songs.Where( s => !s.hidden ); }
		}

		List<_GetMusicInfo> Page( User u, IEnumerable<Song> songs, byte key, int page )
		{
			return Page<_GetMusicInfo>( u, songs, key, page );
		}

		List<T> Page<T>( User u, IEnumerable<Song> songs, byte key, int page ) where T : _GetMusicInfo, new()
		{
			int size = Math.Max( 1, State.Catalog.page_size );
			return songs.Skip( Math.Max( 0, page - 1 ) * size ).Take( size ).Select( s => {
				T info = Copy<T>( Info( u, s, key ) );
				info.album_idx = s.Album.album_idx;
				return info;
			} ).ToList();
		}

		int MaxPage( IEnumerable<Song> songs )
		{
			int size = Math.Max( 1, State.Catalog.page_size );
			return Math.Max( 1, (songs.Count() + size - 1) / size );
		}

		G2C_RequestMusicListAck On( User u, C2G_RequestMusicList p )
		{
			IEnumerable<Song> songs = Listed;
			switch( (MUSIC_LIST_TYPE)p.list_type )
			{
			case MUSIC_LIST_TYPE.NEW: songs = songs.Where( s => s.is_new ); break;
			case MUSIC_LIST_TYPE.HOT: songs = songs.Where( s => s.is_hot ); break;
			case MUSIC_LIST_TYPE.FREE: songs = songs.Where( s => s.purchase_type == 0 ); break;
			}
			return new G2C_RequestMusicListAck { musicList = Page( u, songs, p.key_level_type, p.page ), current_page = p.page, max_page = MaxPage( songs ) };
		}

		G2C_RequestMusicListbyKeywordAck On( User u, C2G_RequestMusicListbyKeyword p )
		{
			string word = (p.keyword ?? string.Empty).ToLowerInvariant();
			Func<Song, string> text = s => s.title;
			if( p.keyword_music_list_type == (byte)KEYWORD_MUSIC_LIST_TYPE.BY_ARTIST ) text = s => s.artist;
			if( p.keyword_music_list_type == (byte)KEYWORD_MUSIC_LIST_TYPE.BY_ALBUM_TITLE ) text = s => s.Album.title;
			IEnumerable<Song> songs = Listed.Where( s => text( s ).ToLowerInvariant().Contains( word ) );
			return new G2C_RequestMusicListbyKeywordAck { musicList = Page( u, songs, p.key_level_type, p.page ), current_page = p.page };
		}

		G2C_RequestMusicListbySortAck On( User u, C2G_RequestMusicListbySort p )
		{
			IEnumerable<Song> songs = Listed;
			if( p.initial != '\0' && p.initial != ' ' )
			{
				songs = songs.Where( s => s.title.StartsWith( p.initial.ToString(), StringComparison.OrdinalIgnoreCase ) );
			}
			Func<Song, object> key = s => s.Level( p.key_level_type );
			switch( (SORT_MUSIC_LIST_TYPE)p.sort_music_list_type )
			{
			case SORT_MUSIC_LIST_TYPE.ARTIST: key = s => s.artist; break;
			case SORT_MUSIC_LIST_TYPE.TITLE: key = s => s.title; break;
			case SORT_MUSIC_LIST_TYPE.INVENTORY: key = s => u.Owns( s ) ? 0 : 1; break;
			}
			songs = p.is_asc ? songs.OrderBy( key ).ToList() : songs.OrderByDescending( key ).ToList();
			return new G2C_RequestMusicListbySortAck { musicList = Page( u, songs, p.key_level_type, p.page ), current_page = p.page, max_page = MaxPage( songs ) };
		}

		G2C_RequestMusicListFilterAck On( User u, C2G_RequestMusicListFilter p )
		{
			IEnumerable<Song> songs = Listed.Where( s => p.list_type == 0 || s.genre == p.list_type );
			return new G2C_RequestMusicListFilterAck { musicList = Page( u, songs, p.key_level_type, p.page ), current_page = p.page, max_page = MaxPage( songs ) };
		}

		G2C_RequestBoughtMusicListAck On( User u, C2G_RequestBoughtMusicList p )
		{
			return new G2C_RequestBoughtMusicListAck { musicList = Page( u, State.Songs.Where( u.Owns ), p.key_level_type, p.page ), current_page = p.page };
		}

		G2C_RequestHiddenMusicListAck On( User u, C2G_RequestHiddenMusicList p )
		{
			return new G2C_RequestHiddenMusicListAck { musicList = Page( u, State.Songs.Where( s => s.hidden ), p.key_level_type, p.page ), current_page = p.page };
		}

		G2C_RequestAlbumListbyArtistnameIDXAck On( User u, C2G_RequestAlbumListbyArtistnameIDX p )
		{
			IEnumerable<Song> songs = Listed.Where( s => s.artist_idx == p.artist_name_idx );
			return new G2C_RequestAlbumListbyArtistnameIDXAck { artist_name_idx = p.artist_name_idx, musicList = Page( u, songs, 0, p.page ), current_page = p.page };
		}

		G2C_RequestMusicInfoListbyAlbumIDXAck On( User u, C2G_RequestMusicInfoListbyAlbumIDX p )
		{
			Album album = State.FindAlbum( p.album_idx );
			List<_GetMusicInfobyAlbumIDX> list = (album == null) ? new List<_GetMusicInfobyAlbumIDX>()
				: album.songs.Where( s => !s.hidden ).Select( s => Info( u, s, p.key_level_type ) ).ToList();
			return new G2C_RequestMusicInfoListbyAlbumIDXAck { album_idx = p.album_idx, my_coin = u.coin, CoinRechargeAt = u.coin_recharge_at, list = list };
		}

		G2C_RequestMusicDetailInfoAck On( User u, C2G_RequestMusicDetailInfo p )
		{
			G2C_RequestMusicDetailInfoAck ack = new G2C_RequestMusicDetailInfoAck();
			Song song = State.FindSong( p.music_idx );
			if( song == null )
			{
				return ack;
			}
			Score best = u.Best( song.music_idx, p.key_level_type );
			ack.album_title = song.Album.title;
			ack.album_release_date = song.Album.release_date;
			ack.best_score = (best != null) ? best.score : 0;
			ack.grade = (best != null) ? best.grade : (byte)0;
			ack.isPerfect = best != null && best.grade >= 100;
			ack.purchase_type = PurchaseType( u, song );
			ack.purchase_gem_cost = song.price;
			ack.purchase_origin_cost = song.origin_price;
			ack.rankList = State.Ranking( song.music_idx, p.key_level_type ).Take( 10 ).Select( r => new _GetRankInfo {
				ranker_nickname = r.nickname, ranker_best_score = r.score, ranker_level = r.level, ranker_country = r.country } ).ToList();
			return ack;
		}

		G2C_RequestMusicRankingMyRankingAck On( User u, C2G_RequestMusicRankingMyRanking p )
		{
			G2C_RequestMusicRankingMyRankingAck ack = new G2C_RequestMusicRankingMyRankingAck();
			Song song = State.FindSong( p.music_idx );
			if( song == null )
			{
				return ack;
			}
			Score best = u.Best( song.music_idx, p.key_level_type );
			Rank top = State.Ranking( song.music_idx, p.key_level_type ).FirstOrDefault();
			ack.album_title = song.Album.title;
			ack.album_release_date = song.Album.release_date;
			ack.best_score = (best != null) ? best.score : 0;
			if( top != null )
			{
				ack.top_ranker_nickname = top.nickname;
				ack.top_ranker_best_score = top.score;
				ack.top_ranker_country = top.country;
				ack.top_ranker_level = top.level;
			}
			ack.purchase_type = PurchaseType( u, song );
			ack.purchase_gem_cost = song.price;
			ack.origin_purchase_cost = song.origin_price;
			return ack;
		}

		G2C_RequestRandomPlayAck On( User u, C2G_RequestRandomPlay p )
		{
			Song s = RandomSong( 0 );
			return new G2C_RequestRandomPlayAck { album_idx = s.Album.album_idx, music_idx = s.music_idx, album_asset_idx = s.Album.asset, music_asset_idx = s.asset,
				title = s.title, music_artist_name = s.artist, purchase_cash_cost = u.Owns( s ) ? 0 : s.play_cost, music_key = s.key };
		}

		G2C_RequestNewRandomPlayAck On( User u, C2G_RequestNewRandomPlay p )
		{
			Song s = RandomSong( p.last_played_music_idx );
			return new G2C_RequestNewRandomPlayAck { album_idx = s.Album.album_idx, music_idx = s.music_idx, album_asset_idx = s.Album.asset, music_asset_idx = s.asset,
				title = s.title, music_artist_name = s.artist, purchase_cash_cost = u.Owns( s ) ? 0 : s.play_cost, music_key = s.key, music_level = s.Level( p.key_level_type ) };
		}

		Song RandomSong( int notThis )
		{
			List<Song> songs = Listed.Where( s => s.music_idx != notThis ).ToList();
			if( songs.Count == 0 )
			{
				songs = Listed.ToList();
			}
			return songs[State.NextRandom( songs.Count )];
		}
		#endregion

		#region My albums
		// My albums are numbered from 1 in list order (GUI_AddAlbum sends position + 1); 0 or -1 is an empty slot.
		MyAlbum MyAlbumAt( User u, int idx )
		{
			return (idx >= 1 && idx <= u.my_albums.Count) ? u.my_albums[idx - 1] : null;
		}

		List<int> Slots( params int[] slots )
		{
			return slots.Where( idx => idx > 0 && State.FindSong( idx ) != null ).Take( 10 ).ToList();
		}

		// The n-th album costs album_cost[n] gems (the last price past the list's end).
		int NewAlbum( User u, string title, List<int> songs, out long gem )
		{
			List<int> costs = State.Rules.album_cost;
			int cost = (costs.Count == 0) ? 0 : costs[Math.Min( u.my_albums.Count, costs.Count - 1 )];
			gem = u.gem;
			if( u.gem < cost )
			{
				return GemsShort;
			}
			u.gem -= cost;
			gem = u.gem;
			u.my_albums.Add( new MyAlbum { title = title ?? string.Empty, songs = songs } );
			return 0;
		}

		G2C_RequestMyAlbumListAck On( User u, C2G_RequestMyAlbumList p )
		{
			List<_GetMyAlbumInfo> list = new List<_GetMyAlbumInfo>();
			foreach( MyAlbum album in u.my_albums )
			{
				_GetMyAlbumInfo info = new _GetMyAlbumInfo { title = album.title };
				for( int i = 0; i < 10; ++i )
				{
					typeof(_GetMyAlbumInfo).GetField( "album_music_idx" + (i + 1) ).SetValue( info, (i < album.songs.Count) ? album.songs[i] : -1 );
				}
				list.Add( info );
			}
			return new G2C_RequestMyAlbumListAck { albumList = list };
		}

		G2C_RequestMyAlbumMusicListAck On( User u, C2G_RequestMyAlbumMusicList p )
		{
			List<_GetMusicInfobyMyAlbumIDX> list = new List<_GetMusicInfobyMyAlbumIDX>();
			MyAlbum album = MyAlbumAt( u, p.myalbum_idx );
			if( album != null )
			{
				foreach( Song s in album.songs.Select( idx => State.FindSong( idx ) ).Where( s => s != null ) )
				{
					_GetMusicInfobyMyAlbumIDX info = Copy<_GetMusicInfobyMyAlbumIDX>( Info( u, s, p.key_level_type ) );
					info.album_idx = s.Album.album_idx;
					list.Add( info );
				}
			}
			return new G2C_RequestMyAlbumMusicListAck { myalbum_idx = p.myalbum_idx, musicList = list };
		}

		G2C_AddNewMyAlbumAck On( User u, C2G_AddNewMyAlbum p )
		{
			long gem;
			int code = NewAlbum( u, p.new_myalbum_title, new List<int>(), out gem );
			return new G2C_AddNewMyAlbumAck { pre_album_idx = p.pre_album_idx, new_myalbum_idx = u.my_albums.Count, new_myalbum_title = p.new_myalbum_title, result_gem = gem, return_code = code };
		}

		G2C_AddNewMyAlbumAndAddMusicAck On( User u, C2G_AddNewMyAlbumAndAddMusic p )
		{
			long gem;
			List<int> songs = Slots( p.slot1_music_idx, p.slot2_music_idx, p.slot3_music_idx, p.slot4_music_idx, p.slot5_music_idx,
				p.slot6_music_idx, p.slot7_music_idx, p.slot8_music_idx, p.slot9_music_idx, p.slot10_music_idx );
			int code = NewAlbum( u, p.new_myalbum_title, songs, out gem );
			return new G2C_AddNewMyAlbumAndAddMusicAck { new_myalbum_idx = u.my_albums.Count, pre_album_idx = p.pre_album_idx, new_myalbum_title = p.new_myalbum_title, result_gem = gem, return_code = code };
		}

		// A copy of an album (a catalog album, else one of mine) as a new album of mine.
		G2C_TwiceAddMyAlbumAck On( User u, C2G_TwiceAddMyAlbum p )
		{
			Album album = State.FindAlbum( p.pre_album_idx );
			MyAlbum mine = MyAlbumAt( u, p.pre_album_idx );
			List<int> songs = (album != null) ? album.songs.Where( s => !s.hidden ).Select( s => s.music_idx ).Take( 10 ).ToList()
				: (mine != null) ? new List<int>( mine.songs ) : new List<int>();
			string title = string.IsNullOrEmpty( p.myalbum_title ) ? p.firstAlbum_title : p.myalbum_title;
			long gem;
			int code = NewAlbum( u, title, songs, out gem );
			return new G2C_TwiceAddMyAlbumAck { new_myalbum_idx = u.my_albums.Count, pre_album_idx = p.pre_album_idx, myalbum_title = title, result_gem = gem, return_code = code };
		}

		G2C_SetMyAlbumMusicListAck On( User u, C2G_SetMyAlbumMusicList p )
		{
			MyAlbum album = MyAlbumAt( u, p.myalbum_idx );
			if( album == null )
			{
				return new G2C_SetMyAlbumMusicListAck { return_code = Refused };
			}
			album.songs = Slots( p.slot1_music_idx, p.slot2_music_idx, p.slot3_music_idx, p.slot4_music_idx, p.slot5_music_idx,
				p.slot6_music_idx, p.slot7_music_idx, p.slot8_music_idx, p.slot9_music_idx, p.slot10_music_idx );
			return new G2C_SetMyAlbumMusicListAck();
		}

		G2C_SetMyAlbumNewTitleAck On( User u, C2G_SetMyAlbumNewTitle p )
		{
			MyAlbum album = MyAlbumAt( u, p.myalbum_idx );
			if( album == null || string.IsNullOrEmpty( p.new_myalbum_title ) )
			{
				return new G2C_SetMyAlbumNewTitleAck { return_code = Refused };
			}
			album.title = p.new_myalbum_title;
			return new G2C_SetMyAlbumNewTitleAck();
		}
		#endregion

		#region Play
		// A play costs the song's coins unless it is owned, a demo or a ticket runs; each chip costs its
		// price in gems.
		G2C_PlayerGameStartCostCheckAck CostCheck( User u, int musicIdx, bool demo, params string[] chips )
		{
			G2C_PlayerGameStartCostCheckAck ack = new G2C_PlayerGameStartCostCheckAck();
			Song song = State.FindSong( musicIdx );
			int coins = 0;
			int gems = 0;
			if( song == null )
			{
				ack.return_code = NoSong;
			}
			else if( !demo )
			{
				bool ticket = u.ticket_expired_at > DateTime.Now;
				coins = (u.Owns( song ) || ticket) ? 0 : song.play_cost;
				foreach( string chip in chips )
				{
					if( !string.IsNullOrWhiteSpace( chip ) && chip != "None" )
					{
						ShopGameMoneyItem item = State.Rules.shop_game_money_items.FirstOrDefault( i => i.product_name == chip );
						gems += (item != null) ? item.price : 1;
					}
				}
				ack.return_code = (u.coin < coins) ? CoinsShort : (u.gem < gems) ? GemsShort : 0;
			}
			if( ack.return_code == 0 && song != null )
			{
				if( u.coin >= State.Rules.max_coin && u.coin - coins < State.Rules.max_coin )
				{
					u.coin_recharge_at = DateTime.Now;
				}
				u.coin -= coins;
				u.gem -= gems;
				ack.music_bpm = song.bpm;
			}
			ack.coin = u.coin;
			ack.gem = u.gem;
			ack.coinRechargedAt = u.coin_recharge_at;
			return ack;
		}

		G2C_PlayerGameStartCostCheckAck On( User u, C2G_ImprovePlayerGameStartCostCheck p )
		{
			return CostCheck( u, p.music_idx, p.isDemo, p.random, p.item1, p.item2 );
		}

		G2C_PlayerGameStartCostCheckAck On( User u, C2G_PlayerGameStartCostCheck p )
		{
			return CostCheck( u, p.music_idx, p.isDemo, p.random.ToString(), p.item1.ToString(), p.item2.ToString() );
		}

		// The grade is the share of the notes hit, a good counting half: 0 to 100.
		static byte Grade( int total, int excellent, int good )
		{
			return (total <= 0) ? (byte)0 : (byte)Math.Min( 100, (excellent * 100 + good * 50) / total );
		}

		// Saves a score; true when it is the player's new best.
		static bool Save( User u, int musicIdx, byte key, int score, byte grade )
		{
			Score best = u.Best( musicIdx, key );
			if( best == null )
			{
				u.best.Add( new Score { music_idx = musicIdx, key_level_type = key, score = score, grade = grade } );
				return true;
			}
			if( score <= best.score )
			{
				return false;
			}
			best.score = score;
			best.grade = Math.Max( best.grade, grade );
			return true;
		}

		public static List<LevelUpReward> LevelUps( ServerState state, int from, int to )
		{
			return state.Rules.levels.Where( l => l.level > from && l.level <= to ).Select( l => new LevelUpReward { now_level = (byte)l.level } ).ToList();
		}

		G2C_SetGameplayResultAck On( User u, C2G_SetGameplayResult p )
		{
			G2C_SetGameplayResultAck ack = new G2C_SetGameplayResultAck();
			Song song = State.FindSong( p.music_idx );
			int score = (p.score != null) ? p.score.score : 0;
			ack.grade = Grade( p.total_note, p.excellent_count, p.good_count );
			int before = State.LevelOf( u.exp ).level;
			if( song != null && !p.isDemo )
			{
				ack.is_new_record = Save( u, song.music_idx, p.key_level_type, score, ack.grade );
				ack.reward_gem = (ack.grade >= State.Rules.clear_grade) ? State.Rules.clear_gem : 0;
				ack.reward_exp = score / Math.Max( 1, State.Rules.score_per_exp );
				u.gem += ack.reward_gem;
				u.exp += ack.reward_exp;
			}
			if( song != null )
			{
				Score best = u.Best( song.music_idx, p.key_level_type );
				Rank top = State.Ranking( song.music_idx, p.key_level_type ).FirstOrDefault();
				ack.album_title = song.Album.title;
				ack.album_release_date = song.Album.release_date;
				ack.best_score = (best != null) ? best.score : 0;
				if( top != null )
				{
					ack.top_ranker_nickname = top.nickname;
					ack.top_ranker_level = top.level;
					ack.top_ranker_best_score = top.score;
					ack.top_ranker_country = top.country;
				}
				ack.purchase_type = PurchaseType( u, song );
				ack.purchase_gem_cost = song.price;
				ack.purchase_origin_cost = song.origin_price;
			}
			Level level = State.LevelOf( u.exp );
			ack.now_coin = u.coin;
			ack.now_exp = u.exp;
			ack.now_level = (byte)level.level;
			ack.beLevelUp = level.level > before;
			ack.levelupRewardInfo = LevelUps( State, before, level.level );
			u.shown_level = level.level;
			return ack;
		}

		G2C_SetMyAlbumGameplayResultAck On( User u, C2G_SetMyAlbumGameplayResult p )
		{
			G2C_SetMyAlbumGameplayResultAck ack = new G2C_SetMyAlbumGameplayResultAck { list = new List<P_SongAddedGemList>() };
			int before = State.LevelOf( u.exp ).level;
			foreach( C2G_AlbumPlayResult r in p.resultList ?? new List<C2G_AlbumPlayResult>() )
			{
				Song song = State.FindSong( r.music_idx );
				if( song == null || r.isDemo )
				{
					continue;
				}
				int score = (r.score != null) ? r.score.score : 0;
				byte grade = Grade( r.total_note, r.excellent_count, r.good_count );
				Save( u, song.music_idx, p.key_level_type, score, grade );
				int gem = (grade >= State.Rules.clear_grade) ? State.Rules.clear_gem : 0;
				int exp = score / Math.Max( 1, State.Rules.score_per_exp );
				ack.list.Add( new P_SongAddedGemList { music_idx = song.music_idx, grade = grade, added_gem = gem, added_exp = exp } );
				ack.added_gem += gem;
				ack.added_exp += exp;
			}
			u.gem += ack.added_gem;
			u.exp += ack.added_exp;
			Level level = State.LevelOf( u.exp );
			ack.reward_exp = ack.added_exp;
			ack.now_exp = u.exp;
			ack.now_level = (byte)level.level;
			ack.beLevelUp = level.level > before;
			ack.levelupRewardInfo = LevelUps( State, before, level.level );
			u.shown_level = level.level;
			return ack;
		}
		#endregion

		#region Player, missions, settings
		G2C_GetRefreshedMyInfoAck On( User u, C2G_GetRefreshedMyInfo p )
		{
			Level level = State.LevelOf( u.exp );
			return new G2C_GetRefreshedMyInfoAck {
				gem = u.gem, coin = u.coin, expoint = u.expoint, rechargeAt = u.coin_recharge_at, ticket_expired_at = u.ticket_expired_at,
				free_ticket_at = u.free_ticket_at, server_time = DateTime.Now, account_state = u.account_flag, email_address = u.email,
				player_nickname = u.nickname, player_level = (byte)level.level, player_maxLadderLevel = (byte)State.MaxLevel.level,
				player_exp = u.exp, current_level_need_exp = level.exp, next_level_exp = State.NextLevel( level ).exp,
				level_name = level.name, maxLadder_name = State.MaxLevel.name };
		}

		G2C_RequestPlayerSimplyInfoAck On( User u, C2G_RequestPlayerSimplyInfo p )
		{
			return new G2C_RequestPlayerSimplyInfoAck { cash = u.cash, gem = u.gem, coin = u.coin, coin_recharge_at = u.coin_recharge_at, ticket_expired_at = u.ticket_expired_at };
		}

		G2C_GameConfigSettings On( User u, C2G_GameConfigSettings p )
		{
			G2C_GameConfigSettings c = State.Rules.config;
			return new G2C_GameConfigSettings { isAddPopcorn = c.isAddPopcorn, isAddFresca = c.isAddFresca, isWebPurchase = c.isWebPurchase, isOnLBS = c.isOnLBS,
				isUseLifeGauge = c.isUseLifeGauge, isInMobiUse = c.isInMobiUse, ownCountry = c.ownCountry, review_interval = c.review_interval,
				review_reward = u.reviewed ? 0 : State.Rules.review_reward_coin };
		}

		G2C_RequestPromotionAck On( User u, C2G_RequestPromotion p )
		{
			return new G2C_RequestPromotionAck { promotion_list = new List<L_Promotions>() };
		}

		G2C_RequestReviewWriteAck On( User u, C2G_RequestReviewWrite p )
		{
			bool give = !u.reviewed;
			if( give )
			{
				u.reviewed = true;
				u.coin += State.Rules.review_reward_coin;
			}
			return new G2C_RequestReviewWriteAck { is_give = give, point = u.coin };
		}

		// The missions are a ladder of steps, one climbed by each play that is not a demo, reset daily.
		void ResetMissions( User u )
		{
			if( DateTime.Now >= u.mission_reset_at )
			{
				u.mission_step = 0;
				u.mission_reset_at = DateTime.Today.AddDays( 1 );
			}
		}

		G2C_RequestMyMissionInfoAck On( User u, C2G_RequestMyMissionInfo p )
		{
			ResetMissions( u );
			return new G2C_RequestMyMissionInfoAck { missionInfo = new Reward(), nextResetTime = u.mission_reset_at,
				is_Completed = u.mission_step >= State.Rules.mission_steps, myMissionInfo = State.Rules.missions };
		}

		G2C_PlayerMissionSpot MissionSpot( User u, int plays )
		{
			ResetMissions( u );
			G2C_PlayerMissionSpot spot = new G2C_PlayerMissionSpot();
			int steps = Math.Max( 0, Math.Min( plays, State.Rules.mission_steps - u.mission_step ) );
			bool climbed = steps > 0;
			u.mission_step += (byte)steps;
			spot.isComplete = u.mission_step >= State.Rules.mission_steps;
			spot.isReward = climbed && spot.isComplete;
			if( spot.isReward )
			{
				u.gem += State.Rules.mission_reward_gem;
			}
			spot.player_step = u.mission_step;
			spot.forward_count = (byte)steps;
			spot.goldcard_price = State.Rules.goldcard_price;
			spot.goldcard_price_type = eMissionType.GEM;
			spot.missionInfo = new Reward();
			spot.nextResetTime = u.mission_reset_at;
			spot.gem = u.gem;
			spot.point = u.coin;
			spot.free_ticket_at = u.free_ticket_at;
			spot.exp = u.exp;
			spot.return_code = (int)(climbed ? G2C_PlayerMissionSpot.eReturnCode.SUCCESS : G2C_PlayerMissionSpot.eReturnCode.MISSION_CLEAR_NONE);
			return spot;
		}

		// An extra card costs goldcard_price gems and gives what its first slot names.
		G2C_RequestAdditionBuyCardAck On( User u, C2G_RequestAdditionBuyCard p )
		{
			ResetMissions( u );
			G2C_RequestAdditionBuyCardAck ack = new G2C_RequestAdditionBuyCardAck { missionInfo = new Reward(), myMissionInfo = new List<MyMissionInfo>() };
			if( u.gem < State.Rules.goldcard_price )
			{
				ack.return_code = GemsShort;
			}
			else
			{
				u.gem -= State.Rules.goldcard_price;
				int value = 1;
				switch( p.slot1_type )
				{
				case eMissionType.GEM: u.gem += value; break;
				case eMissionType.POINT: u.coin += value; break;
				case eMissionType.EXP: u.exp += value; break;
				}
				ack.reward_info = new DropInfo { itemType = p.slot1_type, item_value = value, item_image = string.Empty };
			}
			ack.is_Compelte = u.mission_step >= State.Rules.mission_steps;
			ack.nextResetTime = u.mission_reset_at;
			ack.gem = u.gem;
			ack.point = u.coin;
			ack.free_ticket_at = u.free_ticket_at;
			ack.exp = u.exp;
			return ack;
		}

		G2C_RequestWatchAdVideoStartAck On( User u, C2G_RequestWatchAdVideoStart p )
		{
			u.watching_ad = true;
			return new G2C_RequestWatchAdVideoStartAck();
		}

		// The reward comes only after a start.
		G2C_RequestWatchAdVideoEndAck On( User u, C2G_RequestWatchAdVideoEnd p )
		{
			if( u.watching_ad )
			{
				u.watching_ad = false;
				u.coin += State.Rules.ad_reward_coin;
			}
			return new G2C_RequestWatchAdVideoEndAck { result_point = (int)u.coin, point_recharge_at = u.coin_recharge_at };
		}
		#endregion

		#region Account
		// A guest becomes a formal account: 303 id taken, 304 e-mail taken, 203 id length, 204 id characters.
		G2C_RequestAccountRegistAck On( User u, C2G_RequestAccountRegist p )
		{
			G2C_RequestAccountRegistAck ack = new G2C_RequestAccountRegistAck { user_id = p.user_id };
			string id = p.user_id ?? string.Empty;
			if( id.Length < 4 || id.Length > 16 )
			{
				ack.return_code = 203;
			}
			else if( !Regex.IsMatch( id, "^[A-Za-z0-9_]+$" ) )
			{
				ack.return_code = 204;
			}
			else if( State.Players.users.Any( x => x != u && x.login_id == id ) )
			{
				ack.return_code = 303;
			}
			else if( !string.IsNullOrEmpty( p.user_email ) && State.Players.users.Any( x => x != u && x.email == p.user_email ) )
			{
				ack.return_code = 304;
			}
			else
			{
				u.login_id = id;
				u.password = p.user_pw ?? string.Empty;
				u.email = p.user_email ?? string.Empty;
				u.nickname = id;
				u.account_flag = 2;
			}
			return ack;
		}

		// No SMS goes out: the code is written to the server's log.
		G2C_RequestSMSAuthcodeAck On( User u, C2G_RequestSMSAuthcode p )
		{
			if( string.IsNullOrEmpty( p.phone_number ) )
			{
				return new G2C_RequestSMSAuthcodeAck { return_code = Refused };
			}
			string code = State.NextRandom( 10000 ).ToString( "0000" );
			u.sms_codes[p.phone_number] = code;
			Servers.Log( "SMS code for " + p.phone_number + ": " + code );
			return new G2C_RequestSMSAuthcodeAck();
		}

		// 99002: no code was asked for this number; 99001: a wrong code.
		G2C_RequestRegistConfirmAck On( User u, C2G_RequestRegistConfirm p )
		{
			string code;
			if( p.phone_number == null || !u.sms_codes.TryGetValue( p.phone_number, out code ) )
			{
				return new G2C_RequestRegistConfirmAck { return_code = 99002 };
			}
			if( code != p.auth_number )
			{
				return new G2C_RequestRegistConfirmAck { return_code = 99001 };
			}
			u.sms_codes.Remove( p.phone_number );
			u.confirmed_phone = p.phone_number;
			return new G2C_RequestRegistConfirmAck();
		}
		#endregion

		#region Store
		G2C_PurchaseMusicAck On( User u, C2G_PurchaseMusic p )
		{
			G2C_PurchaseMusicAck ack = new G2C_PurchaseMusicAck();
			Song song = State.FindSong( p.music_idx );
			if( song == null || song.purchase_type == 0 )
			{
				ack.return_code = NoSong;
			}
			else if( !u.Owns( song ) )
			{
				if( song.purchase_type == 1 && u.coin < song.price )
				{
					ack.return_code = CoinsShort;
				}
				else if( song.purchase_type != 1 && u.gem < song.price )
				{
					ack.return_code = GemsShort;
				}
				else
				{
					if( song.purchase_type == 1 ) u.coin -= song.price; else u.gem -= song.price;
					u.owned.Add( song.music_idx );
				}
			}
			ack.now_coin = u.coin;
			ack.now_gem = u.gem;
			return ack;
		}

		IEnumerable<Song> OwnedPage( User u, IEnumerable<Song> songs, int page )
		{
			int size = Math.Max( 1, State.Catalog.page_size );
			return songs.Where( u.Owns ).Skip( Math.Max( 0, page - 1 ) * size ).Take( size );
		}

		// The store's songs for sale: listed, priced (with coins 1, gems 2; 0 any) and not owned yet.
		IEnumerable<Song> ForSale( User u, byte purchaseType )
		{
			return Listed.Where( s => s.purchase_type != 0 && (purchaseType == 0 || s.purchase_type == purchaseType) && !u.Owns( s ) );
		}

		G2C_PurchaseListAck On( User u, C2G_PurchaseList p )
		{
			return new G2C_PurchaseListAck { page = p.page, purchase_list = Page<L_purchase_music_list>( u, ForSale( u, p.purchase_type ), 0, p.page ) };
		}

		G2C_PurchaseListByKeywordAck On( User u, C2G_PurchaseListByKeyword p )
		{
			string word = (p.keyword ?? string.Empty).ToLowerInvariant();
			IEnumerable<Song> songs = ForSale( u, 0 ).Where( s => s.title.ToLowerInvariant().Contains( word ) );
			return new G2C_PurchaseListByKeywordAck { page = p.page, purchase_list = Page<L_purchase_music_list>( u, songs, 0, p.page ) };
		}

		G2C_PurchaseInventoryAck On( User u, C2G_PurchaseInventory p )
		{
			return new G2C_PurchaseInventoryAck { page = p.page, list = OwnedPage( u, State.Songs, p.page ).Select( s => new L_MusicList_Purchase_Inventory() ).ToList() };
		}

		// Cash buys coins, gems or ticket days by the rates of game.json; 90001 when the cash is short.
		Exchange Rate( List<Exchange> rates, int index )
		{
			return (index >= 0 && index < rates.Count) ? rates[index] : null;
		}

		G2C_BuyCashToCoinAck On( User u, C2G_BuyCashToCoin p )
		{
			Exchange rate = Rate( State.Rules.cash_to_coin, (int)p.coinType );
			if( rate == null || u.cash < rate.cash )
			{
				return new G2C_BuyCashToCoinAck { cash = u.cash, coin = u.coin, return_code = CashShort };
			}
			u.cash -= rate.cash;
			u.coin += rate.amount;
			return new G2C_BuyCashToCoinAck { cash = u.cash, coin = u.coin };
		}

		G2C_BuyCashToGemAck On( User u, C2G_BuyCashToGem p )
		{
			Exchange rate = Rate( State.Rules.cash_to_gem, (int)p.gemType );
			if( rate == null || u.cash < rate.cash )
			{
				return new G2C_BuyCashToGemAck { cash = u.cash, gem = u.gem, return_code = CashShort };
			}
			u.cash -= rate.cash;
			u.gem += rate.amount;
			return new G2C_BuyCashToGemAck { cash = u.cash, gem = u.gem };
		}

		G2C_BuyCashToItemAck On( User u, C2G_BuyCashToItem p )
		{
			Exchange rate = Rate( State.Rules.cash_to_ticket, (int)p.ticketType );
			if( rate == null || u.cash < rate.cash )
			{
				return new G2C_BuyCashToItemAck { cash = u.cash, ticket_expired_at = u.ticket_expired_at, return_code = CashShort };
			}
			u.cash -= rate.cash;
			AddTicketDays( u, rate.amount );
			return new G2C_BuyCashToItemAck { cash = u.cash, ticket_expired_at = u.ticket_expired_at };
		}

		static void AddTicketDays( User u, int days )
		{
			DateTime from = (u.ticket_expired_at > DateTime.Now) ? u.ticket_expired_at : DateTime.Now;
			u.ticket_expired_at = from.AddDays( days );
		}

		// A receipt pays only when Servers.AcceptReceipts is set (tests alone set it); then the product
		// named in it gives its amount (tickets: days).
		ShopCashItem Paid( string productId )
		{
			if( !Servers.AcceptReceipts )
			{
				return null;
			}
			return State.Rules.shop_cash_items.FirstOrDefault( i => i.product_id == productId );
		}

		ShopCashItemType Credit( User u, ShopCashItem item )
		{
			int amount = item.data + item.event_data;
			switch( item.type )
			{
			case ShopCashItemType.Coin: u.coin += amount; break;
			case ShopCashItemType.Gem: u.gem += amount; break;
			case ShopCashItemType.Ticket: AddTicketDays( u, amount / 1440 ); break;	// a pass counts minutes
			case ShopCashItemType.Cash: u.cash += amount; break;
			}
			return item.type;
		}

		// The product id of a store's signed data ({"productId":"..."}), or the data itself.
		static string ProductOf( string data )
		{
			Match m = Regex.Match( data ?? string.Empty, "\"productId\"\\s*:\\s*\"([^\"]*)\"" );
			return m.Success ? m.Groups[1].Value : data;
		}

		G2C_BuyCoinItemAck On( User u, C2G_BuyCoinItem p )
		{
			ShopCashItem item = Paid( p.product_id );
			ShopCashItem listed = State.Rules.shop_cash_items.FirstOrDefault( i => i.product_id == p.product_id );
			G2C_BuyCoinItemAck ack = new G2C_BuyCoinItemAck { post_process = p.post_process, status = Unpaid, type = (listed != null) ? listed.type : ShopCashItemType.Coin };
			if( item != null && !string.IsNullOrEmpty( p.receipt_data ) )
			{
				ack.type = Credit( u, item );
				ack.status = 0;
			}
			ack.coin = u.coin;
			ack.gem = u.gem;
			ack.ticket_expired_at = u.ticket_expired_at;
			return ack;
		}

		G2C_BuyCashItemAck On( User u, C2G_BuyCashItem p )
		{
			ShopCashItem item = Paid( p.product_id );
			G2C_BuyCashItemAck ack = new G2C_BuyCashItemAck { post_process = p.post_process, status = Unpaid };
			if( item != null && !string.IsNullOrEmpty( p.receipt_data ) )
			{
				ack.type = Credit( u, item );
				ack.status = 0;
				ack.add_data = item.data + item.event_data;
			}
			// Network keeps added_cash as the cash balance.
			ack.added_cash = u.cash;
			ack.added_ticket_expired_at = u.ticket_expired_at;
			return ack;
		}

		G2C_BuyCoinItemGoogleplayAck On( User u, C2G_BuyCoinItemGoogleplay p )
		{
			string product = ProductOf( p.signedData );
			ShopCashItem item = Paid( product );
			G2C_BuyCoinItemGoogleplayAck ack = new G2C_BuyCoinItemGoogleplayAck { return_code = Unpaid, googleplayPurchaseResultList = new Dictionary<string, int>() };
			if( item != null )
			{
				Credit( u, item );
				ack.return_code = 0;
			}
			ack.googleplayPurchaseResultList[product ?? string.Empty] = ack.return_code;
			ack.point = u.coin;
			ack.gem = u.gem;
			ack.ticket_expired_at = u.ticket_expired_at;
			return ack;
		}

		G2C_RequestGooglePaymentV3Ack On( User u, C2G_RequestGooglePaymentV3 p )
		{
			ShopCashItem item = Paid( ProductOf( p.data_field ) );
			int code = (item != null) ? 0 : Unpaid;
			if( item != null ) Credit( u, item );
			return new G2C_RequestGooglePaymentV3Ack { return_code = code, now_coin = (int)u.coin, now_gem = (int)u.gem, ticket_expired_at = u.ticket_expired_at };
		}

		G2C_RequestNaverPaymentAck On( User u, C2G_RequestNaverPayment p )
		{
			ShopCashItem item = Paid( ProductOf( p.data_field ) );
			int code = (item != null) ? 0 : Unpaid;
			if( item != null ) Credit( u, item );
			return new G2C_RequestNaverPaymentAck { return_code = code, now_coin = (int)u.coin, now_gem = (int)u.gem, ticket_expired_at = u.ticket_expired_at };
		}

		G2C_BuyCoinItemTstoreAck On( User u, C2G_BuyCoinItemTstore p )
		{
			ShopCashItem item = Paid( p.tid );
			G2C_BuyCoinItemTstoreAck ack = new G2C_BuyCoinItemTstoreAck { transaction_idx = p.transaction_idx, transaction_state = 1, return_code = Unpaid };
			if( item != null )
			{
				Credit( u, item );
				ack.transaction_state = 0;
				ack.return_code = 0;
			}
			ack.coin = u.coin;
			ack.gem = u.gem;
			ack.ticket_expired_at = u.ticket_expired_at;
			ack.free_expired_at = u.free_ticket_at;
			return ack;
		}

		G2C_BuyCoinItemOllehMarketAck On( User u, C2G_BuyCoinItemOllehMarket p )
		{
			ShopCashItem item = Paid( p.product_id );
			if( item != null ) Credit( u, item );
			return new G2C_BuyCoinItemOllehMarketAck { return_code = (item != null) ? 0 : Unpaid, coin = u.coin, gem = u.gem, ticket_expired_at = u.ticket_expired_at };
		}

		G2C_BuyCoinItemPantechAppsplayAck On( User u, C2G_BuyCoinItemPantechAppsplay p )
		{
			ShopCashItem item = Paid( p.m_sIID );
			if( item != null ) Credit( u, item );
			return new G2C_BuyCoinItemPantechAppsplayAck { return_code = (item != null) ? 0 : Unpaid, point = u.coin, gem = u.gem, ticket_expired_at = u.ticket_expired_at };
		}

		G2C_BuyCoinItemSamsungAppsAck On( User u, C2G_BuyCoinItemSamsungApps p )
		{
			ShopCashItem item = Paid( p.ItemId );
			if( item != null ) Credit( u, item );
			return new G2C_BuyCoinItemSamsungAppsAck { return_code = (item != null) ? 0 : Unpaid, coin = u.coin, gem = u.gem, ticket_expired_at = u.ticket_expired_at };
		}
		#endregion
	}
}
