// Plays the engine and the scene: builds the objects as the inspector would wire them, runs
// frames, clicks, calls each component once and prints what it now shows.
using System;
using UnityEngine;
using MiniJSON;

/// <summary>
/// Builds the scene by hand, then drives it through frames, clicks and direct calls, and prints
/// what each part shows afterwards.
/// </summary>
static class Program
{
	/// <summary>
	/// Order matters here: every component is wired before the first frame runs, and the reply
	/// events are subscribed before the commands whose replies they print are sent.
	/// </summary>
	static void Main()
	{
		// Lobby with its daily-bonus window and button.
		GameObject dailyBonusWindow = new GameObject("DailyBonusWindow");
		// AddComponent runs Awake at once, so LobbyHost.Instance is set here, and the window is
		// attached right after, before any click can reach DailyBonusShow.
		new GameObject("Lobby").AddComponent<LobbyHost>().m_DailyBonusWindow = dailyBonusWindow;
		GameObject dailyBonusButton = new GameObject("DailyBonusButton");
		dailyBonusButton.AddComponent<DailyBonus_Button>();

		// Gladiator bonus game.
		GameObject gladiator = new GameObject("Gladiator");
		GladitorFeverBar feverBar = gladiator.AddComponent<GladitorFeverBar>();
		feverBar.m_TP = gladiator.AddComponent<TweenPosition>();
		// Disabled so that the printed tween state shows only what the fever bar itself turns on.
		feverBar.m_TP.enabled = false;
		feverBar.m_FeverLife = gladiator.AddComponent<UILabelPlus>();

		GladiatorBgResultBoard resultBoard = gladiator.AddComponent<GladiatorBgResultBoard>();
		GameObject resultWindow = new GameObject("ResultWindow");
		// Starts hidden, and WindowEffect.PopIn makes its object active, so the shown flag printed
		// later tells whether the board popped the window in.
		resultWindow.SetActive(false);
		resultBoard.m_WindowEffect = resultWindow.AddComponent<WindowEffect>();
		resultBoard.m_TotalWin = resultWindow.AddComponent<UILabelPlus>();
		resultBoard.m_WinRule = resultWindow.AddComponent<UILabelPlus>();

		GladiatorBgShowWinNumber winNumber = gladiator.AddComponent<GladiatorBgShowWinNumber>();
		winNumber.m_ObjScore = new GameObject("Score");
		// Hidden at first, so the shown flag printed later reflects only what the win-number
		// component does.
		winNumber.m_ObjScore.SetActive(false);
		winNumber.m_tp = winNumber.m_ObjScore.AddComponent<TweenPosition>();
		winNumber.m_winScore = winNumber.m_ObjScore.AddComponent<UILabelPlus>();
		winNumber.m_TotalWinScore = gladiator.AddComponent<UILabelPlus>();

		// Index i holds num_i, so NGUISpriteChange.ChangeSprite(2) sets the sprite name num_2, and
		// both digit places share this one array.
		string[] digits = { "num_0", "num_1", "num_2", "num_3", "num_4", "num_5", "num_6", "num_7", "num_8", "num_9" };
		GladiatorBgRoundStage roundStage = gladiator.AddComponent<GladiatorBgRoundStage>();
		GameObject tens = new GameObject("Tens");
		roundStage.m_Sprite10 = tens.AddComponent<UISprite>();
		roundStage.m_Number10 = tens.AddComponent<NGUISpriteChange>();
		roundStage.m_Number10.m_SpriteNames = digits;
		GameObject units = new GameObject("Units");
		roundStage.m_Sprite01 = units.AddComponent<UISprite>();
		roundStage.m_Number01 = units.AddComponent<NGUISpriteChange>();
		roundStage.m_Number01.m_SpriteNames = digits;
		roundStage.m_SpriteText = gladiator.AddComponent<UISprite>();
		roundStage.m_UISAPLeft = gladiator.AddComponent<UISpriteAnimationPlus>();
		roundStage.m_UISAPRight = gladiator.AddComponent<UISpriteAnimationPlus>();
		roundStage.m_MainRound = new GameObject("Round");
		// The round-stage print later asks this Animation component whether the clip Round is
		// playing.
		roundStage.m_MainRound.AddComponent<Animation>();

		GameObject effect = new GameObject("Effect");
		// Its 0.5 s falls inside the ten 0.1 s frames run later, and the later cast to bool uses
		// Unity's object check, which turns false once the object is destroyed.
		effect.AddComponent<AutoDestory>().m_AutoDestorySec = 0.5f;

		GameObject appsFlyer = new GameObject("AppsFlyer");
		appsFlyer.AddComponent<AppsFlyerHandler>();
		// The player id is set by hand here rather than taken from a login reply.
		PlayerData.Instance.m_sAutoID = "10001";

		// The network part: GameManager hands the server's replies on each frame.
		new GameObject("GameManager").AddComponent<GameManager>();
		// The same name is passed with each double-up ticket command below.
		GameConfig.Instance.TicketGameName = "DoubleUp";
		NetConfig netConfig = new NetConfig();
		netConfig.m_sGameCode = "SLOT";
		netConfig.m_sIGSIDProtocol = "HTTPS";
		netConfig.m_sIGSIDHost = "localhost";
		netConfig.m_iIGSIDPort = 8443;
		NetworkConnt network = NetworkConnt.Instance;
		// Operands are evaluated left to right, so setServerSite runs before the IGSIDLogin fields
		// are read, and the line prints those settings as they stand after the call.
		Console.WriteLine("server site set: " + network.setServerSite(netConfig) + ", sign-in " + IGSIDLogin.Instance.m_Protocol + "://" + IGSIDLogin.Instance.m_sHost + ":" + IGSIDLogin.Instance.m_iPort);
		// One handler serves all three events, and the cast holds because both RaiseReceiveEvent
		// overloads hand listeners a ReceiveDataArgs.
		EventHandler printReply = (sender, e) =>
		{
			NetworkConnt.ReceiveDataArgs args = (NetworkConnt.ReceiveDataArgs)e;
			Console.WriteLine("reply cid " + args.m_uiCID + ", code " + args.m_iCode + ", data " + Json.Serialize(args.m_Data));
		};
		network.ReceiveEnterTicketDoubleUpEvent += printReply;
		network.ReceiveNextLevelTicketDoubleUpEvent += printReply;
		network.ReceiveDoubleUpTicketGameRewardEvent += printReply;
		// Replies reach printReply only after GameManager's Update drains the receive queue, so
		// nothing from these sends prints until a frame runs.
		network.SendEnterTicketDoubleUp("DoubleUp");
		network.SendNextLevelTicketDoubleUp(2, "DoubleUp");
		network.SendDoubleUpTicketGameReward("DoubleUp");

		// One frame lets GameManager's Update dispatch whatever replies the queue holds by now.
		Host.RunFrame(0.1f);
		// SendMessage calls OnClick on every component of the button object, as an NGUI click
		// would.
		dailyBonusButton.SendMessage("OnClick");
		feverBar.Appear();
		feverBar.UpdateFeverLidfe(3);
		resultBoard.ShowMessage(12, 2.5f);
		winNumber.SetTotalWinScroe(1500);
		winNumber.ShowWinNumber(300);
		roundStage.RoundAnimaStart(27);
		// Each print reads fields wired above, so it shows the state the calls just left behind.
		Console.WriteLine("daily bonus window active after click: " + dailyBonusWindow.activeSelf);
		Console.WriteLine("fever bar: lives " + feverBar.m_FeverLife.text + ", tween playing " + feverBar.m_TP.enabled);
		Console.WriteLine("result board: " + resultBoard.m_TotalWin.text + " | " + resultBoard.m_WinRule.text + " | shown " + resultWindow.activeSelf);
		Console.WriteLine("win number: " + winNumber.m_winScore.text + " of " + winNumber.m_TotalWinScore.text + ", shown " + winNumber.m_ObjScore.activeSelf);
		Console.WriteLine("round stage: " + roundStage.m_Sprite10.spriteName + " " + roundStage.m_Sprite01.spriteName + ", playing Round " + roundStage.m_MainRound.animation.IsPlaying("Round"));

		// Ten frames of 0.1 s give one second of frame time before the next print.
		winNumber.DisWinNum();
		for (int i = 0; i < 10; ++i)
		{
			Host.RunFrame(0.1f);
		}
		Console.WriteLine("after 1 s: win number shown " + winNumber.m_ObjScore.activeSelf + ", effect alive " + (bool)effect);

		// VIPInfo derives the status, star count and caption printed next from the type number set
		// here.
		VIPInfo vip = new VIPInfo();
		vip.m_iVIPTypeNo = 7;
		Console.WriteLine("VIP type 7: " + vip.vVIPStatusType + ", " + vip.iStarNum + " stars, " + vip.GetVIPTypeCaption(7));
		Console.WriteLine(new LvUpInfo());

		// The attribution SDK calls back by message; the purchase code raises the events.
		appsFlyer.SendMessage("didReceiveConversionData", "{\"af_status\":\"Organic\"}");
		// Raises PurchaseCompeleteEvent with currency, revenue, extra coin and extra ticket, in
		// that order, and does nothing when no one has subscribed.
		InAppEventHandler.PurchaseCompelete("USD", "4.99", "1000", "2");
		// AppsFlyer keeps each value it was last given in a public static field, so these prints
		// show what the handler passed on.
		Console.WriteLine("AppsFlyer: key " + AppsFlyer.devKey + ", app " + AppsFlyer.appID + ", launch tracked " + AppsFlyer.appLaunchTracked
			+ ", customer " + AppsFlyer.customerUserID + ", event " + AppsFlyer.richEventName + " " + string.Join(" ", AppsFlyer.richEventValues));
		// Printed again after the activity, so a changed event name shows that the activity
		// replaced the purchase's event.
		InAppEventHandler.UserActivity("daily_bonus");
		Console.WriteLine("AppsFlyer: event " + AppsFlyer.richEventName + " " + string.Join(" ", AppsFlyer.richEventValues));
	}
}
