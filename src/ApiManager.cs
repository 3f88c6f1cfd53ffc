/*
 * Runs the startup sequence: Init clears isComplete and requests the server selection, whose
 * callback sets endpoints and store links, initializes ads, then calls Regist. Regist loads the
 * stored id and token for the current env and either shows the registration dialog or sends a
 * login. Both the registration and login callbacks set isComplete on success and open the birthday
 * window when flagged, while any non-zero status goes to ServerConnectionManager.Error and stops.
 * The user id and token live in ServerConnectionManager, not here.
 */
using UnityEngine;
using System.Collections;

public class ApiManager : MonoSingleton<ApiManager>
{
	bool isComplete;
	/// <summary>
	/// Both properties read and write ServerConnectionManager.instance directly, so a value set
	/// here is the one any other code reading that instance sees.
	/// </summary>
	int user_id{get{return ServerConnectionManager.instance.user_id;}set{ServerConnectionManager.instance.user_id=value;}}
	string user_token{get{return ServerConnectionManager.instance.user_token;}set{ServerConnectionManager.instance.user_token=value;}}
	string env{get{return ServerConnectionManager.instance.env;}}
	
	bool NeedRegist()
	{
		// Keys carry the env as a prefix, so each environment keeps its own account; with env
		// "DEV" this reads "DEV_USER_TOKEN" and "DEV_USER_ID". The stored values are loaded into
		// shared state here, before Login is sent.
		user_token	= PlayerPrefs.GetString(env + "_USER_TOKEN",null);
		user_id		= PlayerPrefs.GetInt(env + "_USER_ID",-1);
		
		// A missing key gives -1 or null, so a first run, an id of 0 or below, or an empty token
		// all lead to registration.
		return (user_id <= 0 || string.IsNullOrEmpty(user_token));
	}
	
	
	public void Regist()
	{
		if(NeedRegist())
		{
			SingletonMonoBehaviour<ConnectionWindow>.Instance.ShowRegistDialog();
		}
		else
		{
			Login();
		}
	}
	
	public void RegistCallback(Ralsafen.Connection.Model.Common.ResponseCommon<Ralsafen.Connection.Controller.ApiStartupRegist.Response> r)
	{
		if(r.status == 0)
		{
			user_id		= r.data.user_id;
			user_token	= r.data.user_token;
			
			// Saved under the same env-prefixed keys NeedRegist reads, so the next start skips the
			// dialog and logs in.
			PlayerPrefs.SetInt(env + "_USER_ID",r.data.user_id);
			PlayerPrefs.SetString(env + "_USER_TOKEN",r.data.user_token);
			
			PlayerPrefs.Save();
			isComplete = true;
			
			if(r.data.is_birthday)
			{
				HeaderScript.BirthdayWindow();
			}
			
		}
		else
		{
			ServerConnectionManager.instance.Error(r.status, r.message);
		}
	}
	
	void Login()
	{
		Ralsafen.Connection.Controller.ApiStartupLogin.Send(LoginCallback);
		return;
	}
	
	void LoginCallback(Ralsafen.Connection.Model.Common.ResponseCommon<Ralsafen.Connection.Controller.ApiStartupLogin.Response> r)
	{
		if(r.status != 0)
		{
			ServerConnectionManager.instance.Error(r.status, r.message);
			return;
		}
		isComplete = true;
		
		if(r.data.is_birthday)
		{
			HeaderScript.BirthdayWindow();
		}
	}
	
	void SelectServer()
	{
		Ralsafen.Connection.Controller.ApiStartupSelectServer.Send(SelectServerCallback);
	}

	
	/// <summary>
	/// Endpoints and store links are set first, then ads are initialized, and only then does
	/// register or login start. An error status shows the error and stops there.
	/// </summary>
	void SelectServerCallback(Ralsafen.Connection.Model.Common.ResponseCommon<Ralsafen.Connection.Controller.ApiStartupSelectServer.Response> r)
	{
		if(r.status != 0)
		{
			ServerConnectionManager.instance.Error(r.status, r.message);
			return;
		}
		ServerConnectionManager.base_url	= r.data.url_base;
		KiyakuScript.BASE_URL 	= r.data.web_base;
		TwitterScript.GooglePlay 	= r.data.android;
		TwitterScript.AppStore	 	= r.data.ios;
		
		MonoSingleton<UnityAdsScript>.instance.Initialize(env == "DEV");
		
		Regist();
	}
	
	public IEnumerator Init ()
	{
		isComplete = false;
		SelectServer();
		yield return null;
	}
}
