/// <summary>
/// Plain holders for a rules screen (module, title, text, reward count and reward list), plus
/// per-rank diamond and token amounts.
/// </summary>
public class LookrulesModel
{
    public string moduleName;
    public string rulesTitle;
    public string rulesContent;
    public string rewardCount;
    public System.Collections.ArrayList reward = new System.Collections.ArrayList();
}

public class LookrulesReward
{
    public int rank;
    public int diamond;
    public int token;
}
