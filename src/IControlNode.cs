/*
 * Lets an object expose its position as a Unity Vector3 that callers can read and overwrite.
 */
using UnityEngine;

public interface IControlNode
{
	Vector3 GetPosition();

	void SetPosition(Vector3 position);
}
