// Stand-in for the IGSID sign-in service, which is not rebuilt here: it keeps the connection
// settings it is given and signs no one in.
public class IGSIDLogin
{
	public static IGSIDLogin Instance = new IGSIDLogin();

	public string m_sGameCode;
	public HTProtocols m_Protocol;
	public string m_sHost;
	public int m_iPort;

	public void SetConnect(string sGameCode, HTProtocols protocol, string sHost, int iPort)
	{
		m_sGameCode = sGameCode;
		m_Protocol = protocol;
		m_sHost = sHost;
		m_iPort = iPort;
	}
}
