/*
 * Posts forms as coroutines on one persistent MonoBehaviour to the URL held by ServerInfo, and
 * hands back the JSON "result" node. Callers first stage extra fields with AddFieldData or
 * AddBinaryData, then call a RequestData overload. The matching CoRequestData builds the form and
 * adds an AES-encrypted client id and request id, each carrying the same timestamp. Staged fields
 * live in shared dictionaries and go out with every later request until ClearField runs. Static
 * events let other code show a loading indicator, observe successes and receive the form bytes of
 * failed requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

namespace GameCommonLib
{
	public class WebClient : MonoBehaviour
	{
        private static WebClient _instance;
        /// <summary>
        /// Finds a WebClient already in the scene, or creates a "_WebClient" GameObject that
        /// survives scene loads. Unity's bool test on _instance treats a destroyed component as
        /// missing, so a new one is found or made.
        /// </summary>
        public static WebClient Instance
        {
            get
            {
                if (!_instance)
                {
                    _instance = FindObjectOfType(typeof(WebClient)) as WebClient;

                    if (!_instance)
                    {
                        var obj = new GameObject();
                        obj.name = "_WebClient";

                        _instance = obj.AddComponent(typeof(WebClient)) as WebClient;

                        DontDestroyOnLoad(obj);
                    }
                }

                return _instance;
            }
        }

		/// <summary>
		/// Appended to every form after clientid and requestid; Dictionary.Add throws on a repeated
		/// key until ClearField empties it.
		/// </summary>
		private Dictionary<string,string> field_string = new Dictionary<string, string>();
		/// <summary>
		/// Binary parts, kept and sent the same way as the text fields.
		/// </summary>
		private Dictionary<string,byte[]> field_binary = new Dictionary<string, byte[]>();
		public Dictionary<string, string> responseHeader;
		/// <summary>
		/// Raised with true when a request coroutine starts and with false after the response is
		/// handled.
		/// </summary>
		public static Action<bool>              eventWebRequestShowLoading;
		/// <summary>
		/// Gets the "result" node only when the reply's "error" is 0, and is called before the
		/// per-request success callback.
		/// </summary>
		public static Action<JSONNode>          eventWebRequestSuccess;
		/// <summary>
		/// Gets the request id and the encoded form body when the transfer itself fails; a nonzero
		/// "error" in the reply does not raise it.
		/// </summary>
		public static Action<string, byte[]>    eventWebRequestFailed;


		void Awake() 
		{
			// This component has no OnGUI, so Unity's layout pass is switched off.
			useGUILayout = false;
		}
		
        public void Init()
        {
        }
		
		public void ClearField()
		{
			// Sending does not clear the dictionaries, so call this between requests that stage
			// different fields.
			field_string.Clear();
			field_binary.Clear();
		}
		
		public void AddBinaryData( string key , byte[] value )
		{
			// A missing key or a null value is logged and dropped, not thrown.
			if( key == null || key == string.Empty )
			{
				Debug.LogError("AddFieldData Error : no key");
				return;
			}
			
			if( value == null )
			{
				Debug.LogError("AddFieldData Error : no value");
				return;
			}

			field_binary.Add(key, value);
		}

		public void AddFieldData( string key , string value )
		{
			if( key == null || key == string.Empty )
			{
				Debug.LogError("AddFieldData Error : no key");
				return;
			}
			
			// Unlike binary data, an empty string value is rejected as well.
			if( value == null || value == string.Empty )
			{
				Debug.LogError("AddFieldData Error : no value , key=" + key);
				return;
			}

			field_string.Add(key, value);
		}

		/// <summary>
		/// A null or empty userno returns before the coroutine starts, so no event or callback
		/// fires.
		/// </summary>
		public void RequestData(string reqid, string userno, Action<JSONNode> callback_success = null, Action<string, string> callback_fail = null)
		{
			if( userno == null || userno == string.Empty )
			{
				Debug.LogError("RequestData() Invalid Userno : " + userno);
				return;
			}

			StartCoroutine( CoRequestData(reqid, userno, callback_success, callback_fail) );
		}
		
		public void RequestData(string reqid, int userno, Action<JSONNode> callback_success = null, Action<string, string> callback_fail = null)
		{
			// Zero and negative numbers are logged and ignored.
			if( userno <= 0)
			{
				Debug.LogError("RequestData() Invalid Userno : " + userno);
				return;
			}
			
			StartCoroutine( CoRequestData(reqid, userno, callback_success, callback_fail) );
		}
		
		/// <summary>
		/// With two nulls this binds to the callback-only coroutine, because the string-userno
		/// overload would need a defaulted parameter; the client id therefore comes from the unique
		/// ID.
		/// </summary>
		public void RequestData(string reqid)
		{
			StartCoroutine( CoRequestData(reqid, null, null) );
		}


		public void RequestData(string reqid, Action<JSONNode> callback_success = null, Action<string, string> callback_fail = null)
		{
			StartCoroutine( CoRequestData(reqid, callback_success, callback_fail) );
		}

		
		/// <summary>
		/// Builds the client id from GameUtils.GetUniqueID(false) instead of a user number.
		/// </summary>
		private IEnumerator CoRequestData(string reqid, Action<JSONNode> callback_success = null, Action<string, string> callback_fail = null)
		{
			Debug.Log("1 reqid " + reqid);

			if(eventWebRequestShowLoading != null) eventWebRequestShowLoading(true);

			WWWForm form = new WWWForm ();
			// Shared by both ids, so reqid "login" is encrypted as "login:" followed by this
			// timestamp.
			string timestamp = GameUtils.GetCurrentTimestamp().ToString();

			form.AddField("clientid", Aes.EncryptString(GameUtils.GetUniqueID(false) + ":" + timestamp));
			form.AddField("requestid", Aes.EncryptString(reqid + ":" + timestamp));

			foreach (KeyValuePair<string, string> kv in field_string)
			{
				form.AddField(kv.Key, kv.Value);
			}

			foreach (KeyValuePair<string, byte[]> kv in field_binary)
			{
				form.AddBinaryData(kv.Key, kv.Value);
			}

			WWW www = new WWW (GenericSingleton<ServerInfo>.Instance.webagent_url, form);
			// Polls once per frame until the download ends; the yield on the finished WWW then
			// resumes on a later frame.
			while (!www.isDone)
			{
				yield return new WaitForEndOfFrame ();
			}

			yield return www;

			// A non-null error means the transfer failed; the body is only logged, and the fail
			// callback gets the WWW error text.
			if (www.error != null)
			{
				Debug.LogError("URL " + GenericSingleton<ServerInfo>.Instance.webagent_url);
				Debug.LogError("reqid " + reqid);

				Debug.LogError("Error : " + reqid + " - " +  www.error);
				Debug.LogError("ErrorTEXT : " + www.text);
				Debug.LogError("Web Server Error");

				if (eventWebRequestFailed !=null) eventWebRequestFailed(reqid, form.data);

				if (callback_fail != null)
				{
					callback_fail(reqid, www.error);
				}
			}
			else
			{
				Debug.Log("WEB RequestData : " + www.text);

				// The reply is parsed separately for the event and the callbacks; a nonzero "error"
				// skips the success event and goes to the fail callback.
				if (eventWebRequestSuccess != null)
				{
					JSONNode json = JSON.Parse(www.text);
					if (json["error"].AsInt != 0)
					{
						Debug.Log(json["error"].ToString());
					}
					else
					{
						eventWebRequestSuccess(json["result"]);
					}
				}

				if (callback_success != null || callback_fail != null)
				{
					// Parsed again so this branch runs whether or not a success listener is
					// attached; the fail callback gets the "error" node as text.
					JSONNode json = JSON.Parse(www.text);
					if (json["error"].AsInt != 0)
					{
						Debug.Log(json["error"].ToString());
						if (callback_fail != null) callback_fail(reqid, json["error"].ToString());
					}
					else if (callback_success != null)
					{
						callback_success(json["result"]);
					}
				}
			}

			// The staged fields stay in place after disposal.
			www.Dispose();
            
            if (eventWebRequestShowLoading != null) eventWebRequestShowLoading(false);
        }
		

		/// <summary>
		/// Follows the same flow, but builds the client id from the given userno string.
		/// </summary>
		private IEnumerator CoRequestData(string reqid, string userno, Action<JSONNode> callback_success = null, Action<string, string> callback_fail = null)
		{
			
			Debug.Log("2 reqid " + reqid);
            if (eventWebRequestShowLoading != null) eventWebRequestShowLoading(true);
            
            WWWForm form = new WWWForm ();
			string timestamp = GameUtils.GetCurrentTimestamp().ToString();
			
			form.AddField("clientid", Aes.EncryptString(userno + ":" + timestamp));
			form.AddField("requestid", Aes.EncryptString(reqid + ":" + timestamp));

			foreach (KeyValuePair<string, string> kv in field_string)
			{
				form.AddField(kv.Key, kv.Value);
			}
			
			foreach (KeyValuePair<string, byte[]> kv in field_binary)
			{
				form.AddBinaryData(kv.Key, kv.Value);
			}

			WWW www = new WWW (GenericSingleton<ServerInfo>.Instance.webagent_url, form);
			while (!www.isDone)
			{
				yield return new WaitForEndOfFrame ();
			}
			
			yield return www;

			if (www.error != null)
			{
				Debug.LogError("URL " + GenericSingleton<ServerInfo>.Instance.webagent_url);
				Debug.LogError("reqid " + reqid + " userno " + userno);

				Debug.LogError("Error : " + reqid + " - " +  www.error);
				Debug.LogError("ErrorTEXT : " + www.text);
				Debug.LogError("Web Server Error");

				if (eventWebRequestFailed !=null) eventWebRequestFailed(reqid, form.data);

				if (callback_fail != null)
				{
					callback_fail(reqid, www.error);
				}
			}
			else
			{
				Debug.Log("WEB RequestData : " + www.text);

				if (eventWebRequestSuccess != null)
				{
					JSONNode json = JSON.Parse(www.text);
					if (json["error"].AsInt != 0)
					{
						Debug.Log(json["error"].ToString());
					}
					else
					{
						eventWebRequestSuccess(json["result"]);
					}
				}

				if (callback_success != null || callback_fail != null)
				{
					JSONNode json = JSON.Parse(www.text);
					if (json["error"].AsInt != 0)
					{
						Debug.Log(json["error"].ToString());
						if (callback_fail != null) callback_fail(reqid, json["error"].ToString());
					}
					else if (callback_success != null)
					{
						callback_success(json["result"]);
					}
				}
			}

			www.Dispose();
            
            if (eventWebRequestShowLoading != null) eventWebRequestShowLoading(false);
        }
		

		/// <summary>
		/// Follows the same flow with an integer userno; on a transfer error it logs with Debug.Log
		/// and leaves out the URL.
		/// </summary>
		private IEnumerator CoRequestData(string reqid, int userno, Action<JSONNode> callback_success = null, Action<string, string> callback_fail = null)
		{
			Debug.Log("3 reqid " + reqid);
            if (eventWebRequestShowLoading != null) eventWebRequestShowLoading(true);
            
            WWWForm form = new WWWForm ();
			string timestamp = GameUtils.GetCurrentTimestamp().ToString();
			
			form.AddField("clientid", Aes.EncryptString(userno.ToString() + ":" + timestamp));
			form.AddField("requestid", Aes.EncryptString(reqid + ":" + timestamp));

			foreach (KeyValuePair<string, string> kv in field_string)
			{
				form.AddField(kv.Key, kv.Value);
			}
			
			foreach (KeyValuePair<string, byte[]> kv in field_binary)
			{
				form.AddBinaryData(kv.Key, kv.Value);
			}

			WWW www = new WWW (GenericSingleton<ServerInfo>.Instance.webagent_url, form);
			while (!www.isDone)
			{
				yield return new WaitForEndOfFrame ();
			}
			
			yield return www;

			if (www.error != null)
			{
				Debug.Log("reqid " + reqid + " userno " + userno);

				Debug.Log("Error : " + reqid + " - " +  www.error);
				Debug.Log("ErrorTEXT : " + www.text);
				Debug.LogError("Web Server Error");

				if (eventWebRequestFailed !=null) eventWebRequestFailed(reqid, form.data);

				if (callback_fail != null)
				{
					callback_fail(reqid, www.error);
				}
			}
			else
			{
				Debug.Log("WEB RequestData : " + www.text);

				if (eventWebRequestSuccess != null)
				{
					JSONNode json = JSON.Parse(www.text);
					if (json["error"].AsInt != 0)
					{
						Debug.Log(json["error"].ToString());
					}
					else
					{
						eventWebRequestSuccess(json["result"]);
					}
				}

				if (callback_success != null || callback_fail != null)
				{
					JSONNode json = JSON.Parse(www.text);
					if (json["error"].AsInt != 0)
					{
						Debug.Log(json["error"].ToString());
						if (callback_fail != null) callback_fail(reqid, json["error"].ToString());
					}
					else if (callback_success != null)
					{
						callback_success(json["result"]);
					}
				}
			}

			www.Dispose();
            
            if (eventWebRequestShowLoading != null) eventWebRequestShowLoading(false);
        }
	}
}
