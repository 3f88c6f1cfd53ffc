/*
 * Sends API requests one at a time from a coroutine queue, turning each controller's request JSON
 * into a GET query string or into an encrypted, signed form body, with signed auth headers. Each
 * reply is unwrapped from a three-part dot-separated token, checked against its signature, parsed
 * into ResponseCommon, and used to replace the stored user when it carries one. Statuses 0 to 99
 * go to the controller's callback, others to an error window with an OK button. An empty reply
 * shows a retry window while the request keeps its place at the head of the queue. The connecting
 * label and the error window both go through ConnectionWindow, which counts them to drive its
 * input mask.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using Ralsafen;
using Ralsafen.Connection;
using Ralsafen.Connection.Model.Common;
using Ralsafen.Connection.Controller;
using Ralsafen.Ikusei;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;
using System.Security.Cryptography;
using Fabric.Crashlytics;

public class ServerConnectionManager : MonoSingleton<ServerConnectionManager> {

	public const string version = "1.2.0";

	/// <summary>
	/// base_url picks the server and, through env, whether Send turns logging on.
	/// </summary>
	public static string base_url = "http://api.game.example";

	[SerializeField]
	private User _user = new User();
	public User user { get { return _user; } set { _user = value; } }
	/// <summary>
	/// Only used inside the signed string for LOGIN requests; it is not assigned anywhere in this
	/// class.
	/// </summary>
	public string user_token;
	/// <summary>
	/// Reads and writes through user, so replacing user from a response changes the id sent in
	/// later headers.
	/// </summary>
	public int user_id {
		get { return user.id; }
		set { user.id = value; }
	}

	/// <summary>
	/// app_token enters both the header signature and the per-request key built in Request and
	/// Responce; app_secret keys only the header HMAC.
	/// </summary>
	private static string app_token = "YOUR_APP_TOKEN";
	private static string app_secret = "YOUR_APP_SECRET";
	private static string signature_method = "HMAC-SHA256";

	/// <summary>
	/// Key and IV are the UTF-8 bytes of these strings, so they must encode to exactly 32 and 16
	/// bytes for AES-256 with a 128-bit block.
	/// </summary>
	private static string prm_key = "DEV-ONLY-AES-KEY-012345678901234";
	private static string prm_iv = "DEV-ONLY-AES-IV!";
	private static Dictionary<string, int> eb;
	private static Dictionary<string, int> ec;

	/// <summary>
	/// Matches base_url exactly; any other value logs an error and yields an empty string, which
	/// also leaves logging off in Send.
	/// </summary>
	public string env {
		get {
			switch ( base_url ) {
			case "http://api.game.example":
				return "PROD";
			case "http://devapi.game.example":
				return "DEV";
			case "http://192.168.59.34":
				return "LOCAL";
			default:
				Debug.LogError ( "接続環境が未定義です。" );
				return string.Empty;
			}
		}
	}


	//---------------------------------
	// 通信処理
	//---------------------------------
	private List<IEnumerator> SendQueue = new List<IEnumerator> ();
	/// <summary>
	/// The routine starts only when it lands at the head, that is, when the queue was empty;
	/// otherwise Dequeue or OnRetry starts it later, so requests run one after another.
	/// </summary>
	private void Enqueue ( IEnumerator routine ) {
		SendQueue.Add ( routine );
		if ( routine == SendQueue.First () ) {
			StartCoroutine ( routine );
		}
	}
	/// <summary>
	/// Called only once the head request has finished. The retry path skips it, so the failed
	/// request keeps the head slot.
	/// </summary>
	private void Dequeue () {
		SendQueue.RemoveAt ( 0 );
		if ( SendQueue.Any () ) {
			StartCoroutine ( SendQueue.First () );
		}
	}

	/// <summary>
	/// Logging is switched on only when env is DEV. The request runs later through the queue, so
	/// the callback fires asynchronously.
	/// </summary>
	public void Send<T> ( ControllerBase<T> controller ) {
		Debug.logger.logEnabled = false;
		Debug.logger.logEnabled = env == "DEV";
		Enqueue ( CoSend ( controller ) );
	}


	private IEnumerator CoSend<T> ( ControllerBase<T> controller ) {
		ShowConnectingText ( controller.url );
		string str_response;

		using ( WWW www = CreateWWW ( controller ) ) {
			yield return www;
			// The connecting label is cleared before decoding, so its mask count drops before any
			// error window raises it again.
			HideConnectingText ();
			str_response = www.text.Trim ( '\"' );
			// Only error-free bodies go through Responce; after a transport error the trimmed raw
			// body is kept and, if not empty, still goes on to JSON parsing below.
			if ( www.error == null ) {
				str_response = Responce ( str_response );
			} else {
				Debug.logger.Log ( www.error );
				Debug.logger.Log ( www.text );
			}
			if ( string.IsNullOrEmpty ( str_response ) == true ) {
				// The spent enumerator cannot run again, so a fresh CoSend for the same controller
				// replaces the head, and the queue waits until OnRetry starts it.
				ErrorAndRetry ( -50, www.error + www.text );
				SendQueue [0] = CoSend ( controller );
				yield break;
			}
		}

		// Any non-JSON text, including the error strings Responce returns, becomes status -1 here.
		var response = DeserializeResponseJson<T> ( str_response );

		UpdateUserInfo ( response );
		Debug.logger.Log ( "response.status **** " + response.status.ToString () );

		// E.g. status 100 or -1 shows the message in the error window, and the callback is not
		// invoked.
		if ( 0 <= response.status && response.status <= 99 ) {
			if ( controller.callback != null ) {
				controller.callback ( response );
			}
		} else {
			Error ( response.status, response.message );
		}
		// Runs after both the success and the error path, so the next request starts even while an
		// error window is open.
		Dequeue ();
	}

	/// <summary>
	/// NullValueHandling.Ignore leaves defaults where the JSON holds null. On a parse failure the
	/// fresh object gets status -1 and JsonParseError, which CoSend routes to Error.
	/// </summary>
	private ResponseCommon<T> DeserializeResponseJson<T> ( string str_response ) {
		var response = new ResponseCommon<T> ();
		try {
			response = JsonConvert.DeserializeObject<ResponseCommon<T>> ( str_response, new JsonSerializerSettings {
				NullValueHandling = NullValueHandling.Ignore
			} );
		} catch ( Exception e ) {
			Debug.logger.Log ( "Json Ecxeption : " + e.Message );
			Debug.logger.Log ( "Json Data => " + str_response );
			response.status = -1;
			response.message = "JsonParseError";
		}
		return response;
	}

	/// <summary>
	/// Replaces the whole user object whenever the response includes one. This happens before the
	/// status check, so error responses can update it too.
	/// </summary>
	private void UpdateUserInfo<T> ( ResponseCommon<T> response ) {
		if ( response.user != null ) {
			user = response.user;
		}
	}

	/// <summary>
	/// Replaces, rather than extends, the OK button's handler list, so a leftover OnRetry cannot
	/// also fire; the button must sit at child 1, child 0 of the window. An empty msg hides the
	/// window instead of showing it.
	/// </summary>
	public void Error ( int status , string msg ) {
		Debug.logger.LogFormat ( LogType.Warning , "status : {0}, meg : {1}" , status , msg );
		var button = ConnectionWindow.Instance._connectionWindow.transform.GetChild ( 1 ).GetChild ( 0 ).GetComponent<UIButton> ();
		button.onClick = new List<EventDelegate> { new EventDelegate ( this , "OnClickOK" ) };
		ConnectionWindow.Instance.connectionWindowText = msg;
	}

	/// <summary>
	/// Works like Error but wires OnRetry and shows a fixed retry message; msg goes only to the
	/// log.
	/// </summary>
	private void ErrorAndRetry ( int status , string msg ) {
		Debug.logger.LogFormat ( LogType.Warning , "status : {0}, meg : {1}" , status , msg );
		var button = ConnectionWindow.Instance._connectionWindow.transform.GetChild ( 1 ).GetChild ( 0 ).GetComponent<UIButton> ();
		button.onClick = new List<EventDelegate> { new EventDelegate ( this , "OnRetry" ) };
		ConnectionWindow.Instance.connectionWindowText = "\n通信エラー。リトライします。\n";
	}

	/// <summary>
	/// Clearing the text hides the window and releases its mask count.
	/// </summary>
	private void OnClickOK () {
		ConnectionWindow.Instance.connectionWindowText = string.Empty;
	}

	/// <summary>
	/// Restarts the head request, which CoSend has already replaced with a fresh enumerator.
	/// </summary>
	private void OnRetry () {
		ConnectionWindow.Instance.connectionWindowText = string.Empty;
		if ( SendQueue.Any () ) {
			StartCoroutine ( SendQueue.First () );
		}
	}

	/// <summary>
	/// For GET, each top-level property of request_json becomes an escaped query parameter, e.g.
	/// {"id":3,"q":"a b"} gives url?id=3&amp;q=a%20b. form_data stays null, which makes WWW issue a
	/// GET; every other type posts the body built by Request.
	/// </summary>
	private WWW CreateWWW<T> ( ControllerBase<T> controller ) {
		string url = base_url + controller.url;
		byte[] form_data = null;

		if ( controller.type == ServiceType.GET ) {
			string separator = "?";
			var jobj = JsonConvert.DeserializeObject<JObject> ( controller.request_json );
			foreach ( var pi in jobj.Properties () ) {
				Debug.logger.Log ( pi.Value.ToString () );
				url += separator + pi.Name + "=" + Uri.EscapeDataString ( pi.Value.ToString () );
				separator = "&";
			}
			Debug.logger.Log ( "(GET) => " + url );

		} else {
			form_data = Request ( controller.request_json );
			Debug.logger.Log ( "(POST) : URL => " + url );
			Debug.logger.Log ( "(POST) : P => " + controller.request_json );
		}
		// Headers depend on authType, and NONE sends none at all.
		return new WWW ( url , form_data , CreateHeader ( controller.authType ) );
	}

	private void HideConnectingText () {
		ConnectionWindow.Instance.connectionText = string.Empty;
	}

	/// <summary>
	/// Picks a label by exact endpoint path, with a generic label for every other path.
	/// </summary>
	private void ShowConnectingText ( string url ) {
		string text = "通信中";
		switch ( url ) {
		case "/api/startup/regist": text = "初期化中"; break;
		case "/api/startup/login": text = "ログイン中"; break;
		case "/api/master/info": text = "更新データ取得中"; break;
		case "/api/master/data": text = "更新データ取得中"; break;
		}
		ConnectionWindow.Instance.connectionText = text;
	}


	//---------------------------------
	// ヘッダ生成
	//---------------------------------
	private Dictionary<string,string> CreateHeader ( AuthType type ) {
		var option = string.Empty;

		switch ( type ) {
		case AuthType.LOGIN:
			option = string.Format ( "user_id={0}&user_token={1}&" , user_id , user_token );
			break;
		case AuthType.USER:
			break;
		case AuthType.NONE:
			return new Dictionary<string, string> ();
		}

		// Local time to the second, also sent unencoded as X-App-Timestamp.
		string iat = DateTime.Now.ToString ( "yyyyMMddHHmmss" );
		string auth = string.Format ( "{0}app_token={1}&signature_method={2}&timestamp={3}" , option , app_token , signature_method , iat );
		// The whole string is percent-escaped before signing, so = and & are signed as %3D and
		// %26; the lowercase hex HMAC is then Base64-encoded.
		string urlcode = Uri.EscapeDataString ( auth );
		string hash = hmacSHA256 ( urlcode , app_secret );
		string code = Encode ( hash );

		// X-App-Uid is sent for every type except NONE, including USER.
		Dictionary<string, string> headers = new Dictionary<string, string> {
			{ "X-App-Auth" , code }, // URIencode( 署名& app_token&signature_method&timestamp )
			{ "X-App-Timestamp" , iat }, // YmdHis
			{ "X-App-Uid", user_id.ToString () } ,
			{ "X-App-Os", SystemInfo.operatingSystem },
			{ "X-App-Gpu-Name", SystemInfo.graphicsDeviceName},
			{ "X-App-Gpu-Vendor",SystemInfo.graphicsDeviceVendor},
			{ "X-App-Cpu", SystemInfo.processorType },
			{ "X-App-Device", SystemInfo.deviceModel }
		};
		return headers;
	}

	/// <summary>
	/// Base64 over UTF-8; Decode throws FormatException on invalid Base64.
	/// </summary>
	private string Encode ( string str ) {
		return Convert.ToBase64String ( Encoding.UTF8.GetBytes ( str ) );
	}
	private string Decode ( string str ) {
		return Encoding.UTF8.GetString ( Convert.FromBase64String ( str ) );
	}
	/// <summary>
	/// Key and data are read as ASCII, so non-ASCII characters become '?' before hashing. The
	/// output is 64 lowercase hex characters.
	/// </summary>
	private string hmacSHA256 ( string data , string key ) {
		using ( HMACSHA256 enc = new HMACSHA256 ( Encoding.ASCII.GetBytes ( key ) ) ) {
			byte [] dst = enc.ComputeHash ( Encoding.ASCII.GetBytes ( data ) );

			// Format to Hexadecimal and Lower string.
			return BitConverter.ToString ( dst )
							   .Replace ( "-" , string.Empty )
							   .ToLower ();
		}
	}
	/// <summary>
	/// Lowercase hex SHA-256 of the UTF-8 input, 64 characters, used as the HMAC key for body
	/// signatures.
	/// </summary>
	private static string Hash ( string input ) {
		using ( var sha = new SHA256CryptoServiceProvider () ) {
			var hash = sha.ComputeHash ( Encoding.UTF8.GetBytes ( input ) );
			var stringBuilder = new StringBuilder ( hash.Length * 2 );
			foreach ( var b in hash ) {
				stringBuilder.Append ( b.ToString ( "x2" ) );
			}
			return stringBuilder.ToString ();
		}
	}

	/// <summary>
	/// The plaintext is first zero-padded to a 16-byte multiple, and PKCS7 then adds one more
	/// block, e.g. 20 bytes become 32 and encrypt to 48, while 32 bytes stay 32 and also encrypt to
	/// 48. The result is Base64 text.
	/// </summary>
	public string EncryptRJ256 ( string prm_text_to_encrypt ) {
		RijndaelManaged AES = new RijndaelManaged ();

		AES.Padding = PaddingMode.PKCS7;
		AES.Mode = CipherMode.CBC;

		AES.KeySize = 256;
		AES.BlockSize = 128;

		byte [] src, key, dest = new byte [0], IV = new byte [0];

		key = System.Text.Encoding.UTF8.GetBytes ( prm_key );
		IV = System.Text.Encoding.UTF8.GetBytes ( prm_iv );

		ICryptoTransform encryptor = AES.CreateEncryptor ( key, IV );

		MemoryStream msEncrypt = new MemoryStream ();
		CryptoStream csEncrypt = new CryptoStream ( msEncrypt, encryptor, CryptoStreamMode.Write );

		src = System.Text.Encoding.UTF8.GetBytes ( prm_text_to_encrypt );
		PadToMultipleOf ( ref src, 16 );
		csEncrypt.Write ( src, 0, src.Length );
		csEncrypt.FlushFinalBlock ();

		dest = msEncrypt.ToArray ();
		Debug.logger.Log ( dest.Length );
		csEncrypt.Dispose (); encryptor.Dispose (); AES.Dispose ();

		return System.Convert.ToBase64String ( dest );
	}

	private static void PadToMultipleOf ( ref byte [] src , int pad ) {
		Debug.logger.Log ( src.Length );
		// Rounds up to the next multiple of pad and fills with zero bytes, e.g. 20 with pad 16
		// gives (20+15)/16*16 = 32, while 0 stays 0.
		int len = ( ( ( src.Length + pad - 1 ) / pad ) * pad );
		Array.Resize ( ref src, len );
	}

	/// <summary>
	/// Builds a three-part token: Base64 header, ciphertext, Base64 signature. The token is
	/// percent-escaped and posted as form field p.
	/// </summary>
	public byte [] Request ( string request_json ) {

		string encoded_payload = Encode ( request_json );

		string encrypted_payload = EncryptRJ256 ( request_json );


		//----------------------------
		// ヘッダ設定
		//----------------------------
		var now = DateTime.Now.AddSeconds ( -5 );
		// iat is 5 seconds in the past and exp is 3600 seconds after iat, both as 14-digit local
		// time strings.
		string iat_str = now.ToString ( "yyyyMMddHHmmss" );
		var header = new Dictionary<string , string> ();
		header.Add ( "alg" , "HMACSHA256" );
		header.Add ( "iss" , "marsh.client" );
		header.Add ( "aud" , "marsh.api" );
		header.Add ( "iat" , iat_str );
		header.Add ( "exp" , now.AddSeconds ( 3600 ).ToString ( "yyyyMMddHHmmss" ) );
		string json_header = JsonConvert.SerializeObject ( header );
		string encoded_header = Encode ( json_header );

		// Responce derives the same key from the iat it reads back from the response header.
		string key = string.Format ( "{0}{1}" , app_token , header [ "iat" ] );
		string hash = Hash ( key );

		// The HMAC covers the Base64 plaintext, not the ciphertext, and is keyed by the SHA-256
		// hex of app_token followed by iat.
		string signature = hmacSHA256 ( encoded_header + "." + encoded_payload , hash );
		string encoded_signature = Encode ( signature );

		string sendData = encoded_header + "." + encrypted_payload 
							+ "." + encoded_signature;
		string urlcode = Uri.EscapeDataString ( sendData );

		WWWForm form = new WWWForm ();
		form.AddField ( "p" , urlcode );

		return form.data;
	}


	/// <summary>
	/// Reverses the Request format for replies. A '+' becomes a space before unescaping, so any
	/// literal '+' in the Base64 parts must arrive percent-encoded.
	/// </summary>
	public string Responce ( string prm_text_to_decrypt ) {
		string unescaped = Uri.UnescapeDataString ( prm_text_to_decrypt.Replace ( '+' , ' ' ) );

		string [] data = unescaped.Split ( '.' );

		// Fewer than three dot-separated parts returns the input unchanged, so plain JSON passes
		// straight through.
		if ( data.Length < 3 ) return prm_text_to_decrypt;

		string header = Decode ( data [ 0 ] );
		Header headerS = JsonConvert.DeserializeObject<Header> ( header );

		Debug.logger.Log ( header );
		string plain;
		try {
			plain = DecryptRJ256 ( data [ 1 ] );
			Debug.logger.Log ( plain );
		}catch(Exception) {
			// The failing ciphertext is reported to Crashlytics as a non-fatal. The returned text,
			// like the mismatch text below, is not JSON and ends up as status -1 in CoSend.
			Crashlytics.Log ( data[1] );
			Crashlytics.ThrowNonFatal ();
			return "エラー";
		}

		// Re-encodes the plaintext so the check covers the same Base64 form that Request signs;
		// data[2] holds the Base64 of the hex signature.
		string encoded = Encode ( plain );


		string signature = Decode ( data [ 2 ] );

		string key = string.Format ( "{0}{1}" , app_token , headerS.iat );
		string hash = Hash ( key );
		string expected_signature = hmacSHA256 ( data [ 0 ] + "." + encoded , hash );

		if ( signature != expected_signature ) {
			return " Signature不一致";
		}

		return plain;
	}

	/// <summary>
	/// Uses the same key, IV, CBC mode and PKCS7 settings as EncryptRJ256, and takes Base64
	/// ciphertext as input.
	/// </summary>
	public string DecryptRJ256 ( string prm_text_to_decrypt ) {
		RijndaelManaged AES = new RijndaelManaged ();
		AES.Padding = PaddingMode.PKCS7;
		AES.Mode = CipherMode.CBC;

		AES.KeySize = 256;
		AES.BlockSize = 128;

		byte [] key, IV = new byte [0];

		key = System.Text.Encoding.UTF8.GetBytes ( prm_key );
		IV = System.Text.Encoding.UTF8.GetBytes ( prm_iv );

		ICryptoTransform decryptor = AES.CreateDecryptor ( key, IV );

		byte [] src = System.Convert.FromBase64String ( prm_text_to_decrypt );
		byte [] decryptedSrc = new byte [ src.Length ];

		MemoryStream msDecrypt = new MemoryStream ( src );
		CryptoStream csDecrypt = new CryptoStream ( msDecrypt, decryptor, CryptoStreamMode.Read );

		csDecrypt.Read ( decryptedSrc, 0, decryptedSrc.Length );
		csDecrypt.Dispose (); decryptor.Dispose (); AES.Dispose ();

		string result = System.Text.Encoding.UTF8.GetString ( decryptedSrc );

		return result.Substring ( 0, result.Length - 16 ).TrimEnd ( '0' );
	}

	/// <summary>
	/// True only when the device reports no reachability at all; each read logs the current state.
	/// </summary>
	public static bool notReachable {
		get {
			var net = Application.internetReachability;
			Debug.Log ( "notReachable: " + net );
			return net == NetworkReachability.NotReachable;
		}
	}
}
