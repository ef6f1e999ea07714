using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 订单中挂件数据单元素
/// </summary>
[System.Serializable]
public class Commodity_OrderMonomer {
    /// <summary> 当前元素是否为选中状态 </summary>
    public bool IsSelect = false;
    /// <summary> 唯一KEY </summary>
    public string key;
    /// <summary> 商品数据实体 </summary>
    public ICommodityEntity CommodityEntity;
    /// <summary> 订单数据实体 </summary>
    public ICommodityOrder CommodityOrder;
    /// <summary> 订单金额 </summary>
    public float orderPrite;
    /// <summary> 当前订单的cmd</summary>
    public BuyTypeManager BuyState=BuyTypeManager.Purchase;

    /// <summary> 深拷贝：商品实体、订单实体一并复制 </summary>
    public Commodity_OrderMonomer Clone()
    {
        return ScriptCoreU.AnonymousCoreU.Clone(this);
    }
}
