// Stand-in for Unity's WWW: real HTTP (GET, or POST of a WWWForm) on a background task;
// isDone turns true when the answer is in. A file:// address reads the local file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

		readonly Task task;
		byte[] body = new byte[0];
		string errorText;
		AssetBundle bundle;

		public WWW(string url) : this(url, (HttpContent)null) { }

		public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.fields)) { }

		WWW(string url, HttpContent content)
		{
			this.url = url;
			task = Task.Run(async () =>
			{
				try
				{
					if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
					{
						body = await File.ReadAllBytesAsync(new Uri(url).LocalPath);
						return;
					}
					HttpResponseMessage r = content == null ? await client.GetAsync(url) : await client.PostAsync(url, content);
					body = await r.Content.ReadAsByteArrayAsync();
					if (!r.IsSuccessStatusCode) errorText = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e)
				{
					errorText = e.Message;
				}
			});
		}

		public string url { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { return isDone ? errorText : null; } }
		public byte[] bytes { get { return isDone ? body : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public float progress { get { return isDone ? 1f : 0f; } }

		/// <summary>
		/// The downloaded asset bundle, read from the bytes (see AssetBundle); null while loading, after
		/// an error, or when the bytes are no bundle.
		/// </summary>
		public AssetBundle assetBundle
		{
			get
			{
				if (!isDone || errorText != null) return null;
				if (bundle == null) bundle = AssetBundle.Read(body);
				return bundle;
			}
		}

		/// <summary>There is no bundle cache: this downloads the address as a new WWW does.</summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		public void Dispose() { }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}
}
