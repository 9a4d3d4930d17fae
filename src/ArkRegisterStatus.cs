/// <summary>
/// Registration results where Non is minus one, so OK is zero, DataNone is one and MemExisted is
/// two.
/// </summary>
public enum ArkRegisterStatus
{
	Non = -1,
	OK,
	DataNone,
	MemExisted
}
