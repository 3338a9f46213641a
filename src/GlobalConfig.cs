/*
 * Game-wide tunables. The battle values come from the `global` table (GlobalItem sid -> value) when it has a row named
 * after the field; otherwise they keep the defaults below.
 */
using UnityEngine;

public static class GlobalConfig
{
    // HP ratio at or below which the active skill fills twice as fast (UnitAttributeComponent).
    public static float RedBloodPercent = 0.3f;
    // Share of max HP lost since the last gain that gives the active skill energy, and the share of CD gained.
    public static float Hp2Cd_HpPercent = 0.1f;
    public static float Hp2Cd_CdPercent = 0.05f;

    // UI units per screen pixel: the 1280x720 design fitted whole into the screen (borders masked by UIMaskAutoAjust).
    public static float GameScaleFactor
    {
        get { return Mathf.Max(1280f / Screen.width, 720f / Screen.height); }
    }

    public static void Load()
    {
        RedBloodPercent = Read("RedBloodPercent", RedBloodPercent);
        Hp2Cd_HpPercent = Read("Hp2Cd_HpPercent", Hp2Cd_HpPercent);
        Hp2Cd_CdPercent = Read("Hp2Cd_CdPercent", Hp2Cd_CdPercent);
    }

    private static float Read(string sid, float defaultValue)
    {
        LuaDictionary table = GameData.Instance.GlobalDictionary;
        GlobalItem item = table.ContainsKey(sid) ? table[sid] as GlobalItem : null;
        float value;
        if (item != null && float.TryParse(item.value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
        {
            return value;
        }
        return defaultValue;
    }
}
