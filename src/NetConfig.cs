/// <summary>
/// Where the game server and the IGSID sign-in service are, as NetworkConnt.setServerSite takes it.
/// </summary>
public class NetConfig
{
	public string m_sGameCode = string.Empty;
	public string m_sIGSIDProtocol = string.Empty;
	public string m_sIGSIDHost = string.Empty;
	public int m_iIGSIDPort;
}
