using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using GameCommonLib;
using SimpleJSON;
using Xunit;
using WebClient = GameCommonLib.WebClient;

/// <summary>
/// WebClient against an HttpListener on 127.0.0.1 that records each posted body and answers
/// with the status and reply that the test sets.
/// </summary>
public class WebClientTests : IDisposable
{
	private readonly HttpListener listener = new HttpListener();
	private readonly List<string> posted = new List<string>();
	private readonly List<string> heard = new List<string>();
	private int status = 200;
	private string reply = "{\"error\":0,\"result\":{\"gold\":7}}";

	public WebClientTests()
	{
		// Binding port 0 lets the system pick a free port. The probe is stopped so that
		// HttpListener can take that port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Task.Run(Serve);
		// Set before any request, because WebClient reads the URL from this process-wide
		// singleton.
		GenericSingleton<ServerInfo>.Instance.webagent_url = "http://127.0.0.1:" + port + "/";
		// The events are static, so each test's constructor replaces them with handlers that write
		// into its own heard list.
		WebClient.eventWebRequestShowLoading = delegate (bool show) { heard.Add("loading " + show); };
		WebClient.eventWebRequestSuccess = delegate (JSONNode result) { heard.Add("success " + result); };
		WebClient.eventWebRequestFailed = delegate (string reqid, byte[] data) { heard.Add("failed " + reqid + " " + Encoding.UTF8.GetString(data)); };
	}

	public void Dispose()
	{
		listener.Close();
		// WebClient.Instance is one object shared by every test, so fields a test added are
		// cleared here.
		WebClient.Instance.ClearField();
	}

	private async Task Serve()
	{
		while (true)
		{
			HttpListenerContext context = await listener.GetContextAsync();
			posted.Add(new StreamReader(context.Request.InputStream).ReadToEnd());
			// Status and reply are read for each request, so a test sets them before it calls
			// RequestData.
			context.Response.StatusCode = status;
			byte[] body = Encoding.UTF8.GetBytes(reply);
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	private static string Field(string body, string name)
	{
		// A text part's name ends its header line and a blank line follows it. The value runs up
		// to the next carriage return. A part with a filename after its name does not match.
		Match match = Regex.Match(body, "name=" + name + "\r\n\r\n([^\r]*)");
		return match.Success ? match.Groups[1].Value : null;
	}

	/// <summary>
	/// Reverses Aes.EncryptString with the same key and IV to read the posted clientid and
	/// requestid.
	/// </summary>
	private static string Decrypt(string cipherText)
	{
		using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
		{
			aes.Key = Aes.Key;
			return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(cipherText), Aes.IV));
		}
	}

	private void Callback(JSONNode result)
	{
		heard.Add("callback " + result);
	}

	private void Fail(string reqid, string error)
	{
		heard.Add("fail " + reqid + " " + error);
	}

	[Fact]
	public void DeviceRequestPostsEncryptedIdsAndFieldsAndHandsOnTheResult()
	{
		// A reply with no error member is expected to be handled as a success.
		reply = "{\"result\":{\"gold\":7}}";
		WebClient.Instance.AddFieldData("name", "kim");
		WebClient.Instance.AddBinaryData("icon", new byte[] { 1, 2, 3 });
		WebClient.Instance.RequestData("login", Callback, Fail);

		Assert.Equal(new[] { "loading True", "success {\"gold\":7}", "callback {\"gold\":7}", "loading False" }, heard);
		string body = Assert.Single(posted);
		Assert.Matches("^login:\\d+$", Decrypt(Field(body, "requestid")));
		Assert.StartsWith(Environment.MachineName + ":", Decrypt(Field(body, "clientid")));
		Assert.Equal("kim", Field(body, "name"));
		// AddBinaryData sends a file part whose filename is the field name.
		Assert.Contains("name=icon; filename=icon", body);
	}

	[Fact]
	public void UserNumberFormsPostTheNumberAsClientId()
	{
		WebClient.Instance.RequestData("shop", 42, Callback, Fail);
		WebClient.Instance.RequestData("shop", "abc", Callback, Fail);

		Assert.Equal(2, posted.Count);
		Assert.Matches("^42:\\d+$", Decrypt(Field(posted[0], "clientid")));
		Assert.Matches("^abc:\\d+$", Decrypt(Field(posted[1], "clientid")));
		Assert.Contains("callback {\"gold\":7}", heard);
	}

	[Fact]
	public void InvalidUserNumbersAreRefusedBeforeAnythingIsSent()
	{
		// Zero, negative, empty and null user numbers are expected to raise nothing and post
		// nothing.
		WebClient.Instance.RequestData("shop", 0, Callback, Fail);
		WebClient.Instance.RequestData("shop", -3, Callback, Fail);
		WebClient.Instance.RequestData("shop", "", Callback, Fail);
		WebClient.Instance.RequestData("shop", (string)null, Callback, Fail);

		Assert.Empty(heard);
		Assert.Empty(posted);
	}

	[Fact]
	public void ServerErrorGoesToFailCallbackOfEveryFormAndLoadingEnds()
	{
		reply = "{\"error\":3,\"result\":{\"gold\":7}}";
		WebClient.Instance.RequestData("shop", 42, Callback, Fail);
		WebClient.Instance.RequestData("bag", "abc", Callback, Fail);
		// Even with only a fail callback, each request brackets its fail report with loading True
		// and False.
		WebClient.Instance.RequestData("mail", null, Fail);

		Assert.Equal(new[] { "loading True", "fail shop 3", "loading False", "loading True", "fail bag 3", "loading False", "loading True", "fail mail 3", "loading False" }, heard);
	}

	[Fact]
	public void HttpFailureGoesToFailedEventAndFailCallback()
	{
		status = 500;
		WebClient.Instance.AddFieldData("item", "sword");
		WebClient.Instance.RequestData("buy", Callback, Fail);

		Assert.Equal(4, heard.Count);
		Assert.StartsWith("failed buy ", heard[1]);
		Assert.Contains("sword", heard[1]);
		Assert.Equal("fail buy 500 Internal Server Error", heard[2]);
		Assert.Equal("loading False", heard[3]);
	}

	[Fact]
	public void MissingKeysOrValuesAreRefusedAndClearFieldEmptiesTheForm()
	{
		WebClient.Instance.AddFieldData("kept", "yes");
		// A null key, an empty value, an empty name and null bytes are each refused. So posted[0]
		// counts three names (kept plus the two ids), and after ClearField posted[1] counts two.
		WebClient.Instance.AddFieldData(null, "x");
		WebClient.Instance.AddFieldData("novalue", "");
		WebClient.Instance.AddBinaryData("", new byte[] { 1 });
		WebClient.Instance.AddBinaryData("nobytes", null);
		WebClient.Instance.RequestData("a");
		WebClient.Instance.ClearField();
		WebClient.Instance.RequestData("b");

		Assert.Equal("yes", Field(posted[0], "kept"));
		Assert.Equal(3, Regex.Matches(posted[0], "name=").Count);
		Assert.Equal(2, Regex.Matches(posted[1], "name=").Count);
	}

	[Fact]
	public void InstanceIsOneWebClientObject()
	{
		WebClient client = WebClient.Instance;

		// Instance is a component named _WebClient with GUI layout off, and every read returns the
		// same object.
		Assert.Equal("_WebClient", client.name);
		Assert.False(client.useGUILayout);
		Assert.Same(client, WebClient.Instance);
	}
}
