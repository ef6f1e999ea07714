using System;
using UnityEngine;

/// <summary>
/// 订单中镜片挂件内容构造
/// </summary>
[System.Serializable]
public class CommodityOrder_Lens : ICommodityOrder {

    #region 变量
    /// <summary> 关联ID </summary>
    private string o_relationKey;
    /// <summary> 数量 </summary>
    private int o_count = 0;
    /// <summary> 是否是同一规格订单 </summary>
    private bool o_has_special = false;
    /// <summary> 右眼订单数量 </summary>
    private int o_r_eye_count = 0;
    /// <summary> 左眼订单数量 </summary>
    private int o_l_eye_count = 0;
    /// <summary> PD </summary>
    private string o_pd = string.Empty;
    /// <summary> 颜色ID </summary>
    private string o_color_id = string.Empty;
    /// <summary> 颜色名称 </summary>
    private string o_color_name = string.Empty;

    /// <summary> 是否有其他验光项目 </summary>
    private bool o_has_optometry = true;
    /// <summary> 是否为近视镜 </summary>
    private bool o_has_myopic = true;
    #region 验光参数
    #region 近视验光参数
    /// <summary> 右眼度数 </summary>
    private string o_r_sph = string.Empty;
    /// <summary> 左眼度数 </summary>
    private string o_l_sph = string.Empty;
    /// <summary> 右眼柱镜 </summary>
    private string o_r_cyl = string.Empty;
    /// <summary> 左眼柱镜 </summary>
    private string o_l_cyl = string.Empty;
    /// <summary> 右眼轴位 </summary>
    private string o_r_aixs = string.Empty;
    /// <summary> 左眼轴位 </summary>
    private string o_l_aixs = string.Empty;
    /// <summary> 右眼棱镜度 </summary>
    private string o_r_mpd = string.Empty;
    /// <summary> 左眼棱镜度 </summary>
    private string o_l_mpd = string.Empty;
    /// <summary> 右眼棱镜方向 </summary>
    private string o_r_mpv = string.Empty;
    /// <summary> 左眼棱镜方向 </summary>
    private string o_l_mpv = string.Empty;
    #endregion
    #region 近视辅助验光参数
    /// <summary> 顶点距离 </summary>
    private string o_pv = string.Empty;
    /// <summary> 右眼角膜镜 </summary>
    private string o_r_cv = string.Empty;
    /// <summary> 左眼角膜镜 </summary>
    private string o_l_cv = string.Empty;
    /// <summary> 右眼近用下加光度 </summary>
    private string o_r_nl = string.Empty;
    /// <summary> 左眼近用下加光度 </summary>
    private string o_l_nl = string.Empty;
    /// <summary> 右眼中间视加光度 </summary>
    private string o_r_cc = string.Empty;
    /// <summary> 左眼中间视加光度 </summary>
    private string o_l_cc = string.Empty;
    #endregion
    #region 非近视验光参数
    /// <summary> 右眼斜视度数 </summary>
    private string o_r_strabismus = string.Empty;
    /// <summary> 左眼斜视度数 </summary>
    private string o_l_strabismus = string.Empty;
    /// <summary> 右眼PMS值 </summary>
    private string o_r_pms = string.Empty;
    /// <summary> 左眼PMS值 </summary>
    private string o_l_pms = string.Empty;
    /// <summary> 验光师备注 </summary>
    private string o_remarks = string.Empty;
    #endregion
    #endregion
    #endregion
    #region 属性
    /// <summary> 关联ID </summary>
    public string relationKey {
        // This is the only string field here with no initializer, so it reads null, not empty,
        // until it is assigned.
        get { return this.o_relationKey; }
        set { this.o_relationKey = value; }
    }
    /// <summary> 数量 </summary>
    public int count {
        // Plain pass-through with no range check. Zero or negative values are stored as given, and
        // the default is 0.
        get { return this.o_count; }
        set { this.o_count = value; }
    }
    /// <summary> 颜色ID </summary>
    public string color_id{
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
        // Starts true, so a new lens order reads as having other optometry items until a caller
        // clears the flag.
        get { return this.o_has_optometry; }
        set { this.o_has_optometry = value; }
    }
    /// <summary> 是否为近视镜 </summary>
    public bool has_myopic {
        // Starts true. Both the myopic group (sph to cc) and the non-myopic group (strabismus,
        // pms, remarks) always exist, and this flag does not empty the group that does not apply.
        get { return this.o_has_myopic; }
        set { this.o_has_myopic = value; }
    }

    /// <summary> 是否是同一规格订单 </summary>
    public bool has_special {
        // Only a stored flag. Nothing in this class ties it to count or to the per-eye counts.
        get { return this.o_has_special; }
        set { this.o_has_special = value; }
    }
    /// <summary> 右眼订单数量 </summary>
    public int r_eye_count {
        // Kept apart from count. Nothing here adds r_eye_count and l_eye_count into count or
        // checks them against each other.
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
        // Every prescription value in this class is plain text, defaults to an empty string, and
        // is stored without parsing. Callers must convert and validate before doing any
        // arithmetic.
        get { return this.o_r_sph; }
        set { this.o_r_sph = value; }
    }
    /// <summary> 左眼度数 </summary>
    public string l_sph {
        get { return this.o_l_sph; }
        set { this.o_l_sph = value; }
    }
    /// <summary> PD </summary>
    public string pd {
        // PD is a single value shared by both eyes, unlike the per-eye r_ and l_ fields.
        get { return this.o_pd; }
        set { this.o_pd = value; }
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
    public string r_aixs{
        // Axis is stored as text with no 0 to 180 or numeric check.
        get { return this.o_r_aixs; }
        set { this.o_r_aixs = value; }
    }
    /// <summary> 左眼轴位 </summary>
    public string l_aixs {
        get { return this.o_l_aixs; }
        set { this.o_l_aixs = value; }
    }
    /// <summary> 右眼棱镜度 </summary>
    public string r_mpd {
        // Prism amount and base direction are separate strings. Nothing requires r_mpv to be set
        // when r_mpd is, or the reverse.
        get { return this.o_r_mpd; }
        set { this.o_r_mpd = value; }
    }
    /// <summary> 左眼棱镜度 </summary>
    public string l_mpd {
        get { return this.o_l_mpd; }
        set { this.o_l_mpd = value; }
    }
    /// <summary> 右眼棱镜方向 </summary>
    public string r_mpv {
        get { return this.o_r_mpv; }
        set { this.o_r_mpv = value; }
    }
    /// <summary> 左眼棱镜方向 </summary>
    public string l_mpv {
        get { return this.o_l_mpv; }
        set { this.o_l_mpv = value; }
    }

    /// <summary> 顶点距离 </summary>
    public string pv {
        // Vertex distance is one value for both eyes, like pd.
        get { return this.o_pv; }
        set { this.o_pv = value; }
    }
    /// <summary> 右眼角膜镜 </summary>
    public string r_cv {
        get { return this.o_r_cv; }
        set { this.o_r_cv = value; }
    }
    /// <summary> 左眼角膜镜 </summary>
    public string l_cv {
        get { return this.o_l_cv; }
        set { this.o_l_cv = value; }
    }
    /// <summary> 右眼近用下加光度 </summary>
    public string r_nl {
        // The near addition and the intermediate addition (cc) are kept in independent fields. No
        // relation between them is enforced.
        get { return this.o_r_nl; }
        set { this.o_r_nl = value; }
    }
    /// <summary> 左眼近用下加光度 </summary>
    public string l_nl {
        get { return this.o_l_nl; }
        set { this.o_l_nl = value; }
    }
    /// <summary> 右眼中间视加光度 </summary>
    public string r_cc {
        get { return this.o_r_cc; }
        set { this.o_r_cc = value; }
    }
    /// <summary> 左眼中间视加光度 </summary>
    public string l_cc {
        get { return this.o_l_cc; }
        set { this.o_l_cc = value; }
    }

    /// <summary> 右眼斜视度数 </summary>
    public string r_strabismus {
        get { return this.o_r_strabismus; }
        set { this.o_r_strabismus = value; }
    }
    /// <summary> 左眼斜视度数 </summary>
    public string l_strabismus {
        get { return this.o_l_strabismus; }
        set { this.o_l_strabismus = value; }
    }
    /// <summary> 右眼PMS值 </summary>
    public string r_pms {
        get { return this.o_r_pms; }
        set { this.o_r_pms = value; }
    }
    /// <summary> 左眼PMS值 </summary>
    public string l_pms {
        get { return this.o_l_pms; }
        set { this.o_l_pms = value; }
    }
    /// <summary> 验光师备注 </summary>
    public string remarks {
        // Free text for remarks. Any length and any characters are stored unchanged.
        get { return this.o_remarks; }
        set { this.o_remarks = value; }
    }

    #endregion
}
