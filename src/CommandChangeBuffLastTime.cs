/*
 * Declares only a constructor, so every behaviour comes from BaseCommand.
 */
using UnityEngine;
using EnumLibrary;

public class CommandChangeBuffLastTime : BaseCommand
{
    /// <summary>
    /// 初始化构造函数
    /// </summary>
    public CommandChangeBuffLastTime() : base()
    {
    }
}
