/*
 * A property change sent through BattleBuffManager's UpdatePlayerProperty broadcast: which unit (PlayerId), caused by
 * whom (TriggerId) and which buff, the property and the amount (CUR_HP: a heal when positive, a hurt when negative).
 */
namespace BattleDataStructLib
{
    public class PropertyUpdateInfo
    {
        public int PlayerId;
        public int TriggerId;
        public int buffId;
        public UnitPropType PropertyType;
        public float Value;
    }
}
