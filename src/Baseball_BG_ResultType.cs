/// <summary>
/// Four batting results numbered zero to three, with ONE_BASE_HIT as the default value.
/// </summary>
public enum Baseball_BG_ResultType
{
	ONE_BASE_HIT,
	HOME_RUN,
	FLY_OUT,
	LINE_OUT
}
