/// <summary>
/// Contract for a key frame event: Do runs the event, and CloneNew returns a new T.
/// </summary>
internal interface IUIBaseTimeLineKeyFrameEvent<T>
{
	void Do();

	T CloneNew();
}
