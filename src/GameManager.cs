using UnityEngine;

/// <summary>
/// The start of the network part: replies arrive on the agent's thread and are queued; each frame
/// they are handed to NetworkConnt's dispatch here, on the main thread.
/// </summary>
public class GameManager : MonoBehaviour
{
	// NetworkConnt's constructor connects to the release server.
	public static bool m_bIsNetworkMode = true;

	void Update()
	{
		NetworkConnt.Instance.ServerAgent_OnDataReceived_Dequeue();
	}
}
