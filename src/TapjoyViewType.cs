/// <summary>
/// Four Tapjoy view kinds numbered zero to three, with OFFERWALL first.
/// </summary>
public enum TapjoyViewType
{
	OFFERWALL,
	FULL_SCREEN_AD,
	DAILY_REWARD_AD,
	VIDEO_AD
}
