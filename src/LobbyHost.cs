/*
 * Lets other code show or hide the lobby's daily-bonus window through the instance that woke most
 * recently.
 */
using UnityEngine;

public class LobbyHost : MonoBehaviour
{
	public static LobbyHost Instance;

	public GameObject m_DailyBonusWindow;

	void Awake()
	{
		Instance = this;
	}

	public void DailyBonusShow(bool bShow)
	{
		m_DailyBonusWindow.SetActive(bShow);
	}
}
