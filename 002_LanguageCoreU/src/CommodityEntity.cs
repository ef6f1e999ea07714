using LitJson;
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Pairs a commodity with the classification it was opened under; the classification defaults to
/// None until one is assigned.
/// </summary>
[Serializable]
public class MoreDataManager
{
    public ICommodityEntity CommodityEntity;
    public ClassificationTypeManager ClassificationItemTypeManager = ClassificationTypeManager.None;
}

[Serializable]
public class ProductCommentManager
{
    /// <summary>
    /// Defaults fill in for fields the comment data leaves out: the nickname falls back to an
    /// anonymous-user label and the score to "1".
    /// </summary>
    public string nickname = "匿名用户";
    public string headimgurl = string.Empty;
    public string commentable_type = string.Empty;
    public string comment_score = "1";
    public string comment_text = string.Empty;
    public List<string> comment_imgs = new List<string>();
    public string created_at = string.Empty;

    /// <summary>
    /// Stays null when no replies are present, unlike comment_imgs, which always starts as an empty
    /// list.
    /// </summary>
    public string[] reply_info;
}
 

/// <summary>
/// 订单详情参数
/// </summary>
[Serializable]
public class OrderItemContentManager
{
    /// <summary>
    /// 不同的系列，参数模版不同
    /// </summary>
    public CommodityEntityForSystemTypeManager itemForSystemType;

    /// <summary>
    /// Total price of this order item, held as a float; the name is used as it stands, so renaming
    /// it would break anything that binds to the field name.
    /// </summary>
    public float TotalPrite;

    /// <summary>
    /// Only one of the Order_* blocks below is expected to match itemForSystemType; the others may
    /// stay null or unused.
    /// </summary>
    public ICommodityEntity CommodityEntity;

    /// <summary>
    /// 订单详情里的商品信息
    /// </summary>
    public OrderItemContent_Frame Order_Frame;

    /// <summary>
    /// 订单详情里的商品信息
    /// </summary>
    public OrderItemContent_Transparentglasses Order_Transparentglasses;

    /// <summary>
    /// 订单详情里的商品信息
    /// </summary>
    public OrderItemContent_Beautyglasses Order_Beautyglasses;

    /// <summary>
    /// 订单详情里的商品信息
    /// </summary>
    public OrderItemContent_Lens Order_Lens;

    /// <summary>
    /// 订单详情里的商品信息
    /// </summary>
    public OrderItemContent_Nursing Order_Nursing;

    /// <summary>
    /// 购物车数据索引（保存修改时有用）
    /// </summary>
    public int shopcartIndex = -1;
    /// <summary>
    /// 当前的购买方式
    /// </summary>
    public BuyTypeManager OrderBuyType = BuyTypeManager.Purchase;

    /// <summary>
    /// 大分类
    /// </summary>
    public ClassificationTypeManager MainClassificationType = ClassificationTypeManager.None;



}


/// <summary>
/// 镜架的订单数据
/// </summary>
[Serializable]
public class OrderItemContent_Frame
{
    /// <summary>
    /// 镜架颜色的id
    /// </summary>
    public string glasses_colorID = "-1";
    /// <summary>
    /// 镜架颜色的名字
    /// </summary>
    public string glasses_colorName = string.Empty;

    /// <summary>
    /// 眼睛瞳距
    /// </summary>
    public string glasses_pd = string.Empty;

    /// <summary>
    /// 数量
    /// </summary>
    public int glasses_Count = 0;

    /// <summary>
    /// 配镜限制数据
    /// </summary>
    public bool glasses_has_limit_data;
    /// <summary>
    /// 有左眼数据
    /// </summary>
    public bool glasses_hasLen;

    /// <summary>
    /// 是否加入缓存
    /// </summary>
    public bool glasses_HasCustomized;

    /// <summary>
    /// 有验光单
    /// </summary>
    public bool glasses_HasOptometry;
    /// <summary>
    /// 有特殊的参数
    /// </summary>
    public bool glasses_HasSpecial;

    /// <summary>
    /// 镜片参数
    /// </summary>
    public AddLensEntityManager orderGwithLen;


    /// <summary>
    /// 是否有左眼的参数
    /// </summary>
    public bool glasses_HasLeftEyeLen;
    /// <summary>
    /// 左眼的参数参数的数量
    /// </summary>
    public int glasses_LeftEyeLenCount;

    /// <summary>
    /// 是否有右眼的参数
    /// </summary>
    public bool glasses_HasRightEyeLen;

    /// <summary>
    /// 右眼的参数参数的数量
    /// </summary>
    public int glasses_RightEyeLenCount;

    /// <summary>
    /// 是否有散光
    /// </summary>
    public bool glasses_HasAstigmatism;



    #region 眼部参数
    /// <summary>
    /// 左眼的球面度数
    /// </summary>
    public string glasses_LeftEyeLen_l_sph = "0.00";
    /// <summary>
    /// 右眼的球面度数
    /// </summary>
    public string glasses_RightEyeLen_r_sph = "0.00";

    /// <summary>
    /// 左眼的柱面度数
    /// </summary>
    public string glasses_LeftEyeLen_l_cyl = "0.00";

    /// <summary>
    /// 左眼的轴位
    /// </summary>
    public string glasses_LeftEyeLen_l_aixs = "0";

    /// <summary>
    /// 右眼的柱面度数
    /// </summary>
    public string glasses_RightEyeLen_r_cyl = "0.00";

    /// <summary>
    /// 右眼的轴位
    /// </summary>
    public string glasses_RightEyeLen_r_aixs = "0";
    #endregion
}

/// <summary>
/// 透明片的订单数据
/// </summary>
[Serializable]
public class OrderItemContent_Transparentglasses
{
    /// <summary>
    /// 有验光单
    /// </summary>
    public bool transparentglasses_HasOptometry;
    /// <summary>
    /// 有特殊的参数
    /// </summary>
    public bool transparentglasses_HasSpecial;


    /// <summary>
    /// 是否有左眼的参数
    /// </summary>
    public bool transparentglasses_HasLeftEyeLen;
    /// <summary>
    /// 左眼的参数参数的数量
    /// </summary>
    public int transparentglasses_LeftEyeCount;

    /// <summary>
    /// 是否有右眼的参数
    /// </summary>
    public bool transparentglasses_HasRightEyeLen;
    /// <summary>
    /// 右眼的参数参数的数量
    /// </summary>
    public int transparentglasses_RightEyeCount;

    /// <summary>
    /// 是否有散光
    /// </summary>
    public bool transparentglasses_HasAstigmatism;


    #region 眼部参数
    /// <summary>
    /// 左眼的球面度数
    /// </summary>
    public string transparentglasses_LeftEye_l_sph = "0.00";
    /// <summary>
    /// 右眼的球面度数
    /// </summary>
    public string transparentglasses_RightEye_r_sph = "0.00";

    /// <summary>
    /// 左眼的柱面度数
    /// </summary>
    public string transparentglasses_LeftEye_l_cyl = "0.00";

    /// <summary>
    /// 左眼的轴位
    /// </summary>
    public string transparentglasses_LeftEye_l_aixs = "0";

    /// <summary>
    /// 右眼的柱面度数
    /// </summary>
    public string transparentglasses_RightEye_r_cyl = "0.00";

    /// <summary>
    /// 右眼的轴位
    /// </summary>
    public string transparentglasses_RightEye_r_aixs = "0";
    #endregion
}

/// <summary>
/// 美瞳类的订单数据
/// </summary>
[Serializable]
public class OrderItemContent_Beautyglasses
{

    /// <summary>
    /// 颜色的id
    /// </summary>
    public string beautyglasses_colorID = "-1";
    /// <summary>
    /// 颜色的名字
    /// </summary>
    public string beautyglasses_colorName = string.Empty;

    /// <summary>
    /// 有验光单
    /// </summary>
    public bool beautyglasses_HasOptometry;
    /// <summary>
    /// 有特殊的参数
    /// </summary>
    public bool beautyglasses_HasSpecial;


    /// <summary>
    /// 是否有左眼的参数
    /// </summary>
    public bool beautyglasses_HasLeftEyeLen;
    /// <summary>
    /// 左眼的参数参数的数量
    /// </summary>
    public int beautyglasses_LeftEyeCount;

    /// <summary>
    /// 是否有右眼的参数
    /// </summary>
    public bool beautyglasses_HasRightEyeLen;
    /// <summary>
    /// 右眼的参数参数的数量
    /// </summary>
    public int beautyglasses_RightEyeCount;

    /// <summary>
    /// 是否有散光
    /// </summary>
    public bool beautyglasses_HasAstigmatism;



    #region 眼部参数
    /// <summary>
    /// 左眼的球面度数
    /// </summary>
    public string beautyglasses_LeftEye_l_sph = "0.00";
    /// <summary>
    /// 右眼的球面度数
    /// </summary>
    public string beautyglasses_RightEye_r_sph = "0.00";

    /// <summary>
    /// 左眼的柱面度数
    /// </summary>
    public string beautyglasses_LeftEye_l_cyl = "0.00";

    /// <summary>
    /// 左眼的轴位
    /// </summary>
    public string beautyglasses_LeftEye_l_aixs = "0";

    /// <summary>
    /// 右眼的柱面度数
    /// </summary>
    public string beautyglasses_RightEye_r_cyl = "0.00";

    /// <summary>
    /// 右眼的轴位
    /// </summary>
    public string beautyglasses_RightEye_r_aixs = "0";
    #endregion
}

/// <summary>
/// 镜片类的订单数据
/// </summary>
[Serializable]
public class OrderItemContent_Lens
{
    /// <summary>
    /// 颜色的id
    /// </summary>
    public string lens_colorID = "-1";
    /// <summary>
    /// 颜色的名字
    /// </summary>
    public string lens_colorName = string.Empty;

    /// <summary>
    /// 有验光单
    /// </summary>
    public bool lens_HasOptometry;
    /// <summary>
    /// 有特殊的参数
    /// </summary>
    public bool lens_HasSpecial;


    /// <summary>
    /// 是否有左眼的参数
    /// </summary>
    public bool lens_HasLeftEyeLen;
    /// <summary>
    /// 左眼的参数参数的数量
    /// </summary>
    public int lens_LeftEyeCount;

    /// <summary>
    /// 是否有右眼的参数
    /// </summary>
    public bool lens_HasRightEyeLen;
    /// <summary>
    /// 右眼的参数参数的数量
    /// </summary>
    public int lens_RightEyeCount;

    /// <summary>
    /// 是否有散光
    /// </summary>
    public bool lens_HasAstigmatism;


    #region 眼部参数
    /// <summary>
    /// 左眼的球面度数
    /// </summary>
    public string lens_LeftEye_l_sph = "0.00";
    /// <summary>
    /// 右眼的球面度数
    /// </summary>
    public string lens_RightEye_r_sph = "0.00";

    /// <summary>
    /// 瞳距
    /// </summary>
    public string lens_pd = string.Empty;
    /// <summary>
    /// 左眼的柱面度数
    /// </summary>
    public string lens_LeftEye_l_cyl = "0.00";

    /// <summary>
    /// 左眼的轴位
    /// </summary>
    public string lens_LeftEye_l_aixs = "0";

    /// <summary>
    /// 右眼的柱面度数
    /// </summary>
    public string lens_RightEye_r_cyl = "0.00";

    /// <summary>
    /// 右眼的轴位
    /// </summary>
    public string lens_RightEye_r_aixs = "0";
    #endregion
}

/// <summary>
/// 护理类商品的订单数据
/// </summary>
[Serializable]
public class OrderItemContent_Nursing
{
    /// <summary>
    /// 数量
    /// </summary>
    public int nursing_Count = 0;
}


/// <summary>
/// Snapshot of one aisle's goods, used for both the before and the after state of a restock. The
/// "null" and "无" defaults are literal strings, not null references, so checks for an unset value
/// must compare text.
/// </summary>
[Serializable]
public class ReplenishmentAisleContent
{
    /// <summary>
    /// 使用缩略图
    /// </summary>
    public string commodityThumbnail;
    /// <summary>
    /// 假装是商品
    /// </summary>
    public string productID = "null";
    /// <summary>
    /// 颜色ID
    /// </summary>
    public string colorID = "null";
    /// <summary>
    /// 商品编号
    /// </summary>
    public string productCode = "无";
    /// <summary>
    /// 价格
    /// </summary>
    public float productPrice;
    /// <summary>
    /// 补货数量
    /// </summary>
    public int replenishmentNumber;
    /// <summary>
    /// 球面度数
    /// </summary>
    public string replenishment_rd = string.Empty;
    /// <summary>
    /// 散光
    /// </summary>
    public string replenishment_as = string.Empty;
    /// <summary>
    /// 轴位
    /// </summary>
    public string replenishment_axis = string.Empty;
}
/// <summary>
/// index and sortNumber both hold the ordering key, one as an int and one as a string, and both
/// default to -1 until they are set.
/// </summary>
[Serializable]
public class ReplenishmentAisleItemData
{
    /// <summary>
    /// 排序码
    /// </summary>
    public int index = -1;
    /// <summary>
    /// 排序码
    /// </summary>
    public string sortNumber = "-1";
    /// <summary>
    /// 货道名字
    /// </summary>
    public string aisleName = string.Empty;
    /// <summary>
    /// 货道ID
    /// </summary>
    public string aisleID = "-1";

    /// <summary>
    /// 货道商品信息(补货以前的)
    /// </summary>
    public ReplenishmentAisleContent ReplenishmentAisleContentBefore = new ReplenishmentAisleContent();

    /// <summary>
    /// 货道商品信息（补货以后的）
    /// </summary>
    public ReplenishmentAisleContent ReplenishmentAisleContentAfter = new ReplenishmentAisleContent();

    /// <summary>
    /// Capacity of the aisle; replenishmentNumber is expected to be checked against it elsewhere.
    /// </summary>
    public int maxCount;
    /// <summary>
    /// 是否有补货内容（假账）
    /// </summary>
    public bool IsHasReplenishmentAisleContentAfter = false;
    /// <summary>
    /// 是否确认（假账）
    /// </summary>
    public bool replenishmentSure = false;
}

/// <summary>
/// One restock task; the item list is not initialised here, so it is null until it is assigned.
/// </summary>
[Serializable]
public class ReplenishmentAisleListData
{
    /// <summary>
    /// 补货ID
    /// </summary>
    public string task_id;

    /// <summary>
    /// Entries are expected to carry distinct aisleIDs within one task.
    /// </summary>
    public List<ReplenishmentAisleItemData> replenishmentAisleItemData;
}
