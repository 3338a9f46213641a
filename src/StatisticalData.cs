/*
 * One unit's battle statistics (its summons' numbers count for it): damage taken and dealt, kills, healing, whether
 * it survived, the last skill that hit it, its side and card; kept by BattleStatisticalManager by unit uid.
 */
public class StatisticalData
{
    public int Uid;
    public int CardId;
    public UnitSideType Side;
    public bool IsSurvival = true;
    public float OutputDamage;
    public float CureValue;
    public int KillCount;
    public int HitCount;            // how many hits of more than 0 damage it took
    public SkillConfig LastAttackedSkill;

    private float m_ReceiveDamage;

    public float ReceiveDamage
    {
        get { return m_ReceiveDamage; }
        set
        {
            if (value > m_ReceiveDamage)
            {
                HitCount++;
            }
            m_ReceiveDamage = value;
        }
    }
}
