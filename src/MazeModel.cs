/*
 * Keeps one client-side state for a maze run: action points, score, buff ids and the current floor
 * with its cells. S2C_GetMazeData rebuilds this state from a server hashtable, replacing the old
 * floor and both buff lists. The other methods then read or update cells by id or by a "row_col"
 * key. Config lookups for events, answers, monsters, buffs and items go through GameData and
 * return null for an empty or unknown id.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class MazeModel
{
	private int buyApCount = 0;
	/// <summary>
	/// Before any server data arrives, these defaults give 10 of 100 action points, which ApPercent
	/// reports as 0.1.
	/// </summary>
	private int current_ap = 10;
	private int max_ap = 100;
	private List<int> buffList = new List<int>();
	private List<int> createdBuffList = new List<int>();
	private int currentScore = 0;
	
	private static MazeModel _instance;
	
	private MazeFloor currentFloor;
	private LuaDictionary mazeEventDic;
	private LuaDictionary mazeMonstersDic;
	
	public LuaDictionary MazeData;
	
	public MazeModel ()
	{
	}
	
	/// <summary>
	/// Lazy singleton: InitData runs only when the instance is created, so 303 is added to the
	/// leader's operation list once.
	/// </summary>
	public static MazeModel getInstance()
	{
		if(_instance == null)
		{
			_instance = new MazeModel();
			_instance.InitData();
		}
		return _instance;
	}
	
	public void InitData()
	{
		Leader.Instance.MazeOperationList.Add(303);
	}
	
	/// <summary>
	/// Reads buyApCount, buffList and currentFloor, and the floor needs floorId, complete,
	/// totalRow, totalCol, currCell and floormap. A missing key makes ToString or Parse throw
	/// partway through, leaving the fields set before it already updated.
	/// </summary>
	public void S2C_GetMazeData(object jsonData)
	{
		if(jsonData == null)
			return;
		
		Hashtable data = (Hashtable)jsonData;
		if(data == null || data.Count <= 0)
			return;
		
		this.buyApCount = int.Parse(data["buyApCount"].ToString());
		
		// Both buff lists are reset, so created marks are lost even for ids the server sends
		// again.
		buffList.Clear();
		createdBuffList.Clear();
		ArrayList buffData = (ArrayList)data["buffList"];
		if(buffData != null && buffData.Count > 0)
		{
			for(int i = 0; i < buffData.Count; i++)
			{
				buffList.Add(int.Parse(buffData[i].ToString()));
			}
		}
		
		Hashtable currFloorData = (Hashtable)data["currentFloor"];
		if(currentFloor != null)
		{
			currentFloor.ClearFloorData();
		}
		currentFloor = new MazeFloor();
		currentFloor.floodId = int.Parse(currFloorData["floorId"].ToString());
		currentFloor.is_complete = bool.Parse(currFloorData["complete"].ToString());
		currentFloor.total_row = int.Parse(currFloorData["totalRow"].ToString());
		currentFloor.total_col = int.Parse(currFloorData["totalCol"].ToString());
		
		Hashtable playerCellData =  (Hashtable)currFloorData["currCell"];
		currentFloor.playerCell = new MazeCell ();
		// The player cell gets a fixed id, apart from the 1001-based ids of map cells.
		currentFloor.playerCell.id = 100001;
		currentFloor.playerCell.row = int.Parse(playerCellData["row"].ToString());
		currentFloor.playerCell.col = int.Parse(playerCellData["col"].ToString());
		currentFloor.playerCell.status = int.Parse(playerCellData["state"].ToString());
		currentFloor.playerCell.event_type = int.Parse(playerCellData["type"].ToString());
		currentFloor.playerCell.is_player = true;
		
		// floormap is a list of rows, each a list of cell hashtables; i counts across all rows, so
		// the third cell overall gets id 1003.
		ArrayList monListData = (ArrayList)currFloorData["floormap"];
		if(monListData != null && monListData.Count > 0)
		{
			int i=0;
			foreach(ArrayList item in monListData)
			{
				foreach(Hashtable monData in item)
				{
					MazeCell floorCell = new MazeCell ();
					floorCell.id = 1001+i;
					floorCell.row = int.Parse(monData["row"].ToString());
					floorCell.col = int.Parse(monData["col"].ToString());
					floorCell.status = int.Parse(monData["state"].ToString());
					floorCell.event_type = int.Parse(monData["type"].ToString());
					floorCell.is_player = false;
					floorCell.param_list = new List<object>();
					// "evn" is split on commas into string params, e.g. "5,7" gives "5" and "7";
					// an empty value leaves the list empty.
					string parStr = monData["evn"].ToString();
					if(!string.IsNullOrEmpty(parStr))
					{
						string[] parts = parStr.Split(',');
						if(parts != null && parts.Length > 0)
						{
							for(int j = 0; j < parts.Length; j++)
							{
								floorCell.param_list.Add(parts[j]);
							}
						}
					}
					// If the floor already returns a cell at this position, that cell's id is kept
					// instead of the counter-based one.
					MazeCell temCel =  currentFloor.GetMazeCellByPos(floorCell.row, floorCell.col);
					if( temCel!= null)
					{
						floorCell.id = temCel.id;
					}
					// Status ends as 1 on the player's cell and on any cell sent as 1, and 2
					// elsewhere; e.g. state 0 off the player's cell becomes 2.
					if(currentFloor.playerCell.row == floorCell.row && currentFloor.playerCell.col == floorCell.col)
					{
						floorCell.status = 1;
					}
					else if(floorCell.status != 1)
					{
						floorCell.status = 2;
					}
					
					currentFloor.AddMazeCellData(floorCell);
					i++;
				}
			}
		}
	}
	
	public MazeFloor GetCurrentFloor()
	{
		return currentFloor;
	}
	
	public MazeCell GetMazeCellDataById(string _id)
	{
		if(currentFloor != null && !string.IsNullOrEmpty(_id))
		{
			int id = int.Parse(_id);
			return currentFloor.GetMazeCellById(id);
		}
		return null;
	}
	
	/// <summary>
	/// posKey is "row_col", e.g. "3_5" gives row 3 and col 5; a key without '_' throws when reading
	/// posPar[1].
	/// </summary>
	public MazeCell GetMazeCellDataByPos(string posKey)
	{
		if(currentFloor != null && !string.IsNullOrEmpty(posKey))
		{
			string[] posPar = posKey.Split('_');
			int row = int.Parse(posPar[0]);
			int col = int.Parse(posPar[1]);
			return currentFloor.GetMazeCellByPos(row,col);
		}
		return null;
	}
	
	/// <summary>
	/// Sets status 1 on the cell at posKey and writes it back to the floor; a position with no cell
	/// throws on the assignment.
	/// </summary>
	public void UpdateMazeCellActivated(string posKey)
	{
		if(currentFloor != null && !string.IsNullOrEmpty(posKey))
		{
			string[] posPar = posKey.Split('_');
			int row = int.Parse(posPar[0]);
			int col = int.Parse(posPar[1]);
			MazeCell cell = currentFloor.GetMazeCellByPos(row,col);
			cell.status = 1;
			currentFloor.UpdateMazeCell(cell);
		}
	}
	
	public void UpdateMazeCellStatus(string posKey, string status)
	{
		if(currentFloor != null && !string.IsNullOrEmpty(posKey))
		{
			string[] posPar = posKey.Split('_');
			int row = int.Parse(posPar[0]);
			int col = int.Parse(posPar[1]);
			MazeCell cell = currentFloor.GetMazeCellByPos(row,col);
			cell.status = int.Parse(status);
			currentFloor.UpdateMazeCell(cell);
		}
	}
	
	/// <summary>
	/// Copies the floor's MazeCellDicA values into a new list, so changing the list leaves the
	/// floor unchanged; null when no floor is loaded.
	/// </summary>
	public List<MazeCell> GetAllMazeCellData()
	{
		if(currentFloor != null)
		{
			MazeCell[] cellArray = new MazeCell[currentFloor.MazeCellDicA.Count];
			currentFloor.MazeCellDicA.Values.CopyTo(cellArray, 0);
			List<MazeCell> cellList = new List<MazeCell>(cellArray);
			return cellList;
		}
		return null;
	}
	
	public MazeEventItem GetMazeEventItem(string _id)
	{
		if(string.IsNullOrEmpty(_id))
		{
			return null;
		}
		// The event table, like the monster table, is fetched from GameData on first use and
		// cached; answers, buffs and items are read fresh on each call.
		if(mazeEventDic == null)
		{
			mazeEventDic = GameData.Instance.MazeEventDictionary;
		}
		int eveId = int.Parse(_id);
		if(mazeEventDic.ContainsKey(eveId))
		{
			return mazeEventDic[eveId] as MazeEventItem;
		}
		return null; 
	}
	
	public MazeAnswerItem GetMazeAnswerItem(string _id)
	{
		if(string.IsNullOrEmpty(_id))
		{
			return null;
		}
		int ansId = int.Parse(_id);
		if(GameData.Instance.MazeAnswerDictionary.ContainsKey(ansId))
		{
			return GameData.Instance.MazeAnswerDictionary[ansId] as MazeAnswerItem;
		}
		return null; 
	}
	
	public MazeMonsters GetMazeMonsters(string _id)
	{
		if(string.IsNullOrEmpty(_id))
		{
			return null;
		}
		if(mazeMonstersDic == null)
		{
			mazeMonstersDic = GameData.Instance.MazeMonsterDictionary;
		}
		int monId = int.Parse(_id);
		if(mazeMonstersDic.ContainsKey(monId))
		{
			return mazeMonstersDic[monId] as MazeMonsters;
		}
		return null; 
	}
	
	public BuffInfoItem GetBuffInfo(string _id)
	{
		if(string.IsNullOrEmpty(_id))
		{
			return null;
		}
		int buffId = int.Parse(_id);
		if(GameData.Instance.BuffDictionary.ContainsKey(buffId))
		{
			return GameData.Instance.BuffDictionary[buffId] as BuffInfoItem;
		}
		return null; 
	}
	
	public List<int> GetBuffList()
	{
		return buffList;
	}
	
	/// <summary>
	/// Returns the id when it is newly added, and -1 when the id is empty or already held; e.g.
	/// adding "7" twice gives 7, then -1.
	/// </summary>
	public int AddBuff(string _id)
	{
		if(string.IsNullOrEmpty(_id))
		{
			return -1;
		}
		int buffId = int.Parse(_id);
		if(!buffList.Contains(buffId))
		{
			buffList.Add(buffId);
			return buffId;
		}
		else
		{
			return -1;
		}
	}
	
	/// <summary>
	/// Removing a buff also drops it from the created list; ids that are not held are ignored.
	/// </summary>
	public void RemoveBuff(string _id)
	{
		if(string.IsNullOrEmpty(_id))
		{
			return ;
		}
		int buffId = int.Parse(_id);
		if(buffList.Contains(buffId))
		{
			buffList.Remove(buffId);
			if(createdBuffList.Contains(buffId))
			{
				createdBuffList.Remove(buffId);
			}
		}
	}
	
	/// <summary>
	/// Records a buff as created at most once, without checking that it is in buffList.
	/// </summary>
	public void CreateBuff(string _id)
	{
		if(string.IsNullOrEmpty(_id))
		{
			return;
		}
		int buffId = int.Parse(_id);
		if(!createdBuffList.Contains(buffId))
		{
			createdBuffList.Add(buffId);	
		}
	}
	
	public List<int> GetCreatedBuffList()
	{
		return createdBuffList;
	}
	
	/// <summary>
	/// Tables are tried in the order consume, equip, stone, tool, and the first that holds the id
	/// decides; an entry of another type yields null through the as cast.
	/// </summary>
	public ConsumeInfoItem GetConsumeInfoItem(string _id)
	{
		if(string.IsNullOrEmpty(_id))
		{
			return null;
		}
		int id = int.Parse(_id);
		if(GameData.Instance.ConsumeItemDictionary.ContainsKey(id))
		{
			return GameData.Instance.ConsumeItemDictionary[id] as ConsumeInfoItem;
		}
		else if(GameData.Instance.EquipDictionary.ContainsKey(id))
		{
			return GameData.Instance.EquipDictionary[id] as ConsumeInfoItem;
		}
		else if(GameData.Instance.StoneItemDictionary.ContainsKey(id))
		{
			return GameData.Instance.StoneItemDictionary[id] as ConsumeInfoItem;
		}
		else if(GameData.Instance.ToolItemDictionary.ContainsKey(id))
		{
			return GameData.Instance.ToolItemDictionary[id] as ConsumeInfoItem;
		}
		return null;
	}
	
	public int MazeRowCount
	{
		get {
			if(currentFloor != null)
				return currentFloor.total_row;
			return 0;
		}
	}
	
	public int MazeColCount
	{
		get {
			if(currentFloor != null)
				return currentFloor.total_col;
			return 0;
		}
	}
	
	public int CurrentAp
	{
		get { return current_ap; }
		set { current_ap = value; }
	}
	
	public int MaxAp
	{
		get { return max_ap; }
		set { max_ap = value; }
	}
	
	public int CurrentScore
	{
		get { return currentScore; }
		set { currentScore = value; }
	}
	
	/// <summary>
	/// Float division: the defaults give 10/100 = 0.1, and a MaxAp of 0 gives infinity or NaN
	/// rather than an exception.
	/// </summary>
	public float ApPercent 
	{
		get { return (float)current_ap / (float)max_ap; }
	}
	
	public MazeCell GetPlayerCellData()
	{
		if(currentFloor != null)
		{
			return currentFloor.playerCell;
		}
		return null;
	}
	
	/// <summary>
	/// Moves only the player cell's row and column; the statuses of map cells are not changed.
	/// </summary>
	public void SetPlayerCellPostion(string _row, string _col)
	{
		Debuger.LogError("_row:"+_row);
		Debuger.LogError("_col:"+_col);
		if(currentFloor != null)
		{
			currentFloor.playerCell.row = int.Parse(_row);
			currentFloor.playerCell.col = int.Parse(_col);
		}
	}
	public void Reset(){		
	}		
}
