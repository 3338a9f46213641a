/*
 * Builds commands from the operations table. One operation id (OPId) names one or more rows; each row names a
 * command id (ExcuteCMDId), and the command table gives the class that runs it (ExcuteClass), made by reflection
 * over the game assembly. Each command gets its own copy of its row, because the command rewrites its parameters.
 */
using System;
using System.Collections.Generic;
using EnumLibrary;
using UnityEngine;

public class CommandLibrary
{
    private static CommandLibrary m_Instance;

    private Dictionary<int, List<OperationDataConfigItem>> m_Operations;    // OPId -> rows in table order
    private Dictionary<string, Type> m_Types = new Dictionary<string, Type>();
    private HashSet<int> m_Building = new HashSet<int>();                   // OPIds being built (guards loops)

    public static CommandLibrary GetIntance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CommandLibrary();
        }
        return m_Instance;
    }

    /// <summary>
    /// Indexes GameData.OperationDictionary by OPId, in key order. Rows sharing an OPId survive only when the loader
    /// keys that table by row number rather than by OPId.
    /// </summary>
    public void Load()
    {
        m_Operations = new Dictionary<int, List<OperationDataConfigItem>>();
        List<int> keys = new List<int>(GameData.Instance.OperationDictionary.Keys);
        keys.Sort();
        foreach (int key in keys)
        {
            OperationDataConfigItem row = GameData.Instance.OperationDictionary[key];
            List<OperationDataConfigItem> rows;
            if (!m_Operations.TryGetValue(row.OPId, out rows))
            {
                rows = new List<OperationDataConfigItem>();
                m_Operations.Add(row.OPId, rows);
            }
            rows.Add(row);
        }
    }

    /// <summary>
    /// New commands for every row of the operation, in order; an unknown or zero id gives an empty list.
    /// </summary>
    public List<BaseCommand> GetCommand(int opId)
    {
        List<BaseCommand> commands = new List<BaseCommand>();
        List<OperationDataConfigItem> rows = GetOperationDataById(opId);
        if (rows == null)
        {
            return commands;
        }
        if (!m_Building.Add(opId))
        {
            Debug.LogError("CommandLibrary: operation " + opId + " triggers itself");
            return commands;
        }
        try
        {
            foreach (OperationDataConfigItem row in rows)
            {
                BaseCommand command = CreateCommand(row.ExcuteCMDId);
                if (command == null)
                {
                    continue;
                }
                command.OPid = row.OPId;
                command.Cid = row.ExcuteCMDId;
                command.OPerationData = row.Clone();
                commands.Add(command);
            }
        }
        finally
        {
            m_Building.Remove(opId);
        }
        return commands;
    }

    public List<BaseCommand> GetCommandByExcuteTime(List<BaseCommand> commands, CommandExcuteTime time)
    {
        List<BaseCommand> result = new List<BaseCommand>();
        if (commands == null)
        {
            return result;
        }
        foreach (BaseCommand command in commands)
        {
            if (command.OPerationData != null && command.OPerationData.ExcuteTime == (int)time)
            {
                result.Add(command);
            }
        }
        return result;
    }

    public List<BaseCommand> GetCommandByExcuteTime(int opId, CommandExcuteTime time)
    {
        return GetCommandByExcuteTime(GetCommand(opId), time);
    }

    /// <summary>
    /// The first of the commands that changes the given property, or null.
    /// </summary>
    public BaseCommand GetPropertyAddCommandByOpId(List<BaseCommand> commands, UnitPropType type)
    {
        if (commands == null)
        {
            return null;
        }
        foreach (BaseCommand command in commands)
        {
            if (command.CalPropType == type)
            {
                return command;
            }
        }
        return null;
    }

    /// <summary>
    /// The rows of the operation (shared, read only), or null for an unknown or zero id.
    /// </summary>
    public List<OperationDataConfigItem> GetOperationDataById(int opId)
    {
        if (m_Operations == null)
        {
            Load();
        }
        List<OperationDataConfigItem> rows;
        if (opId == 0 || !m_Operations.TryGetValue(opId, out rows))
        {
            return null;
        }
        return rows;
    }

    private BaseCommand CreateCommand(int cmdId)
    {
        CommandDataConfigItem item;
        if (!GameData.Instance.CommandDictionary.TryGetValue(cmdId, out item) || string.IsNullOrEmpty(item.ExcuteClass))
        {
            Debug.LogError("CommandLibrary: no command " + cmdId);
            return null;
        }
        Type type;
        if (!m_Types.TryGetValue(item.ExcuteClass, out type))
        {
            type = typeof(BaseCommand).Assembly.GetType(item.ExcuteClass.Trim());
            if (type != null && (type.IsAbstract || !typeof(BaseCommand).IsAssignableFrom(type)))
            {
                type = null;
            }
            m_Types.Add(item.ExcuteClass, type);
        }
        if (type == null)
        {
            Debug.LogError("CommandLibrary: command " + cmdId + " names no command class '" + item.ExcuteClass + "'");
            return null;
        }
        return (BaseCommand)Activator.CreateInstance(type);
    }
}
