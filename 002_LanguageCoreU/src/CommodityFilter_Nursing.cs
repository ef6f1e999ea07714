/*
 * Carries the criteria for a nursing-product query behind ICommodityFilter: brand, type and price
 * lists, plus paging fields and a state value. The constructor seeds the three lists with one
 * _c.Limited_AllPosition entry each, and commodityFilterType is fixed at Filter_Nursing.
 */
using System.Collections.Generic;

/// <summary>
/// 商品模型（实例） - 筛选变量【继承 ICommodityFilter 接口】
/// </summary>
/// 
[System.Serializable]
public class CommodityFilter_Nursing : ICommodityFilter {

    public CommodityFilter_Nursing()
    {
        // 初始化过滤器 - 不限制全部选择；返回全部商品[storeCode : 0]
        c_brand_id = new List<string>() { _c.Limited_AllPosition };
        c_type_id = new List<string>() { _c.Limited_AllPosition };
        c_price = new List<string>() { _c.Limited_AllPosition };
    }

    public CommodityFilterTypeMananger commodityFilterType
    {
        get { return CommodityFilterTypeMananger.Filter_Nursing; }
    }

    /// <summary>
    /// Stored and returned by reference with no check, so edits to the returned list, or a null
    /// assignment, take effect on the filter itself.
    /// </summary>
    public List<string> brand_id
    {
        set { c_brand_id = value; }
        get { return c_brand_id; }
    }
    public List<string> type_id
    {
        set { c_type_id = value; }
        get { return c_type_id; }
    }
    public List<string> price
    {
        set { c_price = value; }
        get { return c_price; }
    }

    /// <summary>
    /// Not initialized by the constructor; both read 0 on a new filter.
    /// </summary>
    public int start_index
    {
        set { c_start_index = value; }
        get { return c_start_index; }
    }
    public int filter_count
    {
        set { c_filter_count = value; }
        get { return c_filter_count; }
    }
    public CommodityFilterStateMananger commodityFilterState
    {
        set { c_commodityFilterState = value; }
        get { return c_commodityFilterState; }
    }


    private List<string> c_brand_id;
    private List<string> c_type_id;
    private List<string> c_price;
    private int c_start_index;
    private int c_filter_count;
    private CommodityFilterStateMananger c_commodityFilterState;

}
