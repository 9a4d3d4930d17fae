/// <summary>
/// The loading indicator shown while waiting on the server.
/// </summary>
public static class NetworkForDisconnect
{
	public static bool m_bIsLoading;
	public static float m_fLoading;

	public static void setLoading(float fLoading)
	{
		m_fLoading = fLoading;
		m_bIsLoading = true;
	}

	public static void cancelLoading()
	{
		m_bIsLoading = false;
	}
}
