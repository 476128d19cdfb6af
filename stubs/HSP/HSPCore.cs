// Stand-in for LINE's HSP game-platform SDK (no device, no LINE account): the core object.
// Sign-in always succeeds with the profile in HSPSettings. Every callback runs on the next engine
// frame (UnityEngine.Host.Post), never inside the call.
public class HSPCore
{
	public enum HSPState
	{
		HSP_STATE_ONLINE,
		HSP_STATE_OFFLINE,
	}

	public interface HSPLoginCB
	{
		void OnLogin(HSPResult result, bool isPlayable);
	}

	public interface HSPSuspendCB
	{
		void OnSuspend(HSPResult result);
	}

	public interface HSPRequestMappingToAccountCB
	{
		void OnIdpIDMap(HSPResult result);
	}

	static HSPCore _instance;

	HSPState _state = HSPState.HSP_STATE_OFFLINE;
	HSPServiceProperties _properties = new HSPServiceProperties();

	public static bool CreateInstance(int gameNo, string gameID, string gameVersion)
	{
		if (_instance == null)
		{
			_instance = new HSPCore();
		}
		return true;
	}

	// Null until CreateInstance has run.
	public static HSPCore GetInstance()
	{
		return _instance;
	}

	public HSPState GetState()
	{
		return _state;
	}

	public void Login(bool manualLogin, HSPLoginCB cb)
	{
		UnityEngine.Host.Post(() =>
		{
			_state = HSPState.HSP_STATE_ONLINE;
			cb.OnLogin(new HSPResult(0, "SUCCESS"), true);
		});
	}

	public void Suspend(HSPSuspendCB cb)
	{
		UnityEngine.Host.Post(() => cb.OnSuspend(new HSPResult(0, "SUCCESS")));
	}

	// The local profile is a LINE account already, so there is nothing to map.
	public void RequestMappingToAccount(HSPRequestMappingToAccountCB cb)
	{
		UnityEngine.Host.Post(() => cb.OnIdpIDMap(new HSPResult(0, "SUCCESS")));
	}

	public HSPServiceProperties GetServiceProperties()
	{
		return _properties;
	}

	public string GetTicket()
	{
		return "ticket-" + HSPSettings.memberNo;
	}

	public long GetMemberNo()
	{
		return HSPSettings.memberNo;
	}
}
