/// <summary>
/// The arguments of one ServerAgent.OnDataReceived call, queued for the main thread.
/// </summary>
public class ServerAgentOnDataReceived
{
	public int m_iCount;
	public string m_strData;
	public string m_sReqCmd;
}
