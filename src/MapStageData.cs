/// <summary>
/// Holds one stage's configuration together with its per-mode data, and parses reward strings.
/// MapStageDataItem keys its ModeList by mode 1 (normal), 2 (time) and 3 (special). Each value is a
/// MapStageModeDataItem carrying pass state, challenge and reset counters, costs and reward lists.
/// Stars are counted from those entries, and reset prices are read from ResetCostDiamond.
/// MapStageAward.ParseAward turns a reward string into typed award records, and MapStageModel
/// exposes chapter and stage id constants through a lazily created shared instance.
/// </summary>
public class MapStageDataItem
{
	public const int MODE_NORMAL = 1;
	public const int MODE_TIME = 2;
	public const int MODE_SPECIAL = 3;

	public int StageId;
	public int ChapterId;
	public string StageName;
	public string BossCode;
	public string StageDesc;
	public string StageDescTime;
	public string StageDescSpec;
	public int BelongMainId;
	public bool IsBoss;
	public bool IsPass;
	public int PassedCount;
	public int PreStageId;
	public int PreBossId;
	public bool IsMain;
	public bool IsRepeat;
	public int ModelCount;
	public int TogDialogueId;
	public string BgRes;
	public float SizePercent;
	public int PosX;
	public int PosY;
	public string Atlas;
	public string ImgId;
	public int ImgX;
	public int ImgY;
	public string StageParams;
	public System.Collections.ArrayList BranchStageIdList = new System.Collections.ArrayList();
	public LuaDictionary ModeList = new LuaDictionary();
	public System.Collections.ArrayList ResetCostDiamond = new System.Collections.ArrayList();

	/// <summary>
	/// Returns null when the mode has no entry, or when its value is not a MapStageModeDataItem, so
	/// callers must check the result before using it.
	/// </summary>
	public MapStageModeDataItem GetMode(int mode) {
		return ModeList.ContainsKey(mode) ?
			(ModeList[mode] as MapStageModeDataItem) :
		null;
	}

	/// <summary>
	/// Gives one star per mode whose entry exists and has PassMode set; modes without an entry add
	/// nothing, so the result ranges from 0 to 3.
	/// </summary>
	public int GetStars() {
		int ret = 0;
		for (int mode = MODE_NORMAL; mode <= MODE_SPECIAL; mode++) {
			MapStageModeDataItem item = GetMode(mode);
			if (item != null) {
				if (item.PassMode == true) {
					ret ++;
				}
			}
		}
		return ret;
	}

	/// <summary>
	/// curCount is the number of resets already done and is used directly as the index; any count
	/// past the end reuses the last price. With prices [10, 20, 50], curCount 1 gives 20 and
	/// curCount 5 gives 50.
	/// </summary>
	public int GetResetCostDiamond(int curCount) {
		//如果超过次数,返回最后一个
		int max = ResetCostDiamond.Count - 1;
		if (curCount > max) {
			return int.Parse(ResetCostDiamond[max].ToString());
		}
		return int.Parse(ResetCostDiamond[curCount].ToString());
	}
}

public class MapStageModeDataItem {
	public int MonstersId;
	public bool PassMode;
	public StagePassCondition Condition;
	public int MaxChallengeCount;
	public int CurChallengeCount;
	public int MaxResetCount;
	public int CurResetCount;
	public int CostPower;
	public int MoneyReward;
	public int TeamExpReward;
	public int HeroExpReward;
	public System.Collections.ArrayList PossibleAwardList;
	public System.Collections.ArrayList FirstAwardList;
	public int RecommendFightValue;

	public MapStageModeDataItem() {
		PassMode = false;
		Condition = new StagePassCondition();
		PossibleAwardList = new System.Collections.ArrayList();
		FirstAwardList = new System.Collections.ArrayList();
	}
}

public class MapStageAward
{
	public int AwardTy;
	public int Number;
	public int Id;
	public object ExtParam;

	public MapStageAward(int _awardTy, int _number, int _id, object _par = null) {
		AwardTy = _awardTy;
		Number = _number;
		Id = _id;
		ExtParam = _par;
	}

	/// <summary>
	/// Segments are separated by ';' and fields by ','. "money", "rmb", "teamexp" and "power" take
	/// one amount and map to AwardTy 0 to 3 with Id 0. "item" takes an id and then an amount and
	/// maps to AwardTy 4, so "item,2001,3" yields Id 2001 and Number 3.
	/// </summary>
	public static System.Collections.Generic.List<MapStageAward> ParseAward(string str_award) {
		System.Collections.Generic.List<MapStageAward> award_list = new System.Collections.Generic.List<MapStageAward>();
		string[] rewards = str_award.Split(';');
		for (int j = 0, max = rewards.Length; j < max; ++j) {
			MapStageAward item = null;
			string[] param = rewards[j].Split(',');
			string award_type = param[0];
			if (award_type == "money") {
				string sn = param[1];
				int n = int.Parse(sn);
				item = new MapStageAward(0, n, 0);
			} else if (award_type == "rmb") {
				string sn = param[1];
				int n = int.Parse(sn);
				item = new MapStageAward(1, n, 0);
			} else if (award_type == "teamexp") {
				string sn = param[1];
				int n = int.Parse(sn);
				item = new MapStageAward(2, n, 0);
			} else if (award_type == "power") {
				string sn = param[1];
				int n = int.Parse(sn);
				item = new MapStageAward(3, n, 0);
			} else if (award_type == "item") {
				string sid = param[1];
				string sn = param[2];
				int id = int.Parse(sid);
				int n = int.Parse(sn);
				item = new MapStageAward(4, n, id);
			} else {
				UnityEngine.Debug.LogWarning("hava invalid param in \"showReward\"");
				continue;
			}
			award_list.Add(item);
		}
		return award_list;
	}
}

public class MapStageModel
{
	//常量定义
	public const int FIRST_CHAPTER_ID = 1;
	public const int FIRST_MAIN_STAGE_ID = 1001;
	public const int INVALID_ID = 0;


	public MapStageModel()
	{
	}

	// Singletom {{--
	private static MapStageModel mInstance = null;
	public static MapStageModel GetInstance() {
	      if (mInstance == null) {
	         mInstance = new MapStageModel();
	      }
	      return mInstance;
	}
}
