/// <summary>
/// 商品排序方式：MainManager.CommodityFilter_Sort[0] holds it as an int and the product request
/// sends it as sort_type (0 综合, 1 销量, 2 价格).
/// </summary>
public enum CommodityFilterSortTypeManager
{
    Filter_Sort_Normal = 0,
    Filter_Sort_SalesVolume = 1,
    Filter_Sort_Price = 2,
}
