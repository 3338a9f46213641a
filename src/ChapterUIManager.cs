/*
 * Builds a horizontally paged chapter map inside an NGUI scroll panel. Each chapter is a page
 * mapWidth wide, and its main, branch and chest stages are created as children of that page.
 * InitChapterUIManager must run first, since it creates the dictionaries, hooks the drag-finished
 * callback and binds the Lua click functions, and each SetPrefab* call must come before the
 * matching Add* call. Chapters are addressed two ways: by caller-supplied id as the dictionary
 * key, and by dataId, the 1-based order in which they were added, which curChapterIndex and all
 * navigation use. Paging either jumps at once through GotoChapter or animates frame by frame in
 * Update, and both drags and animations end in onDragFinished springing the panel onto the current
 * chapter.
 */
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChapterUIManager : MonoBehaviour
{

	private const string PREFAB_PATH = "ui/layout2/";

	/// <summary>
	/// Position of the first chapter: navigation never goes below it, and GotoChapter measures page
	/// offsets from it.
	/// </summary>
	private const int FIRST_CHAPTER_INDEX = 1;

	// 移动状态
	const int MOVE_NONE = 0; // 无状态
	const int MOVE_LEFT = 1; // 向左移动
	const int MOVE_RIGHT = 2; // 向右移动
	const float DEFAULT_MOVE_TIME = 0.3f; // 默认移动动画时间，单位秒

	/// <summary>
	/// Resting local position of the panel while the first chapter is shown; GotoChapter subtracts
	/// the page offset from mapX.
	/// </summary>
	private int mapX;
	private int mapY;
	/// <summary>
	/// Width of one chapter page; it sets chapter spacing, paging offsets and the distance one
	/// animated move travels.
	/// </summary>
	private int mapWidth;
	private int mapHeight;
	/// <summary>
	/// 1-based position (dataId) of the chapter in view, not a chapter id; the paging, drag-snap
	/// and animation code all read it.
	/// </summary>
	private int curChapterIndex;

	private string prefabNameChapter;
	private string prefabNameMainBossStage;
	private string prefabNameMainOneOffStage;

	private string prefabNameBranchBossStage;
	private string prefabNameBranchOneOffStage;

	private UnityEngine.Object objRoute;

	private UnityEngine.Object objChestStage;

	private Transform tSelf;

	private UIPanel mPanel;

	private UIScrollView mScrollView;

	private Vector2 prevClipOffset = new Vector2();

	private BaseLua mBaseLua;


	/// <summary>
	/// Keyed by caller-supplied chapter id; each value's dataId holds its 1-based insertion order.
	/// </summary>
	private Dictionary<int, NorvaniaItem> chapterDict ;

	/// <summary>
	/// Stage dictionaries are keyed by stage id across all chapters, so a stage id is unique per
	/// stage kind, not per chapter.
	/// </summary>
	private Dictionary<int, NorvaniaItem> mainBossStageDict ;

	private Dictionary<int, NorvaniaItem> mainOneOffStageDict ;

	private Dictionary<int, NorvaniaItem> branchBossStageDict ;

	private Dictionary<int, NorvaniaItem> branchOneOffStageDict ;

	private Dictionary<int, NorvaniaItem> chestStageDict ;

	/// <summary>
	/// Finish callback attached to every spring started by onDragFinished; set through
	/// BindOnFinish.
	/// </summary>
	private SpringPanel.OnFinished mOnFinish;


	/*------------move param------------*/
	// 移动参数
	private int moveState = MOVE_NONE; // 移动状态
	private bool islock = false; // 是否锁定
	private float curMoveTime; // 当前移动时间
	private float maxMoveTime; // 最大移动时间
	private OnFinish mMoveFinished; // 结束回调
	private StartSwitch mSwitchChapter; // 切换章节回调
	private float switchThreshold; // 切换章节阈值

	/// <summary>
	/// init callbacks receive the item's id, its NorvaniaItem, and cache 0 for a newly created item or 1
	/// when an existing item is reused.
	/// </summary>
	public delegate void SetPrefab(int id, NorvaniaItem norvania, int cache);


	public  void InitChapterUIManager(int _mapX, int _mapY, int _mapWidth, int _mapHeight,BaseLua _baselua) {




		this.mapX = _mapX;

		this.mapY = _mapY;

		this.mapWidth = _mapWidth;

        switchThreshold = mapWidth * 0.1f;

		this.mapHeight = _mapHeight;

		this.curChapterIndex = FIRST_CHAPTER_INDEX;




		this.tSelf = this.transform;

		// Panel and scroll view are both read from this GameObject, so it must carry both
		// components.
		this.mPanel = tSelf.GetComponent<UIPanel>() ;

		this.mScrollView = tSelf.GetComponent<UIScrollView>() ;


		// Every drag release goes to onDragFinished, which snaps back to the current chapter
		// rather than choosing a new one.
		this.mScrollView.onDragFinished = onDragFinished;

		this.mBaseLua = _baselua;

		// These are the names the MyClick* handlers later invoke, so they must be bound before any
		// stage can be clicked.
		mBaseLua.bindLuaFun("ClickMainBossStage");
		mBaseLua.bindLuaFun("ClickMainOneOffStage");

		mBaseLua.bindLuaFun("ClickBranchBossStage");
		mBaseLua.bindLuaFun("ClickBranchOneOffStage");

		mBaseLua.bindLuaFun("ClickChestStage");


		// The dictionaries are created only here, so every Add*, Get* and ClearALLData call
		// depends on InitChapterUIManager having run.
		this.chapterDict 			= new Dictionary<int, NorvaniaItem>();

		this.mainBossStageDict 		= new Dictionary<int, NorvaniaItem>();

		this.mainOneOffStageDict 	= new Dictionary<int, NorvaniaItem>();

		this.branchBossStageDict 	= new Dictionary<int, NorvaniaItem>();

		this.branchOneOffStageDict 	= new Dictionary<int, NorvaniaItem>();

		this.chestStageDict 		= new Dictionary<int, NorvaniaItem>();

        mPanel.onClipMove = onHorizontal;
    }

    private void onHorizontal(UIPanel panel)
    {
    }

    public void SetPrefabChapter(string prefabName)
    {
		this.prefabNameChapter = prefabName;
	}

	public void SetPrefabMainBossStage(string prefabName)
    {
		this.prefabNameMainBossStage = prefabName;
	}


	public void SetPrefabMainOneOffStage(string prefabName)
    {
		this.prefabNameMainOneOffStage = prefabName;
	}


	public void SetPrefabBranchBossStage(string prefabName)
    {
		this.prefabNameBranchBossStage = prefabName;
	}


	public void SetPrefabBranchOneOffStage(string prefabName)
    {
		this.prefabNameBranchOneOffStage = prefabName;
	}



	/// <summary>
	/// Adds a chapter page placed by insertion order. A duplicate chapterId returns at once without
	/// calling init.
	/// </summary>
	public void AddChapter(int chapterId, object init)
    {

		if ( chapterDict.ContainsKey(chapterId) )
        {
			return;
		}


		// Uses the count before insertion: the first chapter goes at x = -0.5 * mapWidth, the
		// second at 0.5 * mapWidth and the third at 1.5 * mapWidth, so pages sit one mapWidth
		// apart.
		float x = (chapterDict.Count - 0.5f) * mapWidth ;

		float y = 0.5f * mapHeight ;

		GameObject tRoot = GameTools.LoadUI( prefabNameChapter, false );

		NorvaniaItem norvania = new NorvaniaItem(string.Empty, tRoot, this.tSelf);
		Transform tRootChild = norvania.tRoot;
		tRootChild.localPosition = new Vector3(x, y, 0);

		this.chapterDict.Add(chapterId, norvania);

		// Count after insertion, so the first chapter gets dataId 1, matching FIRST_CHAPTER_INDEX.
		norvania.dataId = this.chapterDict.Count;

		InvokeDelegateSetPrefab(init, chapterId, norvania, 0);

	}

	/// <summary>
	/// Creates the stage under its chapter's page. If stageId already exists, it reuses that item,
	/// which stays under whichever chapter first created it, and calls init with cache 1. An
	/// unknown chapterId returns without calling init. The other Add*Stage methods follow the same
	/// steps.
	/// </summary>
	public void AddMainBossStage(int chapterId, int stageId, object init)
    {

		if( !chapterDict.ContainsKey(chapterId) ){
			return;
		}

		NorvaniaItem norvania = null;

		if( this.mainBossStageDict.ContainsKey(stageId) )
		{
			norvania = this.mainBossStageDict[stageId];

			InvokeDelegateSetPrefab(init, stageId, norvania, 1);
        }
        else
        {

			NorvaniaItem norvaniaParent = chapterDict[chapterId];

			GameObject tRoot = GameTools.LoadUI(prefabNameMainBossStage, false);

			norvania = new NorvaniaItem(string.Empty, tRoot, norvaniaParent.tRoot);  

			this.mainBossStageDict.Add(stageId, norvania);

			NorvaniaItemListener listener = tRoot.GetComponent<NorvaniaItemListener>();
			if(listener != null){

				// dataId is set only when the prefab has a NorvaniaItemListener; the click handler
				// reads the item back through that listener.
				norvania.dataId = stageId;

				// Clicks are forwarded to Lua only for prefabs whose listener reports IsClick.
				if( listener.IsClick() ){
				    UIEventListener.Get( tRoot ).onClick = MyClickMainBossStage;
				}
			}

			InvokeDelegateSetPrefab(init, stageId, norvania, 0);

		
        }

	}

	public void AddMainOneOffStage(int chapterId, int stageId, object init)
    {

		if( !chapterDict.ContainsKey(chapterId) ){
			return;
		}

		NorvaniaItem norvania = null;

		if( this.mainOneOffStageDict.ContainsKey(stageId) )
		{
			norvania = this.mainOneOffStageDict[stageId];

			InvokeDelegateSetPrefab(init, stageId, norvania, 1);
        }
        else
        {

			NorvaniaItem norvaniaParent = chapterDict[chapterId];

			GameObject tRoot = GameTools.LoadUI(prefabNameMainOneOffStage, false);

			norvania = new NorvaniaItem(string.Empty, tRoot, norvaniaParent.tRoot);

			this.mainOneOffStageDict.Add(stageId, norvania);

			NorvaniaItemListener listener = tRoot.GetComponent<NorvaniaItemListener>();
			if(listener != null){
				norvania.dataId = stageId;
				if( listener.IsClick() ){
					UIEventListener.Get( tRoot ).onClick = MyClickMainOneOffStage;
				}
			}

			InvokeDelegateSetPrefab(init, stageId, norvania, 0);

		}

	}

	public void AddBranchBossStage(int chapterId, int stageId, object init)
    {

		if( !chapterDict.ContainsKey(chapterId) ){
			return;
		}

		NorvaniaItem norvania = null;

		if( this.branchBossStageDict.ContainsKey(stageId) )
		{
			norvania = this.branchBossStageDict[stageId];

			InvokeDelegateSetPrefab(init, stageId, norvania, 1);

        }
        else
        {
			NorvaniaItem norvaniaParent = chapterDict[chapterId];

			GameObject tRoot = GameTools.LoadUI(prefabNameBranchBossStage, false);

			norvania = new NorvaniaItem(string.Empty, tRoot, norvaniaParent.tRoot);

			this.branchBossStageDict.Add(stageId, norvania);

			NorvaniaItemListener listener = tRoot.GetComponent<NorvaniaItemListener>();
			if(listener != null){
				norvania.dataId = stageId;
				if( listener.IsClick() ){
					UIEventListener.Get( tRoot ).onClick = MyClickBranchBossStage;
				}
			}

			InvokeDelegateSetPrefab(init, stageId, norvania, 0);
		}

	}

	public void AddBranchOneOffStage(int chapterId, int stageId, object init)
    {

		if( !chapterDict.ContainsKey(chapterId) ){
			return;
		}

		NorvaniaItem norvania = null;

		if( this.branchOneOffStageDict.ContainsKey(stageId) )
		{
			norvania = this.branchOneOffStageDict[stageId];

			InvokeDelegateSetPrefab(init, stageId, norvania, 1);
        }
        else
        {
			NorvaniaItem norvaniaParent = chapterDict[chapterId];

			GameObject tRoot = GameTools.LoadUI(prefabNameBranchOneOffStage, false);

			norvania = new NorvaniaItem(string.Empty, tRoot, norvaniaParent.tRoot);

			this.branchOneOffStageDict.Add(stageId, norvania);

			NorvaniaItemListener listener = tRoot.GetComponent<NorvaniaItemListener>();
			if(listener != null){
				norvania.dataId = stageId;
				if( listener.IsClick() ){
					UIEventListener.Get( tRoot ).onClick = MyClickBranchOneOffStage;
				}
			}

			InvokeDelegateSetPrefab(init, stageId, norvania, 0);

        }

	}

	public void BindOnFinish(object onFinish)
    {
		BindDelegateOnFinish(onFinish);
	}

	/// <summary>
	/// Returns null for an unknown id, while the Get*Stage methods below index directly and throw
	/// KeyNotFoundException instead.
	/// </summary>
	public NorvaniaItem GetChapter(int chapterId)
    {

		if(!chapterDict.ContainsKey(chapterId))
        {
			return null;
		}
		return chapterDict[chapterId];
	}

	public NorvaniaItem GetMainBossStage(int stageId)
    {

		return this.mainBossStageDict[stageId];

	}

	public NorvaniaItem GetMainOneOffStage(int stageId)
    {

		return this.mainOneOffStageDict[stageId];

	}

	public NorvaniaItem GetBranchBossStage(int stageId)
    {

		return this.branchBossStageDict[stageId];

	}

	public NorvaniaItem GetBranchOneOffStage(int stageId)
    {

		return this.branchOneOffStageDict[stageId];

	}

	public NorvaniaItem GetChestStage(int stageId)
    {

		return this.chestStageDict[stageId];

	}


	/// <summary>
	/// The position is local to the stage's parent chapter page, and z is 0.
	/// </summary>
	public void SetMainBossStagePosition(int stageId, float posX, float posY)
    {

		NorvaniaItem stage = this.GetMainBossStage(stageId);
		Transform tStage = stage.tRoot;
		tStage.localPosition = new Vector3(posX, posY);

	}

	public void SetMainOneOffStagePosition(int stageId, float oneOffStagePosX, float oneOffStagePosY)
    {

		NorvaniaItem stage = this.GetMainOneOffStage(stageId);
		Transform tStage = stage.tRoot;
		tStage.localPosition = new Vector3(oneOffStagePosX, oneOffStagePosY);

	}

	public void SetBranchBossStagePosition(int stageId, float posX, float posY)
    {

		NorvaniaItem stage = this.GetBranchBossStage(stageId);
		Transform tStage = stage.tRoot;
		tStage.localPosition = new Vector3(posX, posY);

	}

	public void SetBranchOneOffStagePosition(int stageId, float oneOffStagePosX, float oneOffStagePosY)
    {

		NorvaniaItem stage = this.GetBranchOneOffStage(stageId);
		Transform tStage = stage.tRoot;
		tStage.localPosition = new Vector3(oneOffStagePosX, oneOffStagePosY);

	}

	public void SetChestStagePosition(int stageId, float chestStagePosX, float chestStagePosY)
    {

		NorvaniaItem stage = this.GetChestStage(stageId);
		Transform tStage = stage.tRoot;
		tStage.localPosition = new Vector3(chestStagePosX, chestStagePosY);

	}


	public int GetCurChapterIndex()
    {
		return curChapterIndex;
	}

	/// <summary>
	/// Linear search that maps a 1-based position to the chapter id added at that position. It
	/// returns 0 when no chapter has that dataId, for example index 4 with three chapters.
	/// </summary>
	public int GetChapterIdByIndex(int index)
    {
		Debuger.Log("GetChapterId(" + index + ").");
		foreach (var item in this.chapterDict)
        {
			var chapter = item.Value;
			var chatperId = item.Key;
			Debuger.Log(" chapter id = " + chatperId);
			if (chapter.dataId == index)
            {
				return chatperId;
			}
		}
		return 0;
	}

	/// <summary>
	/// Jumps without animation. The argument is compared with dataId, so it is a 1-based position,
	/// not a dictionary key. Example: with mapWidth 1000 and argument 3, posX is 2000, the panel
	/// moves to mapX - 2000 and clipOffset becomes (2000, 0), shifting the clip window by the same
	/// amount the panel moved so the third page shows.
	/// </summary>
	public void GotoChapter(int chapterIndex)
    {

		curChapterIndex = chapterIndex;

		float posX = (curChapterIndex - FIRST_CHAPTER_INDEX) * mapWidth;

		tSelf.localPosition = new Vector3(mapX - posX, mapY);

		mPanel.clipOffset = new Vector2(posX, 0);

		// Only the current chapter stays active and all others are hidden; the animated move
		// activates its destination chapter before it starts.
		foreach ( NorvaniaItem item in chapterDict.Values ) {

			GameObject tRoot = item.goRoot;

			if (curChapterIndex == item.dataId ) {

				tRoot.SetActive(true);

			} else {

				tRoot.SetActive(false);

			}

		}

	}


	/// <summary>
	/// chapterCount is the upper bound supplied by the caller, and at or past it nothing happens.
	/// curChapterIndex is advanced before the move starts so the snap at the end of the animation
	/// targets the new chapter. A negative moveTime jumps at once.
	/// </summary>
	public void GotoNextChapter(int chapterCount, float moveTime = -1)
	{
		if (curChapterIndex < chapterCount)
		{
			int desChapterIndex = curChapterIndex + 1;
			curChapterIndex = desChapterIndex;
			if (moveTime < 0)
			{
				GotoChapter(desChapterIndex);

			}
			else
			{
				ShowChapter(desChapterIndex);
				Move2Right(moveTime);
			}
		}
	}


    /// <summary>
    /// Mirror of GotoNextChapter, stopping at FIRST_CHAPTER_INDEX.
    /// </summary>
    public void GotoPreviousChapter(float moveTime = -1)
	{
		if( curChapterIndex > FIRST_CHAPTER_INDEX )
		{
			int desChapterIndex = curChapterIndex - 1;
			curChapterIndex = desChapterIndex;
			if (moveTime < 0)
			{
				GotoChapter(desChapterIndex);
			}
			else
			{
				ShowChapter(desChapterIndex);
				Move2Left(moveTime);
			}
		}
	}

	private void ShowChapter(int index)
	{
		foreach ( NorvaniaItem item in chapterDict.Values ) {
			if ( item.dataId == index ) {
				item.goRoot.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Both drags and animations end here. Momentum is zeroed so the scroll view stops drifting,
	/// then the panel springs until the current chapter's origin lines up with the panel's clip
	/// corner. A chapter whose dataId equals curChapterIndex must exist; otherwise chapterTransform
	/// stays null and InverseTransformPoint throws.
	/// </summary>
	void onDragFinished()
	{
		this.mScrollView.currentMomentum = Vector3.zero;
					
		Transform chapterTransform = null;
					
		foreach ( var item in chapterDict.Values )
		{
			var tRoot = item.tRoot;
						
			if ( curChapterIndex == item.dataId )
			{
				chapterTransform = tRoot;
				break; 
			}
		}
					
		Transform cachedTransform = this.mPanel.cachedTransform;
					
		Vector3 localPos = cachedTransform.InverseTransformPoint ( chapterTransform.position );
					
		Vector3[] corners = this.mPanel.worldCorners;
		// worldCorners[1] is the top-left clip corner in NGUI, so the difference is how far the
		// chapter sits from the visible edge.
		Vector3 panelPos = cachedTransform.InverseTransformPoint(corners[1]);
					
		Vector3 lenPos = localPos - panelPos;
		// Axes the scroll view cannot move along are left uncorrected.
		if ( !this.mScrollView.canMoveHorizontally  ) lenPos.x = 0f;
		if ( !this.mScrollView.canMoveVertically ) lenPos.y = 0f;
		
		lenPos.z = 0;


		// SpringPanel eases the panel to the target with strength 32. Its onFinished is replaced
		// on every call with mOnFinish.
		SpringPanel sp = SpringPanel.Begin(this.mPanel.cachedGameObject, cachedTransform.localPosition - lenPos, 32f);

		sp.onFinished = mOnFinish;
		
	}

	

	/// <summary>
	/// Forwards a click to Lua as [dataId, NorvaniaItem]. The listener is present because onClick is
	/// bound only when one was found. The other MyClick* handlers differ only in the Lua function
	/// name.
	/// </summary>
	void MyClickMainBossStage(GameObject go){

		NorvaniaItemListener listener = go.GetComponent<NorvaniaItemListener>();


		object[] dataList = new object[2];

		NorvaniaItem norvania = listener.getNorvaniaItem();

		dataList[0] = norvania.dataId;

		dataList[1] = norvania;

		mBaseLua.invokeLuaFun("ClickMainBossStage", dataList);

	}


	void MyClickMainOneOffStage(GameObject go){

		NorvaniaItemListener listener = go.GetComponent<NorvaniaItemListener>();


		object[] dataList = new object[2];

		NorvaniaItem norvania = listener.getNorvaniaItem();

		dataList[0] = norvania.dataId;

		dataList[1] = norvania;

		mBaseLua.invokeLuaFun("ClickMainOneOffStage", dataList);

	}

	void MyClickBranchBossStage(GameObject go) {

		NorvaniaItemListener listener = go.GetComponent<NorvaniaItemListener>();


		object[] dataList = new object[2];

		NorvaniaItem norvania = listener.getNorvaniaItem();

		dataList[0] = norvania.dataId;

		dataList[1] =  norvania;

		mBaseLua.invokeLuaFun("ClickBranchBossStage", dataList);
	}

	void MyClickBranchOneOffStage(GameObject go){
		NorvaniaItemListener listener = go.GetComponent<NorvaniaItemListener>();


		object[] dataList = new object[2];

		NorvaniaItem norvania = listener.getNorvaniaItem();

		dataList[0] = norvania.dataId;

		dataList[1] = norvania;

		mBaseLua.invokeLuaFun("ClickBranchOneOffStage", dataList);
	}

	void MyClickChestStage(GameObject go){

		NorvaniaItemListener listener = go.GetComponent<NorvaniaItemListener>();


		object[] dataList = new object[2];

		NorvaniaItem norvania = listener.getNorvaniaItem();

		dataList[0] = norvania.dataId;

		dataList[1] = norvania;

		mBaseLua.invokeLuaFun("ClickChestStage", dataList);

	}


	/// <summary>
	/// init must be null, which means no call, a LuaFunction, which is wrapped so Lua receives id,
	/// item and cache, or a SetPrefab. Any other type becomes a null delegate, and the call throws
	/// NullReferenceException.
	/// </summary>
	private void InvokeDelegateSetPrefab(object init, int id, NorvaniaItem norvania, int cache)
    {
        if (init != null)
        {

			SetPrefab callback = null ;
			if( init is LuaFunction ){
				callback = delegate (int _id, NorvaniaItem _norvania, int _cache) {
					(init as LuaFunction).Call(_id, _norvania, _cache);

				};
			}else{
				callback = init as SetPrefab;
			}
            callback(id, norvania, cache);
        }
    }


	/// <summary>
	/// A null argument keeps the previously bound callback, unlike BindDelegateMoveFinish and
	/// BindDelegateSwitchChapter, which clear theirs on null.
	/// </summary>
	private void BindDelegateOnFinish(object onFinish)
    {
		if( onFinish != null ){

			SpringPanel.OnFinished callback = null ;
			if( onFinish is LuaFunction ){
				callback = delegate (){
					(onFinish as LuaFunction).Call();

				};
			}else{
				callback = onFinish as SpringPanel.OnFinished;
			}

			mOnFinish = callback ;
		}
			
    }

	public delegate void OnFinish();


	/// <summary>
	/// Resets to the first chapter while the pages still exist. It then destroys every stage before
	/// the chapter pages they are parented to, and clears each dictionary after its loop.
	/// </summary>
	public void ClearALLData(){


		GotoChapter(FIRST_CHAPTER_INDEX);


		foreach ( NorvaniaItem item in mainBossStageDict.Values ) {

			if ( item != null ) {

				item.destroy( );

			}

		}

		mainBossStageDict.Clear();


		foreach ( NorvaniaItem item in mainOneOffStageDict.Values ) {

			if ( item != null ) {

				item.destroy( );

			}

		}

		mainOneOffStageDict.Clear();




		foreach ( NorvaniaItem item in branchBossStageDict.Values ) {

			if ( item != null ) {

				item.destroy( );

			}

		}

		branchBossStageDict.Clear();




		foreach ( NorvaniaItem item in branchOneOffStageDict.Values ) {

			if ( item != null ) {

				item.destroy( );

			}

		}

		branchOneOffStageDict.Clear();




		foreach ( NorvaniaItem item in chestStageDict.Values ) {

			if ( item != null ) {

				item.destroy( );

			}

		}

		chestStageDict.Clear();




		foreach ( NorvaniaItem item in chapterDict.Values ) {

			if ( item != null ) {

				item.destroy( );

			}

		}

		chapterDict.Clear();




	}

	/// <summary>
	/// 向右移动
	/// </summary>
	/// <param name="moveTime"></param>
	public void Move2Right(float moveTime)
	{
		// Starts an animated step that Update drives. It leaves curChapterIndex unchanged, so
		// callers other than GotoNextChapter must set it themselves for the final snap to land on
		// the intended chapter.
		curMoveTime = 0f;
		// A moveTime of 0.01 or less falls back to DEFAULT_MOVE_TIME.
		maxMoveTime = moveTime <= 0.01f ? DEFAULT_MOVE_TIME : moveTime;
		islock = true;
		moveState = MOVE_RIGHT;
	}

	/// <summary>
	/// 向左移动
	/// </summary>
	/// <param name="moveTime"></param>
	public void Move2Left(float moveTime)
	{
		curMoveTime = 0f;
		maxMoveTime = moveTime <= 0.01f ? DEFAULT_MOVE_TIME : moveTime;
		islock = true;
		moveState = MOVE_LEFT;
	}


	/// <summary>
	/// 是否正在滑动
	/// </summary>
	/// <returns></returns>
	public bool IsMoving()
	{
		// True only during the Update-driven animation; manual drags and the spring that follows
		// them never set it.
		return islock;
	}

	/// <summary>
	/// 移动结束后接口
	/// </summary>
	/// <param name="moveFinish"></param>
	public void BindDelegateMoveFinish(object moveFinish)
	{
		if (moveFinish == null)
		{
			mMoveFinished = null;
		}
		else if (moveFinish is LuaFunction )
		{
			mMoveFinished = delegate ()
			{
				(moveFinish as LuaFunction).Call();
			};
		}
		else
		{
			mMoveFinished = moveFinish as OnFinish;
		}
	}

	/// <summary>
	/// 切换章节接口
	/// </summary>
	/// <param name="switchChapter"></param>
	public void BindDelegateSwitchChapter(object switchChapter)
	{
		if (switchChapter == null)
		{
			mSwitchChapter = null;
		}
		else if (switchChapter is LuaFunction )
		{
			mSwitchChapter = delegate (bool left)
			{
				(switchChapter as LuaFunction).Call(left);
			};
		}
		else
		{
			mSwitchChapter = switchChapter as StartSwitch;
		}
	}
	/// <summary>
	/// Advances a fixed step per frame, not per second: per = 0.01 / maxMoveTime. With 0.3, per is
	/// about 0.0333, progress reaches 1 after about 30 frames, and each frame moves the content by
	/// mapWidth * per. MOVE_RIGHT moves the content toward negative x, bringing the next page into
	/// view.
	/// </summary>
	void Update()
	{
		if (moveState != MOVE_NONE)
		{
			float per = 0.01f / maxMoveTime;
			curMoveTime += per;
			if (curMoveTime >= 1f)
			{
				// The frame that reaches 1 switches to MOVE_NONE first and so moves zero.
				// onDragFinished then springs the panel onto the current chapter, closing any
				// remaining gap.
				moveState = MOVE_NONE;
			}
			Vector3 moveAmount;
			if (moveState == MOVE_RIGHT)
			{
				moveAmount = new Vector3(-mapWidth * per, 0, 0f);
			}
			else if (moveState == MOVE_LEFT)
			{
				moveAmount = new Vector3(mapWidth * per, 0, 0f);
			}
			else
			{
				moveAmount = new Vector3(0f, 0, 0f);
			}
			mScrollView.MoveRelative(moveAmount);
			if (moveState == MOVE_NONE)
			{
				// 刷新状态
				onDragFinished();
				// The finish callback and the unlock run as soon as the spring starts, not when it
				// settles.
				if (mMoveFinished != null)
				{
					mMoveFinished();
				}
				islock = false;

			}
		}
	}



	public delegate void StartSwitch(bool left);

}
