// Does the game's part: points WebClient at the web agent, listens to its events and sends one
// request. Usage: Example <web agent URL> <request id> [user number] [key=value ...]
using System;
using System.Text;
using GameCommonLib;
using SimpleJSON;

GenericSingleton<ServerInfo>.Instance.webagent_url = args[0];
string reqid = args[1];
int first = 2;
string userno = null;
if (args.Length > 2 && !args[2].Contains('='))
{
	userno = args[2];
	first = 3;
}

WebClient.eventWebRequestShowLoading = delegate (bool show) { Console.WriteLine("loading: " + show); };
WebClient.eventWebRequestSuccess = delegate (JSONNode result) { Console.WriteLine("success event: " + result); };
WebClient.eventWebRequestFailed = delegate (string id, byte[] data) { Console.WriteLine("failed event: " + id + ", " + data.Length + " bytes sent:\n" + Encoding.UTF8.GetString(data)); };

for (int i = first; i < args.Length; i++)
{
	string[] field = args[i].Split('=', 2);
	WebClient.Instance.AddFieldData(field[0], field.Length > 1 ? field[1] : null);
}

Action<JSONNode> onSuccess = delegate (JSONNode result) { Console.WriteLine("result: " + result); };
Action<string, string> onFail = delegate (string id, string error) { Console.WriteLine("failed: " + id + " - " + error); };
int number;
if (userno == null)
{
	WebClient.Instance.RequestData(reqid, onSuccess, onFail);
}
else if (int.TryParse(userno, out number))
{
	WebClient.Instance.RequestData(reqid, number, onSuccess, onFail);
}
else
{
	WebClient.Instance.RequestData(reqid, userno, onSuccess, onFail);
}
