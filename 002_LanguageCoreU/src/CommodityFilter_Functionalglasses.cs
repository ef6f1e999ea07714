/*
 * Carries the criteria for a functional-glasses commodity query behind ICommodityFilter: type,
 * face and price lists, plus paging fields and a state value. In a new instance each of the three
 * lists holds one _c.Limited_AllPosition entry, and commodityFilterType always returns
 * Filter_Functionalglasses.
 */
using System.Collections.Generic;

/// <summary>
/// 商品模型（实例） - 筛选变量【继承 ICommodityFilter 接口】
/// </summary>
/// 
[System.Serializable]
public class CommodityFilter_Functionalglasses : ICommodityFilter {

    public CommodityFilter_Functionalglasses()
    {
        // 初始化过滤器 - 不限制全部选择；返回全部商品[storeCode : 0]
        c_func_type_id = new List<string>() { _c.Limited_AllPosition };
        c_face_id = new List<string>() { _c.Limited_AllPosition };
        c_price = new List<string>() { _c.Limited_AllPosition };
    }

    public CommodityFilterTypeMananger commodityFilterType
    {
        get { return CommodityFilterTypeMananger.Filter_Functionalglasses; }
    }

    /// <summary>
    /// Setters store the passed list reference as is, null included, and getters return that same
    /// list, so edits through either side show up in the filter.
    /// </summary>
    public List<string> func_type_id
    {
        set { c_func_type_id = value; }
        get { return c_func_type_id; }
    }
    public List<string> face_id
    {
        set { c_face_id = value; }
        get { return c_face_id; }
    }
    public List<string> price
    {
        set { c_price = value; }
        get { return c_price; }
    }

    /// <summary>
    /// Left at the int default 0 by the constructor.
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


    private List<string> c_func_type_id;
    private List<string> c_face_id;
    private List<string> c_price;
    private int c_start_index;
    private int c_filter_count;
    private CommodityFilterStateMananger c_commodityFilterState;

}
