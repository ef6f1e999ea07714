/*
 * Turns a JSON array of functional-glasses products into product entities and list items for the
 * third commodity panel, paging through a shared filter record. The single method runs only when
 * the current classification is GlassesType2. It makes sure the Functionalglasses entry exists in
 * MainManager.Instance.CommodityFilter and, when that entry's start_index is 0, clears the loop
 * controller and rewires the scroll view before the first page is added. Each array element is
 * read field by field into a CommodityEntity_Functionalglasses (aisle, stock, prescription ranges,
 * frame sizes, model URLs, colors, gifts and paired products), and start_index rises by one per
 * element. Every entity is appended to the LoopCommodityController, but only the first LoopCount
 * items get a bound CommodityItemComponent; the controller's scroll callback and
 * onCommodityFilterCount run last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;
using LitJson;
using IWshRuntimeLibrary;


using Object = UnityEngine.Object;
using ZXing;//使用二維碼
using ZXing.QrCode;
using UnityEngine.EventSystems;
using Random=UnityEngine.Random;

public partial class MainUIManager : MonoBehaviour {

    #region 處理彈出窗體型的 眼鏡 展示 部分
    //@begin
    //    Functionglasses

    //    Commodity_byJson_Functionalglasses
    /// <summary>
    /// 根据Filter的条件 获得符合条件的 商品 (此方法 更新UI )
    /// Functionalglasses(功能眼鏡)類型 的，做一些特殊的業務邏輯處理
    /// *用於 此類中 公用
    /// </summary>
    /// <param name="resultStr"></param>
    public void CommodityFilter_Functionalglasses(JsonData resultStr)
    {
        // All three conditions must hold. A null or non-array result, or a current classification
        // other than GlassesType2, makes the whole call do nothing: nothing is cleared, appended
        // or counted.
        if (resultStr != null && resultStr.IsArray && MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2)
        {
            // This controller holds the parallel lists (rectTransformCommodityItem,
            // iCommodityItem, gameObjectCommodityItem, gameObjectCommodityItemComponent) that the
            // loop below appends to. It is reached through MainManager.Instance.mainUIManager
            // rather than through this instance.
            LoopCommodityController onLoopCommodityController = MainManager.Instance.mainUIManager.CommodityPanel_3.GetComponent<LoopCommodityController>();

            // The filter entry is added on first use, or replaced if it was stored as null, so
            // every later read of start_index in this method finds a real object under the
            // Functionalglasses key.
            if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Functionalglasses))
            {
                MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Functionalglasses, new CommodityFilter_Functionalglasses());
            }
            else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] == null)
            {
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] = new CommodityFilter_Functionalglasses();
            }

            //&@删除 处于活动状态 GameObject 下 子物体的 脚本组件
            if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].start_index == 0)
            {
                //&@删除 处于活动状态 GameObject 下 子物体的 脚本组件
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.GlassesType2);
                //&@删除 处于活动状态 GameObject 下 子物体
                onLoopCommodityController.CommodityType = ClassificationTypeManager.GlassesType2;
                // This clearing block runs only when start_index is 0, which marks the first page
                // of a result set. The item scripts are removed through EventController and the
                // controller is told its type before OnLoopClear. Later pages skip the whole block
                // and append after the items already held.
                onLoopCommodityController.OnLoopClear();
                //&Bug 记得开启，否则界面上的滚动条 不会初始化回 初始位置
                if (CommodityContent_3_parent != null)
                {
                    // The ScrollRect is taken from two levels above the content parent, so this
                    // lookup depends on that exact hierarchy depth.
                    ScrollRect scrollRect = CommodityContent_3_parent.transform.parent.parent.GetComponent<ScrollRect>();
                    // Clearing all listeners before adding one keeps repeated first-page loads
                    // from stacking callbacks; otherwise each reload would add another call to
                    // OnLoopScrollCallback for every scroll change.
                    scrollRect.onValueChanged.RemoveAllListeners();
                    // Every normalized scroll position the ScrollRect reports is passed straight
                    // to the controller's OnLoopScrollCallback.
                    scrollRect.onValueChanged.AddListener((Vector2 data) => 
                    {
                        onLoopCommodityController.OnLoopScrollCallback(data);
                    });

                    // The controller gets one row's height as cell height plus top padding; for
                    // example, a cell 300 high with a top padding of 20 stores 320.
                    GridLayoutGroup gridLayoutGroup = scrollRect.content.gameObject.GetComponent<GridLayoutGroup>();
                    onLoopCommodityController.gridLayoutGroup_cellsizeY_paddingTop = gridLayoutGroup.cellSize.y + gridLayoutGroup.padding.top;

                    // Setting the content's local position to zero brings the list back to its
                    // top, so a new result set does not open at the old scroll offset.
                    CommodityContent_3_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
                }
            }

            // Each element is one product. An empty array adds no items, but the scroll callback
            // and onCommodityFilterCount after the loop still run.
            for (int i = 0; i < resultStr.Count; i++)
            {
                //使 眼鏡特征值【start_index】 +1
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].start_index = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].start_index + 1;
                //实例化 眼鏡类(CommodityEntity) 商品Entity
                CommodityEntity_Functionalglasses commodityEntity = new CommodityEntity_Functionalglasses();
                //初始化 模型信息 ModelInfoManager
                commodityEntity.modelInfoManager = new ModelInfoManager();
                //用于 item 重用 时 确定是 哪条数据
                commodityEntity.entity_index = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].start_index;

                // Only the exact text "1" sets is_virtual or is_hot; a null value, "0" or any
                // other text leaves the entity's initial value.
                if (resultStr[i]["is_virtual"] != null && resultStr[i]["is_virtual"].ToString() == "1")
                {
                    commodityEntity.is_virtual = true;
                }
                if (resultStr[i]["is_hot"] != null && resultStr[i]["is_hot"].ToString() == "1")
                {
                    commodityEntity.is_hot = true;
                }

                // product_id is kept as text whatever its JSON type, since the value is turned
                // into a string before it is stored.
                if (resultStr[i]["product_id"] != null) { commodityEntity.product_id = "" + resultStr[i]["product_id"].ToString(); }
                //@add 2017/1/24
                //aisle
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    // Aisle data is read only on the TARSIER_A and TARSIER_B systems. The
                    // IDictionary cast checks the key exists before indexing it; a product with no
                    // "aisle" key, or with a null, non-array or empty one, is marked LEGACY, and
                    // so is every product on other systems.
                    if (((IDictionary)resultStr[i]).Contains("aisle"))
                    {
                        JsonData jsonData_aisle = resultStr[i]["aisle"];
                        if (jsonData_aisle != null && jsonData_aisle.IsArray && jsonData_aisle.Count >= 1)
                        {
                            // Only the first aisle entry is read. A non-empty aisle array makes
                            // the entity TARSIER_TRUE with a new TarsierAisleManager, and a zero
                            // count below can still downgrade it.
                            commodityEntity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.TARSIER_TRUE;

                            commodityEntity.tarsierAisle = new TarsierAisleManager();
                            if (jsonData_aisle[0]["aisle_id"] != null) { commodityEntity.tarsierAisle.aisle_id = jsonData_aisle[0]["aisle_id"].ToString(); }
                            if (jsonData_aisle[0]["row"] != null) { commodityEntity.tarsierAisle.row = jsonData_aisle[0]["row"].ToString(); }
                            if (jsonData_aisle[0]["column"] != null) { commodityEntity.tarsierAisle.column = jsonData_aisle[0]["column"].ToString(); }
                            if (jsonData_aisle[0]["name"] != null) { commodityEntity.tarsierAisle.name = jsonData_aisle[0]["name"].ToString(); }
                            if (jsonData_aisle[0]["current_count"] != null)
                            {
                                int current_count = 0;
                                // Int32.TryParse writes 0 to current_count when the text is not an
                                // integer, so unparsable counts are treated the same as an empty
                                // aisle.
                                Int32.TryParse(jsonData_aisle[0]["current_count"].ToString(), out current_count);
                                commodityEntity.tarsierAisle.current_count = current_count;
                                //如果 库存 为0
                                if (current_count == 0)
                                {
                                    // With zero stock, TARSIER_A keeps the aisle but marks it
                                    // TARSIER_FALSE, while TARSIER_B falls back to LEGACY. For
                                    // example, a count of "0" on TARSIER_B gives LEGACY, so the
                                    // aisle-stock override further down does not apply to that
                                    // product.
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
                            commodityEntity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                        }
                    }
                    else
                    {
                        commodityEntity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                    }
                }
                else
                {
                    commodityEntity.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                }

                // Titles, sale price and thumbnail are copied as text when present. A promotion
                // price whose text is "-1" is skipped, so the entity keeps its initial
                // promotion_sale_price.
                if (resultStr[i]["first_title"] != null) { commodityEntity.first_title = "" + resultStr[i]["first_title"].ToString(); }
                if (resultStr[i]["second_title"] != null) { commodityEntity.second_title = "" + resultStr[i]["second_title"].ToString(); }
                if (resultStr[i]["sale_price"] != null) { commodityEntity.sale_price = "" + resultStr[i]["sale_price"].ToString(); }
                if (resultStr[i]["promotion_sale_price"] != null && resultStr[i]["promotion_sale_price"].ToString() != "-1") { commodityEntity.promotion_sale_price = "" + resultStr[i]["promotion_sale_price"].ToString(); }
                if (resultStr[i]["thumb_img"] != null) { commodityEntity.thumb_img = "" + resultStr[i]["thumb_img"].ToString(); }

                // sell_count and try_on are read only when the key exists and is not null;
                // TryParse stores 0 for text that is not an integer.
                if (((IDictionary)resultStr[i]).Contains("sell_count") && resultStr[i]["sell_count"] != null) { int sell_count = 0; Int32.TryParse(resultStr[i]["sell_count"].ToString(), out sell_count); commodityEntity.sell_count = sell_count; }
                if (((IDictionary)resultStr[i]).Contains("try_on") && resultStr[i]["try_on"] != null) { int try_on = 0; Int32.TryParse(resultStr[i]["try_on"].ToString(), out try_on); commodityEntity.try_on = try_on; }

                // Stock is parsed the same way. Because TryParse overwrites the out variable,
                // unparsable text stores 0, not the -1 it starts with.
                if (((IDictionary)resultStr[i]).Contains("stock") && resultStr[i]["stock"] != null) { int stock = -1; Int32.TryParse(resultStr[i]["stock"].ToString(), out stock); commodityEntity.stock = stock; }
                //@add 2017/1/24
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    // On Tarsier systems an in-stock aisle count replaces the product-level stock.
                    // This must come after the stock parse above, or the JSON stock would
                    // overwrite the aisle value.
                    if (commodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE && commodityEntity.tarsierAisle != null) { commodityEntity.stock = commodityEntity.tarsierAisle.current_count; }
                }

                if (resultStr[i]["has_rd"] != null && resultStr[i]["has_rd"].ToString() == "1")
                {
                    // has_rd of "1" turns on the three range pairs (rd, as, axial). Each pair is
                    // stored only when both bounds were read, and it is swapped into order if
                    // given reversed. For example, rd_lower_limit "2.5" with rd_upper_limit "-6"
                    // stores lower -6 and upper 2.5.
                    commodityEntity.has_limit_data = true;

                    //1
                    float temp_rd_lower_limit = 10000f, temp_rd_upper_limit = 10000f;
                    if (resultStr[i]["rd_lower_limit"] != null) { float.TryParse(resultStr[i]["rd_lower_limit"].ToString(), out temp_rd_lower_limit); }
                    if (resultStr[i]["rd_upper_limit"] != null) { float.TryParse(resultStr[i]["rd_upper_limit"].ToString(), out temp_rd_upper_limit); }
                    // 10000 marks a bound whose value was null. A bound that is present but not a
                    // number becomes 0 through TryParse, passes this check and is stored.
                    if (temp_rd_lower_limit != 10000f && temp_rd_upper_limit != 10000f)
                    {
                        // Equal bounds take the else branch, which stores the same value in both
                        // fields, so the result matches either order.
                        if (temp_rd_lower_limit < temp_rd_upper_limit)
                        {
                            commodityEntity.rd_lower_limit = temp_rd_lower_limit;
                            commodityEntity.rd_upper_limit = temp_rd_upper_limit;
                        }
                        else
                        {
                            commodityEntity.rd_lower_limit = temp_rd_upper_limit;
                            commodityEntity.rd_upper_limit = temp_rd_lower_limit;
                        }
                    }
                    //2
                    float temp_as_lower_limit = 10000f, temp_as_upper_limit = 10000f;
                    // The as bounds are trimmed before parsing, so surrounding spaces in the JSON
                    // text do not make the parse fail.
                    if (resultStr[i]["as_lower_limit"] != null) { float.TryParse(resultStr[i]["as_lower_limit"].ToString().Trim(), out temp_as_lower_limit); }
                    if (resultStr[i]["as_upper_limit"] != null) { float.TryParse(resultStr[i]["as_upper_limit"].ToString().Trim(), out temp_as_upper_limit); }
                    if (temp_as_lower_limit != 10000f && temp_as_upper_limit != 10000f)
                    {
                        if (temp_as_lower_limit < temp_as_upper_limit)
                        {
                            commodityEntity.as_lower_limit = temp_as_lower_limit;
                            commodityEntity.as_upper_limit = temp_as_upper_limit;
                        }
                        else
                        {
                            commodityEntity.as_lower_limit = temp_as_upper_limit;
                            commodityEntity.as_upper_limit = temp_as_lower_limit;
                        }
                    }
                    //3
                    float axial_lower_limit = 10000f, axial_upper_limit = 10000f;
                    // The axial pair follows the same rules as rd and as: both bounds are
                    // required, and reversed input is swapped.
                    if (resultStr[i]["axial_lower_limit"] != null) { float.TryParse(resultStr[i]["axial_lower_limit"].ToString().Trim(), out axial_lower_limit); }
                    if (resultStr[i]["axial_upper_limit"] != null) { float.TryParse(resultStr[i]["axial_upper_limit"].ToString().Trim(), out axial_upper_limit); }
                    if (axial_lower_limit != 10000f && axial_upper_limit != 10000f)
                    {
                        if (axial_lower_limit < axial_upper_limit)
                        {
                            commodityEntity.axial_lower_limit = axial_lower_limit;
                            commodityEntity.axial_upper_limit = axial_upper_limit;
                        }
                        else
                        {
                            commodityEntity.axial_lower_limit = axial_upper_limit;
                            commodityEntity.axial_upper_limit = axial_lower_limit;
                        }
                    }
                }
                else
                {
                    // Without has_rd of "1", the flag is cleared and all six limit fields keep
                    // their initial values.
                    commodityEntity.has_limit_data = false;
                }

                //眼
                if (resultStr[i]["eye_size"] != null)
                {
                    // Eye, bridge and temple sizes are parsed only when present. Text that is not
                    // a number stores 0, because TryParse replaces the -1 start value.
                    float eye_size = -1f; float.TryParse(resultStr[i]["eye_size"].ToString(), out eye_size);
                    commodityEntity.eye_size = eye_size;
                }

                //鼻
                if (resultStr[i]["bridge_size"] != null)
                {
                    float bridge_size = -1f; float.TryParse(resultStr[i]["bridge_size"].ToString(), out bridge_size);
                    commodityEntity.bridge_size = bridge_size;
                }

                //脚
                if (resultStr[i]["temple_size"] != null)
                {
                    float temple_size = -1f; float.TryParse(resultStr[i]["temple_size"].ToString(), out temple_size);
                    commodityEntity.temple_size = temple_size;
                }

                // model_info supplies the model code, version and 3D URL. A version that is not an
                // integer is stored as 0, not the 1 it starts with.
                if (resultStr[i]["model_info"] != null)
                {
                    if (resultStr[i]["model_info"]["code"] != null) { commodityEntity.modelInfoManager.code = "" + resultStr[i]["model_info"]["code"].ToString(); }
                    if (resultStr[i]["model_info"]["version"] != null)
                    {
                        int version = 1;
                        Int32.TryParse(resultStr[i]["model_info"]["version"].ToString(), out version);
                        commodityEntity.modelInfoManager.version = version;
                    }
                    if (resultStr[i]["model_info"]["three_model_url"] != null) { commodityEntity.modelInfoManager.model_30d_url = "" + resultStr[i]["model_info"]["three_model_url"].ToString(); }

                    JsonData jsonData_2d_url = resultStr[i]["model_info"]["two_model_url"];
                    // A new 2D URL list is made only when two_model_url is an array. Each entry is
                    // stored as text in JSON order; a missing or non-array value leaves
                    // model_20d_url unset.
                    if (jsonData_2d_url != null && jsonData_2d_url.IsArray)
                    {
                        commodityEntity.modelInfoManager.model_20d_url = new List<string>();
                        for (int j = 0; j < jsonData_2d_url.Count; j++)
                        {
                            commodityEntity.modelInfoManager.model_20d_url.Add("" + jsonData_2d_url[j].ToString());

                            // With IsTryForQuarivik on, the 2D download request is raised once per
                            // product, right after its first URL is added. A product with an empty
                            // URL array raises none.
                            if (j == 0 && MainManager.Instance.IsTryForQuarivik == true)
                            {
                                EventController.Instance.reqDownload2DImageOfTryForQuarivik();
                            }
                        }
                    }
                }

                // product_details supplies three independent lists: colors, description texts and
                // description images. Each list is built only when its value is an array.
                if (resultStr[i]["product_details"] != null)
                {
                    JsonData jsonToResult_color = resultStr[i]["product_details"]["color"];
                    if (jsonToResult_color != null && jsonToResult_color.IsArray)
                    {
                        //实例化 色彩数组 放产品数据信息
                        commodityEntity.commodityEntityDetail.colorArray = new List<CommodityEntityDetailColorManager>();

                        // One color record is built per entry, in JSON order, from its id, name,
                        // SKU and swatch image.
                        for (int j = 0; j < jsonToResult_color.Count; j++)
                        {
                            CommodityEntityDetailColorManager commodityTF_colorArray = new CommodityEntityDetailColorManager();
                            if (jsonToResult_color[j]["id"] != null) { commodityTF_colorArray.id = jsonToResult_color[j]["id"].ToString(); }
                            if (jsonToResult_color[j]["color_name"] != null) { commodityTF_colorArray.color_name = jsonToResult_color[j]["color_name"].ToString(); }
                            if (jsonToResult_color[j]["sku_code"] != null) { commodityTF_colorArray.sku_code = jsonToResult_color[j]["sku_code"].ToString(); }
                            if (jsonToResult_color[j]["color_img"] != null) { commodityTF_colorArray.color_img = jsonToResult_color[j]["color_img"].ToString(); }

                            //Color Sundry
                            if (jsonToResult_color[j]["color_preview_imgs"] != null)
                            {
                                JsonData jsonToResult_color_preview_imgs = jsonToResult_color[j]["color_preview_imgs"];
                                // Preview images are collected per color. A non-array value leaves
                                // color_preview_imgArray unset for that color.
                                if (jsonToResult_color_preview_imgs != null && jsonToResult_color_preview_imgs.IsArray)
                                {
                                    commodityTF_colorArray.color_preview_imgArray = new List<string>();
                                    for (int k = 0; k < jsonToResult_color_preview_imgs.Count; k++)
                                    {
                                        commodityTF_colorArray.color_preview_imgArray.Add(""+jsonToResult_color_preview_imgs[k]);
                                    }
                                }
                            }

                            //@add 2017/1/24
                            //现在 不能显示【stock】
                            if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                            {
                                // On Tarsier systems, an in-stock aisle count replaces every
                                // color's stock. Otherwise, and on all other systems, each color
                                // takes its own stock value when present; unparsable text again
                                // stores 0.
                                if (commodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE && commodityEntity.tarsierAisle != null) { commodityTF_colorArray.stock = commodityEntity.tarsierAisle.current_count; }
                                else
                                {
                                    if (jsonToResult_color[j]["stock"] != null) { int int_stock = -1; Int32.TryParse(jsonToResult_color[j]["stock"].ToString(), out int_stock); commodityTF_colorArray.stock = int_stock; }
                                }
                            }
                            else
                            {
                                if (jsonToResult_color[j]["stock"] != null) { int int_stock = -1; Int32.TryParse(jsonToResult_color[j]["stock"].ToString(), out int_stock); commodityTF_colorArray.stock = int_stock; }
                            }

                            //将实例化 的 CommodityTF_colorArray 加入 commodityEntity colorArray 数组
                            commodityEntity.commodityEntityDetail.colorArray.Add(commodityTF_colorArray);
                        }
                    }

                    JsonData jsonToResult_product_txt = resultStr[i]["product_details"]["product_txt"];
                    // product_txt lines fill commodityEntityTXTArray, and product_imgs entries
                    // fill commodityEntityDescribeArray below, each stored as text.
                    if (jsonToResult_product_txt != null && jsonToResult_product_txt.IsArray)
                    {
                        commodityEntity.commodityEntityDetail.commodityEntityTXTArray = new List<string>();

                        for (int j = 0; j < jsonToResult_product_txt.Count; j++)
                        {
                            commodityEntity.commodityEntityDetail.commodityEntityTXTArray.Add(jsonToResult_product_txt[j].ToString());
                        }
                    }

                    JsonData jsonToResult_product_imgs = resultStr[i]["product_details"]["product_imgs"];
                    if (jsonToResult_product_imgs != null && jsonToResult_product_imgs.IsArray)
                    {
                        commodityEntity.commodityEntityDetail.commodityEntityDescribeArray = new List<string>();

                        for (int j = 0; j < jsonToResult_product_imgs.Count; j++)
                        {
                            commodityEntity.commodityEntityDetail.commodityEntityDescribeArray.Add(jsonToResult_product_imgs[j].ToString());
                        }
                    }
                }

                // Gift entries that are empty after trimming are dropped, but kept entries are
                // stored untrimmed. If none remain, entityGiftArray is left unset rather than
                // empty. For example, ["a.png", " ", ""] gives a one-element array.
                if (((IDictionary)resultStr[i]).Contains("gift"))
                {
                    JsonData miniImgs = resultStr[i]["gift"];
                    if (miniImgs != null && miniImgs.IsArray)
                    {
                        List<string> miniImgsArray = new List<string>();

                        for (int j = 0; j < miniImgs.Count; j++)
                        {
                            ///去除  空、含有空格 的 字符串
                            if (miniImgs[j].ToString().Trim() != string.Empty)
                            {
                                miniImgsArray.Add(miniImgs[j].ToString());
                            }
                        }

                        if (miniImgsArray.Count > 0)
                        {
                            commodityEntity.entityGiftArray = miniImgsArray.ToArray();
                        }
                    }
                }

                //Collocation
                if (((IDictionary)resultStr[i]).Contains("product_pivot_prodcut"))
                {
                    JsonData product_pivot_prodcut = resultStr[i]["product_pivot_prodcut"];
                    // product_pivot_prodcut lists paired products. With at least one entry, a
                    // fresh collocationMonomer list is built, and each entry becomes a monomer
                    // that starts unselected.
                    if (product_pivot_prodcut != null && product_pivot_prodcut.IsArray == true && product_pivot_prodcut.Count >= 1)
                    {
                        commodityEntity.collocationMonomer = new List<CommodityEntity_CollocationMonomer>();

                        for (int j = 0; j < product_pivot_prodcut.Count; j++)
                        {
                            CommodityEntity_CollocationMonomer temp_CommodityEntity_CollocationMonomer = new CommodityEntity_CollocationMonomer();

                            temp_CommodityEntity_CollocationMonomer.isSelect = false;

                            if (product_pivot_prodcut[j]["relate_product_type"] != null)
                            {
                                // The relate_product_type text maps to an entity type. Unknown
                                // text, or a null type, leaves collocationMonomerType at its
                                // initial value, and that value decides which limit branch runs
                                // further down.
                                switch (product_pivot_prodcut[j]["relate_product_type"].ToString())
                                {
                                    case "SunGlass":
                                        temp_CommodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Sunglasses;
                                        break;
                                    case "MyopicGlass":
                                        temp_CommodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Myopiaglasses;
                                        break;
                                    case "FunctionGlass":
                                        temp_CommodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Functionalglasses;
                                        break;
                                    case "TransparentContactLens":
                                        temp_CommodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Transparentglasses;
                                        break;
                                    case "BeautyContactLens":
                                        temp_CommodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Beautyglasses;
                                        break;
                                    case "Lens":
                                        temp_CommodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Lens;
                                        break;
                                    case "NursingSupply":
                                        temp_CommodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Nursing;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            if (product_pivot_prodcut[j]["relate_product_id"] != null)
                            {
                                temp_CommodityEntity_CollocationMonomer.product_id = product_pivot_prodcut[j]["relate_product_id"].ToString();
                            }

                            if (product_pivot_prodcut[j]["color"] != null)
                            {
                                JsonData Collocation_jsonToResult_color = product_pivot_prodcut[j]["color"];

                                // A paired product's colors are read only from a non-empty array.
                                // Each color record takes id, name, SKU, price, swatch and three
                                // counts.
                                if (Collocation_jsonToResult_color != null && Collocation_jsonToResult_color.IsArray == true && Collocation_jsonToResult_color.Count >= 1)
                                {
                                    //| | | 实例化 CollocationMonomer 内的成员对象 CollocationMonomer.colorArray 色彩数组
                                    temp_CommodityEntity_CollocationMonomer.colorArray = new List<CollocationMonomerColorManager>();

                                    for (int k = 0; k < Collocation_jsonToResult_color.Count; k++)
                                    {
                                        //&依次取出 每一个 CollocationMonomerColorManager 作处理
                                        CollocationMonomerColorManager temp_CollocationMonomerColorManager = new CollocationMonomerColorManager();

                                        if (Collocation_jsonToResult_color[k]["id"] != null)
                                        {
                                            temp_CollocationMonomerColorManager.id = Collocation_jsonToResult_color[k]["id"].ToString();
                                        }
                                        if (Collocation_jsonToResult_color[k]["color_name"] != null)
                                        {
                                            temp_CollocationMonomerColorManager.color_name = Collocation_jsonToResult_color[k]["color_name"].ToString();
                                        }
                                        if (Collocation_jsonToResult_color[k]["sku_code"] != null)
                                        {
                                            temp_CollocationMonomerColorManager.sku_code = Collocation_jsonToResult_color[k]["sku_code"].ToString();
                                        }
                                        if (Collocation_jsonToResult_color[k]["price"] != null)
                                        {
                                            temp_CollocationMonomerColorManager.price = Collocation_jsonToResult_color[k]["price"].ToString();
                                        }
                                        if (Collocation_jsonToResult_color[k]["color_img"] != null)
                                        {
                                            temp_CollocationMonomerColorManager.color_img = Collocation_jsonToResult_color[k]["color_img"].ToString();
                                        }
                                        if (Collocation_jsonToResult_color[k]["count"] != null)
                                        {
                                            // count, left_count and right_count are parsed
                                            // separately; unparsable text stores 0 in each.
                                            int count = 0;
                                            Int32.TryParse(Collocation_jsonToResult_color[k]["count"].ToString(), out count);
                                            temp_CollocationMonomerColorManager.count = count;
                                        }
                                        if (Collocation_jsonToResult_color[k]["left_count"] != null)
                                        {
                                            int left_count = 0;
                                            Int32.TryParse(Collocation_jsonToResult_color[k]["left_count"].ToString(), out left_count);
                                            temp_CollocationMonomerColorManager.left_count = left_count;
                                        }
                                        if (Collocation_jsonToResult_color[k]["right_count"] != null)
                                        {
                                            int right_count = 0;
                                            Int32.TryParse(Collocation_jsonToResult_color[k]["right_count"].ToString(), out right_count);
                                            temp_CollocationMonomerColorManager.right_count = right_count;
                                        }

                                        // Color-level stock is skipped for transparent contact
                                        // lenses and nursing supplies, so those colors keep their
                                        // initial stock value.
                                        if (temp_CommodityEntity_CollocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Transparentglasses && temp_CommodityEntity_CollocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Nursing)
                                        {
                                            if (Collocation_jsonToResult_color[k]["stock"] != null) { int int_stock = -1; Int32.TryParse(Collocation_jsonToResult_color[k]["stock"].ToString(), out int_stock); temp_CollocationMonomerColorManager.stock = int_stock; }
                                        }

                                        temp_CommodityEntity_CollocationMonomer.colorArray.Add(temp_CollocationMonomerColorManager);
                                    }
                                }
                            }

                            // Sales, try-on and stock of the paired product are parsed like the
                            // main product's; unparsable text gives 0.
                            if (product_pivot_prodcut[j]["sell_count"] != null) { int sell_count = 0; Int32.TryParse(product_pivot_prodcut[j]["sell_count"].ToString(), out sell_count); temp_CommodityEntity_CollocationMonomer.sell_count = sell_count; }
                            if (product_pivot_prodcut[j]["try_on"] != null) { int try_on = 0; Int32.TryParse(product_pivot_prodcut[j]["try_on"].ToString(), out try_on); temp_CommodityEntity_CollocationMonomer.try_on = try_on; }

                            if (product_pivot_prodcut[j]["stock"] != null) { int stock = -1; Int32.TryParse(product_pivot_prodcut[j]["stock"].ToString(), out stock); temp_CommodityEntity_CollocationMonomer.stock = stock; }

                            // Paired-product prices come from the origin_ keys and are copied
                            // as-is. Unlike the main product, a promotion price of "-1" is not
                            // filtered out.
                            if (product_pivot_prodcut[j]["origin_sale_price"] != null) { temp_CommodityEntity_CollocationMonomer.sale_price = product_pivot_prodcut[j]["origin_sale_price"].ToString(); }
                            if (product_pivot_prodcut[j]["origin_promotion_sale_price"] != null) { temp_CommodityEntity_CollocationMonomer.promotion_sale_price = product_pivot_prodcut[j]["origin_promotion_sale_price"].ToString(); }

                            if (product_pivot_prodcut[j]["first_title"] != null) { temp_CommodityEntity_CollocationMonomer.first_title = product_pivot_prodcut[j]["first_title"].ToString(); }
                            if (product_pivot_prodcut[j]["second_title"] != null) { temp_CommodityEntity_CollocationMonomer.second_title = product_pivot_prodcut[j]["second_title"].ToString(); }
                            if (product_pivot_prodcut[j]["thumb_img"] != null) { temp_CommodityEntity_CollocationMonomer.thumb_img = product_pivot_prodcut[j]["thumb_img"].ToString(); }

                            //CollocationTF_type=>None & Myopiaglasses & Functionalglasses & Lens
                            if (temp_CommodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || temp_CommodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || temp_CommodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses || temp_CommodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                // Lens always gets range data. None, Myopiaglasses and
                                // Functionalglasses types get it only when has_rd is "1". Bounds
                                // are parsed and ordered as for the main product, but without
                                // trimming.
                                if (temp_CommodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens || (temp_CommodityEntity_CollocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Lens && product_pivot_prodcut[j]["has_rd"] != null && product_pivot_prodcut[j]["has_rd"].ToString() == "1"))
                                {
                                    temp_CommodityEntity_CollocationMonomer.has_data = true;

                                    //1
                                    float temp_rd_lower_limit = 10000f, temp_rd_upper_limit = 10000f;
                                    if (product_pivot_prodcut[j]["rd_lower_limit"] != null) { float.TryParse(product_pivot_prodcut[j]["rd_lower_limit"].ToString(), out temp_rd_lower_limit); }
                                    if (product_pivot_prodcut[j]["rd_upper_limit"] != null) { float.TryParse(product_pivot_prodcut[j]["rd_upper_limit"].ToString(), out temp_rd_upper_limit); }
                                    if (temp_rd_lower_limit != 10000f && temp_rd_upper_limit != 10000f)
                                    {
                                        if (temp_rd_lower_limit < temp_rd_upper_limit)
                                        {
                                            temp_CommodityEntity_CollocationMonomer.rd_lower_limit = temp_rd_lower_limit;
                                            temp_CommodityEntity_CollocationMonomer.rd_upper_limit = temp_rd_upper_limit;
                                        }
                                        else
                                        {
                                            temp_CommodityEntity_CollocationMonomer.rd_lower_limit = temp_rd_upper_limit;
                                            temp_CommodityEntity_CollocationMonomer.rd_upper_limit = temp_rd_lower_limit;
                                        }
                                    }
                                    //2
                                    float temp_as_lower_limit = 10000f, temp_as_upper_limit = 10000f;
                                    if (product_pivot_prodcut[j]["as_lower_limit"] != null) { float.TryParse(product_pivot_prodcut[j]["as_lower_limit"].ToString(), out temp_as_lower_limit); }
                                    if (product_pivot_prodcut[j]["as_upper_limit"] != null) { float.TryParse(product_pivot_prodcut[j]["as_upper_limit"].ToString(), out temp_as_upper_limit); }
                                    if (temp_as_lower_limit != 10000f && temp_as_upper_limit != 10000f)
                                    {
                                        if (temp_as_lower_limit < temp_as_upper_limit)
                                        {
                                            temp_CommodityEntity_CollocationMonomer.as_lower_limit = temp_as_lower_limit;
                                            temp_CommodityEntity_CollocationMonomer.as_upper_limit = temp_as_upper_limit;
                                        }
                                        else
                                        {
                                            temp_CommodityEntity_CollocationMonomer.as_lower_limit = temp_as_upper_limit;
                                            temp_CommodityEntity_CollocationMonomer.as_upper_limit = temp_as_lower_limit;
                                        }
                                    }
                                    //3
                                    float axial_lower_limit = 10000f, axial_upper_limit = 10000f;
                                    if (product_pivot_prodcut[j]["axial_lower_limit"] != null) { float.TryParse(product_pivot_prodcut[j]["axial_lower_limit"].ToString(), out axial_lower_limit); }
                                    if (product_pivot_prodcut[j]["axial_upper_limit"] != null) { float.TryParse(product_pivot_prodcut[j]["axial_upper_limit"].ToString(), out axial_upper_limit); }
                                    if (axial_lower_limit != 10000f && axial_upper_limit != 10000f)
                                    {
                                        if (axial_lower_limit < axial_upper_limit)
                                        {
                                            temp_CommodityEntity_CollocationMonomer.axial_lower_limit = axial_lower_limit;
                                            temp_CommodityEntity_CollocationMonomer.axial_upper_limit = axial_upper_limit;
                                        }
                                        else
                                        {
                                            temp_CommodityEntity_CollocationMonomer.axial_lower_limit = axial_upper_limit;
                                            temp_CommodityEntity_CollocationMonomer.axial_upper_limit = axial_lower_limit;
                                        }
                                    }
                                }
                                else
                                {
                                    temp_CommodityEntity_CollocationMonomer.has_data = false;
                                }
                            }
                            //CollocationTF_type=>Transparentglasses & Beautyglasses
                            else if (temp_CommodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || temp_CommodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                            {
                                // Transparent and beauty contact lenses always have data. Their
                                // single lower_limit/upper_limit pair is ordered the same way and
                                // stored in the rd fields.
                                temp_CommodityEntity_CollocationMonomer.has_data = true;

                                float lower_limit = 10000f, upper_limit = 10000f;
                                if (product_pivot_prodcut[j]["lower_limit"] != null) { float.TryParse(product_pivot_prodcut[j]["lower_limit"].ToString(), out lower_limit); }
                                if (product_pivot_prodcut[j]["upper_limit"] != null) { float.TryParse(product_pivot_prodcut[j]["upper_limit"].ToString(), out upper_limit); }
                                if (lower_limit != 10000f && upper_limit != 10000f)
                                {
                                    if (lower_limit < upper_limit)
                                    {
                                        temp_CommodityEntity_CollocationMonomer.rd_lower_limit = lower_limit;
                                        temp_CommodityEntity_CollocationMonomer.rd_upper_limit = upper_limit;
                                    }
                                    else
                                    {
                                        temp_CommodityEntity_CollocationMonomer.rd_lower_limit = upper_limit;
                                        temp_CommodityEntity_CollocationMonomer.rd_upper_limit = lower_limit;
                                    }
                                }
                            }
                            else
                            {
                                // Any other mapped type, such as Sunglasses or Nursing, has no
                                // range data.
                                temp_CommodityEntity_CollocationMonomer.has_data = false;
                            }

                            if (product_pivot_prodcut[j]["customization"] != null)
                            {
                                // customization is copied as text when present, after the range
                                // fields are settled.
                                temp_CommodityEntity_CollocationMonomer.customization = product_pivot_prodcut[j]["customization"].ToString();
                            }

                            //&此Monomer加入commodityEntity对象的 collocationMonomer成员 对象数组
                            commodityEntity.collocationMonomer.Add(temp_CommodityEntity_CollocationMonomer);
                        }
                    }
                }

                /* 
			     * &
			     * 实例化预设 CommodityItem 的Item
			    */
                GameObject tempCommodity_Functionalglasses = null;
                //&==========@动态加载 的
                if (onLoopCommodityController.gameObjectCommodityItem.Count < onLoopCommodityController.LoopCount)
                {
                    // Until the controller holds LoopCount bound items, each product gets a full
                    // CommodityItem; after that only a CommodityItem_parent placeholder is made.
                    // For example, a LoopCount of 8 with 20 products on the first page makes 8
                    // CommodityItem copies and 12 placeholders.
                    tempCommodity_Functionalglasses = Instantiate(CommodityItem);
                }
                else
                {
                    tempCommodity_Functionalglasses = Instantiate(CommodityItem_parent);
                }
                // Without CommodityContent_3_parent the item stays unparented. Because SetParent
                // keeps world scale by default, the local scale is reset to 1 right after.
                if (CommodityContent_3_parent != null) { tempCommodity_Functionalglasses.transform.SetParent(CommodityContent_3_parent.transform); }
                tempCommodity_Functionalglasses.transform.localScale = new Vector3(1, 1, 1);
                // start_index was already raised for this product, so subtracting one gives its
                // zero-based position. For example, the third product of a first page is named
                // "2", while its entity_index is 3.
                tempCommodity_Functionalglasses.name = ""+(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].start_index - 1);

                DestroyCommodityItemComponent destroyCommodityItemComponent = tempCommodity_Functionalglasses.GetComponent<DestroyCommodityItemComponent>();
                // The removal component, when present, is tagged GlassesType2, the same type
                // passed to reqDelCommodityItemComponent on a first page.
                if(destroyCommodityItemComponent != null) { destroyCommodityItemComponent.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType2; }

                // The RectTransform and entity lists grow together for every product, including
                // placeholders, so the same index in both lists refers to the same product.
                onLoopCommodityController.rectTransformCommodityItem.Add(tempCommodity_Functionalglasses.GetComponent<RectTransform>());
                onLoopCommodityController.iCommodityItem.Add(commodityEntity);

                // This repeats the earlier count check. gameObjectCommodityItem has not changed
                // since then, so both checks agree on whether this item gets bound.
                if (onLoopCommodityController.gameObjectCommodityItem.Count < onLoopCommodityController.LoopCount)
                {
                    CommodityItemComponent commodityItemComponent = tempCommodity_Functionalglasses.GetComponentInChildren<CommodityItemComponent>();
                    if (commodityItemComponent != null)
                    {
                        // Only items with a CommodityItemComponent in their children are
                        // registered. If none is found, the item stays unbound and uncounted, so
                        // the next product is again made from CommodityItem.
                        onLoopCommodityController.gameObjectCommodityItem.Add(commodityItemComponent.gameObject);
                        onLoopCommodityController.gameObjectCommodityItemComponent.Add(commodityItemComponent);

                        //将ClassificationTypeManager 传入 这个动态添加的CommodityItem 的 CommodityItemComponent 对象中 以做 分辨  给 哪里用
                        commodityItemComponent.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType2;//&与【onLoopCommodityController.CommodityType】 保持一致

                        // The entity is assigned to the component before CommodityItemVoid is
                        // called on it.
                        commodityItemComponent.CommodityEntity = commodityEntity;
                        commodityItemComponent.CommodityItemVoid();

                        //给第一个商品 做特殊处理 第1次打开界面 默认处于选择状态
                        if (i == 0)
                        {
                            // Only the first product of a call, and only while
                            // IsInitDefaultLoaded_Functionglasses is false, is auto-clicked. The
                            // Sunglass and Myopicglasses flags are set at the same time, and later
                            // pages find the flag already set.
                            if (!MainManager.Instance.IsInitDefaultLoaded_Functionglasses)
                            {
                                MainManager.Instance.IsInitDefaultLoaded_Sunglass = true;
                                MainManager.Instance.IsInitDefaultLoaded_Myopicglasses = true;
                                MainManager.Instance.IsInitDefaultLoaded_Functionglasses = true;

                                commodityItemComponent.CilckItemEventTrigger();
                            }
                        }

                        // The bound child is reset to its parent's origin so it lines up with its
                        // slot.
                        commodityItemComponent.gameObject.transform.localPosition = Vector3.zero;
                    }
                }
            }

            //&让滚动视图和实际 滚动的 孩子 进行比较
            onLoopCommodityController.OnLoopScrollCallback(Vector2.zero);
            // After the loop, the controller's scroll callback runs once with a zero position.
            // onCommodityFilterCount is then called once for the Functionalglasses filter,
            // whatever number of products this call added.
            onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Functionalglasses);
        }
    }
    //@end
    //    Functionglasses
    #endregion
}
