/*
 * Contract for one category filter: a fixed type, a list of price strings, a result window given
 * by start_index and filter_count, and a settable load state.
 */
using System.Collections.Generic;

public interface ICommodityFilter
{ 
    /// <summary>
    /// 当前筛选器的类型.
    /// </summary>
    CommodityFilterTypeMananger commodityFilterType { get; }

    /// <summary>
    /// 当前筛选器的价格.
    /// </summary>
    List<string> price { get; set; }

    /// <summary>
    /// 筛选结果里每商品的起始下标.
    /// </summary>
    int start_index { get; set; }

    /// <summary>
    /// 筛选结果数量.
    /// </summary>
    int filter_count { get; set; }

    /// <summary>
    /// 筛选结果状态.
    /// </summary>
    CommodityFilterStateMananger commodityFilterState { get; set; }
}
