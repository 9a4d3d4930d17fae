using System;

/// <summary>
/// Tells listeners such as AppsFlyerHandler of completed purchases and of user activities.
/// </summary>
public static class InAppEventHandler
{
	// GameCurrency, Revenue, ExtraCoin, ExtraTicket.
	public static event Action<string, string, string, string> PurchaseCompeleteEvent;
	public static event Action<string> UserActivityEvent;

	public static void PurchaseCompelete(string GameCurrency, string Revenue, string ExtraCoin, string ExtraTicket)
	{
		if (PurchaseCompeleteEvent != null)
		{
			PurchaseCompeleteEvent(GameCurrency, Revenue, ExtraCoin, ExtraTicket);
		}
	}

	public static void UserActivity(string Activity)
	{
		if (UserActivityEvent != null)
		{
			UserActivityEvent(Activity);
		}
	}
}
