// DataTool: turns the readable table sources (Assets/DataSource/*.tsv) into the data bundle that GameDataLoader
// reads (Assets/StreamingAssets/res/config/gamedata.assetbundle): one "@text <table> base64" block per table, in the
// engine stand-in's text bundle form, each holding the table in the layout PacketDataUtils reads with a
// BinaryReader (little-endian): Int32 row count, then each row's columns in order; a string is its 7-bit encoded
// UTF-8 length then the bytes, a list an Int32 count then its rows.
//
// Usage, from the repository root:
//     dotnet run --project tools/DataTool [-- <source folder> <bundle file>]
//
// Source format: one UTF-8 file per table, <table>.tsv, named after the table's ProtocolDictionary key.
//   - Lines that are blank or start with '#' are comments.
//   - The first other line is the header: one "Name:type" per column, tab-separated, in the order of the row
//     class's GetOrder().
//   - Every other line is a row: one cell per column, tab-separated; missing trailing cells are empty.
//   - Types: int Int32 short Int16 ushort byte Byte (written as 2 bytes) bool Boolean (0/1/true/false) float Double
//     long Int64 string List<T>. An empty number is 0. String cells take the escapes \t \n \\.
//   - A List<T> cell is a count: that many rows are taken, in order, from <table>.<Column>.tsv (same format; a
//     list inside it comes from <table>.<Column>.<Column>.tsv). Every row there must be taken. PacketDataUtils
//     reads nested rows without bool and byte, so those types are refused in nested files.
// The same sources always give the same file (tables in name order, base64 in lines of 76 characters).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

public static class DataTool
{
    private sealed class Row
    {
        public int Line;
        public string[] Cells;
    }

    private sealed class Table
    {
        public string[] Names;
        public string[] Types;
        public List<Row> Rows = new List<Row>();
        public int Next;
    }

    private static readonly string[] KnownTypes = { "int", "Int32", "short", "Int16", "ushort", "byte", "Byte", "bool",
        "Boolean", "float", "Double", "long", "Int64", "string" };

    public static int Main(string[] args)
    {
        string source = args.Length > 0 ? args[0] : "Assets/DataSource";
        string bundle = args.Length > 1 ? args[1] : "Assets/StreamingAssets/res/config/gamedata.assetbundle";
        try
        {
            Dictionary<string, Table> tables = new Dictionary<string, Table>();
            List<string> names = new List<string>();
            foreach (string path in Directory.GetFiles(source, "*.tsv"))
            {
                string name = Path.GetFileNameWithoutExtension(path);
                tables[name] = Read(path);
                if (name.IndexOf('.') < 0)
                {
                    names.Add(name);
                }
            }
            names.Sort(StringComparer.Ordinal);
            StringBuilder text = new StringBuilder("# Game data tables, made by tools/DataTool from Assets/DataSource: do not edit.\n");
            foreach (string name in names)
            {
                MemoryStream bytes = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(bytes, new UTF8Encoding(false));
                writer.Write(tables[name].Rows.Count);
                foreach (Row row in tables[name].Rows)
                {
                    WriteRow(writer, tables, name, row, false);
                }
                writer.Flush();
                string base64 = Convert.ToBase64String(bytes.ToArray());
                text.Append("@text ").Append(name).Append(" base64\n");
                for (int i = 0; i < base64.Length; i += 76)
                {
                    text.Append(base64, i, Math.Min(76, base64.Length - i)).Append('\n');
                }
            }
            foreach (KeyValuePair<string, Table> table in tables)
            {
                if (table.Value.Next < table.Value.Rows.Count && table.Key.IndexOf('.') >= 0)
                {
                    throw new Exception(table.Key + ".tsv line " + table.Value.Rows[table.Value.Next].Line + ": row not taken by any List cell");
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(bundle)));
            File.WriteAllText(bundle, text.ToString(), new UTF8Encoding(false));
            Console.WriteLine("DataTool: " + names.Count + " tables -> " + bundle);
            return 0;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("DataTool: " + e.Message);
            return 1;
        }
    }

    private static Table Read(string path)
    {
        Table table = null;
        string file = Path.GetFileName(path);
        string[] lines = File.ReadAllText(path, Encoding.UTF8).Replace("\r\n", "\n").Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i].Trim().Length == 0 || lines[i].StartsWith("#"))
            {
                continue;
            }
            string[] cells = lines[i].Split('\t');
            if (table == null)
            {
                table = new Table();
                table.Names = new string[cells.Length];
                table.Types = new string[cells.Length];
                for (int c = 0; c < cells.Length; c++)
                {
                    int colon = cells[c].IndexOf(':');
                    string type = colon > 0 ? cells[c].Substring(colon + 1).Trim() : "";
                    if (Array.IndexOf(KnownTypes, type) < 0 && !(type.StartsWith("List<") && type.EndsWith(">")))
                    {
                        throw new Exception(file + " line " + (i + 1) + ": header cell '" + cells[c] + "' is not Name:type");
                    }
                    table.Names[c] = cells[c].Substring(0, colon).Trim();
                    table.Types[c] = type;
                }
                continue;
            }
            if (cells.Length > table.Names.Length)
            {
                throw new Exception(file + " line " + (i + 1) + ": " + cells.Length + " cells, the header has " + table.Names.Length);
            }
            Row row = new Row();
            row.Line = i + 1;
            row.Cells = cells;
            table.Rows.Add(row);
        }
        if (table == null)
        {
            throw new Exception(file + ": no header");
        }
        return table;
    }

    private static void WriteRow(BinaryWriter w, Dictionary<string, Table> tables, string name, Row row, bool nested)
    {
        Table table = tables[name];
        for (int i = 0; i < table.Types.Length; i++)
        {
            string type = table.Types[i];
            string cell = i < row.Cells.Length ? row.Cells[i] : "";
            string num = cell.Trim().Length == 0 ? "0" : cell.Trim();
            string where = name + ".tsv line " + row.Line + ", " + table.Names[i];
            if (nested && (type == "bool" || type == "byte" || type == "Byte"))
            {
                throw new Exception(where + ": a nested row cannot have a " + type + " column (use Boolean or short)");
            }
            try
            {
                switch (type)
                {
                    case "int": case "Int32": w.Write(int.Parse(num, CultureInfo.InvariantCulture)); break;
                    case "short": case "Int16": case "byte": case "Byte": w.Write(short.Parse(num, CultureInfo.InvariantCulture)); break;
                    case "ushort": w.Write(ushort.Parse(num, CultureInfo.InvariantCulture)); break;
                    case "bool": case "Boolean": w.Write(ParseBool(num)); break;
                    case "float": w.Write(float.Parse(num, NumberStyles.Float, CultureInfo.InvariantCulture)); break;
                    case "Double": w.Write(double.Parse(num, NumberStyles.Float, CultureInfo.InvariantCulture)); break;
                    case "long": case "Int64": w.Write(long.Parse(num, CultureInfo.InvariantCulture)); break;
                    case "string": w.Write(Unescape(cell)); break;
                    default:
                        string subName = name + "." + table.Names[i];
                        Table sub;
                        if (!tables.TryGetValue(subName, out sub))
                        {
                            throw new Exception(where + ": no file " + subName + ".tsv for the list");
                        }
                        int count = int.Parse(num, CultureInfo.InvariantCulture);
                        if (count < 0 || sub.Next + count > sub.Rows.Count)
                        {
                            throw new Exception(where + ": " + count + " rows wanted, " + subName + ".tsv has " + (sub.Rows.Count - sub.Next) + " left");
                        }
                        w.Write(count);
                        for (int j = 0; j < count; j++)
                        {
                            WriteRow(w, tables, subName, sub.Rows[sub.Next++], true);
                        }
                        break;
                }
            }
            catch (FormatException)
            {
                throw new Exception(where + ": '" + cell + "' is not a " + type);
            }
            catch (OverflowException)
            {
                throw new Exception(where + ": '" + cell + "' is out of range for " + type);
            }
        }
    }

    private static bool ParseBool(string text)
    {
        if (text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }
        if (text == "0" || text.Equals("false", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }
        throw new FormatException();
    }

    private static string Unescape(string cell)
    {
        StringBuilder s = new StringBuilder();
        for (int i = 0; i < cell.Length; i++)
        {
            char next = i + 1 < cell.Length ? cell[i + 1] : '\0';
            if (cell[i] == '\\' && (next == 't' || next == 'n' || next == '\\'))
            {
                s.Append(next == 't' ? '\t' : next == 'n' ? '\n' : '\\');
                i++;
            }
            else
            {
                s.Append(cell[i]);
            }
        }
        return s.ToString();
    }
}
