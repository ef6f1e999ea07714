/*
 * Serializable record for one colour of a frame item: id, name, SKU, price, image, total, left and
 * right counts, and stock, all exposed through plain pass-through properties.
 */
using System;

/// <summary>
/// 商品的颜色
/// </summary>
[Serializable]
public class CollocationMonomerColorManager
{
    /// <summary>
    /// "-1" marks an id that has not been set.
    /// </summary>
    private string c_id = "-1";
    /// <summary>
    /// ID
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

    private string c_color_name = string.Empty;
    /// <summary>
    /// 颜色名称
    /// </summary>
    public string color_name
    {
        get
        {
            return c_color_name;
        }
        set
        {
            c_color_name = value;
        }
    }

    private string c_sku_code = string.Empty;
    /// <summary>
    /// SKU编码
    /// </summary>
    public string sku_code
    {
        get
        {
            return c_sku_code;
        }
        set
        {
            c_sku_code = value;
        }
    }

    /// <summary>
    /// The price is a string starting at "0", so callers parse it before any arithmetic.
    /// </summary>
    private string c_price = "0";
    /// <summary>
    /// 价格
    /// </summary>
    public string price
    {
        get
        {
            return c_price;
        }
        set
        {
            c_price = value;
        }
    }

    private string c_color_img = string.Empty;
    /// <summary>
    /// 颜色图片
    /// </summary>
    public string color_img
    {
        get
        {
            return c_color_img;
        }
        set
        {
            c_color_img = value;
        }
    }

    /// <summary>
    /// Counts start at 0. Nothing here ties count to left_count plus right_count, so each one is
    /// updated on its own.
    /// </summary>
    private int c_count = 0;
    /// <summary>
    /// 单镜架的数量
    /// </summary>
    public int count
    {
        get
        {
            return c_count;
        }
        set
        {
            c_count = value;
        }
    }

    /// <summary>
    /// Left and right counts accept any int, negatives included, since the setters store the value
    /// unchanged.
    /// </summary>
    private int c_left_count = 0;
    /// <summary>
    /// 单镜架左的数量
    /// </summary>
    public int left_count
    {
        get
        {
            return c_left_count;
        }
        set
        {
            c_left_count = value;
        }
    }

    private int c_right_count = 0;
    /// <summary>
    /// 单镜架右的数量
    /// </summary>
    public int right_count
    {
        get
        {
            return c_right_count;
        }
        set
        {
            c_right_count = value;
        }
    }

    /// <summary>
    /// Starts at -1, so an unset stock differs from a real stock of 0. Nothing here stops the
    /// counts from going above it.
    /// </summary>
    private int i_stock = -1;
    /// <summary>
    /// 库存
    /// </summary>
    public int stock
    {
        get
        {
            return i_stock;
        }
        set
        {
            i_stock = value;
        }
    }
}
