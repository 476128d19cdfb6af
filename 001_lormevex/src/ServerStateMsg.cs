/// <summary>
/// The progress texts that LormevexServer and the loaders send to onServerState.
/// </summary>
public class ServerStateMsg
{
	public const string LINE_LOGIN = "LINE_LOGIN";
	public const string LINE_LOGIN_CHECK = "LINE_LOGIN_CHECK";
	public const string LINE_GET_MYINFO = "LINE_GET_MYINFO";
	public const string LINE_LOGOUT = "LINE_LOGOUT";
	public const string GAME_SCENE_LOADING = "GAME_SCENE_LOADING";
	public const string GAME_SEVER_AUTH = "GAME_SEVER_AUTH";
	public const string GAME_SEVER_INIT = "GAME_SEVER_INIT";
	public const string RESOURCE_UPDATE = "RESOURCE_UPDATE";
}
