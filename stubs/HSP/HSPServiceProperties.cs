// Stand-in for LINE's HSP game-platform SDK (no device, no LINE account): the service properties.
// The game server address is HSPSettings.gameServerAddress.
public class HSPServiceProperties
{
	public enum HSPServerName
	{
		HSP_SERVERNAME_GAMESVR,
	}

	public interface HSPLoadServicePropertiesCB
	{
		void OnServicePropertiesLoad(HSPResult result);
	}

	public string GetServerAddress(HSPServerName serverName)
	{
		return HSPSettings.gameServerAddress;
	}

	public void LoadServiceProperties(HSPLoadServicePropertiesCB cb)
	{
		UnityEngine.Host.Post(() => cb.OnServicePropertiesLoad(new HSPResult(0, "SUCCESS")));
	}
}
