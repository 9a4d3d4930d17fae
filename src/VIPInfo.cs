/*
 * Maps a VIP type number to its status tier, star count, icon address and caption, and holds the
 * current type's rates and VP thresholds. Each lookup checks the number against its own table's
 * bounds and falls back to Default, 0 or an empty string, so the initial m_iVIPTypeNo of -1 gets
 * the fallbacks. The three tables are parallel and indexed by the same number. GetVIPTypeCaption
 * combines the status and star lookups.
 */
using UnityEngine;

public class VIPInfo
{
    public const int con_iRubyStar1Status = 3;
    /// <summary>
    /// 3 + 2 = 5: Ruby occupies indexes 3 to 5 with 1 to 3 stars, so this is the index of
    /// three-star Ruby.
    /// </summary>
    public const int con_iRubyStar3Status = con_iRubyStar1Status + 2;

    public const int con_iDiamondStar1Status = 6;
    /// <summary>
    /// 6 + 2 = 8: Diamond occupies indexes 6 to 8, so this is three-star Diamond, the last table
    /// entry.
    /// </summary>
    public const int con_iDiamondStar3Status = con_iDiamondStar1Status + 2;

    //目前處於的VIP Type
    public int m_iVIPTypeNo = -1;

    //購幣加倍率
    public float m_fBuyCoinRate = 0;
    //VP得點倍率
    public float m_fVPRate = 0;
    //分享後獲得的GP
    public float m_fSharePostRate = 0;

    //這個VIP Type需要的VP數
    public int m_iThisTypeVpNum = 0;
    //下個VIP Type需要的VP數
    public int m_iNextTypeVpNum = 0;
    //VIP類型
    public VIPStatusType vVIPStatusType { get { return GetVIPStatusType(m_iVIPTypeNo); } }
    /// <summary>
    /// Gives 0 for Bronze, Silver, Gold and any number outside the table.
    /// </summary>
    public int iStarNum { get { return GetStarNum(m_iVIPTypeNo); } }

    public VIPStatusType GetVIPStatusType(int iVIPTypeNo)
    {
        // Bounds are checked against this table's own length, so the tables could differ in size
        // without throwing.
        if (0 <= iVIPTypeNo && 
            iVIPTypeNo < rd_VIPStatusTypeOfNo.Length)
        {
            return rd_VIPStatusTypeOfNo[iVIPTypeNo];
        }

        return VIPStatusType.Default;
    }

    //目前星數
    public int GetStarNum(int iVIPTypeNo)
    {
        if (0 <= iVIPTypeNo && 
            iVIPTypeNo < rd_iVIPStarsOfNo.Length)
        {
            return rd_iVIPStarsOfNo[iVIPTypeNo];
        }

        return 0;
    }

    public string GetVIPIconWebsite(int iVIPTypeNo)
    {
        // Index 0 also holds an empty string, so Bronze cannot be told apart from an out-of-range
        // number here.
        if (0 <= iVIPTypeNo &&
            iVIPTypeNo < rd_sVIPIconWebSite.Length)
        {
            return rd_sVIPIconWebSite[iVIPTypeNo];
        }

        return string.Empty;
    }

    public string GetVIPTypeCaption(int iType)
    {
        string strVIPTypeCaption = string.Empty;
        // For example, type 4 maps to Ruby with 2 stars, giving the Ruby text followed by "★★"; an
        // unknown type gives plain "VIP" with no stars.
        switch (GetVIPStatusType(iType))
        {
            case VIPStatusType.Bronze:
                strVIPTypeCaption = MultLang.GetText(Txt.VIPUp_Bronze);
                break;
            case VIPStatusType.Silver:
                strVIPTypeCaption = MultLang.GetText(Txt.VIPUp_Silver);
                break;
            case VIPStatusType.Gold:
                strVIPTypeCaption = MultLang.GetText(Txt.VIPUp_Gold);
                break;
            case VIPStatusType.Ruby:
                strVIPTypeCaption = MultLang.GetText(Txt.VIPUp_Ruby);
                break;
            case VIPStatusType.Diamond:
                strVIPTypeCaption = MultLang.GetText(Txt.VIPUp_Diamond);
                break;
            default:
                strVIPTypeCaption = "VIP";
                break;
        }

        //星星1~3顆
        int iStarNum = GetStarNum(iType);
        string strStar = string.Empty;
        // Appends one star per count, at most three with the current table.
        for (int i = 0; i < iStarNum; ++i)
        {
            strStar += "★";
        }

        return strVIPTypeCaption + strStar;
    }

    #region 靜態數值

    //每一個VIPType對應到的VIPStatus，照順序排，設定檔提供VIPType編成這樣的順序
    private readonly VIPStatusType[] rd_VIPStatusTypeOfNo = new VIPStatusType[]
    {
        VIPStatusType.Bronze,
        VIPStatusType.Silver,
        VIPStatusType.Gold,
        VIPStatusType.Ruby,
        VIPStatusType.Ruby,
        VIPStatusType.Ruby,
        VIPStatusType.Diamond,
        VIPStatusType.Diamond,
        VIPStatusType.Diamond
    };

    //每一個VIPType對應到的星數，照順序排，設定檔提供VIPType編成這樣的順序
    private readonly int[] rd_iVIPStarsOfNo = new int[]
    {
        0,
        0,
        0,
        1,
        2,
        3,
        1,
        2,
        3
    };
    //WebSite Icon圖片
    private readonly string[] rd_sVIPIconWebSite = new string[]
    {
        string.Empty,
        "http://assets.example/vip/icon_vip_crown2.png",
        "http://assets.example/vip/icon_vip_crown3.png",
        "http://assets.example/vip/icon_vip_crown4.png",
        "http://assets.example/vip/icon_vip_crown5.png",
        "http://assets.example/vip/icon_vip_crown6.png",
        "http://assets.example/vip/icon_vip_crown7.png",
        "http://assets.example/vip/icon_vip_crown8.png",
        "http://assets.example/vip/icon_vip_crown9.png",
    };
    #endregion
}
