/// <summary>
/// Single login kinds are powers of two, and the combined members are their bitwise ORs; for
/// example, FB_or_TW is 22, which is 2 plus 4 plus 16.
/// </summary>
public enum LoginType
{
	Default = -1,
	GuestLogin = 1,
	FacebookLogin = 2,
	FBIDLogin = 4,
	IGSIDLogin = 8,
	TWITTERIDLogin = 16,
	WECHATLogin = 32,
	FB = 6,
	FB_or_TW = 22,
	FB_or_DALVEREX = 14,
	DALVEREX_or_TW = 24,
	ThridParty = 62
}
