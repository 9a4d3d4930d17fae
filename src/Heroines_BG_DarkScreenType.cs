/// <summary>
/// Three dark screen levels numbered zero to two, with RANK_LEVEL first.
/// </summary>
public enum Heroines_BG_DarkScreenType
{
	RANK_LEVEL,
	PAY_TABLE_LEVEL,
	INFO_LEVEL
}
