/// <summary>
/// Result callbacks for sending a TapjoyEvent: success comes with a content-available flag, and
/// failure comes with error text.
/// </summary>
public interface ITapjoyEvent
{
	void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable);

	void SendEventFailed(TapjoyEvent tapjoyEvent, string error);
}
