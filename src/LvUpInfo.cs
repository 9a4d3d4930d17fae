/// <summary>
/// Carries one level-up result as public fields: two-slot arrays for level, max bet ID and special
/// bonus, plus a VP reward, a money reward, a coupon ID and a LevelUpType, all printable on two
/// lines through ToString.
/// </summary>
public class LvUpInfo
{
    public int m_iVPReward = 0;
    public double m_dLvUpReward = 0;

    public int[] m_iLVAry = new int[2] { 0, 0 };
    public int[] m_iMaxBetIDAry = new int[2] { 0, 0 };
    public double[] m_dSpeicalBonusAry = new double[2] { 0, 0 };

    public string m_strCouponID = string.Empty;

    public LevelUpType m_LevelUpType = LevelUpType.Default;

    public override string ToString()
    {
        // Reads slots 0 and 1 of each array, so assigning any array shorter than two makes this
        // throw.
        return string.Format(
            "[LvUpInfo Lv[{0},{1}], SpeicalBonus[{2},{3}], MaxBet[{4},{5}],\n"+
            "VPReward:{6}, MoneyReward:{7}, CouponID:{8}, Type{9}]",
            m_iLVAry[0],
            m_iLVAry[1],
            m_dSpeicalBonusAry[0],
            m_dSpeicalBonusAry[1],
            m_iMaxBetIDAry[0],
            m_iMaxBetIDAry[1],
            m_iVPReward,
            m_dLvUpReward,
            m_strCouponID,
            m_LevelUpType);
    }
}
