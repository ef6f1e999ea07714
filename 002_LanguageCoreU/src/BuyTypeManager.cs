using System;

/// <summary>
/// 购物管理
/// </summary>
[Serializable]
public enum BuyActionTypeManager
{
    //购买
    Purchase,
    //试戴
    TryUse,
    //保存
    Save
}
