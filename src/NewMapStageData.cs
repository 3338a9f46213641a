/*
 * Builds the world map hierarchy from GameData tables and tracks the player's stage progress to
 * answer unlock and completion questions. Setup fills lookup tables for maps, chapters and stages,
 * plus index lists from map to chapter ids, chapter to stage ids and chapter to boss stage ids.
 * Progress lives in two linked stores: PassStageDictionary holds a PassStageData per stage, and
 * PassData maps chapter to mode to the list of stage ids passed at that mode.
 * addPassStageDictionary writes both stores after a fight, reading FightStageId, FightMode and
 * FightChpterId, which must be set first. The open, pass and star queries then compare list
 * lengths against the chapter's stage or boss lists.
 */
using System;
using System.Collections;


/// <summary>
/// Progress of one stage. MaxCount is the highest mode passed, and the stage counts as passed at
/// every mode up to it. ModeCount holds pass counts for modes 1 to 3 at indexes 0 to 2.
/// </summary>
public class PassStageData
{
	public int mapId;
	public int chapterId;
	public int stageId;
	public Byte MaxCount;
	public Byte[] ModeCount = new Byte[3];
	
}
public  class StageType
{
	public const int USUALLY_STAGE_TYPE = 0;

	public const int BOSS_STAGE_TYPE = 1;

	public const int END_STAGE_TYPE = 2;
}

/// <summary>
/// These values match the mode keys used in the progress stores, where 1 is the normal chain and
/// higher modes follow boss stages.
/// </summary>
public class StageMode
{
	public const int USUALLY_MODE = 1;

	public const int TIME_MODE = 2;

	public const int SPECIAL_MODE = 3;
}

public class MonsterData
{
	public int id;	//怪物Id
	
	public int pos;	//怪物出场位置

	public int lv;	//怪物的等级

	public int star;	//怪物星级
	
	public int quality;	//怪物品质
}

public class NewMapStageModel
{
	public int curMapId;		//当前地图id

	public int curChpterId;	//当前关卡章节id

	public int curPassStageId;	//当前通关关卡id

	public int curStageId;	//下一战斗关卡

	public int BeginStageId;	//初始战斗关卡id

	public int FightChpterId;	//当前战斗章节id

	public int FightStageId;	//当前战斗关卡id

	public int FightMode;		//当前战斗模式

	public int EndPassDialogueId;	//通关剧情

	/// <summary>
	/// Stays -1 until getMaxChapterCount computes and caches it.
	/// </summary>
	public int MaxChapterCount;			//章节总数

	public LuaDictionary mapToChapter;	//地图-》章节

	public LuaDictionary chapterToStage;	//章节-》关卡

	public LuaDictionary ChpterOfBossStage;	//章节-》bossid集合

	public LuaDictionary mapDictionary;	//地图

	public LuaDictionary ChpterDictionary;	//章节

	public LuaDictionary StageDictionary;	//关卡

	public LuaDictionary PassStageDictionary;	//已通过关卡(以关卡为key)

	/// <summary>
	/// Inner dictionary keys are modes. Each value is an ArrayList of stage ids whose MaxCount
	/// reached that mode, filled by GetPassDataOfChapter.
	/// </summary>
	public LuaDictionary PassData;	//通关数据(以章节为key)

	public ArrayList PassMap;			//已通过地图

	public LuaDictionary ChpterGiftOfMode;	//章节通关翻牌奖励(key:章节Id,value:模式集合)



	// Singletom {{--
	private static NewMapStageModel mInstance = null;
	/// <summary>
	/// The first call also runs InitMapStageData, so the tables are built from GameData once per
	/// instance.
	/// </summary>
	public static NewMapStageModel GetInstance()
	{
	      if (mInstance == null) {
	         mInstance = new NewMapStageModel();
	         
	         mInstance.InitMapStageData();
	      }
	      return mInstance;
	}


	 /**   
     * @Title: InitMapStageData   
     * @Description: 初始化   
     * @return void  
    */
	public void InitMapStageData(){
		// The values -1 and 0 are the unset markers that SetCurMapId and SetCurChapterId test for.
		curMapId = -1;
		
		curChpterId = 0;
		
		curPassStageId = 0;
		
		curStageId = 0;

		BeginStageId = 0;

		FightChpterId = 0;

		FightStageId = 0;

		FightMode = 0;

		MaxChapterCount = -1;

		mapToChapter = new LuaDictionary();

		chapterToStage = new LuaDictionary();

		mapDictionary = new LuaDictionary();

		ChpterDictionary = new LuaDictionary();

		StageDictionary = new LuaDictionary();

		PassStageDictionary = new LuaDictionary();

		PassData = new LuaDictionary();

		PassMap = new ArrayList();

		ChpterGiftOfMode = new LuaDictionary();
		ChpterOfBossStage = new LuaDictionary();


		//添加地图
		foreach (MapOwnItem item in GameData.Instance.MapOwnItemDictionary.Values)
		{
			MapData data = new MapData();

			data.initMapData(item);

			mapDictionary.Add(data.mapID,data);
		}

		//遍历初始化章节
		foreach (ChapterItem item in GameData.Instance.ChapterDictionary.Values)
		{
			ChpterData data = new ChpterData();

			// InitChpterData returns the id of the map the chapter belongs to, and that id becomes
			// the mapToChapter key.
			int belongMap = data.InitChpterData(item);

			ChpterDictionary.Add(data.ChapterId,data);

			Debuger.Log("this is chpterId and pre ChpterId in c>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>"+data.ChapterId + ":" + data.preId);

			//添加map-》章节

			if (!mapToChapter.ContainsKey(belongMap)) {
				
				// Chapter ids are appended in the enumeration order of GameData.ChapterDictionary.
				ArrayList list = new ArrayList();

				list.Add(data.ChapterId);

				mapToChapter.Add(belongMap,list);
			}
			else{

				(mapToChapter[belongMap] as ArrayList).Add(data.ChapterId);
			}


		}



		// Stage lists keep the enumeration order of GameData.StageDictionary, and SetCurStageId
		// indexes into that order.
		foreach (StageItem item in GameData.Instance.StageDictionary.Values)
		{
			stageData data = new stageData();

			//初始化关卡数据
			int chapter = data.InitStageData(item);

			// 添加关卡数据
			StageDictionary.Add(data.stageID,data);

			//尝试添加章节对应得关卡
			if (!chapterToStage.ContainsKey(chapter)) {
				
				ArrayList list = new ArrayList();

				list.Add(data.stageID);

				chapterToStage.Add(chapter,list);

				// Every chapter that has stages gets a boss list, possibly empty, so
				// ChpterOfBossStage[chapter] exists whenever chapterToStage[chapter] does. Only
				// stages whose item.Mode is set join it.
				ArrayList list1 = new ArrayList();

				if (item.Mode) {
					list1.Add(data.stageID);
				}

				ChpterOfBossStage.Add(chapter,list1);

			}
			else{
				//其他战斗关卡
				(chapterToStage[chapter] as ArrayList).Add(data.stageID);

				if (item.Mode) {
					(ChpterOfBossStage[chapter] as ArrayList).Add(data.stageID);
				}
			}
		}


	}
	/**   
	 * @Title: isFirstStage   
	 * @Description: 判断是否是第一关(Id,模式)   
	 * @param stageId
	 * @param mode
	 * @return bool  
	*/
	public bool isFirstStage(int stageId,int mode)
	{
		Debuger.Log(".................................................................isFirstStage "+stageId + ":" + mode);

		// Id 0 is treated as no stage and is never a first stage.
		if (stageId == 0) {
			return false;
		}

		int chapter = (StageDictionary[stageId] as stageData).chapterID;

		// FirstModeId is indexed by mode - 1, so mode 1 reads the first entry.
		if ((ChpterDictionary[chapter] as ChpterData).FirstModeId[mode - 1] == stageId) {
			return true;
		}

		return false;
	}
	/**   
	 * @Title: getFirstStage   
	 * @Description: 获得第一关   
	 * @param StageId
	 * @param mode
	 * @return int  
	*/
	public int getFirstStage(int StageId ,int mode)
	{
		
		int chapter = (StageDictionary[StageId] as stageData).chapterID;

		Debuger.Log("..........................................getFirstStage" + StageId + ":" + mode + ":" + (ChpterDictionary[chapter] as ChpterData).FirstModeId[mode - 1]);

		return (ChpterDictionary[chapter] as ChpterData).FirstModeId[mode - 1];

	}

	/**   
	 * @Title: InitData   
	 * @Description: 初始化，删除数据   
	 * @return void  
	*/
	public void InitData()
	{
		// Resets the cursors and player progress but keeps the map, chapter and stage tables built
		// by InitMapStageData. EndPassDialogueId is cleared only here.
		curMapId = -1;
		
		curChpterId = 0;
		
		curPassStageId = 0;
		
		curStageId = 0;
		
		BeginStageId = 0;
		
		FightChpterId = 0;
		
		FightStageId = 0;
		
		FightMode = 0;

		MaxChapterCount = -1;

		EndPassDialogueId = 0;

		PassStageDictionary.Clear();

		PassData.Clear();

		PassMap.Clear();

		ChpterGiftOfMode.Clear();
	}
	/**   
	 * @Title: getMapIdByChapter   
	 * @Description: 根据章节id得到地图id   
	 * @param ChapterID
	 * @return int  
	*/
	public int getMapIdByChapter(int ChapterID)
	{

		if (ChpterDictionary.ContainsKey(ChapterID)) {
			return (ChpterDictionary[ChapterID]as ChpterData).belongTo;
		}
		return -1;
	}
	/**   
	 * @Title: getMaxChapterCount   
	 * @Description: 获得章节总数   
	 * @return int  
	*/
	public int getMaxChapterCount()
	{
		// The result is the largest number of chapters held by any one map, not a sum: maps with 3
		// and 5 chapters give 5. It stays cached until a reset sets MaxChapterCount back to -1.
		if (MaxChapterCount == -1) {

			int chapterCount = 0;

			foreach(int item in mapToChapter.Keys)
			{
				if ((mapToChapter[item] as ArrayList).Count > chapterCount)
				{
					chapterCount = (mapToChapter[item] as ArrayList).Count;
				}
			}

			MaxChapterCount = chapterCount;

			return chapterCount;
		}

		return MaxChapterCount;


	}

	/**   
	 * @Title: IsPassChapter   
	 * @Description: 判断章节是否通过   
	 * @param Id
	 * @return bool  
	*/
	public bool IsPassChapter(int Id)
	{

		// A chapter counts as passed once any of its stages is recorded in PassData, even if not
		// all of them are.
		if (PassData.ContainsKey(Id)) {
			return true;
		}

		return false;
	}

	/**
	 * 判断某个关卡某模式是否通关
	 * */
	public bool isPassStage(int stageId,int mode)
	{
		if (PassStageDictionary.ContainsKey(stageId)) {

			if ((PassStageDictionary[stageId] as PassStageData).MaxCount >= mode) {
				return true;
			}
			else{

				return false;
			}
		}
		else{

			return false;
		}
	}
	/**判断某个地图是否通过**/
	public bool isPassMap(int map)
	{

		// A map is passed only when every one of its chapters has pass data and its mode-1 list
		// holds as many ids as the chapter has stages.
		ArrayList list = mapToChapter[map] as ArrayList;

		foreach(int item in list)
		{
		
			if (!PassData.ContainsKey(item)) {
				return false;
			}

			LuaDictionary list1 = PassData[item] as LuaDictionary;

			if ((list1[1] as ArrayList).Count != (chapterToStage[item] as ArrayList).Count) {
				return false;
			}
		}
		return true;

	}
	public LuaDictionary GetPassDataOfChapter(PassStageData value)
	{
		// Adds the stage id to the list of every mode from 1 to MaxCount, skipping ids already
		// present. For example, MaxCount 2 for stage 1003 in chapter 1 puts 1003 into
		// PassData[1][1] and PassData[1][2]. The map joins PassMap on the first stage passed in
		// it, and IsOpenMap then treats that map as open.
		int chapter = value.chapterId;

		int map = (ChpterDictionary[chapter] as ChpterData).belongTo;
		//记录已通关地图
		if (!PassMap.Contains(map)) {
			PassMap.Add(map);
		}

		if (PassData.ContainsKey(chapter)) {
			for(int i = 1;i <= value.MaxCount;i++)
			{
				LuaDictionary data = PassData[chapter] as LuaDictionary;

				if (data.ContainsKey(i)) {
					ArrayList list = data[i] as ArrayList;

					if (!list.Contains(value.stageId)) {
						list.Add(value.stageId);

						Debuger.Log("this is pass data of stage0 >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + chapter + " : " + i + " : " + value.stageId);
					}
				}
				else{
					ArrayList list1 = new ArrayList();

					list1.Add(value.stageId);

					Debuger.Log("this is pass data of stage1 >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + chapter + " : " + i + " : " + value.stageId);

					data.Add(i,list1);
				}
			}
		}
		else
		{
			// The new chapter entry is added before the loop, so the loop fills the same
			// dictionary that the branch above would.
			LuaDictionary data = new LuaDictionary();

			PassData.Add(chapter,data);
			for(int i = 1;i <= value.MaxCount;i++)
			{
				LuaDictionary data1 = PassData[chapter] as LuaDictionary;

				if (data1.ContainsKey(i)) {
					ArrayList list = data1[i] as ArrayList;
					
					if (!list.Contains(value.stageId)) {

						list.Add(value.stageId);

						Debuger.Log("this is pass data of stage >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + chapter + " : " + i + " : " + value.stageId);
					}
				}
				else{
					ArrayList list1 = new ArrayList();
					
					list1.Add(value.stageId);

					data.Add(i,list1);
					
					PassData[chapter] = data;

					Debuger.Log("this is pass data of stage >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + chapter + " : " + i + " : " + value.stageId);
				}
				
			}
		}

		return PassData;
	}

	/**   
	 * @Title: IsOpenMap   
	 * @Description: 地图是否开启   
	 * @param mapId
	 * @return bool  
	*/
	public bool IsOpenMap(int mapId)
	{
		// A map is open if it has no predecessor (BeforeMapId -1), if any stage in it was passed,
		// or if the preceding map is fully passed according to isPassMap.
		MapData mapData = mapDictionary[mapId]as MapData;

		//如果是第一张，开启
		if(mapData.BeforeMapId == -1){
			return true;
		}

		//如果已通关过,开启
		if(PassMap.Contains(mapId))
		{
			return true;
		}
		int beforeMapId = mapData.BeforeMapId;

		return isPassMap(beforeMapId);
	}
	/**   
	 * @Title: IsOpenChpter   
	 * @Description: 判断章节是否开启   
	 * @param chpterId
	 * @return bool  
	*/
	public bool IsOpenChpter(int chpterId)
	{
		ChpterData chpterData = ChpterDictionary[chpterId] as ChpterData;

		// A preId of 0 marks a chapter without a predecessor.
		if (chpterData.preId == 0) {  
			return true;
		}
		//这个如果已通关过，开启
		if (PassData.ContainsKey(chpterId )) {
			return true;
		}

		int preId = chpterData.preId;

		//前置章节通关过，开启
		if (PassData.ContainsKey(preId)) {
			// The predecessor must have every stage passed at mode 1; partial progress keeps this
			// chapter closed.
			LuaDictionary data = PassData[preId] as LuaDictionary;

			if ((data[1] as ArrayList).Count != (chapterToStage[preId] as ArrayList).Count) {
				return false;
			}
			return true;
		}

		return false;
	}
	/**   
	 * @Title: IsOpenStage   
	 * @Description: 判断关卡是否开启   
	 * @param StageId
	 * @param mode 模式
	 * @return bool  
	*/
	public bool IsOpenStage(int StageId ,int mode)
	{
		//第一关
		if (isFirstStage(StageId,mode)) {
			return true;
		}

		//已经通关过此模式，开启
		if (PassStageDictionary.ContainsKey(StageId))
		{
			// The stage is open if this mode is already passed. Otherwise, as in the branch below,
			// it opens only when its predecessor for this mode has a MaxCount of at least mode.
			if ((PassStageDictionary[StageId] as PassStageData).MaxCount >= mode) {
				return true;
			}
			else{
				//未通过，判断前置关卡是否通过
				int preId = GetPreStageId(StageId,mode);

				if (PassStageDictionary.ContainsKey(preId)) {
					
					if ((PassStageDictionary[preId] as PassStageData).MaxCount >= mode) {
						return true;
					}
					else{
						return false;
					}
				}
				else{
				
					return false;
				}
			}
		}
		else{
			int preId = GetPreStageId(StageId,mode);

			if (PassStageDictionary.ContainsKey(preId)) {
				
				if ((PassStageDictionary[preId] as PassStageData).MaxCount >= mode) {
					return true;
				}
				else{
					return false;
				}
			}
			else{
				
				return false;
			}
		}
	}
	/**   
	 * @Title: GetPreStageId   
	 * @Description: 得到前置关卡Id   
	 * @param stageId
	 * @param mode
	 * @return int  
	*/
	public int GetPreStageId(int stageId,int mode)
	{
		// Mode 1 uses the normal chain through preStageId. Higher modes use PreBossId only on
		// stages flagged as boss stages; for other stages the result is 0.
		int preId = 0;

		stageData data = StageDictionary[stageId] as stageData;

		if (mode == 1) {
			preId = data.preStageId;
		}
		else if(data.Mode){
			preId = data.PreBossId;
		}
	

		return preId;
	}
	/**   
	 * @Title: getPassModeCount   
	 * @Description: 当前章节通关模式   
	 * @param ChapterId
	 * @return int  
	*/
	public int getPassModeCount(int ChapterId)
	{
		LuaDictionary chapterData = PassData[ChapterId] as LuaDictionary;

		if (PassData.ContainsKey(ChapterId)) {
			
			// This is the number of mode keys recorded. Because GetPassDataOfChapter fills keys 1
			// to MaxCount, it equals the highest mode with any pass.
			int mode = chapterData.Count;

			int count = 0;

			if (mode == 1) {
				count = (chapterToStage[ChapterId] as ArrayList).Count;
			}
			else if(mode == 2){

				count = (ChpterOfBossStage[ChapterId] as ArrayList).Count;
			
			}
			else{
				count = 0;
			}

			// Moves to the next mode when the highest list is complete and the chapter has more
			// modes. With 10 stages, only mode 1 recorded holding 10 ids and ModeCount 3, the
			// result is 2. For mode 3 or above the target count is 0.
			if ((chapterData[mode]as ArrayList).Count == count 
			    &&  mode < (ChpterDictionary[ChapterId] as ChpterData).ModeCount )
			{
				return mode+1;
			}

			return mode;
		}
		else{
			// A chapter with no passes reports mode 1 if it is open, else 0.
			if (IsOpenChpter(ChapterId)) {
				return 1;
			}
		}

		return 0;
	}
	/**   
	 * @Title: GetPassAndTotalCount   
	 * @Description: 通过数与总数   
	 * @param chapterId
	 * @param Mode
	 * @return ArrayList  
	*/
	public ArrayList GetPassAndTotalCount(int chapterId,int Mode)
	{
		// Returns [passed, total] for the chapter and mode. Mode 1 totals all stages, while other
		// modes total boss stages only.
		ArrayList list = new ArrayList();

		list.Add(0);

		list.Add(0);

		LuaDictionary map = PassData[chapterId] as LuaDictionary;

		if (PassData.ContainsKey(chapterId) && map.ContainsKey(Mode)) {
			list[0] = (map[Mode] as ArrayList).Count;
		}

		if (Mode == 1) {
			list[1] = (chapterToStage[chapterId] as ArrayList).Count;
		}
		else{
			list[1] = (ChpterOfBossStage[chapterId] as ArrayList).Count;
		}

		return list;
	}

	/**   
	 * @Title: addPassStageDictionary   
	 * @Description: 记录当前战斗关卡的通关数据   
	 * @return LuaDictionary  
	*/
	public LuaDictionary addPassStageDictionary()
	{

		//存在该关卡数据
		if (PassStageDictionary.ContainsKey(FightStageId)) {
			
			// An existing stage record is updated in place. The whole method reads FightStageId,
			// FightMode and FightChpterId, so they must describe the fight just won. FightMode
			// must be 1 to 3 because it indexes ModeCount.
			PassStageData item = PassStageDictionary[FightStageId] as PassStageData;

			// Only a mode higher than before raises MaxCount and sends MAPSTAGE_UNLOCK_MODE with
			// the stage id and the next mode, so passing mode 2 announces mode 3. Replaying a
			// lower mode sends nothing.
			if(item.MaxCount < FightMode){
				item.MaxCount = System.Convert.ToByte(FightMode);

				//发送解锁模式通知
				
				object[] parameters = new object[2];
				
				parameters[0] = FightStageId;
				
				parameters[1] = FightMode + 1;
				
				UIManager.GetInstance().SendNotification("MAPSTAGE_UNLOCK_MODE",parameters);
			}

			//记录模式次数
			item.ModeCount[FightMode - 1] = System.Convert.ToByte(item.ModeCount[FightMode - 1]+1);
			
			// This runs even when MaxCount is unchanged; ids already present are skipped there.
			GetPassDataOfChapter(item);

			Debuger.Log("this is pass stage Data >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + FightStageId + " : " + FightMode + " : " + item.MaxCount);
		}
		else{

			// On the first pass of this stage, the unlock notification is always sent, and only
			// the fought mode's count starts at 1.
			PassStageData data = new PassStageData();

			data.chapterId = FightChpterId;

			data.mapId = getMapIdByChapter(data.chapterId);
			
			data.MaxCount = System.Convert.ToByte(FightMode);
			
			data.stageId = FightStageId;

			for (int i = 0; i<= 2; i++) {
				if (i == FightMode - 1) {
					data.ModeCount[i] = 1;
				}
			}

			//发送解锁模式通知
			
			object[] parameters = new object[2];
			
			parameters[0] = FightStageId;
			
			parameters[1] = FightMode + 1;
			
			UIManager.GetInstance().SendNotification("MAPSTAGE_UNLOCK_MODE",parameters);
			


			PassStageDictionary.Add(FightStageId,data);

			GetPassDataOfChapter(data);

			Debuger.Log("this is pass stage Data >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + FightStageId + " : " + FightMode + " : " + data.MaxCount);
		}


		return PassStageDictionary;
		
	}
	/**   
	 * @Title: SetCurMapId   
	 * @Description: 下一张要开启的地图   
	 * @return int  
	*/
	public int  SetCurMapId()
	{
		// Advances at most one map per call, and only when the next map exists and IsOpenMap
		// allows it. An unset cursor starts at map 1.
		if (curMapId != -1) {

			int mapId = (mapDictionary[curMapId]as MapData).AfterMapId;

			if (mapId != -1 && IsOpenMap(mapId)) {
				curMapId = mapId;
			}
		}
		else{
			curMapId = 1;
		}
		Debuger.Log(".................................................................this is curmapid" + curMapId);

		return curMapId;
	}
	/**   
	 * @Title: SetCurChapterId   
	 * @Description: 得到下一开启的章节   
	 * @return int  
	*/
	public int SetCurChapterId()
	{
		// Steps the same way as SetCurMapId, using 0 as the unset value and a nextId of 0 as no
		// next chapter.
		if (curChpterId != 0) {

			int chapterId = (ChpterDictionary[curChpterId] as ChpterData).nextId;
			
			if (chapterId != 0 && IsOpenChpter(chapterId)) {
				curChpterId = chapterId;
			}
			
		}
		else{
			curChpterId = 1;
		}

		Debuger.Log(".................................................................this is curChpterId" + curChpterId);

		return curChpterId;
	}
	/**   
	 * @Title: SetCurStageId   
	 * @Description: 得到下一开启关卡   
	 * @param chapterId
	 * @param mode
	 * @return ArrayList  
	*/
	public ArrayList SetCurStageId(int chapterId,int mode)
	{
		
		// Returns [flag, stageId]. Flag 1 means an unpassed stage remains, and stageId is the one
		// at the passed-count index in the stage or boss list. Flag 0 means all are passed, and
		// stageId is the last one. With stages [1001, 1002, 1003] and two passed the result is [1,
		// 1003]; with none recorded it is [1, 1001].
		ArrayList list = new ArrayList();
		
		list.Add(0);
		
		list.Add(0);

		if (PassData.ContainsKey(chapterId)) {

			LuaDictionary data = PassData[chapterId] as LuaDictionary;

			if (data.ContainsKey(mode)) {
				
				int passStageCount = (data[mode] as ArrayList).Count;

				ArrayList stageList = new ArrayList();

				int maxStage = 0;

				if (mode == 1) {
					maxStage = (chapterToStage[chapterId] as ArrayList).Count;
				}
				else{
					maxStage = (ChpterOfBossStage[chapterId] as ArrayList).Count;
				}

				if (passStageCount == maxStage) {
					
					list[0] = 0;

					if (mode == 1) {
						stageList = chapterToStage[chapterId] as ArrayList;
					}
					else{
						stageList = ChpterOfBossStage[chapterId] as ArrayList;
					}
					
					int count = stageList.Count;

					list[1] = stageList[count - 1];
				}
				else{
					
					list[0] = 1;
					
					if (mode == 1) {
						stageList = chapterToStage[chapterId] as ArrayList;
					}
					else{
						stageList = ChpterOfBossStage[chapterId] as ArrayList;
					}
					
					list[1] = stageList[passStageCount];
				}
			}
			else{
				
				list[0] = 1;
				
				ArrayList stageList1 = new ArrayList();
				
				if (mode == 1) {
					stageList1 = chapterToStage[chapterId] as ArrayList;
				}
				else{
					stageList1 = ChpterOfBossStage[chapterId] as ArrayList;
				}
				
				list[1] = stageList1[0];
			}
		}
		else{
			
			list[0] = 1;
			
			ArrayList stageList = new ArrayList();
			
			if (mode == 1) {
				stageList = chapterToStage[chapterId] as ArrayList;
			}
			else{
				stageList = ChpterOfBossStage[chapterId] as ArrayList;
			}
			
			list[1] = stageList[0];
		}

		Debuger.Log("this is set cur stageId.................................." + list[0] + " : " + list[1]);

		return  list;
	}

	public int getCurNextStage(int stageId)
	{
		Debuger.Log("................................................................>>>>>>>>>>>>>>>>>>>>>getCurNextStage"+stageId);

		int StageId = 0;

		// The branch follows the stage's highest passed mode: mode 1 follows nextStageId, and any
		// higher mode follows nextBossID. The stage must already be in PassStageDictionary.
		int mode = (PassStageDictionary[stageId] as PassStageData).MaxCount;

		if (mode == 1) 
		{
			StageId = (StageDictionary[stageId] as stageData).nextStageId;
		}
		else{
			StageId = (StageDictionary[stageId] as stageData).nextBossID;
		}
		return StageId;
	}
	/**   
	 * @Title: reFreshData   
	 * @Description: 刷新数据   
	 * @return void  
	*/
	public void reFreshData()
	{


		SetCurMapId();

		SetCurChapterId();

	}

	/**   
	 * @Title: GetMonster   
	 * @Description: 获得怪物   
	 * @param stageId
	 * @param mode
	 * @return ArrayList  
	*/
	public ArrayList GetMonster(int stageId,int mode)
	{
		ArrayList list = new ArrayList();

		// monsterWave[mode] gives the MapStageDictionary key for this stage and mode.
		int nian = int.Parse((StageDictionary[stageId] as stageData).monsterWave[mode].ToString());

		MapStageItem item = GameData.Instance.MapStageDictionary[nian]as MapStageItem;

		// EnemyList and PositionList are '#'-separated ints paired by index, so PositionList needs
		// at least as many entries as EnemyList. Each enemy id is looked up in CardBornDictionary
		// for card id, level, star and quality.
		ArrayList enemyList = new ArrayList(SwitchUtil.Split2Int(item.EnemyList,'#'));

		ArrayList posList = new ArrayList(SwitchUtil.Split2Int(item.PositionList,'#'));

		CardBornItem cardItem = null;
		for (int i = 0; i < enemyList.Count; i++) {
				

			MonsterData data = new MonsterData();
				
			cardItem = GameData.Instance.CardBornDictionary[enemyList[i]]as CardBornItem;
				
			data.id = cardItem.CardId;
				
			data.pos = int.Parse(posList[i].ToString());
				
			data.lv = cardItem.Level;
				
			data.star = cardItem.StarLevel;

			data.quality = cardItem.Quality;
				
			list.Add(data);
		}

		return list;
	}

	public StagePassCondition GetStagePassCondition() {
		// Both helpers read the stage chosen for the current fight, so FightStageId, and FightMode
		// for the condition, must be set first.
		stageData data = (StageDictionary[FightStageId] as stageData);
		return data.ModeList[FightMode] as StagePassCondition;
	}

	public string GetStageBgRes() {
		stageData data = (StageDictionary[FightStageId] as stageData);
		return data.mapRes;
	}

	/**   
	 * @Title: IsPassStageOfMode   
	 * @Description: 判断关卡是否已通过某模式   
	 * @param stage
	 * @param mode
	 * @return bool  
	*/
	public bool IsPassStageOfMode(int stage ,int mode)
	{
		// Applies the same rule as isPassStage: the stage is passed when the recorded MaxCount
		// reaches the mode.
		if (PassStageDictionary.ContainsKey(stage)) {
			
			if ((PassStageDictionary[stage] as PassStageData).MaxCount >= mode) 
			{
				
				return true;
			}
			else{
				
				return false;
			}
			
		}
		else{
			
			return false;
		}

	}
	/**   
	 * @Title: AddChpterGiftOfMode   
	 * @Description: 某章节某模式已通关的翻牌奖励   
	 * @param chapter
	 * @param mode
	 * @return LuaDictionary  
	*/
	public LuaDictionary AddChpterGiftOfMode(int chapter ,int mode)
	{
		// Modes are appended without a duplicate check.
		if (ChpterGiftOfMode.ContainsKey(chapter)) {
			(ChpterGiftOfMode[chapter] as ArrayList).Add(mode);
		}
		else{
			ArrayList list = new ArrayList();
			list.Add(mode);
			ChpterGiftOfMode.Add(chapter,list);
		}
		
		return ChpterGiftOfMode;
	}
	/**   
	 * @Title: getSartCount   
	 * @Description: 章节三星个数   
	 * @param chapterId
	 * @return int  
	*/
	public int getSartCount(int chapterId)
	{
		int starCount = 0;

		LuaDictionary item = null;

		// Gives one star per mode from 1 to 3 whose pass list is complete, checking mode 1 against
		// all chapter stages and modes 2 and 3 against boss stages. A chapter with 5 stages, 2 of
		// them bosses, full mode 1 and both bosses passed at mode 2 gives 2.
		if (PassData.ContainsKey(chapterId)) {
			for(int mode = 1;mode < 4;mode++){

				item = PassData[chapterId] as LuaDictionary;

				if (item.ContainsKey(mode)) {

					if (mode == 1) {

						if ((item[mode] as ArrayList).Count == (chapterToStage[chapterId] as ArrayList).Count) {
							starCount ++;
						
						}
					}
					else{
						if ((item[mode] as ArrayList).Count == (ChpterOfBossStage[chapterId] as ArrayList).Count) {
							starCount ++;
							
						}
					}
				}
			
			}
		}
		return starCount;
	}
}
