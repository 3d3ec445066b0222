// Stand-in of the servers' database: the albums and songs, the players and the game's rules, loaded
// from stubs/Server/data/ (catalog.json, players.json, game.json) and kept in memory while the servers run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ServerStandIn
{
	public class Song
	{
		public int music_idx;
		public string title;
		public string artist;
		public int artist_idx;
		public string asset;
		public string key;
		public short bpm;
		public int genre;
		public int[] levels;
		/// <summary>0 free, 1 bought with coins, 2 bought with gems.</summary>
		public byte purchase_type;
		public int price;
		public int origin_price;
		/// <summary>Coins a play costs, unless the song is owned or a ticket runs.</summary>
		public int play_cost;
		public int popularity;
		public bool is_new;
		public bool is_hot;
		public bool hidden;
		public DateTime created_at;
		[JsonIgnore] public Album Album;

		/// <summary>The level at a key_level_type (easy, normal, hard repeat for each key count).</summary>
		public byte Level( byte keyLevelType )
		{
			int difficulty = (keyLevelType == 0) ? 1 : (keyLevelType - 1) % 3;
			return (byte)levels[Math.Min( difficulty, levels.Length - 1 )];
		}
	}

	public class Album
	{
		public int album_idx;
		public string title;
		public string asset;
		public DateTime release_date;
		public List<Song> songs = new List<Song>();
	}

	public class Catalog
	{
		public int page_size = 10;
		public List<Album> albums = new List<Album>();
	}

	public class Score
	{
		public int music_idx;
		public byte key_level_type;
		public int score;
		public byte grade;
	}

	public class MyAlbum
	{
		public string title;
		/// <summary>Up to ten music_idx.</summary>
		public List<int> songs = new List<int>();
	}

	public class User
	{
		public int user_idx;
		public string login_id = string.Empty;
		public string password = string.Empty;
		public string email = string.Empty;
		public string nickname = string.Empty;
		public long coin;
		public long gem;
		public long cash;
		public long expoint;
		public long exp;
		public List<int> owned = new List<int>();
		public List<Score> best = new List<Score>();
		public List<MyAlbum> my_albums = new List<MyAlbum>();

		// Kept while the servers run.
		[JsonIgnore] public string device = string.Empty;
		/// <summary>9 guest, 2 signed up since the last login, 3 formal.</summary>
		[JsonIgnore] public byte account_flag;
		[JsonIgnore] public long key;
		[JsonIgnore] public DateTime coin_recharge_at;
		[JsonIgnore] public DateTime ticket_expired_at;
		[JsonIgnore] public DateTime free_ticket_at;
		[JsonIgnore] public int shown_level;
		[JsonIgnore] public byte mission_step;
		[JsonIgnore] public DateTime mission_reset_at;
		[JsonIgnore] public bool reviewed;
		[JsonIgnore] public bool watching_ad;
		[JsonIgnore] public Dictionary<string, string> sms_codes = new Dictionary<string, string>();
		[JsonIgnore] public string confirmed_phone;

		public bool Owns( Song song )
		{
			return owned.Contains( song.music_idx );
		}

		public Score Best( int musicIdx, byte keyLevelType )
		{
			return best.FirstOrDefault( s => s.music_idx == musicIdx && s.key_level_type == keyLevelType );
		}
	}

	public class Rank
	{
		public int music_idx;
		public byte key_level_type;
		public string nickname;
		public int score;
		public byte grade;
		public byte level;
		public string country;
	}

	public class Players
	{
		public User new_user = new User();
		public List<User> users = new List<User>();
		public List<Rank> rankings = new List<Rank>();
	}

	public class Level
	{
		public int level;
		public string name;
		public long exp;
	}

	public class Exchange
	{
		public int cash;
		public int amount;
	}

	public class Rules
	{
		public List<Level> levels = new List<Level>();
		public long max_coin;
		public int recharge_minutes;
		public List<ShopCashItem> shop_cash_items = new List<ShopCashItem>();
		public List<ShopGameMoneyItem> shop_game_money_items = new List<ShopGameMoneyItem>();
		public List<int> album_cost = new List<int>();
		public List<Exchange> cash_to_coin = new List<Exchange>();
		public List<Exchange> cash_to_gem = new List<Exchange>();
		public List<Exchange> cash_to_ticket = new List<Exchange>();
		public int ad_reward_coin;
		public int review_reward_coin;
		public int clear_grade;
		public int clear_gem;
		public int score_per_exp = 1000;
		public int mission_steps;
		public int mission_reward_gem;
		public int goldcard_price;
		public List<MyMissionInfo> missions = new List<MyMissionInfo>();
		public G2C_GameConfigSettings config = new G2C_GameConfigSettings();
	}

	/// <summary>
	/// The state both servers share. Callers hold its lock.
	/// </summary>
	public class ServerState
	{
		public readonly Catalog Catalog;
		public readonly Players Players;
		public readonly Rules Rules;
		public readonly string FilesPath;
		public readonly string GameVersion;

		readonly Dictionary<long, User> m_Keys = new Dictionary<long, User>();
		readonly Random m_Random = new Random();

		public ServerState( string dataPath, string gameVersion )
		{
			JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip };
			Catalog = JsonSerializer.Deserialize<Catalog>( File.ReadAllText( Path.Combine( dataPath, "catalog.json" ) ), options );
			Players = JsonSerializer.Deserialize<Players>( File.ReadAllText( Path.Combine( dataPath, "players.json" ) ), options );
			Rules = JsonSerializer.Deserialize<Rules>( File.ReadAllText( Path.Combine( dataPath, "game.json" ) ), options );
			FilesPath = Path.Combine( dataPath, "files" );
			GameVersion = gameVersion;

			foreach( Album album in Catalog.albums )
			{
				foreach( Song song in album.songs )
				{
					song.Album = album;
				}
			}
			foreach( User user in Players.users )
			{
				user.account_flag = 3;
				user.shown_level = LevelOf( user.exp ).level;
			}
		}

		public IEnumerable<Song> Songs
		{
			get { return Catalog.albums.SelectMany( a => a.songs ); }
		}

		public Song FindSong( long musicIdx )
		{
			return Songs.FirstOrDefault( s => s.music_idx == musicIdx );
		}

		public Album FindAlbum( long albumIdx )
		{
			return Catalog.albums.FirstOrDefault( a => a.album_idx == albumIdx );
		}

		public User FindUser( string loginId )
		{
			return Players.users.FirstOrDefault( u => !string.IsNullOrEmpty( u.login_id ) && u.login_id == loginId );
		}

		/// <summary>
		/// The guest account of a device, made with the new player's balances on its first login.
		/// </summary>
		public User Guest( string device )
		{
			User user = Players.users.FirstOrDefault( u => u.account_flag == 9 && u.device == device && !string.IsNullOrEmpty( device ) );
			if( user != null )
			{
				return user;
			}
			User template = Players.new_user;
			user = new User();
			user.user_idx = Players.users.Max( u => u.user_idx ) + 1;
			user.nickname = "Guest" + user.user_idx;
			user.device = device;
			user.account_flag = 9;
			user.coin = template.coin;
			user.gem = template.gem;
			user.cash = template.cash;
			user.expoint = template.expoint;
			user.shown_level = LevelOf( 0 ).level;
			Players.users.Add( user );
			return user;
		}

		/// <summary>
		/// A new connection key for the game server; an older key of the user stays valid.
		/// </summary>
		public long IssueKey( User user )
		{
			long key;
			do
			{
				key = m_Random.NextInt64( 1, long.MaxValue );
			}
			while( m_Keys.ContainsKey( key ) );
			m_Keys[key] = user;
			user.key = key;
			return key;
		}

		public User UserOfKey( long key )
		{
			User user;
			return m_Keys.TryGetValue( key, out user ) ? user : null;
		}

		public int NextRandom( int max )
		{
			return m_Random.Next( max );
		}

		public Level LevelOf( long exp )
		{
			Level found = Rules.levels[0];
			foreach( Level level in Rules.levels )
			{
				if( exp >= level.exp )
				{
					found = level;
				}
			}
			return found;
		}

		public Level NextLevel( Level level )
		{
			int i = Rules.levels.IndexOf( level );
			return (i + 1 < Rules.levels.Count) ? Rules.levels[i + 1] : level;
		}

		public Level MaxLevel
		{
			get { return Rules.levels[Rules.levels.Count - 1]; }
		}

		/// <summary>
		/// Coins come back one every recharge_minutes up to max_coin, counted from coin_recharge_at.
		/// </summary>
		public void Recharge( User user, DateTime now )
		{
			if( user.coin >= Rules.max_coin || Rules.recharge_minutes <= 0 )
			{
				user.coin_recharge_at = now;
				return;
			}
			TimeSpan step = TimeSpan.FromMinutes( Rules.recharge_minutes );
			long steps = (long)((now - user.coin_recharge_at).Ticks / step.Ticks);
			if( steps > 0 )
			{
				user.coin = Math.Min( Rules.max_coin, user.coin + steps );
				user.coin_recharge_at += TimeSpan.FromTicks( step.Ticks * steps );
			}
		}

		/// <summary>
		/// The best scores of a song at a key level, the data's rankers and the players, best first.
		/// </summary>
		public List<Rank> Ranking( int musicIdx, byte keyLevelType )
		{
			List<Rank> ranks = Players.rankings.Where( r => r.music_idx == musicIdx && r.key_level_type == keyLevelType ).ToList();
			foreach( User user in Players.users )
			{
				Score score = user.Best( musicIdx, keyLevelType );
				if( score != null )
				{
					ranks.Add( new Rank { music_idx = musicIdx, key_level_type = keyLevelType, nickname = user.nickname, score = score.score,
						grade = score.grade, level = (byte)LevelOf( user.exp ).level, country = Rules.config.ownCountry } );
				}
			}
			return ranks.OrderByDescending( r => r.score ).ToList();
		}
	}
}
