/*
 * Parses a JSON array of sunglasses products into CommodityEntity_Sunglasses objects and appends
 * them as items to the looping commodity list on CommodityPanel_1. The filter stored under
 * Filter_Sunglasses in MainManager.CommodityFilter is shared state across calls. Its start_index
 * numbers every entity, and a value of 0 marks a fresh query: the panel is then cleared, the
 * scroll callback is rewired and the content is moved back to its origin. For each product the
 * method reads its base fields, Tarsier aisle data, prescription-style limits, model info,
 * details, gifts and paired products, then instantiates a list item. After the batch it runs the
 * controller's scroll handler once and refreshes the filter count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;

public partial class MainUIManager : MonoBehaviour
{
    #region QueryProductResource_Sunglasses
    /// <summary>
    /// Does nothing unless resultStr is a non-null JSON array and GlassesType1 is the active
    /// classification. Each accepted call appends to the same list. The clear-and-rewire path runs
    /// only when start_index is 0, and this method only ever increments start_index. So a second
    /// batch handled here extends the list rather than replacing it, unless start_index has been
    /// set back to 0 before the call.
    /// </summary>
    public void QueryProductResource_Sunglasses(LitJson.JsonData resultStr)
    {
        // Because the classification is checked here, a sunglasses result that arrives while
        // another classification is active is not rendered into the panel at all.
        if (resultStr != null && resultStr.IsArray && MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1)
        {
            // This controller receives every RectTransform, entity and pooled item component built
            // below. It is reached through the MainManager singleton's mainUIManager, so the data
            // lands on that instance's CommodityPanel_1.
            LoopCommodityController onLoopCommodityController = MainManager.Instance.mainUIManager.CommodityPanel_1.GetComponent<LoopCommodityController>();

            // The filter must exist before anything else runs, because every later step reads or
            // writes start_index on it without a null check. A missing key gets a new
            // CommodityFilter_Sunglasses, and so does a key that maps to null.
            if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses))
            {
                MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
            }
            else
            {
                if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] == null)
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
            }
            // A start_index of 0 means no product of this query has been appended yet. Only then
            // is the panel torn down and set up again; later batches skip this block and simply
            // add items after the existing ones.
            if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].start_index == 0)
            {
                // Deletion is requested for all five categories that can occupy this panel, not
                // just GlassesType1. Items left over from a category shown earlier are therefore
                // also requested for removal before the new sunglasses items are added.
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.GlassesType1);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.TransparentContactLenses);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.BeautyContactLenses);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.Lens);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.NursingSupplies);
                // The controller is tagged with GlassesType1 and then cleared, so its category
                // matches the items appended in the loop below.
                onLoopCommodityController.CommodityType = ClassificationTypeManager.GlassesType1;
                onLoopCommodityController.OnLoopClear();
                // Scroll wiring is skipped when the content parent is missing. When it exists, the
                // ScrollRect is looked up on the grandparent of the content parent's transform.
                // That hierarchy must hold: if GetComponent finds no ScrollRect, the calls that
                // follow dereference null.
                if (CommodityContent_1_parent != null)
                {
                    ScrollRect scrollRect = CommodityContent_1_parent.transform.parent.parent.GetComponent<ScrollRect>();

                    // Listeners are removed before one is added. Without this, every fresh query
                    // would stack another delegate, and OnLoopScrollCallback would run once per
                    // stacked delegate on each scroll event.
                    scrollRect.onValueChanged.RemoveAllListeners();
                    // The delegate captures the local controller reference and forwards the scroll
                    // position unchanged.
                    scrollRect.onValueChanged.AddListener(delegate (Vector2 data)
                    {
                        onLoopCommodityController.OnLoopScrollCallback(data);
                    });

                    // The controller is given the height of one grid row plus the top padding. For
                    // example, a cellSize.y of 300 and a padding.top of 20 give 320. The grid is
                    // read from the ScrollRect's content, so that object must carry a
                    // GridLayoutGroup.
                    GridLayoutGroup grid = scrollRect.content.gameObject.GetComponent<GridLayoutGroup>();
                    onLoopCommodityController.gridLayoutGroup_cellsizeY_paddingTop = grid.cellSize.y + grid.padding.top;

                    // Moves the content back to its local origin, so a new query is not shown at
                    // the previous query's scroll offset.
                    CommodityContent_1_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
                }
            }
            // Each array element becomes exactly one CommodityEntity_Sunglasses and one
            // instantiated GameObject. Elements are handled in array order, so list order follows
            // the response order.
            for (int i = 0; i < resultStr.Count; i++)
            {
                // index_glasses keeps the value from before the increment and later becomes the
                // GameObject name. entity_index receives the value after the increment. With
                // start_index at 0, the first product is therefore named "0" but has entity_index
                // 1, and start_index ends the batch equal to the number of products appended so
                // far.
                int index_glasses = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].start_index;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].start_index = index_glasses + 1;

                CommodityEntity_Sunglasses sunglasses = new CommodityEntity_Sunglasses();
                // The model info holder is created up front. The model_info block can then assign
                // its fields directly, and the entity carries a non-null holder even when
                // model_info is null.
                sunglasses.modelInfoManager = new ModelInfoManager();

                sunglasses.entity_index = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].start_index;

                // Both flags are set only when the value's text is exactly "1". A null value, "0"
                // or any other text leaves the flag at the entity's default.
                if (resultStr[i]["is_virtual"] != null)
                {
                    if (resultStr[i]["is_virtual"].ToString() == "1")
                    {
                        sunglasses.is_virtual = true;
                    }
                }
                if (resultStr[i]["is_hot"] != null)
                {
                    if (resultStr[i]["is_hot"].ToString() == "1")
                    {
                        sunglasses.is_hot = true;
                    }
                }
                // product_id and the other string fields below are copied only when their JSON
                // value is non-null; otherwise they keep whatever the entity defaults to.
                if (resultStr[i]["product_id"] != null)
                {
                    sunglasses.product_id = resultStr[i]["product_id"].ToString() + string.Empty;
                }

                #region Tarsier
                // Decides commodityEntity_SystemType. Under TARSIER_A or TARSIER_B, a non-empty
                // aisle array gives TARSIER_TRUE. A parsed current_count of 0 then downgrades that
                // to TARSIER_FALSE on A, or to LEGACY on B. A missing key, a non-array value or an
                // empty aisle array gives LEGACY, as does any other MainSystem.
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    // The key is tested through IDictionary.Contains before the product is
                    // indexed, so a product without an "aisle" key falls to the LEGACY branch.
                    if (((IDictionary)resultStr[i]).Contains("aisle"))
                    {
                        LitJson.JsonData jsonDataResult_tarsierAisleList = resultStr[i]["aisle"];
                        if (jsonDataResult_tarsierAisleList != null && jsonDataResult_tarsierAisleList.IsArray && jsonDataResult_tarsierAisleList.Count >= 1)
                        {
                            sunglasses.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.TARSIER_TRUE;
                            sunglasses.tarsierAisle = new TarsierAisleManager();
                            // Only the first entry of the aisle array is read; any further entries
                            // are ignored.
                            if (jsonDataResult_tarsierAisleList[0]["aisle_id"] != null)
                            {
                                sunglasses.tarsierAisle.aisle_id = jsonDataResult_tarsierAisleList[0]["aisle_id"].ToString();
                            }
                            if (jsonDataResult_tarsierAisleList[0]["row"] != null)
                            {
                                sunglasses.tarsierAisle.row = jsonDataResult_tarsierAisleList[0]["row"].ToString();
                            }
                            if (jsonDataResult_tarsierAisleList[0]["column"] != null)
                            {
                                sunglasses.tarsierAisle.column = jsonDataResult_tarsierAisleList[0]["column"].ToString();
                            }
                            if (jsonDataResult_tarsierAisleList[0]["name"] != null)
                            {
                                sunglasses.tarsierAisle.name = jsonDataResult_tarsierAisleList[0]["name"].ToString();
                            }
                            if (jsonDataResult_tarsierAisleList[0]["current_count"] != null)
                            {
                                int current_count_temp = 0;
                                // int.TryParse sets its out value to 0 when parsing fails.
                                // Non-numeric text therefore counts as an empty aisle here and
                                // goes through the same downgrade as an explicit 0.
                                int.TryParse(jsonDataResult_tarsierAisleList[0]["current_count"].ToString(), out current_count_temp);
                                sunglasses.tarsierAisle.current_count = current_count_temp;
                                // Example: current_count "0" under TARSIER_A yields TARSIER_FALSE,
                                // while the same data under TARSIER_B yields LEGACY. In both cases
                                // tarsierAisle stays populated; only the system type changes.
                                if (current_count_temp == 0)
                                {
                                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A)
                                    {
                                        sunglasses.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.TARSIER_FALSE;
                                    }
                                    else if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                                    {
                                        sunglasses.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                                    }
                                }
                            }
                        }
                        else
                        {
                            sunglasses.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                        }
                    }
                    else
                    {
                        sunglasses.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                    }
                }
                else
                {
                    sunglasses.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                }
                #endregion

                if (resultStr[i]["first_title"] != null)
                {
                    sunglasses.first_title = resultStr[i]["first_title"].ToString() + string.Empty;
                }
                if (resultStr[i]["second_title"] != null)
                {
                    sunglasses.second_title = resultStr[i]["second_title"].ToString() + string.Empty;
                }
                if (resultStr[i]["sale_price"] != null)
                {
                    sunglasses.sale_price = resultStr[i]["sale_price"].ToString() + string.Empty;
                }
                // A promotion price of "-1" is skipped, so the field keeps its default. Any other
                // non-null value is stored as text.
                if (resultStr[i]["promotion_sale_price"] != null)
                {
                    if (resultStr[i]["promotion_sale_price"].ToString() != "-1")
                    {
                        sunglasses.promotion_sale_price = resultStr[i]["promotion_sale_price"].ToString() + string.Empty;
                    }
                }
                if (resultStr[i]["thumb_img"] != null)
                {
                    sunglasses.thumb_img = resultStr[i]["thumb_img"].ToString() + string.Empty;
                }
                // sell_count, try_on and stock are read only when the key exists and is non-null.
                // A failed parse stores 0 because TryParse overwrites the initial value. That
                // includes stock, whose -1 starting value does not survive a failed parse.
                if (((IDictionary)resultStr[i]).Contains("sell_count"))
                {
                    if (resultStr[i]["sell_count"] != null)
                    {
                        int sell_count_temp = 0;
                        int.TryParse(resultStr[i]["sell_count"].ToString(), out sell_count_temp);
                        sunglasses.sell_count = sell_count_temp;
                    }
                }
                if (((IDictionary)resultStr[i]).Contains("try_on"))
                {
                    if (resultStr[i]["try_on"] != null)
                    {
                        int try_on_temp = 0;
                        int.TryParse(resultStr[i]["try_on"].ToString(), out try_on_temp);
                        sunglasses.try_on = try_on_temp;
                    }
                }
                if (((IDictionary)resultStr[i]).Contains("stock"))
                {
                    if (resultStr[i]["stock"] != null)
                    {
                        int stock_temp = -1;
                        int.TryParse(resultStr[i]["stock"].ToString(), out stock_temp);
                        sunglasses.stock = stock_temp;
                    }
                }
                #region Tarsier
                // This runs after the generic stock parse on purpose. For a TARSIER_TRUE product,
                // the aisle's current_count replaces whatever stock the product JSON gave, e.g.
                // stock "12" with current_count 3 ends as 3.
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    if (sunglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE && sunglasses.tarsierAisle != null)
                    {
                        sunglasses.stock = sunglasses.tarsierAisle.current_count;
                    }
                }
                #endregion

                // The limit data is read only when has_rd is "1", and 10000 acts as the not-set
                // marker. A pair is stored only when both ends differ from 10000. The pair is
                // ordered so the smaller value goes to the lower field. Example: lower "2" and
                // upper "-4" store rd_lower_limit -4 and rd_upper_limit 2. Equal values take the
                // else branch and give the same result either way.
                if (resultStr[i]["has_rd"] != null && resultStr[i]["has_rd"].ToString() == "1")
                {
                    sunglasses.has_limit_data = true;

                    float rd_lower_limit_temp = 10000;
                    float rd_upper_limit_temp = 10000;

                    if (resultStr[i]["rd_lower_limit"] != null)
                    {
                        // The rd values are put back to 10000 when parsing fails. Otherwise
                        // TryParse would leave 0, and the pair check below would treat that 0 as a
                        // real value.
                        if (!float.TryParse(resultStr[i]["rd_lower_limit"].ToString(), out rd_lower_limit_temp)) rd_lower_limit_temp = 10000;
                    }
                    if (resultStr[i]["rd_upper_limit"] != null)
                    {
                        if (!float.TryParse(resultStr[i]["rd_upper_limit"].ToString(), out rd_upper_limit_temp)) rd_upper_limit_temp = 10000;
                    }
                    if (rd_lower_limit_temp != 10000 && rd_upper_limit_temp != 10000)
                    {
                        if (rd_lower_limit_temp < rd_upper_limit_temp)
                        {
                            sunglasses.rd_lower_limit = rd_lower_limit_temp;
                            sunglasses.rd_upper_limit = rd_upper_limit_temp;
                        }
                        else
                        {
                            sunglasses.rd_lower_limit = rd_upper_limit_temp;
                            sunglasses.rd_upper_limit = rd_lower_limit_temp;
                        }
                    }

                    float as_lower_limit_temp = 10000;
                    float as_upper_limit_temp = 10000;

                    // Unlike rd, the as and axial reads have no reset after a failed parse, and
                    // the text is trimmed first. Text that trims to something non-numeric
                    // therefore becomes 0 and counts as set. Example: "abc" and "2" store
                    // as_lower_limit 0 and as_upper_limit 2.
                    if (resultStr[i]["as_lower_limit"] != null)
                    {
                        float.TryParse(resultStr[i]["as_lower_limit"].ToString().Trim(), out as_lower_limit_temp);
                    }
                    if (resultStr[i]["as_upper_limit"] != null)
                    {
                        float.TryParse(resultStr[i]["as_upper_limit"].ToString().Trim(), out as_upper_limit_temp);
                    }
                    // When either end is null or still 10000, neither as field is assigned and
                    // both keep the entity's defaults.
                    if (as_lower_limit_temp != 10000 && as_upper_limit_temp != 10000)
                    {
                        if (as_lower_limit_temp < as_upper_limit_temp)
                        {
                            sunglasses.as_lower_limit = as_lower_limit_temp;
                            sunglasses.as_upper_limit = as_upper_limit_temp;
                        }
                        else
                        {
                            sunglasses.as_lower_limit = as_upper_limit_temp;
                            sunglasses.as_upper_limit = as_lower_limit_temp;
                        }
                    }

                    // The axial pair follows the same rules as the as pair: trimmed text, no reset
                    // after a failed parse, stored only when both ends differ from 10000, and
                    // swapped into ascending order.
                    float axial_lower_limit_temp = 10000;
                    float axial_upper_limit_temp = 10000;

                    if (resultStr[i]["axial_lower_limit"] != null)
                    {
                        float.TryParse(resultStr[i]["axial_lower_limit"].ToString().Trim(), out axial_lower_limit_temp);
                    }
                    if (resultStr[i]["axial_upper_limit"] != null)
                    {
                        float.TryParse(resultStr[i]["axial_upper_limit"].ToString().Trim(), out axial_upper_limit_temp);
                    }
                    if (axial_lower_limit_temp != 10000 && axial_upper_limit_temp != 10000)
                    {
                        if (axial_lower_limit_temp < axial_upper_limit_temp)
                        {
                            sunglasses.axial_lower_limit = axial_lower_limit_temp;
                            sunglasses.axial_upper_limit = axial_upper_limit_temp;
                        }
                        else
                        {
                            sunglasses.axial_lower_limit = axial_upper_limit_temp;
                            sunglasses.axial_upper_limit = axial_lower_limit_temp;
                        }
                    }


                }
                else
                {
                    // Without has_rd "1", only the flag is written; the rd, as and axial fields
                    // keep their defaults.
                    sunglasses.has_limit_data = false;
                }

                if (resultStr[i]["eye_size"] != null)
                {
                    // The -1 starting values for eye, bridge and temple size survive only when the
                    // parse succeeds with -1 itself. A failed parse stores 0, and a null value
                    // leaves the field untouched.
                    float eye_size_temp = -1.0f;
                    float.TryParse(resultStr[i]["eye_size"].ToString(), out eye_size_temp);
                    sunglasses.eye_size = eye_size_temp;
                }
                if (resultStr[i]["bridge_size"] != null)
                {
                    float bridge_size_temp = -1.0f;
                    float.TryParse(resultStr[i]["bridge_size"].ToString(), out bridge_size_temp);
                    sunglasses.bridge_size = bridge_size_temp;
                }
                if (resultStr[i]["temple_size"] != null)
                {
                    float temple_size_temp = -1.0f;
                    float.TryParse(resultStr[i]["temple_size"].ToString(), out temple_size_temp);
                    sunglasses.temple_size = temple_size_temp;
                }

                // All model fields go into the modelInfoManager created above. version starts at
                // 1, but a failed parse stores 0.
                if (resultStr[i]["model_info"] != null)
                {
                    if (resultStr[i]["model_info"]["code"] != null)
                    {
                        sunglasses.modelInfoManager.code = resultStr[i]["model_info"]["code"].ToString() + string.Empty;
                    }
                    if (resultStr[i]["model_info"]["version"] != null)
                    {
                        int version_temp = 1;
                        int.TryParse(resultStr[i]["model_info"]["version"].ToString(), out version_temp);
                        sunglasses.modelInfoManager.version = version_temp;
                    }
                    if (resultStr[i]["model_info"]["three_model_url"] != null)
                    {
                        sunglasses.modelInfoManager.model_30d_url = resultStr[i]["model_info"]["three_model_url"].ToString() + string.Empty;
                    }
                    // A new URL list is built per product, and each URL is stored as text in
                    // response order. When IsTryForQuarivik is set,
                    // reqDownload2DImageOfTryForQuarivik is requested once for each product whose
                    // list has at least one entry. A batch of five such products therefore fires
                    // the request five times.
                    LitJson.JsonData jsonDataResult_two_model_url_list = resultStr[i]["model_info"]["two_model_url"];
                    if (jsonDataResult_two_model_url_list != null && jsonDataResult_two_model_url_list.IsArray)
                    {
                        sunglasses.modelInfoManager.model_20d_url = new List<string>();
                        for (int j = 0; j < jsonDataResult_two_model_url_list.Count; j++)
                        {
                            sunglasses.modelInfoManager.model_20d_url.Add(jsonDataResult_two_model_url_list[j].ToString());
                            if (j == 0)
                            {
                                if (MainManager.Instance.IsTryForQuarivik)
                                {
                                    EventController.Instance.reqDownload2DImageOfTryForQuarivik();
                                }
                            }
                        }
                    }
                }

                // Fills commodityEntityDetail, which is used here without being created, with the
                // color list, text lines and description images. Each list is replaced only when
                // its JSON value is an array.
                if (resultStr[i]["product_details"] != null)
                {
                    LitJson.JsonData jsonDataResult_color = resultStr[i]["product_details"]["color"];
                    if (jsonDataResult_color != null && jsonDataResult_color.IsArray)
                    {
                        sunglasses.commodityEntityDetail.colorArray = new List<CommodityEntityDetailColorManager>();
                        for (int j = 0; j < jsonDataResult_color.Count; j++)
                        {
                            CommodityEntityDetailColorManager commodityEntityDetailColorManager_temp = new CommodityEntityDetailColorManager();
                            if (jsonDataResult_color[j]["id"] != null)
                            {
                                commodityEntityDetailColorManager_temp.id = jsonDataResult_color[j]["id"].ToString();
                            }
                            if (jsonDataResult_color[j]["color_name"] != null)
                            {
                                commodityEntityDetailColorManager_temp.color_name = jsonDataResult_color[j]["color_name"].ToString();
                            }
                            if (jsonDataResult_color[j]["sku_code"] != null)
                            {
                                commodityEntityDetailColorManager_temp.sku_code = jsonDataResult_color[j]["sku_code"].ToString();
                            }
                            if (jsonDataResult_color[j]["color_img"] != null)
                            {
                                commodityEntityDetailColorManager_temp.color_img = jsonDataResult_color[j]["color_img"].ToString();
                            }
                            // Preview image lists are built only from array values. An empty array
                            // still produces an empty list rather than leaving the field as it
                            // was.
                            if (jsonDataResult_color[j]["color_preview_imgs"] != null)
                            {
                                LitJson.JsonData jsonDataResult_color_preview_imgs_list = jsonDataResult_color[j]["color_preview_imgs"];
                                if (jsonDataResult_color_preview_imgs_list != null && jsonDataResult_color_preview_imgs_list.IsArray)
                                {
                                    commodityEntityDetailColorManager_temp.color_preview_imgArray = new List<string>();
                                    for (int k = 0; k < jsonDataResult_color_preview_imgs_list.Count; k++)
                                    {
                                        commodityEntityDetailColorManager_temp.color_preview_imgArray.Add(jsonDataResult_color_preview_imgs_list[k] + string.Empty);
                                    }
                                }
                            }

                            #region Tarsier
                            // Per-color stock follows the product's system type. For a
                            // TARSIER_TRUE product, every color gets the aisle's current_count and
                            // the color's own stock is ignored. In all other cases the color's
                            // stock is parsed, with a failed parse storing 0 and a null value
                            // leaving the field untouched.
                            if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                            {
                                if (sunglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE && sunglasses.tarsierAisle != null)
                                {
                                    commodityEntityDetailColorManager_temp.stock = sunglasses.tarsierAisle.current_count;
                                }
                                else
                                {
                                    if (jsonDataResult_color[j]["stock"] != null)
                                    {
                                        int stock_temp = -1;
                                        int.TryParse(jsonDataResult_color[j]["stock"].ToString(), out stock_temp);
                                        commodityEntityDetailColorManager_temp.stock = stock_temp;
                                    }
                                }
                            }
                            else
                            {
                                if (jsonDataResult_color[j]["stock"] != null)
                                {
                                    int stock_temp = -1;
                                    int.TryParse(jsonDataResult_color[j]["stock"].ToString(), out stock_temp);
                                    commodityEntityDetailColorManager_temp.stock = stock_temp;
                                }
                            }
                            #endregion

                            // Colors are appended in response order, so a color's position matches
                            // its position in the JSON array.
                            sunglasses.commodityEntityDetail.colorArray.Add(commodityEntityDetailColorManager_temp);
                        }
                    }
                    LitJson.JsonData jsonDataResult_product_txt = resultStr[i]["product_details"]["product_txt"];
                    if (jsonDataResult_product_txt != null && jsonDataResult_product_txt.IsArray)
                    {
                        sunglasses.commodityEntityDetail.commodityEntityTXTArray = new List<string>();
                        for (int j = 0; j < jsonDataResult_product_txt.Count; j++)
                        {
                            sunglasses.commodityEntityDetail.commodityEntityTXTArray.Add(jsonDataResult_product_txt[j].ToString());
                        }
                    }
                    LitJson.JsonData jsonDataResult_product_imgs = resultStr[i]["product_details"]["product_imgs"];
                    if (jsonDataResult_product_imgs != null && jsonDataResult_product_imgs.IsArray)
                    {
                        sunglasses.commodityEntityDetail.commodityEntityDescribeArray = new List<string>();
                        for (int j = 0; j < jsonDataResult_product_imgs.Count; j++)
                        {
                            sunglasses.commodityEntityDetail.commodityEntityDescribeArray.Add(jsonDataResult_product_imgs[j].ToString());
                        }
                    }
                }

                // Gift entries that are empty or whitespace after trimming are dropped.
                // entityGiftArray is assigned only when at least one entry remains, so an
                // all-blank array leaves it at its default, e.g. ["", " "] assigns nothing.
                if (((IDictionary)resultStr[i]).Contains("gift"))
                {
                    LitJson.JsonData jsonDataResult_gift_list = resultStr[i]["gift"];
                    if (jsonDataResult_gift_list != null && jsonDataResult_gift_list.IsArray && jsonDataResult_gift_list.Count >= 1)
                    {
                        List<string> gift = new List<string>();
                        for (int j = 0; j < jsonDataResult_gift_list.Count; j++)
                        {
                            if (jsonDataResult_gift_list[j].ToString().Trim() != string.Empty)
                            {
                                gift.Add(jsonDataResult_gift_list[j].ToString());
                            }
                        }
                        if (gift.Count > 0)
                        {
                            sunglasses.entityGiftArray = gift.ToArray();
                        }
                    }
                }

                // Each entry of product_pivot_prodcut becomes a CommodityEntity_CollocationMonomer
                // that starts unselected. The whole list is created only when the array has at
                // least one entry.
                if (((IDictionary)resultStr[i]).Contains("product_pivot_prodcut"))
                {
                    LitJson.JsonData jsonDataResult_product_pivot_prodcut_list = resultStr[i]["product_pivot_prodcut"];
                    if (jsonDataResult_product_pivot_prodcut_list != null && jsonDataResult_product_pivot_prodcut_list.IsArray && jsonDataResult_product_pivot_prodcut_list.Count >= 1)
                    {
                        sunglasses.collocationMonomer = new List<CommodityEntity_CollocationMonomer>();
                        for (int j = 0; j < jsonDataResult_product_pivot_prodcut_list.Count; j++)
                        {
                            CommodityEntity_CollocationMonomer commodityEntity_CollocationMonomer_temp = new CommodityEntity_CollocationMonomer();
                            commodityEntity_CollocationMonomer_temp.isSelect = false;

                            if (jsonDataResult_product_pivot_prodcut_list[j]["relate_product_type"] != null)
                            {
                                // The type string must match one of the listed cases exactly. An
                                // unknown or null type leaves collocationMonomerType at its
                                // default, and that value decides which limit branch runs further
                                // down.
                                switch (jsonDataResult_product_pivot_prodcut_list[j]["relate_product_type"].ToString())
                                {
                                    case "SunGlass":
                                        commodityEntity_CollocationMonomer_temp.collocationMonomerType = CommodityEntityTypeManager.Entity_Sunglasses;
                                        break;
                                    case "MyopicGlass":
                                        commodityEntity_CollocationMonomer_temp.collocationMonomerType = CommodityEntityTypeManager.Entity_Myopiaglasses;
                                        break;
                                    case "FunctionGlass":
                                        commodityEntity_CollocationMonomer_temp.collocationMonomerType = CommodityEntityTypeManager.Entity_Functionalglasses;
                                        break;
                                    case "TransparentContactLens":
                                        commodityEntity_CollocationMonomer_temp.collocationMonomerType = CommodityEntityTypeManager.Entity_Transparentglasses;
                                        break;
                                    case "BeautyContactLens":
                                        commodityEntity_CollocationMonomer_temp.collocationMonomerType = CommodityEntityTypeManager.Entity_Beautyglasses;
                                        break;
                                    case "Lens":
                                        commodityEntity_CollocationMonomer_temp.collocationMonomerType = CommodityEntityTypeManager.Entity_Lens;
                                        break;
                                    case "NursingSupply":
                                        commodityEntity_CollocationMonomer_temp.collocationMonomerType = CommodityEntityTypeManager.Entity_Nursing;
                                        break;

                                    default:
                                        break;
                                }
                            }

                            if (jsonDataResult_product_pivot_prodcut_list[j]["relate_product_id"] != null)
                            {
                                commodityEntity_CollocationMonomer_temp.product_id = jsonDataResult_product_pivot_prodcut_list[j]["relate_product_id"].ToString();
                            }
                            if (jsonDataResult_product_pivot_prodcut_list[j]["color"] != null)
                            {
                                LitJson.JsonData jsonDataResult_color_list = jsonDataResult_product_pivot_prodcut_list[j]["color"];
                                // A color array is created only when the value is a non-empty
                                // array; otherwise colorArray keeps its default.
                                if (jsonDataResult_color_list != null && jsonDataResult_color_list.IsArray && jsonDataResult_color_list.Count >= 1)
                                {
                                    commodityEntity_CollocationMonomer_temp.colorArray = new List<CollocationMonomerColorManager>();
                                    for (int k = 0; k < jsonDataResult_color_list.Count; k++)
                                    {
                                        CollocationMonomerColorManager collocationMonomerColorManager_temp = new CollocationMonomerColorManager();
                                        if (jsonDataResult_color_list[k]["id"] != null)
                                        {
                                            collocationMonomerColorManager_temp.id = jsonDataResult_color_list[k]["id"].ToString();
                                        }

                                        if (jsonDataResult_color_list[k]["color_name"] != null)
                                        {
                                            collocationMonomerColorManager_temp.color_name = jsonDataResult_color_list[k]["color_name"].ToString();
                                        }
                                        if (jsonDataResult_color_list[k]["sku_code"] != null)
                                        {
                                            collocationMonomerColorManager_temp.sku_code = jsonDataResult_color_list[k]["sku_code"].ToString();
                                        }
                                        if (jsonDataResult_color_list[k]["price"] != null)
                                        {
                                            collocationMonomerColorManager_temp.price = jsonDataResult_color_list[k]["price"].ToString();
                                        }
                                        if (jsonDataResult_color_list[k]["color_img"] != null)
                                        {
                                            collocationMonomerColorManager_temp.color_img = jsonDataResult_color_list[k]["color_img"].ToString();
                                        }

                                        // count, left_count and right_count store 0 on a failed
                                        // parse and stay untouched when null.
                                        if (jsonDataResult_color_list[k]["count"] != null)
                                        {
                                            int count_temp = 0;
                                            int.TryParse(jsonDataResult_color_list[k]["count"].ToString(), out count_temp);
                                            collocationMonomerColorManager_temp.count = count_temp;
                                        }
                                        if (jsonDataResult_color_list[k]["left_count"] != null)
                                        {
                                            int left_count_temp = 0;
                                            int.TryParse(jsonDataResult_color_list[k]["left_count"].ToString(), out left_count_temp);
                                            collocationMonomerColorManager_temp.left_count = left_count_temp;
                                        }
                                        if (jsonDataResult_color_list[k]["right_count"] != null)
                                        {
                                            int right_count_temp = 0;
                                            int.TryParse(jsonDataResult_color_list[k]["right_count"].ToString(), out right_count_temp);
                                            collocationMonomerColorManager_temp.right_count = right_count_temp;
                                        }
                                        // Per-color stock is not read for Transparentglasses or
                                        // Nursing entries, even when the JSON carries it. This
                                        // depends on the type switch above having run first.
                                        if (commodityEntity_CollocationMonomer_temp.collocationMonomerType != CommodityEntityTypeManager.Entity_Transparentglasses && commodityEntity_CollocationMonomer_temp.collocationMonomerType != CommodityEntityTypeManager.Entity_Nursing)
                                        {
                                            if (jsonDataResult_color_list[k]["stock"] != null)
                                            {
                                                int stock_temp = -1;
                                                int.TryParse(jsonDataResult_color_list[k]["stock"].ToString(), out stock_temp);
                                                collocationMonomerColorManager_temp.stock = stock_temp;
                                            }
                                        }

                                        commodityEntity_CollocationMonomer_temp.colorArray.Add(collocationMonomerColorManager_temp);



                                    }
                                }
                            }


                            if (jsonDataResult_product_pivot_prodcut_list[j]["sell_count"] != null)
                            {
                                int sell_count_temp = 0;
                                int.TryParse(jsonDataResult_product_pivot_prodcut_list[j]["sell_count"].ToString(), out sell_count_temp);
                                commodityEntity_CollocationMonomer_temp.sell_count = sell_count_temp;
                            }
                            if (jsonDataResult_product_pivot_prodcut_list[j]["try_on"] != null)
                            {
                                int try_on_temp = 0;
                                int.TryParse(jsonDataResult_product_pivot_prodcut_list[j]["try_on"].ToString(), out try_on_temp);
                                commodityEntity_CollocationMonomer_temp.try_on = try_on_temp;
                            }
                            // The paired product's own stock uses the same parse as elsewhere, so
                            // a failed parse stores 0 rather than -1.
                            if (jsonDataResult_product_pivot_prodcut_list[j]["stock"] != null)
                            {
                                int stock_temp = -1;
                                int.TryParse(jsonDataResult_product_pivot_prodcut_list[j]["stock"].ToString(), out stock_temp);
                                commodityEntity_CollocationMonomer_temp.stock = stock_temp;
                            }
                            // The origin_ prices feed sale_price and promotion_sale_price. Unlike
                            // the main product, a "-1" promotion price is stored as text here.
                            if (jsonDataResult_product_pivot_prodcut_list[j]["origin_sale_price"] != null)
                            {
                                commodityEntity_CollocationMonomer_temp.sale_price = jsonDataResult_product_pivot_prodcut_list[j]["origin_sale_price"].ToString();
                            }
                            if (jsonDataResult_product_pivot_prodcut_list[j]["origin_promotion_sale_price"] != null)
                            {
                                commodityEntity_CollocationMonomer_temp.promotion_sale_price = jsonDataResult_product_pivot_prodcut_list[j]["origin_promotion_sale_price"].ToString();
                            }
                            if (jsonDataResult_product_pivot_prodcut_list[j]["first_title"] != null)
                            {
                                commodityEntity_CollocationMonomer_temp.first_title = jsonDataResult_product_pivot_prodcut_list[j]["first_title"].ToString();
                            }
                            if (jsonDataResult_product_pivot_prodcut_list[j]["second_title"] != null)
                            {
                                commodityEntity_CollocationMonomer_temp.second_title = jsonDataResult_product_pivot_prodcut_list[j]["second_title"].ToString();
                            }
                            if (jsonDataResult_product_pivot_prodcut_list[j]["thumb_img"] != null)
                            {
                                commodityEntity_CollocationMonomer_temp.thumb_img = jsonDataResult_product_pivot_prodcut_list[j]["thumb_img"].ToString();
                            }

                            // Frame and lens types read three limit pairs into rd, as and axial.
                            // Every pair is reset to 10000 on a failed parse, and each is stored
                            // only when both ends are set, swapped into ascending order when
                            // needed.
                            if (commodityEntity_CollocationMonomer_temp.collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses
                                || commodityEntity_CollocationMonomer_temp.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses
                                || commodityEntity_CollocationMonomer_temp.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses
                                || commodityEntity_CollocationMonomer_temp.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens
                                )
                            {
                                // The condition reduces to: Lens always has data, while the three
                                // frame types need has_rd equal to "1". Example: a MyopicGlass
                                // entry with has_rd "0" gets has_data false, and none of its
                                // limits are read.
                                if (commodityEntity_CollocationMonomer_temp.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens
                                    || (commodityEntity_CollocationMonomer_temp.collocationMonomerType != CommodityEntityTypeManager.Entity_Lens && jsonDataResult_product_pivot_prodcut_list[j]["has_rd"] != null && jsonDataResult_product_pivot_prodcut_list[j]["has_rd"].ToString() == "1")
                                    )
                                {
                                    commodityEntity_CollocationMonomer_temp.has_data = true;

                                    float rd_lower_limit_temp = 10000;
                                    float rd_upper_limit_temp = 10000;

                                    if (jsonDataResult_product_pivot_prodcut_list[j]["rd_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(jsonDataResult_product_pivot_prodcut_list[j]["rd_lower_limit"].ToString(), out rd_lower_limit_temp)) rd_lower_limit_temp = 10000;
                                    }
                                    if (jsonDataResult_product_pivot_prodcut_list[j]["rd_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(jsonDataResult_product_pivot_prodcut_list[j]["rd_upper_limit"].ToString(), out rd_upper_limit_temp)) rd_upper_limit_temp = 10000;
                                    }
                                    if (rd_lower_limit_temp != 10000 && rd_upper_limit_temp != 10000)
                                    {
                                        if (rd_lower_limit_temp < rd_upper_limit_temp)
                                        {
                                            commodityEntity_CollocationMonomer_temp.rd_lower_limit = rd_lower_limit_temp;
                                            commodityEntity_CollocationMonomer_temp.rd_upper_limit = rd_upper_limit_temp;
                                        }
                                        else
                                        {
                                            commodityEntity_CollocationMonomer_temp.rd_lower_limit = rd_upper_limit_temp;
                                            commodityEntity_CollocationMonomer_temp.rd_upper_limit = rd_lower_limit_temp;
                                        }
                                    }

                                    float as_lower_limit_temp = 10000;
                                    float as_upper_limit_temp = 10000;

                                    if (jsonDataResult_product_pivot_prodcut_list[j]["as_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(jsonDataResult_product_pivot_prodcut_list[j]["as_lower_limit"].ToString(), out as_lower_limit_temp)) as_lower_limit_temp = 10000;
                                    }
                                    if (jsonDataResult_product_pivot_prodcut_list[j]["as_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(jsonDataResult_product_pivot_prodcut_list[j]["as_upper_limit"].ToString(), out as_upper_limit_temp)) as_upper_limit_temp = 10000;
                                    }
                                    if (as_lower_limit_temp != 10000 && as_upper_limit_temp != 10000)
                                    {
                                        if (as_lower_limit_temp < as_upper_limit_temp)
                                        {
                                            commodityEntity_CollocationMonomer_temp.as_lower_limit = as_lower_limit_temp;
                                            commodityEntity_CollocationMonomer_temp.as_upper_limit = as_upper_limit_temp;
                                        }
                                        else
                                        {
                                            commodityEntity_CollocationMonomer_temp.as_lower_limit = as_upper_limit_temp;
                                            commodityEntity_CollocationMonomer_temp.as_upper_limit = as_lower_limit_temp;
                                        }
                                    }

                                    float axial_lower_limit_temp = 10000;
                                    float axial_upper_limit_temp = 10000;

                                    if (jsonDataResult_product_pivot_prodcut_list[j]["axial_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(jsonDataResult_product_pivot_prodcut_list[j]["axial_lower_limit"].ToString(), out axial_lower_limit_temp)) axial_lower_limit_temp = 10000;
                                    }
                                    if (jsonDataResult_product_pivot_prodcut_list[j]["axial_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(jsonDataResult_product_pivot_prodcut_list[j]["axial_upper_limit"].ToString(), out axial_upper_limit_temp)) axial_upper_limit_temp = 10000;
                                    }
                                    if (axial_lower_limit_temp != 10000 && axial_upper_limit_temp != 10000)
                                    {
                                        if (axial_lower_limit_temp < axial_upper_limit_temp)
                                        {
                                            commodityEntity_CollocationMonomer_temp.axial_lower_limit = axial_lower_limit_temp;
                                            commodityEntity_CollocationMonomer_temp.axial_upper_limit = axial_upper_limit_temp;
                                        }
                                        else
                                        {
                                            commodityEntity_CollocationMonomer_temp.axial_lower_limit = axial_upper_limit_temp;
                                            commodityEntity_CollocationMonomer_temp.axial_upper_limit = axial_lower_limit_temp;
                                        }
                                    }
                                }
                                else
                                {
                                    commodityEntity_CollocationMonomer_temp.has_data = false;
                                }
                            }
                            else if (commodityEntity_CollocationMonomer_temp.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses
                                || commodityEntity_CollocationMonomer_temp.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses
                                )
                            {
                                commodityEntity_CollocationMonomer_temp.has_data = true;
                                float lower_limit_temp = 10000;
                                float upper_limit_temp = 10000;

                                if (jsonDataResult_product_pivot_prodcut_list[j]["lower_limit"] != null)
                                {
                                    if (!float.TryParse(jsonDataResult_product_pivot_prodcut_list[j]["lower_limit"].ToString(), out lower_limit_temp)) lower_limit_temp = 10000;
                                }
                                if (jsonDataResult_product_pivot_prodcut_list[j]["upper_limit"] != null)
                                {
                                    if (!float.TryParse(jsonDataResult_product_pivot_prodcut_list[j]["upper_limit"].ToString(), out upper_limit_temp)) upper_limit_temp = 10000;
                                }
                                if (lower_limit_temp != 10000 && upper_limit_temp != 10000)
                                {
                                    if (lower_limit_temp < upper_limit_temp)
                                    {
                                        commodityEntity_CollocationMonomer_temp.rd_lower_limit = lower_limit_temp;
                                        commodityEntity_CollocationMonomer_temp.rd_upper_limit = upper_limit_temp;
                                    }
                                    else
                                    {
                                        commodityEntity_CollocationMonomer_temp.rd_lower_limit = upper_limit_temp;
                                        commodityEntity_CollocationMonomer_temp.rd_upper_limit = lower_limit_temp;
                                    }
                                }
                            }
                            else
                            {
                                // Nursing entries and entries with an unmapped type get has_data
                                // false, and none of their limit fields are read.
                                commodityEntity_CollocationMonomer_temp.has_data = false;
                            }

                            // The customization value is stored as plain text for every paired
                            // type.
                            if (jsonDataResult_product_pivot_prodcut_list[j]["customization"] != null)
                            {
                                commodityEntity_CollocationMonomer_temp.customization = jsonDataResult_product_pivot_prodcut_list[j]["customization"].ToString();
                            }

                            // Entries are appended in response order, including entries whose type
                            // string was not recognised.
                            sunglasses.collocationMonomer.Add(commodityEntity_CollocationMonomer_temp);
                        }
                    }
                }

                // Items are pooled up to LoopCount. While fewer item components have been
                // registered than LoopCount, CommodityItem is instantiated; after that,
                // CommodityItem_parent is used instead. Example: with LoopCount 10 and 25 products
                // on a fresh query, the first 10 (given each exposes a CommodityItemComponent) use
                // CommodityItem and the other 15 use CommodityItem_parent.
                GameObject commodityItem;
                if (onLoopCommodityController.gameObjectCommodityItem.Count < onLoopCommodityController.LoopCount)
                {
                    commodityItem = Instantiate(CommodityItem);
                }
                else
                {
                    commodityItem = Instantiate(CommodityItem_parent);
                }
                // Without a content parent, the instantiated item is not reparented and stays
                // wherever Instantiate placed it.
                if (CommodityContent_1_parent != null)
                {
                    commodityItem.transform.SetParent(CommodityContent_1_parent.transform);
                }
                commodityItem.transform.localScale = new Vector3(1f, 1f, 1f);
                // The name is the index from before the increment, so names continue across
                // batches. If a batch starts at start_index 20, its first item is named "20".
                commodityItem.name = index_glasses + string.Empty;

                // The destroy component, when present, is tagged with GlassesType1, the same value
                // passed to reqDelCommodityItemComponent in the clear step above.
                DestroyCommodityItemComponent destroyCommodityItemComponent_temp = commodityItem.GetComponent<DestroyCommodityItemComponent>();
                if (destroyCommodityItemComponent_temp != null)
                    destroyCommodityItemComponent_temp.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType1;

                // Every product adds exactly one RectTransform and one entity, which keeps these
                // two controller lists index-aligned. The component lists grow only for pooled
                // items.
                onLoopCommodityController.rectTransformCommodityItem.Add(commodityItem.GetComponent<RectTransform>());
                onLoopCommodityController.iCommodityItem.Add(sunglasses);
                if (onLoopCommodityController.gameObjectCommodityItem.Count < onLoopCommodityController.LoopCount)
                {
                    // If the instantiated item exposes no CommodityItemComponent, nothing is
                    // registered. gameObjectCommodityItem then does not grow, and the next product
                    // again takes the CommodityItem path.
                    CommodityItemComponent itemComponent = commodityItem.GetComponentInChildren<CommodityItemComponent>();
                    if (itemComponent != null)
                    {
                        onLoopCommodityController.gameObjectCommodityItem.Add(itemComponent.gameObject);
                        onLoopCommodityController.gameObjectCommodityItemComponent.Add(itemComponent);
                        itemComponent.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType1;
                        itemComponent.CommodityEntity = sunglasses;
                        // CommodityItemVoid runs after both the category and the entity have been
                        // assigned, so it sees this product's data.
                        itemComponent.CommodityItemVoid();

                        // Only the first product of a batch can auto-click, and only while
                        // IsInitDefaultLoaded_Sunglass is false. The flags for myopic and function
                        // glasses are set as well, so any check of those flags afterwards also
                        // sees them as loaded.
                        if (i == 0)
                        {
                            if (!MainManager.Instance.IsInitDefaultLoaded_Sunglass)
                            {
                                MainManager.Instance.IsInitDefaultLoaded_Sunglass = true;
                                MainManager.Instance.IsInitDefaultLoaded_Myopicglasses = true;
                                MainManager.Instance.IsInitDefaultLoaded_Functionglasses = true;
                                itemComponent.CilckItemEventTrigger();
                            }
                        }
                        // The item component is moved to the local origin of its parent after
                        // setup.
                        itemComponent.gameObject.transform.localPosition = Vector3.zero;
                    }
                }
            }
            // Runs the scroll handler once with a zero vector after all items are in place. The
            // controller can then update its items without waiting for a user scroll.
            onLoopCommodityController.OnLoopScrollCallback(Vector2.zero);
            // The filter count is refreshed after the loop, so it sees the final start_index of
            // this batch.
            onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Sunglasses);
        }
    }
    #endregion 
}
