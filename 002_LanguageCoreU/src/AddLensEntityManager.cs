/*
 * Serializable record for one lens option: id, title, image, price, refractive value, the sphere,
 * cylinder and axis ranges it supports, and a customization flag. Every value, the numeric ones
 * included, is kept as a string and returned unchanged. Callers must parse the values and compare
 * lower and upper limits themselves.
 */
using System;

/// <summary>
/// 详情数据添加镜片对象
/// </summary>
[Serializable]
public class AddLensEntityManager
{
    /// <summary>
    /// "-1" marks an id that has not been filled in.
    /// </summary>
    private string a_lens_id = "-1";
    /// <summary>
    /// 镜片的Id
    /// </summary>
    public string lens_id
    {
        get
        {
            return a_lens_id;
        }
        set
        {
            a_lens_id = value;
        }
    }

    private string a_first_title = string.Empty;
    /// <summary>
    /// 标题
    /// </summary>
    public string first_title
    {
        get
        {
            return a_first_title;
        }
        set
        {
            a_first_title = value;
        }
    }

    private string a_lens_img = string.Empty;
    /// <summary>
    /// 镜片图像
    /// </summary>
    public string lens_img
    {
        get
        {
            return a_lens_img;
        }
        set
        {
            a_lens_img = value;
        }
    }

    /// <summary>
    /// The price also starts at "-1", which a caller that parses it gets as a negative number
    /// rather than as a missing price.
    /// </summary>
    private string a_sale_price = "-1";
    /// <summary>
    /// 销售价格
    /// </summary>
    public string sale_price
    {
        get
        {
            return a_sale_price;
        }
        set
        {
            a_sale_price = value;
        }
    }

    private string a_refractiveValue = "0";
    /// <summary>
    /// 屈光度
    /// </summary>
    public string refractiveValue
    {
        get
        {
            return a_refractiveValue;
        }
        set
        {
            a_refractiveValue = value;
        }
    }

    /// <summary>
    /// Range limits start at "0.00" with two decimals. A caller that parses them gets 0 at both
    /// ends, a range holding only zero until real limits are set.
    /// </summary>
    private string a_rd_lower_limit = "0.00";
    /// <summary>
    /// 近视球镜范围下限
    /// </summary>
    public string rd_lower_limit
    {
        get
        {
            return a_rd_lower_limit;
        }
        set
        {
            a_rd_lower_limit = value;
        }
    }

    private string a_rd_upper_limit = "0.00";
    /// <summary>
    /// 近视球镜范围上限
    /// </summary>
    public string rd_upper_limit
    {
        get
        {
            return a_rd_upper_limit;
        }
        set
        {
            a_rd_upper_limit = value;
        }
    }

    /// <summary>
    /// Cylinder limits share the format and default of the sphere limits, and nothing here checks
    /// that the lower limit is not above the upper one.
    /// </summary>
    private string a_as_lower_limit = "0.00";
    /// <summary>
    /// 散光度数范围下限
    /// </summary>
    public string as_lower_limit
    {
        get
        {
            return a_as_lower_limit;
        }
        set
        {
            a_as_lower_limit = value;
        }
    }


    private string a_as_upper_limit = "0.00";
    /// <summary>
    /// 散光度数范围上限
    /// </summary>
    public string as_upper_limit
    {
        get
        {
            return a_as_upper_limit;
        }
        set
        {
            a_as_upper_limit = value;
        }
    }


    /// <summary>
    /// Axis limits start at "0" with no decimals, unlike the sphere and cylinder limits.
    /// </summary>
    private string a_axial_lower_limit = "0";
    /// <summary>
    /// 配镜轴向下限
    /// </summary>
    public string axial_lower_limit
    {
        get
        {
            return a_axial_lower_limit;
        }
        set
        {
            a_axial_lower_limit = value;
        }
    }

    private string a_axial_upper_limit = "0";
    /// <summary>
    /// 配镜轴向上限
    /// </summary>
    public string axial_upper_limit
    {
        get
        {
            return a_axial_upper_limit;
        }
        set
        {
            a_axial_upper_limit = value;
        }
    }


    /// <summary>
    /// The default "0" marks a new record as customized under the rule in the summary below. Any
    /// other string is stored without checks.
    /// </summary>
    private string a_customization = "0";
    /// <summary>
    /// 1 非定制  0定制
    /// </summary>
    public string customization
    {
        get
        {
            return a_customization;
        }
        set
        {
            a_customization = value;
        }
    }
}
