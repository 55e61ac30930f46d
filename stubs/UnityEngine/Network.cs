// Stand-in for the Unity engine: WWW fetches with HttpClient (the http_proxy setting points it at
// a server on this machine) and Social gives a leaderboard that holds no scores.
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class WWW
	{
		readonly Task<byte[]> request;
		readonly string url;

		public WWW(string url) { this.url = url; request = Fetch(url); }

		static async Task<byte[]> Fetch(string url)
		{
			HttpClientHandler handler = new HttpClientHandler();
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
			using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(5) }) {
				try {
					return await client.GetByteArrayAsync(url);
				} catch (Exception e) {
					Debug.Log("WWW " + url + ": " + e.Message);
					return new byte[0];
				}
			}
		}

		/// <summary>Waits for the answer, so a headless run sees the same frames whatever the network's speed.</summary>
		public bool isDone { get { request.Wait(); return true; } }
		public string data { get { return Encoding.UTF8.GetString(request.Result); } }

		/// <summary>A texture sized from the PNG header; 8x8 for anything else, as Unity gives.</summary>
		public Texture2D texture
		{
			get
			{
				byte[] b = request.Result;
				bool png = b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
				Texture2D t = png ? new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) : new Texture2D(8, 8);
				t.name = url;
				return t;
			}
		}

		static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }
	}

	public static class Social
	{
		public static ILocalUser localUser = new LocalUser();
		public static ILeaderboard CreateLeaderboard() { return new Leaderboard(); }

		class LocalUser : ILocalUser
		{
			public string id { get { return "0"; } }
			public string userName { get { return "player"; } }
		}

		class Leaderboard : ILeaderboard
		{
			public string id { get; set; }
			public IScore[] scores { get; private set; } = new IScore[0];
			public void LoadScores(Action<bool> callback) { callback(true); }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IScore { }

	public interface ILocalUser
	{
		string id { get; }
		string userName { get; }
	}

	public interface ILeaderboard
	{
		string id { get; set; }
		IScore[] scores { get; }
		void LoadScores(Action<bool> callback);
	}
}
