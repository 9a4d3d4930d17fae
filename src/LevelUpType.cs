/// <summary>
/// Level up kinds where Default is minus one, WithoutMaxBetUp is zero and WithMaxBetUp is one.
/// </summary>
public enum LevelUpType
{
	Default = -1,
	WithoutMaxBetUp,
	WithMaxBetUp
}
