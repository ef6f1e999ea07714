/// <summary>
/// Contract for an order entry whose only data is a settable item count.
/// </summary>
public interface ICommodityOrder
{
    /// <summary>
    /// 每次点击购物车底下＋1商品数量.
    /// </summary>
    int count { get; set; }
}
