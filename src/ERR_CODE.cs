/// <summary>
/// Holds the success reply code, 0, and IsLegalCode accepts any code at or below it.
/// </summary>
public static class ERR_CODE
{
	public const int SUCCESS = 0;
}
