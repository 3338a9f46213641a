/*
 * ExcuteTime codes compared with the int column OperationDataConfigItem.ExcuteTime, hence a class of int
 * constants rather than an enum. ONSTART is the permanent-property code 1 that RoleCardInfo also tests.
 */
namespace EnumLibrary
{
    public static class CommandActiveTime
    {
        public const int COMMANDACTIVETIME_ONSTART = 1;
    }
}
