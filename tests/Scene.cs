using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The first scene's objects, made once per test run as the engine would load them (the game's
/// singletons live for the whole process), with the server address pointed where a test says.
/// </summary>
public static class Scene
{
	static LineManager line;

	public static LormevexServer Server(string startUrl)
	{
		if (line == null)
		{
			GameObject first = new GameObject("LineManager");
			first.SetActive(false);
			line = first.AddComponent<LineManager>();
			line.usePcDebugAddressAtDevice = true;
			first.AddComponent<LormevexServer>()._currentServerInfo = new ServerInfo(LormevexServer.SERVER.ALPHA) { URL = "http://127.0.0.1", gameCode = "psp", version = "1.0" };
			first.SetActive(true);
			Host.Frame();
		}
		line.PC_Debug_Address = startUrl;
		return LormevexServer.instance;
	}

	public static void RunUntil(Func<bool> done)
	{
		Assert.True(Host.RunUntil(done, 20), "timed out");
	}

	static float lastPurchasePress;

	/// <summary>
	/// LINE takes a purchase press only 4 s after the last one it took (the first counted from 0):
	/// waits for that, then presses.
	/// </summary>
	public static void PressPurchase(Action press)
	{
		RunUntil(() => Time.realtimeSinceStartup > lastPurchasePress + 4.1f);
		lastPurchasePress = Time.realtimeSinceStartup;
		press();
	}

	public static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}
}

/// <summary>A loopback HTTP listener that answers every request with one reply and keeps what was posted.</summary>
public sealed class FakeServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	public readonly string url;
	public readonly List<string> posted = new List<string>();

	public FakeServer(string reply)
	{
		url = "http://127.0.0.1:" + Scene.FreePort() + "/";
		listener.Prefixes.Add(url);
		listener.Start();
		Task.Run(async () =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext c;
				try { c = await listener.GetContextAsync(); } catch { return; }
				lock (posted) posted.Add(WebUtility.UrlDecode(new StreamReader(c.Request.InputStream).ReadToEnd()));
				byte[] body = Encoding.UTF8.GetBytes(reply);
				c.Response.OutputStream.Write(body, 0, body.Length);
				c.Response.Close();
			}
		});
	}

	public void Dispose() { listener.Stop(); }
}
