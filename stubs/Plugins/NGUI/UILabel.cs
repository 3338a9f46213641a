// Stand-in for NGUI's UILabel: a widget showing text. Headless: the text is kept for readers (the
// stand-in screen), and its printed size is worked out plainly from the text and the font size.
using UnityEngine;

public class UILabel : UIWidget
{
    private string mText = "";
    private int mFontSize = 16;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    // Each character is as wide as the font size is high; colour markup like [ff0000] and [-] takes
    // no room; a line is one font size high.
    public Vector2 printedSize
    {
        get
        {
            string[] lines = StripMarkup(mText).Split('\n');
            int longest = 0;
            foreach (string line in lines)
            {
                if (line.Length > longest)
                {
                    longest = line.Length;
                }
            }
            return new Vector2(longest * mFontSize, lines.Length * mFontSize);
        }
    }

    // Removes [rrggbb], [rrggbbaa], [-] and the [b] [i] [u] [s] style tags.
    public static string StripMarkup(string text)
    {
        if (string.IsNullOrEmpty(text) || text.IndexOf('[') < 0)
        {
            return text ?? "";
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '[')
            {
                int end = text.IndexOf(']', i);
                if (end > i && IsTag(text.Substring(i + 1, end - i - 1)))
                {
                    i = end;
                    continue;
                }
            }
            sb.Append(text[i]);
        }
        return sb.ToString();
    }

    static bool IsTag(string s)
    {
        if (s == "-" || s == "b" || s == "i" || s == "u" || s == "s" || s == "/b" || s == "/i" || s == "/u" || s == "/s")
        {
            return true;
        }
        if (s.Length != 6 && s.Length != 8)
        {
            return false;
        }
        foreach (char c in s)
        {
            if (!System.Uri.IsHexDigit(c))
            {
                return false;
            }
        }
        return true;
    }
}
