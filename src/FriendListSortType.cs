/// <summary>
/// Friend list sort orders where Default is minus one, so ByLevel is zero.
/// </summary>
public enum FriendListSortType
{
	Default = -1,
	ByLevel,
	ByAccept_Confirm_Other,
	ByOnly_CanSentGift
}
