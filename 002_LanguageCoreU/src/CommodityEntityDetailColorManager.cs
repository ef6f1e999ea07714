/*
 * Serializable record for one colour option in a product detail: id, name, SKU code, swatch image,
 * preview image list and stock, exposed through plain pass-through properties.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 具体详情中的色组信息
/// </summary>
[Serializable]
public class CommodityEntityDetailColorManager
{
    /// <summary>
    /// "-1" is the starting id, so a record not yet filled from data can be told apart by comparing
    /// with it.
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
    /// Null until assigned, unlike the string fields, which start empty.
    /// </summary>
    private List<string> c_color_preview_imgArray;
    /// <summary>
    /// 颜色对应模型图片，1现实、2虚拟
    /// </summary>
    public List<string> color_preview_imgArray
    {
        get
        {
            return c_color_preview_imgArray;
        }
        set
        {
            c_color_preview_imgArray = value;
        }
    }

    /// <summary>
    /// Starts at -1, which differs from a real stock of 0, so callers can tell an unset stock from
    /// an empty one.
    /// </summary>
    private int c_stock = -1;
    /// <summary>
    /// 库存
    /// </summary>
    public int stock
    {
        get
        {
            return c_stock;
        }
        set
        {
            c_stock = value;
        }
    }
}
