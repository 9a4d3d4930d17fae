// Stand-in for the native timer plug-in: it starts when created and tells the seconds since.
using System.Diagnostics;

public class TimerNative
{
	Stopwatch m_Stopwatch = Stopwatch.StartNew();

	public double GetTime()
	{
		return m_Stopwatch.Elapsed.TotalSeconds;
	}
}
