/*
 * Defines the contract for one product shown in the kiosk list, covering its identity, pricing,
 * images, sales and stock counters, detail object, gifts and bundle contents. Every member except
 * commodityEntityType has a setter. So an implementation fixes its own type, while callers may
 * fill in the remaining fields after creating it.
 */
using System.Collections.Generic;

/// <summary>
/// Single-item prices are strings while the bundle prices are floats, so any sum or comparison
/// across them needs a parse first. sell_count, try_on and stock are plain ints with no range set
/// here.
/// </summary>
public interface ICommodityEntity
{
    /// <summary>
    /// The index of the entity.
    /// </summary>
    int entity_index { get; set; }

    /// <summary>
    /// The type of the commodity entity.
    /// </summary>
    CommodityEntityTypeManager commodityEntityType { get; }

    /// <summary>
    /// Ture：商品为虚拟（虚拟屏展示）,不在端子机项目编写逻辑
    /// False：商品实体
    /// </summary>
    bool is_virtual { get; set; }

    /// <summary>
    /// 热销，或者精选-随机显示
    /// </summary>
    bool is_hot { get; set; }

    /// <summary>
    /// 商品标识符
    /// </summary>
    string product_id { get; set; }


    /// <summary>
    /// 商品所属系统，端子机、门头、老系统.
    /// </summary>
    CommodityEntityForSystemTypeManager commodityEntity_SystemType { get; set; }


    TarsierAisleManager tarsierAisle { get; set; }

    /// <summary>
    /// 该商品的名字
    /// </summary>
    string first_title { get; set; }

    /// <summary>
    /// 该商品的副名称
    /// </summary>
    string second_title { get; set; }

    /// <summary>
    /// 售价
    /// </summary>
    string sale_price { get; set; }

    /// <summary>
    /// 促销价
    /// </summary>
    string promotion_sale_price { get; set; }

    /// <summary>
    /// 缩略图URL
    /// </summary>
    string thumb_img { get; set; }

    /// <summary>
    /// 累计销量
    /// </summary>
    int sell_count { get; set; }

    /// <summary>
    /// 累计试戴
    /// </summary>
    int try_on { get; set; }

    /// <summary>
    /// 库存
    /// </summary>
    int stock { get; set; }

    CommodityEntityDetailManager commodityEntityDetail { get; set; }

    /// <summary>
    /// 商品赠品数组.
    /// </summary>
    string[] entityGiftArray { get; set; }

    /// <summary>
    /// 套装单品列表.
    /// </summary>
    List<CommodityEntity_CollocationMonomer> collocationMonomer { get; set; }

    /// <summary>
    /// 套装价格.
    /// </summary>
    float collocationMonomer_packagePrice { get; set; }

    /// <summary>
    /// 套装原价，开店之星后台只是计算单品价格累积和，因此需要端子机自行计算.
    /// </summary>
    float collocationMonomer_originalPrice { get; set; }
}
