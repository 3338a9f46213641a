/*
 * JSON text to plain objects, read with System.Text.Json's reader: an object becomes a Hashtable, an array an
 * ArrayList, a number a double, true/false a bool, null null, a string a string. jsonDecode returns null for
 * text that is not valid JSON.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.Json;

public static class JsonSupport
{
    /// <summary>
    /// Null or empty text returns null without parsing; a JsonException thrown by the reader on
    /// malformed text is caught and also gives null.
    /// </summary>
    public static object jsonDecode(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        try
        {
            // Trailing commas and comments are accepted, so [1,2,] reads as a two-item list.
            JsonReaderOptions Options = new JsonReaderOptions();
            Options.AllowTrailingCommas = true;
            Options.CommentHandling = JsonCommentHandling.Skip;
            Utf8JsonReader Reader = new Utf8JsonReader(Encoding.UTF8.GetBytes(json), Options);
            // The reader starts before the first token, so one Read places it on the root value.
            if (!Reader.Read())
            {
                return null;
            }
            return ReadValue(ref Reader);
        }
        catch (JsonException)
        {
            return null;
        }
    }

    /// <summary>
    /// On entry the reader sits on the value's first token and on return on its last one, the
    /// closing brace or bracket for containers, so each caller's next Read moves past it.
    /// </summary>
    private static object ReadValue(ref Utf8JsonReader Reader)
    {
        switch (Reader.TokenType)
        {
            case JsonTokenType.StartObject:
                {
                    Hashtable Table = new Hashtable();
                    while (Reader.Read() && Reader.TokenType != JsonTokenType.EndObject)
                    {
                        // Each outer Read lands on a property name and the next Read lands on its
                        // value; a repeated key keeps the last value.
                        string Key = Reader.GetString();
                        Reader.Read();
                        Table[Key] = ReadValue(ref Reader);
                    }
                    return Table;
                }
            case JsonTokenType.StartArray:
                {
                    ArrayList List = new ArrayList();
                    while (Reader.Read() && Reader.TokenType != JsonTokenType.EndArray)
                    {
                        List.Add(ReadValue(ref Reader));
                    }
                    return List;
                }
            case JsonTokenType.String:
                return Reader.GetString();
            case JsonTokenType.Number:
                return Reader.GetDouble();
            case JsonTokenType.True:
                return true;
            case JsonTokenType.False:
                return false;
            default:
                return null;
        }
    }
}
