/// <summary>
/// Protocol choice with HTTP at zero, which is the default, and HTTPS at one.
/// </summary>
public enum HTProtocols
{
	HTTP,
	HTTPS
}
