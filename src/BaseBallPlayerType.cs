/// <summary>
/// Nine baseball player roles and end states, numbered zero to eight in the order declared.
/// </summary>
public enum BaseBallPlayerType
{
	HITTER,
	PITCHER,
	FIELDER_LINE_OUT,
	FIELDER_FLY_OUT,
	FIELDER_ONE_BASE_HIT,
	FIELDER_LINE_OUT_END,
	FIELDER_FLY_OUT_END,
	HOME_RUN,
	HOME_RUN_END
}
