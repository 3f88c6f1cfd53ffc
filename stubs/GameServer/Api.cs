// Stands in for the game's server: the start-up calls (selectserver, regist, login) with users kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

class Api {
	private class User {
		public int id { get; set; }
		public string user_name { get; set; }
		public string birthday { get; set; }
		public string last_login { get; set; }
		public int heart { get; set; }
		public int coin { get; set; }
		[JsonIgnore]
		public string token { get; set; }
	}

	private class RegistRequest {
		public string user_name { get; set; }
		public string birthday { get; set; }
		public int gender { get; set; }
		public int platform { get; set; }
	}

	private readonly List<User> users = new List<User> ();

	/// <summary>Answers one request; status is the HTTP status, the result the response body.</summary>
	public string Handle ( string method, string path, IDictionary<string, string> headers, string body, out int status ) {
		status = 200;
		switch ( method + " " + path ) {
		case "GET /api/startup/selectserver":
			return Reply ( 0, "", new {
				url_base = "http://api.game.example",
				web_base = "http://web.game.example",
				ios = "http://store.example/ios",
				android = "http://store.example/android"
			}, null );
		case "POST /api/startup/regist":
		case "POST /api/startup/login":
			string json = Envelope.Read ( body );
			if ( json == null ) {
				return Reply ( 102, "通信データが正しくありません。", null, null );
			}
			return path.EndsWith ( "regist" ) ? Regist ( json ) : Login ( headers );
		default:
			status = 404;
			return "Not Found";
		}
	}

	private string Regist ( string json ) {
		var request = JsonSerializer.Deserialize<RegistRequest> ( json );
		var user = new User {
			id = users.Count + 1,
			user_name = request.user_name,
			birthday = request.birthday,
			last_login = Now (),
			token = Convert.ToHexStringLower ( System.Security.Cryptography.RandomNumberGenerator.GetBytes ( 16 ) )
		};
		users.Add ( user );
		return Reply ( 0, "", new { user_id = user.id, user_token = user.token, is_birthday = IsBirthday ( user.birthday ) }, user );
	}

	private string Login ( IDictionary<string, string> headers ) {
		headers.TryGetValue ( "X-App-Uid", out string uid );
		headers.TryGetValue ( "X-App-Auth", out string auth );
		headers.TryGetValue ( "X-App-Timestamp", out string timestamp );
		User user = users.Find ( u => u.id.ToString () == uid );
		if ( user == null || auth != Envelope.Auth ( user.id, user.token, timestamp ) ) {
			return Reply ( 101, "ユーザーが見つかりません。", null, null );
		}
		user.last_login = Now ();
		return Reply ( 0, "", new { is_birthday = IsBirthday ( user.birthday ) }, user );
	}

	private static string Reply ( int status, string message, object data, User user ) {
		return Envelope.Write ( JsonSerializer.Serialize ( new { status, message, data, user }, Envelope.Json ) );
	}

	private static string Now () {
		return DateTime.Now.ToString ( "yyyy-MM-dd HH:mm:ss" );
	}

	private static bool IsBirthday ( string birthday ) {
		DateTime day;
		if ( !DateTime.TryParseExact ( birthday, new [] { "yyyy-MM-dd", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out day ) ) {
			return false;
		}
		return day.Month == DateTime.Today.Month && day.Day == DateTime.Today.Day;
	}
}
