/*
 * Drives AppsFlyerHandler through the engine Host. Each test adds the handler to a new GameObject
 * and runs one frame so its Start runs. It then acts through SendMessage, level loads or the
 * static InAppEventHandler calls, and reads the results from the static fields of AppsFlyer. Those
 * fields and PlayerData.Instance are shared by every test, so each test sets what it reads before
 * acting and destroys its object at the end.
 */
using System;
using UnityEngine;
using Xunit;

public class AppsFlyerHandlerTests
{
	static GameObject StartHandler()
	{
		GameObject go = new GameObject("AppsFlyer");
		go.AddComponent<AppsFlyerHandler>();
		Host.RunFrame(0.1f);
		return go;
	}

	[Fact]
	public void StartRenamesTheObjectHandsTheSDKItsSettingsAndSurvivesLevelLoads()
	{
		// Cleared first, so the assertion below can only pass if this handler's Start set it.
		AppsFlyer.appLaunchTracked = false;
		GameObject go = StartHandler();
		GameObject other = new GameObject("Other");

		Assert.Equal("AppsFlyerTrackerCallbacks", go.name);
		Assert.Equal("YOUR_APPSFLYER_DEV_KEY", AppsFlyer.devKey);
		Assert.Equal("YOUR_APP_ID", AppsFlyer.appID);
		Assert.Equal(new[] { "AppsFlyerTrackerCallbacks", "didReceiveConversionData", "didReceiveConversionDataWithError" }, AppsFlyer.conversionDataListener);
		Assert.Equal(new[] { "AppsFlyerTrackerCallbacks", "onInAppBillingSuccess", "onInAppBillingFailure" }, AppsFlyer.validateInAppListener);
		Assert.True(AppsFlyer.appLaunchTracked);

		// LoadLevel destroys each object not marked by DontDestroyOnLoad, so go surviving while
		// other is gone shows Start marked the handler's object to be kept.
		Host.LoadLevel(1);
		Assert.True(go);
		Assert.False(other);
		UnityEngine.Object.Destroy(go);
	}

	[Fact]
	public void CustomerIdIsSetOnlyAfterConversionDataOnlyWithAnIdAndOnlyWhenItChanged()
	{
		PlayerData.Instance.m_sAutoID = "1001";
		AppsFlyer.customerUserID = null;
		GameObject go = StartHandler();
		go.SendMessage("OnLevelWasLoaded", 1);
		Assert.Null(AppsFlyer.customerUserID);

		// Conversion data arrives while the id is empty, so nothing is set yet; the next load,
		// with id 1001, is what sets it.
		PlayerData.Instance.m_sAutoID = string.Empty;
		go.SendMessage("didReceiveConversionData", "{}");
		Assert.Null(AppsFlyer.customerUserID);

		PlayerData.Instance.m_sAutoID = "1001";
		go.SendMessage("OnLevelWasLoaded", 1);
		Assert.Equal("1001", AppsFlyer.customerUserID);

		// Cleared by hand; a load with the same id 1001 leaves it null, so the id is only set
		// again when it differs from the last one set.
		AppsFlyer.customerUserID = null;
		go.SendMessage("OnLevelWasLoaded", 2);
		Assert.Null(AppsFlyer.customerUserID);

		// LoadLevel itself sends OnLevelWasLoaded to the kept handler, which passes the changed id
		// 1002 on.
		PlayerData.Instance.m_sAutoID = "1002";
		Host.LoadLevel(3);
		Assert.Equal("1002", AppsFlyer.customerUserID);
		UnityEngine.Object.Destroy(go);
	}

	[Fact]
	public void PurchaseBecomesARichEventNamedByItsCurrency()
	{
		PlayerData.Instance.m_sAutoID = "2001";
		GameObject go = StartHandler();
		go.SendMessage("didReceiveConversionData", "{}");

		InAppEventHandler.PurchaseCompelete("USD", "4.99", "1000", "2");
		Assert.Equal("USD", AppsFlyer.richEventName);
		Assert.Equal("4.99", AppsFlyer.richEventValues[InAppEventParameterName.REVENUE]);
		Assert.Equal("1000", AppsFlyer.richEventValues[InAppEventParameterName.PARAM_1]);
		Assert.Equal("2", AppsFlyer.richEventValues[InAppEventParameterName.PARAM_2]);
		Assert.Equal("2001", AppsFlyer.richEventValues[InAppEventParameterName.CUSTOMER_USER_ID]);

		// The third argument must parse as a number, so "many" makes the call throw
		// FormatException.
		Assert.Throws<FormatException>(() => InAppEventHandler.PurchaseCompelete("USD", "4.99", "many", "2"));
		UnityEngine.Object.Destroy(go);
	}

	[Fact]
	public void UserActivityBecomesARichEventWithTheCustomerId()
	{
		PlayerData.Instance.m_sAutoID = "3001";
		GameObject go = StartHandler();
		go.SendMessage("didReceiveConversionData", "{}");

		InAppEventHandler.UserActivity("tutorial_done");
		Assert.Equal("tutorial_done", AppsFlyer.richEventName);
		Assert.Equal(InAppEventParameterName.CUSTOMER_USER_ID, Assert.Single(AppsFlyer.richEventValues).Key);
		Assert.Equal("3001", AppsFlyer.richEventValues[InAppEventParameterName.CUSTOMER_USER_ID]);
		UnityEngine.Object.Destroy(go);
	}

	[Fact]
	public void AfterDestroyNeitherEventReachesTheHandler()
	{
		GameObject go = StartHandler();
		// With the object destroyed and richEventName cleared, neither call below may set it
		// again.
		UnityEngine.Object.Destroy(go);
		AppsFlyer.richEventName = null;

		InAppEventHandler.PurchaseCompelete("USD", "4.99", "1000", "2");
		InAppEventHandler.UserActivity("tutorial_done");
		Assert.Null(AppsFlyer.richEventName);
	}
}
