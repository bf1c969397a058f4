// Stand-in for the Unity engine's WWW: a real HTTP GET, started at once; a coroutine that yields it
// resumes when it is done.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task request;

		public WWW(string url)
		{
			text = "";
			request = Fetch(url.Contains("://") ? url : "http://" + url);
		}

		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return request.IsCompleted; } }

		async Task Fetch(string url)
		{
			try
			{
				HttpResponseMessage reply = await client.GetAsync(url).ConfigureAwait(false);
				string body = await reply.Content.ReadAsStringAsync().ConfigureAwait(false);
				if (reply.IsSuccessStatusCode) text = body;
				else error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
