/// <summary>
/// A single shared instance that holds no data of its own.
/// </summary>
public class LoginData
{
	static LoginData _instance = new LoginData();

	public static LoginData Instance
	{
		get { return _instance; }
	}
}
