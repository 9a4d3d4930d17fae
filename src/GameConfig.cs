/// <summary>
/// One shared instance holds the ticket game's name, which stays empty until set.
/// </summary>
public class GameConfig
{
	static GameConfig _instance = new GameConfig();

	public static GameConfig Instance
	{
		get { return _instance; }
	}

	public string TicketGameName = string.Empty;
}
