/*
 * Carries the criteria for a lens commodity query behind ICommodityFilter: brand, coating,
 * refractive, material and price lists, plus paging fields and a state value. The constructor
 * fills each of the five lists with one _c.Limited_AllPosition entry. commodityFilterType has no
 * setter and always returns Filter_Lens.
 */
using System.Collections.Generic;

/// <summary>
/// 商品模型（实例） - 筛选变量【继承 ICommodityFilter 接口】
/// </summary>
/// 
[System.Serializable]
public class CommodityFilter_Lens : ICommodityFilter {

    /// <summary>
    /// Each criterion gets its own new list, so later additions to one list leave the others
    /// unchanged.
    /// </summary>
    public CommodityFilter_Lens()
    {
        // 初始化过滤器 - 不限制全部选择；返回全部商品[storeCode : 0]
        c_brand_id = new List<string>() { _c.Limited_AllPosition };
        c_coated_id = new List<string>() { _c.Limited_AllPosition };
        c_refractive_id = new List<string>() { _c.Limited_AllPosition };
        c_mat_id = new List<string>() { _c.Limited_AllPosition };
        c_price = new List<string>() { _c.Limited_AllPosition };
    }

    public CommodityFilterTypeMananger commodityFilterType
    {
        get { return CommodityFilterTypeMananger.Filter_Lens; }
    }

    /// <summary>
    /// The list is stored and returned by reference with no checks. Replacing it through the setter
    /// drops the seeded entry, while changing the returned list edits this filter in place.
    /// </summary>
    public List<string> brand_id
    {
        set { c_brand_id = value; }
        get { return c_brand_id; }
    }
    public List<string> coated_id
    {
        set { c_coated_id = value; }
        get { return c_coated_id; }
    }
    public List<string> refractive_id
    {
        set { c_refractive_id = value; }
        get { return c_refractive_id; }
    }
    public List<string> mat_id
    {
        set { c_mat_id = value; }
        get { return c_mat_id; }
    }
    public List<string> price
    {
        set { c_price = value; }
        get { return c_price; }
    }

    /// <summary>
    /// Not set by the constructor, so both start at 0.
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
    private List<string> c_coated_id;
    private List<string> c_refractive_id;
    private List<string> c_mat_id;
    private List<string> c_price;
    private int c_start_index;
    private int c_filter_count;
    private CommodityFilterStateMananger c_commodityFilterState;

}
