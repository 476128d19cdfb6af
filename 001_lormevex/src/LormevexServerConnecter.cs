using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;

/// <summary>
/// Sends LormevexServer's request packets to the game server and hands back the typed replies.
/// A packet goes out as JSON in the form field "data", with its command in "cmd"; the reply is
/// read into the ToC_ class named after the packet's ToS_ class. An error reply (ToC_ERROR) or a
/// request that cannot reach the server goes to onServerReqError; such a request is kept and
/// doSavedRequest sends it again.
/// </summary>
public class LormevexServerConnecter : MonoBehaviour
{
	public delegate void RequestComplete(string cmd, object data);
	public delegate void RequestError(string cmd, int errCode, string msg);

	private const int DEFAULT_TIMEOUT = 10;
	// The error table's code for "network status is unstable".
	private const int NETWORK_ERROR = -1;

	private class Request
	{
		public string cmd, url, arg;
		public object data;
		public RequestComplete callback;
		public int timeout;
	}

	private static LormevexServerConnecter _instance;

	public static LormevexServerConnecter instance
	{
		get
		{
			if(_instance == null)
			{
				GameObject go = new GameObject("LormevexServerConnecter");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<LormevexServerConnecter>();
			}
			return _instance;
		}
	}

	public RequestError onServerReqError;
	public LormevexServer.OnSendSyncOffGamesIfOfflineMode onSendSyncOffGamesIfOfflineMode;
	public LormevexServer.OnHaveNotSavedRequest onHaveNotSavedRequest;

	private List<Request> savedRequests = new List<Request>();

	public void request(string cmd, string url, object data, RequestComplete callback)
	{
		request(cmd, url, data, callback, DEFAULT_TIMEOUT, null);
	}

	public void request(string cmd, string url, object data, RequestComplete callback, int timeout)
	{
		request(cmd, url, data, callback, timeout, null);
	}

	public void request(string cmd, string url, object data, RequestComplete callback, string arg)
	{
		request(cmd, url, data, callback, DEFAULT_TIMEOUT, arg);
	}

	private void request(string cmd, string url, object data, RequestComplete callback, int timeout, string arg)
	{
		Request req = new Request { cmd = cmd, url = url, data = data, callback = callback, timeout = timeout, arg = arg };
		// In offline mode the game first syncs its offline games; the request waits for doSavedRequest.
		if(onSendSyncOffGamesIfOfflineMode != null && onSendSyncOffGamesIfOfflineMode(cmd))
		{
			savedRequests.Add(req);
			return;
		}
		StartCoroutine(send(req));
	}

	/// <summary>
	/// Sends the kept requests again in the order they were kept, each after the answer to the one
	/// before.
	/// </summary>
	public void doSavedRequest()
	{
		if(savedRequests.Count == 0)
		{
			if(onHaveNotSavedRequest != null) onHaveNotSavedRequest();
			return;
		}
		List<Request> requests = savedRequests;
		savedRequests = new List<Request>();
		StartCoroutine(sendInOrder(requests));
	}

	private IEnumerator sendInOrder(List<Request> requests)
	{
		while(requests.Count > 0)
		{
			Request req = requests[0];
			requests.RemoveAt(0);
			yield return StartCoroutine(send(req, requests));
		}
	}

	// A request that fails is kept, and with it those still waiting behind it (rest).
	private IEnumerator send(Request req, List<Request> rest = null)
	{
		WWWForm form = new WWWForm();
		form.AddField("cmd", req.cmd);
		form.AddField("data", new JsonWriter().Write(req.data));

		WWW www = new WWW(req.url, form);
		float deadline = Time.realtimeSinceStartup + req.timeout;
		while(!www.isDone && Time.realtimeSinceStartup < deadline)
			yield return null;

		if(!www.isDone || !string.IsNullOrEmpty(www.error))
		{
			LineManager.log("LormevexServerConnecter " + req.cmd + " failed: " + (www.isDone ? www.error : "timeout"));
			savedRequests.Add(req);
			if(rest != null)
			{
				savedRequests.AddRange(rest);
				rest.Clear();
			}
			if(onServerReqError != null) onServerReqError(req.cmd, NETWORK_ERROR, string.Empty);
			yield break;
		}

		JsonReader reader = new JsonReader();
		ToC_ERROR error = reader.Read<ToC_ERROR>(www.text);
		if(error != null && !string.IsNullOrEmpty(error.errAct))
		{
			int code;
			if(!int.TryParse(error.errAct, out code)) code = NETWORK_ERROR;
			if(onServerReqError != null) onServerReqError(req.cmd, code, error.errMsg);
			yield break;
		}

		object reply = reader.Read(www.text, replyType(req.data));
		ToC_PACKETBASE packet = reply as ToC_PACKETBASE;
		if(packet != null && req.arg != null) packet.arg = req.arg;
		req.callback(req.cmd, reply);
	}

	private static Type replyType(object data)
	{
		return Type.GetType("ToC_" + data.GetType().Name.Substring("ToS_".Length));
	}
}
