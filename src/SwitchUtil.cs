/*
 * Splitting of the data tables' text cells: lists separated by one character, "key=value" extension cells
 * (Ext), and model anchor ids to anchor names.
 */
using System;
using System.Collections.Generic;

public static class SwitchUtil
{
    /// <summary>
    /// The non-empty items (trimmed); an empty or null text gives an empty list.
    /// </summary>
    public static List<string> Split2String(string Text, char Separator)
    {
        List<string> Result = new List<string>();
        if (string.IsNullOrEmpty(Text))
        {
            return Result;
        }
        foreach (string Item in Text.Split(Separator))
        {
            string Value = Item.Trim();
            if (Value.Length > 0)
            {
                Result.Add(Value);
            }
        }
        return Result;
    }

    /// <summary>
    /// Every item (trimmed), empty ones included, so positions are kept.
    /// </summary>
    public static List<string> Split2StringWithNull(string Text, char Separator)
    {
        List<string> Result = new List<string>();
        if (Text == null)
        {
            return Result;
        }
        foreach (string Item in Text.Split(Separator))
        {
            Result.Add(Item.Trim());
        }
        return Result;
    }

    /// <summary>
    /// The items that are whole numbers; empty and other items are skipped.
    /// </summary>
    public static List<int> Split2Int(string Text, char Separator)
    {
        List<int> Result = new List<int>();
        foreach (string Item in Split2String(Text, Separator))
        {
            int Value;
            if (int.TryParse(Item, out Value))
            {
                Result.Add(Value);
            }
        }
        return Result;
    }

    /// <summary>
    /// One number per item, an empty or non-numeric item counting as 0, so positions are kept.
    /// </summary>
    public static List<int> Split2IntWithZero(string Text, char Separator)
    {
        List<int> Result = new List<int>();
        foreach (string Item in Split2StringWithNull(Text, Separator))
        {
            int Value;
            Result.Add(int.TryParse(Item, out Value) ? Value : 0);
        }
        return Result;
    }

    /// <summary>
    /// An Ext cell "key=value#key=value" (also ':' inside a pair, ';' or '|' between pairs) to a dictionary;
    /// a later key replaces an earlier one, items without a separator are skipped.
    /// </summary>
    public static Dictionary<string, string> ExtConfigAnalysis(string Text)
    {
        Dictionary<string, string> Result = new Dictionary<string, string>();
        if (string.IsNullOrEmpty(Text))
        {
            return Result;
        }
        foreach (string Pair in Text.Split(new char[] { '#', ';', '|' }, StringSplitOptions.RemoveEmptyEntries))
        {
            int Index = Pair.IndexOfAny(new char[] { '=', ':' });
            if (Index <= 0)
            {
                continue;
            }
            Result[Pair.Substring(0, Index).Trim()] = Pair.Substring(Index + 1).Trim();
        }
        return Result;
    }

    /// <summary>
    /// The anchor name (ModelAnchorName) of a ModelAnchorID value.
    /// </summary>
    public static string AnchorID2String(int Id)
    {
        return ((ModelAnchorID)Id).ToString();
    }
}
