/*
 * Serializable record for one aisle slot, holding its id, row, column and name as strings plus an
 * integer count. Every property reads or writes its backing field with no checks.
 */
using System;

/// <summary>
/// 服装管理
/// </summary>
[Serializable]
public class TarsierAisleManager
{
    private string t_aisle_id;
    /// <summary>
    /// aisle_id
    /// </summary>
    public string aisle_id
    {
        get
        {
            return t_aisle_id;
        }
        set
        {
            t_aisle_id = value;
        }
    }

    /// <summary>
    /// Row and column stay strings, so any numeric ordering or arithmetic needs parsing by the
    /// caller.
    /// </summary>
    private string t_row;
    /// <summary>
    /// 行
    /// </summary>
    public string row
    {
        get
        {
            return t_row;
        }
        set
        {
            t_row = value;
        }
    }

    private string t_column;
    /// <summary>
    /// 列
    /// </summary>
    public string column
    {
        get
        {
            return t_column;
        }
        set
        {
            t_column = value;
        }
    }

    private string t_name;
    /// <summary>
    /// 名字
    /// </summary>
    public string name
    {
        get
        {
            return t_name;
        }
        set
        {
            t_name = value;
        }
    }


    /// <summary>
    /// Starts at 0 until set, and negative values are stored as given.
    /// </summary>
    private int t_current_count;
    /// <summary>
    /// 数量
    /// </summary>
    public int current_count
    {
        get
        {
            return t_current_count;
        }
        set
        {
            t_current_count = value;
        }
    }
 
}
