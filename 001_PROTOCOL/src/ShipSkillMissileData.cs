/// <summary>
/// @brief 스킬로 인해 변경되는 미사일 정보 
/// </summary>
public class ShipSkillMissileData
{
    public int m_AccuracyRateBonus = 0;  /// 명중률 보너스 인지 <- 와 명중이랑 사실 다르다는거 알겠는데 이미 정해진 명칭이라서 어쩔 수 없는부분 이라 체크함
    public int m_PowerRate = 0;
    public int m_CriticalRate = 0;
    public int m_CriticalPowerRate = 0;

    /// <summary>
    /// Counts the four server-sent fields above; the per-shot fields reset by InitVolatileData are
    /// not included.
    /// </summary>
    public const byte DATA_ATTRIBUTE_COUNT = 4;

    public ShipSkillMissileData()
    {
        Clear();
    }

    public void Clear()
    {
        m_AccuracyRateBonus = 0;
        m_PowerRate = 0;
        m_CriticalRate = 0;
        m_CriticalPowerRate = 0;

        InitVolatileData();
    }

    /// <summary>
    /// Resets only the per-shot fields. Attack calls this before every missile, so these values
    /// never carry over to the next shot or target.
    /// </summary>
    public void InitVolatileData()
    {
        /// 턴마다 다시 계산되는 데이터
        m_IsPrecisionFire = false;
        m_HitDamageToTarget = 0;
        m_AdditionalPowerRate = 0;
    }

    /// Damage 단계에서 주입하는 데이터
    public bool m_IsPrecisionFire = false;
    public int m_HitDamageToTarget = 0;

    public int m_AdditionalPowerRate = 0;
}
