/// <summary>
/// Serves status tip text for battle portraits from a singleton built once. On the first
/// GetInstance call the constructor groups every AvatarTipsDictionary row by RoleId and then by
/// State into RoleAvatarTips entries, each collecting its text ids, so GameData must be loaded
/// before that call. GetAvatarTips picks the character's entry, falling back to its type id, asks
/// that entry for a text id for the state and resolves it in TextLibDictionary.
/// </summary>
public class BattleUIModel
{
    /// <summary>
    /// 头像上的状态提示<角色Id（或类型Id），该角色所有状态提示>
    /// </summary>
    private LuaDictionary roleAvatarTipsDict;

    /// <summary>
    /// 构造函数
    /// </summary>
    private BattleUIModel()
    {
        // The dictionary must exist before LoadAvatarTips fills it.
        this.roleAvatarTipsDict = new LuaDictionary();
        this.LoadAvatarTips();
    }

    // static 静态实例
    private static BattleUIModel _instance = null;
    public static BattleUIModel GetInstance()
    {
        if (_instance == null)
            _instance = new BattleUIModel();
        return _instance;
    }

    /// <summary>
    /// 获取提示文字
    /// </summary>
    /// <param name="roleId">角色Id</param>
    /// <param name="typeId">角色类型Id</param>
    /// <param name="state">状态编号：如暴击（后期可扩展到其他状态）</param>
    /// <returns>返回字符创字符串</returns>
    public string GetAvatarTips(int roleId, int typeId, int state)
    {
        RoleAvatarTips roleTips = null;
        if (this.roleAvatarTipsDict.ContainsKey(roleId))
        {
            roleTips = this.roleAvatarTipsDict[roleId] as RoleAvatarTips;
        }
        else
        {
            // Role ids and type ids share one key space; when roleId has no entry, the typeId
            // entry is used, and it must exist.
            roleTips = this.roleAvatarTipsDict[typeId] as RoleAvatarTips;
        }

        int textId = roleTips.GetTextId(state);
        TextLibItem textLibItem = GameData.Instance.TextLibDictionary[textId] as TextLibItem;
        return textLibItem.Text;
    }

    /// <summary>
    /// 加载头像提示信息
    /// </summary>
    private void LoadAvatarTips()
    {
        //遍历配置表的每一条记录
        foreach (AvatarTipsItem avatarTipsItem in GameData.Instance.AvatarTipsDictionary.Values)
        {
            RoleAvatarTips roleTips = null;
            int id = avatarTipsItem.RoleId; //角色配置表的Id
            if (this.roleAvatarTipsDict.ContainsKey(id))
            {
                roleTips = this.roleAvatarTipsDict[id] as RoleAvatarTips;
            }
            else
            {
                roleTips = new RoleAvatarTips(id);
                this.roleAvatarTipsDict.Add(id, roleTips);
            }

            RoleAvatarTips.StateTips stateTips = null;
            int stateId = avatarTipsItem.State; //状态Id
            if (roleTips.StateTipsDict.ContainsKey(stateId))
            {
                stateTips = roleTips.StateTipsDict[stateId] as RoleAvatarTips.StateTips;
            }
            else
            {
                // IsRand is taken from the first row seen for this role and state; later rows only
                // add text ids.
                stateTips = new RoleAvatarTips.StateTips(stateId, avatarTipsItem.IsRand);
                roleTips.StateTipsDict.Add(stateId, stateTips);
            }
            
            //加上该状态的提示文字
            stateTips.TextIdList.Add(avatarTipsItem.TextId);
        }
    }
}
