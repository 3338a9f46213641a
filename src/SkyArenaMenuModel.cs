/*
 * Lazy singleton holding sky arena menu state. InitData resets the fields in place, so existing
 * references stay valid. FighterName and FighterHead are filled during SkyArenaMenuMediator's
 * enemy-list handling.
 */
using UnityEngine;

public class SkyArenaMenuModel
{
    public SkyArenaMenuModel() {
    }

    #region Instance
    private static SkyArenaMenuModel mInstance = null;
    public static SkyArenaMenuModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new SkyArenaMenuModel();
        }
        return mInstance;
    }
    #endregion

    //初始化数据
    public int sky_money = 0;
    public int sky_state = 0;
    public int enemyGs = 0;
    public string FighterName = string.Empty;
    public int FighterHead = 0;

    public void InitData()
    {
        sky_money = 0;
        sky_state = 0;
        enemyGs = 0;
        FighterName = string.Empty;
        FighterHead = 0;
    }

    /// <summary>
    /// Has no body, so calling it changes nothing.
    /// </summary>
    public void UpdateDatas() { }

    /// <summary>
    /// sky_money and sky_state are public fields that can also be written directly; the setters add
    /// no checks.
    /// </summary>
    public void setSkyMoney(int money) {
        sky_money = money;
    }

    public int getSkyMoney() {
        return sky_money;
    }

    public void setSkyState(int state) {

        sky_state = state;
    }

    public int getSkyState() {
        return sky_state;
    }

}
