/*
 * Reports app launch, in-app purchases and user activity to AppsFlyer from a GameObject that
 * persists across scenes. Start configures the SDK, registers AppsFlyer callbacks by object and
 * method name, and subscribes to the static InAppEventHandler events, which OnDestroy removes. The
 * customer user ID is sent only after didReceiveConversionData has fired and PlayerData holds a
 * non-empty ID, and it is rechecked on each scene load. That ID is cached in m_AppsUserId, which
 * also tags every tracked event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[RequireComponent(typeof(AppsFlyerTrackerCallbacks))]
public class AppsFlyerHandler : MonoBehaviour
{
	readonly string APPSFLYER_DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";

	string m_AppsUserId = string.Empty;

	readonly string APP_ID = "YOUR_APP_ID";

	BuyCtrl m_BuyCtrl;

	bool m_ReceiveConversionData = false;
	
	// Use this for initialization
	void Start () 
	{
		// The name must match the object name passed to the AppsFlyer listener calls below, which
		// deliver callbacks to that object by name.
		gameObject.name = "AppsFlyerTrackerCallbacks";

		Debug.Log(this.GetType().Name + " Start.", Debug.PrintLevel.all);
		
		AppsFlyer.setAppsFlyerKey (APPSFLYER_DEV_KEY);
		AppsFlyer.setAppID (APP_ID);

		AppsFlyer.loadConversionData ("AppsFlyerTrackerCallbacks", "didReceiveConversionData", "didReceiveConversionDataWithError");

		AppsFlyer.createValidateInAppListener("AppsFlyerTrackerCallbacks", "onInAppBillingSuccess", "onInAppBillingFailure");
		AppsFlyer.trackAppLaunch();

		InAppEventHandler.PurchaseCompeleteEvent += OnIAPComplete;
		InAppEventHandler.UserActivityEvent += OnUserActivity;

		// Keeping the object alive lets OnLevelWasLoaded fire on every scene and keeps the static
		// event subscriptions valid.
		DontDestroyOnLoad(this.gameObject);
	}

	void OnLevelWasLoaded(int Level)
	{
		TriggerSetCustomerUserID();
	}
	
	/// <summary>
	/// The events are static, so without this they would keep calling handlers on a destroyed
	/// object.
	/// </summary>
	void OnDestroy()
	{
		//Remove Old handler
		InAppEventHandler.PurchaseCompeleteEvent -= OnIAPComplete;
		InAppEventHandler.UserActivityEvent -= OnUserActivity;

	}

	void TriggerSetCustomerUserID()
	{
		if(m_ReceiveConversionData == false)
			return;

		if(PlayerData.Instance == null)
			return;
		
		if(string.IsNullOrEmpty(PlayerData.Instance.m_sAutoID) == true)
			return;

		string UserId = PlayerData.Instance.m_sAutoID;
		
		// The ID is only sent when it changes, so repeated scene loads with the same player cause
		// no extra calls.
		if(m_AppsUserId != UserId)
		{
            m_AppsUserId = UserId;

            Debug.LogWarning(this.GetType().Name + " Set CusttomerUserID :" + m_AppsUserId);
			AppsFlyer.setCustomerUserID(m_AppsUserId);
		}
		
	}

	public void didReceiveConversionData(string conversionData){
		m_ReceiveConversionData = true;
		TriggerSetCustomerUserID();
	}

	void OnIAPComplete(string GameCurrency, string Revenue, string ExtraCoin, string ExtraTicket)
	{
		double CoinValue = Convert.ToDouble(ExtraCoin);

		Dictionary<string, string> eventValue = new Dictionary<string, string>();
		eventValue.Add(InAppEventParameterName.REVENUE, Revenue);
		eventValue.Add(InAppEventParameterName.PARAM_1, ExtraCoin);
		eventValue.Add(InAppEventParameterName.PARAM_2, ExtraTicket);
        // This is empty until TriggerSetCustomerUserID has succeeded, so earlier purchases are
        // tracked with an empty ID.
        eventValue.Add(InAppEventParameterName.CUSTOMER_USER_ID, m_AppsUserId);

        TrackRichEvent(GameCurrency, eventValue);


		
		Debug.Log(string.Format("{0} OnIAPCompelete Track Event {4} Price:{1} Coin:{2} Ticket:{3}",
		                        this.GetType().Name,
		                        Revenue, ExtraCoin, ExtraTicket, GameCurrency), Debug.PrintLevel.all);
    }


	void OnUserActivity(string Activity)
	{
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add(InAppEventParameterName.CUSTOMER_USER_ID, m_AppsUserId);

        TrackRichEvent(Activity, eventValue);

        Debug.Log(string.Format("{0} OnUserActivity Track Event " + Activity + ".", this.GetType().Name), Debug.PrintLevel.all);
    }




    private void TrackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        AppsFlyer.trackRichEvent(eventName, eventValues);
    }
}
