// Stand-in for the Unity engine, which is the host and is not on these machines: a form and a
// web request that posts it with HttpClient.
using System;
using System.Net.Http;

namespace UnityEngine
{
	/// <summary>
	/// Text and binary fields sent as a multipart/form-data body.
	/// </summary>
	public class WWWForm
	{
		internal readonly MultipartFormDataContent content = new MultipartFormDataContent();

		public void AddField(string fieldName, string value)
		{
			content.Add(new StringContent(value), fieldName);
		}

		public void AddBinaryData(string fieldName, byte[] contents)
		{
			content.Add(new ByteArrayContent(contents), fieldName, fieldName);
		}

		/// <summary>
		/// The form's encoded body.
		/// </summary>
		public byte[] data
		{
			get
			{
				return content.ReadAsByteArrayAsync().Result;
			}
		}
	}

	/// <summary>
	/// Posts a form to a URL; the stand-in waits for the whole reply in the constructor.
	/// </summary>
	public class WWW : IDisposable
	{
		private static readonly HttpClient client = new HttpClient();

		public bool isDone;
		public string text = string.Empty;
		public string error;

		public WWW(string url, WWWForm form)
		{
			try
			{
				using (HttpResponseMessage response = client.PostAsync(url, form.content).GetAwaiter().GetResult())
				{
					text = response.Content.ReadAsStringAsync().Result;
					if (!response.IsSuccessStatusCode)
					{
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			isDone = true;
		}

		/// <summary>
		/// Nothing is held open: the reply was read whole.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
