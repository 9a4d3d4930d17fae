/// <summary>
/// Store kinds; MM is the only member.
/// </summary>
public enum Store
{
	MM
}
