using System.Collections.Generic;

//条件类型为5时，iParams = {怪物ID}
//条件类型为6时，iParams = {卡牌ID}
//条件类型为7时，iParams = {技能ID, 技能释放次数}
//条件类型为8时，iParams = {怪物ID}
public class StagePassCondition
{
	public const int CONDITION_DEFAULT = 0;
	public const int CONDITION_TIME = 1;  //击杀时间
	public const int CONDITION_TYPE = 2;  //属性类型
	public const int CONDITION_STAR = 3;
	public const int CONDITION_QUALITY = 4;
	public const int CONDITION_NIAN = 5;
	public const int CONDITION_CARD_ID = 6;
	public const int CONDITION_SKILL_COUNT = 7;
	public const int CONDITION_KILL_LAST = 8;
	public const int CONDITION_HIT_COUNT = 9;  //友方卡牌不能被攻击的次数
	public const int CONDITION_DEAD_COUNT = 10;  //死亡的卡牌个数

	//条件的类型
	public int cond = CONDITION_DEFAULT;
	//判断条件的参数集
	public List<int> iParams = new List<int>();
	//模式完成后的奖励
	public List<int> oParams = new List<int>();

}
