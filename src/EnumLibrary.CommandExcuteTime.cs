// When a command of an operation row runs (OperationDataConfigItem.ExcuteTime). The client fixes 6 (interval);
// it also tests 1 (permanent property) and 2 (at birth) as plain numbers, and 8 is BaseCommand.CmdExecutionTime's
// EXECUTION_ON_SPECIAL_STATE. The other numbers are chosen here for the data tables.
namespace EnumLibrary
{
    public enum CommandExcuteTime
    {
        EXCUTE_TIME_BUFF_FINISHED = 3,      // buff结束时
        EXCUTE_HURT = 4,                    // 受到伤害时
        EXCUTE_CONDITION_TRIGGER_CHECK = 5, // 条件触发检测
        EXCUTE_TIME_GAP = 6,                // buff间隔
        EXCUTE_CONDITION_REAL_TRIGGER = 7,  // 条件满足后执行
    }
}
