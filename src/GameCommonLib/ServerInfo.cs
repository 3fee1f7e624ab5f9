namespace GameCommonLib
{
	/// <summary>
	/// Where the game's servers are; the game sets these before it sends a request.
	/// </summary>
	public class ServerInfo
	{
		public string webagent_url;
	}
}
