/// <summary>
/// Two soldier animation kinds: GET_HURT is zero and the default, and ENTER_SCENE is one.
/// </summary>
public enum Heroines_BG_SodiersAnimType
{
	GET_HURT,
	ENTER_SCENE
}
