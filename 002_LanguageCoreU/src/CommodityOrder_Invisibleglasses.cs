using System;
using UnityEngine;

/// <summary>
/// 订单中隐形眼镜内容构造
/// </summary>
[System.Serializable]
public class CommodityOrder_Invisibleglasses : ICommodityOrder {

    #region 变量
    /// <summary> 数量 </summary>
    private int o_count = 0;
    /// <summary> 是否是同一规格订单 </summary>
    private bool o_has_special = false;
    /// <summary> 右眼订单数量 </summary>
    private int o_r_eye_count = 0;
    /// <summary> 左眼订单数量 </summary>
    private int o_l_eye_count = 0;

    /// <summary> 颜色ID </summary>
    private string o_color_id = string.Empty;
    /// <summary> 颜色名称 </summary>
    private string o_color_name = string.Empty;
    /// <summary> 右眼度数 </summary>
    private string o_r_sph = string.Empty;
    /// <summary> 左眼度数 </summary>
    private string o_l_sph = string.Empty;

    /// <summary> 是否有其他验光项目 </summary>
    private bool o_has_optometry = true;
    /// <summary> 是否为近视镜 </summary>
    private bool o_has_myopic = true;
    #region 特殊验光
    /// <summary> 是否有散光项目 </summary>
    private bool o_has_cyl = false;
    /// <summary> 右眼柱镜 </summary>
    private string o_r_cyl = string.Empty;
    /// <summary> 左眼柱镜 </summary>
    private string o_l_cyl = string.Empty;
    /// <summary> 右眼轴位 </summary>
    private string o_r_aixs = string.Empty;
    /// <summary> 左眼轴位 </summary>
    private string o_l_aixs = string.Empty;
    #endregion
    #endregion
    #region 属性
    /// <summary> 数量 </summary>
    public int count{
        // Plain pass-through with no range check, so zero or negative values are stored as given.
        // The field starts at 0 until a caller sets it.
        get { return this.o_count; }
        set { this.o_count = value; }
    }
    /// <summary> 颜色ID </summary>
    public string color_id {
        // The ID and the name are set separately. Nothing keeps color_name matching color_id.
        get { return this.o_color_id; }
        set { this.o_color_id = value; }
    }
    /// <summary> 颜色名称 </summary>
    public string color_name {
        get { return this.o_color_name; }
        set { this.o_color_name = value; }
    }

    /// <summary> 是否有其他验光项目 </summary>
    public bool has_optometry {
        // Starts true, unlike has_cyl, which starts false. A new instance reads as having other
        // optometry items until a caller clears the flag.
        get { return this.o_has_optometry; }
        set { this.o_has_optometry = value; }
    }
    /// <summary> 是否为近视镜 </summary>
    public bool has_myopic {
        // Starts true, so an untouched order reads as myopic.
        get { return this.o_has_myopic; }
        set { this.o_has_myopic = value; }
    }

    /// <summary> 是否是同一规格订单 </summary>
    public bool has_special {
        // Only a stored flag. Nothing in this class ties it to count or to the per-eye counts
        // below.
        get { return this.o_has_special; }
        set { this.o_has_special = value; }
    }
    /// <summary> 右眼订单数量 </summary>
    public int r_eye_count {
        // Kept apart from count. The setters never add r_eye_count and l_eye_count into count or
        // check one against the other.
        get { return this.o_r_eye_count; }
        set { this.o_r_eye_count = value; }
    }
    /// <summary> 左眼订单数量 </summary>
    public int l_eye_count {
        get { return this.o_l_eye_count; }
        set { this.o_l_eye_count = value; }
    }
    /// <summary> 右眼度数 </summary>
    public string r_sph {
        // Sphere is kept as text, not a number. Any string, including null, is stored unchanged,
        // and an empty string is the default when none was entered.
        get { return this.o_r_sph; }
        set { this.o_r_sph = value; }
    }
    /// <summary> 左眼度数 </summary>
    public string l_sph {
        get { return this.o_l_sph; }
        set { this.o_l_sph = value; }
    }

    /// <summary> 是否有散光项目 </summary>
    public bool has_cyl {
        // Only a flag. Setting it to false does not clear r_cyl, l_cyl, r_aixs or l_aixs, so
        // earlier values stay readable.
        get { return this.o_has_cyl; }
        set { this.o_has_cyl = value; }
    }
    /// <summary> 右眼柱镜 </summary>
    public string r_cyl {
        get { return this.o_r_cyl; }
        set { this.o_r_cyl = value; }
    }
    /// <summary> 左眼柱镜 </summary>
    public string l_cyl {
        get { return this.o_l_cyl; }
        set { this.o_l_cyl = value; }
    }
    /// <summary> 右眼轴位 </summary>
    public string r_aixs {
        // Axis is stored as text with no 0 to 180 or numeric check.
        get { return this.o_r_aixs; }
        set { this.o_r_aixs = value; }
    }
    /// <summary> 左眼轴位 </summary>
    public string l_aixs {
        get { return this.o_l_aixs; }
        set { this.o_l_aixs = value; }
    }

    #endregion
}
