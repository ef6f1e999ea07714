/*
 * Holds one nursing-product commodity behind ICommodityEntity as properties over private backing
 * fields, with no validation in any setter. It has the same shared commodity, gift and collocation
 * members as the lens entity, but no customization string and no RD, AS or axial limits.
 * commodityEntityType is read-only and always returns Entity_Nursing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 商品模型（实例） - 护理产品【继承 ICommodityEntity 接口】
/// </summary>
/// 
[System.Serializable]
public class CommodityEntity_Nursing : ICommodityEntity {

    public int entity_index
    {
        set { i_entity_index = value; }
        get { return i_entity_index; }
    }
    /// <summary>
    /// There is no setter or backing field: the tag comes from the class, so an instance cannot be
    /// relabelled as another commodity kind.
    /// </summary>
    public CommodityEntityTypeManager commodityEntityType
    {
        get { return CommodityEntityTypeManager.Entity_Nursing; }
    }
    public bool is_virtual
    {
        get { return i_is_virtual; }
        set { i_is_virtual = value; }
    }
    public bool is_hot
    {
        set { i_is_hot = value; }
        get { return i_is_hot; }
    }
    public string product_id
    {
        set { i_product_id = value; }
        get { return i_product_id; }
    }
    public CommodityEntityForSystemTypeManager commodityEntity_SystemType
    {
        set { i_commodityEntity_SystemType = value; }
        get { return i_commodityEntity_SystemType; }
    }
    public TarsierAisleManager tarsierAisle
    {
        set { i_tarsierAisle = value; }
        get { return i_tarsierAisle; }
    }
    public string first_title
    {
        set { i_first_title = value; }
        get { return i_first_title; }
    }
    public string second_title
    {
        set { i_second_title = value; }
        get { return i_second_title; }
    }
    /// <summary>
    /// Prices are strings; the defaults are "0" for sale_price and "-1" for promotion_sale_price,
    /// so numeric use needs parsing that copes with both.
    /// </summary>
    public string sale_price
    {
        set { i_sale_price = value; }
        get { return i_sale_price; }
    }
    public string promotion_sale_price
    {
        set { i_promotion_sale_price = value; }
        get { return i_promotion_sale_price; }
    }
    public string thumb_img
    {
        set { i_thumb_img = value; }
        get { return i_thumb_img; }
    }
    public int sell_count
    {
        set { i_sell_count = value; }
        get { return i_sell_count; }
    }
    public int try_on
    {
        set { i_try_on = value; }
        get { return i_try_on; }
    }
    public int stock
    {
        set { i_stock = value; }
        get { return i_stock; }
    }
    public CommodityEntityDetailManager commodityEntityDetail
    {
        set { i_commodityEntityDetail = value; }
        get { return i_commodityEntityDetail; }
    }

    //***===The Key Of 左右ID组合的关系表 - 用于反向查找===***//
    public string[] entityGiftArray
    {
        set { i_entityGiftArray = value; }
        get { return i_entityGiftArray; }
    }

    //***===存储各个组合的状态===***//
    public List<CommodityEntity_CollocationMonomer> collocationMonomer
    {
        set { i_collocationMonomer = value; }
        get { return i_collocationMonomer; }
    }
    //***===组合后的价格对象：存储 套装价 、 原价===***//
    public float collocationMonomer_packagePrice
    {
        set { i_collocationMonomer_packagePrice = value; }
        get { return i_collocationMonomer_packagePrice; }
    }
    /// <summary>
    /// The package and original collocation prices are floats defaulting to 0 and are not computed
    /// from the collocation list; they stay 0 unless set.
    /// </summary>
    public float collocationMonomer_originalPrice
    {
        set { i_collocationMonomer_originalPrice = value; }
        get { return i_collocationMonomer_originalPrice; }
    }


    private bool i_is_virtual;
    private bool i_is_hot;
    private CommodityEntityForSystemTypeManager i_commodityEntity_SystemType;
    private TarsierAisleManager i_tarsierAisle;
    private int i_sell_count;
    private int i_try_on;
    /// <summary>
    /// The gift array and collocation list start null and only the detail object is allocated at
    /// construction, so code iterating these must allow for null.
    /// </summary>
    private string[] i_entityGiftArray;
    private List<CommodityEntity_CollocationMonomer> i_collocationMonomer;
    private float i_collocationMonomer_packagePrice;
    private float i_collocationMonomer_originalPrice;
    /// <summary>
    /// Until overwritten, a fresh instance has entity_index -1, product_id "-1" and stock -1, with
    /// empty strings for the titles and thumbnail.
    /// </summary>
    private int i_entity_index = -1;
    private string i_product_id = "-1";
    private string i_first_title = string.Empty;
    private string i_second_title = string.Empty;
    private string i_sale_price = "0";
    private string i_promotion_sale_price = "-1";
    private string i_thumb_img = string.Empty;
    private int i_stock = -1;
    /// <summary>
    /// Allocated per instance; the getter returns this same object, so edits made through it change
    /// this entity's own detail.
    /// </summary>
    private CommodityEntityDetailManager i_commodityEntityDetail = new CommodityEntityDetailManager();
}
