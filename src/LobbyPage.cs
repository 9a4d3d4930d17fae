/// <summary>
/// Lobby pages where Default is minus one and Lobby is zero, and the rest follow the order
/// declared. Each rank period lists the same five stats in the same order, so Day, All and
/// Yesterday span six to twenty, Setting is twenty-three, BuyCoin is twenty-four, and LastWeek and
/// ThisWeek span twenty-five to thirty-four.
/// </summary>
public enum LobbyPage
{
	Default = -1,
	Lobby,
	Profile,
	Frined_ShareLuck,
	Frined_FriendList,
	Frined_Invite,
	Decorate_REC,
	Rank_Day_Exp,
	Rank_Day_TotalWin,
	Rank_Day_SingleWin,
	Rank_Day_SendGift,
	Rank_Day_ReceivedGift,
	Rank_All_Exp,
	Rank_All_TotalWin,
	Rank_All_SingleWin,
	Rank_All_SendGift,
	Rank_All_ReceivedGift,
	Rank_Yesterday_Exp,
	Rank_Yesterday_TotalWin,
	Rank_Yesterday_SingleWin,
	Rank_Yesterday_SendGift,
	Rank_Yesterday_ReceivedGift,
	Gift_Collect,
	Gift_Send,
	Setting,
	BuyCoin,
	Rank_LastWeek_Exp,
	Rank_LastWeek_TotalWin,
	Rank_LastWeek_SingleWin,
	Rank_LastWeek_SendGift,
	Rank_LastWeek_ReceivedGift,
	Rank_ThisWeek_Exp,
	Rank_ThisWeek_TotalWin,
	Rank_ThisWeek_SingleWin,
	Rank_ThisWeek_SendGift,
	Rank_ThisWeek_ReceivedGift
}
