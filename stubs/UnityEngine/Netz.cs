// Stand-in for the Unity engine: WWW and WWWForm, as real HTTP GET and POST requests through one
// HttpClient (which honours http_proxy, or HttpClient.DefaultProxy when set before first use).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal List<KeyValuePair<string, string>> felder = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { felder.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>
	/// The request starts at once. A coroutine that yields it waits until it is done; the frame
	/// blocks for that (at most 10 s, then the request fails), so runs are deterministic.
	/// </summary>
	public sealed class WWW
	{
		static HttpClient client;
		static HttpClient Client { get { return LazyInitializer.EnsureInitialized(ref client, () => new HttpClient()); } }

		readonly string url;
		readonly Task anfrage;
		byte[] daten;
		string fehler;

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			anfrage = Task.Run(() => Hole(form));
		}

		async Task Hole(WWWForm form)
		{
			try
			{
				using (CancellationTokenSource frist = new CancellationTokenSource(TimeSpan.FromSeconds(10)))
				using (HttpResponseMessage antwort = form == null
					? await Client.GetAsync(url, frist.Token).ConfigureAwait(false)
					: await Client.PostAsync(url, new FormUrlEncodedContent(form.felder), frist.Token).ConfigureAwait(false))
				{
					daten = await antwort.Content.ReadAsByteArrayAsync(frist.Token).ConfigureAwait(false);
					if (!antwort.IsSuccessStatusCode) { fehler = "HTTP " + (int)antwort.StatusCode; }
				}
			}
			catch (OperationCanceledException) { fehler = "timeout"; }
			catch (Exception e) { fehler = e.Message; }
		}

		internal void Warte() { anfrage.Wait(TimeSpan.FromSeconds(11)); }

		/// <summary>Null on success; the message, or "HTTP code", otherwise.</summary>
		public string error { get { return fehler; } }
		public string text { get { return daten != null ? Encoding.UTF8.GetString(daten) : ""; } }
		/// <summary>A blank texture named after the URL's file name (null unless the reply is OK).</summary>
		public Texture2D texture
		{
			get { return fehler != null ? null : new Texture2D(8, 8) { name = Path.GetFileName(new Uri(url).AbsolutePath) }; }
		}
	}
}
