/*
 * Keeps the client-side state of a single shared network connection. It wraps a ServerAgent, whose
 * events are subscribed in the private constructor, and holds per-request flags that callers poll
 * through getters. Outgoing commands are built as dictionaries, serialized with MiniJSON and
 * handed to sendCmd. Sent command strings are kept in a bounded list, where they are found,
 * removed or sent again using plain substring matches on "cid":N, and "cmd":"NAME", so stored text
 * must keep that compact form. Cached start-game argument objects are returned by getters and
 * replaced with fresh instances by the reset methods.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using dalverex.ark;

public partial class NetworkConnt
{
    // Constant
    const string con_sGameVersionForNet = "1.5.6";
    /// <summary>
    /// Created in the constructor, which subscribes this class's handlers to its events; the
    /// GameSetting property reads through it on every access.
    /// </summary>
    public ServerAgent m_cAgent;
    /// <summary>
    /// Replaced by setServerSite, which reads the IGSID protocol, host, port and game code from it.
    /// </summary>
    NetConfig m_sNetConfig;
    Platform m_Platform = Platform.Android;
    public string m_DeviceAutoID = string.Empty;
    /// <summary>
    /// These three singleton references are read once, when the static instance of this class is
    /// constructed.
    /// </summary>
    GameData gameData = GameData.Instance;
    PlayerData userData = PlayerData.Instance;
    LoginData loginData = LoginData.Instance;
    bool m_bIsErrLogEnable = true;
    const string con_sPingWebSite = "8.8.8.8";

    // Connection Status
    bool m_bIsGetServerWebSite = false;
    /// <summary>
    /// Read through getIsConnecting, getIsCmdLogin and getIsCmdLoginEnd below.
    /// </summary>
    bool m_bIsCallConnect = false;
    bool m_bIsConnecting = false;
    bool m_bIsCmdLogin = false;
    bool m_bIsCmdLoginEnd = false;
    bool m_bIsReSendCmd;
    public string m_sSessionID = string.Empty;
    /// <summary>
    /// Starts at -1 until a session number is assigned.
    /// </summary>
    public int m_iSessionSN = -1;
    public string m_sDisconnectDescribe = string.Empty;
    public string m_sCmdErrorDescribe = String.Empty;
    public string m_sErrorCode = String.Empty;


    // CMD Send Wait Response State.
    bool m_bIsStartGameReceived;
    /// <summary>
    /// Each of these flags is returned as-is by a getter below; some getter names differ from the
    /// field names (getIsSocialHint reads m_bIsGetSocialHint, getIsGetGameRank reads
    /// m_bIsGetGameRankReceived, getIsGetFriendsReceived reads m_bIsGetFriendReceived).
    /// </summary>
    bool m_bIsTourStartGameReceived;
    bool m_bIsEnterBonusReceived;
    bool m_bIsUserInfoReceived;
    bool m_bIsGamesInfoReceived;
    bool m_bIsPromoInfoReceived;
    bool m_bIsGetingFriends;
    bool m_bIsGetingGifts;
    bool m_bIsUpdatingUserInfo;
    bool m_bIsHandlingDataReceived;
    bool m_bIsEnterSpGameReceived;
    bool m_bIsStartSpGameReceived;
    bool m_bIsGetCouponsRecevied;
    bool m_bIsQueryFriendReceived;
    bool m_bIsCollectCouponReceived;
    bool m_bIsLoginFail;
    bool m_bIsStartGameFail;
    bool m_bIsGetSocialHint;
    bool m_bIsGetGameRankReceived;
    bool m_bIsGetItemInfoReceived;
    bool m_bIsGetFriendReceived;
    bool m_bIsGetTourLiveInfoReceived;
    public bool m_bIsShouldResetUserLocalDataForLogin;
    bool m_bIsGetTourRewardReceived;
    bool m_bIsLinkRewardReceived;
    bool m_bIsGetNewbiePackInfoReceived;
    LoginType m_LastTryLoginType = LoginType.Default;

    // StartGame Args Cache.
    ReceiveStartGameArgs m_startGameArgs = new ReceiveStartGameArgs();
    ReceiveTourStartGameArgs m_tourStartGameArgs = new ReceiveTourStartGameArgs();
    ReceiveTourVer2StartGameArgs m_tourVer2StartGameArgs = new ReceiveTourVer2StartGameArgs();
    ReceiveMGHostVer2StartGameArgs m_startGameVer2Args = new ReceiveMGHostVer2StartGameArgs();
    ReceiveGridStartGameArgs m_gridStartGameArgs = new ReceiveGridStartGameArgs();
    ReceiveTourGridStartGameArgs m_tourGridStartGameArgs = new ReceiveTourGridStartGameArgs();
    
    /// <summary>
    /// Resend attempt counters; the matching limits are the constants con_iReSendBySendFailTimesMax
    /// and con_iReSendByTimeOutTimesMax below.
    /// </summary>
    int m_iReSendBySendFailTimes;
    int m_iReSendByTimeOutTimes;
    /// <summary>
    /// readonly stops reassigning these arrays but not changing their elements. Every name in the
    /// do-not-resend list also appears in the ignore list.
    /// </summary>
    public readonly string[] rd_DoNotResendCmdAry = {"GET_TICKET_LOBBY_INFO", "ECHO", "CMD_DURATION"};
    /// <summary>
    /// IsIgnoreCmd matches a command's "cmd" value against these names with exact, case-sensitive
    /// equality.
    /// </summary>
    public readonly string[] rd_IgnoreCmdAry = {"GET_TICKET_LOBBY_INFO", "ECHO", "PULL_MSG", "PULL_MAIL", "GET_JP_STATUS", "ANNOUNCE", "CMD_DURATION"};
    public SocialSettings m_SocialSettings;

    const int con_iReSendBySendFailTimesMax = 4;
    const int con_iReSendByTimeOutTimesMax = 4;
    const int con_iReSendByTimeOutDuring = 12;
    const int con_iPingByTimeOutDuring = 12;
    const int con_iPingContinueFailByTimeOutDuring = 48;

    /// <summary>
    /// The upper bound for the cid counter.
    /// </summary>
    const uint st_uiCmdCountMax = uint.MaxValue;
    /// <summary>
    /// Shared cid counter, advanced by removeFromLastCmd when it gives a resent command a new cid.
    /// It wraps to 0 instead of reaching uint.MaxValue: from 4294967293 it goes to 4294967294, and
    /// from 4294967294 the sum is not below the maximum, so it becomes 0.
    /// </summary>
    static uint st_uiCmdCount = 0;

    /// <summary>
    /// Serialized JSON of sent commands. addLastCmd keeps the entries unique by exact text and caps
    /// them at con_iTotalLastCmdNum; lookups search them by substring.
    /// </summary>
    List<string> m_sLastCmds = new List<string>();
    const int con_iTotalLastCmdNum = 130;

    /// <summary>
    /// Commands queued for reSendCauseExceptionCmd. addCauseExceptionCmd rejects exact duplicates,
    /// and this list has no size cap.
    /// </summary>
    List<string> m_sCauseExceptionCmds = new List<string>();

    int debug_count;

    string m_sInstallURL = string.Empty;

    int m_iStoreType = -1;

    int m_iReserved;

    /// <summary>
    /// The outer arrays have 5 and 15 slots. Each inner short[] row stays null until something
    /// assigns it.
    /// </summary>
    public short[][] m_iFakeWheelMap = new short[5][];
    public short[] m_iFakeWheelLenght = new short[5];
    public short[][] m_iFakeWheelMap_Grid = new short[15][];
    public short[] m_iFakeWheelLenght_Grid = new short[15];

    Queue<ServerAgentOnDataReceived> m_dataRecvQueue = new Queue<ServerAgentOnDataReceived>();
    List<float> m_responseTimeList = new List<float>();
    Dictionary<int, TimerNative> m_responseTimerDict = new Dictionary<int, TimerNative>();

    /// <summary>
    /// Built during type initialization. The constructor is private, so this is the one instance
    /// that the shown code creates.
    /// </summary>
    static NetworkConnt _instance = new NetworkConnt();

    public static string KeyIPCountry = "ip_country";

    //ReceiveEvent
    public event EventHandler ReceiveEnterTicketDoubleUpEvent;
    public event EventHandler ReceiveNextLevelTicketDoubleUpEvent;
    public event EventHandler ReceiveDoubleUpTicketGameRewardEvent;
    bool m_bIsEnterFeverGameReceived = false;

    //buy special offer info
    bool m_bIsBuySpecialOffer = false;

    public event EventHandler SendSpinEvent;
    public event EventHandler ReceiveSpinEvent;
    public event EventHandler ReceiveGetSpBonusEvent;


    public event EventHandler ReceiveSendGiftInFriendPageEvent;
    public event EventHandler ReceiveSendGiftInCollectPageEvent;
    public event EventHandler ReceiveSendGiftInSendPageEvent;
    public event EventHandler ReceiveSendGiftEvent;
    public event EventHandler ReceiveCollectGiftEvent;
    public event EventHandler ReceiveCheckFriendEvent;
    /// <summary>
    /// A plain delegate field, not an event, so outside code can invoke it directly or replace
    /// every subscriber with a single assignment; the same applies to the other non-event
    /// EventHandler fields below.
    /// </summary>
    public EventHandler ReceiveInviteTip;
    public event EventHandler ReceiveCodeEvent;
    public event EventHandler ReceiveGetCouponsEvent;
    public event EventHandler ReceiveCollectCouponEvent;
    public event EventHandler ReceiveLoginEvent;
    public event EventHandler ReceiveInviteFriendCodeEvent;
    public event EventHandler ReceiveDeleteFriendCodeEvent;
    public event EventHandler ReceiveCashItemEvent;
    public event EventHandler ReceiveSpecialCashItemEvent;
    public event EventHandler ReceiveBuyTicketItemEvent;
    public event EventHandler ReceiveAllCashItemEvent;

    public event EventHandler ReceiveGetItemInfoEvent;
    public event EventHandler ReceiveGetTicketItemInfoEvent;
    public event EventHandler ReceiveGetVIPInfoEvent;
    public event EventHandler ReceiveGetPromoInfoEvent;
    public event EventHandler ReceiveLoginFailEvent;
    public event EventHandler ReceiveUpdateAppEvent;
    public event EventHandler ReceiveSMSTransEvent;
    public event EventHandler ReceiveCancelSMSTransEvent;

    public event EventHandler ReceiveExitLuckyWheelEvent;
    public event EventHandler ReceiveEnterLuckyWheelEvent;
    public event EventHandler ReceiveLuckyWheelSpinEvent;
    public event EventHandler ReceiveLinkRewardEvent;
    public event EventHandler ReceiveNewbiePackInfoEvent;
    public event EventHandler ReceiveVIPUpInfoEvent;
    public event EventHandler ReceiveLevelUpInfoEvent;
    public event EventHandler ReceiveSetCountryEvent;
    public event EventHandler ReceivedEnterTripleSevenSlotDataHandler;
    public event EventHandler ReceivedSpinTripleSevenSlotHandler;
    public event EventHandler ReceiveFeverNextLevelDataEvent;
    public event EventHandler ReceiveChatSystemPullMsgEvent;
    public event EventHandler ReceiveChatSystemPushMsgEvent;
    public event EventHandler ReceivePullMailEvent;
    public event EventHandler ReceiveStatusMessageEvt;
    public event EventHandler ReceiveAskMessageEvt;
    public event EventHandler ReceiveAddBlackFriendEvt;
    public event EventHandler ReceiveDelBlackFriendEvt;
    public event EventHandler ReceiveGetBlackFriendEvt;

    public event EventHandler ReceiveTGLobbyInfoAryFormatEvent;
    public event EventHandler ReceiveNotifyPlayerRankEvent;


    public event EventHandler ReceiveSocialGetPersonalInfoEvent;
    public event EventHandler ReceiveSocialGivePresentEvent;
    public event EventHandler ReceiveSocialReceivePresentEvent;

    public event EventHandler ReceiveAnnounceEvent;
    public event EventHandler ReceiveSocialNetworkGetDecoSetting;
    public event EventHandler ReceiveSocialNetworkGiveDeco;
    public event EventHandler ReceiveSocialNetworkGetRecDecoHistory;  

    // Jackpot
    public EventHandler ReceiveJackpotAward;
    /// <summary>
    /// Public delegate fields: any holder can overwrite them with = as well as add handlers with
    /// +=.
    /// </summary>
    public EventHandler ReceiveJackpotStatus;
    public EventHandler ReceiveJackpotWinner;
    public EventHandler ReceiveJackpotCurrentWinner;
    public EventHandler ReceiveCmdDurationLog;

    // Monkey Climbing
    public EventHandler ReceiveEnterMonkeyClimbing;
    public EventHandler ReceiveMonkeyClimbingBet;
    public EventHandler ReceiveGetMonkeyClimbingState;

    //ROULETTE
    public Func<string, IDictionary, bool> NetRoulette;


    //TicketGod
    public event EventHandler ReceiveEnterTicketGodEvent;
    public event EventHandler ReceiveStartTicketGodEvent;
    public event EventHandler ReceiveNextLevelTicketGodEvent;
    public event EventHandler ReceiveGetHistoryInfoEvent;

    //Scratch
    public event EventHandler ReceiveScratchGameInfoEvent;
    public event EventHandler ReceiveScratchUserInfoEvent;
    public event EventHandler ReceiveScratchSelectCardEvent;
    public event EventHandler ReceiveScratchSelectGridEvent;
    public event EventHandler ReceiveScratchCollectAwardEvent;

    //Ticket JackBean
    public event EventHandler ReceiveEnterTicketJackBeanEvent;
    public event EventHandler ReceiveStartTicketJackBeanEvent;
    public event EventHandler ReceiveNextLevelTicketJackBeanEvent;
    public event EventHandler ReceiveTakeTicketGameRewardTicketJackBeanEvent;

    //LobbyInfo
    public event EventHandler ReceiveTicketLobbyInfoEvent;
    public event EventHandler ReceiveTicketLobbyInfoAryFormatEvent;
    public event EventHandler ReceiveTicketGameWinnerEvent;

    // Mario
    public event EventHandler ReceiveEnterTicketMosterEvent;
    public event EventHandler ReceiveStartTicketMosterEvent;
    public event EventHandler ReceiveNextLevelTicketMosterEvent;
    public event EventHandler ReceiveStartMarioGameEvent;
    public event EventHandler ReceiveSpinMarioGameEvent;

    //Tournament
    public EventHandler ReceiveGetContestRankTipEvent;  //Lobby取得比賽排名提醒
    public EventHandler ReceiveGetContestRankEvent;     //Game 取得比賽排名
    public EventHandler ReceiveGetContestPrizeListEvent;//Game 取得獎勵清單
    public EventHandler ReceiveGetContestResultEvent;
    public EventHandler ReceiveLobbyGetLoadingPageContestRankEvent; // Lobby 取得比賽排名
    public event EventHandler ReceiveTournamentHistoryEvent;
    public event EventHandler ReceiveTournamentSingleHistoryEvent;
    public event EventHandler ReceiveTournamentTicketRankHistoryEvent;
    bool m_bIsGetSocialGiftReceived = false;

    public event EventHandler ReceiveTourTopMessageEvent;
    public event EventHandler ReceiveTourTimeDataEvent;
    public event EventHandler ReceiveTourRankDataTopEvent;
    public event EventHandler ReceiveTourRankDataNeighborEvent;
    public event EventHandler ReceiveTournamentEnterGameEvent;
    public event EventHandler ReceiveAskEnterTournamentInfoEvent;
    public event EventHandler ReceiveTournamentGameListEvent;
    public event EventHandler ReceiveTournamentGetRoomListEvent;
    public event EventHandler TournamentGameErrorHandler;
    public event EventHandler ReceiveTourRewardEvent;
    public event EventHandler ReceiveTourGiveUpCredit;
    bool m_bIsTournamentTapReceived = false;
    GameSettings m_cSettings;

    //Monopoly
    public EventHandler ReceiveInviteInfo;
    public EventHandler ReceiveAddInviter;
    public EventHandler ReceiveCollectInviteReward;

    //rookie reawrd
    double m_dRookieReward_Guest;
    double m_dRookieReward_FB;
    bool m_bIsGetRookieReward = false;

    //Wheel
    public EventHandler ReceiveGetDailyBonus;

    //Guide
    public EventHandler ReceiveGUIDE_NEXT_STEP;

    public bool m_isWheelNeedToChange;
    GameSettings m_lastGameSetting;
    /// <summary>
    /// The local time is appended to the query with second resolution, so each call in a different
    /// second returns a different URL, while two calls in the same second return identical strings.
    /// The four properties below follow the same pattern.
    /// </summary>
    public static string ServerDataWebSite{
        get{ return "https://config.example/config/website.sc?" + System.DateTime.Now.ToString("yyyyMMddHHmmss"); }
    }

    public static string AnnounceDataWebSite{
        get{ return "https://config.example/config/announce_status.sc?" + System.DateTime.Now.ToString("yyyyMMddHHmmss"); }
    }

    public static string FlagDataWebSite{
        get{ return "https://config.example/config/flag.sc?" + System.DateTime.Now.ToString("yyyyMMddHHmmss"); }
    }

    public static string RookieRewardDataWebSite{
        get{ return "https://config.example/config/rookie_reward.sc?" + System.DateTime.Now.ToString("yyyyMMddHHmmss"); }
    }

    public static string DecoDataWebSite{
        get{ return "https://config.example/config/deco.sc?" + System.DateTime.Now.ToString("yyyyMMddHHmmss"); }
    }

    /// <summary>
    /// Returns the single shared instance that the static initializer created.
    /// </summary>
    public static NetworkConnt Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Asks the agent on every call and keeps no copy here.
    /// </summary>
    public GameSettings GameSetting
    {
        get { return m_cAgent.GetGameSetting(); }
    }

    /// <summary>
    /// Returns without sending when GameManager is not in network mode. The tgame_name value comes
    /// from GameConfig.Instance.TicketGameName, not from the sGemGameName argument.
    /// </summary>
    public void SendEnterTicketDoubleUp(string sGemGameName)
    {
        if (!GameManager.m_bIsNetworkMode)
        {
            return;
        }

        Dictionary<string, string> dicCmd = new Dictionary<string, string>();
        dicCmd.Add("cmd", "ENTER_TICKET_DOUBLE_UP");
        dicCmd.Add("tgame_name", GameConfig.Instance.TicketGameName);
        string sCmd = MiniJSON.Json.Serialize(dicCmd);
        sendCmd(sCmd, true, false);
        Debug.LogWarning("SendEnterTicketDoubleUp");
    }

    /// <summary>
    /// Uses an object-valued dictionary so that the selection is serialized as a JSON number
    /// instead of a quoted string; tgame_name again comes from GameConfig and not from the
    /// sGemGameName argument.
    /// </summary>
    public void SendNextLevelTicketDoubleUp(int _iPlayerSelect, string sGemGameName)
    {
        if (!GameManager.m_bIsNetworkMode)
        {
            return;
        }

        Dictionary<string, object> dicCmd = new Dictionary<string, object>();
        dicCmd.Add("cmd", "NEXTLEVEL_TICKET_DOUBLE_UP");
        dicCmd.Add("selection", _iPlayerSelect);
        dicCmd.Add("tgame_name", GameConfig.Instance.TicketGameName);
        string sCmd = MiniJSON.Json.Serialize(dicCmd);
        sendCmd(sCmd, true, false);
        Debug.Log("SendNextLevelTicketDoubleUp");
    }

    /// <summary>
    /// Sends TAKE_TICKET_GAME_REWARD for the configured ticket game, with the same network-mode
    /// guard and the same sendCmd flags as the two double-up commands above.
    /// </summary>
    public void SendDoubleUpTicketGameReward(string sGemGameName)
    {
        if (!GameManager.m_bIsNetworkMode)
        {
            return;
        }

        Debug.Log("SendTicketGameReward In DoubleUp_Network");
        Dictionary<string, object> dicCmd = new Dictionary<string, object>();
        dicCmd.Add("cmd", "TAKE_TICKET_GAME_REWARD");
        dicCmd.Add("tgame_name", GameConfig.Instance.TicketGameName);
        string sCmd = MiniJSON.Json.Serialize(dicCmd);
        sendCmd(sCmd, true, false);
    }

    /// <summary>
    /// Clears the flag that setServerSite sets, so getIsGetServerWebSite reports false until
    /// setServerSite runs again.
    /// </summary>
    public void ResetIsGetServerWebSite()
    {
        m_bIsGetServerWebSite = false;
    }

    public string GetInstallURL()
    {
        return m_sInstallURL;
    }

    public void SetInstallURL(string sInstallURL)
    {
        m_sInstallURL = sInstallURL;
    }

    /// <summary>
    /// True only after setRookieReward has stored both reward values.
    /// </summary>
    public bool GetIsGetRookieReward()
    {
        return m_bIsGetRookieReward;
    }

    public double GetRookieReward_FB()
    {
        return m_dRookieReward_FB;
    }

    public static string GetNetVersion()
    {
        return con_sGameVersionForNet;
    }

    /// <summary>
    /// The field initializers already created both lists; they are created again here before the
    /// agent is built and its handlers attached.
    /// </summary>
    private NetworkConnt()
    {
        m_sLastCmds = new List<string>();
        m_sCauseExceptionCmds = new List<string>();

        m_cAgent = new ServerAgent();

        // register delegate functions
        m_cAgent.OnJSONParseFailed += new ServerAgent.JSONParseFailedEventHandler(ServerAgent_OnJSONParseFailed);
        // Data events go to the _Enqueue handler, and m_dataRecvQueue holds items of that event's
        // argument type.
        m_cAgent.OnLoginSucceeded += new ServerAgent.LoginSucceededEventHandler(ServerAgent_OnLoginSucceeded);
        m_cAgent.OnLoginFailed += new ServerAgent.LoginFailedEventHandler(ServerAgent_OnLoginFailed);
        m_cAgent.OnDataReceived += new ServerAgent.DataReceivedEventHandler(ServerAgent_OnDataReceived_Enqueue);
        m_cAgent.OnNetworkFailed += new ServerAgent.NetworkFailedEventHandler(ServerAgent_OnNetworkFailed);
        m_cAgent.OnSendFailed += new ServerAgent.SendFailedEventHandler(ServerAgent_OnSendFailed);
        
        {
            Debug.Log("Network Mode: ARK Server(Release Server)");
            // The store type is set to Store.MM unconditionally, so once construction finishes
            // GetStoreType no longer returns the field's default of -1.
            m_iStoreType = (int)Store.MM;
            Debug.Log("Store Type: " + (Store)m_iStoreType);
        }
    }

    public Store GetStoreEnumType()
    {
        return (Store)m_iStoreType;
    }

    public int GetStoreType()
    {
        return m_iStoreType;
    }
    
    /// <summary>
    /// Both values are overwritten together and the flag is set true; nothing in this class sets it
    /// back to false.
    /// </summary>
    public void setRookieReward(double dRookieReward_Guest, double dRookieReward_FB)
    {
        m_dRookieReward_Guest = dRookieReward_Guest;
        m_dRookieReward_FB = dRookieReward_FB;
        m_bIsGetRookieReward = true;
    }

    /// <summary>
    /// Set the Connect config data to connect.
    /// </summary>
    /// <param name="config">Connect config of the server.</param>
    public bool setServerSite(NetConfig config)
    {
        m_sNetConfig = config;
        // Only the exact string "HTTPS" selects HTTPS. Any other value, including lowercase "https"
        // or null, falls back to HTTP.
        HTProtocols igsidProtocolType = m_sNetConfig.m_sIGSIDProtocol == "HTTPS" ? HTProtocols.HTTPS : HTProtocols.HTTP;
        // The IGSID connection is configured only if that singleton exists; otherwise this step is
        // skipped and the method goes on to the game settings.
        if (IGSIDLogin.Instance != null)
        {
            IGSIDLogin.Instance.SetConnect(m_sNetConfig.m_sGameCode, igsidProtocolType, m_sNetConfig.m_sIGSIDHost, m_sNetConfig.m_iIGSIDPort);
        }

        // The return value reflects only whether setGameSetting succeeded; the IGSID setup above
        // does not affect it.
        bool hasGameSettingPass = false;
        if (setGameSetting())
        {
            Debug.Log("GameSetting success");
            hasGameSettingPass = true;
        }
        else
        {
            Debug.LogError("GameSetting failed");
        }

        // Set even when game settings failed, so getIsGetServerWebSite reports true after any call
        // to this method.
        m_bIsGetServerWebSite = true;

        return hasGameSettingPass;
    }

    /// <summary>
    /// Returns false and leaves the list unchanged when the exact same string is already queued;
    /// otherwise appends it and returns true.
    /// </summary>
    bool addCauseExceptionCmd(string sCauseExceptionCmd) {
        if (m_sCauseExceptionCmds.Contains(sCauseExceptionCmd)) {
            Debug.Log("No add Exception CMD Because Exist " + sCauseExceptionCmd);
            return false;
        } else {
            m_sCauseExceptionCmds.Add(sCauseExceptionCmd);
            Debug.Log("add Exception CMD " + sCauseExceptionCmd + ", Count: " + m_sCauseExceptionCmds.Count);
            return true;
        }
    }

    /// <summary>
    /// Returns false for an exact duplicate or once 130 entries are held. A full list rejects new
    /// commands instead of dropping old ones, so entries must be removed for new ones to be
    /// tracked.
    /// </summary>
    bool addLastCmd(string sOldCmd)
    {
        if(m_sLastCmds.Contains(sOldCmd))
        {
            Debug.Log("No add LAST CMD Because Exist " + sOldCmd);
            return false;
        }
        else
        {
            if(m_sLastCmds.Count < con_iTotalLastCmdNum)
            {
                m_sLastCmds.Add(sOldCmd);
                return true;
            }
            else
            {
                Debug.Log("No add LAST CMD Because Too Much " + sOldCmd);
                return false;
            }
        }
    }

    int getNumOfLastCmd()
    {
        return m_sLastCmds.Count;
    }

    /// <summary>
    /// Joins non-empty entries in list order with ", ". For example, ["A","B"] gives "A, B", and an
    /// empty list gives an empty string.
    /// </summary>
    string getLastCmd()
    {
        int iCmdIdx = 0;
        string sLastCmds = string.Empty;
        for(iCmdIdx = 0; iCmdIdx < m_sLastCmds.Count; ++iCmdIdx)
        {
            if(m_sLastCmds[iCmdIdx] != null && m_sLastCmds[iCmdIdx] != string.Empty)
            {
                if(iCmdIdx != 0) sLastCmds += ", ";
                sLastCmds += m_sLastCmds[iCmdIdx];
            }
        }
        return sLastCmds;
    }

    /// <summary>
    /// Returns the first stored command containing "cid":N followed by a comma, or null if none
    /// matches. The comma stops cid 1 from matching "cid":12, but it also means a cid written as
    /// the last key, with no comma after it, is never found.
    /// </summary>
    string getLastCmd(uint uiCID)
    {
        int iCmdIdx = 0;
        for(iCmdIdx = 0; iCmdIdx < m_sLastCmds.Count; ++iCmdIdx)
        {
            if(m_sLastCmds[iCmdIdx] != null && m_sLastCmds[iCmdIdx] != string.Empty && m_sLastCmds[iCmdIdx].IndexOf("\"cid\":" + uiCID + ",") >= 0)
            {
                return m_sLastCmds[iCmdIdx];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first stored command containing "cmd":"TITLE" written with no spaces. When
    /// nothing matches, or the title is null or empty, it returns the title argument itself, so
    /// callers cannot use null to detect a miss.
    /// </summary>
    string getLastCmd(string sCmdTitle)
    {
        int iCmdIdx = 0;
        for(iCmdIdx = 0; iCmdIdx < m_sLastCmds.Count; ++iCmdIdx)
        {
            if(m_sLastCmds[iCmdIdx] != null && m_sLastCmds[iCmdIdx] != string.Empty && sCmdTitle != null && sCmdTitle != string.Empty && m_sLastCmds[iCmdIdx].IndexOf("\"cmd\":\"" + sCmdTitle + "\"") >= 0)
            {
                return m_sLastCmds[iCmdIdx];
            }
        }
        return sCmdTitle;
    }

    /// <summary>
    /// Cuts from "cid":N up to and including the next comma, which is the one inside the match, and
    /// removes every copy of that text. For example, {"cid":7,"cmd":"ECHO"} becomes {"cmd":"ECHO"},
    /// which is then sent. The stored entry is left in m_sLastCmds, and a null sLastCmd throws at
    /// IndexOf.
    /// </summary>
    bool resendCmdAndChangeNewCID(uint uiCID, string sLastCmd)
    {
        Debug.Log("resendCmdAndChangeNewCID: " + uiCID + ", sLastCmd: " + sLastCmd);

        string sCidStr = string.Empty, sCmdWithoutCid = string.Empty;
        int iStartIdx = -1, iEndIdx = -1;
        iStartIdx = sLastCmd.IndexOf("\"cid\":" + uiCID + ",");
        if(iStartIdx >= 0)
        {
            Debug.Log("LAST CMD " + sLastCmd);
            iEndIdx = sLastCmd.IndexOf(",", iStartIdx) + 1;
            sCidStr = sLastCmd.Substring(iStartIdx, iEndIdx - iStartIdx);
            sCmdWithoutCid = sLastCmd.Replace(sCidStr, string.Empty);
            Debug.Log("sCidStr " + sCidStr);
            Debug.Log("sCmdWithoutCid " + sCmdWithoutCid);
            sendCmd(sCmdWithoutCid, true, false);
            Debug.Log("resendCmdAndChangeNewCID end" + sCmdWithoutCid);
            return true;
        }
        Debug.Log("NOT FIND LAST CID " + uiCID);
        return false;
    }

    /// <summary>
    /// Loops over a copy so that Remove does not break the enumeration. On the first match it
    /// writes the stored text to sSentCmd, removes it and returns true; if nothing matches,
    /// sSentCmd is left unchanged.
    /// </summary>
    bool removeFromLastCmd(uint uiCID, ref string sSentCmd, bool bIsReSend = false)
    {
        List<string> tmpLastCmds = new List<string>(m_sLastCmds);
        string sCidStr = string.Empty, sCmdWithNewCid = string.Empty;
        int iStartIdx = -1, iEndIdx = -1;

        foreach(string sLastCmd in tmpLastCmds)
        {
            iStartIdx = sLastCmd.IndexOf("\"cid\":" + uiCID + ",");
            if(iStartIdx >= 0)
            {
                sSentCmd = sLastCmd;
                m_sLastCmds.Remove(sLastCmd);
                if(bIsReSend)
                {
                    //Find Error Cid
                    iEndIdx = sLastCmd.IndexOf(",", iStartIdx) + 1;
                    sCidStr = sLastCmd.Substring(iStartIdx, iEndIdx - iStartIdx);

                    //Replace New Cid
                    st_uiCmdCount = (st_uiCmdCount + 1) < st_uiCmdCountMax ? st_uiCmdCount + 1 : 0;
                    sCmdWithNewCid = sLastCmd.Replace(sCidStr, "\"cid\":" + st_uiCmdCount + ",");
                    Debug.Log("sCidStr " + sCidStr);
                    Debug.Log("sCmdWithNewCid " + sCmdWithNewCid);
                    
                    // Add To ReSend Queue.
                    NetworkForResend.AddResendCmd(sCmdWithNewCid, ErrorType.GameSeverReturnErr, 7);
                }
                return true;
            }
        }
        Debug.Log("NOT FIND LAST CID " + uiCID);
        return false;
    }

    /// <summary>
    /// Removes only an exact string match, at its first occurrence; returns false when absent or if
    /// Remove throws.
    /// </summary>
    bool removeFromLastCmd(string sCmd)
    {
        try {
            return m_sLastCmds.Remove(sCmd);
        }catch(Exception e){
            Debug.Log(e.Message);
            Debug.Log(e.StackTrace);
        }
        return false;
    }

    /// <summary>
    /// Sends each non-empty stored command in list order, with both sendCmd flags false. The
    /// entries stay in m_sLastCmds.
    /// </summary>
    void reSendLastCmd()
    {
        Debug.Log("reSendLastCmd()");
        int iCmdIdx = 0;
        for(iCmdIdx = 0; iCmdIdx < m_sLastCmds.Count; ++iCmdIdx)
        {
            if(m_sLastCmds[iCmdIdx] != null && m_sLastCmds[iCmdIdx] != string.Empty)
            {
                Debug.Log("resend LAST CMD :" + m_sLastCmds[iCmdIdx]);
                sendCmd(m_sLastCmds[iCmdIdx], false, false);
            }
        }
    }
    
    /// <summary>
    /// Works on a copy, sending and then removing each queued command. Commands added to the live
    /// list during this loop are not sent in this pass.
    /// </summary>
    public void reSendCauseExceptionCmd() {
        Debug.Log("reSendLastCmd()");
        List<string> tmpCauseExceptionCmds = new List<string>(m_sCauseExceptionCmds);
        foreach(string sCauseExceptionCmd in tmpCauseExceptionCmds) {
            Debug.Log("resend CauseException CMD :" + sCauseExceptionCmd);
            sendCmd(sCauseExceptionCmd, false, false);
            m_sCauseExceptionCmds.Remove(sCauseExceptionCmd);
        }
    }

    /// <summary>
    /// Keeps, in their original order, only the commands whose text names BUY_TICKET, CASH_ITEM,
    /// UPDATE_USER_INFO, LOGIN, BEGIN_SESSION or END_SESSION, and drops all others. Matching is on
    /// the compact "cmd":"NAME" text.
    /// </summary>
    public void resetLastCmd()
    {
        List<string> tmpLastCmds = new List<string>();
        Debug.Log("! resetLastCmd() !");

        int iCmdIdx = 0;
        foreach(string sLastCmd in m_sLastCmds)
        {
            if(
                sLastCmd.IndexOf("\"cmd\":\"BUY_TICKET\"") >= 0 ||
                sLastCmd.IndexOf("\"cmd\":\"CASH_ITEM\"") >= 0 ||
                sLastCmd.IndexOf("\"cmd\":\"UPDATE_USER_INFO\"") >= 0 ||
                sLastCmd.IndexOf("\"cmd\":\"LOGIN\"") >= 0 ||
                sLastCmd.IndexOf("\"cmd\":\"BEGIN_SESSION\"") >= 0 ||
                sLastCmd.IndexOf("\"cmd\":\"END_SESSION\"") >= 0
            )
            {
                tmpLastCmds.Add(sLastCmd);
                Debug.Log("Keep LAST CMD :" + sLastCmd);
            }
            else
            {
                Debug.Log("Remove LAST CMD :" + sLastCmd);
            }
        }
        m_sLastCmds.Clear();
        foreach (string sLastCmd in tmpLastCmds)
        {
            m_sLastCmds.Add(sLastCmd);
        }
    }

    /// <summary>
    /// Returns true only when the text parses as a JSON object whose "cmd" value equals an entry in
    /// rd_IgnoreCmdAry. {"cmd":"ECHO"} gives true and {"cmd":"LOGIN"} gives false. Input that is
    /// not a JSON object throws inside the try and is logged, giving false.
    /// </summary>
    public bool IsIgnoreCmd(string sSendCmd)
    {
        if (rd_IgnoreCmdAry == null)
        {
            return false;
        }

        try
        {
            // deserialize to dictionary
            IDictionary json = (IDictionary)MiniJSON.Json.Deserialize(sSendCmd);
            if (json.Contains("cmd") && json["cmd"] != null)
            {
                string cmd = Convert.ToString(json["cmd"]);
                foreach (string ignoreCmd in rd_IgnoreCmdAry)
                {
                    if (ignoreCmd == cmd)
                    {
                        return true;
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            Debug.Log(e.StackTrace);
        }
        return false;
    }

    public ReceiveMGHostVer2StartGameArgs getMGHostVer2StartGameArgs()
    {
        return m_startGameVer2Args;
    }

    /// <summary>
    /// Setting the field to null first has no effect, since it is replaced on the next line; the
    /// other reset methods follow the same pattern.
    /// </summary>
    public void resetMGHostVer2StartGameArgs()
    {
        m_startGameVer2Args = null;
        m_startGameVer2Args = new ReceiveMGHostVer2StartGameArgs();
    }

    public ReceiveTourVer2StartGameArgs getTourVer2StartGameArgs()
    {
        return m_tourVer2StartGameArgs;
    }

    public void resetTourVer2StartGameArgs()
    {
        m_tourVer2StartGameArgs = null;
        m_tourVer2StartGameArgs = new ReceiveTourVer2StartGameArgs();
    }

    public ReceiveGridStartGameArgs getGridStartGameArgs()
    {
        return m_gridStartGameArgs;
    }

    public void resetGridStartGameArgs()
    {
        m_gridStartGameArgs = null;
        m_gridStartGameArgs = new ReceiveGridStartGameArgs();
    }

    public ReceiveTourGridStartGameArgs getTourGridStartGameArgs()
    {
        return m_tourGridStartGameArgs;
    }

    public void resetTourGridStartGameArgs()
    {
        m_tourGridStartGameArgs = null;
        m_tourGridStartGameArgs = new ReceiveTourGridStartGameArgs();
    }

    public ReceiveStartGameArgs getStartGameArgs()
    {
        return m_startGameArgs;
    }

    public ReceiveTourStartGameArgs getTourStartGameArgs()
    {
        return m_tourStartGameArgs;
    }

    public void resetStartGameArgs()
    {
        m_startGameArgs = null;
        m_startGameArgs = new ReceiveStartGameArgs();
    }

    public void resetTourStartGameArgs()
    {
        m_tourStartGameArgs = null;
        m_tourStartGameArgs = new ReceiveTourStartGameArgs();
    }

    /// <summary>
    /// These getters return the flag fields directly and change no state, so polling them has no
    /// side effects.
    /// </summary>
    public bool getIsConnecting()
    {
        return m_bIsConnecting;
    }

    public bool getIsCmdLogin()
    {
        return m_bIsCmdLogin;
    }

    public bool getIsCmdLoginEnd()
    {
        return m_bIsCmdLoginEnd;
    }

    public bool getIsGetingFriends()
    {
        return m_bIsGetingFriends;
    }

    public bool getIsGetingGifts()
    {
        return m_bIsGetingGifts;
    }

    public bool getIsUpdatingUserInfo()
    {
        return m_bIsUpdatingUserInfo;
    }

    public bool getIsUserInfoReceived()
    {
        return m_bIsUserInfoReceived;
    }

    public bool getIsGamesInfoReceived()
    {
        return m_bIsGamesInfoReceived;
    }

    public bool getIsStartGameReceived()
    {
        return m_bIsStartGameReceived;
    }

    public bool getIsTourStartGameReceived()
    {
        return m_bIsTourStartGameReceived;
    }

    public bool getIsEnterBonusReceived()
    {
        return m_bIsEnterBonusReceived;
    }

    public bool getIsHandlingDataReceived()
    {
        return m_bIsHandlingDataReceived;
    }

    public bool getIsEnterSpGameReceived()
    {
        return m_bIsEnterSpGameReceived;
    }

    public bool getIsStartSpGameReceived()
    {
        return m_bIsStartSpGameReceived;
    }

    /// <summary>
    /// Reads the field m_bIsGetCouponsRecevied, whose spelling differs from this getter's name.
    /// </summary>
    public bool getIsGetCouponsReceived()
    {
        return m_bIsGetCouponsRecevied;
    }

    public bool getIsQueryFriendReceived()
    {
        return m_bIsQueryFriendReceived;
    }

    public bool getIsPromoInfoReceived()
    {
        return m_bIsPromoInfoReceived;
    }

    public bool getIsLoginFail()
    {
        return m_bIsLoginFail;
    }

    public bool getIsStartGameFail()
    {
        return m_bIsStartGameFail;
    }

    public bool getIsSocialHint()
    {
        return m_bIsGetSocialHint;
    }

    public bool getIsGetServerWebSite()
    {
        return m_bIsGetServerWebSite;
    }

    public bool getIsGetGameRank()
    {
        return m_bIsGetGameRankReceived;
    }


    public bool getIsGetItemInfoReceived()
    {
        return m_bIsGetItemInfoReceived;
    }

    public bool getIsGetFriendsReceived()
    {
        return m_bIsGetFriendReceived;
    }
}
