// Stands in for the game's server: the client's request and response encoding (AES-256-CBC, HMAC-SHA256 signature, base64, URL escaping).
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

static class Envelope {
	// The same placeholders and development values as ServerConnectionManager; a deployment puts its own in both.
	private const string AppToken = "YOUR_APP_TOKEN";
	private const string AppSecret = "YOUR_APP_SECRET";
	private static readonly byte [] Key = Encoding.UTF8.GetBytes ( "DEV-ONLY-AES-KEY-012345678901234" );
	private static readonly byte [] IV = Encoding.UTF8.GetBytes ( "DEV-ONLY-AES-IV!" );

	// Japanese text is written as it is, not as \u escapes.
	public static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	/// <summary>The request JSON from a form body "p=...", or null when it cannot be read or its signature does not match.</summary>
	public static string Read ( string body ) {
		try {
			string p = null;
			foreach ( string pair in body.Split ( '&' ) ) {
				if ( pair.StartsWith ( "p=" ) ) {
					p = Uri.UnescapeDataString ( pair.Substring ( 2 ).Replace ( '+', ' ' ) );
				}
			}
			string [] parts = Uri.UnescapeDataString ( p ).Split ( '.' );
			string iat = JsonDocument.Parse ( FromBase64 ( parts [ 0 ] ) ).RootElement.GetProperty ( "iat" ).GetString ();
			string json = Encoding.UTF8.GetString ( Cipher ().DecryptCbc ( Convert.FromBase64String ( parts [ 1 ] ), IV ) ).TrimEnd ( '\0' );
			return FromBase64 ( parts [ 2 ] ) == Sign ( parts [ 0 ], json, iat ) ? json : null;
		} catch ( Exception ) {
			return null;
		}
	}

	/// <summary>The response body for a JSON, as the client's Responce and DecryptRJ256 read it.</summary>
	public static string Write ( string json ) {
		DateTime now = DateTime.Now;
		string iat = now.ToString ( "yyyyMMddHHmmss" );
		string header = ToBase64 ( JsonSerializer.Serialize ( new {
			alg = "HMACSHA256",
			iss = "game.server",
			aud = "game.client",
			iat,
			exp = now.AddSeconds ( 3600 ).ToString ( "yyyyMMddHHmmss" )
		} ) );
		// The client drops one block after decrypting and trims '0's, so pad with '0' and let PKCS7 add the whole block.
		int size = Encoding.UTF8.GetByteCount ( json );
		byte [] plain = Encoding.UTF8.GetBytes ( json + new string ( '0', ( 16 - size % 16 ) % 16 ) );
		string cipher = Convert.ToBase64String ( Cipher ().EncryptCbc ( plain, IV ) );
		return Uri.EscapeDataString ( header + "." + cipher + "." + ToBase64 ( Sign ( header, json, iat ) ) );
	}

	/// <summary>X-App-Auth as the client's CreateHeader makes it for a logged-in user.</summary>
	public static string Auth ( int userId, string userToken, string timestamp ) {
		string auth = string.Format ( "user_id={0}&user_token={1}&app_token={2}&signature_method=HMAC-SHA256&timestamp={3}", userId, userToken, AppToken, timestamp );
		return ToBase64 ( Hmac ( Uri.EscapeDataString ( auth ), AppSecret ) );
	}

	private static string Sign ( string header, string json, string iat ) {
		string key = Convert.ToHexStringLower ( SHA256.HashData ( Encoding.UTF8.GetBytes ( AppToken + iat ) ) );
		return Hmac ( header + "." + ToBase64 ( json ), key );
	}

	private static string Hmac ( string data, string key ) {
		return Convert.ToHexStringLower ( HMACSHA256.HashData ( Encoding.ASCII.GetBytes ( key ), Encoding.ASCII.GetBytes ( data ) ) );
	}

	private static Aes Cipher () {
		var aes = Aes.Create ();
		aes.Key = Key;
		return aes;
	}

	private static string ToBase64 ( string text ) {
		return Convert.ToBase64String ( Encoding.UTF8.GetBytes ( text ) );
	}

	private static string FromBase64 ( string text ) {
		return Encoding.UTF8.GetString ( Convert.FromBase64String ( text ) );
	}
}
