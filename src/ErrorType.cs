/// <summary>
/// Why a disconnect happened; its number starts SetDisconnect's error code, so SendFailed gives 1.
/// </summary>
public enum ErrorType
{
	GameSeverReturnErr,
	SendFailed,
	NetworkFailed,
	JSONParseFailed
}
