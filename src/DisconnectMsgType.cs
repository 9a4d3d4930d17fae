/// <summary>
/// Disconnect message kinds where Default is minus one, Disconnect is zero and Unexpected is one.
/// </summary>
public enum DisconnectMsgType
{
	Default = -1,
	Disconnect,
	Unexpected
}
