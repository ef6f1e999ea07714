/*
 * Holds the data for one order behind ICommodityOrder: the selected relation keys and count, a
 * special flag, the chosen color and size values, and the optometry figures kept as paired r_ and
 * l_ strings. Every member is a property over a private field with no validation, so the object
 * only stores what callers assign. Most measurements are strings that start empty. The flags for
 * limit data, optometry and myopia start true, while has_special starts false.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 商品模型（实例） - 验光数据【继承 ICommodityOrder 接口】
/// </summary>
/// 
[System.Serializable]
public class CommodityOrder_Frame : ICommodityOrder {


    /// <summary>
    /// The key list starts null and count starts at 0. Nothing here ties count to the number of
    /// keys, so callers must set both.
    /// </summary>
    public List<string> relationKeyArr
    {
        set { o_relationKeyArr = value; }
        get { return o_relationKeyArr; }
    }
    public int count
    {
        set { o_count = value; }
        get { return o_count; }
    }
    public bool has_special
    {
        set { o_has_special = value; }
        get { return o_has_special; }
    }
    //***===临时存储用户的款型信息===***//
    public string color_id
    {
        set { o_color_id = value; }
        get { return o_color_id; }
    }
    public string color_name
    {
        set { o_color_name = value; }
        get { return o_color_name; }
    }
    public string face_width
    {
        set { o_face_width = value; }
        get { return o_face_width; }
    }
    public string glasses_legs_length
    {
        set { o_glasses_legs_length = value; }
        get { return o_glasses_legs_length; }
    }
    public string nasal_spacin
    {
        set { o_nasal_spacin = value; }
        get { return o_nasal_spacin; }
    }
    //***===【核心数据：生产订单所需数据】===***//
    /// 基础数据
    public bool has_limit_data
    {
        set { o_has_limit_data = value; }
        get { return o_has_limit_data; }
    }
    /// <summary>
    /// All three flags default to true, so a fresh order reports limit data, optometry and myopia
    /// as present until a caller clears them.
    /// </summary>
    public bool has_optometry
    {
        set { o_has_optometry = value; }
        get { return o_has_optometry; }
    }
    public bool has_myopic
    {
        set { o_has_myopic = value; }
        get { return o_has_myopic; }
    }
    /// <summary>
    /// Optometry values are strings, empty by default, so no numeric range or format is enforced
    /// here; a consumer must parse them and decide how to treat an unset value.
    /// </summary>
    public string r_sph
    {
        set { o_r_sph = value; }
        get { return o_r_sph; }
    }
    public string l_sph
    {
        set { o_l_sph = value; }
        get { return o_l_sph; }
    }
    public string pd
    {
        set { o_pd = value; }
        get { return o_pd; }
    }
    public string r_cyl
    {
        set { o_r_cyl = value; }
        get { return o_r_cyl; }
    }
    public string l_cyl
    {
        set { o_l_cyl = value; }
        get { return o_l_cyl; }
    }
    public string r_aixs
    {
        set { o_r_aixs = value; }
        get { return o_r_aixs; }
    }
    public string l_aixs
    {
        set { o_l_aixs = value; }
        get { return o_l_aixs; }
    }
    public string r_mpd
    {
        set { o_r_mpd = value; }
        get { return o_r_mpd; }
    }
    public string l_mpd
    {
        set { o_l_mpd = value; }
        get { return o_l_mpd; }
    }
    public string r_mpv
    {
        set { o_r_mpv = value; }
        get { return o_r_mpv; }
    }
    public string l_mpv
    {
        set { o_l_mpv = value; }
        get { return o_l_mpv; }
    }
    /// <summary>
    /// pv is a single value with no r_ or l_ pair, unlike the per-side mpv values above it.
    /// </summary>
    public string pv
    {
        set { o_pv = value; }
        get { return o_pv; }
    }
    public string r_cv
    {
        set { o_r_cv = value; }
        get { return o_r_cv; }
    }
    public string l_cv
    {
        set { o_l_cv = value; }
        get { return o_l_cv; }
    }
    public string r_nl
    {
        set { o_r_nl = value; }
        get { return o_r_nl; }
    }
    public string l_nl
    {
        set { o_l_nl = value; }
        get { return o_l_nl; }
    }
    public string r_cc
    {
        set { o_r_cc = value; }
        get { return o_r_cc; }
    }
    public string l_cc
    {
        set { o_l_cc = value; }
        get { return o_l_cc; }
    }
    public string r_strabismus
    {
        set { o_r_strabismus = value; }
        get { return o_r_strabismus; }
    }
    public string l_strabismus
    {
        set { o_l_strabismus = value; }
        get { return o_l_strabismus; }
    }
    public string r_pms
    {
        set { o_r_pms = value; }
        get { return o_r_pms; }
    }
    public string l_pms
    {
        set { o_l_pms = value; }
        get { return o_l_pms; }
    }
    /// <summary>
    /// Free text, empty by default, with no length limit enforced here.
    /// </summary>
    public string remarks
    {
        set { o_remarks = value; }
        get { return o_remarks; }
    }


    ///临时存储数据 - 选择的款型相关信息
    private List<string> o_relationKeyArr;
    /// <summary>
    /// Count and the special flag rely on the language defaults, 0 and false.
    /// </summary>
    private int o_count;
    private bool o_has_special;

    private string o_color_id = string.Empty;       //暂存颜色ID - 用于查询订单基础数据
    private string o_color_name = string.Empty;     //暂存颜色名称 - 用于查询订单基础数据
    private string o_face_width = string.Empty;     //暂存选择的脸宽数据 - 方便查询订单数据
    private string o_glasses_legs_length = string.Empty;        //暂存脸的眼腿数据 - 同上
    private string o_nasal_spacin = string.Empty;               //暂存脸的鼻托间距 - 同上



    ///核心数据 - 订单生成所需数据
    private bool o_has_limit_data = true;
    private bool o_has_optometry = true;
    private bool o_has_myopic = true;

    private string o_r_sph = string.Empty;
    private string o_l_sph = string.Empty;
    private string o_pd = string.Empty;
    private string o_r_cyl = string.Empty;
    private string o_l_cyl = string.Empty;
    private string o_r_aixs = string.Empty;
    private string o_l_aixs = string.Empty;

    /// <summary>
    /// The second group of per-side measurements follows the same rule: empty strings until
    /// assigned, and no parsing or checks in the setters.
    /// </summary>
    private string o_r_mpd = string.Empty;
    private string o_l_mpd = string.Empty;
    private string o_r_mpv = string.Empty;
    private string o_l_mpv = string.Empty;
    private string o_pv = string.Empty;
    private string o_r_cv = string.Empty;
    private string o_l_cv = string.Empty;
    private string o_r_nl = string.Empty;
    private string o_l_nl = string.Empty;
    private string o_r_cc = string.Empty;
    private string o_l_cc = string.Empty;
    private string o_r_strabismus = string.Empty;
    private string o_l_strabismus = string.Empty;
    private string o_r_pms = string.Empty;
    private string o_l_pms = string.Empty;
    private string o_remarks = string.Empty;


}
