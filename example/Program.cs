// The host's part: what Unity and the game's first scene would do, and no more. It creates the
// first scene's objects with their inspector values, starts the LINE sign-in, runs frames, creates
// the play scene's objects when the game loads scene_play, and prints the player's data once INIT
// is in (or the error that stopped the chain).
using System;
using UnityEngine;
using lormevex;

public static class Program
{
	public static int Main(string[] args)
	{
		string server = args.Length > 0 ? args[0].TrimEnd('/') : "http://127.0.0.1:8480";

		GameObject first = new GameObject("LineManager");
		first.SetActive(false);
		LineManager line = first.AddComponent<LineManager>();
		line.usePcDebugAddressAtDevice = true;
		line.PC_Debug_Address = server + "/start";
		LormevexServer lormevex = first.AddComponent<LormevexServer>();
		lormevex._currentServerInfo = new ServerInfo(LormevexServer.SERVER.ALPHA) { URL = server, gameCode = "psp", version = "1.0" };
		first.SetActive(true);
		new GameObject(CALDADORUnityBehavior.gGameObjectName).AddComponent<CALDADORUnityBehavior>();

		Host.onLoadLevel = name => { if (name == "scene_play") new GameObject("NetworkManager").AddComponent<NetworkManager>(); };

		bool done = false;
		string error = null;
		lormevex.onServerReqComplete += cmd => done |= cmd == "INIT";
		lormevex.onServerReqError += (cmd, msg, code, level) => { error = cmd + " error " + code + ": " + msg; done = true; };
		lormevex.onServerCheck += (kind, msg) => { if (kind != NetworkManager.SERVER_NORMAL) { error = "server notice: " + msg; done = true; } };

		Host.Frame();
		lormevex.LineLogin();
		if (!Host.RunUntil(() => done, 30)) error = "no answer from " + server;

		if (error != null)
		{
			Console.WriteLine(error);
			return 1;
		}
		Console.WriteLine("nickname:   " + GAME_DATA.localUser.nickname);
		Console.WriteLine("level:      " + GAME_DATA.localUser.rankPointLevel);
		Console.WriteLine("money:      " + GAME_DATA.money);
		Console.WriteLine("gold:       " + GAME_DATA.gold);
		Console.WriteLine("life:       " + GAME_DATA.life);
		Console.WriteLine("best score: " + GAME_DATA.localUser.bestScore);
		return 0;
	}
}
