/*
 * Serializable container for a product's detail data: colour options, lens groups and two lists of
 * text, exposed by plain pass-through properties.
 */
using System.Collections.Generic;
using System;

/// <summary>
/// 商品具体详情
/// </summary>
[Serializable]
public class CommodityEntityDetailManager
{
    /// <summary>
    /// All four lists start null, and nothing here creates them, so callers check each before use.
    /// </summary>
    private List<CommodityEntityDetailColorManager> c_colorArray;
    /// <summary>
    /// 颜色数组
    /// </summary>
    public List<CommodityEntityDetailColorManager> colorArray
    {
        get
        {
            return c_colorArray;
        }
        set
        {
            c_colorArray = value;
        }
    }

    /// <summary>
    /// Each lens group holds its own lens entries, so reaching a single lens takes two levels of
    /// lists.
    /// </summary>
    private List<CommodityEntityAddLensInfoManager> c_addLensEntityArray;
    /// <summary>
    /// 镜片附加信息
    /// </summary>
    public List<CommodityEntityAddLensInfoManager> addLensEntityArray
    {
        get
        {
            return c_addLensEntityArray;
        }
        set
        {
            c_addLensEntityArray = value;
        }
    }

    private List<string> c_commodityEntityTXTArray;
    /// <summary>
    /// 描述文本数组
    /// </summary>
    public List<string> commodityEntityTXTArray
    {
        get
        {
            return c_commodityEntityTXTArray;
        }
        set
        {
            c_commodityEntityTXTArray = value;
        }
    }


    /// <summary>
    /// Shares its summary with commodityEntityTXTArray, but the two lists are separate fields that
    /// are read and written independently.
    /// </summary>
    private List<string> c_commodityEntityDescribeArray;
    /// <summary>
    /// 描述文本数组
    /// </summary>
    public List<string> commodityEntityDescribeArray
    {
        get
        {
            return c_commodityEntityDescribeArray;
        }
        set
        {
            c_commodityEntityDescribeArray = value;
        }
    }
}
