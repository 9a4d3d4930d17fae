/// <summary>
/// Adds or removes an INodeNotification listener, and each call returns a bool result.
/// </summary>
public interface INotificationRegister
{
	bool NotificationRegister(INodeNotification parent);

	bool NotificationUnRegister(INodeNotification parent);
}
