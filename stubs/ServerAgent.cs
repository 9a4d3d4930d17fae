// Stand-in for the game-server client SDK (dalverex.ark) and the game server behind it, which are not
// rebuilt here. Each command it is sent is answered at once, as the server would: a one-entry reply
// array with the command's cid and cmd, result code 0, an empty descr, and the command's other
// fields as data. Receive hands in any other reply text as if the server had sent it.
using System.Collections.Generic;

namespace dalverex.ark
{
	public class GameSettings
	{
		public string m_sGameCode = string.Empty;
	}

	public class ServerAgent
	{
		public delegate void DataReceivedEventHandler(int iCount, string strData, string sReqCmd);
		public delegate void SendFailedEventHandler(string sCmd);
		public delegate void JSONParseFailedEventHandler(string strData);
		public delegate void NetworkFailedEventHandler(string sDescribe);
		public delegate void LoginSucceededEventHandler();
		public delegate void LoginFailedEventHandler(int iCode, string sDescribe);

		public event DataReceivedEventHandler OnDataReceived;
		public event SendFailedEventHandler OnSendFailed;
		public event JSONParseFailedEventHandler OnJSONParseFailed;
		public event NetworkFailedEventHandler OnNetworkFailed;
		public event LoginSucceededEventHandler OnLoginSucceeded;
		public event LoginFailedEventHandler OnLoginFailed;

		GameSettings m_cSettings;
		int m_iReceivedCount;

		public GameSettings GetGameSetting()
		{
			return m_cSettings;
		}

		public void SetGameSetting(GameSettings cSettings)
		{
			m_cSettings = cSettings;
		}

		public void SendCommand(string sCmd)
		{
			if (m_cSettings == null || string.IsNullOrEmpty(m_cSettings.m_sGameCode))
			{
				OnSendFailed(sCmd);
				return;
			}
			Dictionary<string, object> cmd = MiniJSON.Json.Deserialize(sCmd) as Dictionary<string, object>;
			if (cmd == null)
			{
				OnJSONParseFailed(sCmd);
				return;
			}
			Dictionary<string, object> entry = new Dictionary<string, object>();
			Dictionary<string, object> result = new Dictionary<string, object>();
			entry["cid"] = cmd.ContainsKey("cid") ? cmd["cid"] : 0L;
			entry["cmd"] = cmd.ContainsKey("cmd") ? cmd["cmd"] : string.Empty;
			entry["result"] = result;
			cmd.Remove("cid");
			cmd.Remove("cmd");
			result["code"] = 0;
			result["descr"] = string.Empty;
			result["data"] = cmd;
			Reply(MiniJSON.Json.Serialize(new object[] { entry }), sCmd);
		}

		public void Receive(string strData)
		{
			Reply(strData, string.Empty);
		}

		void Reply(string strData, string sReqCmd)
		{
			OnDataReceived(++m_iReceivedCount, strData, sReqCmd);
		}
	}
}
