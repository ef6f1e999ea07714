using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商品属性 页面的 新建和撤销修改 数据
/// </summary>
[System.Serializable]
public class ShopCartAttributeParameters {
    /// <summary>
    /// 页面面板
    /// </summary>
    public GameObject ShopCartAttributePanel;

    /// <summary>
    /// 头像图
    /// </summary>
    public RawImage ShopCartAttribute_Head_image;

    /// <summary>
    /// Hidden in the inspector; it is set by code at runtime, not in the editor.
    /// </summary>
    [HideInInspector]
    public Texture Head_image;

    /// <summary>
    /// 第一个商品赋值
    /// </summary>
    public Text ShopCartAttribute_first_title;

    /// <summary>
    /// 第二个商品赋值
    /// </summary>
    public Text ShopCartAttribute_second_title;

    /// <summary>
    /// 真实价格
    /// </summary>
    public Text ShopCartAttribute_price_true;

    /// <summary>
    /// 假价格
    /// </summary>
    public Text ShopCartAttribute_price_false;

    #region 颜色 预览 数据赋值
    /// <summary>
    /// 颜色属性
    /// </summary>
    public GameObject ShopCartAttribute_color_preview;

    /// <summary>
    /// 颜色属性Item的父节点
    /// </summary>
    public Transform ShopCartAttribute_colorItemClone_parent;

    /// <summary>
    /// 颜色属性Item的克隆对象
    /// </summary>
    public GameObject ShopCartAttribute_colorItemClone;

    /// <summary>
    /// The two select textures are set at runtime to mark color items as chosen or not.
    /// </summary>
    [HideInInspector]
    public Texture ShopCartAttributePanel_colorItemClone_colorItem_select1;

    [HideInInspector]
    public Texture ShopCartAttributePanel_colorItemClone_colorItem_select2;
    #endregion

    #region 陈列数据 赋值 终端赋值
    /// <summary>
    /// 商品数据 
    /// </summary>
    public GameObject ShopCartAttribute_StatisticsDataPanel;

    /// <summary>
    /// 陈列数 
    /// </summary>
    public GameObject ShopCartAttribute_limit_data;

    /// <summary>
    /// 商品数量 
    /// </summary>
    public GameObject ShopCartAttribute_number_data;

    /// <summary>
    /// 选择数量 样式一
    /// </summary>
    public GameObject ShopCartAttribute_selectNumber_style1;
    /// <summary>
    /// 选择数量
    /// </summary>
    public Text ShopCartAttribute_selectNumber_style1_selectNumber;

    /// <summary>
    /// 选择数量 样式二
    /// </summary>
    public GameObject ShopCartAttribute_selectNumber_style2;

    /// <summary>
    /// 选择数量
    /// </summary>
    public Text ShopCartAttribute_selectNumber_style2_R_selectNumber;

    /// <summary>
    /// 选择数量
    /// </summary>
    public Text ShopCartAttribute_selectNumber_style2_L_selectNumber;
    #endregion

    #region 脸型 赋值
    /// <summary>
    /// 脸型相关
    /// </summary>
    public GameObject ShopCartAttribute_face_data;

    /// <summary>
    /// 脸宽区间 下拉列表
    /// </summary>
    public Dropdown ShopCartAttribute_FaceWidthDropdown;

    /// <summary>
    /// 镜腿长度区间 下拉列表
    /// </summary>
    public Dropdown ShopCartAttribute_GlassesLegsLengthDropdown;

    /// <summary>
    /// 鼻间距区间 下拉列表
    /// </summary>
    public Dropdown ShopCartAttribute_NasalSpacingDropdown;
    #endregion

    #region 验光数据
    /// <summary>
    /// 验光相关
    /// </summary>
    public GameObject ShopCartAttribute_optometry_data;

    /// <summary>
    /// 眼睛度数切换 - 近视
    /// </summary>
    public Toggle ShopCartAttribute_Myopic;

    /// <summary>
    /// 眼睛度数切换 - 远视
    /// </summary>
    public Toggle ShopCartAttribute_Hyperopia;

    /// <summary>
    /// 眼睛度数切换 - 等待验光 赋值0
    /// </summary>
    public Toggle ShopCartAttribute_WaitforOptometry;

    /// <summary>
    /// 右眼度数 下拉列表
    /// </summary>
    public Dropdown ShopCartAttribute_RightDegressDropdown;

    /// <summary>
    /// 左眼度数 下拉列表
    /// </summary>
    public Dropdown ShopCartAttribute_LeftDegressDropdown;

    /// <summary>
    /// 柱镜/近视望远镜 - 冗余
    /// </summary>
    public GameObject ShopCartAttribute_CylOptometry;
    /// <summary>
    /// 右眼柱镜/近视望远镜 下拉列表 - 冗余
    /// </summary>
    public Dropdown ShopCartAttribute_RightAstigmatismDropdown;

    /// <summary>
    /// 左眼柱镜/近视望远镜 下拉列表 - 冗余
    /// </summary>
    public Dropdown ShopCartAttribute_LeftAstigmatismDropdown;

    /// <summary>
    /// 散光度数 - 冗余
    /// </summary>
    public GameObject ShopCartAttribute_OptometryData2;
    /// <summary>
    /// 散光轴向 - 冗余
    /// </summary>
    public GameObject ShopCartAttribute_AxisOptometry;

    /// <summary>
    /// 右眼散光轴向 - 冗余
    /// </summary>
    public Dropdown ShopCartAttribute_RightAxialDropdown;

    /// <summary>
    /// 左眼散光轴向 - 冗余
    /// </summary>
    public Dropdown ShopCartAttribute_LeftAxialDropdown;

    /// <summary>
    /// 瞳距瞳高
    /// </summary>
    public GameObject ShopCartAttribute_PDOptometry;

    /// <summary>
    /// 瞳距
    /// </summary>
    public Dropdown ShopCartAttribute_PDDropdown;

    /// <summary>
    /// 更多选项
    /// </summary>
    public GameObject ShopCartAttribute_MoreOptometryData;

    //未成年瞳距单眼
    public Dropdown ShopCartAttribute_MPD_R_dropdown;

    /// <summary>
    /// Left eye value paired with the right one above.
    /// </summary>
    public Dropdown ShopCartAttribute_MPD_L_dropdown;

    //未成年瞳高
    public Dropdown ShopCartAttribute_MPV_R_dropdown;

    /// <summary>
    /// Left eye value paired with the right one above.
    /// </summary>
    public Dropdown ShopCartAttribute_MPV_L_dropdown;

    //调节性内斜视 焦距
    public Dropdown ShopCartAttribute_PV_dropdown;

    //调节性内斜视 正透镜
    public Dropdown ShopCartAttribute_CV_R_dropdown;

    /// <summary>
    /// Left eye value paired with the right one above.
    /// </summary>
    public Dropdown ShopCartAttribute_CV_L_dropdown;

    //显率值 
    public Dropdown ShopCartAttribute_NL_R_dropdown;

    /// <summary>
    /// Left eye value paired with the right one above.
    /// </summary>
    public Dropdown ShopCartAttribute_NL_L_dropdown;


    //集合值
    public Dropdown ShopCartAttribute_CC_R_dropdown;

    /// <summary>
    /// Left eye value paired with the right one above.
    /// </summary>
    public Dropdown ShopCartAttribute_CC_L_dropdown;

    //斜视度数
    public Dropdown ShopCartAttribute_Strabismus_R_dropdown;

    /// <summary>
    /// Left eye value paired with the right one above.
    /// </summary>
    public Dropdown ShopCartAttribute_Strabismus_L_dropdown;

    //近点距离
    public Dropdown ShopCartAttribute_PMS_R_dropdown;

    /// <summary>
    /// Left eye value paired with the right one above.
    /// </summary>
    public Dropdown ShopCartAttribute_PMS_L_dropdown;

    #endregion

    #region 备注数据
    /// <summary>
    /// 备注信息
    /// </summary>
    public InputField ShopCartAttribute_RemarksInputField;

    /// <summary>
    /// 备注 提示
    /// </summary>
    public Text ShopCartAttribute_RemarksTips;

    #endregion

    /// <summary>
    /// 确认按钮
    /// </summary>
    public Button ShopCartAttribute_SureButton;

    /// <summary>
    /// 审批关闭
    /// </summary>
    public Button ShopCartAttribute_CloseButton;

}
