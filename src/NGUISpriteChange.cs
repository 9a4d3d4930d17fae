using UnityEngine;

/// <summary>
/// Swaps the UISprite on the same object to one of a list of sprite names, e.g. the ten digits.
/// </summary>
public class NGUISpriteChange : MonoBehaviour
{
	public string[] m_SpriteNames = new string[0];

	public void ChangeSprite(int i)
	{
		GetComponent<UISprite>().spriteName = m_SpriteNames[i];
	}
}
