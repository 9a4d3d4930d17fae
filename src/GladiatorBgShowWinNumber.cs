/*
 * Shows a popping win score and a running total. ShowWinNumber activates the score object and
 * restarts its position tween, and DisWinNum hides that object 0.8 seconds later.
 */
using UnityEngine;
using System.Collections;

public class GladiatorBgShowWinNumber : MonoBehaviour {
	
	public UnityEngine.GameObject m_ObjScore;
	public TweenPosition m_tp;
	public UILabelPlus m_winScore;
	public UILabelPlus m_TotalWinScore;
	
	public void SetTotalWinScroe(int _TotalWinScore)
	{
		m_TotalWinScore.text = _TotalWinScore.ToString();
	}
	
	public void ShowWinNumber(int _winScore)
	{
		m_ObjScore.SetActive(true);
		// Rewinds the tween so that each new score replays its motion.
		m_tp.Reset();
		m_winScore.text = _winScore.ToString();
		m_winScore.enabled = true;
		m_tp.enabled = true;
	}
	
	public void DisWinNum()
	{		
		StartCoroutine("DisWinNumber");
	}
	
	IEnumerator DisWinNumber()
	{
		yield return new WaitForSeconds(0.8f);
		
		m_ObjScore.SetActive(false);
	}
}
