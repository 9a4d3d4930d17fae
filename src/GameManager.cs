using UnityEngine;

/// <summary>
/// The start of the network part: replies arrive on the agent's thread and are queued; each frame
/// they are handed to NetworkConnt's dispatch here, on the main thread.
/// </summary>
public class GameManager : MonoBehaviour
{
	// On by default: NetworkConnt's constructor sets its agent up for the release server.
	public static bool m_bIsNetworkMode = true;

	void Update()
	{
		NetworkConnt.Instance.ServerAgent_OnDataReceived_Dequeue();
	}
}
