public class PlayerData
{
	static PlayerData _instance = new PlayerData();

	public static PlayerData Instance
	{
		get { return _instance; }
	}

	// The player's id, filled from the login reply.
	public string m_sAutoID = string.Empty;
}
