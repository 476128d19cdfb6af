using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game-server stand-in (stubs/GameServer) run on a free loopback port.</summary>
public sealed class StandIn : IDisposable
{
	static readonly string dll = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "stubs", "GameServer", "bin",
		new DirectoryInfo(AppContext.BaseDirectory).Parent.Name, "net10.0", "GameServer.dll");
	public static readonly string defaultRecord = Path.Combine(Path.GetDirectoryName(dll), "player.json");

	public readonly int port = Scene.FreePort();
	readonly string record;
	// What it wrote of each request it answered: the command, then its data.
	readonly List<string> log = new List<string>();
	Process process;

	/// <summary>Starts it with the default record, changed first by edit when given.</summary>
	public StandIn(Action<JObject> edit = null)
	{
		record = defaultRecord;
		if (edit != null)
		{
			JObject json = JObject.Parse(File.ReadAllText(defaultRecord));
			edit(json);
			record = Path.Combine(Path.GetTempPath(), "record-" + port + ".json");
			File.WriteAllText(record, json.ToString());
		}
		Start();
	}

	public string url { get { return "http://127.0.0.1:" + port; } }

	public void Start()
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + dll + "\" " + port + " \"" + record + "\"") { RedirectStandardOutput = true, UseShellExecute = false };
		process = Process.Start(info);
		Assert.StartsWith("listening", process.StandardOutput.ReadLine());
		StreamReader output = process.StandardOutput;
		Task.Run(() =>
		{
			string line;
			while ((line = output.ReadLine()) != null) lock (log) log.Add(line);
		});
	}

	/// <summary>The data of each request of that command it has answered so far, in order.</summary>
	public List<string> Requests(string cmd)
	{
		lock (log) return log.Where(l => l.StartsWith(cmd + " ")).Select(l => l.Substring(cmd.Length + 1)).ToList();
	}

	public void Stop()
	{
		process.Kill();
		process.WaitForExit();
	}

	public void Dispose()
	{
		Stop();
		if (record != defaultRecord) File.Delete(record);
	}
}

/// <summary>
/// The program's own start run against the stand-in, as example/Program.cs runs it: LINE sign-in,
/// the play scene's NetworkManager, server check, AUTH and INIT. Keeps what the server reported.
/// </summary>
public sealed class Chain : IDisposable
{
	public readonly StandIn server;
	public readonly LormevexServer game;
	public readonly List<string> completed = new List<string>();
	public readonly List<string> errors = new List<string>();

	public Chain(Action<JObject> edit = null, bool signIn = true)
	{
		server = new StandIn(edit);
		game = Scene.Server(server.url + "/start");
		if (NetworkManager.GetInstance() != null) UnityEngine.Object.Destroy(NetworkManager.GetInstance().gameObject);
		Host.onLoadLevel = name => { if (name == "scene_play") new GameObject("NetworkManager").AddComponent<NetworkManager>(); };
		game.onServerReqComplete += OnComplete;
		game.onServerReqError += OnError;
		if (signIn) SignIn();
	}

	void OnComplete(string cmd) { completed.Add(cmd); }
	void OnError(string cmd, string msg, int code, int level) { errors.Add(cmd + "|" + code + "|" + msg); }

	public void SignIn()
	{
		game.LineLogin();
		Scene.RunUntil(() => completed.Contains("INIT") || errors.Count > 0);
	}

	/// <summary>Presses a real-money buy once LINE takes a press again, and returns LINE's answer.</summary>
	public bool PurchaseAnswer(Action press)
	{
		bool? paid = null;
		LormevexServer.LinePurchaseCallback answer = ok => paid = ok;
		game.linePurchaseCallback += answer;
		try
		{
			Scene.AwaitPurchaseWindow();
			press();
			Scene.RunUntil(() => paid != null);
		}
		finally
		{
			game.linePurchaseCallback -= answer;
		}
		return paid.Value;
	}

	/// <summary>Runs frames until the command completes (and the stand-in's line for it is read) or an error comes.</summary>
	public void Await(string cmd)
	{
		Scene.RunUntil(() => completed.Contains(cmd) ? server.Requests(cmd).Count > 0 : errors.Count > 0);
	}

	public void Dispose()
	{
		game.onServerReqComplete -= OnComplete;
		game.onServerReqError -= OnError;
		// The play scene goes with the chain, so its NetworkManager answers no later test's server check.
		if (NetworkManager.GetInstance() != null) UnityEngine.Object.Destroy(NetworkManager.GetInstance().gameObject);
		server.Dispose();
	}
}
