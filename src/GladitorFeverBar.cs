/*
 * Controls the fever bar: Appear starts its tween, the label shows a life count, and reset rewinds
 * and clears both.
 */
using UnityEngine;

public class GladitorFeverBar : MonoBehaviour {
	public TweenPosition m_TP;
	public UILabelPlus m_FeverLife;
	
	public void Appear()
	{
		m_TP.enabled = true;
	}
	
	public void  UpdateFeverLidfe(int _iLife)
	{
		m_FeverLife.text = _iLife.ToString();
	}
	
	public void FerverBarReset()
	{
		m_TP.Reset();
		m_FeverLife.text = string.Empty;
	}
}
