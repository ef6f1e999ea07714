using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 验光详情 页面的 数据
/// </summary>
[System.Serializable]
public class LookOptometryParameters {
    /// <summary>
    /// 页面面板
    /// </summary>
    public GameObject LookOptometryDatePanel;

    /// <summary>
    /// 脸型相关
    /// </summary>
    public GameObject LookOptometryDate_face_data;

    /// <summary>
    /// 脸宽 文本
    /// </summary>
    public Text LookOptometryDate_FaceWidth;

    /// <summary>
    /// 镜腿长度 文本
    /// </summary>
    public Text LookOptometryDate_GlassesLegsLength;

    /// <summary>
    /// 鼻间距 文本
    /// </summary>
    public Text LookOptometryDate_NasalSpacing;

    /// <summary>
    /// 验光相关
    /// </summary>
    public GameObject LookOptometryDate_optometry_data;

    /// <summary>
    /// 近视度数 - 0、远视度数 - 1、等待验光 - 2
    /// </summary>
    public Text LookOptometryDate_optometry_type;

    /// <summary>
    /// 右眼度数 文本
    /// </summary>
    public Text LookOptometryDate_sph_r_text;

    /// <summary>
    /// 左眼度数 文本
    /// </summary>
    public Text LookOptometryDate_sph_l_text;

    /// <summary>
    /// 右眼度数 - 冗余
    /// </summary>
    public GameObject LookOptometryDate_CylOptometry;

    /// <summary>
    /// 右眼柱镜 近视望远镜 文本 - 冗余
    /// </summary>
    public Text LookOptometryDate_cyl_r_text;

    /// <summary>
    /// 左眼柱镜 近视望远镜 文本 - 冗余
    /// </summary>
    public Text LookOptometryDate_cyl_l_text;

    /// <summary>
    /// 散光度数 - 冗余
    /// </summary>
    public GameObject LookOptometryDate_OptometryData2;

    /// <summary>
    /// 散光轴向 - 冗余
    /// </summary>
    public GameObject LookOptometryDate_AxisOptometry;

    /// <summary>
    /// 右眼散光轴向 文本 - 冗余
    /// </summary>
    public Text LookOptometryDate_axis_r_text;

    /// <summary>
    /// 左眼散光轴向 文本 - 冗余
    /// </summary>
    public Text LookOptometryDate_axis_l_text;

    /// <summary>
    /// 瞳距瞳高
    /// </summary>
    public GameObject LookOptometryDate_PDOptometry;

    /// <summary>
    /// 瞳距
    /// </summary>
    public Text LookOptometryDate_pd_text;

    /// <summary>
    /// 更多选项
    /// </summary>
    public GameObject LookOptometryDate_MoreOptometryData;

    //未成年瞳距单眼
    public Text LookOptometryDate_mpd_r_text;

    /// <summary>
    /// Left eye text paired with the right one above; this view shows as text what the cart panel
    /// edits through dropdowns.
    /// </summary>
    public Text LookOptometryDate_mpd_l_text;

    //未成年瞳高
    public Text LookOptometryDate_mpv_r_text;

    /// <summary>
    /// Left eye text paired with the right one above.
    /// </summary>
    public Text LookOptometryDate_mpv_l_text;

    //调节性内斜视 焦距
    public Text LookOptometryDate_pv_text;

    //调节性内斜视 正透镜
    public Text LookOptometryDate_cv_r_text;

    /// <summary>
    /// Left eye text paired with the right one above.
    /// </summary>
    public Text LookOptometryDate_cv_l_text;

    //显率值 
    public Text LookOptometryDate_nl_r_text;

    /// <summary>
    /// Left eye text paired with the right one above.
    /// </summary>
    public Text LookOptometryDate_nl_l_text;


    //集合值
    public Text LookOptometryDate_cc_r_text;

    /// <summary>
    /// Left eye text paired with the right one above.
    /// </summary>
    public Text LookOptometryDate_cc_l_text;

    //斜视度数
    public Text LookOptometryDate_strabismus_r_text;

    /// <summary>
    /// Left eye text paired with the right one above.
    /// </summary>
    public Text LookOptometryDate_strabismus_l_text;

    //近点距离
    public Text LookOptometryDate_pms_r_text;

    /// <summary>
    /// Left eye text paired with the right one above.
    /// </summary>
    public Text LookOptometryDate_pms_l_text;

    /// <summary>
    /// 备注信息
    /// </summary>
    public Text LookOptometryDate_remarks_text;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public Button CloseButton;

}
