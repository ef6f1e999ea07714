/*
 * Turns a JSON array of beauty contact lens products into CommodityEntity_Beautyglasses objects
 * and appends each one to the looping commodity list on CommodityPanel_1. Paging state is kept in
 * MainManager.Instance.CommodityFilter under Filter_Beautyglasses. Its start_index is 0 on the
 * first batch of a listing, which clears the items of every category, rewires the scroll view and
 * resets its position. After that, start_index counts every entry appended. Each JSON object is
 * parsed field by field: aisle stock, prices, power range, color variants with 3D assets, gifts
 * and related products. An item GameObject is then created, with real item components bound only
 * up to the controller's LoopCount, and one scroll refresh and one filter count update run at the
 * end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public partial class MainUIManager : MonoBehaviour
{
    /// <summary>
    /// Receives one page of product results and appends every parsed entry. Nothing here removes
    /// earlier entries except the first-batch reset, so the same page passed twice without
    /// start_index returning to 0 adds its products twice. A null or non-array input, or any
    /// current classification other than BeautyContactLenses, returns without touching any state.
    /// </summary>
    public void CommodityFilter_Beautyglasses(JsonData resultStr)
    {
        // Because of the classification check, results that arrive while another category is
        // selected are dropped completely, including the filter count update at the end.
        if (resultStr != null && resultStr.IsArray && MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.BeautyContactLenses)
        {
            // The controller on CommodityPanel_1 holds the lists every entry below is added to:
            // row rect transforms, entities, and the bound item objects and components.
            LoopCommodityController onLoopCommodityController = MainManager.Instance.mainUIManager.CommodityPanel_1.GetComponent<LoopCommodityController>();
            // Creates the paging record on first use and also replaces a null value stored under
            // the key. The many indexer reads below therefore always find a record to read and
            // increment.
            if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses))
            {
                MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
            }
            else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null)
            {
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
            }
            // A start_index of 0 marks the first batch of a fresh listing. Only then are old items
            // removed, the loop controller retyped and cleared, and the scroll view reset. Later
            // batches skip this block and append after the rows already present.
            if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index == 0)
            {
                // Removal is requested for all five categories, this one included, so no item
                // built for an earlier listing stays next to the new batch.
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.GlassesType1);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.TransparentContactLenses);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.BeautyContactLenses);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.Lens);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.NursingSupplies);
                // The controller is tagged with this category and then emptied before the new rows
                // are added below.
                onLoopCommodityController.CommodityType = ClassificationTypeManager.BeautyContactLenses;
                onLoopCommodityController.OnLoopClear();
                if (CommodityContent_1_parent != null)
                {
                    // Expects the ScrollRect on the grandparent of CommodityContent_1_parent's
                    // transform. Unity's GetComponent returns null when that object has none.
                    var tmpScrollRect = CommodityContent_1_parent.transform.parent.parent.GetComponent<ScrollRect>();
                    // Clearing first keeps exactly one forwarding listener. Without it, each new
                    // first batch would add another, and one scroll would call
                    // OnLoopScrollCallback once per stacked listener.
                    tmpScrollRect.onValueChanged.RemoveAllListeners();
                    tmpScrollRect.onValueChanged.AddListener((data) =>
                    {
                        onLoopCommodityController.OnLoopScrollCallback(data);
                    });
                    // The grid on the scroll content supplies the row pitch the controller stores.
                    // For example, a cell height of 300 and a top padding of 20 give 320.
                    var content_gridLayoutGroup = tmpScrollRect.content.gameObject.GetComponent<GridLayoutGroup>();
                    onLoopCommodityController.gridLayoutGroup_cellsizeY_paddingTop = content_gridLayoutGroup.cellSize.y + content_gridLayoutGroup.padding.top;
                    // Puts the content back at the origin, so a new listing starts at the top
                    // rather than at the previous scroll offset.
                    CommodityContent_1_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
                }
            }
            // Each JSON object becomes one entity and one item GameObject. An empty array adds
            // nothing, but the final refresh and count calls still run.
            for (int i = 0; i < resultStr.Count; i++)
            {
                // start_index is incremented before it is used, so the entity gets a 1-based
                // running index. On a fresh listing the first entry gets 1 and the third gets 3;
                // entries in a second batch continue from there.
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index + 1;
                var tmpentity = new CommodityEntity_Beautyglasses();
                tmpentity.entity_index = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index;
                // Only the exact text "1" sets the flag. "0", true or any other value leaves the
                // entity's default.
                if (resultStr[i]["is_virtual"] != null && resultStr[i]["is_virtual"].ToString() == "1")
                {
                    tmpentity.is_virtual = true;
                }
                if (resultStr[i]["is_hot"] != null && resultStr[i]["is_hot"].ToString() == "1")
                {
                    tmpentity.is_hot = true;
                }
                if (resultStr[i]["product_id"] != null)
                {
                    tmpentity.product_id = resultStr[i]["product_id"].ToString() + string.Empty;
                }
                // On the TARSIER_A and TARSIER_B systems, stock can come from an aisle record.
                // Every other system marks the entity LEGACY.
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    // The Contains check means "aisle" is read only when the object has that key.
                    // A missing key, a non-array value or an empty array all lead to LEGACY.
                    if (((IDictionary)resultStr[i]).Contains("aisle") == true)
                    {
                        var tmpaisleArray = resultStr[i]["aisle"];
                        if (tmpaisleArray != null && tmpaisleArray.IsArray && tmpaisleArray.Count >= 1)
                        {
                            // Only the first aisle element is read; later elements are ignored.
                            // TARSIER_TRUE set here can still be changed below when the aisle
                            // count is zero.
                            tmpentity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.TARSIER_TRUE;
                            tmpentity.tarsierAisle = new TarsierAisleManager();
                            if (tmpaisleArray[0]["aisle_id"] != null)
                            {
                                tmpentity.tarsierAisle.aisle_id = tmpaisleArray[0]["aisle_id"].ToString();
                            }
                            if (tmpaisleArray[0]["row"] != null)
                            {
                                tmpentity.tarsierAisle.row = tmpaisleArray[0]["row"].ToString();
                            }
                            if (tmpaisleArray[0]["column"] != null)
                            {
                                tmpentity.tarsierAisle.column = tmpaisleArray[0]["column"].ToString();
                            }
                            if (tmpaisleArray[0]["name"] != null)
                            {
                                tmpentity.tarsierAisle.name = tmpaisleArray[0]["name"].ToString();
                            }
                            if (tmpaisleArray[0]["current_count"] != null)
                            {
                                int tmpcurrent_count = 0;
                                // int.TryParse writes 0 when the text is not a number, so a
                                // non-numeric count is treated the same as an empty aisle.
                                int.TryParse(tmpaisleArray[0]["current_count"].ToString(), out tmpcurrent_count);
                                tmpentity.tarsierAisle.current_count = tmpcurrent_count;
                                // An empty aisle is handled per system: TARSIER_A marks the entity
                                // TARSIER_FALSE and TARSIER_B falls back to LEGACY. If
                                // current_count is absent, the entity stays TARSIER_TRUE and its
                                // aisle count keeps its default.
                                if (tmpcurrent_count == 0)
                                {
                                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A)
                                    {
                                        tmpentity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.TARSIER_FALSE;
                                    }
                                    else if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                                    {
                                        tmpentity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                                    }
                                }
                            }
                        }
                        else
                        {
                            tmpentity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                        }
                    }
                    else
                    {
                        tmpentity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                    }
                }
                else
                {
                    //legacy
                    tmpentity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                }
                if (resultStr[i]["first_title"] != null)
                {
                    tmpentity.first_title = resultStr[i]["first_title"].ToString() + string.Empty;
                }
                if (resultStr[i]["second_title"] != null)
                {
                    tmpentity.second_title = resultStr[i]["second_title"].ToString() + string.Empty;
                }
                if (resultStr[i]["sale_price"] != null)
                {
                    tmpentity.sale_price = resultStr[i]["sale_price"].ToString() + string.Empty;
                }
                // A promotion price of "-1" is treated as no promotion, so the field keeps its
                // default and only real promotional prices are stored.
                if (resultStr[i]["promotion_sale_price"] != null && resultStr[i]["promotion_sale_price"].ToString() != "-1")
                {
                    tmpentity.promotion_sale_price = resultStr[i]["promotion_sale_price"].ToString() + string.Empty;
                }
                if (resultStr[i]["thumb_img"] != null)
                {
                    tmpentity.thumb_img = resultStr[i]["thumb_img"].ToString() + string.Empty;
                }
                // sell_count, try_on and stock are read only when the key is present. Because
                // TryParse writes 0 on failure, a present but non-numeric value is stored as 0.
                if (((IDictionary)resultStr[i]).Contains("sell_count") && resultStr[i]["sell_count"] != null)
                {
                    int tmpsell_count = 0;
                    int.TryParse(resultStr[i]["sell_count"].ToString(), out tmpsell_count);
                    tmpentity.sell_count = tmpsell_count;
                }
                if (((IDictionary)resultStr[i]).Contains("try_on") && resultStr[i]["try_on"] != null)
                {
                    int tmptry_on = 0;
                    int.TryParse(resultStr[i]["try_on"].ToString(), out tmptry_on);
                    tmpentity.try_on = tmptry_on;
                }
                if (((IDictionary)resultStr[i]).Contains("stock") && resultStr[i]["stock"] != null)
                {
                    // TryParse always overwrites its out value, so the stored stock is the parsed
                    // number, or 0 for non-numeric text.
                    int tmpstock = -1;
                    int.TryParse(resultStr[i]["stock"].ToString(), out tmpstock);
                    tmpentity.stock = tmpstock;
                }
                // When the aisle is usable, its count replaces the stock read from JSON just
                // above. This step must follow the stock parse, or the JSON value would be the one
                // kept.
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    if (tmpentity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE && tmpentity.tarsierAisle != null)
                    {
                        tmpentity.stock = tmpentity.tarsierAisle.current_count;
                    }
                }
                if (resultStr[i]["customization"] != null)
                {
                    // Surrounding whitespace is trimmed from the customization text before it is
                    // stored.
                    tmpentity.customization = resultStr[i]["customization"].ToString().Trim() + string.Empty;
                }
                // The value 10000 marks a bound as not given. A range is stored only when both
                // bounds have moved off it.
                float tmplower_limit = 10000f;
                float tmpupper_limit = 10000f;
                if (resultStr[i]["lower_limit"] != null)
                {
                    // When the text is not a number, TryParse writes 0, so an unreadable bound
                    // becomes 0 rather than staying at the marker, and it still counts as given.
                    float.TryParse(resultStr[i]["lower_limit"].ToString().Trim(), out tmplower_limit);
                }
                if (resultStr[i]["upper_limit"] != null)
                {
                    float.TryParse(resultStr[i]["upper_limit"].ToString().Trim(), out tmpupper_limit);
                }
                // Bounds are ordered before they are stored. For example, lower_limit 2.5 with
                // upper_limit -8 gives rd_lower_limit -8 and rd_upper_limit 2.5. Equal bounds take
                // the else branch and store the same value in both fields. If either bound is
                // missing, the entity keeps its default range.
                if (tmplower_limit != 10000f && tmpupper_limit != 10000f)
                {
                    if (tmplower_limit < tmpupper_limit)
                    {
                        tmpentity.rd_lower_limit = tmplower_limit;
                        tmpentity.rd_upper_limit = tmpupper_limit;
                    }
                    else
                    {
                        tmpentity.rd_lower_limit = tmpupper_limit;
                        tmpentity.rd_upper_limit = tmplower_limit;
                    }
                }
                // product_details is read as an object that can hold color, product_txt and
                // product_imgs. Each of those is used only when it is a JSON array.
                if (resultStr[i]["product_details"] != null)
                {
                    var tmpproduct_detailsArray = resultStr[i]["product_details"]["color"];
                    if (tmpproduct_detailsArray != null && tmpproduct_detailsArray.IsArray)
                    {
                        // The 3D model list and the shader list are built together with colorArray
                        // and get exactly one entry per color, so index k in all three refers to
                        // the same variant. commodityEntityDetail is not created here and must
                        // already exist on a new entity.
                        tmpentity.meitongInfoManager = new MeitongInfoManager();
                        tmpentity.meitongInfoManager.model_30d_url = new List<string>();
                        tmpentity.meitongInfoManager.material_shader = new List<string>();
                        tmpentity.commodityEntityDetail.colorArray = new List<CommodityEntityDetailColorManager>();
                        for (int ii = 0; ii < tmpproduct_detailsArray.Count; ii++)
                        {
                            var tmpCommodityEntityDetailColorManager = new CommodityEntityDetailColorManager();
                            if (tmpproduct_detailsArray[ii]["id"] != null)
                            {
                                tmpCommodityEntityDetailColorManager.id = tmpproduct_detailsArray[ii]["id"].ToString();
                            }
                            if (tmpproduct_detailsArray[ii]["color_name"] != null)
                            {
                                tmpCommodityEntityDetailColorManager.color_name = tmpproduct_detailsArray[ii]["color_name"].ToString();
                            }
                            if (tmpproduct_detailsArray[ii]["sku_code"] != null)
                            {
                                tmpCommodityEntityDetailColorManager.sku_code = tmpproduct_detailsArray[ii]["sku_code"].ToString();
                            }
                            if (tmpproduct_detailsArray[ii]["color_img"] != null)
                            {
                                tmpCommodityEntityDetailColorManager.color_img = tmpproduct_detailsArray[ii]["color_img"].ToString();
                            }
                            if (tmpproduct_detailsArray[ii]["color_preview_imgs"] != null)
                            {
                                var tmpcolor_preview_imgsArray = tmpproduct_detailsArray[ii]["color_preview_imgs"];
                                if (tmpcolor_preview_imgsArray != null && tmpcolor_preview_imgsArray.IsArray)
                                {
                                    tmpCommodityEntityDetailColorManager.color_preview_imgArray = new List<string>();
                                    for (int j = 0; j < tmpcolor_preview_imgsArray.Count; j++)
                                    {
                                        // Formatting with "{0}" stores each JSON element in its
                                        // string form.
                                        tmpCommodityEntityDetailColorManager.color_preview_imgArray.Add(string.Format("{0}", tmpcolor_preview_imgsArray[j]));
                                    }
                                }
                            }
                            // Color stock follows the same rule as the entity. A usable aisle
                            // gives its count to every color; otherwise each color reads its own
                            // stock, and a non-numeric value becomes 0.
                            if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                            {
                                if (tmpentity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE && tmpentity.tarsierAisle != null)
                                {
                                    tmpCommodityEntityDetailColorManager.stock = tmpentity.tarsierAisle.current_count;
                                }
                                else
                                {
                                    if (tmpproduct_detailsArray[ii]["stock"] != null)
                                    {
                                        int tmpstock = -1;
                                        int.TryParse(tmpproduct_detailsArray[ii]["stock"].ToString(), out tmpstock);
                                        tmpCommodityEntityDetailColorManager.stock = tmpstock;
                                    }
                                }
                            }
                            else
                            {
                                // Outside the TARSIER systems, each color always takes its stock
                                // from the JSON; a missing key leaves the default.
                                if (tmpproduct_detailsArray[ii]["stock"] != null)
                                {
                                    int tmpstock = -1;
                                    int.TryParse(tmpproduct_detailsArray[ii]["stock"].ToString(), out tmpstock);
                                    tmpCommodityEntityDetailColorManager.stock = tmpstock;
                                }
                            }
                            // A missing 3D image still adds a null entry, so the list stays
                            // index-aligned with colorArray and any reader must allow null URLs.
                            if (tmpproduct_detailsArray[ii]["color_3d_img"] != null)
                            {
                                tmpentity.meitongInfoManager.model_30d_url.Add(tmpproduct_detailsArray[ii]["color_3d_img"].ToString());
                            }
                            else
                            {
                                tmpentity.meitongInfoManager.model_30d_url.Add(null);
                            }
                            // A missing shader name falls back to a fixed default string, which
                            // again keeps one entry per color.
                            if (tmpproduct_detailsArray[ii]["shader_3d"] != null)
                            {
                                tmpentity.meitongInfoManager.material_shader.Add(tmpproduct_detailsArray[ii]["shader_3d"].ToString());
                            }
                            else
                            {
                                tmpentity.meitongInfoManager.material_shader.Add("SydaniaMainTex");
                            }
                            tmpentity.commodityEntityDetail.colorArray.Add(tmpCommodityEntityDetailColorManager);
                        }
                    }
                    // Description texts and images are read even when the color list is missing or
                    // is not an array.
                    var tmpproduct_detailsArray_txt = resultStr[i]["product_details"]["product_txt"];
                    if (tmpproduct_detailsArray_txt != null && tmpproduct_detailsArray_txt.IsArray)
                    {
                        tmpentity.commodityEntityDetail.commodityEntityTXTArray = new List<string>();
                        for (int ii = 0; ii < tmpproduct_detailsArray_txt.Count; ii++)
                        {
                            tmpentity.commodityEntityDetail.commodityEntityTXTArray.Add(tmpproduct_detailsArray_txt[ii].ToString());
                        }
                    }
                    var tmpproduct_detailsArray_img = resultStr[i]["product_details"]["product_imgs"];
                    if (tmpproduct_detailsArray_img != null && tmpproduct_detailsArray_img.IsArray)
                    {
                        tmpentity.commodityEntityDetail.commodityEntityDescribeArray = new List<string>();
                        for (int ii = 0; ii < tmpproduct_detailsArray_img.Count; ii++)
                        {
                            tmpentity.commodityEntityDetail.commodityEntityDescribeArray.Add(tmpproduct_detailsArray_img[ii].ToString());
                        }
                    }
                }
                // Empty or whitespace-only gift entries are dropped, but the ones kept are stored
                // untrimmed: ["", " Case"] becomes [" Case"]. entityGiftArray is assigned only
                // when at least one entry survives; otherwise it keeps its default.
                if (((IDictionary)resultStr[i]).Contains("gift"))
                {
                    var tmpgiftArray = resultStr[i]["gift"];
                    if (tmpgiftArray != null && tmpgiftArray.IsArray)
                    {
                        var tmpgiftList = new List<string>();
                        for (int j = 0; j < tmpgiftArray.Count; j++)
                        {
                            if (tmpgiftArray[j].ToString().Trim() != string.Empty)
                            {
                                tmpgiftList.Add(tmpgiftArray[j].ToString());
                            }
                        }
                        if (tmpgiftList.Count > 0)
                        {
                            tmpentity.entityGiftArray = tmpgiftList.ToArray();
                        }
                    }
                }
                // Each element of product_pivot_prodcut describes a related product
                // (relate_product_id). An empty or non-array value leaves collocationMonomer at
                // its default rather than setting an empty list.
                if (((IDictionary)resultStr[i]).Contains("product_pivot_prodcut"))
                {
                    var tmpcollocationMonomerArray = resultStr[i]["product_pivot_prodcut"];
                    if (tmpcollocationMonomerArray != null && tmpcollocationMonomerArray.IsArray && tmpcollocationMonomerArray.Count >= 1)
                    {
                        tmpentity.collocationMonomer = new List<CommodityEntity_CollocationMonomer>();
                        for (int j = 0; j < tmpcollocationMonomerArray.Count; j++)
                        {
                            var tmpcollocationMonomerEntity = new CommodityEntity_CollocationMonomer();
                            // Related products always start unselected.
                            tmpcollocationMonomerEntity.isSelect = false;
                            if (tmpcollocationMonomerArray[j]["relate_product_type"] != null)
                            {
                                // The type text maps to one of seven entity types. An unknown text
                                // leaves collocationMonomerType at its default, and that type
                                // later decides which stock and range fields are read.
                                switch (tmpcollocationMonomerArray[j]["relate_product_type"].ToString())
                                {
                                    case "SunGlass":
                                        tmpcollocationMonomerEntity.collocationMonomerType = CommodityEntityTypeManager.Entity_Sunglasses;
                                        break;
                                    case "MyopicGlass":
                                        tmpcollocationMonomerEntity.collocationMonomerType = CommodityEntityTypeManager.Entity_Myopiaglasses;
                                        break;
                                    case "FunctionGlass":
                                        tmpcollocationMonomerEntity.collocationMonomerType = CommodityEntityTypeManager.Entity_Functionalglasses;
                                        break;
                                    case "TransparentContactLens":
                                        tmpcollocationMonomerEntity.collocationMonomerType = CommodityEntityTypeManager.Entity_Transparentglasses;
                                        break;
                                    case "BeautyContactLens":
                                        tmpcollocationMonomerEntity.collocationMonomerType = CommodityEntityTypeManager.Entity_Beautyglasses;
                                        break;
                                    case "Lens":
                                        tmpcollocationMonomerEntity.collocationMonomerType = CommodityEntityTypeManager.Entity_Lens;
                                        break;
                                    case "NursingSupply":
                                        tmpcollocationMonomerEntity.collocationMonomerType = CommodityEntityTypeManager.Entity_Nursing;
                                        break;
                                }
                            }
                            if (tmpcollocationMonomerArray[j]["relate_product_id"] != null)
                            {
                                tmpcollocationMonomerEntity.product_id = tmpcollocationMonomerArray[j]["relate_product_id"].ToString();
                            }
                            if (tmpcollocationMonomerArray[j]["color"] != null)
                            {
                                var colorArray = tmpcollocationMonomerArray[j]["color"];
                                // A color array with no elements leaves colorArray at its default
                                // instead of an empty list.
                                if (colorArray != null && colorArray.IsArray && colorArray.Count >= 1)
                                {
                                    tmpcollocationMonomerEntity.colorArray = new List<CollocationMonomerColorManager>();
                                    for (int ii = 0; ii < colorArray.Count; ii++)
                                    {
                                        var tmpCollocationMonomerColorManager = new CollocationMonomerColorManager();
                                        if (colorArray[ii]["id"] != null)
                                        {
                                            tmpCollocationMonomerColorManager.id = colorArray[ii]["id"].ToString();
                                        }
                                        if (colorArray[ii]["color_name"] != null)
                                        {
                                            tmpCollocationMonomerColorManager.color_name = colorArray[ii]["color_name"].ToString();
                                        }
                                        if (colorArray[ii]["sku_code"] != null)
                                        {
                                            tmpCollocationMonomerColorManager.sku_code = colorArray[ii]["sku_code"].ToString();
                                        }
                                        if (colorArray[ii]["price"] != null)
                                        {
                                            tmpCollocationMonomerColorManager.price = colorArray[ii]["price"].ToString();
                                        }
                                        if (colorArray[ii]["color_img"] != null)
                                        {
                                            tmpCollocationMonomerColorManager.color_img = colorArray[ii]["color_img"].ToString();
                                        }
                                        // The count, left_count and right_count fields keep the
                                        // color's defaults when missing and become 0 when
                                        // non-numeric.
                                        if (colorArray[ii]["count"] != null)
                                        {
                                            int tmpcount = 0;
                                            int.TryParse(colorArray[ii]["count"].ToString(), out tmpcount);
                                            tmpCollocationMonomerColorManager.count = tmpcount;
                                        }
                                        if (colorArray[ii]["left_count"] != null)
                                        {
                                            int tmpleft_count = 0;
                                            int.TryParse(colorArray[ii]["left_count"].ToString(), out tmpleft_count);
                                            tmpCollocationMonomerColorManager.left_count = tmpleft_count;
                                        }
                                        if (colorArray[ii]["right_count"] != null)
                                        {
                                            int tmpright_count = 0;
                                            int.TryParse(colorArray[ii]["right_count"].ToString(), out tmpright_count);
                                            tmpCollocationMonomerColorManager.right_count = tmpright_count;
                                        }
                                        // Per-color stock is not read for the transparent lens and
                                        // nursing types, so their colors keep the default stock.
                                        if (tmpcollocationMonomerEntity.collocationMonomerType != CommodityEntityTypeManager.Entity_Transparentglasses && tmpcollocationMonomerEntity.collocationMonomerType != CommodityEntityTypeManager.Entity_Nursing)
                                        {
                                            if (colorArray[ii]["stock"] != null)
                                            {
                                                int tmpstock = -1;
                                                int.TryParse(colorArray[ii]["stock"].ToString(), out tmpstock);
                                                tmpCollocationMonomerColorManager.stock = tmpstock;
                                            }
                                        }
                                        tmpcollocationMonomerEntity.colorArray.Add(tmpCollocationMonomerColorManager);
                                    }
                                }
                            }
                            // The related product's own sell_count, try_on and stock are read
                            // whenever present, and non-numeric text becomes 0.
                            if (tmpcollocationMonomerArray[j]["sell_count"] != null)
                            {
                                int tmpsell_count = 0;
                                int.TryParse(tmpcollocationMonomerArray[j]["sell_count"].ToString(), out tmpsell_count);
                                tmpcollocationMonomerEntity.sell_count = tmpsell_count;
                            }
                            if (tmpcollocationMonomerArray[j]["try_on"] != null)
                            {
                                int tmptry_on = 0;
                                int.TryParse(tmpcollocationMonomerArray[j]["try_on"].ToString(), out tmptry_on);
                                tmpcollocationMonomerEntity.try_on = tmptry_on;
                            }
                            if (tmpcollocationMonomerArray[j]["stock"] != null)
                            {
                                int tmpstock = -1;
                                int.TryParse(tmpcollocationMonomerArray[j]["stock"].ToString(), out tmpstock);
                                tmpcollocationMonomerEntity.stock = tmpstock;
                            }
                            // The origin_ prices are stored as the related product's sale and
                            // promotion prices, as the text given.
                            if (tmpcollocationMonomerArray[j]["origin_sale_price"] != null)
                            {
                                tmpcollocationMonomerEntity.sale_price = tmpcollocationMonomerArray[j]["origin_sale_price"].ToString();
                            }
                            if (tmpcollocationMonomerArray[j]["origin_promotion_sale_price"] != null)
                            {
                                tmpcollocationMonomerEntity.promotion_sale_price = tmpcollocationMonomerArray[j]["origin_promotion_sale_price"].ToString();
                            }
                            if (tmpcollocationMonomerArray[j]["first_title"] != null)
                            {
                                tmpcollocationMonomerEntity.first_title = tmpcollocationMonomerArray[j]["first_title"].ToString();
                            }
                            if (tmpcollocationMonomerArray[j]["second_title"] != null)
                            {
                                tmpcollocationMonomerEntity.second_title = tmpcollocationMonomerArray[j]["second_title"].ToString();
                            }
                            if (tmpcollocationMonomerArray[j]["thumb_img"] != null)
                            {
                                tmpcollocationMonomerEntity.thumb_img = tmpcollocationMonomerArray[j]["thumb_img"].ToString();
                            }
                            // Frame glasses and lenses can carry three ranges: rd, as and axial.
                            // Lens always counts as having data. The three glasses types count
                            // only when has_rd is exactly "1"; otherwise has_data is false and no
                            // range is read.
                            if (tmpcollocationMonomerEntity.collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses || tmpcollocationMonomerEntity.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || tmpcollocationMonomerEntity.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses || tmpcollocationMonomerEntity.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                if (tmpcollocationMonomerEntity.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens || (tmpcollocationMonomerEntity.collocationMonomerType != CommodityEntityTypeManager.Entity_Lens && tmpcollocationMonomerArray[j]["has_rd"] != null && tmpcollocationMonomerArray[j]["has_rd"].ToString() == "1"))
                                {
                                    tmpcollocationMonomerEntity.has_data = true;
                                    float tmprd_lower_limit = 10000f;
                                    float tmprd_upper_limit = 10000f;
                                    if (tmpcollocationMonomerArray[j]["rd_lower_limit"] != null)
                                    {
                                        // A failed parse is reset to 10000 because TryParse writes
                                        // 0 on failure. An unreadable bound therefore counts as
                                        // missing, and the range is left unset.
                                        if (!float.TryParse(tmpcollocationMonomerArray[j]["rd_lower_limit"].ToString(), out tmprd_lower_limit)) tmprd_lower_limit = 10000f;
                                    }
                                    if (tmpcollocationMonomerArray[j]["rd_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(tmpcollocationMonomerArray[j]["rd_upper_limit"].ToString(), out tmprd_upper_limit)) tmprd_upper_limit = 10000f;
                                    }
                                    // Uses the same ordering as the entity range: rd_lower_limit
                                    // -2 with rd_upper_limit -6 is stored as -6 and -2.
                                    if (tmprd_lower_limit != 10000f && tmprd_upper_limit != 10000f)
                                    {
                                        if (tmprd_lower_limit < tmprd_upper_limit)
                                        {
                                            tmpcollocationMonomerEntity.rd_lower_limit = tmprd_lower_limit;
                                            tmpcollocationMonomerEntity.rd_upper_limit = tmprd_upper_limit;
                                        }
                                        else
                                        {
                                            tmpcollocationMonomerEntity.rd_lower_limit = tmprd_upper_limit;
                                            tmpcollocationMonomerEntity.rd_upper_limit = tmprd_lower_limit;
                                        }
                                    }
                                    // The as range follows the same marker, reset and ordering
                                    // rules as the rd range.
                                    float tmplower_limit1 = 10000f;
                                    float tmpupper_limit1 = 10000f;
                                    if (tmpcollocationMonomerArray[j]["as_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(tmpcollocationMonomerArray[j]["as_lower_limit"].ToString(), out tmplower_limit1)) tmplower_limit1 = 10000f;
                                    }
                                    if (tmpcollocationMonomerArray[j]["as_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(tmpcollocationMonomerArray[j]["as_upper_limit"].ToString(), out tmpupper_limit1)) tmpupper_limit1 = 10000f;
                                    }
                                    if (tmplower_limit1 != 10000f && tmpupper_limit1 != 10000f)
                                    {
                                        if (tmplower_limit1 < tmpupper_limit1)
                                        {
                                            tmpcollocationMonomerEntity.as_lower_limit = tmplower_limit1;
                                            tmpcollocationMonomerEntity.as_upper_limit = tmpupper_limit1;
                                        }
                                        else
                                        {
                                            tmpcollocationMonomerEntity.as_lower_limit = tmpupper_limit1;
                                            tmpcollocationMonomerEntity.as_upper_limit = tmplower_limit1;
                                        }
                                    }
                                    // The axial range follows the same rules. For example, 180 and
                                    // 0 are stored as lower 0 and upper 180.
                                    float tmplower_limit2 = 10000f;
                                    float tmpupper_limit2 = 10000f;
                                    if (tmpcollocationMonomerArray[j]["axial_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(tmpcollocationMonomerArray[j]["axial_lower_limit"].ToString(), out tmplower_limit2)) tmplower_limit2 = 10000f;
                                    }
                                    if (tmpcollocationMonomerArray[j]["axial_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(tmpcollocationMonomerArray[j]["axial_upper_limit"].ToString(), out tmpupper_limit2)) tmpupper_limit2 = 10000f;
                                    }
                                    if (tmplower_limit2 != 10000f && tmpupper_limit2 != 10000f)
                                    {
                                        if (tmplower_limit2 < tmpupper_limit2)
                                        {
                                            tmpcollocationMonomerEntity.axial_lower_limit = tmplower_limit2;
                                            tmpcollocationMonomerEntity.axial_upper_limit = tmpupper_limit2;
                                        }
                                        else
                                        {
                                            tmpcollocationMonomerEntity.axial_lower_limit = tmpupper_limit2;
                                            tmpcollocationMonomerEntity.axial_upper_limit = tmplower_limit2;
                                        }
                                    }
                                }
                                else
                                {
                                    tmpcollocationMonomerEntity.has_data = false;
                                }
                            }
                            else if (tmpcollocationMonomerEntity.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || tmpcollocationMonomerEntity.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                            {
                                tmpcollocationMonomerEntity.has_data = true;
                                float tmprd_lower_limit = 10000f;
                                float tmprd_upper_limit = 10000f;
                                if (tmpcollocationMonomerArray[j]["lower_limit"] != null)
                                {
                                    if (!float.TryParse(tmpcollocationMonomerArray[j]["lower_limit"].ToString(), out tmprd_lower_limit)) tmprd_lower_limit = 10000f;
                                }
                                if (tmpcollocationMonomerArray[j]["upper_limit"] != null)
                                {
                                    if (!float.TryParse(tmpcollocationMonomerArray[j]["upper_limit"].ToString(), out tmprd_upper_limit)) tmprd_upper_limit = 10000f;
                                }
                                if (tmprd_lower_limit != 10000f && tmprd_upper_limit != 10000f)
                                {
                                    if (tmprd_lower_limit < tmprd_upper_limit)
                                    {
                                        tmpcollocationMonomerEntity.rd_lower_limit = tmprd_lower_limit;
                                        tmpcollocationMonomerEntity.rd_upper_limit = tmprd_upper_limit;
                                    }
                                    else
                                    {
                                        tmpcollocationMonomerEntity.rd_lower_limit = tmprd_upper_limit;
                                        tmpcollocationMonomerEntity.rd_upper_limit = tmprd_lower_limit;
                                    }
                                }
                            }
                            else
                            {
                                // Nursing items and types with no mapping carry no range data.
                                tmpcollocationMonomerEntity.has_data = false;
                            }
                            if (tmpcollocationMonomerArray[j]["customization"] != null)
                            {
                                // Stored as the text given, without trimming.
                                tmpcollocationMonomerEntity.customization = tmpcollocationMonomerArray[j]["customization"].ToString();
                            }
                            tmpentity.collocationMonomer.Add(tmpcollocationMonomerEntity);
                        }
                    }
                }
                // While fewer than LoopCount components are bound, a full item prefab is
                // instantiated; after that, a CommodityItem_parent copy is used as a placeholder
                // row. On a fresh listing with LoopCount 10 and 25 entries, rows 0 to 9 are full
                // items and rows 10 to 24 are placeholders, provided each full item has a
                // CommodityItemComponent.
                GameObject tmpCommodityItem = null;
                if (onLoopCommodityController.gameObjectCommodityItem.Count < onLoopCommodityController.LoopCount)
                {
                    tmpCommodityItem = GameObject.Instantiate(CommodityItem);
                }
                else
                {
                    tmpCommodityItem = GameObject.Instantiate(CommodityItem_parent);
                }
                if (CommodityContent_1_parent != null)
                {
                    // If CommodityContent_1_parent is null, the item is still created but stays
                    // without a parent.
                    tmpCommodityItem.transform.SetParent(CommodityContent_1_parent.transform);
                }
                // Scale is set back to 1 after reparenting, so the row does not take on a scale
                // from the parent's transform.
                tmpCommodityItem.transform.localScale = new Vector3(1, 1, 1);
                // The object's name is its 0-based position, start_index minus 1. The first entry
                // of a fresh listing is named "0" while its entity_index is 1.
                tmpCommodityItem.name = string.Format("{0}", MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index - 1);
                var tmpDestroyCommodityItemComponent = tmpCommodityItem.GetComponent<DestroyCommodityItemComponent>();
                if (tmpDestroyCommodityItemComponent != null)
                {
                    tmpDestroyCommodityItemComponent.ClassificationItemTypeManager = ClassificationTypeManager.BeautyContactLenses;
                }
                // Every entry adds one rect transform and one entity, so these two lists always
                // grow together and stay index-aligned. The component lists below stop growing
                // once LoopCount is reached.
                onLoopCommodityController.rectTransformCommodityItem.Add(tmpCommodityItem.GetComponent<RectTransform>());
                onLoopCommodityController.iCommodityItem.Add(tmpentity);
                // The count has not changed since the prefab choice above, so only full items
                // reach this block. If a full item has no CommodityItemComponent, nothing is
                // added, and the next entry again gets a full prefab.
                if (onLoopCommodityController.gameObjectCommodityItem.Count < onLoopCommodityController.LoopCount)
                {
                    var tmpCommodityItemComponent = tmpCommodityItem.GetComponentInChildren<CommodityItemComponent>();
                    if (tmpCommodityItemComponent != null)
                    {
                        onLoopCommodityController.gameObjectCommodityItem.Add(tmpCommodityItemComponent.gameObject);
                        onLoopCommodityController.gameObjectCommodityItemComponent.Add(tmpCommodityItemComponent);
                        // The category and entity are assigned to the component before
                        // CommodityItemVoid is called on it.
                        tmpCommodityItemComponent.ClassificationItemTypeManager = ClassificationTypeManager.BeautyContactLenses;
                        tmpCommodityItemComponent.CommodityEntity = tmpentity;
                        tmpCommodityItemComponent.CommodityItemVoid();
                        // The first bound entry of a batch is clicked automatically, but only
                        // while the flag is false. The flag is set before the click, so later
                        // batches do not click again. Only i == 0 qualifies, so no click happens
                        // if the first entry of a batch is a placeholder.
                        if (i == 0 && !MainManager.Instance.IsInitDefaultLoaded_Beautyglasses)
                        {
                            MainManager.Instance.IsInitDefaultLoaded_Beautyglasses = true;
                            tmpCommodityItemComponent.CilckItemEventTrigger();
                        }
                        // Puts the component's object at the origin of its row.
                        tmpCommodityItemComponent.gameObject.transform.localPosition = Vector3.zero;
                    }
                }
            }
            // One scroll callback with a zero vector runs after the whole batch, so the controller
            // handles the new rows without waiting for a scroll event from the user.
            onLoopCommodityController.OnLoopScrollCallback(Vector2.zero);
            // The filter count update runs once per accepted call, after all entries have been
            // appended.
            onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Beautyglasses);
        }
    }
}
