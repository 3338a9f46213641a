namespace BattleDataStructLib
{
    /// <summary>
    /// One property change of a battle unit, handed from a command to BattleBuffManager.UpdatePlayerProperty
    /// and applied by BattleInfoManager.
    /// </summary>
    public class PropertyUpdateInfo
    {
        public int PlayerId;
        public int TriggerId;
        public UnitPropType PropertyType;
        public float Value;
        public int buffId;
    }
}
