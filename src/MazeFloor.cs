/*
 * Stores one floor's cells in two dictionaries, one keyed by id and one by a "row_col" string, so
 * a cell can be found either way. AddMazeCellData writes to both maps and replaces any earlier
 * cell with the same id or position. UpdateMazeCell only replaces entries that already exist.
 * ClearFloorData sets both maps to null, so adding or looking up cells afterwards throws.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * 二维迷宫模型
 */
public class MazeFloor 
{
	public int floodId;
	public bool 	is_complete = false;			//地图是否探索完成
	public int 		total_row;						//地图总行数
	public int 		total_col;						//地图总列数 
	public MazeCell playerCell;						//玩家所在的MazeCell

	private Dictionary<int, MazeCell> mazeCellDic;		//MazeCell数据 - 通过id获取MazeCell
	private Dictionary<string, MazeCell> mazeCellPosDic;		//MazeCell数据 - 通过位置获取MazeCell

	public MazeFloor()
	{
		Init();
	}

	~MazeFloor()
	{
		ClearFloorData();
	}

	private void Init()
	{
		if(null == mazeCellDic)
		{
			mazeCellDic = new Dictionary<int, MazeCell>();
		}

		if(null == mazeCellPosDic)
		{
			mazeCellPosDic = new Dictionary<string, MazeCell>();
		}
	}

	/**
	 * 添加MazeCell数据
	 */
	public void AddMazeCellData(MazeCell cell)
	{
		if(mazeCellDic.ContainsKey(cell.id))
		{
			mazeCellDic[cell.id] = cell;
		}
		else
		{
			mazeCellDic.Add(cell.id, cell);
		}
		// Row 3, col 12 gives "3_12"; the underscore keeps it apart from row 31, col 2 ("31_2").
		string key = cell.row + "_" + cell.col;
		if(mazeCellPosDic.ContainsKey(key))
		{
			mazeCellPosDic[key] = cell;
		}
		else
		{
			mazeCellPosDic.Add(key, cell);
		}
	}
	
	// 获取指定位置的cell
	public MazeCell GetMazeCellByPos(int row, int col)
	{
		string key = row + "_" + col;
		if(mazeCellPosDic.ContainsKey(key))
		{
			return mazeCellPosDic[key];
		}
		
		return null;
	}

	// 更新指定位置的cell
	public void UpdateMazeCell(MazeCell cell)
	{
		// A cell whose key or id is not stored yet is skipped for that map, so the two maps can
		// disagree.
		string key = cell.row + "_" + cell.col;
		if(mazeCellPosDic.ContainsKey(key))
		{
			mazeCellPosDic[key] = cell;
		}

		if (mazeCellDic.ContainsKey(cell.id))
		{
			mazeCellDic[cell.id] = cell;
		}
	}

	public MazeCell GetMazeCellById(int id)
	{
		if(mazeCellDic.ContainsKey(id))
			return mazeCellDic[id];
		return null;
	}
	
	// 获取MazeCell数据 - 通过id获取MazeCell
	public Dictionary<int, MazeCell> MazeCellDicA
	{
		get
		{
			return this.mazeCellDic;
		}
	}
	
	// 获取MazeCell数据 - 通过位置获取MazeCell
	public Dictionary<string, MazeCell> MazeCellDicB
	{
		get
		{
			return this.mazeCellPosDic;
		}
	}

	/**
	 * 清除层级数据
	 */
	public void ClearFloorData()
	{
		if (mazeCellDic != null)
			mazeCellDic.Clear();
		if (mazeCellPosDic != null)
			mazeCellPosDic.Clear();
		mazeCellDic 		= null;
		mazeCellPosDic 		= null;
		playerCell			= null;
		total_row 			= 0;
		total_col 			= 0;
		// A new instance starts at 0, but a cleared floor holds -1.
		floodId 			= -1;
		is_complete 		= false;
	}
}
