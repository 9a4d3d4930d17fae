/// <summary>
/// The project's own log, in the global namespace so it takes the place of UnityEngine.Debug in
/// every file. Messages logged at a PrintLevel print only when m_PrintLevel allows that level.
/// </summary>
public static class Debug
{
	public enum PrintLevel
	{
		none,
		all
	}

	public static PrintLevel m_PrintLevel = PrintLevel.none;

	public static void Log(object message)
	{
		UnityEngine.Debug.Log(message);
	}

	public static void Log(object message, PrintLevel printLevel)
	{
		if (printLevel <= m_PrintLevel)
		{
			UnityEngine.Debug.Log(message);
		}
	}

	public static void LogWarning(object message)
	{
		UnityEngine.Debug.LogWarning(message);
	}

	public static void LogError(object message)
	{
		UnityEngine.Debug.LogError(message);
	}
}
