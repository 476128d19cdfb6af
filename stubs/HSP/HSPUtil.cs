// Stand-in for LINE's HSP game-platform SDK (no device, no LINE account): the cheat and
// cracked-device checks. There is no device and nothing that could cheat, so both checks run and
// find nothing.
public static class HSPUtil
{
	public interface HSPCheckCheatingCB
	{
		void OnCheatingCheck(bool isCheated, HSPResult result);
	}

	public interface HSPCheckCrackedDeviceCB
	{
		void OnCrackedDeviceCheck(bool isCracked, HSPResult result);
	}

	public static void CheckCheating(HSPCheckCheatingCB cb)
	{
		UnityEngine.Host.Post(() => cb.OnCheatingCheck(false, new HSPResult(0, "SUCCESS")));
	}

	public static void CheckCrackedDevice(HSPCheckCrackedDeviceCB cb)
	{
		UnityEngine.Host.Post(() => cb.OnCrackedDeviceCheck(false, new HSPResult(0, "SUCCESS")));
	}
}
