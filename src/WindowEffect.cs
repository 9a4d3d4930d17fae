/*
 * PopIn shows its window by making its GameObject active.
 */
using UnityEngine;

public class WindowEffect : MonoBehaviour
{
	public void PopIn()
	{
		gameObject.SetActive(true);
	}
}
