/*
 * Serializable per-server settings record; the constructor names it after its SERVER value and
 * stores that value, both hidden in the Inspector.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ServerInfo
	{
		public ServerInfo(LormevexServer.SERVER s) {
		name	= s.ToString();
		targetServer = s;
	}

	public  String URL   = "empty";
	public String gameCode = "empty";
	public String version	= "0.0";

	[HideInInspector]
	public String name;

	[HideInInspector]
	public LormevexServer.SERVER    targetServer;
}
