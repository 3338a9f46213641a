/// <summary>
/// Plain data for one slot: a type among the TYPE_ constants, a model name and the id of the card
/// standing there.
/// </summary>
public class SlotInfo
{
    public const int TYPE_NONE = 0;
    public const int TYPE_FIGHTER = 1;
    public const int TYPE_ASSASSIN = 2;
    public const int TYPE_SUPPORTER = 3;

	public int type;                  // 还未用到
	public string modelName;          // 模型名称，还未用到
	public int cardId;                // 所在的槽位站着的卡牌ID  ( 由 1~9 组成序列 ,没有人站的位置后台神给传一个卡牌1过来)
}
