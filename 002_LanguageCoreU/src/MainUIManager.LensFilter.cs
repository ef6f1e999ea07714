/*
 * Turns one JSON array of lens product records into CommodityEntity_Lens objects and appends them,
 * with instantiated list items, to the looping commodity list on CommodityPanel_1. The method does
 * anything only for an array while the current classification is Lens. A filter object stored in
 * MainManager.Instance.CommodityFilter under Filter_Lens keeps a running start_index across calls.
 * When that index is still 0, the call is treated as a fresh first page: item components are
 * removed, the loop controller is cleared and the scroll listener is bound again. Each record is
 * then parsed field by field (aisle stock under the TARSIER systems, prescription ranges, colours,
 * text, images, gifts and paired products) before its GameObject is created. After the batch, the
 * controller's scroll handler runs once with a zero vector and onCommodityFilterCount is called
 * for the lens filter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LitJson;
using ICSharpCode.SharpZipLib.Zip;
public partial class MainUIManager : MonoBehaviour

{
    /// <summary>
    /// 初始化商品列表-隐形眼镜
    /// </summary>
    public void CommodityFilter_Lens(JsonData resultStr)
    {
        // Nothing is changed unless the data is a JSON array and the current classification is
        // Lens; a null response, a non-array response or another category leaves the list, the
        // scroll binding and start_index untouched.
        if (resultStr != null && resultStr.IsArray && MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.Lens)
        {
            // This controller owns the collections that the loop below fills:
            // rectTransformCommodityItem, iCommodityItem, gameObjectCommodityItem and
            // gameObjectCommodityItemComponent, and it holds LoopCount, which limits how many
            // items get live components.
            LoopCommodityController loopCommodityController = MainManager.Instance.mainUIManager.CommodityPanel_1.GetComponent<LoopCommodityController>();
            // Makes sure a CommodityFilter_Lens exists under Filter_Lens, both when the key is
            // absent and when it maps to null, so that every start_index read and write below has
            // an object to work on.
            if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens))
            {
                MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
            }
            else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] == null)
            {
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
            }
            // start_index rises by one for each parsed record and is never lowered in this method,
            // so it is 0 only before the first batch is added; only that case resets the list, and
            // later calls append to what is already there.
            if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index == 0)
            {
                // Asks EventController to remove item components for each of these five
                // classification types, not only Lens, before the lens list is rebuilt.
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.GlassesType1);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.TransparentContactLenses);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.BeautyContactLenses);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.Lens);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.NursingSupplies);
                // The controller is tagged as Lens and then OnLoopClear is called, both before any
                // new entity or RectTransform is added to its collections further down.
                loopCommodityController.CommodityType = ClassificationTypeManager.Lens;
                loopCommodityController.OnLoopClear();
                // CommodityContent_1_parent may be unassigned; when it is null, the scroll
                // rebinding and position reset are skipped, but parsing still runs, and new items
                // are later instantiated without being parented.
                if (CommodityContent_1_parent != null)
                {
                    // The ScrollRect is found two levels above the content parent, so this
                    // hierarchy depth has to stay as it is; if the component is missing, the next
                    // line fails on a null reference.
                    ScrollRect scrollRect = CommodityContent_1_parent.transform.parent.parent.GetComponent<ScrollRect>();
                    // Clearing all listeners before adding one stops repeated first-page loads
                    // from stacking several scroll callbacks on the same ScrollRect.
                    scrollRect.onValueChanged.RemoveAllListeners();
                    // The delegate captures this call's controller and forwards every scroll
                    // position change to OnLoopScrollCallback.
                    scrollRect.onValueChanged.AddListener(delegate (Vector2 data) { loopCommodityController.OnLoopScrollCallback(data); });
                    GridLayoutGroup gridLayoutGroup = scrollRect.content.gameObject.GetComponent<GridLayoutGroup>();
                    // Stores one cell height plus the grid's top padding for the controller; for
                    // example, a cellSize.y of 300 and padding.top of 20 give 320.
                    loopCommodityController.gridLayoutGroup_cellsizeY_paddingTop = gridLayoutGroup.cellSize.y + gridLayoutGroup.padding.top;
                    // Puts the content parent back at its local origin, so the new first page does
                    // not keep the offset left by an earlier list.
                    CommodityContent_1_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
                }
            }
            // Each array element becomes one entity and one instantiated item, in array order; an
            // empty array adds nothing, yet the final scroll callback and onCommodityFilterCount
            // still run.
            for (int i = 0; i < resultStr.Count; i++)
            {
                // Incrementing before assigning makes entity_index one-based and continuous across
                // calls: three records on the first call get 1, 2 and 3 and leave start_index at
                // 3, and the next call's first record gets 4.
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index + 1;

                CommodityEntity_Lens commodityEntity_Lens_temp = new CommodityEntity_Lens();    
                commodityEntity_Lens_temp.entity_index = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index;
                // A flag becomes true only when the field's text is exactly "1"; any other value
                // leaves the entity's default.
                if (resultStr[i]["is_virtual"] != null && resultStr[i]["is_virtual"].ToString() == "1")
                {
                    commodityEntity_Lens_temp.is_virtual = true;
                }
                if (resultStr[i]["is_hot"] != null && resultStr[i]["is_hot"].ToString() == "1")
                {
                    commodityEntity_Lens_temp.is_hot = true;
                }
                if (resultStr[i]["product_id"] != null)
                {
                    commodityEntity_Lens_temp.product_id = resultStr[i]["product_id"].ToString() + "";
                }
                // Aisle data is read only under TARSIER_A or TARSIER_B; on every other system, and
                // whenever the record has no usable aisle, the entity is marked LEGACY.
                if(MainManager.Instance.MainSystem==SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    // The entity becomes TARSIER_TRUE only when "aisle" is present and is an array
                    // with at least one element; only the first element supplies aisle_id, row,
                    // column, name and current_count, and any further elements are ignored.
                    if (((IDictionary)resultStr[i]).Contains("aisle"))
                    {
                        JsonData aisle = resultStr[i]["aisle"];
                        if (aisle != null && aisle.IsArray && aisle.Count >= 1)
                        {
                            commodityEntity_Lens_temp.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.TARSIER_TRUE;
                            commodityEntity_Lens_temp.tarsierAisle = new TarsierAisleManager();
                            if (aisle[0]["aisle_id"] != null)
                            {
                                commodityEntity_Lens_temp.tarsierAisle.aisle_id = aisle[0]["aisle_id"].ToString();
                            }
                            if (aisle[0]["row"] != null)
                            {
                                commodityEntity_Lens_temp.tarsierAisle.row = aisle[0]["row"].ToString();
                            }
                            if (aisle[0]["column"] != null)
                            {
                                commodityEntity_Lens_temp.tarsierAisle.column = aisle[0]["column"].ToString();
                            }
                            if (aisle[0]["name"] != null)
                            {
                                commodityEntity_Lens_temp.tarsierAisle.name = aisle[0]["name"].ToString();
                            }
                            // int.TryParse writes 0 when the text cannot be parsed, so a malformed
                            // current_count counts as 0. A zero count changes TARSIER_TRUE to
                            // TARSIER_FALSE under TARSIER_A and to LEGACY under TARSIER_B; the
                            // empty else changes nothing.
                            if (aisle[0]["current_count"] != null)
                            {
                                int result = 0;
                                int.TryParse(aisle[0]["current_count"].ToString(), out result);
                                commodityEntity_Lens_temp.tarsierAisle.current_count = result;
                                if (result == 0)
                                {
                                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A)
                                    {
                                        commodityEntity_Lens_temp.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.TARSIER_FALSE;
                                    }
                                    else if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                                    {
                                        commodityEntity_Lens_temp.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                                    }
                                    else
                                    {

                                    }
                                    
                                }
                            }
                        }
                        else
                        {
                            commodityEntity_Lens_temp.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                        }
                    }
                    else
                    {
                        commodityEntity_Lens_temp.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                    }
                }
                else
                {
                    commodityEntity_Lens_temp.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                }
                if (resultStr[i]["first_title"] != null)
                {
                    commodityEntity_Lens_temp.first_title = resultStr[i]["first_title"].ToString() + "";
                }
                if (resultStr[i]["second_title"] != null)
                {
                    commodityEntity_Lens_temp.second_title = resultStr[i]["second_title"].ToString() + "";
                }
                if (resultStr[i]["sale_price"] != null)
                {
                    commodityEntity_Lens_temp.sale_price = resultStr[i]["sale_price"].ToString() + "";
                }
                // The promotion price is copied only when its text is not "-1"; in that case, or
                // when the field is null, the entity keeps its default promotion_sale_price.
                if (resultStr[i]["promotion_sale_price"] != null && resultStr[i]["promotion_sale_price"].ToString() != "-1")
                {
                    commodityEntity_Lens_temp.promotion_sale_price = resultStr[i]["promotion_sale_price"].ToString() + "";
                }
                if (resultStr[i]["thumb_img"] != null)
                {
                    commodityEntity_Lens_temp.thumb_img = resultStr[i]["thumb_img"].ToString() + "";
                }
                // These optional counters are read only when the key exists and is not null; text
                // that fails to parse stores 0, because TryParse sets its out value to 0 on
                // failure.
                if (((IDictionary)resultStr[i]).Contains("sell_count") && resultStr[i]["sell_count"] != null)
                {
                    int result = 0;
                    int.TryParse(resultStr[i]["sell_count"].ToString(), out result);
                    commodityEntity_Lens_temp.sell_count = result;
                }
                if (((IDictionary)resultStr[i]).Contains("try_on") && resultStr[i]["try_on"] != null)
                {
                    int result = 0;
                    int.TryParse(resultStr[i]["try_on"].ToString(), out result);
                    commodityEntity_Lens_temp.try_on = result;
                }
                // The -1 start value does not survive a failed parse, because TryParse overwrites
                // it with 0; so a missing key keeps the entity's default stock, while unparseable
                // text stores 0.
                if (((IDictionary)resultStr[i]).Contains("stock") && resultStr[i]["stock"] != null)
                {
                    int result = -1;
                    int.TryParse(resultStr[i]["stock"].ToString(), out result);
                    commodityEntity_Lens_temp.stock = result;
                }
                // For a TARSIER_TRUE entity, the aisle's current_count replaces the stock just
                // read from the record, so the aisle count takes precedence over the record's
                // stock field.
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    if (commodityEntity_Lens_temp.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE && commodityEntity_Lens_temp.tarsierAisle != null)
                    {
                        commodityEntity_Lens_temp.stock = commodityEntity_Lens_temp.tarsierAisle.current_count;
                    }
                }
                if (resultStr[i]["customization"] != null)
                {
                    // customization is trimmed of surrounding whitespace before it is stored,
                    // unlike the title and price strings above.
                    commodityEntity_Lens_temp.customization = resultStr[i]["customization"].ToString().Trim() + "";
                }
                // 10000 marks a bound as not given. A range is stored only when both bounds differ
                // from 10000, and reversed bounds are swapped; for example, a lower bound of
                // "-2.5" and an upper bound of "-8" store -8 to -2.5. A present but unparseable
                // field becomes 0, not 10000, because TryParse writes 0 on failure. Parsing uses
                // the current culture.
                float rdLimitTemp1 = 10000;
                float rdLimitTemp2 = 10000;
                if (resultStr[i]["rd_lower_limit"] != null)
                {
                    float.TryParse(resultStr[i]["rd_lower_limit"].ToString().Trim(), out rdLimitTemp1);
                }
                if (resultStr[i]["rd_upper_limit"] != null)
                {
                    float.TryParse(resultStr[i]["rd_upper_limit"].ToString().Trim(), out rdLimitTemp2);
                }
                // When only one bound is given, or neither is, nothing is assigned, and the entity
                // keeps its default rd limits.
                if (rdLimitTemp1 != 10000 && rdLimitTemp2 != 10000)
                {
                    if (rdLimitTemp1 <= rdLimitTemp2)
                    {
                        commodityEntity_Lens_temp.rd_lower_limit = rdLimitTemp1;
                        commodityEntity_Lens_temp.rd_upper_limit = rdLimitTemp2;
                    }
                    else
                    {
                        commodityEntity_Lens_temp.rd_lower_limit = rdLimitTemp2;
                        commodityEntity_Lens_temp.rd_upper_limit = rdLimitTemp1;
                    }
                }
                // Same rule as the rd range: both as bounds must be present to be stored, reversed
                // input is swapped, and malformed text counts as 0.
                float asLimitTemp1 = 10000;
                float asLimitTemp2 = 10000;
                if (resultStr[i]["as_lower_limit"] != null)
                {
                    float.TryParse(resultStr[i]["as_lower_limit"].ToString().Trim(), out asLimitTemp1);
                }
                if (resultStr[i]["as_upper_limit"] != null)
                {
                    float.TryParse(resultStr[i]["as_upper_limit"].ToString().Trim(), out asLimitTemp2);
                }
                if (asLimitTemp1 != 10000 && asLimitTemp2 != 10000)
                {
                    if (asLimitTemp1 <= asLimitTemp2)
                    {
                        commodityEntity_Lens_temp.as_lower_limit = asLimitTemp1;
                        commodityEntity_Lens_temp.as_upper_limit = asLimitTemp2;
                    }
                    else
                    {
                        commodityEntity_Lens_temp.as_lower_limit = asLimitTemp2;
                        commodityEntity_Lens_temp.as_upper_limit = asLimitTemp1;
                    }
                }
                // Same rule for the axial range; the three ranges are checked independently, so
                // one record can set some of them and leave others at their defaults.
                float axialLimitTemp1 = 10000;
                float axialLimitTemp2 = 10000;
                if (resultStr[i]["axial_lower_limit"] != null)
                {
                    float.TryParse(resultStr[i]["axial_lower_limit"].ToString().Trim(), out axialLimitTemp1);
                }
                if (resultStr[i]["axial_upper_limit"] != null)
                {
                    float.TryParse(resultStr[i]["axial_upper_limit"].ToString().Trim(), out axialLimitTemp2);
                }
                if (axialLimitTemp1 != 10000 && axialLimitTemp2 != 10000)
                {
                    if (axialLimitTemp1 <= axialLimitTemp2)
                    {
                        commodityEntity_Lens_temp.axial_lower_limit = axialLimitTemp1;
                        commodityEntity_Lens_temp.axial_upper_limit = axialLimitTemp2;
                    }
                    else
                    {
                        commodityEntity_Lens_temp.axial_lower_limit = axialLimitTemp2;
                        commodityEntity_Lens_temp.axial_upper_limit = axialLimitTemp1;
                    }
                }
                // product_details supplies the colour list, text lines and image list of the
                // entity's detail object; each list is replaced only when its field is a JSON
                // array.
                if (resultStr[i]["product_details"] != null)
                {
                    JsonData color = resultStr[i]["product_details"]["color"];
                    if (color != null && color.IsArray)
                    {
                        // A fresh list replaces any previous colorArray, and entries are added in
                        // the JSON order of the colours.
                        commodityEntity_Lens_temp.commodityEntityDetail.colorArray = new List<CommodityEntityDetailColorManager>();
                        for (int k = 0; k < color.Count; k++)
                        {
                            CommodityEntityDetailColorManager commodityEntityDetailColorManager_temp = new CommodityEntityDetailColorManager();
                            if (color[k]["id"] != null)
                            {
                                commodityEntityDetailColorManager_temp.id = color[k]["id"].ToString();
                            }
                            if (color[k]["color_name"] != null)
                            {
                                commodityEntityDetailColorManager_temp.color_name = color[k]["color_name"].ToString();
                            }
                            if (color[k]["sku_code"] != null)
                            {
                                commodityEntityDetailColorManager_temp.sku_code = color[k]["sku_code"].ToString();
                            }
                            if (color[k]["color_img"] != null)
                            {
                                commodityEntityDetailColorManager_temp.color_img = color[k]["color_img"].ToString();
                            }
                            if (color[k]["color_preview_imgs"] != null)
                            {
                                JsonData color_preview_imgs = color[k]["color_preview_imgs"];
                                if (color_preview_imgs != null && color_preview_imgs.IsArray)
                                {
                                    commodityEntityDetailColorManager_temp.color_preview_imgArray = new List<string>();
                                    for (int j = 0; j < color_preview_imgs.Count; j++)
                                    {
                                        // Concatenating with string.Empty turns each JsonData
                                        // element into its string form before it is added.
                                        commodityEntityDetailColorManager_temp.color_preview_imgArray.Add(color_preview_imgs[j] + string.Empty);
                                    }
                                }
                            }
                            // Colour stock follows the entity-level rule: under a TARSIER system
                            // every colour of a TARSIER_TRUE entity gets the aisle's current_count
                            // and its own stock field is ignored; otherwise the colour's stock is
                            // parsed, with malformed text giving 0 and a null field keeping the
                            // default.
                            if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                            {
                                if (commodityEntity_Lens_temp.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE && commodityEntity_Lens_temp.tarsierAisle != null)
                                {
                                    commodityEntityDetailColorManager_temp.stock = commodityEntity_Lens_temp.tarsierAisle.current_count;
                                }
                                else
                                {
                                    if (color[k]["stock"] != null)
                                    {
                                        int result = -1;
                                        int.TryParse(color[k]["stock"].ToString(), out result);
                                        commodityEntityDetailColorManager_temp.stock = result;
                                    }
                                }
                            }
                            else
                            {
                                if (color[k]["stock"] != null)
                                {
                                    int result = -1;
                                    int.TryParse(color[k]["stock"].ToString(), out result);
                                    commodityEntityDetailColorManager_temp.stock = result;
                                }
                            }
                            commodityEntity_Lens_temp.commodityEntityDetail.colorArray.Add(commodityEntityDetailColorManager_temp);
                        }
                    }
                    // Text lines and image entries are copied as strings in array order into
                    // commodityEntityTXTArray and commodityEntityDescribeArray.
                    JsonData product_txt = resultStr[i]["product_details"]["product_txt"];
                    if (product_txt != null && product_txt.IsArray)
                    {
                        commodityEntity_Lens_temp.commodityEntityDetail.commodityEntityTXTArray = new List<string>();
                        for (int j=0;j< product_txt.Count; j++)
                        {
                            commodityEntity_Lens_temp.commodityEntityDetail.commodityEntityTXTArray.Add(product_txt[j].ToString());
                        }
                    }
                    JsonData product_imgs = resultStr[i]["product_details"]["product_imgs"];
                    if (product_imgs != null && product_imgs.IsArray)
                    {
                        commodityEntity_Lens_temp.commodityEntityDetail.commodityEntityDescribeArray = new List<string>();
                        for (int j = 0; j < product_imgs.Count; j++)
                        {
                            commodityEntity_Lens_temp.commodityEntityDetail.commodityEntityDescribeArray.Add(product_imgs[j].ToString());
                        }
                    }
                }
                // Blank or whitespace-only gift entries are skipped, and the kept ones are stored
                // untrimmed; entityGiftArray is assigned only when at least one entry remains, so
                // an all-blank list leaves its default.
                if (((IDictionary)resultStr[i]).Contains("gift"))
                {
                    JsonData gift = resultStr[i]["gift"];
                    if (gift != null && gift.IsArray)
                    {
                        List<string> giftList = new List<string>();
                        for (int k = 0; k < gift.Count; k++)
                        {
                            if (gift[k].ToString().Trim() != String.Empty)
                            {
                                giftList.Add(gift[k].ToString());
                            }
                        }
                        if (giftList.Count > 0)
                        {
                            commodityEntity_Lens_temp.entityGiftArray = giftList.ToArray();
                        }
                    }
                }
                //product_pivot_prodcut
                if (((IDictionary)resultStr[i]).Contains("product_pivot_prodcut"))
                {
                    // Paired products are read only from a non-empty array; each element becomes a
                    // CommodityEntity_CollocationMonomer that starts unselected and is appended in
                    // JSON order.
                    JsonData product_pivot_prodcut = resultStr[i]["product_pivot_prodcut"];
                    if (product_pivot_prodcut != null && product_pivot_prodcut.IsArray && product_pivot_prodcut.Count>=1)
                    {
                        commodityEntity_Lens_temp.collocationMonomer = new List<CommodityEntity_CollocationMonomer>();
                        for (int j = 0; j < product_pivot_prodcut.Count; j++)
                        {
                            CommodityEntity_CollocationMonomer commodityEntity_CollocationMonomerTemp = new CommodityEntity_CollocationMonomer();
                            commodityEntity_CollocationMonomerTemp.isSelect = false;
                            if (product_pivot_prodcut[j]["relate_product_type"] != null)
                            {
                                // Maps the relate_product_type text to an entity type; a string
                                // not listed here leaves collocationMonomerType as the switch
                                // found it, and that type decides below which range fields are
                                // read.
                                switch (product_pivot_prodcut[j]["relate_product_type"].ToString())
                                {
                                    case "SunGlass":
                                        commodityEntity_CollocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Sunglasses;
                                        break;
                                    case "MyopicGlass":
                                        commodityEntity_CollocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Myopiaglasses;
                                        break;
                                    case "FunctionGlass":
                                        commodityEntity_CollocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Functionalglasses;
                                        break;
                                    case "TransparentContactLens":
                                        commodityEntity_CollocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Transparentglasses;
                                        break;
                                    case "BeautyContactLens":
                                        commodityEntity_CollocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Beautyglasses;
                                        break;
                                    case "Lens":
                                        commodityEntity_CollocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Lens;
                                        break;
                                    case "NursingSupply":
                                        commodityEntity_CollocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Nursing;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            if (product_pivot_prodcut[j]["relate_product_id"] != null)
                            {
                                commodityEntity_CollocationMonomerTemp.product_id = product_pivot_prodcut[j]["relate_product_id"].ToString();
                            }
                            if (product_pivot_prodcut[j]["color"] != null)
                            {
                                JsonData color = product_pivot_prodcut[j]["color"];
                                // Colour entries of a paired product are read only from a
                                // non-empty array; count, left_count and right_count fall back to
                                // 0 when their text is unparseable.
                                if (color != null && color.IsArray&&color.Count>=1)
                                {
                                    commodityEntity_CollocationMonomerTemp.colorArray = new List<CollocationMonomerColorManager>();
                                    for (int k = 0; k < color.Count; k++)
                                    {
                                        CollocationMonomerColorManager collocationMonomerColorManagerTemp = new CollocationMonomerColorManager();
                                        if (color[k]["id"] != null)
                                        {
                                            collocationMonomerColorManagerTemp.id = color[k]["id"].ToString();
                                        }
                                        if (color[k]["color_name"] != null)
                                        {
                                            collocationMonomerColorManagerTemp.color_name = color[k]["color_name"].ToString();
                                        }
                                        if (color[k]["sku_code"] != null)
                                        {
                                            collocationMonomerColorManagerTemp.sku_code = color[k]["sku_code"].ToString();
                                        }
                                        if (color[k]["price"] != null)
                                        {
                                            collocationMonomerColorManagerTemp.price = color[k]["price"].ToString();
                                        }
                                        if (color[k]["color_img"] != null)
                                        {
                                            collocationMonomerColorManagerTemp.color_img = color[k]["color_img"].ToString();
                                        }
                                        if (color[k]["count"] != null)
                                        {
                                            int result = 0;
                                            int.TryParse(color[k]["count"].ToString(), out result);
                                            collocationMonomerColorManagerTemp.count = result;

                                        }
                                        if (color[k]["left_count"] != null)
                                        {
                                            int result = 0;
                                            int.TryParse(color[k]["left_count"].ToString(), out result);
                                            collocationMonomerColorManagerTemp.left_count = result;
                                        }
                                        if (color[k]["right_count"] != null)
                                        {
                                            int result = 0;
                                            int.TryParse(color[k]["right_count"].ToString(), out result);
                                            collocationMonomerColorManagerTemp.right_count = result;
                                        }
                                        // Per-colour stock is read for every paired type except
                                        // transparent contact lenses and nursing supplies; for
                                        // those two, each colour keeps its default stock.
                                        if (commodityEntity_CollocationMonomerTemp.collocationMonomerType != CommodityEntityTypeManager.Entity_Transparentglasses && commodityEntity_CollocationMonomerTemp.collocationMonomerType != CommodityEntityTypeManager.Entity_Nursing)
                                        {
                                            if (color[k]["stock"] != null)
                                            {
                                                int result = -1;
                                                int.TryParse(color[k]["stock"].ToString(), out result);
                                                collocationMonomerColorManagerTemp.stock = result;
                                            }
                                        }
                                        commodityEntity_CollocationMonomerTemp.colorArray.Add(collocationMonomerColorManagerTemp);
                                    }
                                }
                            }
                            if (product_pivot_prodcut[j]["sell_count"] != null)
                            {
                                int result = 0;
                                int.TryParse(product_pivot_prodcut[j]["sell_count"].ToString(), out result);
                                commodityEntity_CollocationMonomerTemp.sell_count = result;
                            }
                            if (product_pivot_prodcut[j]["try_on"] != null)
                            {
                                int result = 0;
                                int.TryParse(product_pivot_prodcut[j]["try_on"].ToString(), out result);
                                commodityEntity_CollocationMonomerTemp.try_on = result;
                            }
                            // The -1 start value is overwritten by TryParse, so malformed stock
                            // text stores 0, while a null field keeps the default.
                            if (product_pivot_prodcut[j]["stock"] != null)
                            {
                                int result = -1;
                                int.TryParse(product_pivot_prodcut[j]["stock"].ToString(), out result);
                                commodityEntity_CollocationMonomerTemp.stock = result;
                            }
                            // Paired products take their prices from origin_sale_price and
                            // origin_promotion_sale_price, not from the sale_price keys used for
                            // the main entity.
                            if (product_pivot_prodcut[j]["origin_sale_price"] != null)
                            {
                                commodityEntity_CollocationMonomerTemp.sale_price = product_pivot_prodcut[j]["origin_sale_price"].ToString();
                            }
                            if (product_pivot_prodcut[j]["origin_promotion_sale_price"] != null)
                            {
                                commodityEntity_CollocationMonomerTemp.promotion_sale_price = product_pivot_prodcut[j]["origin_promotion_sale_price"].ToString();
                            }
                            if (product_pivot_prodcut[j]["first_title"] != null)
                            {
                                commodityEntity_CollocationMonomerTemp.first_title = product_pivot_prodcut[j]["first_title"].ToString();
                            }
                            if (product_pivot_prodcut[j]["second_title"] != null)
                            {
                                commodityEntity_CollocationMonomerTemp.second_title = product_pivot_prodcut[j]["second_title"].ToString();
                            }
                            if (product_pivot_prodcut[j]["thumb_img"] != null)
                            {
                                commodityEntity_CollocationMonomerTemp.thumb_img = product_pivot_prodcut[j]["thumb_img"].ToString();
                            }
                            // For frame glasses and Lens pairs, a Lens always has range data; a
                            // glasses type has it only when has_rd is exactly "1". Otherwise
                            // has_data is set to false and no range is read.
                            if (commodityEntity_CollocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses || 
                                    commodityEntity_CollocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                                    commodityEntity_CollocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses ||
                                    commodityEntity_CollocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                if (commodityEntity_CollocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens || 
                                    (commodityEntity_CollocationMonomerTemp.collocationMonomerType != CommodityEntityTypeManager.Entity_Lens  && product_pivot_prodcut[j]["has_rd"] != null && product_pivot_prodcut[j]["has_rd"].ToString() == "1"))
                                {
                                    commodityEntity_CollocationMonomerTemp.has_data = true;
                                    // The range temporaries of the main entity are reused, so they
                                    // are reset to 10000 for each paired product. Here a failed
                                    // parse also restores 10000, so malformed text counts as
                                    // absent rather than 0; otherwise the both-present and swap
                                    // rules match the main entity.
                                    rdLimitTemp1 = 10000;
                                    rdLimitTemp2 = 10000;
                                    if (product_pivot_prodcut[j]["rd_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(product_pivot_prodcut[j]["rd_lower_limit"].ToString(), out rdLimitTemp1)) rdLimitTemp1 = 10000;
                                    }
                                    if (product_pivot_prodcut[j]["rd_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(product_pivot_prodcut[j]["rd_upper_limit"].ToString(), out rdLimitTemp2)) rdLimitTemp2 = 10000;
                                    }
                                    if (rdLimitTemp1 != 10000 && rdLimitTemp2 != 10000)
                                    {
                                        if (rdLimitTemp1 <= rdLimitTemp2)
                                        {
                                            commodityEntity_CollocationMonomerTemp.rd_lower_limit = rdLimitTemp1;
                                            commodityEntity_CollocationMonomerTemp.rd_upper_limit = rdLimitTemp2;
                                        }
                                        else
                                        {
                                            commodityEntity_CollocationMonomerTemp.rd_lower_limit = rdLimitTemp2;
                                            commodityEntity_CollocationMonomerTemp.rd_upper_limit = rdLimitTemp1;
                                        }
                                    }
                                    asLimitTemp1 = 10000;
                                    asLimitTemp2 = 10000;
                                    if (product_pivot_prodcut[j]["as_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(product_pivot_prodcut[j]["as_lower_limit"].ToString(), out asLimitTemp1)) asLimitTemp1 = 10000;
                                    }
                                    if (product_pivot_prodcut[j]["as_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(product_pivot_prodcut[j]["as_upper_limit"].ToString(), out asLimitTemp2)) asLimitTemp2 = 10000;
                                    }
                                    if (asLimitTemp1 != 10000 && asLimitTemp2 != 10000)
                                    {
                                        if (asLimitTemp1 <= asLimitTemp2)
                                        {
                                            commodityEntity_CollocationMonomerTemp.as_lower_limit = asLimitTemp1;
                                            commodityEntity_CollocationMonomerTemp.as_upper_limit = asLimitTemp2;
                                        }
                                        else
                                        {
                                            commodityEntity_CollocationMonomerTemp.as_lower_limit = asLimitTemp2;
                                            commodityEntity_CollocationMonomerTemp.as_upper_limit = asLimitTemp1;
                                        }
                                    }
                                    axialLimitTemp1 = 10000;
                                    axialLimitTemp2 = 10000;
                                    if (product_pivot_prodcut[j]["axial_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(product_pivot_prodcut[j]["axial_lower_limit"].ToString(), out axialLimitTemp1)) axialLimitTemp1 = 10000;
                                    }
                                    if (product_pivot_prodcut[j]["axial_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(product_pivot_prodcut[j]["axial_upper_limit"].ToString(), out axialLimitTemp2)) axialLimitTemp2 = 10000;
                                    }
                                    if (axialLimitTemp1 != 10000 && axialLimitTemp2 != 10000)
                                    {
                                        if (axialLimitTemp1 <= axialLimitTemp2)
                                        {
                                            commodityEntity_CollocationMonomerTemp.axial_lower_limit = axialLimitTemp1;
                                            commodityEntity_CollocationMonomerTemp.axial_upper_limit = axialLimitTemp2;
                                        }
                                        else
                                        {
                                            commodityEntity_CollocationMonomerTemp.axial_lower_limit = axialLimitTemp2;
                                            commodityEntity_CollocationMonomerTemp.axial_upper_limit = axialLimitTemp1;
                                        }
                                    }
                                }
                                else
                                {
                                    commodityEntity_CollocationMonomerTemp.has_data = false;
                                }
                            }
                            else if (commodityEntity_CollocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || commodityEntity_CollocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                            {
                                // Contact lens pairs always have data, but they read the
                                // lower_limit and upper_limit keys and store them only as the rd
                                // range; as and axial ranges are not read for them.
                                commodityEntity_CollocationMonomerTemp.has_data = true;
                                rdLimitTemp1 = 10000;
                                rdLimitTemp2 = 10000;
                                if (product_pivot_prodcut[j]["lower_limit"] != null)
                                {
                                    if (!float.TryParse(product_pivot_prodcut[j]["lower_limit"].ToString(), out rdLimitTemp1)) rdLimitTemp1 = 10000;
                                }
                                if (product_pivot_prodcut[j]["upper_limit"] != null)
                                {
                                    if (!float.TryParse(product_pivot_prodcut[j]["upper_limit"].ToString(), out rdLimitTemp2)) rdLimitTemp2 = 10000;
                                }
                                if (rdLimitTemp1 != 10000 && rdLimitTemp2 != 10000)
                                {
                                    if (rdLimitTemp1 <= rdLimitTemp2)
                                    {
                                        commodityEntity_CollocationMonomerTemp.rd_lower_limit = rdLimitTemp1;
                                        commodityEntity_CollocationMonomerTemp.rd_upper_limit = rdLimitTemp2;
                                    }
                                    else
                                    {
                                        commodityEntity_CollocationMonomerTemp.rd_lower_limit = rdLimitTemp2;
                                        commodityEntity_CollocationMonomerTemp.rd_upper_limit = rdLimitTemp1;
                                    }
                                }
                            }
                            else
                            {
                                // Nursing supplies and any type the switch did not set get no
                                // range data.
                                commodityEntity_CollocationMonomerTemp.has_data = false;
                            }
                            if (product_pivot_prodcut[j]["customization"] != null)
                            {
                                commodityEntity_CollocationMonomerTemp.customization = product_pivot_prodcut[j]["customization"].ToString();
                            }
                            commodityEntity_Lens_temp.collocationMonomer.Add(commodityEntity_CollocationMonomerTemp);

                        }
                    }
                }

                // While gameObjectCommodityItem holds fewer than LoopCount entries, the full
                // CommodityItem prefab is cloned and its component is registered below; later
                // records get a CommodityItem_parent clone and register only their RectTransform
                // and entity.
                GameObject gameObjectCommodityItem1 = null;
                if (loopCommodityController.gameObjectCommodityItem.Count < loopCommodityController.LoopCount)
                {
                    gameObjectCommodityItem1 = Instantiate(CommodityItem);
                }
                else
                {
                    gameObjectCommodityItem1 = Instantiate(CommodityItem_parent);
                }
                
                if (CommodityContent_1_parent != null)
                {
                    // SetParent keeps the world transform by default, so the local scale can
                    // change under a scaled canvas; the next line sets it back to 1.
                    gameObjectCommodityItem1.transform.SetParent(CommodityContent_1_parent.transform);
                }
                gameObjectCommodityItem1.transform.localScale = new Vector3(1,1,1);
                // The item is named with its zero-based position in the whole list, since
                // start_index was already incremented; for example, the third record of the first
                // call is named "2".
                gameObjectCommodityItem1.name = (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index - 1) + "";
                DestroyCommodityItemComponent destroyCommodityItemComponent_temp = gameObjectCommodityItem1.GetComponent<DestroyCommodityItemComponent>();
                // When present, this component is tagged with the Lens classification.
                if (destroyCommodityItemComponent_temp != null)
                {
                    destroyCommodityItemComponent_temp.ClassificationItemTypeManager = ClassificationTypeManager.Lens;
                }
                // Both lists get one entry for every record, whichever prefab was used, so they
                // stay parallel and their index matches the item's name.
                loopCommodityController.rectTransformCommodityItem.Add(gameObjectCommodityItem1.GetComponent<RectTransform>());
                loopCommodityController.iCommodityItem.Add(commodityEntity_Lens_temp);
                // The count is the same one checked at instantiation, and it grows only inside
                // this block; if a full item has no CommodityItemComponent in its children, the
                // count does not grow, and the next record again receives a full prefab.
                if (loopCommodityController.gameObjectCommodityItem.Count < loopCommodityController.LoopCount)
                {
                    CommodityItemComponent commodityItemComponentTemp = gameObjectCommodityItem1.GetComponentInChildren<CommodityItemComponent>();
                    if (commodityItemComponentTemp != null)
                    {
                        loopCommodityController.gameObjectCommodityItem.Add(commodityItemComponentTemp.gameObject);
                        loopCommodityController.gameObjectCommodityItemComponent.Add(commodityItemComponentTemp);
                        commodityItemComponentTemp.ClassificationItemTypeManager = ClassificationTypeManager.Lens;
                        commodityItemComponentTemp.CommodityEntity = commodityEntity_Lens_temp;
                        // The entity and classification are assigned before CommodityItemVoid
                        // runs.
                        commodityItemComponentTemp.CommodityItemVoid();
                        // Only the first record of a call, on an item with live components, can
                        // trigger the default click, and only while IsInitDefaultLoaded_Lens is
                        // false; the flag is set first and this method never clears it, so later
                        // calls never auto-click.
                        if (i == 0 && !MainManager.Instance.IsInitDefaultLoaded_Lens)
                        {
                            MainManager.Instance.IsInitDefaultLoaded_Lens = true;

                            commodityItemComponentTemp.CilckItemEventTrigger();
                        }
                        // Moves the component's object to the local origin of the cloned item.
                        commodityItemComponentTemp.gameObject.transform.localPosition = Vector3.zero;
                    }
                }
            }
            // After the whole batch is registered, the scroll handler runs once with a zero
            // vector, so it sees every entity of this call.
            loopCommodityController.OnLoopScrollCallback(Vector2.zero);
            // onCommodityFilterCount is called for the lens filter after start_index has reached
            // its new total for this batch.
            onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Lens);
        }
    }
}
