using System;
using UnityEngine;

/// <summary>
/// 订单中护理液内容构造
/// </summary>
[System.Serializable]
public class CommodityOrder_Nursing : ICommodityOrder {
    #region 变量
    /// <summary> 数量 </summary>
    private int o_count = 0;
    #endregion
    #region 属性
    /// <summary> 数量 </summary>
    public int count {
        // Plain pass-through with no range check. Zero or negative values are stored as given, and
        // the default is 0. This class carries no prescription or color data.
        get { return this.o_count; }
        set { this.o_count = value; }
    }
    #endregion
}
