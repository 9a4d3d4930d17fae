/*
 * Registers a click handler on this object that calls the lobby host's DailyBonusShow with false.
 */
using UnityEngine;

public class DailyBonus_Button : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		UIButtonEventSender.AddTo (gameObject, DailyBonusBtnClick);
	}
	
	void DailyBonusBtnClick (object btn, System.EventArgs e)
	{
			// Clicks do nothing while no lobby host instance exists.
			if (LobbyHost.Instance) {
				LobbyHost.Instance.DailyBonusShow (false);
			}
	}
}
