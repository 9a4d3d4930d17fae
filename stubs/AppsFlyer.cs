// Stand-in for the AppsFlyer attribution SDK, which is not rebuilt here: each call keeps what it was
// given in a public static field. Nothing is sent and nothing is called back.
using System.Collections.Generic;
using UnityEngine;

public static class AppsFlyer
{
	public static string devKey;
	public static string appID;
	// Callback object name, then the success and the failure method names.
	public static string[] conversionDataListener;
	public static string[] validateInAppListener;
	public static bool appLaunchTracked;
	public static string customerUserID;
	public static string richEventName;
	public static Dictionary<string, string> richEventValues;

	public static void setAppsFlyerKey(string key)
	{
		devKey = key;
	}

	public static void setAppID(string appleAppId)
	{
		appID = appleAppId;
	}

	public static void loadConversionData(string callbackObject, string callbackMethod, string callbackFailedMethod)
	{
		conversionDataListener = new string[] { callbackObject, callbackMethod, callbackFailedMethod };
	}

	public static void createValidateInAppListener(string aObject, string callbackMethod, string callbackFailedMethod)
	{
		validateInAppListener = new string[] { aObject, callbackMethod, callbackFailedMethod };
	}

	public static void trackAppLaunch()
	{
		appLaunchTracked = true;
	}

	public static void setCustomerUserID(string customerUserId)
	{
		customerUserID = customerUserId;
	}

	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
	{
		richEventName = eventName;
		richEventValues = eventValues;
	}
}

public class AppsFlyerTrackerCallbacks : MonoBehaviour
{
}

public static class InAppEventParameterName
{
	public const string REVENUE = "af_revenue";
	public const string PARAM_1 = "af_param_1";
	public const string PARAM_2 = "af_param_2";
	public const string CUSTOMER_USER_ID = "af_customer_user_id";
}
