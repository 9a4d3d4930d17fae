/*
 * Sends commands to the game server through m_cAgent and routes the agent's replies back to
 * listeners. sendCmd numbers a command, keeps it, starts a timer for it and hands it to the agent.
 * The agent's callbacks either queue received data or record disconnect and login state. The queue
 * is filled on the agent's thread and drained on the main thread by
 * ServerAgent_OnDataReceived_Dequeue, whose dispatch ends in the receive handlers. Each handler
 * sets a received flag, stores data in shared start-game args, or raises an event carrying fresh
 * ReceiveDataArgs.
 */
using System;
using System.Collections;
using dalverex.ark;

/// <summary>
/// Sending, the agent's callbacks, the queue that hands replies to the main thread, and the
/// receive handlers that ServerAgent_OnDataReceived dispatches to.
/// </summary>
public partial class NetworkConnt
{
    /// <summary>
    /// Holds the cid, code and describe of one reply; any field that is not given stays at its
    /// default of 0, 0 or null.
    /// </summary>
    public class ReceiveCodeArgs : EventArgs
    {
        public uint m_uiCID;
        public int m_iCode;
        public string m_sDescribe;
    }

    /// <summary>
    /// Holds either m_Data or m_ListData for a reply; the coupon handler fills only the list.
    /// </summary>
    public class ReceiveDataArgs : ReceiveCodeArgs
    {
        public IDictionary m_Data;
        public IList m_ListData;
    }

    public class ReceiveCheckFriendArgs : ReceiveCodeArgs
    {
        public bool m_bCanSend;
        public bool m_bSuccess;
    }

    /// <summary>
    /// These subclasses add nothing to ReceiveDataArgs, so a listener can tell which start reply it
    /// got from the type alone.
    /// </summary>
    public class ReceiveStartGameArgs : ReceiveDataArgs
    {
    }

    public class ReceiveTourStartGameArgs : ReceiveDataArgs
    {
    }

    public class ReceiveMGHostVer2StartGameArgs : ReceiveDataArgs
    {
    }

    public class ReceiveTourVer2StartGameArgs : ReceiveDataArgs
    {
    }

    public class ReceiveGridStartGameArgs : ReceiveDataArgs
    {
    }

    public class ReceiveTourGridStartGameArgs : ReceiveDataArgs
    {
    }

    /// <summary>
    /// With bIsAddCID the next cid is put first, wrapping as removeFromLastCmd does. The command is
    /// kept for resending, timed unless rd_IgnoreCmdAry names it, and kept for
    /// reSendCauseExceptionCmd when its sending throws.
    /// </summary>
    internal void sendCmd(string sCmd, bool bIsAddCID, bool bIsShowLog)
    {
        if (bIsAddCID)
        {
            // The next cid wraps before reaching st_uiCmdCountMax. From a count of 5 the next cid
            // is 6. Once count + 1 equals the max, the count restarts at 0, so cids always stay in
            // 0 to max - 1.
            st_uiCmdCount = (st_uiCmdCount + 1) < st_uiCmdCountMax ? st_uiCmdCount + 1 : 0;
            // Substring(1) drops the opening brace, so the cid becomes the first key. For example
            // {"cmd":"ECHO"} becomes {"cid":6,"cmd":"ECHO"}. This needs sCmd to be a JSON object
            // with at least one member.
            sCmd = "{\"cid\":" + st_uiCmdCount + "," + sCmd.Substring(1);
        }
        if (bIsShowLog) Debug.Log("sendCmd: " + sCmd);

        // The command is stored before it is parsed or sent, so it is already kept when the send
        // throws.
        addLastCmd(sCmd);

        // The reader returns null for text that is not JSON, and the cast gives null for JSON that
        // is not an object. Either way no timer starts.
        IDictionary json = MiniJSON.Json.Deserialize(sCmd) as IDictionary;
        if (json != null && IsThisCmdNeedSendDurationLog(Convert.ToString(json["cmd"])))
        {
            // A missing cid reads as null and Convert.ToUInt32 turns it into 0. A resend with the
            // same cid replaces the earlier timer, because the indexer overwrites the entry.
            m_responseTimerDict[(int)Convert.ToUInt32(json["cid"])] = new TimerNative();
        }

        try
        {
            // A throwing send is caught so the caller carries on; the command goes to the
            // exception list instead.
            m_cAgent.SendCommand(sCmd);
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
            addCauseExceptionCmd(sCmd);
        }
    }

    /// <summary>
    /// The agent always gets the settings, so a command sent without a game code fails there.
    /// </summary>
    bool setGameSetting()
    {
        m_cSettings = new GameSettings();
        m_cSettings.m_sGameCode = m_sNetConfig.m_sGameCode;
        m_cAgent.SetGameSetting(m_cSettings);
        // A game code of SLOT returns true, while a null or empty code returns false.
        return !string.IsNullOrEmpty(m_cSettings.m_sGameCode);
    }

    void SetDisconnect(ErrorType errorType, int iCode, string sTitle, string sSentCmd, string sReceived, bool bIsLogError)
    {
        // For example, SendFailed with code 3 gives 1-3, and a network failure gives 2-0.
        m_sErrorCode = (int)errorType + "-" + iCode;
        m_sDisconnectDescribe = sTitle + "\nSent: " + sSentCmd + "\nReceived: " + sReceived;
        // The connecting flag is cleared whether or not the error is logged.
        m_bIsConnecting = false;
        if (bIsLogError)
        {
            Debug.LogError("Disconnect " + m_sErrorCode + ": " + m_sDisconnectDescribe);
        }
    }

    bool IsLegalCode(int iCode)
    {
        // Negative codes also count as legal, so -1 returns true and 1 returns false.
        return iCode <= ERR_CODE.SUCCESS;
    }

    bool IsThisCmdNeedSendDurationLog(string sCmd)
    {
        // Array.IndexOf compares strings exactly and returns -1 when the command is absent, so
        // only commands not listed are timed.
        return Array.IndexOf(rd_IgnoreCmdAry, sCmd) < 0;
    }

    bool IsRouletteData(string sCmd)
    {
        // This is a case-sensitive substring test, so any command containing ROULETTE anywhere
        // counts. It holds only while NetRoulette has a subscriber.
        return NetRoulette != null && sCmd.Contains("ROULETTE");
    }

    void RouletteReceiveData(string sCmd, ReceiveDataArgs args)
    {
        // The roulette listener gets only the command and the data; the cid, code and describe are
        // dropped.
        NetRoulette(sCmd, args.m_Data);
    }

    bool IsCanSendByGiftStatus(int iGiftStatus)
    {
        // Only a gift status of 0 allows sending.
        return iGiftStatus == 0;
    }

    #region ServerAgent callbacks
    // Called on the agent's thread; GameManager's Update hands the queue on to the main thread.
    void ServerAgent_OnDataReceived_Enqueue(int iCount, string strData, string sReqCmd)
    {
        ServerAgentOnDataReceived recv = new ServerAgentOnDataReceived();
        recv.m_iCount = iCount;
        recv.m_strData = strData;
        recv.m_sReqCmd = sReqCmd;
        // Takes the same lock as the dequeue, because the two sides run on different threads.
        lock (m_dataRecvQueue)
        {
            m_dataRecvQueue.Enqueue(recv);
        }
    }

    public void ServerAgent_OnDataReceived_Dequeue()
    {
        // Drains until the queue is empty, including items the agent adds while earlier ones are
        // being handled.
        while (true)
        {
            ServerAgentOnDataReceived recv;
            lock (m_dataRecvQueue)
            {
                if (m_dataRecvQueue.Count == 0)
                {
                    return;
                }
                recv = m_dataRecvQueue.Dequeue();
            }
            // Called outside the lock, so the agent thread can keep queuing while a handler runs,
            // and a handler that sends does not hold the queue.
            ServerAgent_OnDataReceived(recv.m_iCount, recv.m_strData, recv.m_sReqCmd);
        }
    }

    void ServerAgent_OnSendFailed(string sCmd)
    {
        // A retry resends the stored text unchanged, with the same cid and without logging. After
        // con_iReSendBySendFailTimesMax retries, the next failure disconnects with that count as
        // its code.
        if (m_iReSendBySendFailTimes < con_iReSendBySendFailTimesMax)
        {
            ++m_iReSendBySendFailTimes;
            sendCmd(sCmd, false, false);
        }
        else
        {
            SetDisconnect(ErrorType.SendFailed, m_iReSendBySendFailTimes, "Send Failed", sCmd, string.Empty, true);
        }
    }

    void ServerAgent_OnNetworkFailed(string sDescribe)
    {
        SetDisconnect(ErrorType.NetworkFailed, 0, "Network Failed", string.Empty, sDescribe, true);
    }

    void ServerAgent_OnJSONParseFailed(string strData)
    {
        SetDisconnect(ErrorType.JSONParseFailed, 0, "JSON Parse Failed", string.Empty, strData, true);
    }

    void ServerAgent_OnLoginSucceeded()
    {
        m_bIsLoginFail = false;
    }

    void ServerAgent_OnLoginFailed(int iCode, string sDescribe)
    {
        // The flag is set before the event, so listeners already see the login as failed.
        m_bIsLoginFail = true;
        ReceiveCodeArgs args = new ReceiveCodeArgs();
        args.m_iCode = iCode;
        args.m_sDescribe = sDescribe;
        // The cid is not filled here and stays 0.
        if (ReceiveLoginFailEvent != null)
        {
            ReceiveLoginFailEvent(this, args);
        }
    }
    #endregion

    #region Receive handlers
    // Raises the event, when subscribed, with the data and, where given, the reply's cid, code and describe.
    void RaiseReceiveEvent(EventHandler receiveEvent, IDictionary data, ReceiveCodeArgs codeArgs = null)
    {
        // Each raise builds fresh args, so listeners never share one args object between replies.
        ReceiveDataArgs args = new ReceiveDataArgs();
        if (codeArgs != null)
        {
            args.m_uiCID = codeArgs.m_uiCID;
            args.m_iCode = codeArgs.m_iCode;
            args.m_sDescribe = codeArgs.m_sDescribe;
        }
        args.m_Data = data;
        RaiseReceiveEvent(receiveEvent, args);
    }

    void RaiseReceiveEvent(EventHandler receiveEvent, ReceiveDataArgs args)
    {
        // With no subscriber the args are simply dropped.
        if (receiveEvent != null)
        {
            receiveEvent(this, args);
        }
    }

    void ReceiveLogin(IDictionary data, ReceiveCodeArgs args)
    {
        // IDictionary's indexer returns null for a missing key, and Convert.ToString turns that
        // into an empty id. The id is stored before the event is raised, so listeners can read it.
        userData.m_sAutoID = Convert.ToString(data["auto_id"]);
        RaiseReceiveEvent(ReceiveLoginEvent, data, args);
        // The flag is set only after every listener has run.
        m_bIsCmdLoginEnd = true;
    }

    // Nothing here consumes these replies yet; they are only logged.
    void recevieECHO(ReceiveCodeArgs args)
    {
        // Logged at PrintLevel.all, so these lines print only when m_PrintLevel is all; at the
        // default of none they stay silent.
        Debug.Log("ECHO cid: " + args.m_uiCID, Debug.PrintLevel.all);
    }

    void recevieGetFriends(IDictionary data)
    {
        Debug.Log("GET_FRIENDS: " + MiniJSON.Json.Serialize(data), Debug.PrintLevel.all);
    }

    void recevieQueryFriendsGame(ReceiveCodeArgs args, IDictionary data)
    {
        Debug.Log("QUERY_FRIENDS: " + MiniJSON.Json.Serialize(data), Debug.PrintLevel.all);
    }

    void GetSocialReceivePresentData(IDictionary data)
    {
        Debug.Log("SOCIAL_NETWORK_RECEIVE_PRESENT: " + MiniJSON.Json.Serialize(data), Debug.PrintLevel.all);
    }

    /// <summary>
    /// Only the arrival is recorded; the data is not read.
    /// </summary>
    void recevieUserInfo(IDictionary data)
    {
        m_bIsUserInfoReceived = true;
    }

    void recevieGetGamesInfo(IList gamesInfos)
    {
        m_bIsGamesInfoReceived = true;
    }

    void recevieGlobalRank(IDictionary data)
    {
        m_bIsGetGameRankReceived = true;
    }

    void recevieGetSocialHintCount(IDictionary data)
    {
        m_bIsGetSocialHint = true;
    }

    void recevieGetGiftInfo(IDictionary data)
    {
        m_bIsGetSocialGiftReceived = true;
    }

    void recevieEnterSpBonusGame(IDictionary data)
    {
        m_bIsEnterSpGameReceived = true;
    }

    void recevieStartSpGame(IDictionary data)
    {
        m_bIsStartSpGameReceived = true;
    }

    void recevieGetTourLiveInfo(ReceiveCodeArgs args, IDictionary data)
    {
        m_bIsGetTourLiveInfoReceived = true;
    }

    void recevieStartGame(IDictionary data)
    {
        // Start-game and next-level replies write to the same shared args, so each overwrites what
        // the other stored.
        m_startGameArgs.m_Data = data;
        m_bIsStartGameReceived = true;
    }

    void recevieEnterNextLevel(IDictionary data)
    {
        m_startGameArgs.m_Data = data;
        m_bIsEnterBonusReceived = true;
    }

    void recevieTournamentEnterGame(ReceiveCodeArgs args, IDictionary data)
    {
        // The event fires before the data is stored and the flag is set.
        RaiseReceiveEvent(ReceiveTournamentEnterGameEvent, data, args);
        m_tourStartGameArgs.m_Data = data;
        m_bIsTourStartGameReceived = true;
    }

    void recevieTourEnterNextLevel(IDictionary data)
    {
        // The tour and regular next-level replies set the same m_bIsEnterBonusReceived flag.
        m_tourStartGameArgs.m_Data = data;
        m_bIsEnterBonusReceived = true;
    }

    void recevieSpin(IDictionary data)
    {
        RaiseReceiveEvent(ReceiveSpinEvent, data);
    }

    void recevieFeverNextLevel(IDictionary data)
    {
        RaiseReceiveEvent(ReceiveFeverNextLevelDataEvent, data);
    }

    void recevieTourFeverNextLevel(IDictionary data)
    {
        // This raises the same event as the regular fever reply, so listeners cannot tell the two
        // apart by event.
        RaiseReceiveEvent(ReceiveFeverNextLevelDataEvent, data);
    }

    void recevieGetSpecialBonus(IDictionary data)
    {
        RaiseReceiveEvent(ReceiveGetSpBonusEvent, data);
    }

    void recevieSendGift(ReceiveCodeArgs args, IDictionary data)
    {
        RaiseReceiveEvent(ReceiveSendGiftEvent, data, args);
    }

    void recevieCollectGift(IDictionary data)
    {
        RaiseReceiveEvent(ReceiveCollectGiftEvent, data);
    }

    void recevieCashItem(ReceiveCodeArgs args, IDictionary data)
    {
        RaiseReceiveEvent(ReceiveCashItemEvent, data, args);
    }

    void recevieSMSTrans(ReceiveCodeArgs args, IDictionary data)
    {
        RaiseReceiveEvent(ReceiveSMSTransEvent, data, args);
    }

    void recevieCancelSMSTrans(ReceiveCodeArgs args, IDictionary data)
    {
        RaiseReceiveEvent(ReceiveCancelSMSTransEvent, data, args);
    }

    void receiveEnterLuckyWheelInfo(IDictionary data)
    {
        RaiseReceiveEvent(ReceiveEnterLuckyWheelEvent, data);
    }

    void receiveExitLuckyWheelInfo(IDictionary data)
    {
        RaiseReceiveEvent(ReceiveExitLuckyWheelEvent, data);
    }

    void receiveSpinLuckyWheelInfo(IDictionary data)
    {
        RaiseReceiveEvent(ReceiveLuckyWheelSpinEvent, data);
    }

    void recevieGetVIPInfo(ReceiveCodeArgs args, IDictionary data)
    {
        RaiseReceiveEvent(ReceiveGetVIPInfoEvent, data, args);
    }

    void recevieGetTicketItemInfo(ReceiveCodeArgs args, IDictionary data)
    {
        RaiseReceiveEvent(ReceiveGetTicketItemInfoEvent, data, args);
    }

    void recevieBuyTicket(ReceiveCodeArgs args, IDictionary data)
    {
        RaiseReceiveEvent(ReceiveBuyTicketItemEvent, data, args);
    }

    void ReceiveTournamentGetRoomList(ReceiveCodeArgs args, IDictionary data)
    {
        RaiseReceiveEvent(ReceiveTournamentGetRoomListEvent, data, args);
    }

    void ReceiveTourHistoryInfo(IDictionary data, int iCode)
    {
        // Only the code is given here; the cid and describe keep their defaults.
        ReceiveCodeArgs args = new ReceiveCodeArgs();
        args.m_iCode = iCode;
        RaiseReceiveEvent(ReceiveTournamentHistoryEvent, data, args);
    }

    void ReceiveTourSingleHistoryInfo(IDictionary data)
    {
        RaiseReceiveEvent(ReceiveTournamentSingleHistoryEvent, data);
    }

    void ReceiveTourTicketHistoryInfo(IDictionary data, int iCode)
    {
        ReceiveCodeArgs args = new ReceiveCodeArgs();
        args.m_iCode = iCode;
        RaiseReceiveEvent(ReceiveTournamentTicketRankHistoryEvent, data, args);
    }

    // On failure the dispatch passes null, so listeners can disable their buttons.
    void recevieGetCoupons(IList coupons)
    {
        // The list goes in m_ListData, and m_Data stays null.
        ReceiveDataArgs args = new ReceiveDataArgs();
        args.m_ListData = coupons;
        RaiseReceiveEvent(ReceiveGetCouponsEvent, args);
        // The flag is set after listeners have run, including when the list is null.
        m_bIsGetCouponsRecevied = true;
    }

    void receiveCollectCoupon(ReceiveCodeArgs args, IDictionary data)
    {
        RaiseReceiveEvent(ReceiveCollectCouponEvent, data, args);
        m_bIsCollectCouponReceived = true;
    }

    void recevieGetItemInfo(IDictionary data)
    {
        RaiseReceiveEvent(ReceiveGetItemInfoEvent, data);
        m_bIsGetItemInfoReceived = true;
    }

    void recevieGetPromoInfo(ReceiveCodeArgs args, IDictionary data)
    {
        RaiseReceiveEvent(ReceiveGetPromoInfoEvent, data, args);
        m_bIsPromoInfoReceived = true;
    }

    void recevieTourReward(ReceiveCodeArgs args, IDictionary data)
    {
        RaiseReceiveEvent(ReceiveTourRewardEvent, data, args);
        m_bIsGetTourRewardReceived = true;
    }

    void recevieNewbiePackInfo(ReceiveCodeArgs args, IDictionary data)
    {
        RaiseReceiveEvent(ReceiveNewbiePackInfoEvent, data, args);
        m_bIsGetNewbiePackInfoReceived = true;
    }

    void recevieLinkReward(ReceiveCodeArgs args, IDictionary data)
    {
        RaiseReceiveEvent(ReceiveLinkRewardEvent, data, args);
        m_bIsLinkRewardReceived = true;
    }

    void receiveStartMarioGame(ReceiveDataArgs args)
    {
        // These pass the caller's args through as they are, without copying them into fresh args.
        RaiseReceiveEvent(ReceiveStartMarioGameEvent, args);
    }

    void receiveSpinMarioGame(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveSpinMarioGameEvent, args);
    }

    void receiveEnterTicketGod(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveEnterTicketGodEvent, args);
    }

    void receiveStartTicketGod(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveStartTicketGodEvent, args);
    }

    void receiveNextLevelTicketGod(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveNextLevelTicketGodEvent, args);
    }

    void receiveHistoryInfo(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveGetHistoryInfoEvent, args);
    }

    void receiveScratchGameInfo(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveScratchGameInfoEvent, args);
    }

    void receiveScratchUserInfo(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveScratchUserInfoEvent, args);
    }

    void receiveScratchSelectCard(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveScratchSelectCardEvent, args);
    }

    void receiveScratchSelectGrid(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveScratchSelectGridEvent, args);
    }

    void receiveScratchCollectAward(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveScratchCollectAwardEvent, args);
    }

    void ReceiveTicketLobbyInfo(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveTicketLobbyInfoEvent, args);
    }

    void ReceiveTicketLobbyInfoAryFormat(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveTicketLobbyInfoAryFormatEvent, args);
    }

    void ReceiveTicketGameWinner(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveTicketGameWinnerEvent, args);
    }

    void ReceiveTGLobbyInfoAryFormat(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveTGLobbyInfoAryFormatEvent, args);
    }

    void receiveChatSystemPullMsg(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveChatSystemPullMsgEvent, args);
    }

    void receiveChatSystemPushMsg(ReceiveDataArgs args)
    {
        RaiseReceiveEvent(ReceiveChatSystemPushMsgEvent, args);
    }
    #endregion
}
