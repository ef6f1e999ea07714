/*
 * Turns one JSON array of nursing-supply products into CommodityEntity_Nursing objects and feeds
 * them, page by page, into the LoopCommodityController on the first commodity panel. The shared
 * state is the start_index of the nursing entry in MainManager's CommodityFilter dictionary: zero
 * marks a first page, which clears the panel and rewires its scroll view, and each parsed product
 * advances it by one. Each product is read field by field, including the first aisle record on
 * TARSIER_A and TARSIER_B systems and a list of paired products with their colours and numeric
 * ranges. Only the first LoopCount items get the full CommodityItem prefab bound to its entity;
 * the rest use CommodityItem_parent and are tracked by RectTransform and entity alone. After the
 * batch the loop controller's scroll handler runs once and onCommodityFilterCount is called for
 * the nursing filter.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using LitJson;


public partial class MainUIManager : MonoBehaviour {

    //护理商品
    public void CommodityFilter_Nursing(JsonData resultStr)
	{
        // Runs only when the response is a JSON array and the selected classification is still
        // NursingSupplies. A response that arrives while another classification is selected is
        // dropped without touching start_index or the panel.
        if (resultStr != null && resultStr.IsArray && MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.NursingSupplies)
        {
            // Every collection filled below belongs to this controller, so CommodityPanel_1 must
            // carry one or the later member accesses throw.
            LoopCommodityController loopCommodity = MainManager.Instance.mainUIManager.CommodityPanel_1.GetComponent<LoopCommodityController>();

            // Makes sure the dictionary holds a non-null filter for the nursing key, either by
            // adding one or by replacing a null entry, because every later step reads and writes
            // its start_index without further checks.
            if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Nursing))
            {
                MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Nursing, new CommodityFilter_Nursing());
            }
            else
            {
                if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] = new CommodityFilter_Nursing();
                }
            }

            // start_index counts products already loaded for this filter, so zero means this
            // response is the first page, and only then is the panel reset; later pages append.
            // Example: after a first page of 20 products start_index is 20, so the next call skips
            // this block.
            if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index == 0)
            {
                // Sends a delete request for each of the five product categories, nursing
                // included, before the first nursing page is built.
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.GlassesType1);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.TransparentContactLenses);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.BeautyContactLenses);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.Lens);
                EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.NursingSupplies);

                // The controller's category is set to nursing and OnLoopClear is called, both
                // before any item of this page is added to its lists.
                loopCommodity.CommodityType = ClassificationTypeManager.NursingSupplies;
                loopCommodity.OnLoopClear();

                // The scroll wiring, row height and position reset all need the content parent;
                // when it is null the first page still loads but these three steps are skipped.
                if (CommodityContent_1_parent != null)
                {
                    // The ScrollRect is looked up two transforms above the content parent, so the
                    // hierarchy must keep that shape; with no ScrollRect there, commonSR is null
                    // and the next line throws.
                    ScrollRect commonSR = CommodityContent_1_parent.transform.parent.parent.GetComponent<ScrollRect>();
                    // Listeners are removed before adding because each first-page load runs this
                    // block again; without the removal every load would stack another handler and
                    // OnLoopScrollCallback would run several times per scroll change.
                    commonSR.onValueChanged.RemoveAllListeners();
                    commonSR.onValueChanged.AddListener((data) =>
                    {
                        loopCommodity.OnLoopScrollCallback(data);
                    });
                    // Gives the controller one cell's height plus the grid's top padding; for a
                    // cell height of 300 and top padding of 20 the stored value is 320. Scroll
                    // content without a GridLayoutGroup makes childItem null and the next line
                    // throws.
                    GridLayoutGroup childItem = commonSR.content.gameObject.GetComponent<GridLayoutGroup>();
                    loopCommodity.gridLayoutGroup_cellsizeY_paddingTop = childItem.cellSize.y + childItem.padding.top;

                    //child_object local postion  zero
                    CommodityContent_1_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
                }
            }

            // Products are handled in array order, so entity_index values and object names follow
            // the server's order.
            for (int index = 0; index < resultStr.Count; index++)
            {
                // start_index is advanced before use, so entity_index is one-based across all
                // pages while the object name set further down is zero-based. Example: a first
                // page of three products gives entity_index 1, 2, 3 and names 0, 1, 2; a second
                // page of two continues with 4, 5 and names 3, 4.
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index + 1;

                CommodityEntity_Nursing commodityEntity_Nursing = new CommodityEntity_Nursing();
                commodityEntity_Nursing.entity_index = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index;

                // Flags are set only for the exact text 1; any other value leaves the entity's
                // default.
                if (resultStr[index]["is_virtual"] != null && resultStr[index]["is_virtual"].ToString() == "1")
                {
                    commodityEntity_Nursing.is_virtual = true;
                }
                if (resultStr[index]["is_hot"] != null && resultStr[index]["is_hot"].ToString() == "1") 
                {
                    commodityEntity_Nursing.is_hot = true;
                }

                if (resultStr[index]["product_id"] != null)
                {
                    commodityEntity_Nursing.product_id = resultStr[index]["product_id"].ToString() + string.Empty;
                }

                // Aisle data is read only on TARSIER_A and TARSIER_B systems; on any other system
                // the entity is marked LEGACY whatever the JSON holds.
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    // The IDictionary cast lets the code test for the aisle key before indexing; a
                    // product without the key, or with an empty or non-array aisle value, ends as
                    // LEGACY.
                    if (((IDictionary)resultStr[index]).Contains("aisle"))
                    {
                        JsonData jsonData_aisle = resultStr[index]["aisle"];
                        // Only the first aisle record is read, even when the array holds several.
                        // Having one marks the entity TARSIER_TRUE, which is downgraded below when
                        // the count is zero.
                        if (jsonData_aisle != null && jsonData_aisle.IsArray && jsonData_aisle.Count >= 1)
                        {
                            //有货道信息
                            commodityEntity_Nursing.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.TARSIER_TRUE;

                            // A new aisle object is created per entity, and each field is copied
                            // as text only when present, so missing fields keep the object's own
                            // defaults.
                            commodityEntity_Nursing.tarsierAisle = new TarsierAisleManager();

                            //aisle_id
                            JsonData jsonData_aisle_id = jsonData_aisle[0]["aisle_id"];
                            if (jsonData_aisle_id != null)
                            {
                                commodityEntity_Nursing.tarsierAisle.aisle_id = jsonData_aisle_id.ToString();
                            }

                            //row
                            JsonData jsonData_aisle_row = jsonData_aisle[0]["row"];
                            if (jsonData_aisle_row != null)
                            {
                                commodityEntity_Nursing.tarsierAisle.row = jsonData_aisle_row.ToString();
                            }

                            //column
                            JsonData jsonData_aisle_column = jsonData_aisle[0]["column"];
                            if (jsonData_aisle_column != null)
                            {
                                commodityEntity_Nursing.tarsierAisle.column = jsonData_aisle_column.ToString();
                            }

                            //name
                            JsonData jsonData_aisle_name = jsonData_aisle[0]["name"];
                            if (jsonData_aisle_name != null)
                            {
                                commodityEntity_Nursing.tarsierAisle.name = jsonData_aisle_name.ToString();
                            }

                            //current_count
                            JsonData jsonData_aisle_current_count = jsonData_aisle[0]["current_count"];
                            if (jsonData_aisle_current_count != null)
                            {
                                int val_current_count = 0;

                                // TryParse writes 0 on failure, so a current_count that is not an
                                // integer is stored as 0 and takes the zero-stock path below.
                                int.TryParse(jsonData_aisle_current_count.ToString(), out val_current_count);

                                commodityEntity_Nursing.tarsierAisle.current_count = val_current_count;

                                //库存为  0 
                                if (val_current_count == 0)
                                {
                                    // With zero aisle stock, TARSIER_A keeps the aisle but marks
                                    // the entity TARSIER_FALSE, while TARSIER_B drops it to
                                    // LEGACY. Either way the stock override further down no longer
                                    // applies, since it acts only on TARSIER_TRUE.
                                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A)
                                    {
                                        commodityEntity_Nursing.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.TARSIER_FALSE;
                                    }
                                    else if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                                    {
                                        commodityEntity_Nursing.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                                    }
                                }
                            }
                        }
                        else
                        {
                            commodityEntity_Nursing.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                        }
                    }
                    else
                    {
                        commodityEntity_Nursing.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                    }
                }
                else
                {
                    commodityEntity_Nursing.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
                }

                // Text fields are copied only when non-null, so a JSON null leaves the entity's
                // default in place.
                if (resultStr[index]["first_title"] != null)
                {
                    commodityEntity_Nursing.first_title = resultStr[index]["first_title"].ToString() + string.Empty;
                }

                if (resultStr[index]["second_title"] != null)
                {
                    commodityEntity_Nursing.second_title = resultStr[index]["second_title"].ToString() + string.Empty;
                }
                
                if (resultStr[index]["sale_price"] != null)
                {
                    commodityEntity_Nursing.sale_price = resultStr[index]["sale_price"].ToString() + string.Empty;
                }

                // A promotion price of -1 means no promotion and is not copied, so
                // promotion_sale_price keeps its default for such products.
                if (resultStr[index]["promotion_sale_price"] != null && resultStr[index]["promotion_sale_price"].ToString() != "-1")
                {
                    commodityEntity_Nursing.promotion_sale_price = resultStr[index]["promotion_sale_price"].ToString() + string.Empty;
                }

                if (resultStr[index]["thumb_img"] != null)
                {
                    commodityEntity_Nursing.thumb_img = resultStr[index]["thumb_img"].ToString() + string.Empty;
                }

                //销量 被试
                if (((IDictionary)resultStr[index]).Contains("sell_count") && resultStr[index]["sell_count"] != null)
                {
                    // Counters start at 0, and TryParse also yields 0 on a value that is not an
                    // integer, so a malformed sell_count or try_on reads as zero.
                    int val_sell_count = 0;
                    int.TryParse(resultStr[index]["sell_count"].ToString(), out val_sell_count);
                    commodityEntity_Nursing.sell_count = val_sell_count;
                }
                if (((IDictionary)resultStr[index]).Contains("try_on") && resultStr[index]["try_on"] != null)
                {
                    int val_try_on = 0;
                    int.TryParse(resultStr[index]["try_on"].ToString(), out val_try_on);
                    commodityEntity_Nursing.try_on = val_try_on;
                }
                if (((IDictionary)resultStr[index]).Contains("stock") && resultStr[index]["stock"] != null)
                {
                    // TryParse replaces the -1 start value in every case, so a stock that does not
                    // parse as an integer is stored as 0; only a product without a usable stock
                    // entry keeps the entity's own default.
                    int val_stock = -1;
                    int.TryParse(resultStr[index]["stock"].ToString(), out val_stock);
                    commodityEntity_Nursing.stock = val_stock;
                }
                // On TARSIER systems an entity still marked TARSIER_TRUE takes its stock from the
                // first aisle's current_count, overriding the product-level stock read just above.
                // Example: stock 50 with an aisle count of 3 ends as 3; with an aisle count of 0
                // the type was already changed, so stock stays 50.
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    if (commodityEntity_Nursing.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE && commodityEntity_Nursing.tarsierAisle != null)
                    {
                        commodityEntity_Nursing.stock = commodityEntity_Nursing.tarsierAisle.current_count;
                    }
                }

                //详情
                if (resultStr[index]["product_details"] != null)
                {
                    // The detail block writes into commodityEntityDetail without creating it, so
                    // the entity must already hold one. colorArray is rebuilt with exactly one
                    // entry, added even when preview_imgs is missing, in which case that entry's
                    // image list stays unset.
                    commodityEntity_Nursing.commodityEntityDetail.colorArray = new List<CommodityEntityDetailColorManager>();

                    CommodityEntityDetailColorManager commodityEntityDetailColorManager = new CommodityEntityDetailColorManager();

                    //预览图
                    JsonData jsonData_preview_imgs = resultStr[index]["product_details"]["preview_imgs"];
                    if (jsonData_preview_imgs != null && jsonData_preview_imgs.IsArray)
                    {
                        commodityEntityDetailColorManager.color_preview_imgArray = new List<string>();
                        for (int indes = 0; indes < jsonData_preview_imgs.Count; indes++)
                        {
                            // Concatenating with string.Empty turns each JsonData element into its
                            // text, the same result as the ToString calls used for the other two
                            // lists.
                            commodityEntityDetailColorManager.color_preview_imgArray.Add(jsonData_preview_imgs[indes] + string.Empty);
                        }
                    }

                    commodityEntity_Nursing.commodityEntityDetail.colorArray.Add(commodityEntityDetailColorManager);

                    //文字详情
                    JsonData jsonData_product_txt = resultStr[index]["product_details"]["product_txt"];
                    if (jsonData_product_txt != null && jsonData_product_txt.IsArray)
                    {
                        // The text and description-image lists are created only when their arrays
                        // exist, so a product without them keeps whatever lists the detail object
                        // already had.
                        commodityEntity_Nursing.commodityEntityDetail.commodityEntityTXTArray = new List<string>();
                        for (int indes = 0; indes < jsonData_product_txt.Count; indes++)
                        {
                            commodityEntity_Nursing.commodityEntityDetail.commodityEntityTXTArray.Add(jsonData_product_txt[indes].ToString());
                        }
                    }

                    //介绍图
                    JsonData jsonData_product_imgs = resultStr[index]["product_details"]["product_imgs"];
                    if (jsonData_product_imgs != null && jsonData_product_imgs.IsArray)
                    {
                        commodityEntity_Nursing.commodityEntityDetail.commodityEntityDescribeArray = new List<string>();
                        for (int indes = 0; indes < jsonData_product_imgs.Count; indes++)
                        {
                            commodityEntity_Nursing.commodityEntityDetail.commodityEntityDescribeArray.Add(jsonData_product_imgs[indes].ToString());
                        }
                    }
                }

                //gift
                if (((IDictionary)resultStr[index]).Contains("gift"))
                {
                    JsonData jsonData = resultStr[index]["gift"];
                    if (jsonData != null && jsonData.IsArray)
                    {
                        List<string> strArray = new List<string>();
                        for (int indes = 0; indes < jsonData.Count; indes++)
                        {
                            // Blank and whitespace-only gift entries are dropped, and the array is
                            // assigned only if something remains. Example: A, a single space and
                            // an empty entry yield just A, while a list of blanks leaves
                            // entityGiftArray untouched.
                            if (jsonData[indes].ToString().Trim() != string.Empty)
                            {
                                strArray.Add(jsonData[indes].ToString());
                            }
                        }
                        if (strArray.Count > 0)
                        {
                            commodityEntity_Nursing.entityGiftArray = strArray.ToArray();
                        }
                    }
                }

                //搭配 product_pivot_prodcut
                if (((IDictionary)resultStr[index]).Contains("product_pivot_prodcut"))
                {
                    // Each element describes one paired product; the list is created only for a
                    // non-empty array, so products without pairings keep their existing
                    // collocationMonomer value.
                    JsonData jsonData = resultStr[index]["product_pivot_prodcut"];
                    if (jsonData != null && jsonData.IsArray && jsonData.Count >= 1)
                    {
                        commodityEntity_Nursing.collocationMonomer = new List<CommodityEntity_CollocationMonomer>();
                        for (int index_c = 0; index_c < jsonData.Count; index_c++)
                        {
                            CommodityEntity_CollocationMonomer commodityEntity_CollocationMonomer = new CommodityEntity_CollocationMonomer();
                            // Every paired product parsed here starts unselected.
                            commodityEntity_CollocationMonomer.isSelect = false;

                            //relate_product_type
                            if (jsonData[index_c]["relate_product_type"] != null)
                            {
                                // Maps the server's type text onto CommodityEntityTypeManager. An
                                // unknown string hits default and leaves collocationMonomerType at
                                // its initial value, which then decides the colour stock and range
                                // handling further down.
                                switch (jsonData[index_c]["relate_product_type"].ToString())
                                {
                                    case "SunGlass":
                                        {
                                            commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Sunglasses;
                                        }
                                        break;
                                    case "MyopicGlass":
                                        {
                                            commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Myopiaglasses;
                                        }
                                        break;
                                    case "FunctionGlass":
                                        {
                                            commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Functionalglasses;
                                        }
                                        break;
                                    case "TransparentContactLens":
                                        {
                                            commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Transparentglasses;
                                        }
                                        break;
                                    case "BeautyContactLens":
                                        {
                                            commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Beautyglasses;
                                        }
                                        break;
                                    case "Lens":
                                        {
                                            commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Lens;
                                        }
                                        break;
                                    case "NursingSupply":
                                        {
                                            commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Nursing;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }

                            //relate_product_id
                            if (jsonData[index_c]["relate_product_id"] != null)
                            {
                                commodityEntity_CollocationMonomer.product_id = jsonData[index_c]["relate_product_id"].ToString();
                            }

                            //color
                            if (jsonData[index_c]["color"] != null)
                            {
                                JsonData jsonData_color = jsonData[index_c]["color"];

                                // Colours are parsed only for a non-empty array. Each becomes one
                                // colour entry whose text fields are copied as they are and whose
                                // count, left_count and right_count are parsed as integers, a
                                // value that is not an integer becoming 0.
                                if (jsonData_color != null && jsonData_color.IsArray && jsonData_color.Count >= 1)
                                {
                                    commodityEntity_CollocationMonomer.colorArray = new List<CollocationMonomerColorManager>();
                                    for (int index_color = 0; index_color < jsonData_color.Count; index_color++)
                                    {
                                        CollocationMonomerColorManager collocationMonomerColorManager = new CollocationMonomerColorManager();

                                        //id
                                        if (jsonData_color[index_color]["id"] != null)
                                        {
                                            collocationMonomerColorManager.id = jsonData_color[index_color]["id"].ToString();
                                        }

                                        //color_name
                                        if (jsonData_color[index_color]["color_name"] != null)
                                        {
                                            collocationMonomerColorManager.color_name = jsonData_color[index_color]["color_name"].ToString();
                                        }

                                        //sku_code
                                        if (jsonData_color[index_color]["sku_code"] != null)
                                        {
                                            collocationMonomerColorManager.sku_code = jsonData_color[index_color]["sku_code"].ToString();
                                        }

                                        //price
                                        if (jsonData_color[index_color]["price"] != null)
                                        {
                                            collocationMonomerColorManager.price = jsonData_color[index_color]["price"].ToString();
                                        }
                                        
                                        //color_img
                                        if (jsonData_color[index_color]["color_img"] != null)
                                        {
                                            collocationMonomerColorManager.color_img = jsonData_color[index_color]["color_img"].ToString();
                                        }

                                        //count
                                        if (jsonData_color[index_color]["count"] != null)
                                        {
                                            int count = 0;

                                            int.TryParse(jsonData_color[index_color]["count"].ToString(), out count);

                                            collocationMonomerColorManager.count = count;
                                        }

                                        if (jsonData_color[index_color]["left_count"] != null)
                                        {
                                            int left_count = 0;

                                            int.TryParse(jsonData_color[index_color]["left_count"].ToString(), out left_count);

                                            collocationMonomerColorManager.left_count = left_count;
                                        }

                                        if (jsonData_color[index_color]["right_count"] != null)
                                        {
                                            int right_count = 0;

                                            int.TryParse(jsonData_color[index_color]["right_count"].ToString(), out right_count);

                                            collocationMonomerColorManager.right_count = right_count;
                                        }

                                        //stock
                                        if (commodityEntity_CollocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Transparentglasses && commodityEntity_CollocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Nursing)
                                        {
                                            // Per-colour stock is skipped for Transparentglasses
                                            // and Nursing pairings; this relies on the type having
                                            // been mapped above, before the colour loop. For other
                                            // types TryParse overwrites the -1, so a stock that is
                                            // not an integer is stored as 0.
                                            if (jsonData_color[index_color]["stock"] != null)
                                            {
                                                int stock = -1;

                                                int.TryParse(jsonData_color[index_color]["stock"].ToString(), out stock);

                                                collocationMonomerColorManager.stock = stock;
                                            }
                                        }

                                        // Colours are appended in JSON order.
                                        commodityEntity_CollocationMonomer.colorArray.Add(collocationMonomerColorManager);
                                    }
                                }
                            }

                            //sell_count
                            if (jsonData[index_c]["sell_count"] != null)
                            {
                                int sell_count = 0;

                                int.TryParse(jsonData[index_c]["sell_count"].ToString(), out sell_count);

                                commodityEntity_CollocationMonomer.sell_count = sell_count;
                            }

                            //try_on
                            if (jsonData[index_c]["try_on"] != null)
                            {
                                int try_on = 0;

                                int.TryParse(jsonData[index_c]["try_on"].ToString(), out try_on);

                                commodityEntity_CollocationMonomer.try_on = try_on;
                            }

                            //stock
                            if (jsonData[index_c]["stock"] != null)
                            {
                                // As with colour stock, TryParse overwrites the -1, so a product
                                // stock that does not parse is stored as 0.
                                int stock = -1;

                                int.TryParse(jsonData[index_c]["stock"].ToString(), out stock);

                                commodityEntity_CollocationMonomer.stock = stock;
                            }

                            //sale_price
                            if (jsonData[index_c]["origin_sale_price"] != null)
                            {
                                // Paired-product prices come from the origin_ keys rather than the
                                // sale_price keys used for the main product, and no -1 check is
                                // applied here.
                                commodityEntity_CollocationMonomer.sale_price = jsonData[index_c]["origin_sale_price"].ToString();
                            }

                            //promotion_sale_price
                            if (jsonData[index_c]["origin_promotion_sale_price"] != null)
                            {
                                commodityEntity_CollocationMonomer.promotion_sale_price = jsonData[index_c]["origin_promotion_sale_price"].ToString();
                            }

                            //first_title
                            if (jsonData[index_c]["first_title"] != null)
                            {
                                commodityEntity_CollocationMonomer.first_title = jsonData[index_c]["first_title"].ToString();
                            }

                            //second_title
                            if (jsonData[index_c]["second_title"] != null)
                            {
                                commodityEntity_CollocationMonomer.second_title = jsonData[index_c]["second_title"].ToString();
                            }

                            //thumb_img
                            if (jsonData[index_c]["thumb_img"] != null)
                            {
                                commodityEntity_CollocationMonomer.thumb_img = jsonData[index_c]["thumb_img"].ToString();
                            }

                            // Range data depends on the paired type: the three glasses types and
                            // Lens read three ranges from the rd_, as_ and axial_ keys;
                            // transparent and beauty contact lenses read one range from
                            // lower_limit and upper_limit into the rd fields; every other type,
                            // nursing included, gets has_data false.
                            if (commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses ||
                                commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                                commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses ||
                                commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                // Lens always counts as having range data; the three glasses types
                                // do only when has_rd is the text 1, otherwise has_data is false
                                // and no bounds are read.
                                if (commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens ||
                                    (commodityEntity_CollocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Lens && jsonData[index_c]["has_rd"] != null && jsonData[index_c]["has_rd"].ToString() == "1"))
                                {
                                    commodityEntity_CollocationMonomer.has_data = true;

                                    // 10000f marks a bound as not set. A missing bound keeps it,
                                    // and one that fails to parse is reset to it, because a failed
                                    // float.TryParse leaves 0 and a bad value would otherwise look
                                    // like a real zero.
                                    float rd_lower_limit = 10000f;

                                    float rd_upper_limit = 10000f;

                                    if (jsonData[index_c]["rd_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(jsonData[index_c]["rd_lower_limit"].ToString(), out rd_lower_limit)) rd_lower_limit = 10000f;
                                    }
                                    
                                    if (jsonData[index_c]["rd_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(jsonData[index_c]["rd_upper_limit"].ToString(), out rd_upper_limit)) rd_upper_limit = 10000f;
                                    }

                                    // A range is stored only when both ends were read; if either
                                    // is still at the marker, neither field is written and the
                                    // entity keeps its defaults. A value that parses as exactly
                                    // 10000 cannot be told apart from the marker and is dropped
                                    // too.
                                    if (rd_lower_limit != 10000f && rd_upper_limit != 10000f)
                                    {
                                        // The two bounds are ordered before storing, so swapped
                                        // server values still give lower no greater than upper.
                                        // Example: rd_lower_limit 2.5 and rd_upper_limit -1.0 are
                                        // stored as lower -1.0 and upper 2.5; equal values are
                                        // stored unchanged.
                                        if(rd_lower_limit < rd_upper_limit)
                                        {
                                            commodityEntity_CollocationMonomer.rd_lower_limit = rd_lower_limit;
                                            commodityEntity_CollocationMonomer.rd_upper_limit = rd_upper_limit;
                                        }
                                        else
                                        {
                                            commodityEntity_CollocationMonomer.rd_lower_limit = rd_upper_limit;
                                            commodityEntity_CollocationMonomer.rd_upper_limit = rd_lower_limit;
                                        }
                                    }

                                    // The as_ pair follows the same marker, parse and ordering
                                    // rules as the rd_ pair above.
                                    float as_lower_limit = 10000f;

                                    float as_upper_limit = 10000f;

                                    if (jsonData[index_c]["as_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(jsonData[index_c]["as_lower_limit"].ToString(), out as_lower_limit)) as_lower_limit = 10000f;
                                    }

                                    if (jsonData[index_c]["as_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(jsonData[index_c]["as_upper_limit"].ToString(), out as_upper_limit)) as_upper_limit = 10000f;
                                    }

                                    if (as_lower_limit != 10000f && as_upper_limit != 10000f)
                                    {
                                        if (as_lower_limit < as_upper_limit)
                                        {
                                            commodityEntity_CollocationMonomer.as_lower_limit = as_lower_limit;
                                            commodityEntity_CollocationMonomer.as_upper_limit = as_upper_limit;
                                        }
                                        else
                                        {
                                            commodityEntity_CollocationMonomer.as_lower_limit = as_upper_limit;
                                            commodityEntity_CollocationMonomer.as_upper_limit = as_lower_limit;
                                        }
                                    }

                                    // The axial_ pair follows the same rules, and each of the
                                    // three ranges is stored or skipped on its own.
                                    float axial_lower_limit = 10000f;

                                    float axial_upper_limit = 10000f;

                                    if (jsonData[index_c]["axial_lower_limit"] != null)
                                    {
                                        if (!float.TryParse(jsonData[index_c]["axial_lower_limit"].ToString(), out axial_lower_limit)) axial_lower_limit = 10000f;
                                    }

                                    if (jsonData[index_c]["axial_upper_limit"] != null)
                                    {
                                        if (!float.TryParse(jsonData[index_c]["axial_upper_limit"].ToString(), out axial_upper_limit)) axial_upper_limit = 10000f;
                                    }

                                    if (axial_lower_limit != 10000f && axial_upper_limit != 10000f)
                                    {
                                        if (axial_lower_limit < axial_upper_limit)
                                        {
                                            commodityEntity_CollocationMonomer.axial_lower_limit = axial_lower_limit;
                                            commodityEntity_CollocationMonomer.axial_upper_limit = axial_upper_limit;
                                        }
                                        else
                                        {
                                            commodityEntity_CollocationMonomer.axial_lower_limit = axial_upper_limit;
                                            commodityEntity_CollocationMonomer.axial_upper_limit = axial_lower_limit;
                                        }
                                    }
                                }
                                else
                                {
                                    commodityEntity_CollocationMonomer.has_data = false;
                                }
                            }
                            else if (commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                                commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                            {
                                // Contact-lens pairings report has_data true even when neither
                                // bound parses, in which case no range is written.
                                commodityEntity_CollocationMonomer.has_data = true;

                                float rd_lower_limit = 10000f;

                                float rd_upper_limit = 10000f;

                                // The lower_limit and upper_limit keys fill the rd fields, with
                                // the same 10000f marker and ordering used above.
                                if (jsonData[index_c]["lower_limit"] != null)
                                {
                                    if (!float.TryParse(jsonData[index_c]["lower_limit"].ToString(), out rd_lower_limit)) rd_lower_limit = 10000f;
                                }

                                if (jsonData[index_c]["upper_limit"] != null)
                                {
                                    if (!float.TryParse(jsonData[index_c]["upper_limit"].ToString(), out rd_upper_limit)) rd_upper_limit = 10000f;
                                }

                                if (rd_lower_limit != 10000f && rd_upper_limit != 10000f)
                                {
                                    if (rd_lower_limit < rd_upper_limit)
                                    {
                                        commodityEntity_CollocationMonomer.rd_lower_limit = rd_lower_limit;
                                        commodityEntity_CollocationMonomer.rd_upper_limit = rd_upper_limit;
                                    }
                                    else
                                    {
                                        commodityEntity_CollocationMonomer.rd_lower_limit = rd_upper_limit;
                                        commodityEntity_CollocationMonomer.rd_upper_limit = rd_lower_limit;
                                    }
                                }
                            }
                            else
                            {
                                commodityEntity_CollocationMonomer.has_data = false;
                            }

                            //customization
                            if (jsonData[index_c]["customization"] != null)
                            {
                                // customization is copied as text whenever present, for every
                                // paired type.
                                commodityEntity_CollocationMonomer.customization = jsonData[index_c]["customization"].ToString();
                            }

                            // Paired products are appended in the order the server listed them.
                            commodityEntity_Nursing.collocationMonomer.Add(commodityEntity_CollocationMonomer);
                        }
                    }
                }

                // Only the first LoopCount items get the full CommodityItem prefab; the rest use
                // CommodityItem_parent. The count tested is gameObjectCommodityItem, which grows
                // only when a full item exposes a CommodityItemComponent. Example: with LoopCount
                // 6 and that list empty, a page of 10 products builds 6 full items and 4 from
                // CommodityItem_parent.
                GameObject commodity_item = null;
                if (loopCommodity.gameObjectCommodityItem.Count < loopCommodity.LoopCount)
                {
                    commodity_item = Instantiate(CommodityItem) as GameObject;
                }
                else
                {
                    commodity_item = Instantiate(CommodityItem_parent) as GameObject;
                }
                
                if (CommodityContent_1_parent != null)
                {
                    // Without the content parent the new object stays at the scene root; otherwise
                    // it becomes a child of the content parent.
                    commodity_item.transform.SetParent(CommodityContent_1_parent.transform);
                }
                // SetParent keeps world scale by default, so the local scale is reset to 1 to undo
                // any scaling picked up from the new parent.
                commodity_item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                // The object name is the zero-based position across all pages, one less than the
                // entity_index of the same product.
                commodity_item.name = (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index - 1) + string.Empty;

                // An item that carries a DestroyCommodityItemComponent is tagged with the nursing
                // category, just like the full item's component below.
                DestroyCommodityItemComponent destroyCommodityItemComponent = commodity_item.GetComponent<DestroyCommodityItemComponent>();
                if (destroyCommodityItemComponent != null)
                {
                    destroyCommodityItemComponent.ClassificationItemTypeManager = ClassificationTypeManager.NursingSupplies;
                }

                // Every product, full or not, adds one RectTransform and one entity, so these two
                // lists stay the same length and share indexes; the full-item lists below grow
                // only for the first LoopCount products.
                loopCommodity.rectTransformCommodityItem.Add(commodity_item.GetComponent<RectTransform>());
                loopCommodity.iCommodityItem.Add(commodityEntity_Nursing);

                // This repeats the earlier test; nothing in between changes
                // gameObjectCommodityItem, so it picks the same items that received the full
                // prefab.
                if (loopCommodity.gameObjectCommodityItem.Count < loopCommodity.LoopCount)
                {
                    // If the prefab has no CommodityItemComponent among its children, the item
                    // still counts in the two lists above but not in the full-item lists, so the
                    // next product is again given the full prefab.
                    CommodityItemComponent commodityItemComponent = commodity_item.GetComponentInChildren<CommodityItemComponent>();

                    if (commodityItemComponent != null)
                    {
                        loopCommodity.gameObjectCommodityItem.Add(commodityItemComponent.gameObject);
                        loopCommodity.gameObjectCommodityItemComponent.Add(commodityItemComponent);

                        commodityItemComponent.ClassificationItemTypeManager = ClassificationTypeManager.NursingSupplies;

                        commodityItemComponent.CommodityEntity = commodityEntity_Nursing;
                        // The entity and category are assigned before CommodityItemVoid is called
                        // on the component.
                        commodityItemComponent.CommodityItemVoid();

                        // index is the position within this response, so only a page's first
                        // product qualifies, and because the MainManager flag is set before the
                        // click, the automatic click fires once while the flag stays true. A first
                        // product that does not get a full item never triggers it.
                        if (index == 0 && !MainManager.Instance.IsInitDefaultLoaded_Nursing)
                        {
                            MainManager.Instance.IsInitDefaultLoaded_Nursing = true;
                            commodityItemComponent.CilckItemEventTrigger();
                        }
                        // After setup the component's object is moved back to its parent's origin.
                        commodityItemComponent.gameObject.transform.localPosition = Vector3.zero;
                    }
                }
            }

            // After the batch the controller's scroll handler, the same one the ScrollRect
            // listener forwards to, is called directly with a zero vector, so the new items are
            // handled without waiting for a scroll event.
            loopCommodity.OnLoopScrollCallback(Vector2.zero);
            // Called for the nursing filter key once start_index holds the total number of
            // products loaded so far.
            onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Nursing);
        }
	}
}
