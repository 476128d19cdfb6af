using UnityEngine;

/// <summary>
/// The play scene's link to the game server. Once the scene is loaded it takes LormevexServer's
/// callbacks and runs the server check; a normal check goes on to AUTH, which LormevexServer
/// chains into INIT.
/// </summary>
public class NetworkManager : MonoBehaviour
{
	// The server check's kind for a server that is open (any other kind is a maintenance notice).
	public const int SERVER_NORMAL = 0;

	private static NetworkManager instance;

	public static NetworkManager GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		LormevexServer server = LormevexServer.instance;
		server.onServerCheck += OnServerCheck;
		server.onServerState += OnServerStatus;
		server.onServerReqComplete += OnServerReqComplete;
		server.onServerReqError += OnServerReqError;
		server.serverCheck();
	}

	void OnDestroy()
	{
		LormevexServer server = LormevexServer.instance;
		server.onServerCheck -= OnServerCheck;
		server.onServerState -= OnServerStatus;
		server.onServerReqComplete -= OnServerReqComplete;
		server.onServerReqError -= OnServerReqError;
	}

	private void OnServerCheck(int kind, string msg)
	{
		if(kind != SERVER_NORMAL)
		{
			Debug.Log("NetworkManager server notice: " + msg);
			return;
		}
		LormevexServer.instance.ProcessGetAuth();
	}

	public void OnServerStatus(string msg)
	{
		Debug.Log("NetworkManager " + msg);
	}

	private void OnServerReqComplete(string cmd)
	{
		Debug.Log("NetworkManager " + cmd + " complete");
	}

	private void OnServerReqError(string cmd, string msg, int errCode, int errLv)
	{
		Debug.Log("NetworkManager " + cmd + " error " + errCode + ": " + msg);
	}
}
