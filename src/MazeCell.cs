/*
 * Holds one maze grid cell: its id, row, column, status, event type and parameter list.
 */
using System.Collections.Generic;
using UnityEngine;

//格子信息
public class MazeCell
{
    public int id;
    public int row;
    public int col;
    public int status;
    public int event_type;

    public List<object> param_list;

    //内部使用
    public bool is_player;//是否有自机
}
