/// <summary>
/// Five ball directions in left-to-right order, from LEFT at zero to RIGHT at four.
/// </summary>
public enum Baseball_BG_FlyDirection
{
	LEFT,
	FRONT_LEFT,
	MIDDLE,
	FRONT_RIGHT,
	RIGHT
}
