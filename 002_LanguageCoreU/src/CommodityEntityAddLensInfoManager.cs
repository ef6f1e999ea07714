/*
 * Serializable group of lens options under one series id and brand, both starting at "-1", holding
 * a list of AddLensEntityManager entries.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 镜片对象表
/// </summary>
[Serializable]
public class CommodityEntityAddLensInfoManager
{
    private string c_id = "-1";
    /// <summary>
    /// 镜片系列id
    /// </summary>
    public string id
    {
        get
        {
            return c_id;
        }
        set
        {
            c_id = value;
        }
    }

    /// <summary>
    /// The brand uses the same "-1" placeholder as the id rather than an empty string.
    /// </summary>
    private string c_brand = "-1";
    /// <summary>
    /// 镜片的品牌
    /// </summary>
    public string brand
    {
        get
        {
            return c_brand;
        }
        set
        {
            c_brand = value;
        }
    }


    /// <summary>
    /// Null until assigned, so callers check it before iterating the lens entries.
    /// </summary>
    private List<AddLensEntityManager> c_addLensEntityArray;
    /// <summary>
    /// 附加信息
    /// </summary>
    public List<AddLensEntityManager> addLensEntityArray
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
}
