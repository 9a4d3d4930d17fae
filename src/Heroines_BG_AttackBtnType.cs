/// <summary>
/// Explicit values match Heroines_BG_AttackBtnSettingType: BIG_ATTACK is zero, NORMAL_ATTACK_3 is
/// one, NORMAL_ATTACK_2 is two and NORMAL_ATTACK is three.
/// </summary>
public enum Heroines_BG_AttackBtnType
{
	BIG_ATTACK,
	NORMAL_ATTACK = 3,
	NORMAL_ATTACK_2 = 2,
	NORMAL_ATTACK_3 = 1
}
