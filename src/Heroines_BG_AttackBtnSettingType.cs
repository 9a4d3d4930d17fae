/// <summary>
/// Six attack button setting kinds numbered zero to five, with BIG_ATTACK at zero.
/// </summary>
public enum Heroines_BG_AttackBtnSettingType
{
	BIG_ATTACK,
	NORMAL_ATTACK_3,
	NORMAL_ATTACK_2,
	NORMAL_ATTACK,
	ALL,
	ROSE
}
