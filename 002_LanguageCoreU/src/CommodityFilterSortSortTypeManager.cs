/// <summary>
/// 排序顺序：MainManager.CommodityFilter_Sort[1] holds it as an int and the product request sends
/// it as sort_order (0 升序, 1 降序). The reset value { 0, 1 } is the 综合 sort, descending.
/// </summary>
public enum CommodityFilterSortSortTypeManager
{
    Filter_Sort_ASC = 0,
    Filter_Sort_DESC = 1,
}
