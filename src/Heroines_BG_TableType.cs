/// <summary>
/// Two table kinds, with ENTER at zero and RESULT at one.
/// </summary>
public enum Heroines_BG_TableType
{
	ENTER,
	RESULT
}
