/// <summary>
/// Five fever info controller parts numbered zero to four, with EFFECT first.
/// </summary>
public enum Heroines_MG_FeveInforControllerType
{
	EFFECT,
	INFOR,
	INFOR_TWN,
	BACK_GROUND,
	EFFECT_LIGHT_TO_SCORE
}
