/*
 * When a command of an operation row runs (OperationDataConfigItem.ExcuteTime, as the data tables give it). The
 * commands also test 1 (permanent property) and 2 (at birth) as plain numbers; 8 is BaseCommand.CmdExecutionTime's
 * EXECUTION_ON_SPECIAL_STATE.
 */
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
