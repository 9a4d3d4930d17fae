/// <summary>
/// VIP tiers ranked upward from Bronze at 0, with Default at -1 below them.
/// </summary>
public enum VIPStatusType
{
	Default = -1,
	Bronze,
	Silver,
	Gold,
	Ruby,
	Diamond
}
