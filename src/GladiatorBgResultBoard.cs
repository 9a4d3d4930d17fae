/*
 * Shows a win result by writing the win count times the bet into two labels, then pops the window
 * in.
 */
using UnityEngine;

public class GladiatorBgResultBoard : MonoBehaviour {
	public WindowEffect m_WindowEffect;
	public UILabelPlus m_TotalWin;
	public UILabelPlus m_WinRule;
	
	public void ShowMessage(int _iWin,float _fBet)
	{
		if(!m_TotalWin || !m_WinRule){
			Debug.LogError("m_TotalWin || m_WinRule is null :: GladiatorBgResultBoard");
			return;
		}
		// For example, 3 wins at a bet of 2.5 give $7.50 in both labels.
		float win = _iWin * _fBet;
		m_TotalWin.text = "$" + win.ToString("N2");
		m_WinRule.text = _iWin.ToString() + " X $" + _fBet.ToString("N2") + " = $" + win.ToString("N2");
		SetEffect();
	}
	
	private void SetEffect()
	{
		m_WindowEffect.PopIn();
	}
}
