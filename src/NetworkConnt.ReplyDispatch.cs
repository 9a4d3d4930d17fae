/*
 * Takes one raw server reply, parses it with MiniJSON as an array of command results, and routes
 * each entry by its "cmd" name to a handler method or event of NetworkConnt. Before parsing, the
 * request key is handed to NetworkForResend, and a reply shorter than three characters ends in
 * SetDisconnect. For each entry it builds a ReceiveCodeArgs and a ReceiveDataArgs from "cid" and
 * the "result" object, checks the cid with removeFromLastCmd, may record a response time, then
 * runs the branch for that command. Branches that set bIsErr end in SetDisconnect using the
 * entry's cmdType, and m_bIsHandlingDataReceived is true while the array is processed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

public partial class NetworkConnt
{
	/// <summary>
	/// iCount appears only in the log line, while sReqCmd is both logged and used as the key for
	/// NetworkForResend.RemoveResendCmd. The method returns nothing; its results are flags, fields,
	/// handler calls and events raised for each entry.
	/// </summary>
	private void ServerAgent_OnDataReceived(int iCount, string strData, string sReqCmd)
	{
		// These locals are declared once for the whole call and reused by every entry; the loop
		// resets resultData, dataData, gamesInfos, bIsErr and cmdType at the top of each pass.
		IDictionary resultData = null;
		IDictionary dataData = null;
		IList dataList = null;
		IList gamesInfos = null;
		object retureValue = null;
		string sCmd = null;
		bool bIsErr = false;
		// cmdType stays Default for any command whose branch does not assign it. For example, a
		// failing TOURNAMENT_GET_HISTORY_LIST or ENTER_LUCKY_WHEEL sets bIsErr, and SetDisconnect
		// then receives (int)CmdType.Default.
		CmdType cmdType = CmdType.Default;
		// The full raw payload is logged together with the count and request key, at
		// PrintLevel.all.
		Debug.Log("OnDataReceived: [" + iCount + "](" + sReqCmd + ")\n----- Begin -----" + "\n" + strData + "\n----- End -----" + "\n", Debug.PrintLevel.all);
		
		// This runs before any check on the payload, so the resend entry is passed to
		// RemoveResendCmd even for a reply that is then rejected as too short or fails during
		// parsing. An empty or null key skips the call.
		if (! string.IsNullOrEmpty(sReqCmd))
		{
			NetworkForResend.RemoveResendCmd(sReqCmd);
		}
		
		// Three characters is the minimum accepted length. For example "[]" has length 2 and is
		// treated as a server error, while a longer array goes on to parsing.
		if (strData.Length < 3)
		{
			Debug.LogError("Return Error");
			// The raw reply goes to SetDisconnect as its detail text; the return happens before
			// the retry counters and the handling flag are touched, so they keep their previous
			// values.
			SetDisconnect(ErrorType.GameSeverReturnErr, 1, "Return Error", strData, string.Empty, true);
			return;
		}
		
		// Any exception during parsing or dispatch, including a failed cast on a malformed entry
		// or one thrown by an event subscriber, is caught below and only logged. The foreach is
		// left at that point, so entries after the failing one in the same array are not
		// processed.
		try
		{	
			// Any reply that passes the length check counts as a response, so both resend counters
			// start again from zero.
			m_iReSendByTimeOutTimes     = 0;
			m_iReSendBySendFailTimes    = 0;
			// Set before any entry is dispatched and cleared after the catch block, so it returns
			// to false even when an exception ends the loop early.
			m_bIsHandlingDataReceived   = true;
			m_bIsConnecting             = true;
			// MiniJSON returns an IList for a JSON array and an IDictionary for a JSON object,
			// with integers as long values; only the array form is dispatched below.
			retureValue = Json.Deserialize(strData);
			
			// A top-level object or scalar reaches the else branch and is only logged as an error,
			// with no disconnect.
			if (retureValue is IList)
			{
				dataList = (IList)retureValue;
				
				// Declared outside the loop but allocated anew for each entry, so every handler
				// receives its own args objects.
				ReceiveCodeArgs recvdArgs   = null;
				ReceiveDataArgs recvdData   = null;
				
				// The foreach casts each element to IDictionary; an element that is not a JSON
				// object throws InvalidCastException, which the catch below handles.
				foreach (IDictionary data in dataList)
				{
					// Reset per entry so a value from the previous entry cannot reach this entry's
					// branch or its bIsErr check.
					resultData = null;
					dataData = null;
					gamesInfos = null;
					bIsErr = false;
					cmdType = CmdType.Default;
										
					// Each entry must carry a "result" object; if it is absent the non-generic
					// indexer yields null, and the read of "code" below throws, ending the loop
					// through the catch.
					resultData = (IDictionary)data["result"];
					
					recvdArgs = new ReceiveCodeArgs();
					// Convert.ToUInt32 accepts the long that MiniJSON produces; a negative or
					// too-large cid throws OverflowException. The cid identifies the request in
					// removeFromLastCmd and in m_responseTimerDict.
					recvdArgs.m_uiCID = Convert.ToUInt32(data["cid"]);
					// The command name; the numeric id of the request is m_uiCID.
					sCmd = data["cmd"].ToString();
					// Convert.ToInt16 limits codes to -32768..32767; a larger value throws
					// OverflowException and stops processing of the array.
					recvdArgs.m_iCode = Convert.ToInt16(resultData["code"]);
					// Convert.ToString on a missing "descr" returns an empty string rather than
					// throwing.
					recvdArgs.m_sDescribe = Convert.ToString(resultData["descr"]);

                    // recvdData copies cid, code and description so handlers that take
                    // ReceiveDataArgs see the same status as those taking ReceiveCodeArgs.
                    recvdData = new ReceiveDataArgs();
                    recvdData.m_uiCID = recvdArgs.m_uiCID;
                    recvdData.m_iCode = recvdArgs.m_iCode;
                    recvdData.m_sDescribe = recvdArgs.m_sDescribe;

                    // A JSON object under "data" goes to m_Data and a JSON array goes to
                    // m_ListData; for any other type, or no "data", both keep the values the
                    // constructor gave them.
                    if (resultData.Contains("data") && (resultData["data"] is IDictionary))
					{
                        recvdData.m_Data = (IDictionary)resultData["data"];
					}
					#region For Get Friends data detect.
                    else if (resultData.Contains("data") && (resultData["data"] is IList))
                    {
                        recvdData.m_ListData = (IList)resultData["data"];
                    }
					#endregion
					
					Debug.Log(string.Format("{0} : {1}", "cid", data["cid"]), Debug.PrintLevel.all);
					
					// Code 7 sets the skip flag: the entry is still passed to removeFromLastCmd
					// with that flag, and the continue below then drops it without dispatch.
					bool bIsSkipSameTimeRemoveCmd = false;
					if (recvdArgs.m_iCode == 7)
					{
						bIsSkipSameTimeRemoveCmd = true;
					}
								
					// A code that IsLegalCode rejects is only logged here and stored in
					// m_sCmdErrorDescribe together with the text getLastCmd returns for this cid;
					// dispatch still continues, so branch handlers see the code.
					if (! IsLegalCode(recvdArgs.m_iCode))
					{
						m_sCmdErrorDescribe = " Descr: " + recvdArgs.m_sDescribe + ".\n" + getLastCmd(recvdArgs.m_uiCID);
						Debug.LogError("m_iCode: " + recvdArgs.m_iCode + " > 0 :" + m_sCmdErrorDescribe);
					}
					
					string sLastCmd = string.Empty;	
					// The return value tells whether the cid was found, and sLastCmd is passed by
					// ref; that string is what SetDisconnect receives as detail when this entry
					// later sets bIsErr.
					bool bIsExist = removeFromLastCmd(recvdArgs.m_uiCID, ref sLastCmd, bIsSkipSameTimeRemoveCmd);

                    // Only this entry is skipped; later entries in the same reply array are still
                    // dispatched.
                    if (! bIsExist || bIsSkipSameTimeRemoveCmd)
                    {
                        Debug.LogError(string.Format("{0} bIsExist:{1} bResendCmdThatBeRemoved:{2}", sCmd, bIsExist, bIsSkipSameTimeRemoveCmd));
                        continue;
                    }
                    
                    //==== RECORD RESPONSE TIME (START) ====
                    bool bDurationLogFlag = IsThisCmdNeedSendDurationLog(sCmd);
                    // Only commands accepted by IsThisCmdNeedSendDurationLog are timed; the timer
                    // is looked up by the cid cast to int, and its GetTime value, narrowed to
                    // float, is appended to m_responseTimeList.
                    if (bDurationLogFlag)
                    {
                        TimerNative timerForResponse = m_responseTimerDict[(int)recvdArgs.m_uiCID];
                        float    responseTime    = (float)timerForResponse.GetTime();
                        m_responseTimeList.Add(responseTime);
                    }
                    //==== RECORD RESPONSE TIME (END) ====
					
                    if (sCmd == "LOGIN")
					{
						// Like most branches below, cmdType is assigned before the code check so
						// that a failure reports this command type to SetDisconnect.
						cmdType = CmdType.LOGIN;
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
                        {
                            // On success "data" must be a JSON object; any other type throws
                            // InvalidCastException on this cast and ends the loop through the
                            // catch.
                            dataData = (IDictionary)resultData["data"];
                            this.ReceiveLogin(dataData, recvdArgs);
                        }
                        else
                        {
                            bIsErr = true;
                        }
                    }

                    else if (sCmd == "ECHO")
                    {
                        // ECHO is passed on whatever its code and never sets bIsErr.
                        recevieECHO(recvdArgs);
                    }

                    else if (sCmd == "GET_USER_INFO")
                    {
                        cmdType = CmdType.GET_USER_INFO;
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
                        {
                            dataData = (IDictionary)resultData["data"];
                            this.recevieUserInfo(dataData);
                        }
                        else
                        {
                            bIsErr = true;
                        }
                    }
					
					else if (sCmd == "GET_GAMES_INFO")
					{
						cmdType = CmdType.GET_GAMES_INFO;
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							// GET_GAMES_INFO expects "data" to be a JSON array, unlike most
							// commands, so it is cast to IList and kept in gamesInfos.
							gamesInfos = (IList)resultData["data"];
							this.recevieGetGamesInfo(gamesInfos);
						}
						else
						{
							bIsErr = true;
						}
					}
					
                    else if(sCmd == "START_GAME")
					{
                        // A failed START_GAME does not disconnect: it only sets
                        // m_bIsStartGameFail, and cmdType stays Default.
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
                        {
                            dataData = (IDictionary)resultData["data"];
                            this.recevieStartGame(dataData);
                        }
                        else
                        {
							Debug.LogError("m_bIsStartGameFail = true;");
							m_bIsStartGameFail = true;
                        }
                    }

                    else if (sCmd == "ENTER_BONUS_GAME")
                    {
                        cmdType = CmdType.ENTER_BONUS_GAME;
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
                        {
                            // Success only sets the flag; nothing under "data" is read for
                            // ENTER_BONUS_GAME.
                            m_bIsEnterBonusReceived = true;
                        }
                        else
                        {
                            bIsErr = true;
                            Debug.LogWarning("Warning: " + sCmd + " Wrong");
                        }
                    }
					
					else if (sCmd == "ENTER_FEVER_GAME")
                    {
                        cmdType = CmdType.ENTER_FEVER_GAME;
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
                        {
                            // Besides setting the flag, success calls
                            // NetworkForDisconnect.cancelLoading.
                            m_bIsEnterFeverGameReceived = true;
                            NetworkForDisconnect.cancelLoading();
                        }
                        else
                        {
                            bIsErr = true;
                            Debug.LogWarning("Warning: " + sCmd + " Wrong");
                        }
                    }
					
                    else if (sCmd == "ENTER_NEXT_LEVEL")
                    {
                        cmdType = CmdType.ENTER_NEXT_LEVEL;
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
                        {
                            dataData = (IDictionary)resultData["data"];
                            this.recevieEnterNextLevel(dataData);
                        }
                        else
                        {
                            bIsErr = true;
                            Debug.LogWarning("Warning: " + sCmd + " Wrong");
                        }
                    }
					
                    else if (sCmd == "ENTER_FEVER_NEXT_LEVEL")
                    {
                        cmdType = CmdType.ENTER_FEVER_NEXT_LEVEL;
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
                        {
                            dataData = (IDictionary)resultData["data"];
                            this.recevieFeverNextLevel(dataData);
                        }
                        else
                        {
                            bIsErr = true;
                            Debug.LogWarning("Warning: " + sCmd + " Wrong");
                        }
                    }
					
					
                    else if (sCmd == "SPIN")
                    {
                        cmdType = CmdType.SPIN;
                        // SPIN and TOURNAMENT_SPIN share recevieSpin for successful results.
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
                        {
                            dataData = (IDictionary)resultData["data"];
                            this.recevieSpin(dataData);
                        }
                        else
                        {
                            bIsErr = true;
                        }
                    }
					else if (sCmd == "GET_SPECIAL_BONUS")
                    {
                        // A failed GET_SPECIAL_BONUS is ignored: no flag, no event and no
                        // disconnect.
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							dataData = (IDictionary)resultData["data"];
                            this.recevieGetSpecialBonus(dataData);
                        }
					}
					else if (sCmd == "GET_FRIENDS")
					{
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							Debug.Log("codeArgs.m_iCode == 0", Debug.PrintLevel.all); 

							// The type check guards the cast, so a non-object "data" on success is
							// skipped instead of throwing.
							if( resultData["data"] is IDictionary)
							{
								dataData = (IDictionary)resultData["data"];
								this.recevieGetFriends(dataData);
							}
							
							
						}
						// Both friend flags are set whatever the code or data shape, so the
						// in-progress state also ends on a failed reply.
						m_bIsGetingFriends = false;
						m_bIsGetFriendReceived = true;
						Debug.Log("m_bIsGetingFriends = false", Debug.PrintLevel.all); 

					}	
					else if (sCmd == "ADD_FRIEND")
					{
						// The event gets the raw code args for every result, so subscribers must
						// check m_iCode themselves.
						if (ReceiveInviteFriendCodeEvent != null)
						{
							ReceiveInviteFriendCodeEvent(this, recvdArgs);
						}
					}
					
					else if (sCmd == "DEL_FRIEND")
					{
						if (ReceiveDeleteFriendCodeEvent != null)
						{
							ReceiveDeleteFriendCodeEvent(this, recvdArgs);
						}
					}
					else if (sCmd == "ACCEPT_FRIEND" || sCmd == "CONFIRM_FRIEND")
					{
						if (ReceiveCheckFriendEvent != null)
						{
							Debug.Log(" this.ReceiveCheckFriendEvent != null ", Debug.PrintLevel.all); 
							
							
							// fdArgs carries code and description only; the cid is not copied.
							ReceiveCheckFriendArgs fdArgs = new ReceiveCheckFriendArgs();
							fdArgs.m_iCode = recvdArgs.m_iCode;
							fdArgs.m_sDescribe = recvdArgs.m_sDescribe;
							
							if (resultData.Contains("data") && (resultData["data"] is IDictionary))
							{
								dataData = (IDictionary)resultData["data"];
								
								// m_bCanSend becomes true only when "data" is an object holding
								// "gift_status" and IsCanSendByGiftStatus accepts its Int32 value;
								// otherwise it keeps the constructor's value.
								if (dataData.Contains("gift_status") && IsCanSendByGiftStatus( Convert.ToInt32(dataData["gift_status"]) ) )
								{
									fdArgs.m_bCanSend = true;
								}
								Debug.Log("fdArgs.m_bCanSend: " + fdArgs.m_bCanSend, Debug.PrintLevel.all); 
							}
							
							// Raised even when "data" is missing or not an object.
							ReceiveCheckFriendEvent(this, fdArgs);
						}
					}
					
					else if (sCmd == "UPDATE_USER_INFO")
					{
						cmdType = CmdType.UPDATE_USER_INFO;
						// The updating flag clears on every UPDATE_USER_INFO reply, success or
						// not, before ReceiveCodeEvent is raised.
						m_bIsUpdatingUserInfo = false;
						
						if (ReceiveCodeEvent != null)
						{						
							ReceiveCodeEvent(this, recvdArgs);
						}
					}
					
					else if (sCmd == "SEND_GIFT")
					{

						Debug.Log("sCmd == SEND_GIFT", Debug.PrintLevel.all); 
						if (ReceiveCodeEvent != null)
						{	
							ReceiveCodeEvent(this, recvdArgs);
						}
						
						// Subscribers are notified in order: ReceiveCodeEvent, then
						// ReceiveCheckFriendEvent, then recevieSendGift. giftArgs sets m_bSuccess
						// true and m_bCanSend false for any code, so only m_iCode carries the
						// result.
						ReceiveCheckFriendArgs giftArgs = new ReceiveCheckFriendArgs();
						giftArgs.m_iCode = recvdArgs.m_iCode;
						giftArgs.m_bCanSend = false;
						giftArgs.m_bSuccess = true;
						if (ReceiveCheckFriendEvent != null)
						{	
							ReceiveCheckFriendEvent(this, giftArgs);
						}
                        if (resultData.Contains("data") && (resultData["data"] is IDictionary))
                        {
                            recevieSendGift(recvdArgs, (IDictionary)resultData["data"]);
                        }
					}
					
					else if (sCmd == "COLLECT_GIFT")
					{
						// COLLECT_GIFT ignores the code and calls its handler whenever "data" is
						// an object.
						if (resultData.Contains("data") && (resultData["data"] is IDictionary))
						{
							dataData = (IDictionary)resultData["data"];
							this.recevieCollectGift(dataData);
						}
					}
					
					else if (sCmd == "GET_GIFT_INFO")
					{
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							if (resultData["data"] is IDictionary)
							{
								dataData = (IDictionary)resultData["data"];
								recevieGetGiftInfo(dataData);
							}
						}
						
						// m_bIsGetingGifts clears on every reply, including failures and replies
						// without object data.
						m_bIsGetingGifts = false;
					}
					
					else if (sCmd == "GET_GLOBAL_RANK")
					{
						// On success ReceiveCodeEvent fires only after recevieGlobalRank and only
						// when "data" is an object; a success without object data raises nothing,
						// while a failure raises the event directly.
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							if (resultData["data"] is IDictionary)
							{
								dataData = (IDictionary)resultData["data"];
								this.recevieGlobalRank(dataData);
								
								if (ReceiveCodeEvent != null)
								{
									ReceiveCodeEvent(this, recvdArgs);
								}
							}
						}
						else
						{
							if (ReceiveCodeEvent != null)
							{
								ReceiveCodeEvent(this, recvdArgs);
							}
						}
					}
					
					else if (sCmd == "RESET")
					{
						// RESET is logged as an error and sets the loading value to 0 through
						// NetworkForDisconnect.
						Debug.LogError("sCmd == \"RESET\"");
						NetworkForDisconnect.setLoading( 0f );
					}
					
                    else if (sCmd == "ENTER_SP_GAME")
                    {
                        cmdType = CmdType.ENTER_SP_GAME;
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
                        {
                            dataData = (IDictionary)resultData["data"];
                            this.recevieEnterSpBonusGame(dataData);
                        }
                        else
                        {
                            bIsErr = true;
                        }
                    }
                    else if (sCmd == "START_SP_GAME")
                    {
                        cmdType = CmdType.START_SP_GAME;
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
                        {
                            dataData = (IDictionary)resultData["data"];
                            this.recevieStartSpGame(dataData);
                        }
                        else
                        {
                            bIsErr = true;
                        }
                    }
					else if( sCmd == "BEGIN_SESSION" )
					{
						if( recvdArgs.m_iCode == ERR_CODE.SUCCESS )
						{
							dataData = (IDictionary)resultData["data"];
							// Each of sid and ssn is copied only when present and non-null, so a
							// reply lacking one keeps the previous session value in that field.
							if (dataData["sid"] != null)
							{
								m_sSessionID = Convert.ToString( dataData["sid"] );
							}
							if (dataData["ssn"] != null)
							{
								// Convert.ToInt32 throws OverflowException for an ssn outside the
								// Int32 range.
								m_iSessionSN = Convert.ToInt32( dataData["ssn"] );
							}
							Debug.Log( "BEGIN_SESSION: success sid: " + m_sSessionID + ", ssn: " + m_iSessionSN, Debug.PrintLevel.all );
						}
						else
						{
							Debug.Log( "BEGIN_SESSION: fail " + recvdArgs.m_sDescribe, Debug.PrintLevel.all );
						}
					}
					else if( sCmd == "END_SESSION" )
					{
						// END_SESSION and SHARE_LUCK are only logged and never set bIsErr.
						if( recvdArgs.m_iCode == ERR_CODE.SUCCESS )
						{
							Debug.Log( "END_SESSION: success ", Debug.PrintLevel.all );
						}
						else
						{
							Debug.Log( "END_SESSION: fail " + recvdArgs.m_sDescribe, Debug.PrintLevel.all );
						}
					}
                    else if (sCmd == "SHARE_LUCK")
					{
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
				        {
							Debug.Log( "cmd:SHARE_LUCK success ", Debug.PrintLevel.all );
						}
						else
						{
							Debug.Log( "cmd:SHARE_LUCK fail " + recvdArgs.m_sDescribe, Debug.PrintLevel.all );
						}
					}

                    else if (sCmd == "GET_COUPONS")
                    {
                        // gamesInfos is cleared again here so that the failure path hands
                        // recevieGetCoupons null.
                        gamesInfos = null;
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
                        {
                            gamesInfos = (IList)resultData["data"];
							this.recevieGetCoupons(gamesInfos);
							Debug.Log( "cmd:GET_COUPONS success ", Debug.PrintLevel.all );
						}
						else
						{
							//send empty response back up to client to disable buttons
							this.recevieGetCoupons(gamesInfos);
							Debug.Log( "cmd:GET_COUPONS fail " + recvdArgs.m_sDescribe, Debug.PrintLevel.all );
						}
					}
                    else if (sCmd == "COLLECT_COUPON")
                    {
                        // COLLECT_COUPON, QUERY_FRIENDS, CASH_ITEM, GET_VIP_INFO and similar
                        // branches pass code and data to their handlers for every code, so those
                        // handlers decide what a failure means; a non-object "data" throws on the
                        // cast.
                        dataData = (IDictionary)resultData["data"];
                        this.receiveCollectCoupon(recvdArgs, dataData);
                    }
					
					
					
					else if (sCmd == "QUERY_FRIENDS")
					{
						dataData = (IDictionary)resultData["data"];

						this.recevieQueryFriendsGame(recvdArgs, dataData);
						// The received flag is set only after recevieQueryFriendsGame returns, so
						// it is not set if that handler throws.
						m_bIsQueryFriendReceived = true;
					}
					else if( sCmd == "CASH_ITEM" )
					{
						dataData = (IDictionary)resultData["data"];
						
						this.recevieCashItem(recvdArgs, dataData);
					}
					else if( sCmd == "GET_ITEM_INFO" )
					{
						Debug.Log("recevie GET_ITEM_INFO", Debug.PrintLevel.all);
						dataData = (IDictionary)resultData["data"];
						this.recevieGetItemInfo(dataData);
					}
					else if ( sCmd == "GET_TIP")
					{
						Debug.Log("recevie GET_TIP", Debug.PrintLevel.all);
						dataData = (IDictionary)resultData["data"];
						this.recevieGetSocialHintCount(dataData);
					}
					
					
					
					else if ( sCmd == "GET_PROMO_INFO")
					{
						// GET_PROMO_INFO follows the same pattern as LOGIN: handler on success,
						// disconnect with its own cmdType on failure.
						cmdType = CmdType.GET_PROMO_INFO;
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							dataData = (IDictionary)resultData["data"];
							this.recevieGetPromoInfo(recvdArgs, dataData);
						}
						else
						{
							bIsErr = true;
						}
					}
					
					else if (sCmd == "SMS_TRANS")
                    {
                        dataData = (IDictionary)resultData["data"];
                        this.recevieSMSTrans(recvdArgs, dataData);
                    }
                    else if (sCmd == "CANCEL_SMS_TRANS")
                    {
						dataData = (IDictionary)resultData["data"];
						this.recevieCancelSMSTrans(recvdArgs, dataData);
                    }
					
					else if ( sCmd == "ENTER_LUCKY_WHEEL" )
					{
						// The lucky wheel branches cast "data" inline and leave cmdType at
						// Default, so their failures report Default.
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							this.receiveEnterLuckyWheelInfo( (IDictionary)resultData["data"] );
						}
						else
						{
							bIsErr = true;
						}
					}
					
					else if ( sCmd == "EXIT_LUCKY_WHEEL" )
					{
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							this.receiveExitLuckyWheelInfo( (IDictionary)resultData["data"] );
						}
						else
						{
							bIsErr = true;
						}
					}
					
					else if ( sCmd == "SPIN_LUCKY_WHEEL" )
					{
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							this.receiveSpinLuckyWheelInfo( (IDictionary)resultData["data"] );
						}
						else
						{
							bIsErr = true;
						}
					}
					
					else if (sCmd == "GET_VIP_INFO")
					{
						dataData = (IDictionary)resultData["data"];
						recevieGetVIPInfo(recvdArgs, dataData);
					}

					else if (sCmd == "GET_TICKET_INFO")
					{
						dataData = (IDictionary)resultData["data"];
						recevieGetTicketItemInfo(recvdArgs, dataData);
					}
					
					else if (sCmd == "BUY_TICKET")
					{
						dataData = (IDictionary)resultData["data"];
						recevieBuyTicket(recvdArgs, dataData);
					}
					else if (sCmd == "TOURNAMENT_GET_ROOM_LIST")
					{
						Debug.Log("TOURNAMENT_GET_ROOM_LIST received", Debug.PrintLevel.all);
						ReceiveTournamentGetRoomList(recvdArgs, (IDictionary)resultData["data"]);
					}
					
					else if (sCmd == "TOURNAMENT_GET_GAME_LIST")
					{
						Debug.Log("TOURNAMENT_GET_GAME_LIST received", Debug.PrintLevel.all);
						// A fresh ReceiveDataArgs is built here holding only m_Data, so
						// subscribers see the constructor's cid, code and description, not the
						// values from this entry.
						if (this.ReceiveTournamentGameListEvent != null)
						{						
							NetworkConnt.ReceiveDataArgs gameListData = new ReceiveDataArgs();
							gameListData.m_Data = (IDictionary)resultData["data"];
							this.ReceiveTournamentGameListEvent(this, gameListData);
						}
					}
					else if (sCmd == "TOURNAMENT_ENTER_GAME")
					{
						Debug.Log(" TOURNAMENT_ENTER_GAME received", Debug.PrintLevel.all);
						// TOURNAMENT_ENTER_GAME and TOURNAMENT_ENTER_MAINGAME both go to
						// recevieTournamentEnterGame.
						recevieTournamentEnterGame(recvdArgs, (IDictionary)resultData["data"]);
					}
					else if (sCmd == "TOURNAMENT_ENTER_MAINGAME")
					{
						Debug.Log(" TOURNAMENT_ENTER_MAINGAME received", Debug.PrintLevel.all);
						recevieTournamentEnterGame(recvdArgs, (IDictionary)resultData["data"]);
					}
					else if (sCmd == "TOURNAMENT_GET_LIVE_INFO")
					{
						recevieGetTourLiveInfo(recvdArgs, (IDictionary)resultData["data"]);
					}
					else if(sCmd == "TOURNAMENT_GIVE_UP_CREDIT")
					{
						// The whole recvdData, with status and parsed data, is handed to
						// ReceiveTourGiveUpCredit.
						ReceiveTourGiveUpCredit(this,recvdData);
					}
					else if(sCmd == "TOURNAMENT_SPIN")
					{
						// Reports CmdType.SPIN on failure, the same as a normal spin.
						cmdType = CmdType.SPIN;
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							dataData = (IDictionary)resultData["data"];
							this.recevieSpin(dataData);
						}
						else
						{	//Game Room Terminate event
							if(TournamentGameErrorHandler != null)
							{	
								// Codes 65 and 62 go to TournamentGameErrorHandler with new args
								// carrying only the code, and no disconnect follows. For example
								// code 62 with a subscriber reaches the handler, but code 62
								// without one, or code 40 with one, sets bIsErr.
								if(recvdArgs.m_iCode == 65 || recvdArgs.m_iCode == 62 )
								{
									NetworkConnt.ReceiveCodeArgs recvdCodeArgs = new ReceiveCodeArgs();
							    	recvdCodeArgs.m_iCode = recvdArgs.m_iCode;
									TournamentGameErrorHandler(this, recvdCodeArgs);
								}
								else
								{
									bIsErr = true;
								}
							}
							else
							{
								bIsErr = true;
							}
						}
					}
					else if (sCmd == "TOURNAMENT_FEVER_NEXT_LEVEL")
					{
						// Same code handling as TOURNAMENT_SPIN, but cmdType stays Default, so
						// failures here report Default to SetDisconnect.
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							dataData = (IDictionary)resultData["data"];
							this.recevieTourFeverNextLevel(dataData);
						}
						else
						{	//Game Room Terminate event
							if(TournamentGameErrorHandler != null)
							{
								if(recvdArgs.m_iCode == 65 || recvdArgs.m_iCode == 62)
								{
									NetworkConnt.ReceiveCodeArgs recvdCodeArgs = new ReceiveCodeArgs();
							    	recvdCodeArgs.m_iCode = recvdArgs.m_iCode;
									TournamentGameErrorHandler(this, recvdCodeArgs);
								}
								else
								{
									Debug.LogWarning("Warning: " + sCmd + " Wrong");
									bIsErr = true;
								}
							}
							else
							{
								Debug.LogWarning("Warning: " + sCmd + " Wrong");
								bIsErr = true;
							}
						}
					}
					else if (sCmd == "TOURNAMENT_BONUS_NEXT_LEVEL")
					{
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							dataData = (IDictionary)resultData["data"];
							this.recevieTourEnterNextLevel(dataData);
						}
						else
						{	//Game Room Terminate event
							if(TournamentGameErrorHandler != null)
							{
								if(recvdArgs.m_iCode == 65 || recvdArgs.m_iCode == 62 )
								{
									NetworkConnt.ReceiveCodeArgs recvdCodeArgs = new ReceiveCodeArgs();
							    	recvdCodeArgs.m_iCode = recvdArgs.m_iCode;
									TournamentGameErrorHandler(this, recvdCodeArgs);
								}
								else
								{
									Debug.LogWarning("Warning: " + sCmd + " Wrong");
									bIsErr = true;
								}
							}
							else
							{
								Debug.LogWarning("Warning: " + sCmd + " Wrong");
								bIsErr = true;
							}
						}
					}

					
					else if (sCmd == "TOURNAMENT_ENTER_BONUS_GAME")
					{
						// A failed tournament bonus or fever entry only logs a warning; neither
						// flag is set and there is no disconnect.
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							m_bIsEnterBonusReceived = true;
						}
						else
						{
							Debug.LogWarning("Warning: " + sCmd + " Wrong");
						}
					}
					
					else if (sCmd == "TOURNAMENT_ENTER_FEVER_GAME")
					{
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							m_bIsEnterFeverGameReceived = true;
							NetworkForDisconnect.cancelLoading();
						}
						else
						{
							Debug.LogWarning("Warning: " + sCmd + " Wrong");
						}
					}
					
					else if (sCmd == "TOURNAMENT_GET_HISTORY_LIST")
					{
						// Code 68 is handled like success: the data and the code itself reach
						// ReceiveTourHistoryInfo, so the handler can tell the two apart.
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS ||recvdArgs.m_iCode == 68) 
						{
							ReceiveTourHistoryInfo((IDictionary)resultData["data"], recvdArgs.m_iCode);
						}
						else
						{
							bIsErr = true;
						}
					}
					else if (sCmd == "TOURNAMENT_GET_SINGLE_HISTORY")
					{
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)					
						{
							ReceiveTourSingleHistoryInfo((IDictionary)resultData["data"]);
						}
						else
						{
							bIsErr = true;
						}
					}
					else if (sCmd == "TOURNAMENT_GET_PERSONAL_HISTORY")
					{
						if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
						{
							ReceiveTourTicketHistoryInfo((IDictionary)resultData["data"], recvdArgs.m_iCode);      
						}
						else
						{
							bIsErr = true;
						}
					}
					else if (sCmd == "GET_TOURNAMENT_REWARD")
					{
						// The handler runs for every code, and only afterwards is bIsErr derived
						// from the code, so recevieTourReward sees a failing reply before the
						// disconnect.
						recevieTourReward(recvdArgs, (IDictionary)resultData["data"]);
						bIsErr = recvdArgs.m_iCode != ERR_CODE.SUCCESS;
					}
					else if (sCmd == "GET_NEWBIE_PACK_INFO")
					{
						recevieNewbiePackInfo(recvdArgs, (IDictionary)resultData["data"]);
						bIsErr = recvdArgs.m_iCode != ERR_CODE.SUCCESS;
					}				
					else if (sCmd == "GET_LINK_REWARD")
					{
						// GET_LINK_REWARD passes code and data to its handler and never sets
						// bIsErr.
						recevieLinkReward(recvdArgs, (IDictionary)resultData["data"]);
					}

					else if (sCmd == "ENTER_TRIPLE_SEVEN_SLOT")
					{
						Debug.Log("received ENTER_TRIPLE_SEVEN_SLOT", Debug.PrintLevel.all);
						// Raised only when a subscriber exists; without one the reply is dropped
						// silently.
						if (ReceivedEnterTripleSevenSlotDataHandler != null)
							ReceivedEnterTripleSevenSlotDataHandler(this, recvdData);
					}

					else if (sCmd == "SPIN_TRIPLE_SEVEN_SLOT")
					{
						Debug.Log("received SPIN_TRIPLE_SEVEN_SLOT", Debug.PrintLevel.all);
						if (ReceivedSpinTripleSevenSlotHandler != null)
							ReceivedSpinTripleSevenSlotHandler(this, recvdData);
					}
					
					
					else if (sCmd == "SOCIAL_NETWORK_GET_PERSONAL_INFO")
					{
						Debug.Log("received SOCIAL_NETWORK_GET_PERSONAL_INFO", Debug.PrintLevel.all);
						if (ReceiveSocialGetPersonalInfoEvent != null)
							ReceiveSocialGetPersonalInfoEvent(this, recvdData);
					}

					else if (sCmd == "SOCIAL_NETWORK_GIVE_PRESENT")
					{
						Debug.Log("received SOCIAL_NETWORK_GIVE_PRESENT", Debug.PrintLevel.all);
						
						if (ReceiveSocialGivePresentEvent != null)
							ReceiveSocialGivePresentEvent(this, recvdData);
					}


					
					else if (sCmd == "SOCIAL_NETWORK_RECEIVE_PRESENT")
					{
						Debug.Log("received SOCIAL_NETWORK_GIVE_PRESENT", Debug.PrintLevel.all);
						
						// Without a subscriber, the parsed data falls back to
						// GetSocialReceivePresentData, which receives m_Data and so gets whatever
						// value it holds when "data" was not an object.
						if (ReceiveSocialReceivePresentEvent != null)
							ReceiveSocialReceivePresentEvent(this, recvdData);
						else
							GetSocialReceivePresentData(recvdData.m_Data);
					}
						
					else if (sCmd == "SOCIAL_NETWORK_INVITE_TIP")
					{
						Debug.Log("[NetworkConnt SOCIAL_NETWORK_INVITE_TIP received]", Debug.PrintLevel.all);
						// The invite branches below invoke their events directly, with no null
						// check.
						ReceiveInviteTip(this, recvdData);
					}

					else if (sCmd == "SOCIAL_NETWORK_GET_INVITE_INFO")
					{
						Debug.Log("[NetworkConnt SOCIAL_NETWORK_GET_INVITE_INFO received]", Debug.PrintLevel.all);
						ReceiveInviteInfo(this, recvdData);
					}
					else if (sCmd == "SOCIAL_NETWORK_ADD_INVITER")
					{
						Debug.Log("[NetworkConnt SOCIAL_NETWORK_ADD_INVITER received]", Debug.PrintLevel.all);
						ReceiveAddInviter(this, recvdData);
					}
					else if (sCmd == "SOCIAL_NETWORK_COLLECT_INVITE_REWARD")
					{
						Debug.Log("[NetworkConnt SOCIAL_NETWORK_COLLECT_INVITE_REWARD received]", Debug.PrintLevel.all);
						ReceiveCollectInviteReward(this, recvdData);
					}
					else if (sCmd == "GUIDE_NEXT_STEP")
					{
						Debug.Log("[NetworkConnt GUIDE_NEXT_STEP received]", Debug.PrintLevel.all);
						if (ReceiveGUIDE_NEXT_STEP != null)
							ReceiveGUIDE_NEXT_STEP(this, recvdData);
					}
					
					else if (sCmd == "GET_DAILY_BONUS")
					{
							Debug.Log("[NetworkConnt GET_DAILY_BONUS received]", Debug.PrintLevel.all);
							ReceiveGetDailyBonus(this, recvdData);
					}
					
					#region For ScratchLottery.
					else if( sCmd == "ENTER_TICKET_MARIO" )
					{
						Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    ENTER_TICKET_MARIO", Debug.PrintLevel.all);
						receiveStartMarioGame( recvdData );
					}
					else if( sCmd == "SPIN_TICKET_MARIO" )
					{
						Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    SPIN_TICKET_MARIO", Debug.PrintLevel.all);
						receiveSpinMarioGame( recvdData );
					}
					else if( sCmd == "SET_USER_COUNTRY" )
					{
						Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    UPDATE_COUNTRY", Debug.PrintLevel.all);
						if(this.ReceiveSetCountryEvent != null)
						{
							this.ReceiveSetCountryEvent(this, recvdArgs);
						}
					}
                    #endregion
                    #region For TYPE_TICKET_SCRATCH_GOD_FORTUNE.
                    else if( sCmd == "ENTER_TICKET_GOD" )
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    ENTER_TICKET_GOD", Debug.PrintLevel.all);
                        receiveEnterTicketGod( recvdData );
                    }
                    else if( sCmd == "START_TICKET_GOD" )
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    START_TICKET_GOD", Debug.PrintLevel.all);
                        receiveStartTicketGod( recvdData );
                    }
                    else if( sCmd == "NEXTLEVEL_TICKET_GOD" )
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    NEXT_LEVEL_TICKET_GOD", Debug.PrintLevel.all);
                        receiveNextLevelTicketGod( recvdData );
                    }
                    #endregion
                    #region For TYPE_TICKET_SCRATCH_VAMPIRE_MASTER
                    else if (sCmd == "ENTER_TICKET_VAMPIRE")
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    ENTER_TICKET_VAMPIRE", Debug.PrintLevel.all);
                        // The vampire branches build fresh args without a cid, and use "as" for
                        // "data", so a non-object value becomes null instead of throwing.
                        NetworkConnt.ReceiveDataArgs enterVampireGameData = new ReceiveDataArgs();
                        enterVampireGameData.m_iCode = recvdArgs.m_iCode;
                        enterVampireGameData.m_sDescribe = recvdArgs.m_sDescribe;
                        enterVampireGameData.m_Data = resultData["data"] as IDictionary;
                        
                        if (this.ReceiveEnterTicketMosterEvent != null)
                        {
                            this.ReceiveEnterTicketMosterEvent(this, enterVampireGameData);
                        }
                    }
                    else if (sCmd == "START_TICKET_VAMPIRE")
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    START_TICKET_VAMPIRE", Debug.PrintLevel.all);
                        NetworkConnt.ReceiveDataArgs startVampireGameData = new ReceiveDataArgs();
                        startVampireGameData.m_iCode = recvdArgs.m_iCode;
                        startVampireGameData.m_sDescribe = recvdArgs.m_sDescribe;
                        startVampireGameData.m_Data = resultData["data"] as IDictionary;

                        if (this.ReceiveStartTicketMosterEvent != null)
                        {
                            this.ReceiveStartTicketMosterEvent(this, startVampireGameData);
                        }
                    }
                    else if (sCmd == "NEXTLEVEL_TICKET_VAMPIRE")
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    NEXTLEVEL_TICKET_VAMPIRE", Debug.PrintLevel.all);
                        NetworkConnt.ReceiveDataArgs nextLevelVampireGameData = new ReceiveDataArgs();
                        nextLevelVampireGameData.m_iCode = recvdArgs.m_iCode;
                        nextLevelVampireGameData.m_sDescribe = recvdArgs.m_sDescribe;
                        nextLevelVampireGameData.m_Data = resultData["data"] as IDictionary;

                        if (this.ReceiveNextLevelTicketMosterEvent != null)
                        {
                            this.ReceiveNextLevelTicketMosterEvent(this, nextLevelVampireGameData);
                        }
                    }
                    #endregion
                    #region For TicketScratch
                    else if (sCmd == "TICKET_SCRATCH_WINNERS")
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    TICKET_SCRATCH_WINNERS", Debug.PrintLevel.all);
                        receiveHistoryInfo(recvdData);
                    }
                    else if (sCmd == "TICKET_SCRATCH_INFO")
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    TICKET_SCRATCH_INFO", Debug.PrintLevel.all);
                        receiveScratchGameInfo(recvdData);
                    }
                    else if (sCmd == "TICKET_SCRATCH_USER")
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    TICKET_SCRATCH_USER", Debug.PrintLevel.all);
                        receiveScratchUserInfo(recvdData);
                    }
                    else if (sCmd == "TICKET_SCRATCH_SELECT_CARD")
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    TICKET_SCRATCH_SELECT_CARD", Debug.PrintLevel.all);
                        receiveScratchSelectCard(recvdData);
                    }
                    else if (sCmd == "TICKET_SCRATCH_SELECT_GRID")
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    TICKET_SCRATCH_SELECT_GRID", Debug.PrintLevel.all);
                        receiveScratchSelectGrid(recvdData);
                    }
                    else if (sCmd == "TICKET_SCRATCH_COLLECT")
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    TICKET_SCRATCH_COLLECT", Debug.PrintLevel.all);
                        receiveScratchCollectAward(recvdData);
                    }
                    #endregion

                    #region For TicketLobby
                        else if (sCmd == "GET_TICKET_LOBBY_INFO") // 票選大廳
					{
						ReceiveTicketLobbyInfo(recvdData);
					}
                    else if (sCmd == "GET_TICKET_LOBBY_INFO2") // 票選大廳
					{
						ReceiveTicketLobbyInfoAryFormat(recvdData);
					}
                    else if (sCmd == "GET_TICKET_GAME_WINNER")
                    {
                        ReceiveTicketGameWinner(recvdData);
                    }
                    else if (sCmd == "GET_TABLE_GAME_LOBBY_INFO")
                    {
                        ReceiveTGLobbyInfoAryFormat(recvdData);
                    }
                    #endregion
					
					#region For TYPE_TICKET_DOUBLE_UP
                    else if (sCmd == "ENTER_TICKET_DOUBLE_UP")
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    ENTER_TICKET_DOUBLE_UP", Debug.PrintLevel.all);
                        
                        // Unlike the vampire branches, the double-up args also copy the cid.
                        NetworkConnt.ReceiveDataArgs enterTicketDoubleUpGameData = new ReceiveDataArgs();
                        enterTicketDoubleUpGameData.m_uiCID = recvdArgs.m_uiCID;
                        enterTicketDoubleUpGameData.m_iCode = recvdArgs.m_iCode;
                        enterTicketDoubleUpGameData.m_sDescribe = recvdArgs.m_sDescribe;
                        enterTicketDoubleUpGameData.m_Data = resultData["data"] as IDictionary;
                        
                        if (this.ReceiveEnterTicketDoubleUpEvent != null)
                        {
                            this.ReceiveEnterTicketDoubleUpEvent(this, enterTicketDoubleUpGameData);
                        }
                    }
                    else if (sCmd == "NEXTLEVEL_TICKET_DOUBLE_UP")
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    NEXTLEVEL_TICKET_DOUBLE_UP", Debug.PrintLevel.all);
                        
                        NetworkConnt.ReceiveDataArgs nextLevelTicketDoubleUpGameData = new ReceiveDataArgs();
                        nextLevelTicketDoubleUpGameData.m_uiCID = recvdArgs.m_uiCID;
                        nextLevelTicketDoubleUpGameData.m_iCode = recvdArgs.m_iCode;
                        nextLevelTicketDoubleUpGameData.m_sDescribe = recvdArgs.m_sDescribe;
                        nextLevelTicketDoubleUpGameData.m_Data = resultData["data"] as IDictionary;

                        if (this.ReceiveNextLevelTicketDoubleUpEvent != null)
                        {
                            this.ReceiveNextLevelTicketDoubleUpEvent(this, nextLevelTicketDoubleUpGameData);
                        }
                    }
					else if( sCmd == "TAKE_TICKET_GAME_REWARD" )
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    TAKE_TICKET_GAME_REWARD", Debug.PrintLevel.all);
						
						NetworkConnt.ReceiveDataArgs doubleUpTicketGameRewardData = new ReceiveDataArgs();
                        doubleUpTicketGameRewardData.m_uiCID = recvdArgs.m_uiCID;
                        doubleUpTicketGameRewardData.m_iCode = recvdArgs.m_iCode;
                        doubleUpTicketGameRewardData.m_sDescribe = recvdArgs.m_sDescribe;
                        doubleUpTicketGameRewardData.m_Data = resultData["data"] as IDictionary;

                        if (this.ReceiveDoubleUpTicketGameRewardEvent != null)
                        {
                            this.ReceiveDoubleUpTicketGameRewardEvent(this, doubleUpTicketGameRewardData);
                        }
                    }
					#endregion
					#region For TYPE_TICKET_JACK_BEAN
					else if ( sCmd == "ENTER_TICKET_JACK_BEAN" )
					{
						// The jack bean events are invoked directly with recvdData, with no null
						// check.
						ReceiveEnterTicketJackBeanEvent(this, recvdData);
					}
					else if ( sCmd == "START_TICKET_JACK_BEAN" )
					{
						ReceiveStartTicketJackBeanEvent(this, recvdData);
					}
					else if ( sCmd == "NEXTLEVEL_TICKET_JACK_BEAN" )
					{
						ReceiveNextLevelTicketJackBeanEvent(this, recvdData);
					}
					#endregion
					#region For ChatSystem
					else if( sCmd == "PULL_MSG" )
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    PULL_MSG", Debug.PrintLevel.all);
                        receiveChatSystemPullMsg( recvdData );
                    }
                    else if( sCmd == "PUSH_MSG" )
                    {
                        Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    PUSH_MSG", Debug.PrintLevel.all);
                        receiveChatSystemPushMsg( recvdData );
                    }
                    #endregion
					#region For MailSystemEvent
					else if (sCmd == "PULL_MAIL") // 收件夾查詢
					{
						Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    PULL_MAIL", Debug.PrintLevel.all);
						if(ReceivePullMailEvent != null)
						{
							ReceivePullMailEvent(this, recvdData);
						}
					}
					else if (sCmd == "DELETE_MESSAGE")
					{
						// DELETE_MESSAGE is only logged; nothing is raised.
						Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    DELETE_MESSAGE", Debug.PrintLevel.all);
					}
					else if (sCmd == "STATUS_MESSAGE") // 讀取訊息
					{
						Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    STATUS_MESSAGE", Debug.PrintLevel.all);
						ReceiveStatusMessageEvt(this, recvdData) ;
					}
					else if (sCmd == "ASK_MESSAGE") // 請求好友幣
					{
						Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    ASK_MESSAGE", Debug.PrintLevel.all);
						ReceiveAskMessageEvt(this, recvdData) ;
					}
					else if (sCmd == "ADD_BLACK_FRIEND") // 加入封鎖名單
					{
						Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    ADD_BLACK_FRIEND", Debug.PrintLevel.all);
						if(ReceiveAddBlackFriendEvt != null)
						{
							ReceiveAddBlackFriendEvt(this, recvdData) ;
						}
					}
					else if (sCmd == "DEL_BLACK_FRIEND") // 將封鎖名單中好友解除封鎖
					{
						Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    DEL_BLACK_FRIEND", Debug.PrintLevel.all);
						if(ReceiveDelBlackFriendEvt != null)
						{
							ReceiveDelBlackFriendEvt(this, recvdData) ;
						}
					}
					else if (sCmd == "GET_BLACK_FRIEND") // 查詢封鎖名單
					{
						Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    GET_BLACK_FRIEND", Debug.PrintLevel.all);
						if(ReceiveGetBlackFriendEvt != null)
						{
							ReceiveGetBlackFriendEvt(this, recvdData) ;
						}
					}
					#endregion
					#region CustomeNetwork
					else if (sCmd == "SOCIAL_NETWORK_GIVE_DECO") // 送出裝飾物
					{
						Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    SOCIAL_NETWORK_GIVE_DECO", Debug.PrintLevel.all);
						if(ReceiveSocialNetworkGiveDeco != null)
						{
							ReceiveSocialNetworkGiveDeco(this, recvdData) ;
						}
					}
					else if (sCmd == "SOCIAL_NETWORK_GET_DECO_SETTING") // 得到裝飾物
					{
						Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    SOCIAL_NETWORK_GET_DECO_SETTING", Debug.PrintLevel.all);
						if(ReceiveSocialNetworkGetDecoSetting != null)
						{
							ReceiveSocialNetworkGetDecoSetting(this, recvdData) ;
						}
					}
					else if (sCmd == "SOCIAL_NETWORK_GET_REC_DECO_HISTORY") // 得到收到的裝飾物
					{
						Debug.Log("[NetworkConnt] [ServerAgent_OnDataReceived]    SOCIAL_NETWORK_GET_REC_DECO_HISTORY", Debug.PrintLevel.all);
						if(ReceiveSocialNetworkGetRecDecoHistory != null)
						{
							ReceiveSocialNetworkGetRecDecoHistory(this, recvdData) ;
						}
					}
					#endregion
                    #region Jackpot
					else if( sCmd == "NOTIFY_PLAYER_RANK" ) // 找到玩家排名
					{
						if(ReceiveNotifyPlayerRankEvent != null)
						{
							ReceiveNotifyPlayerRankEvent(this, recvdData) ;
						}
					}
					#endregion
					#region Message to all game
					else if ( sCmd == "ANNOUNCE" ) // 聊天系統 廣播   
					{
						if(ReceiveAnnounceEvent != null)
						{
							ReceiveAnnounceEvent(this, recvdData) ;
						}
					}
					#endregion
					else if ( sCmd == "GET_JP_STATUS" )  
					{
						if(ReceiveJackpotStatus != null)
						{
							ReceiveJackpotStatus(this, recvdData);
						}
					}
					else if ( sCmd == "GET_JP_AWARD" )
					{
						Debug.Log("[NetworkConnt GET_JP_AWARD received]", Debug.PrintLevel.all);
						if(ReceiveJackpotAward != null)
						{
							ReceiveJackpotAward(this, recvdData);
						}
					}
					else if ( sCmd == "GET_JP_WINNER" )
					{
						Debug.Log("[NetworkConnt GET_JP_WINNER received]", Debug.PrintLevel.all);
						if(ReceiveJackpotWinner != null)
						{
							ReceiveJackpotWinner(this, recvdData);
						}
					}
					else if ( sCmd == "GET_JP_CURRENT_WINNER" )
					{
						Debug.Log("[NetworkConnt GET_JP_CURRENT_WINNER received]", Debug.PrintLevel.all);
						if(ReceiveJackpotCurrentWinner != null)
						{
							ReceiveJackpotCurrentWinner(this, recvdData);
						}
					}
					else if ( sCmd == "ENTER_FUNKY_MONKEY" )
					{
						Debug.Log("received ENTER_FUNKY_MONKEY", Debug.PrintLevel.all);

						if (ReceiveEnterMonkeyClimbing != null)
						{
							ReceiveEnterMonkeyClimbing(this, recvdData);
						}
					}
					else if ( sCmd == "FUNKY_MONKEY_BET" )
					{
						Debug.Log("received FUNKY_MONKEY_BET", Debug.PrintLevel.all);
						
						if (ReceiveMonkeyClimbingBet != null)
						{
							ReceiveMonkeyClimbingBet(this, recvdData);
						}
					}
					else if ( sCmd == "GET_FUNKY_MONKEY_STATE" )
					{
						Debug.Log("received GET_FUNKY_MONKEY_STATE", Debug.PrintLevel.all);
						
						if (ReceiveGetMonkeyClimbingState != null)
						{
							ReceiveGetMonkeyClimbingState(this, recvdData);
						}
					}
                    else if (IsRouletteData(sCmd))
                    {
                        if (recvdArgs.m_iCode == ERR_CODE.SUCCESS)
                        {
                            // The command name is passed along so RouletteReceiveData can tell the
                            // roulette commands apart.
                            RouletteReceiveData(sCmd, recvdData);
                        }
                        else
                        {
                            bIsErr = true;
                        }
                    }
					else if( sCmd == "GET_CONTEST_RANK_TIP" )
					{
						Debug.Log("received GET_CONTEST_RANK_TIP", Debug.PrintLevel.all);
						
						if (ReceiveGetContestRankTipEvent != null)
						{
							ReceiveGetContestRankTipEvent(this, recvdData);
						}
					}
					else if( sCmd == "GET_CONTEST_RANK" )
					{
						Debug.Log("received GET_CONTEST_RANK", Debug.PrintLevel.all);
						
						if (ReceiveGetContestRankEvent != null)
						{
							ReceiveGetContestRankEvent(this, recvdData);
						}
					}
					else if( sCmd == "GET_LOADING_PAGE_CONTEST_RANK" )
					{
						// send message to lobby menu. we add detect game page don't have contest rank UI cause game page don't destroy.
						Debug.Log("received GET_LOADING_PAGE_CONTEST_RANK", Debug.PrintLevel.all);

						// Raised only when a subscriber exists, as with the other contest
						// branches.
						if (ReceiveLobbyGetLoadingPageContestRankEvent != null)
						{
							ReceiveLobbyGetLoadingPageContestRankEvent(this, recvdData);
						}
					}
					else if( sCmd == "GET_CONTEST_PRIZE_LIST" )
					{
						Debug.Log("received GET_CONTEST_PRIZE_LIST", Debug.PrintLevel.all);
						
						if (ReceiveGetContestPrizeListEvent != null)
						{
							ReceiveGetContestPrizeListEvent(this, recvdData);
						}
					}
					else if( sCmd == "GET_CONTEST_RESULT" )
					{
						Debug.Log("received GET_CONTEST_RESULT", Debug.PrintLevel.all);
						
						if (ReceiveGetContestResultEvent != null)
						{
							ReceiveGetContestResultEvent(this, recvdData);
						}
					}
                    #region DURATION_LOG
                    else if (sCmd == "CMD_DURATION")
                    {
                        Debug.Log("[NetworkConnt CMD_DURATION received]", Debug.PrintLevel.all);

                        if (ReceiveCmdDurationLog != null)
                            ReceiveCmdDurationLog(this, recvdData);
                    }
                    #endregion
					
					else
                    {
                        // A command no branch matches is only logged; it does not set bIsErr or
                        // disconnect.
                        Debug.LogError("Unknow cmd: " + sCmd);
                    }
					
					// Checked once per entry, after its branch; SetDisconnect gets the cmdType as
					// int, the text from removeFromLastCmd and the entry serialized back to JSON.
					// The call sits inside the loop, so later entries of the same array are still
					// dispatched afterward.
					if (bIsErr)
                    {
						SetDisconnect(ErrorType.GameSeverReturnErr, (int)cmdType, "Format Error", sLastCmd, Json.Serialize(data), true);
                    }
				}

			}
			else
			{
				// A reply that parsed to something other than an array is logged and otherwise
				// ignored.
				Debug.LogError ("ERROR: Received not List");
			}
		}	
		catch (Exception e)
		{
			// The exception is logged with its stack trace and not rethrown, so the caller never
			// sees it.
			Debug.LogError(e.Message);
			Debug.LogError(e.StackTrace);
		}
		
		// Cleared after both the normal path and the catch, but not after the early return on a
		// too-short reply, which never set it.
		m_bIsHandlingDataReceived = false;
	}
}
