/// <summary>
/// Four attack button slots, indexed from zero to three in the order declared.
/// </summary>
public enum Heroines_BG_AttackBtnIndex
{
	BOTTON_01,
	BOTTON_02,
	BOTTON_03,
	BOTTON_04
}
