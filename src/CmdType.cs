/// <summary>
/// Command codes where Default is minus one and NONE is zero; no member is one, because LOGIN
/// starts at two, so START_SP_GAME lands on fourteen.
/// </summary>
public enum CmdType
{
	Default = -1,
	NONE,
	LOGIN = 2,
	UPDATE_USER_INFO,
	GET_PROMO_INFO,
	GET_USER_INFO,
	GET_GAMES_INFO,
	SPIN,
	START_GAME,
	ENTER_BONUS_GAME,
	ENTER_NEXT_LEVEL,
	ENTER_FEVER_GAME,
	ENTER_FEVER_NEXT_LEVEL,
	ENTER_SP_GAME,
	START_SP_GAME
}
