using System.Collections.Generic;

/// <summary>
/// Commands to send again: each is kept until its reply arrives.
/// </summary>
public static class NetworkForResend
{
	static List<string> m_sResendCmds = new List<string>();

	public static void AddResendCmd(string sCmd, ErrorType errorType, int iCode)
	{
		Debug.Log("AddResendCmd " + errorType + " " + iCode + ": " + sCmd);
		m_sResendCmds.Add(sCmd);
		NetworkConnt.Instance.sendCmd(sCmd, false, false);
	}

	public static void RemoveResendCmd(string sCmd)
	{
		m_sResendCmds.Remove(sCmd);
	}
}
