/// <summary>
/// Receiver that is told when an IControlNode is modified or destroyed, and is passed that node.
/// </summary>
public interface INodeNotification
{
	void OnNodeModified(IControlNode node);

	void OnNodeDestroy(IControlNode node);
}
