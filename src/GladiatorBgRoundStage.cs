/*
 * Plays the round intro. It shows the round number as two digit sprites, restarts both side sprite
 * animations, and plays the Round clip.
 */
using UnityEngine;

public class GladiatorBgRoundStage : MonoBehaviour {
	
	public UISpriteAnimationPlus m_UISAPLeft;
	public UISpriteAnimationPlus m_UISAPRight;
	
	public NGUISpriteChange m_Number10;
	public NGUISpriteChange m_Number01;
	
	public UISprite m_Sprite10;
	public UISprite m_Sprite01;
	public UISprite m_SpriteText;
	
	public GameObject m_MainRound;
	
	public void RoundAnimaStart(int _round)
	{	
		m_Sprite01.enabled = true;
		m_Sprite10.enabled = true;
		m_SpriteText.enabled = true;
		
		// Splits the round into digits, so 12 gives tens 1 and ones 2.
		m_Number01.ChangeSprite(_round % 10);
		m_Number10.ChangeSprite(_round / 10);
		
		m_Sprite10.MakePixelPerfect();
		m_Sprite01.MakePixelPerfect();
		
		// Resetting before enabling makes each call replay the animations from the start.
		m_UISAPLeft.Reset();
		m_UISAPRight.Reset();
		m_UISAPLeft.enabled = true;
		m_UISAPRight.enabled = true;
		
		m_MainRound.animation.Play("Round");
	}
}
