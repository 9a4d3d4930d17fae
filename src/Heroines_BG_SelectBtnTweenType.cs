/// <summary>
/// Three tween targets for a select button, numbered zero to two in the order declared.
/// </summary>
public enum Heroines_BG_SelectBtnTweenType
{
	MOVE_TO_GAME_VIEW,
	MOVE_OUT_GAME_VIEW,
	MOVE_TO_MIDDLE
}
