/*
 * Holds the selection criteria for a beauty-glasses commodity query behind ICommodityFilter: nine
 * criteria lists, two paging ints and a state value. The constructor seeds every list with a
 * single _c.Limited_AllPosition entry, and each setter swaps the stored list reference without
 * checks. commodityFilterType is read-only and always returns Filter_Beautyglasses.
 */
using System.Collections.Generic;

/// <summary>
/// 商品模型（实例） - 筛选变量【继承 ICommodityFilter 接口】
/// </summary>
/// 
[System.Serializable]
public class CommodityFilter_Beautyglasses : ICommodityFilter {

    /// <summary>
    /// Each list is created separately, so adding a selection to one criterion does not change any
    /// other.
    /// </summary>
    public CommodityFilter_Beautyglasses()
    {
        // 初始化过滤器 - 不限制全部选择；返回全部商品[storeCode : 0]
        c_brand_id = new List<string>() { _c.Limited_AllPosition };
        c_color_id = new List<string>() { _c.Limited_AllPosition };
        c_water = new List<string>() { _c.Limited_AllPosition };
        c_period_id = new List<string>() { _c.Limited_AllPosition };
        c_func_id = new List<string>() { _c.Limited_AllPosition };
        c_mat_id = new List<string>() { _c.Limited_AllPosition };
        c_diameter = new List<string>() { _c.Limited_AllPosition };
        c_curve = new List<string>() { _c.Limited_AllPosition };
        c_price = new List<string>() { _c.Limited_AllPosition };
    }

    public CommodityFilterTypeMananger commodityFilterType
    {
        get { return CommodityFilterTypeMananger.Filter_Beautyglasses; }
    }

    /// <summary>
    /// The getter hands out the stored list itself, so a caller that adds or removes entries
    /// changes this filter directly, and later readers see those edits; the setter drops the seeded
    /// entry by replacing the whole list.
    /// </summary>
    public List<string> brand_id
    {
        set { c_brand_id = value; }
        get { return c_brand_id; }
    }
    public List<string> color_id
    {
        set { c_color_id = value; }
        get { return c_color_id; }
    }
    public List<string> water
    {
        set { c_water = value; }
        get { return c_water; }
    }
    public List<string> period_id
    {
        set { c_period_id = value; }
        get { return c_period_id; }
    }
    public List<string> func_id
    {
        set { c_func_id = value; }
        get { return c_func_id; }
    }
    public List<string> mat_id
    {
        set { c_mat_id = value; }
        get { return c_mat_id; }
    }
    public List<string> diameter
    {
        set { c_diameter = value; }
        get { return c_diameter; }
    }
    public List<string> curve
    {
        set { c_curve = value; }
        get { return c_curve; }
    }
    public List<string> price
    {
        set { c_price = value; }
        get { return c_price; }
    }

    /// <summary>
    /// The constructor does not touch start_index or filter_count, so both read 0 on a new filter,
    /// and commodityFilterState holds its enum's zero value.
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
    private List<string> c_color_id;
    private List<string> c_water;
    private List<string> c_period_id;
    private List<string> c_func_id;
    private List<string> c_mat_id;
    private List<string> c_diameter;
    private List<string> c_curve;
    private List<string> c_price;
    private int c_start_index;
    private int c_filter_count;
    private CommodityFilterStateMananger c_commodityFilterState;

}
