/// <summary>
/// Message kinds where NONE is minus one, NEWS_MSG is zero and REWARD_MSG is one.
/// </summary>
public enum MsgType
{
	NONE = -1,
	NEWS_MSG,
	REWARD_MSG
}
