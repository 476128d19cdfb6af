// Plain stand-in for the game's server, which is not rebuilt. Usage: GameServer <port> [recordFile]
// Listens on http://127.0.0.1:<port>/ only. Each request is a form POST with "cmd" (the client's
// command name) and "data" (the JSON of a ToS_ packet); the reply is the JSON of the ToC_ packet of
// the same name, or a ToC_ERROR. /start takes the server check, /auth takes AUTH, /game the rest;
// a GET of /asset/<file> answers the record's asset bundle of that name. Each request it answers is
// written to standard output as one line, its command and its data.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

public static class Program
{
	public static int Main(string[] args)
	{
		int port;
		if(args.Length < 1 || !int.TryParse(args[0], out port))
		{
			Console.Error.WriteLine("usage: GameServer <port> [recordFile]");
			return 2;
		}
		string recordFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "player.json");
		string prefix = "http://127.0.0.1:" + port + "/";

		Game game = new Game(recordFile, prefix);
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		Console.WriteLine("listening on " + prefix);
		Console.Out.Flush();

		// One request at a time, so the record needs no locking.
		while(true)
		{
			HttpListenerContext context = listener.GetContext();
			try
			{
				Serve(game, context);
			}
			catch(Exception e)
			{
				Console.Error.WriteLine(e);
				try { context.Response.StatusCode = 500; context.Response.Close(); } catch(Exception) { }
			}
		}
	}

	static void Serve(Game game, HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		HttpListenerResponse response = context.Response;
		if(request.HttpMethod == "GET" && request.Url.AbsolutePath.StartsWith("/asset/"))
		{
			string bundle = game.Asset(request.Url.AbsolutePath.Substring("/asset/".Length));
			if(bundle == null)
				response.StatusCode = 404;
			else
				response.OutputStream.Write(Encoding.UTF8.GetBytes(bundle));
			response.Close();
			return;
		}
		if(request.HttpMethod != "POST")
		{
			response.StatusCode = 405;
			response.Close();
			return;
		}

		string body;
		using(StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
			body = reader.ReadToEnd();
		NameValueCollection form = HttpUtility.ParseQueryString(body);
		string cmd = form["cmd"] ?? string.Empty;
		string data = form["data"] ?? string.Empty;
		Console.WriteLine(cmd + " " + data);

		string reply = game.Answer(request.Url.AbsolutePath.TrimEnd('/'), cmd, data);

		byte[] bytes = Encoding.UTF8.GetBytes(reply);
		response.ContentType = "application/json; charset=utf-8";
		response.ContentLength64 = bytes.Length;
		response.OutputStream.Write(bytes, 0, bytes.Length);
		response.Close();
	}
}
