/// <summary>
/// Six light states numbered zero to five, with ALL at zero as the default value.
/// </summary>
public enum LightState
{
	ALL,
	NORMAL,
	NORMAL_FREE_SPIN,
	BASE_HIT,
	HOME_RUN,
	GRAND_SLAM
}
