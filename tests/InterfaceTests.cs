/*
 * Tests the project's interface behaviours one at a time against the engine and NGUI classes here.
 * Each test builds the GameObjects and components a behaviour needs and wires them into its public
 * fields. It then calls the behaviour's methods or runs frames through Host, and checks labels,
 * sprites, tweens and active flags. The last two tests check the plain data classes VIPInfo and
 * LvUpInfo with no objects at all.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process, so tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class InterfaceTests
{
	[Fact]
	public void DailyBonusButtonClickHidesTheLobbysWindowAndDoesNothingWithoutALobby()
	{
		GameObject window = new GameObject("DailyBonusWindow");
		LobbyHost lobby = new GameObject("Lobby").AddComponent<LobbyHost>();
		lobby.m_DailyBonusWindow = window;
		GameObject button = new GameObject("DailyBonusButton");
		button.AddComponent<DailyBonus_Button>();
		// The frame runs Start on both behaviours, so any setup they do there happens before the
		// click.
		Host.RunFrame(0.1f);

		button.SendMessage("OnClick");
		Assert.False(window.activeSelf);

		window.SetActive(true);
		// With the lobby destroyed, the window reactivated by hand stays active: the click finds
		// no lobby and does nothing, and it throws nothing.
		UnityEngine.Object.Destroy(lobby.gameObject);
		button.SendMessage("OnClick");
		Assert.True(window.activeSelf);
	}

	[Fact]
	public void FeverBarAppearsShowsLivesAndResets()
	{
		GameObject go = new GameObject("FeverBar");
		GladitorFeverBar bar = go.AddComponent<GladitorFeverBar>();
		bar.m_TP = go.AddComponent<TweenPosition>();
		// Disabled first, so the assertion below shows Appear enables the tween. The 0.5 s frame
		// then moves tweenFactor from 0 by 0.5 / duration 1 = 0.5.
		bar.m_TP.enabled = false;
		bar.m_FeverLife = go.AddComponent<UILabelPlus>();

		bar.Appear();
		bar.UpdateFeverLidfe(3);
		Host.RunFrame(0.5f);
		Assert.True(bar.m_TP.enabled);
		Assert.Equal(0.5f, bar.m_TP.tweenFactor);
		Assert.Equal("3", bar.m_FeverLife.text);

		bar.FerverBarReset();
		Assert.Equal(0f, bar.m_TP.tweenFactor);
		Assert.Equal(string.Empty, bar.m_FeverLife.text);
	}

	[Fact]
	public void ResultBoardShowsTotalAndRuleAndPopsInButOnlyWithBothLabels()
	{
		GameObject go = new GameObject("ResultBoard");
		GladiatorBgResultBoard board = go.AddComponent<GladiatorBgResultBoard>();
		GameObject window = new GameObject("Window");
		window.SetActive(false);
		board.m_WindowEffect = window.AddComponent<WindowEffect>();
		board.m_TotalWin = go.AddComponent<UILabelPlus>();

		// Debug.LogError writes "Error: " plus its message to the console, so the console is
		// captured here; finally restores it for the tests that follow.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			board.ShowMessage(12, 2.5f);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("Error: m_TotalWin || m_WinRule is null", log.ToString());
		// With m_WinRule unset, no label is written and the window stays inactive.
		Assert.Equal(string.Empty, board.m_TotalWin.text);
		Assert.False(window.activeSelf);

		board.m_WinRule = go.AddComponent<UILabelPlus>();
		board.ShowMessage(12, 2.5f);
		// The total is count times amount, 12 × 2.5 = 30, shown with a dollar sign and two
		// decimals.
		Assert.Equal("$30.00", board.m_TotalWin.text);
		Assert.Equal("12 X $2.50 = $30.00", board.m_WinRule.text);
		Assert.True(window.activeSelf);
	}

	[Fact]
	public void WinNumberShowsThenHidesAfterEightTenthsOfASecond()
	{
		GameObject go = new GameObject("WinNumber");
		GladiatorBgShowWinNumber win = go.AddComponent<GladiatorBgShowWinNumber>();
		win.m_ObjScore = new GameObject("Score");
		win.m_ObjScore.SetActive(false);
		win.m_tp = win.m_ObjScore.AddComponent<TweenPosition>();
		win.m_tp.enabled = false;
		// The factor is set to 1 and everything is disabled, so the assertions show ShowWinNumber
		// activates the score, enables label and tween, and rewinds the tween to 0.
		win.m_tp.tweenFactor = 1f;
		win.m_winScore = win.m_ObjScore.AddComponent<UILabelPlus>();
		win.m_winScore.enabled = false;
		win.m_TotalWinScore = go.AddComponent<UILabelPlus>();

		win.SetTotalWinScroe(1500);
		win.ShowWinNumber(300);
		Assert.Equal("1500", win.m_TotalWinScore.text);
		Assert.Equal("300", win.m_winScore.text);
		Assert.True(win.m_ObjScore.activeSelf && win.m_winScore.enabled && win.m_tp.enabled);
		Assert.Equal(0f, win.m_tp.tweenFactor);

		win.DisWinNum();
		// After 0.4 + 0.3 = 0.7 s the score is still shown; the 0.1 s frame that reaches 0.8 s
		// hides it.
		Host.RunFrame(0.4f);
		Host.RunFrame(0.3f);
		Assert.True(win.m_ObjScore.activeSelf);
		Host.RunFrame(0.1f);
		Assert.False(win.m_ObjScore.activeSelf);
	}

	[Fact]
	public void RoundStageShowsBothDigitsAndPlaysRound()
	{
		// Index i holds the name for digit i, so each asserted name shows which digit a sprite
		// got.
		string[] digits = { "n0", "n1", "n2", "n3", "n4", "n5", "n6", "n7", "n8", "n9" };
		GameObject go = new GameObject("RoundStage");
		GladiatorBgRoundStage stage = go.AddComponent<GladiatorBgRoundStage>();
		GameObject tens = new GameObject("Tens");
		stage.m_Sprite10 = tens.AddComponent<UISprite>();
		stage.m_Number10 = tens.AddComponent<NGUISpriteChange>();
		stage.m_Number10.m_SpriteNames = digits;
		GameObject units = new GameObject("Units");
		stage.m_Sprite01 = units.AddComponent<UISprite>();
		stage.m_Number01 = units.AddComponent<NGUISpriteChange>();
		stage.m_Number01.m_SpriteNames = digits;
		stage.m_SpriteText = go.AddComponent<UISprite>();
		stage.m_UISAPLeft = go.AddComponent<UISpriteAnimationPlus>();
		stage.m_UISAPRight = go.AddComponent<UISpriteAnimationPlus>();
		// The left animation starts disabled and the right one at frame 4, so the assertions show
		// both are enabled and the right one is rewound.
		stage.m_UISAPLeft.enabled = false;
		stage.m_UISAPRight.frameIndex = 4;
		stage.m_MainRound = new GameObject("Round");
		stage.m_MainRound.AddComponent<Animation>();

		// 27 splits into tens 2 and units 7, hence n2 and n7.
		stage.RoundAnimaStart(27);

		Assert.Equal("n2", stage.m_Sprite10.spriteName);
		Assert.Equal("n7", stage.m_Sprite01.spriteName);
		Assert.True(stage.m_UISAPLeft.enabled && stage.m_UISAPRight.enabled);
		Assert.Equal(0, stage.m_UISAPRight.frameIndex);
		Assert.True(stage.m_MainRound.animation.IsPlaying("Round"));
	}

	[Fact]
	public void AutoDestoryRemovesItsObjectAfterItsTimeNeverAtZeroAndAtOnceWhenAsked()
	{
		GameObject timed = new GameObject("Timed");
		timed.AddComponent<AutoDestory>().m_AutoDestorySec = 1f;
		GameObject kept = new GameObject("Kept");
		AutoDestory keptDestory = kept.AddComponent<AutoDestory>();
		// A time of 0 means no timed removal: ten one-second frames leave the object, and only
		// DestorySelf removes it, at once.
		keptDestory.m_AutoDestorySec = 0f;

		// Timed removal after 1 s: the object survives 0.5 + 0.5 s and is gone after the third
		// frame, at 1.5 s.
		Host.RunFrame(0.5f);
		Host.RunFrame(0.5f);
		Assert.True(timed);
		Host.RunFrame(0.5f);
		Assert.False(timed);

		for (int i = 0; i < 10; ++i)
		{
			Host.RunFrame(1f);
		}
		Assert.True(kept);
		keptDestory.DestorySelf();
		Assert.False(kept);
	}

	[Fact]
	public void VIPInfoMapsEachTypeAndFallsBackOutOfRange()
	{
		VIPInfo info = new VIPInfo();
		// Expected values for type numbers 0 to 8: numbers 3–5 and 6–8 each share a status and
		// count 1 to 3 stars.
		VIPStatusType[] status = { VIPStatusType.Bronze, VIPStatusType.Silver, VIPStatusType.Gold,
			VIPStatusType.Ruby, VIPStatusType.Ruby, VIPStatusType.Ruby,
			VIPStatusType.Diamond, VIPStatusType.Diamond, VIPStatusType.Diamond };
		int[] stars = { 0, 0, 0, 1, 2, 3, 1, 2, 3 };
		for (int i = 0; i < 9; ++i)
		{
			info.m_iVIPTypeNo = i;
			Assert.Equal(status[i], info.vVIPStatusType);
			Assert.Equal(stars[i], info.iStarNum);
			// Type 0 has no icon; each other type's icon address ends in the crown number i + 1.
			Assert.Equal(i == 0 ? string.Empty : "http://assets.example/vip/icon_vip_crown" + (i + 1) + ".png", info.GetVIPIconWebsite(i));
		}
		// A caption is the status name, " VIP" and one star per star count: type 7 is Diamond with
		// 2 stars.
		Assert.Equal("Diamond VIP★★", info.GetVIPTypeCaption(7));
		Assert.Equal("Bronze VIP", info.GetVIPTypeCaption(0));

		// Numbers just outside 0 to 8 on both sides fall back to Default, no stars, no icon and
		// the bare caption "VIP".
		foreach (int i in new int[] { -1, 9 })
		{
			Assert.Equal(VIPStatusType.Default, info.GetVIPStatusType(i));
			Assert.Equal(0, info.GetStarNum(i));
			Assert.Equal(string.Empty, info.GetVIPIconWebsite(i));
			Assert.Equal("VIP", info.GetVIPTypeCaption(i));
		}
	}

	[Fact]
	public void LvUpInfoToStringShowsBothSlotsRewardsCouponAndType()
	{
		LvUpInfo info = new LvUpInfo();
		info.m_iLVAry = new int[] { 9, 10 };
		info.m_dSpeicalBonusAry = new double[] { 100, 200 };
		info.m_iMaxBetIDAry = new int[] { 3, 4 };
		info.m_iVPReward = 5;
		info.m_dLvUpReward = 2500;
		info.m_strCouponID = "C1";
		info.m_LevelUpType = LevelUpType.WithMaxBetUp;

		// The expected text puts each array in brackets, breaks the line after MaxBet, and writes
		// the level-up type name straight after "Type".
		Assert.Equal("[LvUpInfo Lv[9,10], SpeicalBonus[100,200], MaxBet[3,4],\n" +
			"VPReward:5, MoneyReward:2500, CouponID:C1, TypeWithMaxBetUp]", info.ToString());
	}
}
