/// <summary>
/// A single shared instance that holds no data of its own.
/// </summary>
public class GameData
{
	static GameData _instance = new GameData();

	public static GameData Instance
	{
		get { return _instance; }
	}
}
