/// <summary>
/// Request verb choice for a proxy, with NONE at zero, GET at one and POST at two.
/// </summary>
public enum EnumWebServiceProxyAction
{
	NONE,
	GET,
	POST
}
