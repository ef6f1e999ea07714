/*
 * Turns one page of transparent contact lens products, given as a JSON array, into entity objects
 * and loads them into the looping commodity list on CommodityPanel_1. It runs only while the
 * current classification is TransparentContactLenses. A filter entry in
 * MainManager.CommodityFilter carries start_index across calls, so successive pages keep counting
 * upward. When start_index is still zero the batch counts as a first page: existing item
 * components are removed, the loop controller is cleared and the scroll listener is rewired. Each
 * element becomes a CommodityEntity_Transparentglasses with prices, stock, limits, details, gifts
 * and paired products, gets a spawned GameObject, and is registered with the controller. After the
 * loop the controller is refreshed from a zero scroll offset and onCommodityFilterCount runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public partial class MainUIManager : MonoBehaviour
{
    /// <summary>
    /// 处理透形列表
    /// </summary>
    public void CommodityFilter_Transparentglasses(LitJson.JsonData resultStr)
    {
        // The whole method does nothing unless the result is a JSON array and the user is still on
        // the transparent contact lens category, so a response that arrives after switching
        // category is dropped.
        if (resultStr != null && resultStr.IsArray && MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.TransparentContactLenses)
        {
            // The loop controller on CommodityPanel_1 owns the entity list, the RectTransform list
            // and the pool of bound item components that this method fills.
            LoopCommodityController onLoopCommodityController = MainManager.Instance.mainUIManager.CommodityPanel_1.GetComponent<LoopCommodityController>();

            // Make sure a filter record exists for this category, creating it when the key is
            // missing or holds null. The record persists between calls and holds the running
            // start_index that drives paging.
            if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses))
            {
                MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses,
                new CommodityFilter_Transparentglasses());
            }
            else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] == null)
            {
                // A null value under an existing key is replaced, so the start_index read below
                // always has an object to come from.
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] =
                new CommodityFilter_Transparentglasses();
            }

            //初始化
            if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].start_index == 0)
            {
                // A start_index of zero marks a first page, so components from all five product
                // categories are removed before new items are built. This keeps items of another
                // category from lingering in the shared content area.
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.GlassesType1);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.TransparentContactLenses);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.BeautyContactLenses);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.Lens);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.NursingSupplies);

                // The controller is told which category it now shows and cleared, so its lists
                // start empty before this batch appends to them.
                onLoopCommodityController.CommodityType = ClassificationTypeManager.TransparentContactLenses;
                onLoopCommodityController.OnLoopClear();
                // The scroll setup below needs the content parent; when it is null the list is
                // still filled but the scroll callback and cell metrics are left as they were.
                if (CommodityContent_1_parent != null)
                {
                    // The ScrollRect sits two levels above the content parent in the hierarchy; a
                    // different nesting would make this lookup fail.
                    ScrollRect scrollRect = CommodityContent_1_parent.transform.parent.parent.GetComponent<ScrollRect>();
                    // Listeners are removed before one is added so repeated first-page loads do
                    // not stack several scroll callbacks on the same ScrollRect.
                    scrollRect.onValueChanged.RemoveAllListeners();
                    scrollRect.onValueChanged.AddListener(data =>
                    { onLoopCommodityController.OnLoopScrollCallback(data); });

                    GridLayoutGroup gridLayoutGroup = scrollRect.content.gameObject.GetComponent<GridLayoutGroup>();
                    // The controller is given one cell height plus the grid's top padding. For
                    // example a cell height of 300 and a top padding of 20 give 320.
                    onLoopCommodityController.gridLayoutGroup_cellsizeY_paddingTop = gridLayoutGroup.cellSize.y + gridLayoutGroup.padding.top;
                    // The content parent is moved back to the origin so a new first page starts at
                    // the top instead of the previous scroll offset.
                    CommodityContent_1_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
                }
            }
            // Each element of the array becomes one entity and one spawned GameObject; an empty
            // array adds nothing but still runs the refresh and count calls after the loop.
            for (int i = 0; i < resultStr.Count; i++)
            {
                // start_index is incremented before use, so it is one-based for entities. On a
                // fresh list the first element gets entity_index 1, the second 2, and a following
                // page continues from where this one stopped.
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].start_index += 1;
                CommodityEntity_Transparentglasses commodityEntity =
                new CommodityEntity_Transparentglasses();
                commodityEntity.entity_index = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].start_index;
                // Flags are set only when the field text is exactly "1"; any other value or a
                // missing field leaves the entity's default.
                if (resultStr[i]["is_virtual"] != null && resultStr[i]["is_virtual"].ToString() == "1")
                {
                    commodityEntity.is_virtual = true;
                }
                if (resultStr[i]["is_hot"] != null && resultStr[i]["is_hot"].ToString() == "1")
                {
                    commodityEntity.is_hot = true;
                }
                if (resultStr[i]["product_id"] != null)
                {
                    // Appending string.Empty turns the JSON value into a plain string; the same
                    // pattern is used for the other text fields below.
                    commodityEntity.product_id = resultStr[i]["product_id"].ToString() + string.Empty;
                }

                // Shelf data from "aisle" is read only on the two TARSIER system types; every
                // other system marks the entity LEGACY directly.
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    // The element is cast to IDictionary so the key's presence can be tested with
                    // Contains before it is indexed.
                    if (((IDictionary)resultStr[i]).Contains("aisle"))
                    {
                        LitJson.JsonData json = resultStr[i]["aisle"];

                        // Only the first aisle entry is used, even when the array holds several;
                        // an empty or non-array value falls back to LEGACY.
                        if (json != null && json.IsArray && json.Count >= 1)
                        {
                            // The entity is marked TARSIER_TRUE first and may be downgraded below
                            // when the aisle reports no items.
                            commodityEntity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.TARSIER_TRUE;
                            commodityEntity.tarsierAisle = new TarsierAisleManager();
                            // Each aisle field is copied only when present, so missing fields
                            // leave the TarsierAisleManager defaults untouched.
                            LitJson.JsonData aisleJson = json[0]["aisle_id"];
                            if (aisleJson != null)
                            {
                                commodityEntity.tarsierAisle.aisle_id = aisleJson.ToString();
                            }
                            aisleJson = json[0]["row"];
                            if (aisleJson != null)
                            {
                                commodityEntity.tarsierAisle.row = aisleJson.ToString();
                            }
                            aisleJson = json[0]["column"];
                            if (aisleJson != null)
                            {
                                commodityEntity.tarsierAisle.column = aisleJson.ToString();
                            }
                            aisleJson = json[0]["name"];
                            if (aisleJson != null)
                            {
                                commodityEntity.tarsierAisle.name = aisleJson.ToString();
                            }
                            aisleJson = json[0]["current_count"];
                            if (aisleJson != null)
                            {
                                // A count that fails to parse ends up as 0 and is treated the same
                                // as an empty aisle.
                                int count = 0;
                                int.TryParse(aisleJson.ToString(), out count);

                                commodityEntity.tarsierAisle.current_count = count;
                                // An empty aisle is handled per system: TARSIER_A keeps the entity
                                // as TARSIER_FALSE, while TARSIER_B drops it back to LEGACY.
                                if (count == 0)
                                {
                                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A)
                                    {
                                        commodityEntity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.TARSIER_FALSE;
                                    }
                                    else if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                                    {
                                        commodityEntity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                                    }
                                    else
                                    {

                                    }
                                }
                            }
                        }
                        else
                        {
                            // An "aisle" key whose value is null, not an array or empty means no
                            // shelf binding, so the entity is LEGACY.
                            commodityEntity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                        }

                    }
                    else
                    {
                        // On a TARSIER system an element with no "aisle" key at all is also
                        // treated as LEGACY.
                        commodityEntity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                    }
                }
                else
                {
                    commodityEntity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                }

                if (resultStr[i]["first_title"] != null)
                {
                    commodityEntity.first_title = resultStr[i]["first_title"].ToString() + string.Empty;
                }
                if (resultStr[i]["second_title"] != null)
                {
                    commodityEntity.second_title = resultStr[i]["second_title"].ToString() + string.Empty;
                }

                if (resultStr[i]["sale_price"] != null)
                {
                    commodityEntity.sale_price = resultStr[i]["sale_price"].ToString() + string.Empty;
                }
                // A promotion price of "-1" is skipped, leaving promotion_sale_price unset, so
                // only real promotion prices reach the entity.
                if (resultStr[i]["promotion_sale_price"] != null && resultStr[i]["promotion_sale_price"].ToString() != "-1")
                {
                    commodityEntity.promotion_sale_price = resultStr[i]["promotion_sale_price"].ToString() + string.Empty;
                }
                if (resultStr[i]["thumb_img"] != null)
                {
                    commodityEntity.thumb_img = resultStr[i]["thumb_img"].ToString() + string.Empty;
                }


                // Numeric fields are parsed with TryParse; text that is not an integer gives 0
                // rather than throwing.
                if (((IDictionary)resultStr[i]).Contains("sell_count") && resultStr[i]["sell_count"] != null)
                {
                    int sell_count = 0;
                    int.TryParse(resultStr[i]["sell_count"].ToString(), out sell_count);
                    commodityEntity.sell_count = sell_count;
                }
                if (((IDictionary)resultStr[i]).Contains("try_on") && resultStr[i]["try_on"] != null)
                {
                    int try_on = 0;
                    int.TryParse(resultStr[i]["try_on"].ToString(), out try_on);
                    commodityEntity.try_on = try_on;
                }
                if (((IDictionary)resultStr[i]).Contains("stock") && resultStr[i]["stock"] != null)
                {
                    // TryParse always writes its out value, so the -1 start is replaced by 0
                    // whenever the stock text is present but not an integer.
                    int stock = -1;
                    int.TryParse(resultStr[i]["stock"].ToString(), out stock);
                    commodityEntity.stock = stock;
                }
                // For a shelf-bound entity the aisle's current_count replaces the stock from the
                // "stock" field, so the shelf count is what the entity carries.
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    if (commodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE && commodityEntity.tarsierAisle != null)
                    {
                        commodityEntity.stock = commodityEntity.tarsierAisle.current_count;
                    }
                }


                if (resultStr[i]["customization"] != null)
                {
                    // The customization text is trimmed of surrounding whitespace before being
                    // stored.
                    commodityEntity.customization = resultStr[i]["customization"].ToString().Trim() + string.Empty;
                }
                // 10000 acts as a "not given" marker: the range is stored only when both limits
                // were found. Here a limit whose text fails to parse becomes 0 and still counts as
                // given.
                float lower_limit = 10000;
                float upper_limit = 10000;

                if (resultStr[i]["lower_limit"] != null)
                {
                    float.TryParse(resultStr[i]["lower_limit"].ToString().Trim(), out lower_limit);
                }
                if (resultStr[i]["upper_limit"] != null)
                {
                    float.TryParse(resultStr[i]["upper_limit"].ToString().Trim(), out upper_limit);
                }
                // The pair is ordered before storing so rd_lower_limit never exceeds
                // rd_upper_limit. For example lower 2 and upper -4 are stored as -4 and 2; equal
                // values take the else branch and come out the same.
                if (lower_limit != 10000 && upper_limit != 10000)
                {
                    if (lower_limit < upper_limit)
                    {
                        commodityEntity.rd_lower_limit = lower_limit;
                        commodityEntity.rd_upper_limit = upper_limit;
                    }
                    else
                    {
                        commodityEntity.rd_lower_limit = upper_limit;
                        commodityEntity.rd_upper_limit = lower_limit;
                    }
                }

                // When "product_details" is present, the detail's color list is replaced by a new
                // list holding exactly one color entry that carries the preview images.
                if (resultStr[i]["product_details"] != null)
                {
                    commodityEntity.commodityEntityDetail.colorArray = new List<CommodityEntityDetailColorManager>();
                    CommodityEntityDetailColorManager commodityEntityDetailColorM =
                    new CommodityEntityDetailColorManager();

                    // Preview images are copied one by one; a missing or non-array value leaves
                    // that entry's image list unset but the single color entry is still added.
                    LitJson.JsonData jarray = resultStr[i]["product_details"]["preview_imgs"];
                    if (jarray != null && jarray.IsArray)
                    {
                        commodityEntityDetailColorM.color_preview_imgArray = new List<string>();
                        for (int j = 0; j < jarray.Count; j++)
                        {
                            commodityEntityDetailColorM.color_preview_imgArray.Add(jarray[j] + string.Empty);
                        }
                    }
                    commodityEntity.commodityEntityDetail.colorArray.Add(commodityEntityDetailColorM);


                    // Text lines and description images are copied into their own lists only when
                    // their fields are arrays; otherwise those lists keep whatever they held
                    // before.
                    jarray = resultStr[i]["product_details"]["product_txt"];
                    if (jarray != null && jarray.IsArray)
                    {
                        commodityEntity.commodityEntityDetail.commodityEntityTXTArray = new List<string>();
                        for (int j = 0; j < jarray.Count; j++)
                        {
                            commodityEntity.commodityEntityDetail.commodityEntityTXTArray.Add(jarray[j].ToString());
                        }
                    }
                    jarray = resultStr[i]["product_details"]["product_imgs"];

                    if (jarray != null && jarray.IsArray)
                    {
                        commodityEntity.commodityEntityDetail.commodityEntityDescribeArray = new List<string>();
                        for (int j = 0; j < jarray.Count; j++)
                        {
                            commodityEntity.commodityEntityDetail.commodityEntityDescribeArray.Add(jarray[j].ToString());
                        }
                    }

                }

                // Gift entries that are empty or only whitespace are skipped, and entityGiftArray
                // is set only when at least one real gift remains, so a list of blanks leaves it
                // untouched.
                if (((IDictionary)resultStr[i]).Contains("gift"))
                {
                    LitJson.JsonData json = resultStr[i]["gift"];
                    if (json != null && json.IsArray)
                    {
                        List<string> tempStr = new List<string>();

                        for (int j = 0; j < json.Count; j++)
                        {
                            // The blank test uses the trimmed text, but the untrimmed text is what
                            // gets stored.
                            if (json[j].ToString().Trim() != string.Empty)
                            {
                                tempStr.Add(json[j].ToString());
                            }
                        }
                        if (tempStr.Count > 0)
                        {
                            commodityEntity.entityGiftArray = tempStr.ToArray();
                        }
                    }
                }

                //搭配监控

                if (((IDictionary)resultStr[i]).Contains("product_pivot_prodcut"))
                {
                    LitJson.JsonData json = resultStr[i]["product_pivot_prodcut"];

                    // The paired-product list is created only for a non-empty array, so an entity
                    // with no pairings keeps its default collocationMonomer.
                    if (json != null && json.IsArray && json.Count >= 1)
                    {
                        commodityEntity.collocationMonomer = new List<CommodityEntity_CollocationMonomer>();

                        for (int j = 0; j < json.Count; j++)
                        {
                            CommodityEntity_CollocationMonomer collocationMonomer = new CommodityEntity_CollocationMonomer();
                            // Each paired product starts unselected.
                            collocationMonomer.isSelect = false;
                            if (json[j]["relate_product_type"] != null)
                            {
                                // The server's type string is mapped to an entity type; an unknown
                                // string leaves the type at its default, which then matches none
                                // of the range branches below and ends with has_data false.
                                switch (json[j]["relate_product_type"].ToString())
                                {
                                    case "SunGlass":
                                        collocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Sunglasses;
                                        break;
                                    case "MyopicGlass":
                                        collocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Myopiaglasses;
                                        break;
                                    case "FunctionGlass":
                                        collocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Functionalglasses;
                                        break;
                                    case "TransparentContactLens":
                                        collocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Transparentglasses;
                                        break;
                                    case "BeautyContactLens":
                                        collocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Beautyglasses;
                                        break;
                                    case "Lens":
                                        collocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Lens;
                                        break;
                                    case "NursingSupply":
                                        collocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Nursing;
                                        break;
                                    default:
                                        break;
                                }

                            }

                            if (json[j]["relate_product_id"] != null)
                            {
                                collocationMonomer.product_id = json[j]["relate_product_id"].ToString();
                            }
                            if (json[j]["color"] != null)
                            {
                                LitJson.JsonData jarray = json[j]["color"];
                                // Every color variant of the paired product becomes one
                                // CollocationMonomerColorManager with id, name, SKU, price, image
                                // and counts copied when present.
                                if (jarray != null && jarray.IsArray && jarray.Count >= 1)
                                {
                                    collocationMonomer.colorArray = new List<CollocationMonomerColorManager>();
                                    for (int k = 0; k < jarray.Count; k++)
                                    {
                                        CollocationMonomerColorManager cmcm = new CollocationMonomerColorManager();
                                        if (jarray[k]["id"] != null)
                                        {
                                            cmcm.id = jarray[k]["id"].ToString();
                                        }
                                        if (jarray[k]["color_name"] != null)
                                        {
                                            cmcm.color_name = jarray[k]["color_name"].ToString();
                                        }
                                        if (jarray[k]["sku_code"] != null)
                                        {
                                            cmcm.sku_code = jarray[k]["sku_code"].ToString();
                                        }
                                        if (jarray[k]["price"] != null)
                                        {
                                            cmcm.price = jarray[k]["price"].ToString();
                                        }
                                        if (jarray[k]["color_img"] != null)
                                        {
                                            cmcm.color_img = jarray[k]["color_img"].ToString();
                                        }
                                        // The three counts are parsed separately; each one that
                                        // fails to parse becomes 0.
                                        if (jarray[k]["count"] != null)
                                        {
                                            int tempCout = 0;

                                            int.TryParse(jarray[k]["count"].ToString(), out tempCout);
                                            cmcm.count = tempCout;
                                        }
                                        if (jarray[k]["left_count"] != null)
                                        {
                                            int tempCout = 0;

                                            int.TryParse(jarray[k]["left_count"].ToString(), out tempCout);
                                            cmcm.left_count = tempCout;
                                        }
                                        if (jarray[k]["right_count"] != null)
                                        {
                                            int tempCout = 0;

                                            int.TryParse(jarray[k]["right_count"].ToString(), out tempCout);
                                            cmcm.right_count = tempCout;
                                        }

                                        // A per-color stock is read only for paired types other
                                        // than transparent lenses and nursing supplies; for those
                                        // two the color keeps its default stock.
                                        if (collocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Transparentglasses &&
                                             collocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Nursing
                                            && jarray[k]["stock"] != null)
                                        {
                                            int stock = -1;
                                            int.TryParse(jarray[k]["stock"].ToString(), out stock);
                                            cmcm.stock = stock;
                                        }

                                        // The color is added even when none of its fields were
                                        // present.
                                        collocationMonomer.colorArray.Add(cmcm);
                                    }
                                }
                            }

                            if (json[j]["sell_count"] != null)
                            {
                                int tempCout = 0;

                                int.TryParse(json[j]["sell_count"].ToString(), out tempCout);
                                collocationMonomer.sell_count = tempCout;
                            }
                            if (json[j]["try_on"] != null)
                            {
                                int tempTry = 0;
                                int.TryParse(json[j]["try_on"].ToString(), out tempTry);
                                collocationMonomer.try_on = tempTry;
                            }
                            // The paired product's own stock field is parsed the same way as the
                            // color stock: present but unparsable text becomes 0.
                            if (json[j]["stock"] != null)
                            {
                                int stock = -1;
                                int.TryParse(json[j]["stock"].ToString(), out stock);
                                collocationMonomer.stock = stock;
                            }



                            // The paired product's prices come from the "origin_" fields, not from
                            // sale_price or promotion_sale_price.
                            if (json[j]["origin_sale_price"] != null)
                            {
                                collocationMonomer.sale_price = json[j]["origin_sale_price"].ToString();
                            }
                            if (json[j]["origin_promotion_sale_price"] != null)
                            {
                                collocationMonomer.promotion_sale_price = json[j]["origin_promotion_sale_price"].ToString();
                            }

                            if (json[j]["first_title"] != null)
                            {
                                collocationMonomer.first_title = json[j]["first_title"].ToString();
                            }
                            if (json[j]["second_title"] != null)
                            {
                                collocationMonomer.second_title = json[j]["second_title"].ToString();
                            }
                            if (json[j]["thumb_img"] != null)
                            {
                                collocationMonomer.thumb_img = json[j]["thumb_img"].ToString();
                            }


                            // Frame glasses and lenses carry up to three ranges, read from the rd,
                            // as and axial limit pairs.
                            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses ||
                               collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                               collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses ||
                               collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                // A lens always gets range data; sun, myopia and functional
                                // glasses get it only when "has_rd" is exactly "1", otherwise
                                // has_data is false.
                                if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens ||
                                    ((collocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Lens) &&
                                     json[j]["has_rd"] != null && json[j]["has_rd"].ToString() == "1"))
                                {
                                    collocationMonomer.has_data = true;

                                    // 10000 again means "not given", but here a failed parse is
                                    // set back to 10000, so malformed text counts as missing
                                    // rather than 0.
                                    float l_limit = 10000;
                                    float u_limit = 10000;

                                    if (json[j]["rd_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(json[j]["rd_lower_limit"].ToString(), out l_limit)) l_limit = 10000;
                                    }
                                    if (json[j]["rd_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(json[j]["rd_upper_limit"].ToString(), out u_limit)) u_limit = 10000;
                                    }
                                    // The range is stored only when both ends are known, ordered
                                    // low to high. For example 3 and -1 become rd_lower_limit -1
                                    // and rd_upper_limit 3.
                                    if (l_limit != 10000 && u_limit != 10000)
                                    {
                                        if (l_limit < u_limit)
                                        {
                                            collocationMonomer.rd_lower_limit = l_limit;
                                            collocationMonomer.rd_upper_limit = u_limit;
                                        }
                                        else
                                        {
                                            collocationMonomer.rd_lower_limit = u_limit;
                                            collocationMonomer.rd_upper_limit = l_limit;
                                        }
                                    }

                                    // Both markers are reset before each new pair so one range's
                                    // values cannot leak into the next.
                                    l_limit = 10000;
                                    u_limit = 10000;
                                    if (json[j]["as_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(json[j]["as_lower_limit"].ToString(), out l_limit)) l_limit = 10000;
                                    }
                                    if (json[j]["as_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(json[j]["as_upper_limit"].ToString(), out u_limit)) u_limit = 10000;
                                    }
                                    if (l_limit != 10000 && u_limit != 10000)
                                    {
                                        if (l_limit < u_limit)
                                        {
                                            collocationMonomer.as_lower_limit = l_limit;
                                            collocationMonomer.as_upper_limit = u_limit;
                                        }
                                        else
                                        {
                                            collocationMonomer.as_lower_limit = u_limit;
                                            collocationMonomer.as_upper_limit = l_limit;
                                        }
                                    }
                                    l_limit = 10000;
                                    u_limit = 10000;
                                    if (json[j]["axial_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(json[j]["axial_lower_limit"].ToString(), out l_limit)) l_limit = 10000;
                                    }
                                    if (json[j]["axial_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(json[j]["axial_upper_limit"].ToString(), out u_limit)) u_limit = 10000;
                                    }
                                    if (l_limit != 10000 && u_limit != 10000)
                                    {
                                        if (l_limit < u_limit)
                                        {
                                            collocationMonomer.axial_lower_limit = l_limit;
                                            collocationMonomer.axial_upper_limit = u_limit;
                                        }
                                        else
                                        {
                                            collocationMonomer.axial_lower_limit = u_limit;
                                            collocationMonomer.axial_upper_limit = l_limit;
                                        }
                                    }

                                }
                                else
                                {
                                    collocationMonomer.has_data = false;
                                }
                            }
                            else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                                     collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                            {
                                collocationMonomer.has_data = true;

                                float l_limit = 10000;
                                float u_limit = 10000;

                                if (json[j]["lower_limit"] != null)
                                {
                                    if (!float.TryParse(json[j]["lower_limit"].ToString(), out l_limit)) l_limit = 10000;
                                }
                                if (json[j]["upper_limit"] != null)
                                {
                                    if (!float.TryParse(json[j]["upper_limit"].ToString(), out u_limit)) u_limit = 10000;
                                }
                                if (l_limit != 10000 && u_limit != 10000)
                                {
                                    if (l_limit < u_limit)
                                    {
                                        collocationMonomer.rd_lower_limit = l_limit;
                                        collocationMonomer.rd_upper_limit = u_limit;
                                    }
                                    else
                                    {
                                        collocationMonomer.rd_lower_limit = u_limit;
                                        collocationMonomer.rd_upper_limit = l_limit;
                                    }
                                }
                              
                            }
                            else
                            {
                                // Nursing supplies and unmapped types get no range data.
                                collocationMonomer.has_data = false;
                            }

                            if (json[j]["customization"] != null)
                            {
                                collocationMonomer.customization = json[j]["customization"].ToString();

                            }

                            // The paired product is appended in the same order as the JSON array.
                            commodityEntity.collocationMonomer.Add(collocationMonomer);
                        }
                    }


                }

                GameObject gameObjectCommodityItem = null;
                // Until the controller's pool holds LoopCount bound components, the full
                // CommodityItem prefab is spawned; after that only the lighter
                // CommodityItem_parent prefab is spawned as a slot.
                if (onLoopCommodityController.gameObjectCommodityItem.Count < onLoopCommodityController.LoopCount)
                {
                    gameObjectCommodityItem = Instantiate(CommodityItem) as GameObject;
                }
                else
                {
                    gameObjectCommodityItem = Instantiate(CommodityItem_parent) as GameObject;
                }
                if (CommodityContent_1_parent != null)
                {
                    // Without a content parent the new object is left unparented.
                    gameObjectCommodityItem.transform.SetParent(CommodityContent_1_parent.transform);
                }
                // Scale is reset to 1 after parenting.
                gameObjectCommodityItem.transform.localScale = new Vector3(1, 1, 1);
                // The object is named with its zero-based position, start_index minus one. For
                // example the first item of a fresh list has entity_index 1 and the name "0".
                gameObjectCommodityItem.name = (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].start_index - 1).ToString() + string.Empty;

                DestroyCommodityItemComponent destroyCommodityItemComponent = gameObjectCommodityItem.GetComponent<DestroyCommodityItemComponent>();
                if (destroyCommodityItemComponent != null)
                {
                    // The destroy component is tagged with this category so the
                    // reqDelCommodityItemComponent call for TransparentContactLenses can find and
                    // remove it on the next first page.
                    destroyCommodityItemComponent.ClassificationItemTypeManager = ClassificationTypeManager.TransparentContactLenses;
                }

                // Every spawned object adds its RectTransform and its entity to the controller,
                // keeping the two lists the same length and in the same order.
                onLoopCommodityController.rectTransformCommodityItem.Add(gameObjectCommodityItem.GetComponent<RectTransform>());
                onLoopCommodityController.iCommodityItem.Add(commodityEntity);


                // Only objects that fill the pool get a bound item component; later slots are only
                // recorded in the lists above.
                if (onLoopCommodityController.gameObjectCommodityItem.Count < onLoopCommodityController.LoopCount)
                {
                    // The component is searched among the children, and when no
                    // CommodityItemComponent is found the object is not added to the pool.
                    CommodityItemComponent commodityItemComponent = gameObjectCommodityItem.GetComponentInChildren<CommodityItemComponent>();

                    if (commodityItemComponent != null)
                    {
                        onLoopCommodityController.gameObjectCommodityItem.Add(commodityItemComponent.gameObject);
                        onLoopCommodityController.gameObjectCommodityItemComponent.Add(commodityItemComponent);
                        commodityItemComponent.ClassificationItemTypeManager = ClassificationTypeManager.TransparentContactLenses;
                        // The entity must be assigned before CommodityItemVoid is called so the
                        // item shows this product.
                        commodityItemComponent.CommodityEntity = commodityEntity;
                        commodityItemComponent.CommodityItemVoid();

                        // On the very first load of this category the first item of the batch is
                        // clicked automatically; the flag on MainManager makes this happen once,
                        // not on later pages or reloads.
                        if (i == 0 && MainManager.Instance.IsInitDefaultLoaded_Transparentglasses == false)
                        {
                            MainManager.Instance.IsInitDefaultLoaded_Transparentglasses = true;
                            commodityItemComponent.CilckItemEventTrigger();
                        }

                        // The bound child is moved to its parent's origin.
                        commodityItemComponent.gameObject.transform.localPosition = Vector3.zero;
                    }

                }


            }
            // After the batch the controller is refreshed as if scrolled to the top, so the items
            // just added are laid out without waiting for a scroll event.
            onLoopCommodityController.OnLoopScrollCallback(Vector2.zero);

            // The filter count update runs once per page, after all entities of the batch are in
            // the controller.
            onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Transparentglasses);

        }



    }







}
