/*
 * Carries the criteria for a sunglasses query behind ICommodityFilter: six lists for brand,
 * gender, type, material, face and price, plus paging fields and a state value. Each list starts
 * as its own one-entry list holding _c.Limited_AllPosition. commodityFilterType always returns
 * Filter_Sunglasses.
 */
using System.Collections.Generic;

/// <summary>
/// 商品模型（实例） - 筛选变量【继承 ICommodityFilter 接口】
/// </summary>
/// 
[System.Serializable]
public class CommodityFilter_Sunglasses : ICommodityFilter {

    public CommodityFilter_Sunglasses()
    {
        // 初始化过滤器 - 不限制全部选择；返回全部商品[storeCode : 0]
        c_brand_id = new List<string>() { _c.Limited_AllPosition };
        c_gender_id = new List<string>() { _c.Limited_AllPosition };
        c_type_id = new List<string>() { _c.Limited_AllPosition };
        c_mat_id = new List<string>() { _c.Limited_AllPosition };
        c_face_id = new List<string>() { _c.Limited_AllPosition };
        c_price = new List<string>() { _c.Limited_AllPosition };
    }

    public CommodityFilterTypeMananger commodityFilterType
    {
        get { return CommodityFilterTypeMananger.Filter_Sunglasses; }
    }

    /// <summary>
    /// The setter replaces the stored list reference without checks, and the getter returns that
    /// same list. A caller that adds an entry to the returned list without removing the seeded one
    /// ends up with both entries.
    /// </summary>
    public List<string> brand_id
    {
        set { c_brand_id = value; }
        get { return c_brand_id; }
    }
    public List<string> gender_id
    {
        set { c_gender_id = value; }
        get { return c_gender_id; }
    }
    public List<string> type_id
    {
        set { c_type_id = value; }
        get { return c_type_id; }
    }
    public List<string> mat_id
    {
        set { c_mat_id = value; }
        get { return c_mat_id; }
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
    /// Both paging ints start at 0, and commodityFilterState at its enum's zero value, because the
    /// constructor does not touch them.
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
    private List<string> c_gender_id;
    private List<string> c_type_id;
    private List<string> c_mat_id;
    private List<string> c_face_id;
    private List<string> c_price;
    private int c_start_index;
    private int c_filter_count;
    private CommodityFilterStateMananger c_commodityFilterState;

}
