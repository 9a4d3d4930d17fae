// Stand-in for NGUI, the Unity user-interface plug-in, which is not rebuilt here: only the members
// this project calls, keeping their state. Nothing is drawn.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = string.Empty;

	// There is no art here, so the sprite keeps its size.
	public void MakePixelPerfect()
	{
	}
}

public class UISpriteAnimation : MonoBehaviour
{
	public int frameIndex;

	public void Reset()
	{
		frameIndex = 0;
	}
}

// Plays from its start (factor 0) to its end (factor 1) over duration while enabled.
public class TweenPosition : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;

	public void Reset()
	{
		tweenFactor = 0f;
	}

	void Update()
	{
		tweenFactor = Math.Min(1f, tweenFactor + Time.deltaTime / duration);
	}
}
