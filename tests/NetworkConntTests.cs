/*
 * Tests NetworkConnt's sending, reply dispatch and error handling against ServerAgent. Each test
 * gets a new GameManager object and a configured server site. Commands go out through the public
 * send methods or NetworkForResend, replies are handed in with ServerReplies, and Host.RunFrame
 * dispatches them. Handlers are attached to the shared instance's events and detached in finally,
 * as that instance outlives every test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// NetworkConnt is one static instance, so its tests take turns in one collection. The stand-in
// server answers every command at once with code 0, and the answer waits in the queue until
// GameManager's Update; a reply handed in through the agent before a command is sent is therefore
// dispatched before that command's own answer.
[Collection("NetworkConnt")]
public class NetworkConntTests : IDisposable
{
	/// <summary>
	/// The same static instance for every test; only the GameManager object is made anew for each
	/// one.
	/// </summary>
	NetworkConnt m_Network = NetworkConnt.Instance;
	GameObject m_GameManager = new GameObject("GameManager");
	List<NetworkConnt.ReceiveDataArgs> m_Received = new List<NetworkConnt.ReceiveDataArgs>();

	public NetworkConntTests()
	{
		// AddComponent wakes GameManager at once; Dispose destroys it, so no earlier test's
		// GameManager is left to run Update.
		m_GameManager.AddComponent<GameManager>();
		m_Network.setServerSite(Config("SLOT"));
		// Drops most commands an earlier test left in the kept list; the test on resetLastCmd
		// below shows which kinds it keeps.
		m_Network.resetLastCmd();
	}

	public void Dispose()
	{
		UnityEngine.Object.Destroy(m_GameManager);
	}

	static NetConfig Config(string sGameCode)
	{
		NetConfig config = new NetConfig();
		config.m_sGameCode = sGameCode;
		config.m_sIGSIDProtocol = "HTTPS";
		config.m_sIGSIDHost = "localhost";
		config.m_iIGSIDPort = 8443;
		return config;
	}

	void Keep(object sender, EventArgs e)
	{
		// Each Receive*Event attached to Keep here passes a ReceiveDataArgs, so the cast holds.
		m_Received.Add((NetworkConnt.ReceiveDataArgs)e);
	}

	// Sends the command as it stands, cid included, through the program's resend path.
	static void Send(string sCmd)
	{
		NetworkForResend.AddResendCmd(sCmd, ErrorType.GameSeverReturnErr, 0);
	}

	static void ServerReplies(string sReply)
	{
		// Reaches the agent's OnDataReceived with an empty request command, as a reply the server
		// sent unasked.
		NetworkConnt.Instance.m_cAgent.Receive(sReply);
	}

	[Fact]
	public void TicketDoubleUpCommandsGoOutWithTheTicketGameAndTheirRepliesReachTheirEvents()
	{
		// Each command should carry this name as tgame_name, and ServerAgent echoes a command's
		// fields back as data.
		GameConfig.Instance.TicketGameName = "DoubleUp";
		m_Network.ReceiveEnterTicketDoubleUpEvent += Keep;
		m_Network.ReceiveNextLevelTicketDoubleUpEvent += Keep;
		m_Network.ReceiveDoubleUpTicketGameRewardEvent += Keep;
		try
		{
			m_Network.SendEnterTicketDoubleUp("Gem");
			m_Network.SendNextLevelTicketDoubleUp(2, "Gem");
			m_Network.SendDoubleUpTicketGameReward("Gem");
			Host.RunFrame(0.1f);

			Assert.Equal(3, m_Received.Count);
			// Consecutive sends take consecutive cids.
			Assert.Equal(m_Received[0].m_uiCID + 1, m_Received[1].m_uiCID);
			Assert.Equal(m_Received[1].m_uiCID + 1, m_Received[2].m_uiCID);
			Assert.All(m_Received, args => Assert.Equal(0, args.m_iCode));
			Assert.All(m_Received, args => Assert.Equal("DoubleUp", args.m_Data["tgame_name"]));
			// MiniJSON returns whole numbers as long, hence 2L.
			Assert.Equal(2L, m_Received[1].m_Data["selection"]);

			// With network mode off, nothing goes out and the count stays at 3; finally turns it
			// back on for the other tests.
			GameManager.m_bIsNetworkMode = false;
			m_Network.SendEnterTicketDoubleUp("Gem");
			m_Network.SendNextLevelTicketDoubleUp(2, "Gem");
			m_Network.SendDoubleUpTicketGameReward("Gem");
			Host.RunFrame(0.1f);
			Assert.Equal(3, m_Received.Count);
		}
		finally
		{
			GameManager.m_bIsNetworkMode = true;
			m_Network.ReceiveEnterTicketDoubleUpEvent -= Keep;
			m_Network.ReceiveNextLevelTicketDoubleUpEvent -= Keep;
			m_Network.ReceiveDoubleUpTicketGameRewardEvent -= Keep;
		}
	}

	[Fact]
	public void SetServerSiteHandsOnTheSignInAndGameSettingsAndRefusesAnEmptyGameCode()
	{
		NetConfig config = Config("SLOT");
		// A valid config returns true and copies game code, protocol, host and port into
		// IGSIDLogin, and the game code into the agent's settings.
		Assert.True(m_Network.setServerSite(config));
		Assert.Equal("SLOT", IGSIDLogin.Instance.m_sGameCode);
		Assert.Equal(HTProtocols.HTTPS, IGSIDLogin.Instance.m_Protocol);
		Assert.Equal("localhost", IGSIDLogin.Instance.m_sHost);
		Assert.Equal(8443, IGSIDLogin.Instance.m_iPort);
		Assert.Equal("SLOT", m_Network.GameSetting.m_sGameCode);

		// Lower-case "https" is not matched and gives HTTP. An empty game code makes setServerSite
		// return false, yet the site still counts as fetched.
		config.m_sIGSIDProtocol = "https";
		config.m_sGameCode = string.Empty;
		m_Network.ResetIsGetServerWebSite();
		Assert.False(m_Network.setServerSite(config));
		Assert.Equal(HTProtocols.HTTP, IGSIDLogin.Instance.m_Protocol);
		Assert.True(m_Network.getIsGetServerWebSite());
	}

	[Fact]
	public void LastCommandsKeepAtMost130AndNoDuplicateAndResetKeepsOnlyPurchaseUserLoginAndSession()
	{
		m_Network.ReceiveEnterTicketDoubleUpEvent += Keep;
		m_Network.ReceiveSpinEvent += Keep;
		m_Network.ReceiveBuyTicketItemEvent += Keep;
		m_Network.ReceiveCashItemEvent += Keep;
		m_Network.ReceiveLoginEvent += Keep;
		EventHandler keepCode = (sender, e) => m_Received.Add(new NetworkConnt.ReceiveDataArgs());
		m_Network.ReceiveCodeEvent += keepCode;
		try
		{
			// A command that is not kept has an unknown cid when its answer comes.
			for (int i = 0; i < 131; ++i)
			{
				// With 131 sends and only 130 kept, the oldest drops out before the frame
				// dispatches the answers.
				m_Network.SendEnterTicketDoubleUp("Gem");
			}
			Host.RunFrame(0.1f);
			Assert.Equal(130, m_Received.Count);

			m_Received.Clear();
			// The same cid sent twice yields only one dispatched answer.
			Send("{\"cid\":900001,\"cmd\":\"SPIN\"}");
			Send("{\"cid\":900001,\"cmd\":\"SPIN\"}");
			Host.RunFrame(0.1f);
			Assert.Single(m_Received);

			m_Received.Clear();
			Send("{\"cid\":900002,\"cmd\":\"SPIN\"}");
			Send("{\"cid\":900003,\"cmd\":\"BUY_TICKET\"}");
			Send("{\"cid\":900004,\"cmd\":\"CASH_ITEM\"}");
			Send("{\"cid\":900005,\"cmd\":\"UPDATE_USER_INFO\"}");
			Send("{\"cid\":900006,\"cmd\":\"LOGIN\",\"auto_id\":\"5001\"}");
			Send("{\"cid\":900007,\"cmd\":\"BEGIN_SESSION\",\"sid\":\"S7\",\"ssn\":7}");
			Send("{\"cid\":900008,\"cmd\":\"GET_ITEM_INFO\"}");
			// The reset comes after all seven sends but before their answers are dispatched, so
			// only the kinds it keeps are handled. That gives four handler calls, and
			// BEGIN_SESSION's S7 and 7 become the session id and number.
			m_Network.resetLastCmd();
			Host.RunFrame(0.1f);
			Assert.Equal(4, m_Received.Count);
			Assert.Equal("S7", m_Network.m_sSessionID);
			Assert.Equal(7, m_Network.m_iSessionSN);
		}
		finally
		{
			m_Network.ReceiveEnterTicketDoubleUpEvent -= Keep;
			m_Network.ReceiveSpinEvent -= Keep;
			m_Network.ReceiveBuyTicketItemEvent -= Keep;
			m_Network.ReceiveCashItemEvent -= Keep;
			m_Network.ReceiveLoginEvent -= Keep;
			m_Network.ReceiveCodeEvent -= keepCode;
		}
	}

	[Fact]
	public void IsIgnoreCmdMatchesTheCmdNameOfAJsonCommandOnly()
	{
		// Only the cmd field of parsed JSON is matched; the bare word ECHO does not count as a
		// command.
		Assert.True(m_Network.IsIgnoreCmd("{\"cid\":1,\"cmd\":\"ECHO\"}"));
		Assert.False(m_Network.IsIgnoreCmd("{\"cid\":1,\"cmd\":\"SPIN\"}"));
		Assert.False(m_Network.IsIgnoreCmd("ECHO"));
	}

	[Fact]
	public void ACommandWhoseSendingThrewIsSentOnceMoreByReSendCauseExceptionCmd()
	{
		// ServerAgent raises OnDataReceived inside SendCommand, so this handler makes the send
		// throw.
		dalverex.ark.ServerAgent.DataReceivedEventHandler fail = (iCount, strData, sReqCmd) => { throw new InvalidOperationException("socket closed"); };
		m_Network.ReceiveSpinEvent += Keep;
		m_Network.m_cAgent.OnDataReceived += fail;
		try
		{
			Send("{\"cid\":900101,\"cmd\":\"SPIN\"}");
			m_Network.m_cAgent.OnDataReceived -= fail;
			Host.RunFrame(0.1f);
			Assert.Single(m_Received);

			// Called twice, yet only one more answer arrives: the command whose send threw goes
			// out again once.
			m_Network.reSendCauseExceptionCmd();
			m_Network.reSendCauseExceptionCmd();
			Host.RunFrame(0.1f);
			Assert.Equal(2, m_Received.Count);
		}
		finally
		{
			m_Network.m_cAgent.OnDataReceived -= fail;
			m_Network.ReceiveSpinEvent -= Keep;
		}
	}

	[Fact]
	public void ReplyReachesTheEventOrFlagOfItsCommand()
	{
		m_Network.ReceiveSpinEvent += Keep;
		m_Network.ReceiveGetItemInfoEvent += Keep;
		try
		{
			Send("{\"cid\":900201,\"cmd\":\"SPIN\",\"bet\":5}");
			Send("{\"cid\":900202,\"cmd\":\"GET_ITEM_INFO\",\"items\":[1,2]}");
			Host.RunFrame(0.1f);

			Assert.Equal(2, m_Received.Count);
			// Fields besides cid and cmd come back as the reply's data, numbers as long and arrays
			// as List<object>.
			Assert.Equal(5L, m_Received[0].m_Data["bet"]);
			Assert.Equal(new List<object> { 1L, 2L }, m_Received[1].m_Data["items"]);
			Assert.True(m_Network.getIsGetItemInfoReceived());
		}
		finally
		{
			m_Network.ReceiveSpinEvent -= Keep;
			m_Network.ReceiveGetItemInfoEvent -= Keep;
		}
	}

	[Fact]
	public void LoginFillsThePlayerIdAndAFailedLoginDisconnectsNamingIt()
	{
		Send("{\"cid\":900301,\"cmd\":\"LOGIN\",\"auto_id\":\"5001\"}");
		Host.RunFrame(0.1f);
		// A successful LOGIN reply's auto_id becomes the player's id, and the login counts as
		// ended.
		Assert.Equal("5001", PlayerData.Instance.m_sAutoID);
		Assert.True(m_Network.getIsCmdLoginEnd());

		string sReply = "{\"cid\":900302,\"cmd\":\"LOGIN\",\"result\":{\"code\":5,\"descr\":\"bad password\"}}";
		// Handed in before the send, so this code-5 reply waits ahead of the send's own answer in
		// the queue.
		ServerReplies("[" + sReply + "]");
		Send("{\"cid\":900302,\"cmd\":\"LOGIN\",\"account\":\"guest\"}");
		Host.RunFrame(0.1f);
		// The error code is the ErrorType number, a dash and the CmdType number. The description
		// holds both the command sent and the failing reply.
		Assert.Equal((int)ErrorType.GameSeverReturnErr + "-" + (int)CmdType.LOGIN, m_Network.m_sErrorCode);
		Assert.Contains("{\"cid\":900302,\"cmd\":\"LOGIN\",\"account\":\"guest\"}", m_Network.m_sDisconnectDescribe);
		Assert.Contains(sReply, m_Network.m_sDisconnectDescribe);
	}

	[Fact]
	public void Code7SendsTheCommandAgainUnderANewCidAndItsAnswerIsDispatched()
	{
		m_Network.ReceiveEnterTicketDoubleUpEvent += Keep;
		try
		{
			// Code 7 sends the command again under a new cid. Only the answer to that resend, code
			// 0 with the original fields, reaches the event.
			ServerReplies("[{\"cid\":900401,\"cmd\":\"ENTER_TICKET_DOUBLE_UP\",\"result\":{\"code\":7,\"descr\":\"busy\"}}]");
			Send("{\"cid\":900401,\"cmd\":\"ENTER_TICKET_DOUBLE_UP\",\"tgame_name\":\"DoubleUp\"}");
			Host.RunFrame(0.1f);

			NetworkConnt.ReceiveDataArgs args = Assert.Single(m_Received);
			Assert.NotEqual(900401u, args.m_uiCID);
			Assert.Equal(0, args.m_iCode);
			Assert.Equal("DoubleUp", args.m_Data["tgame_name"]);
		}
		finally
		{
			m_Network.ReceiveEnterTicketDoubleUpEvent -= Keep;
		}
	}

	[Fact]
	public void AnEntryForAnUnknownCidIsSkippedAndAReplyUnder3CharactersDisconnects()
	{
		m_Network.ReceiveSpinEvent += Keep;
		try
		{
			// The first entry's cid was never sent and is skipped, but the second entry in the
			// same reply is still handled.
			ServerReplies("[{\"cid\":999999,\"cmd\":\"SPIN\",\"result\":{\"code\":0,\"descr\":\"\",\"data\":{}}}," +
				"{\"cid\":900501,\"cmd\":\"SPIN\",\"result\":{\"code\":0,\"descr\":\"\",\"data\":{\"from\":\"second entry\"}}}]");
			Send("{\"cid\":900501,\"cmd\":\"SPIN\",\"bet\":5}");
			Host.RunFrame(0.1f);
			Assert.Equal("second entry", Assert.Single(m_Received).m_Data["from"]);

			// "[]" has two characters, under the three a reply needs, so it disconnects with an
			// error code ending in 1 and raises no event.
			ServerReplies("[]");
			Host.RunFrame(0.1f);
			Assert.Equal((int)ErrorType.GameSeverReturnErr + "-1", m_Network.m_sErrorCode);
			Assert.Single(m_Received);
		}
		finally
		{
			m_Network.ReceiveSpinEvent -= Keep;
		}
	}

	[Fact]
	public void AFailedStartGameOnlyRaisesStartGameFail()
	{
		m_Network.m_sErrorCode = string.Empty;
		ServerReplies("[{\"cid\":900601,\"cmd\":\"START_GAME\",\"result\":{\"code\":3,\"descr\":\"no room\"}}]");
		Send("{\"cid\":900601,\"cmd\":\"START_GAME\"}");
		Host.RunFrame(0.1f);

		// Code 3 on START_GAME only sets the fail flag; m_sErrorCode stays empty, so nothing
		// disconnects.
		Assert.True(m_Network.getIsStartGameFail());
		Assert.Equal(string.Empty, m_Network.m_sErrorCode);
	}

	[Fact]
	public void TournamentSpinCodes65And62GoToTheErrorHandlerAndOthersDisconnect()
	{
		List<int> codes = new List<int>();
		EventHandler handler = (sender, e) => codes.Add(((NetworkConnt.ReceiveCodeArgs)e).m_iCode);
		m_Network.TournamentGameErrorHandler += handler;
		try
		{
			m_Network.m_sErrorCode = string.Empty;
			int iCid = 900700;
			// Codes 65 and 62 go to TournamentGameErrorHandler without a disconnect. Code 64
			// disconnects, and the error code names SPIN, not TOURNAMENT_SPIN.
			foreach (int iCode in new int[] { 65, 62, 64 })
			{
				++iCid;
				ServerReplies("[{\"cid\":" + iCid + ",\"cmd\":\"TOURNAMENT_SPIN\",\"result\":{\"code\":" + iCode + ",\"descr\":\"room closed\"}}]");
				Send("{\"cid\":" + iCid + ",\"cmd\":\"TOURNAMENT_SPIN\"}");
				Host.RunFrame(0.1f);
				Assert.Equal(iCode == 64 ? (int)ErrorType.GameSeverReturnErr + "-" + (int)CmdType.SPIN : string.Empty, m_Network.m_sErrorCode);
			}
			Assert.Equal(new List<int> { 65, 62 }, codes);
		}
		finally
		{
			m_Network.TournamentGameErrorHandler -= handler;
		}
	}

	[Fact]
	public void ASendThatFailsIsTriedAgainUpToTheLimitThenDisconnectsAndWorksOnceTheGameCodeIsSet()
	{
		int iFailures = 0;
		dalverex.ark.ServerAgent.SendFailedEventHandler countFailure = sCmd => ++iFailures;
		m_Network.m_cAgent.OnSendFailed += countFailure;
		m_Network.ReceiveSpinEvent += Keep;
		try
		{
			// An empty game code makes ServerAgent fail every send. One try and its retries give 5
			// failures and an error code ending in 4, then a disconnect naming the command.
			m_Network.setServerSite(Config(string.Empty));
			Send("{\"cid\":900801,\"cmd\":\"SPIN\"}");
			Assert.Equal(5, iFailures);
			Assert.Equal((int)ErrorType.SendFailed + "-4", m_Network.m_sErrorCode);
			Assert.Contains("{\"cid\":900801,\"cmd\":\"SPIN\"}", m_Network.m_sDisconnectDescribe);
			Assert.False(m_Network.getIsConnecting());

			// With the game code set again, the next send succeeds at once and adds no failure.
			m_Network.setServerSite(Config("SLOT"));
			Send("{\"cid\":900802,\"cmd\":\"SPIN\"}");
			Host.RunFrame(0.1f);
			Assert.Equal(5, iFailures);
			Assert.Single(m_Received);
		}
		finally
		{
			m_Network.m_cAgent.OnSendFailed -= countFailure;
			m_Network.ReceiveSpinEvent -= Keep;
		}
	}
}
