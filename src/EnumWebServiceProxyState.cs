/// <summary>
/// Nine proxy request states numbered zero to eight, with NONE as the default value.
/// </summary>
public enum EnumWebServiceProxyState
{
	NONE,
	IDLE,
	BUSY,
	STARTED,
	COMPLETED,
	TIMEOUT,
	ERROR,
	CANCELLED,
	DISCONNECTED
}
