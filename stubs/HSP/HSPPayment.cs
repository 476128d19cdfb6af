// Stand-in for LINE's HSP game-platform SDK (no device, no LINE account): payment. There is no
// store, so a purchase answers unpaid: code 0x8000E, which HSPCallback.HSPPurchase reports as
// 1000112 "Purchase function is deactivated.". Only a test's own call may set paid.
public static class HSPPayment
{
	public interface HSPPurchaseCB
	{
		void OnPurchase(HSPResult result);
	}

	public static bool paid = false;

	public static void Purchase(string productId, HSPPurchaseCB cb)
	{
		HSPResult result = paid ? new HSPResult(0, "SUCCESS") : new HSPResult(0x8000E, "UNPAID");
		UnityEngine.Host.Post(() => cb.OnPurchase(result));
	}
}
