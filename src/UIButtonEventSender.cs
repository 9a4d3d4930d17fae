using System;
using UnityEngine;

/// <summary>
/// Turns NGUI's OnClick message on a button object into a .NET event.
/// </summary>
public class UIButtonEventSender : MonoBehaviour
{
	public event EventHandler Click;

	public static UIButtonEventSender AddTo(GameObject go, EventHandler handler)
	{
		UIButtonEventSender sender = go.GetComponent<UIButtonEventSender>();
		if (sender == null)
		{
			sender = go.AddComponent<UIButtonEventSender>();
		}
		sender.Click += handler;
		return sender;
	}

	void OnClick()
	{
		if (Click != null)
		{
			Click(this, EventArgs.Empty);
		}
	}
}
