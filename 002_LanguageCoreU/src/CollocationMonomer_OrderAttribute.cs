using UnityEngine;
using System;

/// <summary>
/// 具体的订单属性
/// </summary>
[Serializable]
public class CollocationMonomer_OrderAttribute
{
    /// <summary>
    /// 购买状态
    /// </summary>
    public BuyTypeManager BuyState = BuyTypeManager.Purchase;

    /// <summary>
    /// 颜色的id
    /// </summary>
    public string color_id = "-2";
    /// <summary>
    /// 镜架脸宽
    /// </summary>
    public string face_width = string.Empty;
    /// <summary>
    /// 眼镜腿长度
    /// </summary>
    public string glasses_legs_length = string.Empty;
    /// <summary>
    /// 鼻梁距
    /// </summary>
    public string nasal_spacin = string.Empty;
    /// <summary>
    /// 是度数有误为false
    /// </summary>
    public bool is_fillin = true;
    /// <summary>
    /// 是否近视
    /// </summary>
    public bool is_myopic = true;
    /// <summary>
    /// 解析度右
    /// </summary>
    public string r_sph = string.Empty;
    /// <summary>
    /// 解析度左
    /// </summary>
    public string l_sph = string.Empty;
    /// <summary>
    /// 双瞳距
    /// </summary>
    public string pd = string.Empty;
    /// <summary>
    /// 散光右
    /// </summary>
    public string r_cyl = string.Empty;
    /// <summary>
    /// 散光左
    /// </summary>
    public string l_cyl = string.Empty;
    /// <summary>
    /// 轴位右
    /// </summary>
    public string r_aixs = string.Empty;
    /// <summary>
    /// 轴位左
    /// </summary>
    public string l_aixs = string.Empty;
    /// <summary>
    /// 瞳高右
    /// </summary>
    public string r_mpd = string.Empty;
    /// <summary>
    /// 瞳高左
    /// </summary>
    public string l_mpd = string.Empty;
    /// <summary>
    /// 眼屈光单位右
    /// </summary>
    public string r_mpv = string.Empty;
    /// <summary>
    /// 眼屈光单位左
    /// </summary>
    public string l_mpv = string.Empty;
    /// <summary>
    /// 垂距
    /// </summary>
    public string pv = string.Empty;
    /// <summary>
    /// 镜片直径右
    /// </summary>
    public string r_cv = string.Empty;
    /// <summary>
    /// 镜片直径左
    /// </summary>
    public string l_cv = string.Empty;
    /// <summary>
    /// 镜片名称右
    /// </summary>
    public string r_nl = string.Empty;
    /// <summary>
    /// 镜片名称左
    /// </summary>
    public string l_nl = string.Empty;
    /// <summary>
    /// 色差右
    /// </summary>
    public string r_cc = string.Empty;
    /// <summary>
    /// 色差左
    /// </summary>
    public string l_cc = string.Empty;
    /// <summary>
    /// 斜度右
    /// </summary>
    public string r_strabismus = string.Empty;
    /// <summary>
    /// 斜度左
    /// </summary>
    public string l_strabismus = string.Empty;
    /// <summary>
    /// 在计算瞳距内(近距离瞳距)右
    /// </summary>
    public string r_pms = string.Empty;
    /// <summary>
    /// 在计算瞳距内(近距离瞳距)左
    /// </summary>
    public string l_pms = string.Empty;
    /// <summary>
    /// 备注文本
    /// </summary>
    public string remarks = string.Empty;
    /// <summary>
    /// 有柱镜
    /// </summary>
    public bool has_cyl = false;
}
