/*
 * Builds the JSON body of a submit-order request from the order rows under Submit_OrderContent and
 * the face-tracker points held by TrackerDataManager, then passes it to
 * dataBaseInteractiveManager.reqSubmitOrder as a coroutine with SubmitOrderCallback.
 * reqSubmitOrder walks each row and picks one of seven branches by commodityEntityType. Each
 * branch writes a fixed set of keys per item, and the private helpers fill customized_data,
 * gift_data and the empty placeholders, so every customized_data object carries the same keys
 * whatever was bought. The method shares IsSubmit, OrderID, TradeNo, TARSIERAisle, pusher_event
 * and IsStopPusherConnect with the rest of the partial class. It clears the IDs, marks a submit as
 * running, and on each abort sets IsStopPusherConnect before calling CloseOrderPanel.
 */
using UnityEngine;
using LitJson;

public partial class OrderManager : MonoBehaviour {


    /// <summary>
    /// Starts submitting the current order. If IsSubmit is already set, it returns at once.
    /// Otherwise it resets the submit state, serializes every accepted order row plus the tracker
    /// points into one JSON string, and starts the request coroutine; SubmitOrderCallback receives
    /// the outcome. Apart from the re-entry return, it stops early in two cases: when no order
    /// controllers are found, and when a lone scan-code row on a TARSIER_TRUE commodity has no
    /// tarsierAisle. Both of those exits set IsStopPusherConnect and close the panel without
    /// sending anything.
    /// </summary>
    public void reqSubmitOrder()
    {
        // IsSubmit is set to true further down and is not cleared anywhere in this method. The
        // flag therefore stays raised until other code of the class resets it, and until then
        // every further call returns here without touching any state.
        if (IsSubmit)
        {
            return;
        }
        // The results of any previous submit are cleared after the re-entry check. A second call
        // made while a submit is still running therefore leaves the IDs the first call is
        // waiting to fill untouched.
        OrderID = null;
        TradeNo = null;
        TARSIERAisle = null;
        // The submit is marked as running before any work starts, so the check above turns away
        // every call made while the flag stays set.
        IsSubmit = true;
        // This is cleared for the new submit. Each abort path below sets it back to true
        // immediately before CloseOrderPanel, and the normal path leaves it false when the request
        // is started.
        IsStopPusherConnect = false;

        // The tracker arrays are captured here as local references and used only in the
        // tracker_data section at the end. data supplies the integer pairs that name each point,
        // and the three float arrays supply the coordinates.
        TrackerDataManager tm = MainManager.Instance.GetComponent<TrackerDataManager>();

        int[] data = tm.data;
        float[] FeaturePoints2D = tm.FeaturePoints2D;
        float[] FeaturePoints3D = tm.FeaturePoints3D;

        float[] FeaturePoints3DRelative = tm.FeaturePoints3DRelative;

        string reqData = "";

        // pusher_event is emptied at the start of each submit, before the check for order rows, so
        // even a submit that aborts right away leaves it empty.
        pusher_event = "";
        // Called without the includeInactive argument, Unity's GetComponentsInChildren returns
        // components on active objects only, searching Submit_OrderContent itself and its
        // descendants. The array length counts every such controller, not only those named
        // orderItem. That count is what the single-item scan-code test in each branch compares
        // with 1.
        OrderSubmitController[] orderM = Submit_OrderContent.GetComponentsInChildren<OrderSubmitController>();

        // With no controllers at all there is nothing to order, so the panel is closed and no
        // request is made.
        if (orderM == null || orderM.Length == 0)
        {
            IsStopPusherConnect = true;

            CloseOrderPanel();

            return;
        }


        // This is the root object of the request. It holds store_id and machine_id from
        // MainManager, and order_data, order_count_price and tracker_data are added below in that
        // order.
        JsonData reqJson = new JsonData();
        reqJson["store_id"] = MainManager.Instance.StoreID;
        reqJson["machine_id"] = MainManager.Instance.MachineID;

        // order_data starts as an empty JsonData. LitJson turns it into an array on the first Add,
        // and each accepted row appends one element.
        reqJson["order_data"] = new JsonData();

        // This is the running total of orderMonomer.orderPrite over every accepted row; each row's
        // own value is also written into its item as order_prite. For example, two rows priced 199
        // and 59.5 give order_count_price 258.5.
        float orderCountPrice = 0.0f;

        if (orderM != null)
        {
            for (int i = 0; i < orderM.Length; i++)
            {
                // Only controllers whose GameObject is named exactly orderItem and that carry an
                // orderMonomer become items. The others are skipped silently but still count
                // toward orderM.Length.
                if (orderM[i].gameObject.name == "orderItem" && orderM[i].orderMonomer != null)
                {
                    // Each accepted row gets its own fresh item object. The seven branches below
                    // test commodityEntityType in turn. A row whose type matches none of them
                    // leaves item2Json with no keys, and that object is still appended to
                    // order_data at the end of the loop body.
                    JsonData item2Json = new JsonData();
                    // This branch handles a sunglasses row. The entity is read as
                    // CommodityEntity_Sunglasses and the order as CommodityOrder_Frame, the same
                    // layout used by the myopia and functional branches. The as casts yield null
                    // when the objects belong to another class, and the next member access would
                    // then throw, so the type field and the concrete classes must agree.
                    if (orderM[i].orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses)
                    {
                        CommodityEntity_Sunglasses situ = orderM[i].orderMonomer.CommodityEntity as CommodityEntity_Sunglasses;
                        CommodityOrder_Frame cf = orderM[i].orderMonomer.CommodityOrder as CommodityOrder_Frame;
                        // order_code uses the same string that getCollocationOrderCode returns for
                        // Entity_Sunglasses, so a sunglasses item and a sunglasses add-on carry
                        // the same code.
                        item2Json["order_code"] = "太阳镜";
                        item2Json["order_key"] = orderM[i].orderMonomer.key;//订单key
                        item2Json["product_id"] = situ.product_id;
                        // aisle_id is the aisle's own id when the entity has a tarsierAisle, and
                        // otherwise the string "-1". It is written for every row, whether or not
                        // the scan-code check further down applies.
                        if (situ.tarsierAisle != null)
                        {
                            item2Json["aisle_id"] = situ.tarsierAisle.aisle_id;
                        }
                        else
                        {
                            item2Json["aisle_id"] = "-1";
                        }
                        // Frame orders always report has_color "true" with the color stored on the
                        // CommodityOrder_Frame. The Transparentglasses and Nursing branches
                        // instead send the fixed no-color triple.
                        item2Json["color_data"] = new JsonData();
                        item2Json["color_data"]["has_color"] = "true";
                        item2Json["color_data"]["color_id"] = cf.color_id;
                        item2Json["color_data"]["color_name"] = cf.color_name;
                        // The price selection treats the exact string "-1" as meaning there is no
                        // promotion. For example, promotion_sale_price "89" is sent as p_price
                        // "89", while "-1" falls back to sale_price; any other value is sent as
                        // the promotion price.
                        if (situ.promotion_sale_price != "-1")
                        {
                            item2Json["p_price"] = situ.promotion_sale_price;
                        }
                        else
                        {
                            item2Json["p_price"] = situ.sale_price;
                        }
                        // p_count is the quantity on the frame order. fillFrameCustomizedData then
                        // adds customized_data and relation_key, passing the entity's
                        // has_limit_data as the has_data flag. appendGiftData adds gift_data from
                        // the entity's gift array.
                        item2Json["p_count"] = cf.count;
                        fillFrameCustomizedData(item2Json, cf, situ.has_limit_data);
                        appendGiftData(item2Json, situ.entityGiftArray);

                        // collocation_data collects the add-on products attached to this entity.
                        // hasCollocationArray records whether at least one add-on was written, so
                        // that a placeholder can be appended when none was.
                        item2Json["collocation_data"] = new JsonData();
                        bool hasCollocationArray = false;
                        if (situ.collocationMonomer != null && situ.collocationMonomer.Count >= 1)
                        {
                            for (int co = 0; co < situ.collocationMonomer.Count; co++)
                            {
                                var collocation = situ.collocationMonomer[co];
                                var attribute = collocation.collocationMonomer_OrderAttribute;
                                // An add-on is sent only when it is selected, has an order
                                // attribute, and has any BuyState other than MustNot. The null
                                // check on attribute comes before every use of attribute below, so
                                // add-ons without one are skipped instead of dereferenced.
                                if (collocation.isSelect && attribute != null && attribute.BuyState != BuyTypeManager.MustNot)
                                {
                                    JsonData col_item2Json = new JsonData();
                                    col_item2Json["order_code"] = getCollocationOrderCode(collocation.collocationMonomerType);
                                    col_item2Json["product_id"] = collocation.product_id;
                                    col_item2Json["color_data"] = new JsonData();
                                    // isPair is true for add-ons of type Transparentglasses,
                                    // Beautyglasses or Lens. It switches the quantity to a
                                    // left-plus-right count and turns on the per-eye objects
                                    // written below.
                                    bool isPair = isPairCollocation(collocation.collocationMonomerType);
                                    //这个地方要确保三个数组对应
                                    bool hasColor = collocation.colorArray != null && collocation.colorArray.Count > collocation.colorArray_index;
                                    // hasColor requires a color list whose Count is greater than
                                    // colorArray_index. For example, with three colors, index 2
                                    // uses colorArray[2], while index 3 or a null list takes the
                                    // no-color branch. Every later access to colorArray for this
                                    // add-on is guarded by the same flag.
                                    if (hasColor)
                                    {
                                        var color = collocation.colorArray[collocation.colorArray_index];
                                        col_item2Json["color_data"]["has_color"] = "true";
                                        col_item2Json["color_data"]["color_id"] = color.id;
                                        col_item2Json["color_data"]["color_name"] = color.color_name;
                                        // When a color is chosen, the price comes from that color
                                        // entry instead of from the add-on's promotion price.
                                        col_item2Json["p_price"] = color.price;
                                        if (isPair)
                                        {
                                            // For pair add-ons the quantity is the sum of both
                                            // eyes. For example, left_count 1 and right_count 2
                                            // give p_count 3, and the same two numbers go into
                                            // l_eye and r_eye below.
                                            col_item2Json["p_count"] = color.right_count + color.left_count;
                                        }
                                        else
                                        {
                                            col_item2Json["p_count"] = color.count;
                                        }
                                    }
                                    else
                                    {
                                        // Without a usable color, the add-on sends has_color
                                        // "false", color_id "-1" and color_name as the text "null"
                                        // rather than a JSON null. Its price then comes from
                                        // promotion_sale_price.
                                        col_item2Json["color_data"]["has_color"] = "false";
                                        col_item2Json["color_data"]["color_id"] = "-1";
                                        col_item2Json["color_data"]["color_name"] = "null";
                                        col_item2Json["p_price"] = collocation.promotion_sale_price;
                                        // With no color, the default quantity is 2 for a pair
                                        // add-on, matching the l_count 1 and r_count 1 written
                                        // further down, and 1 otherwise.
                                        col_item2Json["p_count"] = isPair ? 2 : 1;
                                    }
                                    JsonData colCustomized = new JsonData();
                                    // customized_data is attached before it is filled. JsonData is
                                    // a reference type, so keys added to colCustomized afterwards
                                    // still appear in the serialized add-on.
                                    col_item2Json["customized_data"] = colCustomized;
                                    // Here has_data reflects the add-on's own has_data flag. The
                                    // main item's has_data instead comes from has_limit_data or is
                                    // fixed per branch.
                                    colCustomized["has_data"] = collocation.has_data ? "true" : "false";
                                    bool hasFillIn = attribute.is_fillin;
                                    // The optometry type follows the attribute's is_fillin and
                                    // is_myopic through setOptometryType. is_fillin also gates
                                    // every prescription value written below.
                                    setOptometryType(colCustomized, hasFillIn, attribute.is_myopic);
                                    // has_special is "true" only for BuyState Customized. MustNot
                                    // was filtered out above, so every other remaining state sends
                                    // "false".
                                    colCustomized["has_special"] = attribute.BuyState == BuyTypeManager.Customized ? "true" : "false";
                                    // Pair add-ons always send both eyes with has_l and has_r
                                    // "true". Other add-ons get zero counts and "false" flags from
                                    // setEmptyEyes.
                                    if (isPair)
                                    {
                                        colCustomized["l_eye"] = new JsonData();
                                        colCustomized["l_eye"]["has_l"] = "true";
                                        colCustomized["l_eye"]["l_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].left_count : 1;
                                        colCustomized["r_eye"] = new JsonData();
                                        colCustomized["r_eye"]["has_r"] = "true";
                                        colCustomized["r_eye"]["r_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].right_count : 1;
                                    }
                                    else
                                    {
                                        setEmptyEyes(colCustomized);
                                    }
                                    // The fit measurements are copied from the attribute whatever
                                    // is_fillin says, unlike the prescription values that follow.
                                    colCustomized["face_width"] = attribute.face_width;
                                    colCustomized["legs_length"] = attribute.glasses_legs_length;
                                    colCustomized["nasal_spacin"] = attribute.nasal_spacin;
                                    // Sphere and pd come from the attribute only when it was
                                    // filled in. Otherwise they are sent as empty strings, so the
                                    // keys are present either way.
                                    if (hasFillIn)
                                    {
                                        colCustomized["l_sph"] = attribute.l_sph;
                                        colCustomized["r_sph"] = attribute.r_sph;
                                        colCustomized["pd"] = attribute.pd;
                                    }
                                    else
                                    {
                                        colCustomized["l_sph"] = "";
                                        colCustomized["r_sph"] = "";
                                        colCustomized["pd"] = "";
                                    }
                                    // Cylinder data needs both is_fillin and has_cyl to be true.
                                    // If either is false, has_cyl is sent as "false" and the
                                    // values are left empty by setEmptyCylData.
                                    if (hasFillIn && attribute.has_cyl)
                                    {
                                        colCustomized["cyl_data"] = new JsonData();
                                        colCustomized["cyl_data"]["has_cyl"] = "true";
                                        colCustomized["cyl_data"]["l_cyl"] = attribute.l_cyl;
                                        colCustomized["cyl_data"]["r_cyl"] = attribute.r_cyl;
                                        colCustomized["cyl_data"]["l_aixs"] = attribute.l_aixs;
                                        colCustomized["cyl_data"]["r_aixs"] = attribute.r_aixs;
                                    }
                                    else
                                    {
                                        setEmptyCylData(colCustomized);
                                    }
                                    // The extended prescription block is sent only for filled-in
                                    // add-ons of a frame type or Lens, as decided by
                                    // isFrameOrLensCollocation. For Transparentglasses,
                                    // Beautyglasses and Nursing add-ons all of these keys are
                                    // empty, even when sphere and cylinder were sent.
                                    if (hasFillIn && isFrameOrLensCollocation(collocation.collocationMonomerType))
                                    {
                                        colCustomized["r_nake_eye"] = attribute.r_nl;
                                        colCustomized["l_nake_eye"] = attribute.l_nl;
                                        colCustomized["pupil_height"] = attribute.pv;
                                        colCustomized["r_pupil_height"] = attribute.r_mpv;
                                        colCustomized["l_pupil_height"] = attribute.l_mpv;
                                        colCustomized["r_corneal_curvature"] = attribute.r_cc;
                                        colCustomized["l_corneal_curvature"] = attribute.l_cc;
                                        colCustomized["r_pd"] = attribute.r_mpd;
                                        colCustomized["l_pd"] = attribute.l_mpd;
                                        colCustomized["r_corrected_vision"] = attribute.r_cv;
                                        colCustomized["l_corrected_vision"] = attribute.l_cv;
                                        colCustomized["r_strabismus_base"] = attribute.r_strabismus;
                                        colCustomized["l_strabismus_base"] = attribute.l_strabismus;
                                        colCustomized["r_pmf_add"] = attribute.r_pms;
                                        colCustomized["l_pmf_add"] = attribute.l_pms;
                                        colCustomized["remark"] = attribute.remarks;
                                    }
                                    else
                                    {
                                        setEmptyOptometryDetail(colCustomized);
                                    }
                                    // Appending the finished add-on sets hasCollocationArray,
                                    // which suppresses the placeholder below.
                                    item2Json["collocation_data"].Add(col_item2Json);
                                    hasCollocationArray = true;
                                }
                            }
                        }
                        // When no add-on passed the filter, collocation_data gets one empty
                        // element, so every item carries that key as an array with at least one
                        // entry.
                        if (!hasCollocationArray)
                        {
                            item2Json["collocation_data"].Add(new JsonData());
                        }

                        // The row price feeds the order total and is repeated on the item, so the
                        // total always equals the sum of the order_prite values of accepted rows.
                        orderCountPrice += orderM[i].orderMonomer.orderPrite;
                        item2Json["order_prite"] = orderM[i].orderMonomer.orderPrite;

                        // The scan-code TARSIER_TRUE case is handled only when orderM holds
                        // exactly one controller. In that case the aisle must exist: it is passed
                        // through AnonymousCoreU.Clone and stored in TARSIERAisle, and if it is
                        // missing the whole submit is abandoned.
                        if (orderM.Length == 1 && QrcodeTemplate == QrcodeTemplateTypeMananger.SCANCODE_PAYMENT && situ.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                        {
                            if (situ.tarsierAisle != null)
                            {
                                TARSIERAisle = ScriptCoreU.AnonymousCoreU.Clone<TarsierAisleManager>(situ.tarsierAisle);
                            }
                            else
                            {
                                // Abandoning here discards the items built so far. Nothing is
                                // sent, the push connection flag is raised, and the panel is
                                // closed.
                                IsStopPusherConnect = true;
                                CloseOrderPanel();
                                return;
                            }
                        }
                    }
                    else if (orderM[i].orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                    {
                        // This branch handles a myopia-glasses row. It is built exactly like the
                        // sunglasses row except for the entity class and order_code, and the three
                        // frame branches are identical apart from these, so an edit to one has to
                        // be repeated in the other two.
                        CommodityEntity_Myopiaglasses situ = orderM[i].orderMonomer.CommodityEntity as CommodityEntity_Myopiaglasses;
                        CommodityOrder_Frame cf = orderM[i].orderMonomer.CommodityOrder as CommodityOrder_Frame;
                        item2Json["order_code"] = "近视镜";
                        item2Json["order_key"] = orderM[i].orderMonomer.key;//订单key
                        item2Json["product_id"] = situ.product_id;
                        if (situ.tarsierAisle != null)
                        {
                            item2Json["aisle_id"] = situ.tarsierAisle.aisle_id;
                        }
                        else
                        {
                            item2Json["aisle_id"] = "-1";
                        }
                        item2Json["color_data"] = new JsonData();
                        item2Json["color_data"]["has_color"] = "true";
                        item2Json["color_data"]["color_id"] = cf.color_id;
                        item2Json["color_data"]["color_name"] = cf.color_name;
                        if (situ.promotion_sale_price != "-1")
                        {
                            item2Json["p_price"] = situ.promotion_sale_price;
                        }
                        else
                        {
                            item2Json["p_price"] = situ.sale_price;
                        }
                        item2Json["p_count"] = cf.count;
                        fillFrameCustomizedData(item2Json, cf, situ.has_limit_data);
                        appendGiftData(item2Json, situ.entityGiftArray);

                        item2Json["collocation_data"] = new JsonData();
                        bool hasCollocationArray = false;
                        if (situ.collocationMonomer != null && situ.collocationMonomer.Count >= 1)
                        {
                            for (int co = 0; co < situ.collocationMonomer.Count; co++)
                            {
                                var collocation = situ.collocationMonomer[co];
                                var attribute = collocation.collocationMonomer_OrderAttribute;
                                // The add-on filter and every add-on rule are identical copies in
                                // all seven branches, including this one.
                                if (collocation.isSelect && attribute != null && attribute.BuyState != BuyTypeManager.MustNot)
                                {
                                    JsonData col_item2Json = new JsonData();
                                    col_item2Json["order_code"] = getCollocationOrderCode(collocation.collocationMonomerType);
                                    col_item2Json["product_id"] = collocation.product_id;
                                    col_item2Json["color_data"] = new JsonData();
                                    bool isPair = isPairCollocation(collocation.collocationMonomerType);
                                    //这个地方要确保三个数组对应
                                    bool hasColor = collocation.colorArray != null && collocation.colorArray.Count > collocation.colorArray_index;
                                    if (hasColor)
                                    {
                                        var color = collocation.colorArray[collocation.colorArray_index];
                                        col_item2Json["color_data"]["has_color"] = "true";
                                        col_item2Json["color_data"]["color_id"] = color.id;
                                        col_item2Json["color_data"]["color_name"] = color.color_name;
                                        col_item2Json["p_price"] = color.price;
                                        if (isPair)
                                        {
                                            col_item2Json["p_count"] = color.right_count + color.left_count;
                                        }
                                        else
                                        {
                                            col_item2Json["p_count"] = color.count;
                                        }
                                    }
                                    else
                                    {
                                        col_item2Json["color_data"]["has_color"] = "false";
                                        col_item2Json["color_data"]["color_id"] = "-1";
                                        col_item2Json["color_data"]["color_name"] = "null";
                                        col_item2Json["p_price"] = collocation.promotion_sale_price;
                                        col_item2Json["p_count"] = isPair ? 2 : 1;
                                    }
                                    JsonData colCustomized = new JsonData();
                                    col_item2Json["customized_data"] = colCustomized;
                                    colCustomized["has_data"] = collocation.has_data ? "true" : "false";
                                    bool hasFillIn = attribute.is_fillin;
                                    setOptometryType(colCustomized, hasFillIn, attribute.is_myopic);
                                    colCustomized["has_special"] = attribute.BuyState == BuyTypeManager.Customized ? "true" : "false";
                                    if (isPair)
                                    {
                                        colCustomized["l_eye"] = new JsonData();
                                        colCustomized["l_eye"]["has_l"] = "true";
                                        colCustomized["l_eye"]["l_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].left_count : 1;
                                        colCustomized["r_eye"] = new JsonData();
                                        colCustomized["r_eye"]["has_r"] = "true";
                                        colCustomized["r_eye"]["r_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].right_count : 1;
                                    }
                                    else
                                    {
                                        setEmptyEyes(colCustomized);
                                    }
                                    colCustomized["face_width"] = attribute.face_width;
                                    colCustomized["legs_length"] = attribute.glasses_legs_length;
                                    colCustomized["nasal_spacin"] = attribute.nasal_spacin;
                                    if (hasFillIn)
                                    {
                                        colCustomized["l_sph"] = attribute.l_sph;
                                        colCustomized["r_sph"] = attribute.r_sph;
                                        colCustomized["pd"] = attribute.pd;
                                    }
                                    else
                                    {
                                        colCustomized["l_sph"] = "";
                                        colCustomized["r_sph"] = "";
                                        colCustomized["pd"] = "";
                                    }
                                    if (hasFillIn && attribute.has_cyl)
                                    {
                                        colCustomized["cyl_data"] = new JsonData();
                                        colCustomized["cyl_data"]["has_cyl"] = "true";
                                        colCustomized["cyl_data"]["l_cyl"] = attribute.l_cyl;
                                        colCustomized["cyl_data"]["r_cyl"] = attribute.r_cyl;
                                        colCustomized["cyl_data"]["l_aixs"] = attribute.l_aixs;
                                        colCustomized["cyl_data"]["r_aixs"] = attribute.r_aixs;
                                    }
                                    else
                                    {
                                        setEmptyCylData(colCustomized);
                                    }
                                    if (hasFillIn && isFrameOrLensCollocation(collocation.collocationMonomerType))
                                    {
                                        colCustomized["r_nake_eye"] = attribute.r_nl;
                                        colCustomized["l_nake_eye"] = attribute.l_nl;
                                        colCustomized["pupil_height"] = attribute.pv;
                                        colCustomized["r_pupil_height"] = attribute.r_mpv;
                                        colCustomized["l_pupil_height"] = attribute.l_mpv;
                                        colCustomized["r_corneal_curvature"] = attribute.r_cc;
                                        colCustomized["l_corneal_curvature"] = attribute.l_cc;
                                        colCustomized["r_pd"] = attribute.r_mpd;
                                        colCustomized["l_pd"] = attribute.l_mpd;
                                        colCustomized["r_corrected_vision"] = attribute.r_cv;
                                        colCustomized["l_corrected_vision"] = attribute.l_cv;
                                        colCustomized["r_strabismus_base"] = attribute.r_strabismus;
                                        colCustomized["l_strabismus_base"] = attribute.l_strabismus;
                                        colCustomized["r_pmf_add"] = attribute.r_pms;
                                        colCustomized["l_pmf_add"] = attribute.l_pms;
                                        colCustomized["remark"] = attribute.remarks;
                                    }
                                    else
                                    {
                                        setEmptyOptometryDetail(colCustomized);
                                    }
                                    item2Json["collocation_data"].Add(col_item2Json);
                                    hasCollocationArray = true;
                                }
                            }
                        }
                        if (!hasCollocationArray)
                        {
                            item2Json["collocation_data"].Add(new JsonData());
                        }

                        orderCountPrice += orderM[i].orderMonomer.orderPrite;
                        item2Json["order_prite"] = orderM[i].orderMonomer.orderPrite;

                        if (orderM.Length == 1 && QrcodeTemplate == QrcodeTemplateTypeMananger.SCANCODE_PAYMENT && situ.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                        {
                            if (situ.tarsierAisle != null)
                            {
                                TARSIERAisle = ScriptCoreU.AnonymousCoreU.Clone<TarsierAisleManager>(situ.tarsierAisle);
                            }
                            else
                            {
                                IsStopPusherConnect = true;
                                CloseOrderPanel();
                                return;
                            }
                        }
                    }
                    else if (orderM[i].orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                    {
                        // This branch handles a functional-glasses row. It follows the same frame
                        // layout, with CommodityEntity_Functionalglasses, CommodityOrder_Frame and
                        // its own order_code.
                        CommodityEntity_Functionalglasses situ = orderM[i].orderMonomer.CommodityEntity as CommodityEntity_Functionalglasses;
                        CommodityOrder_Frame cf = orderM[i].orderMonomer.CommodityOrder as CommodityOrder_Frame;
                        item2Json["order_code"] = "功能镜";
                        item2Json["order_key"] = orderM[i].orderMonomer.key;//订单key
                        item2Json["product_id"] = situ.product_id;
                        if (situ.tarsierAisle != null)
                        {
                            item2Json["aisle_id"] = situ.tarsierAisle.aisle_id;
                        }
                        else
                        {
                            item2Json["aisle_id"] = "-1";
                        }
                        item2Json["color_data"] = new JsonData();
                        item2Json["color_data"]["has_color"] = "true";
                        item2Json["color_data"]["color_id"] = cf.color_id;
                        item2Json["color_data"]["color_name"] = cf.color_name;
                        if (situ.promotion_sale_price != "-1")
                        {
                            item2Json["p_price"] = situ.promotion_sale_price;
                        }
                        else
                        {
                            item2Json["p_price"] = situ.sale_price;
                        }
                        item2Json["p_count"] = cf.count;
                        fillFrameCustomizedData(item2Json, cf, situ.has_limit_data);
                        appendGiftData(item2Json, situ.entityGiftArray);

                        item2Json["collocation_data"] = new JsonData();
                        bool hasCollocationArray = false;
                        if (situ.collocationMonomer != null && situ.collocationMonomer.Count >= 1)
                        {
                            for (int co = 0; co < situ.collocationMonomer.Count; co++)
                            {
                                var collocation = situ.collocationMonomer[co];
                                var attribute = collocation.collocationMonomer_OrderAttribute;
                                if (collocation.isSelect && attribute != null && attribute.BuyState != BuyTypeManager.MustNot)
                                {
                                    JsonData col_item2Json = new JsonData();
                                    col_item2Json["order_code"] = getCollocationOrderCode(collocation.collocationMonomerType);
                                    col_item2Json["product_id"] = collocation.product_id;
                                    col_item2Json["color_data"] = new JsonData();
                                    bool isPair = isPairCollocation(collocation.collocationMonomerType);
                                    //这个地方要确保三个数组对应
                                    bool hasColor = collocation.colorArray != null && collocation.colorArray.Count > collocation.colorArray_index;
                                    if (hasColor)
                                    {
                                        var color = collocation.colorArray[collocation.colorArray_index];
                                        col_item2Json["color_data"]["has_color"] = "true";
                                        col_item2Json["color_data"]["color_id"] = color.id;
                                        col_item2Json["color_data"]["color_name"] = color.color_name;
                                        col_item2Json["p_price"] = color.price;
                                        if (isPair)
                                        {
                                            col_item2Json["p_count"] = color.right_count + color.left_count;
                                        }
                                        else
                                        {
                                            col_item2Json["p_count"] = color.count;
                                        }
                                    }
                                    else
                                    {
                                        col_item2Json["color_data"]["has_color"] = "false";
                                        col_item2Json["color_data"]["color_id"] = "-1";
                                        col_item2Json["color_data"]["color_name"] = "null";
                                        col_item2Json["p_price"] = collocation.promotion_sale_price;
                                        col_item2Json["p_count"] = isPair ? 2 : 1;
                                    }
                                    JsonData colCustomized = new JsonData();
                                    col_item2Json["customized_data"] = colCustomized;
                                    colCustomized["has_data"] = collocation.has_data ? "true" : "false";
                                    bool hasFillIn = attribute.is_fillin;
                                    setOptometryType(colCustomized, hasFillIn, attribute.is_myopic);
                                    colCustomized["has_special"] = attribute.BuyState == BuyTypeManager.Customized ? "true" : "false";
                                    if (isPair)
                                    {
                                        colCustomized["l_eye"] = new JsonData();
                                        colCustomized["l_eye"]["has_l"] = "true";
                                        colCustomized["l_eye"]["l_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].left_count : 1;
                                        colCustomized["r_eye"] = new JsonData();
                                        colCustomized["r_eye"]["has_r"] = "true";
                                        colCustomized["r_eye"]["r_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].right_count : 1;
                                    }
                                    else
                                    {
                                        setEmptyEyes(colCustomized);
                                    }
                                    colCustomized["face_width"] = attribute.face_width;
                                    colCustomized["legs_length"] = attribute.glasses_legs_length;
                                    colCustomized["nasal_spacin"] = attribute.nasal_spacin;
                                    if (hasFillIn)
                                    {
                                        colCustomized["l_sph"] = attribute.l_sph;
                                        colCustomized["r_sph"] = attribute.r_sph;
                                        colCustomized["pd"] = attribute.pd;
                                    }
                                    else
                                    {
                                        colCustomized["l_sph"] = "";
                                        colCustomized["r_sph"] = "";
                                        colCustomized["pd"] = "";
                                    }
                                    if (hasFillIn && attribute.has_cyl)
                                    {
                                        colCustomized["cyl_data"] = new JsonData();
                                        colCustomized["cyl_data"]["has_cyl"] = "true";
                                        colCustomized["cyl_data"]["l_cyl"] = attribute.l_cyl;
                                        colCustomized["cyl_data"]["r_cyl"] = attribute.r_cyl;
                                        colCustomized["cyl_data"]["l_aixs"] = attribute.l_aixs;
                                        colCustomized["cyl_data"]["r_aixs"] = attribute.r_aixs;
                                    }
                                    else
                                    {
                                        setEmptyCylData(colCustomized);
                                    }
                                    if (hasFillIn && isFrameOrLensCollocation(collocation.collocationMonomerType))
                                    {
                                        colCustomized["r_nake_eye"] = attribute.r_nl;
                                        colCustomized["l_nake_eye"] = attribute.l_nl;
                                        colCustomized["pupil_height"] = attribute.pv;
                                        colCustomized["r_pupil_height"] = attribute.r_mpv;
                                        colCustomized["l_pupil_height"] = attribute.l_mpv;
                                        colCustomized["r_corneal_curvature"] = attribute.r_cc;
                                        colCustomized["l_corneal_curvature"] = attribute.l_cc;
                                        colCustomized["r_pd"] = attribute.r_mpd;
                                        colCustomized["l_pd"] = attribute.l_mpd;
                                        colCustomized["r_corrected_vision"] = attribute.r_cv;
                                        colCustomized["l_corrected_vision"] = attribute.l_cv;
                                        colCustomized["r_strabismus_base"] = attribute.r_strabismus;
                                        colCustomized["l_strabismus_base"] = attribute.l_strabismus;
                                        colCustomized["r_pmf_add"] = attribute.r_pms;
                                        colCustomized["l_pmf_add"] = attribute.l_pms;
                                        colCustomized["remark"] = attribute.remarks;
                                    }
                                    else
                                    {
                                        setEmptyOptometryDetail(colCustomized);
                                    }
                                    item2Json["collocation_data"].Add(col_item2Json);
                                    hasCollocationArray = true;
                                }
                            }
                        }
                        if (!hasCollocationArray)
                        {
                            item2Json["collocation_data"].Add(new JsonData());
                        }

                        orderCountPrice += orderM[i].orderMonomer.orderPrite;
                        item2Json["order_prite"] = orderM[i].orderMonomer.orderPrite;

                        // This is the same single-controller check as in the other branches. Only
                        // the entity class differs, and the aisle is read from this functional
                        // entity.
                        if (orderM.Length == 1 && QrcodeTemplate == QrcodeTemplateTypeMananger.SCANCODE_PAYMENT && situ.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                        {
                            if (situ.tarsierAisle != null)
                            {
                                TARSIERAisle = ScriptCoreU.AnonymousCoreU.Clone<TarsierAisleManager>(situ.tarsierAisle);
                            }
                            else
                            {
                                IsStopPusherConnect = true;
                                CloseOrderPanel();
                                return;
                            }
                        }
                    }
                    else if (orderM[i].orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses)
                    {
                        // This branch handles a Transparentglasses row. The order is read as
                        // CommodityOrder_Invisibleglasses, and color_data is fixed to has_color
                        // "false", color_id "-1" and color_name "null" without reading any color
                        // from the order.
                        CommodityEntity_Transparentglasses situ = orderM[i].orderMonomer.CommodityEntity as CommodityEntity_Transparentglasses;
                        CommodityOrder_Invisibleglasses cf = orderM[i].orderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
                        item2Json["order_code"] = "透明隐形眼镜";
                        item2Json["order_key"] = orderM[i].orderMonomer.key;//订单key
                        item2Json["product_id"] = situ.product_id;
                        if (situ.tarsierAisle != null)
                        {
                            item2Json["aisle_id"] = situ.tarsierAisle.aisle_id;
                        }
                        else
                        {
                            item2Json["aisle_id"] = "-1";
                        }
                        item2Json["color_data"] = new JsonData();
                        item2Json["color_data"]["has_color"] = "false";
                        item2Json["color_data"]["color_id"] = "-1";
                        item2Json["color_data"]["color_name"] = "null";
                        if (situ.promotion_sale_price != "-1")
                        {
                            item2Json["p_price"] = situ.promotion_sale_price;
                        }
                        else
                        {
                            item2Json["p_price"] = situ.sale_price;
                        }
                        item2Json["p_count"] = cf.count;
                        // For these orders customized_data comes from fillInvisibleCustomizedData.
                        // That helper sends real per-eye counts and an optional cylinder block,
                        // but leaves pd and the extended prescription fields empty. It also writes
                        // relation_key as a single placeholder.
                        fillInvisibleCustomizedData(item2Json, cf);
                        appendGiftData(item2Json, situ.entityGiftArray);

                        item2Json["collocation_data"] = new JsonData();
                        bool hasCollocationArray = false;
                        if (situ.collocationMonomer != null && situ.collocationMonomer.Count >= 1)
                        {
                            for (int co = 0; co < situ.collocationMonomer.Count; co++)
                            {
                                var collocation = situ.collocationMonomer[co];
                                var attribute = collocation.collocationMonomer_OrderAttribute;
                                if (collocation.isSelect && attribute != null && attribute.BuyState != BuyTypeManager.MustNot)
                                {
                                    JsonData col_item2Json = new JsonData();
                                    col_item2Json["order_code"] = getCollocationOrderCode(collocation.collocationMonomerType);
                                    col_item2Json["product_id"] = collocation.product_id;
                                    col_item2Json["color_data"] = new JsonData();
                                    // A Transparentglasses add-on is a pair type but not a
                                    // frame-or-lens type. It therefore gets eye counts, plus
                                    // sphere and cylinder when filled in, while its extended block
                                    // is always empty.
                                    bool isPair = isPairCollocation(collocation.collocationMonomerType);
                                    //这个地方要确保三个数组对应
                                    bool hasColor = collocation.colorArray != null && collocation.colorArray.Count > collocation.colorArray_index;
                                    if (hasColor)
                                    {
                                        var color = collocation.colorArray[collocation.colorArray_index];
                                        col_item2Json["color_data"]["has_color"] = "true";
                                        col_item2Json["color_data"]["color_id"] = color.id;
                                        col_item2Json["color_data"]["color_name"] = color.color_name;
                                        col_item2Json["p_price"] = color.price;
                                        if (isPair)
                                        {
                                            col_item2Json["p_count"] = color.right_count + color.left_count;
                                        }
                                        else
                                        {
                                            col_item2Json["p_count"] = color.count;
                                        }
                                    }
                                    else
                                    {
                                        col_item2Json["color_data"]["has_color"] = "false";
                                        col_item2Json["color_data"]["color_id"] = "-1";
                                        col_item2Json["color_data"]["color_name"] = "null";
                                        col_item2Json["p_price"] = collocation.promotion_sale_price;
                                        col_item2Json["p_count"] = isPair ? 2 : 1;
                                    }
                                    JsonData colCustomized = new JsonData();
                                    col_item2Json["customized_data"] = colCustomized;
                                    colCustomized["has_data"] = collocation.has_data ? "true" : "false";
                                    bool hasFillIn = attribute.is_fillin;
                                    setOptometryType(colCustomized, hasFillIn, attribute.is_myopic);
                                    colCustomized["has_special"] = attribute.BuyState == BuyTypeManager.Customized ? "true" : "false";
                                    if (isPair)
                                    {
                                        colCustomized["l_eye"] = new JsonData();
                                        colCustomized["l_eye"]["has_l"] = "true";
                                        colCustomized["l_eye"]["l_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].left_count : 1;
                                        colCustomized["r_eye"] = new JsonData();
                                        colCustomized["r_eye"]["has_r"] = "true";
                                        colCustomized["r_eye"]["r_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].right_count : 1;
                                    }
                                    else
                                    {
                                        setEmptyEyes(colCustomized);
                                    }
                                    colCustomized["face_width"] = attribute.face_width;
                                    colCustomized["legs_length"] = attribute.glasses_legs_length;
                                    colCustomized["nasal_spacin"] = attribute.nasal_spacin;
                                    if (hasFillIn)
                                    {
                                        colCustomized["l_sph"] = attribute.l_sph;
                                        colCustomized["r_sph"] = attribute.r_sph;
                                        colCustomized["pd"] = attribute.pd;
                                    }
                                    else
                                    {
                                        colCustomized["l_sph"] = "";
                                        colCustomized["r_sph"] = "";
                                        colCustomized["pd"] = "";
                                    }
                                    if (hasFillIn && attribute.has_cyl)
                                    {
                                        colCustomized["cyl_data"] = new JsonData();
                                        colCustomized["cyl_data"]["has_cyl"] = "true";
                                        colCustomized["cyl_data"]["l_cyl"] = attribute.l_cyl;
                                        colCustomized["cyl_data"]["r_cyl"] = attribute.r_cyl;
                                        colCustomized["cyl_data"]["l_aixs"] = attribute.l_aixs;
                                        colCustomized["cyl_data"]["r_aixs"] = attribute.r_aixs;
                                    }
                                    else
                                    {
                                        setEmptyCylData(colCustomized);
                                    }
                                    if (hasFillIn && isFrameOrLensCollocation(collocation.collocationMonomerType))
                                    {
                                        colCustomized["r_nake_eye"] = attribute.r_nl;
                                        colCustomized["l_nake_eye"] = attribute.l_nl;
                                        colCustomized["pupil_height"] = attribute.pv;
                                        colCustomized["r_pupil_height"] = attribute.r_mpv;
                                        colCustomized["l_pupil_height"] = attribute.l_mpv;
                                        colCustomized["r_corneal_curvature"] = attribute.r_cc;
                                        colCustomized["l_corneal_curvature"] = attribute.l_cc;
                                        colCustomized["r_pd"] = attribute.r_mpd;
                                        colCustomized["l_pd"] = attribute.l_mpd;
                                        colCustomized["r_corrected_vision"] = attribute.r_cv;
                                        colCustomized["l_corrected_vision"] = attribute.l_cv;
                                        colCustomized["r_strabismus_base"] = attribute.r_strabismus;
                                        colCustomized["l_strabismus_base"] = attribute.l_strabismus;
                                        colCustomized["r_pmf_add"] = attribute.r_pms;
                                        colCustomized["l_pmf_add"] = attribute.l_pms;
                                        colCustomized["remark"] = attribute.remarks;
                                    }
                                    else
                                    {
                                        setEmptyOptometryDetail(colCustomized);
                                    }
                                    item2Json["collocation_data"].Add(col_item2Json);
                                    hasCollocationArray = true;
                                }
                            }
                        }
                        if (!hasCollocationArray)
                        {
                            item2Json["collocation_data"].Add(new JsonData());
                        }

                        orderCountPrice += orderM[i].orderMonomer.orderPrite;
                        item2Json["order_prite"] = orderM[i].orderMonomer.orderPrite;

                        if (orderM.Length == 1 && QrcodeTemplate == QrcodeTemplateTypeMananger.SCANCODE_PAYMENT && situ.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                        {
                            if (situ.tarsierAisle != null)
                            {
                                TARSIERAisle = ScriptCoreU.AnonymousCoreU.Clone<TarsierAisleManager>(situ.tarsierAisle);
                            }
                            else
                            {
                                IsStopPusherConnect = true;
                                CloseOrderPanel();
                                return;
                            }
                        }
                    }
                    else if (orderM[i].orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
                    {
                        CommodityEntity_Beautyglasses situ = orderM[i].orderMonomer.CommodityEntity as CommodityEntity_Beautyglasses;
                        CommodityOrder_Invisibleglasses cf = orderM[i].orderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
                        // This branch handles a Beautyglasses row. Unlike the Transparentglasses
                        // row, its color_data takes color_id and color_name from the order with
                        // has_color "true"; everything else goes through the same invisible
                        // helper.
                        item2Json["order_code"] = "彩色隐形眼镜";
                        item2Json["order_key"] = orderM[i].orderMonomer.key;//订单key
                        item2Json["product_id"] = situ.product_id;
                        if (situ.tarsierAisle != null)
                        {
                            item2Json["aisle_id"] = situ.tarsierAisle.aisle_id;
                        }
                        else
                        {
                            item2Json["aisle_id"] = "-1";
                        }
                        item2Json["color_data"] = new JsonData();
                        item2Json["color_data"]["has_color"] = "true";
                        item2Json["color_data"]["color_id"] = cf.color_id;
                        item2Json["color_data"]["color_name"] = cf.color_name;
                        if (situ.promotion_sale_price != "-1")
                        {
                            item2Json["p_price"] = situ.promotion_sale_price;
                        }
                        else
                        {
                            item2Json["p_price"] = situ.sale_price;
                        }
                        item2Json["p_count"] = cf.count;
                        fillInvisibleCustomizedData(item2Json, cf);
                        appendGiftData(item2Json, situ.entityGiftArray);

                        item2Json["collocation_data"] = new JsonData();
                        bool hasCollocationArray = false;
                        if (situ.collocationMonomer != null && situ.collocationMonomer.Count >= 1)
                        {
                            for (int co = 0; co < situ.collocationMonomer.Count; co++)
                            {
                                var collocation = situ.collocationMonomer[co];
                                var attribute = collocation.collocationMonomer_OrderAttribute;
                                if (collocation.isSelect && attribute != null && attribute.BuyState != BuyTypeManager.MustNot)
                                {
                                    JsonData col_item2Json = new JsonData();
                                    col_item2Json["order_code"] = getCollocationOrderCode(collocation.collocationMonomerType);
                                    col_item2Json["product_id"] = collocation.product_id;
                                    col_item2Json["color_data"] = new JsonData();
                                    bool isPair = isPairCollocation(collocation.collocationMonomerType);
                                    //这个地方要确保三个数组对应
                                    bool hasColor = collocation.colorArray != null && collocation.colorArray.Count > collocation.colorArray_index;
                                    if (hasColor)
                                    {
                                        var color = collocation.colorArray[collocation.colorArray_index];
                                        col_item2Json["color_data"]["has_color"] = "true";
                                        col_item2Json["color_data"]["color_id"] = color.id;
                                        col_item2Json["color_data"]["color_name"] = color.color_name;
                                        col_item2Json["p_price"] = color.price;
                                        if (isPair)
                                        {
                                            col_item2Json["p_count"] = color.right_count + color.left_count;
                                        }
                                        else
                                        {
                                            col_item2Json["p_count"] = color.count;
                                        }
                                    }
                                    else
                                    {
                                        col_item2Json["color_data"]["has_color"] = "false";
                                        col_item2Json["color_data"]["color_id"] = "-1";
                                        col_item2Json["color_data"]["color_name"] = "null";
                                        col_item2Json["p_price"] = collocation.promotion_sale_price;
                                        col_item2Json["p_count"] = isPair ? 2 : 1;
                                    }
                                    JsonData colCustomized = new JsonData();
                                    col_item2Json["customized_data"] = colCustomized;
                                    colCustomized["has_data"] = collocation.has_data ? "true" : "false";
                                    bool hasFillIn = attribute.is_fillin;
                                    setOptometryType(colCustomized, hasFillIn, attribute.is_myopic);
                                    colCustomized["has_special"] = attribute.BuyState == BuyTypeManager.Customized ? "true" : "false";
                                    if (isPair)
                                    {
                                        colCustomized["l_eye"] = new JsonData();
                                        colCustomized["l_eye"]["has_l"] = "true";
                                        colCustomized["l_eye"]["l_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].left_count : 1;
                                        colCustomized["r_eye"] = new JsonData();
                                        colCustomized["r_eye"]["has_r"] = "true";
                                        colCustomized["r_eye"]["r_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].right_count : 1;
                                    }
                                    else
                                    {
                                        setEmptyEyes(colCustomized);
                                    }
                                    colCustomized["face_width"] = attribute.face_width;
                                    colCustomized["legs_length"] = attribute.glasses_legs_length;
                                    colCustomized["nasal_spacin"] = attribute.nasal_spacin;
                                    if (hasFillIn)
                                    {
                                        colCustomized["l_sph"] = attribute.l_sph;
                                        colCustomized["r_sph"] = attribute.r_sph;
                                        colCustomized["pd"] = attribute.pd;
                                    }
                                    else
                                    {
                                        colCustomized["l_sph"] = "";
                                        colCustomized["r_sph"] = "";
                                        colCustomized["pd"] = "";
                                    }
                                    if (hasFillIn && attribute.has_cyl)
                                    {
                                        colCustomized["cyl_data"] = new JsonData();
                                        colCustomized["cyl_data"]["has_cyl"] = "true";
                                        colCustomized["cyl_data"]["l_cyl"] = attribute.l_cyl;
                                        colCustomized["cyl_data"]["r_cyl"] = attribute.r_cyl;
                                        colCustomized["cyl_data"]["l_aixs"] = attribute.l_aixs;
                                        colCustomized["cyl_data"]["r_aixs"] = attribute.r_aixs;
                                    }
                                    else
                                    {
                                        setEmptyCylData(colCustomized);
                                    }
                                    if (hasFillIn && isFrameOrLensCollocation(collocation.collocationMonomerType))
                                    {
                                        colCustomized["r_nake_eye"] = attribute.r_nl;
                                        colCustomized["l_nake_eye"] = attribute.l_nl;
                                        colCustomized["pupil_height"] = attribute.pv;
                                        colCustomized["r_pupil_height"] = attribute.r_mpv;
                                        colCustomized["l_pupil_height"] = attribute.l_mpv;
                                        colCustomized["r_corneal_curvature"] = attribute.r_cc;
                                        colCustomized["l_corneal_curvature"] = attribute.l_cc;
                                        colCustomized["r_pd"] = attribute.r_mpd;
                                        colCustomized["l_pd"] = attribute.l_mpd;
                                        colCustomized["r_corrected_vision"] = attribute.r_cv;
                                        colCustomized["l_corrected_vision"] = attribute.l_cv;
                                        colCustomized["r_strabismus_base"] = attribute.r_strabismus;
                                        colCustomized["l_strabismus_base"] = attribute.l_strabismus;
                                        colCustomized["r_pmf_add"] = attribute.r_pms;
                                        colCustomized["l_pmf_add"] = attribute.l_pms;
                                        colCustomized["remark"] = attribute.remarks;
                                    }
                                    else
                                    {
                                        setEmptyOptometryDetail(colCustomized);
                                    }
                                    item2Json["collocation_data"].Add(col_item2Json);
                                    hasCollocationArray = true;
                                }
                            }
                        }
                        if (!hasCollocationArray)
                        {
                            item2Json["collocation_data"].Add(new JsonData());
                        }

                        orderCountPrice += orderM[i].orderMonomer.orderPrite;
                        item2Json["order_prite"] = orderM[i].orderMonomer.orderPrite;

                        if (orderM.Length == 1 && QrcodeTemplate == QrcodeTemplateTypeMananger.SCANCODE_PAYMENT && situ.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                        {
                            if (situ.tarsierAisle != null)
                            {
                                TARSIERAisle = ScriptCoreU.AnonymousCoreU.Clone<TarsierAisleManager>(situ.tarsierAisle);
                            }
                            else
                            {
                                IsStopPusherConnect = true;
                                CloseOrderPanel();
                                return;
                            }
                        }
                    }
                    else if (orderM[i].orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                    {
                        // This branch handles a Lens row, built inline instead of through a
                        // helper. It mixes the invisible layout, with per-eye counts and empty fit
                        // measurements, and the frame layout, with the full prescription when
                        // has_optometry is set.
                        CommodityEntity_Lens situ = orderM[i].orderMonomer.CommodityEntity as CommodityEntity_Lens;
                        CommodityOrder_Lens cf = orderM[i].orderMonomer.CommodityOrder as CommodityOrder_Lens;
                        item2Json["order_code"] = "镜片";
                        item2Json["order_key"] = orderM[i].orderMonomer.key;//订单key
                        item2Json["product_id"] = situ.product_id;
                        if (situ.tarsierAisle != null)
                        {
                            item2Json["aisle_id"] = situ.tarsierAisle.aisle_id;
                        }
                        else
                        {
                            item2Json["aisle_id"] = "-1";
                        }
                        item2Json["color_data"] = new JsonData();
                        item2Json["color_data"]["has_color"] = "true";
                        item2Json["color_data"]["color_id"] = cf.color_id;
                        item2Json["color_data"]["color_name"] = cf.color_name;
                        if (situ.promotion_sale_price != "-1")
                        {
                            item2Json["p_price"] = situ.promotion_sale_price;
                        }
                        else
                        {
                            item2Json["p_price"] = situ.sale_price;
                        }
                        item2Json["p_count"] = cf.count;

                        JsonData customized = new JsonData();
                        item2Json["customized_data"] = customized;
                        // has_data is fixed to "true" for lens orders, whatever the entity's flags
                        // say.
                        customized["has_data"] = "true";
                        bool hasOpt = cf.has_optometry;
                        setOptometryType(customized, hasOpt, cf.has_myopic);
                        customized["has_special"] = cf.has_special ? "true" : "false";

                        customized["l_eye"] = new JsonData();
                        // has_l and has_r follow the counts. For example, l_eye_count 0 and
                        // r_eye_count 2 give has_l "false" with l_count 0 and has_r "true" with
                        // r_count 2.
                        customized["l_eye"]["has_l"] = cf.l_eye_count != 0 ? "true" : "false";
                        customized["l_eye"]["l_count"] = cf.l_eye_count;
                        customized["r_eye"] = new JsonData();
                        customized["r_eye"]["has_r"] = cf.r_eye_count != 0 ? "true" : "false";
                        customized["r_eye"]["r_count"] = cf.r_eye_count;

                        // Lens orders carry no fit measurements, so these three keys are always
                        // empty strings.
                        customized["face_width"] = "";
                        customized["legs_length"] = "";
                        customized["nasal_spacin"] = "";

                        // When has_optometry is set, sphere, pd, cylinder and every extended field
                        // are taken from the order, and cyl_data reports has_cyl "true" without a
                        // separate cylinder flag. Without optometry, all prescription keys are
                        // empty.
                        if (hasOpt)
                        {
                            customized["l_sph"] = cf.l_sph;
                            customized["r_sph"] = cf.r_sph;
                            customized["pd"] = cf.pd;
                            customized["cyl_data"] = new JsonData();
                            customized["cyl_data"]["has_cyl"] = "true";
                            customized["cyl_data"]["l_cyl"] = cf.l_cyl;
                            customized["cyl_data"]["r_cyl"] = cf.r_cyl;
                            customized["cyl_data"]["l_aixs"] = cf.l_aixs;
                            customized["cyl_data"]["r_aixs"] = cf.r_aixs;
                            customized["r_nake_eye"] = cf.r_nl;
                            customized["l_nake_eye"] = cf.l_nl;
                            customized["pupil_height"] = cf.pv;
                            customized["r_pupil_height"] = cf.r_mpv;
                            customized["l_pupil_height"] = cf.l_mpv;
                            customized["r_corneal_curvature"] = cf.r_cc;
                            customized["l_corneal_curvature"] = cf.l_cc;
                            customized["r_pd"] = cf.r_mpd;
                            customized["l_pd"] = cf.l_mpd;
                            customized["r_corrected_vision"] = cf.r_cv;
                            customized["l_corrected_vision"] = cf.l_cv;
                            customized["r_strabismus_base"] = cf.r_strabismus;
                            customized["l_strabismus_base"] = cf.l_strabismus;
                            customized["r_pmf_add"] = cf.r_pms;
                            customized["l_pmf_add"] = cf.l_pms;
                            customized["remark"] = cf.remarks;
                        }
                        else
                        {
                            customized["l_sph"] = "";
                            customized["r_sph"] = "";
                            customized["pd"] = "";
                            setEmptyCylData(customized);
                            setEmptyOptometryDetail(customized);
                        }
                        // relation_key is a one-element array. It holds the order's relationKey
                        // when that string has non-whitespace content, and one empty placeholder
                        // otherwise. The check trims but the stored value is not trimmed, so " k1
                        // " is sent with its spaces.
                        item2Json["relation_key"] = new JsonData();
                        bool hasRelationKeyArray = false;
                        if (cf.relationKey != null && cf.relationKey.Trim() != "")
                        {
                            item2Json["relation_key"].Add(cf.relationKey);
                            hasRelationKeyArray = true;
                        }
                        if (!hasRelationKeyArray)
                        {
                            item2Json["relation_key"].Add(new JsonData());
                        }

                        appendGiftData(item2Json, situ.entityGiftArray);

                        item2Json["collocation_data"] = new JsonData();
                        bool hasCollocationArray = false;
                        if (situ.collocationMonomer != null && situ.collocationMonomer.Count >= 1)
                        {
                            for (int co = 0; co < situ.collocationMonomer.Count; co++)
                            {
                                var collocation = situ.collocationMonomer[co];
                                var attribute = collocation.collocationMonomer_OrderAttribute;
                                if (collocation.isSelect && attribute != null && attribute.BuyState != BuyTypeManager.MustNot)
                                {
                                    JsonData col_item2Json = new JsonData();
                                    col_item2Json["order_code"] = getCollocationOrderCode(collocation.collocationMonomerType);
                                    col_item2Json["product_id"] = collocation.product_id;
                                    col_item2Json["color_data"] = new JsonData();
                                    // A Lens add-on is both a pair type and a frame-or-lens type.
                                    // When filled in, it is the only add-on kind that receives eye
                                    // counts and the extended prescription block together.
                                    bool isPair = isPairCollocation(collocation.collocationMonomerType);
                                    //这个地方要确保三个数组对应
                                    bool hasColor = collocation.colorArray != null && collocation.colorArray.Count > collocation.colorArray_index;
                                    if (hasColor)
                                    {
                                        var color = collocation.colorArray[collocation.colorArray_index];
                                        col_item2Json["color_data"]["has_color"] = "true";
                                        col_item2Json["color_data"]["color_id"] = color.id;
                                        col_item2Json["color_data"]["color_name"] = color.color_name;
                                        col_item2Json["p_price"] = color.price;
                                        if (isPair)
                                        {
                                            col_item2Json["p_count"] = color.right_count + color.left_count;
                                        }
                                        else
                                        {
                                            col_item2Json["p_count"] = color.count;
                                        }
                                    }
                                    else
                                    {
                                        col_item2Json["color_data"]["has_color"] = "false";
                                        col_item2Json["color_data"]["color_id"] = "-1";
                                        col_item2Json["color_data"]["color_name"] = "null";
                                        col_item2Json["p_price"] = collocation.promotion_sale_price;
                                        col_item2Json["p_count"] = isPair ? 2 : 1;
                                    }
                                    JsonData colCustomized = new JsonData();
                                    col_item2Json["customized_data"] = colCustomized;
                                    colCustomized["has_data"] = collocation.has_data ? "true" : "false";
                                    bool hasFillIn = attribute.is_fillin;
                                    setOptometryType(colCustomized, hasFillIn, attribute.is_myopic);
                                    colCustomized["has_special"] = attribute.BuyState == BuyTypeManager.Customized ? "true" : "false";
                                    if (isPair)
                                    {
                                        colCustomized["l_eye"] = new JsonData();
                                        colCustomized["l_eye"]["has_l"] = "true";
                                        colCustomized["l_eye"]["l_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].left_count : 1;
                                        colCustomized["r_eye"] = new JsonData();
                                        colCustomized["r_eye"]["has_r"] = "true";
                                        colCustomized["r_eye"]["r_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].right_count : 1;
                                    }
                                    else
                                    {
                                        setEmptyEyes(colCustomized);
                                    }
                                    colCustomized["face_width"] = attribute.face_width;
                                    colCustomized["legs_length"] = attribute.glasses_legs_length;
                                    colCustomized["nasal_spacin"] = attribute.nasal_spacin;
                                    if (hasFillIn)
                                    {
                                        colCustomized["l_sph"] = attribute.l_sph;
                                        colCustomized["r_sph"] = attribute.r_sph;
                                        colCustomized["pd"] = attribute.pd;
                                    }
                                    else
                                    {
                                        colCustomized["l_sph"] = "";
                                        colCustomized["r_sph"] = "";
                                        colCustomized["pd"] = "";
                                    }
                                    if (hasFillIn && attribute.has_cyl)
                                    {
                                        colCustomized["cyl_data"] = new JsonData();
                                        colCustomized["cyl_data"]["has_cyl"] = "true";
                                        colCustomized["cyl_data"]["l_cyl"] = attribute.l_cyl;
                                        colCustomized["cyl_data"]["r_cyl"] = attribute.r_cyl;
                                        colCustomized["cyl_data"]["l_aixs"] = attribute.l_aixs;
                                        colCustomized["cyl_data"]["r_aixs"] = attribute.r_aixs;
                                    }
                                    else
                                    {
                                        setEmptyCylData(colCustomized);
                                    }
                                    if (hasFillIn && isFrameOrLensCollocation(collocation.collocationMonomerType))
                                    {
                                        colCustomized["r_nake_eye"] = attribute.r_nl;
                                        colCustomized["l_nake_eye"] = attribute.l_nl;
                                        colCustomized["pupil_height"] = attribute.pv;
                                        colCustomized["r_pupil_height"] = attribute.r_mpv;
                                        colCustomized["l_pupil_height"] = attribute.l_mpv;
                                        colCustomized["r_corneal_curvature"] = attribute.r_cc;
                                        colCustomized["l_corneal_curvature"] = attribute.l_cc;
                                        colCustomized["r_pd"] = attribute.r_mpd;
                                        colCustomized["l_pd"] = attribute.l_mpd;
                                        colCustomized["r_corrected_vision"] = attribute.r_cv;
                                        colCustomized["l_corrected_vision"] = attribute.l_cv;
                                        colCustomized["r_strabismus_base"] = attribute.r_strabismus;
                                        colCustomized["l_strabismus_base"] = attribute.l_strabismus;
                                        colCustomized["r_pmf_add"] = attribute.r_pms;
                                        colCustomized["l_pmf_add"] = attribute.l_pms;
                                        colCustomized["remark"] = attribute.remarks;
                                    }
                                    else
                                    {
                                        setEmptyOptometryDetail(colCustomized);
                                    }
                                    item2Json["collocation_data"].Add(col_item2Json);
                                    hasCollocationArray = true;
                                }
                            }
                        }
                        if (!hasCollocationArray)
                        {
                            item2Json["collocation_data"].Add(new JsonData());
                        }

                        orderCountPrice += orderM[i].orderMonomer.orderPrite;
                        item2Json["order_prite"] = orderM[i].orderMonomer.orderPrite;

                        if (orderM.Length == 1 && QrcodeTemplate == QrcodeTemplateTypeMananger.SCANCODE_PAYMENT && situ.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                        {
                            if (situ.tarsierAisle != null)
                            {
                                TARSIERAisle = ScriptCoreU.AnonymousCoreU.Clone<TarsierAisleManager>(situ.tarsierAisle);
                            }
                            else
                            {
                                IsStopPusherConnect = true;
                                CloseOrderPanel();
                                return;
                            }
                        }
                    }
                    else if (orderM[i].orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Nursing)
                    {
                        // This branch handles a Nursing row: no color, no prescription and no
                        // eyes. Every customized_data key is still written with its empty or false
                        // value, so the object has the same keys as in the other branches.
                        CommodityEntity_Nursing situ = orderM[i].orderMonomer.CommodityEntity as CommodityEntity_Nursing;
                        CommodityOrder_Nursing cf = orderM[i].orderMonomer.CommodityOrder as CommodityOrder_Nursing;
                        item2Json["order_code"] = "护理产品";
                        item2Json["order_key"] = orderM[i].orderMonomer.key;//订单key
                        item2Json["product_id"] = situ.product_id;
                        if (situ.tarsierAisle != null)
                        {
                            item2Json["aisle_id"] = situ.tarsierAisle.aisle_id;
                        }
                        else
                        {
                            item2Json["aisle_id"] = "-1";
                        }
                        item2Json["color_data"] = new JsonData();
                        item2Json["color_data"]["has_color"] = "false";
                        item2Json["color_data"]["color_id"] = "-1";
                        item2Json["color_data"]["color_name"] = "null";
                        if (situ.promotion_sale_price != "-1")
                        {
                            item2Json["p_price"] = situ.promotion_sale_price;
                        }
                        else
                        {
                            item2Json["p_price"] = situ.sale_price;
                        }
                        item2Json["p_count"] = cf.count;

                        JsonData customized = new JsonData();
                        item2Json["customized_data"] = customized;
                        customized["has_data"] = "false";
                        // Passing false here yields has_optometry "false", optometry_type 3 and
                        // has_myopic "true", the same three values as any item without optometry.
                        setOptometryType(customized, false, false);
                        customized["has_special"] = "false";
                        setEmptyEyes(customized);
                        customized["face_width"] = "";
                        customized["legs_length"] = "";
                        customized["nasal_spacin"] = "";
                        customized["l_sph"] = "";
                        customized["r_sph"] = "";
                        customized["pd"] = "";
                        setEmptyCylData(customized);
                        setEmptyOptometryDetail(customized);

                        // Nursing orders have no relation keys, so relation_key holds exactly one
                        // empty element.
                        item2Json["relation_key"] = new JsonData();
                        item2Json["relation_key"].Add(new JsonData());

                        appendGiftData(item2Json, situ.entityGiftArray);

                        item2Json["collocation_data"] = new JsonData();
                        bool hasCollocationArray = false;
                        if (situ.collocationMonomer != null && situ.collocationMonomer.Count >= 1)
                        {
                            for (int co = 0; co < situ.collocationMonomer.Count; co++)
                            {
                                var collocation = situ.collocationMonomer[co];
                                var attribute = collocation.collocationMonomer_OrderAttribute;
                                if (collocation.isSelect && attribute != null && attribute.BuyState != BuyTypeManager.MustNot)
                                {
                                    JsonData col_item2Json = new JsonData();
                                    col_item2Json["order_code"] = getCollocationOrderCode(collocation.collocationMonomerType);
                                    col_item2Json["product_id"] = collocation.product_id;
                                    col_item2Json["color_data"] = new JsonData();
                                    bool isPair = isPairCollocation(collocation.collocationMonomerType);
                                    //这个地方要确保三个数组对应
                                    bool hasColor = collocation.colorArray != null && collocation.colorArray.Count > collocation.colorArray_index;
                                    if (hasColor)
                                    {
                                        var color = collocation.colorArray[collocation.colorArray_index];
                                        col_item2Json["color_data"]["has_color"] = "true";
                                        col_item2Json["color_data"]["color_id"] = color.id;
                                        col_item2Json["color_data"]["color_name"] = color.color_name;
                                        col_item2Json["p_price"] = color.price;
                                        if (isPair)
                                        {
                                            col_item2Json["p_count"] = color.right_count + color.left_count;
                                        }
                                        else
                                        {
                                            col_item2Json["p_count"] = color.count;
                                        }
                                    }
                                    else
                                    {
                                        col_item2Json["color_data"]["has_color"] = "false";
                                        col_item2Json["color_data"]["color_id"] = "-1";
                                        col_item2Json["color_data"]["color_name"] = "null";
                                        col_item2Json["p_price"] = collocation.promotion_sale_price;
                                        col_item2Json["p_count"] = isPair ? 2 : 1;
                                    }
                                    JsonData colCustomized = new JsonData();
                                    col_item2Json["customized_data"] = colCustomized;
                                    colCustomized["has_data"] = collocation.has_data ? "true" : "false";
                                    bool hasFillIn = attribute.is_fillin;
                                    setOptometryType(colCustomized, hasFillIn, attribute.is_myopic);
                                    colCustomized["has_special"] = attribute.BuyState == BuyTypeManager.Customized ? "true" : "false";
                                    if (isPair)
                                    {
                                        colCustomized["l_eye"] = new JsonData();
                                        colCustomized["l_eye"]["has_l"] = "true";
                                        colCustomized["l_eye"]["l_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].left_count : 1;
                                        colCustomized["r_eye"] = new JsonData();
                                        colCustomized["r_eye"]["has_r"] = "true";
                                        colCustomized["r_eye"]["r_count"] = hasColor ? collocation.colorArray[collocation.colorArray_index].right_count : 1;
                                    }
                                    else
                                    {
                                        setEmptyEyes(colCustomized);
                                    }
                                    colCustomized["face_width"] = attribute.face_width;
                                    colCustomized["legs_length"] = attribute.glasses_legs_length;
                                    colCustomized["nasal_spacin"] = attribute.nasal_spacin;
                                    if (hasFillIn)
                                    {
                                        colCustomized["l_sph"] = attribute.l_sph;
                                        colCustomized["r_sph"] = attribute.r_sph;
                                        colCustomized["pd"] = attribute.pd;
                                    }
                                    else
                                    {
                                        colCustomized["l_sph"] = "";
                                        colCustomized["r_sph"] = "";
                                        colCustomized["pd"] = "";
                                    }
                                    if (hasFillIn && attribute.has_cyl)
                                    {
                                        colCustomized["cyl_data"] = new JsonData();
                                        colCustomized["cyl_data"]["has_cyl"] = "true";
                                        colCustomized["cyl_data"]["l_cyl"] = attribute.l_cyl;
                                        colCustomized["cyl_data"]["r_cyl"] = attribute.r_cyl;
                                        colCustomized["cyl_data"]["l_aixs"] = attribute.l_aixs;
                                        colCustomized["cyl_data"]["r_aixs"] = attribute.r_aixs;
                                    }
                                    else
                                    {
                                        setEmptyCylData(colCustomized);
                                    }
                                    if (hasFillIn && isFrameOrLensCollocation(collocation.collocationMonomerType))
                                    {
                                        colCustomized["r_nake_eye"] = attribute.r_nl;
                                        colCustomized["l_nake_eye"] = attribute.l_nl;
                                        colCustomized["pupil_height"] = attribute.pv;
                                        colCustomized["r_pupil_height"] = attribute.r_mpv;
                                        colCustomized["l_pupil_height"] = attribute.l_mpv;
                                        colCustomized["r_corneal_curvature"] = attribute.r_cc;
                                        colCustomized["l_corneal_curvature"] = attribute.l_cc;
                                        colCustomized["r_pd"] = attribute.r_mpd;
                                        colCustomized["l_pd"] = attribute.l_mpd;
                                        colCustomized["r_corrected_vision"] = attribute.r_cv;
                                        colCustomized["l_corrected_vision"] = attribute.l_cv;
                                        colCustomized["r_strabismus_base"] = attribute.r_strabismus;
                                        colCustomized["l_strabismus_base"] = attribute.l_strabismus;
                                        colCustomized["r_pmf_add"] = attribute.r_pms;
                                        colCustomized["l_pmf_add"] = attribute.l_pms;
                                        colCustomized["remark"] = attribute.remarks;
                                    }
                                    else
                                    {
                                        setEmptyOptometryDetail(colCustomized);
                                    }
                                    item2Json["collocation_data"].Add(col_item2Json);
                                    hasCollocationArray = true;
                                }
                            }
                        }
                        if (!hasCollocationArray)
                        {
                            item2Json["collocation_data"].Add(new JsonData());
                        }

                        orderCountPrice += orderM[i].orderMonomer.orderPrite;
                        item2Json["order_prite"] = orderM[i].orderMonomer.orderPrite;

                        if (orderM.Length == 1 && QrcodeTemplate == QrcodeTemplateTypeMananger.SCANCODE_PAYMENT && situ.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                        {
                            if (situ.tarsierAisle != null)
                            {
                                TARSIERAisle = ScriptCoreU.AnonymousCoreU.Clone<TarsierAisleManager>(situ.tarsierAisle);
                            }
                            else
                            {
                                IsStopPusherConnect = true;
                                CloseOrderPanel();
                                return;
                            }
                        }
                    }

                    // item2Json is always a freshly created object at this point. This therefore
                    // appends every row that passed the orderItem filter, including rows whose
                    // type matched no branch.
                    if (item2Json != null)
                    {
                        reqJson["order_data"].Add(item2Json);
                    }
                }
            }
        }
        // The total is written as a float after all rows are processed. It stays 0 when no
        // controller passed the filter.
        reqJson["order_count_price"] = orderCountPrice;

        // tracker_data groups the face-tracker points under three objects that share the same
        // keys, plus the tracker version.
        JsonData trackData = new JsonData();

        //点的数据

        JsonData points2DJson = new JsonData();
        JsonData points3dJson = new JsonData();

        JsonData points3dRelativeJson = new JsonData();
        try
        {
            // data holds pairs of ints that name each point. Point i uses data[2i] and data[2i+1]
            // as its key, FeaturePoints2D[2i] and [2i+1] as its 2D coordinates, and [3i] to [3i+2]
            // of both 3D arrays. For example, data starting {5, 12} makes key "5_12" for point 0,
            // with "(x,y)" from FeaturePoints2D[0] and [1]. An odd length drops the last int,
            // since the loop runs data.Length / 2 times.
            for (int i = 0; i < data.Length / 2; i++)
            {
                points2DJson[data[i * 2] + "_" + data[i * 2 + 1]] = "(" + FeaturePoints2D[i * 2] + "," + FeaturePoints2D[i * 2 + 1] + ")";
                points3dJson[data[i * 2] + "_" + data[i * 2 + 1]] = "(" + FeaturePoints3D[i * 3] + "," + FeaturePoints3D[i * 3 + 1] + "," + FeaturePoints3D[i * 3 + 2] + ")";
                points3dRelativeJson[data[i * 2] + "_" + data[i * 2 + 1]] = "(" + FeaturePoints3DRelative[i * 3] + "," + FeaturePoints3DRelative[i * 3 + 1] + "," + FeaturePoints3DRelative[i * 3 + 2] + ")";
            }
        }
        catch
        {
            // If any access above throws, for instance because a coordinate array is null or
            // shorter than data implies, every key is rewritten with zero coordinates. This loop
            // covers all keys, so no object ends up mixing real and zeroed points.
            for (int i = 0; i < data.Length / 2; i++)
            {
                points2DJson[data[i * 2] + "_" + data[i * 2 + 1]] = "(0,0)";
                points3dJson[data[i * 2] + "_" + data[i * 2 + 1]] = "(0,0,0)";
                points3dRelativeJson[data[i * 2] + "_" + data[i * 2 + 1]] = "(0,0,0)";
            }
        }

        // The tracker version comes from MainManager at submit time, alongside the three point
        // objects.
        trackData["version"] = MainManager.Instance.TrackerVersion;
        trackData["points2d"] = points2DJson;
        trackData["points3d"] = points3dJson;
        trackData["points3d_relative"] = points3dRelativeJson;

        reqJson["tracker_data"] = trackData;

        // The whole tree is serialized in one call, and this string is the only form of the
        // request passed on.
        reqData = reqJson.ToJson();

        try
        {
            // The coroutine runs on this MonoBehaviour and receives the JSON, the current
            // QrcodeTemplate and SubmitOrderCallback. The catch sees only exceptions thrown by
            // this call itself and just prints a message.
            StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqSubmitOrder(reqData, QrcodeTemplate, SubmitOrderCallback));
        }
        catch
        {
            print("不是json格式");
        }

    }

    /// <summary>
    /// Writes customized_data and relation_key for frame orders, and is used by the sunglasses,
    /// myopia and functional branches. hasLimitData becomes has_data, and has_optometry decides
    /// between copying the full prescription and sending empty values. The fit measurements are
    /// always copied from the order.
    /// </summary>
    private void fillFrameCustomizedData(JsonData item2Json, CommodityOrder_Frame cf, bool hasLimitData)
    {
        JsonData customized = new JsonData();
        item2Json["customized_data"] = customized;
        customized["has_data"] = hasLimitData ? "true" : "false";
        bool hasOpt = cf.has_optometry;
        setOptometryType(customized, hasOpt, cf.has_myopic);
        customized["has_special"] = cf.has_special ? "true" : "false";
        // Frame orders never send per-eye counts: both eyes are reported as "false" with count 0.
        setEmptyEyes(customized);

        customized["face_width"] = cf.face_width;
        customized["legs_length"] = cf.glasses_legs_length;
        customized["nasal_spacin"] = cf.nasal_spacin;

        // With optometry, cyl_data is always has_cyl "true" with the order's cylinder and axis
        // values. There is no has_cyl check here, unlike fillInvisibleCustomizedData.
        if (hasOpt)
        {
            customized["l_sph"] = cf.l_sph;
            customized["r_sph"] = cf.r_sph;
            customized["pd"] = cf.pd;
            customized["cyl_data"] = new JsonData();
            customized["cyl_data"]["has_cyl"] = "true";
            customized["cyl_data"]["l_cyl"] = cf.l_cyl;
            customized["cyl_data"]["r_cyl"] = cf.r_cyl;
            customized["cyl_data"]["l_aixs"] = cf.l_aixs;
            customized["cyl_data"]["r_aixs"] = cf.r_aixs;
            customized["r_nake_eye"] = cf.r_nl;
            customized["l_nake_eye"] = cf.l_nl;
            customized["pupil_height"] = cf.pv;
            customized["r_pupil_height"] = cf.r_mpv;
            customized["l_pupil_height"] = cf.l_mpv;
            customized["r_corneal_curvature"] = cf.r_cc;
            customized["l_corneal_curvature"] = cf.l_cc;
            customized["r_pd"] = cf.r_mpd;
            customized["l_pd"] = cf.l_mpd;
            customized["r_corrected_vision"] = cf.r_cv;
            customized["l_corrected_vision"] = cf.l_cv;
            customized["r_strabismus_base"] = cf.r_strabismus;
            customized["l_strabismus_base"] = cf.l_strabismus;
            customized["r_pmf_add"] = cf.r_pms;
            customized["l_pmf_add"] = cf.l_pms;
            customized["remark"] = cf.remarks;
        }
        else
        {
            customized["l_sph"] = "";
            customized["r_sph"] = "";
            customized["pd"] = "";
            setEmptyCylData(customized);
            setEmptyOptometryDetail(customized);
        }

        item2Json["relation_key"] = new JsonData();
        bool hasRelationKeyArray = false;
        // Each entry of relationKeyArr is added in order. For example, keys a and b give
        // relation_key [a, b], while a null or empty list leaves a single empty element.
        if (cf.relationKeyArr != null && cf.relationKeyArr.Count >= 1)
        {
            for (int it = 0; it < cf.relationKeyArr.Count; it++)
            {
                item2Json["relation_key"].Add(cf.relationKeyArr[it]);
                hasRelationKeyArray = true;
            }
        }
        if (!hasRelationKeyArray)
        {
            item2Json["relation_key"].Add(new JsonData());
        }
    }

    /// <summary>
    /// Writes customized_data and a placeholder relation_key for Transparentglasses and
    /// Beautyglasses orders. has_data is always "true", the eye counts come from the order, and
    /// has_optometry gates sphere and, together with has_cyl, the cylinder block.
    /// </summary>
    private void fillInvisibleCustomizedData(JsonData item2Json, CommodityOrder_Invisibleglasses cf)
    {
        JsonData customized = new JsonData();
        item2Json["customized_data"] = customized;
        customized["has_data"] = "true";
        bool hasOpt = cf.has_optometry;
        setOptometryType(customized, hasOpt, cf.has_myopic);
        customized["has_special"] = cf.has_special ? "true" : "false";

        customized["l_eye"] = new JsonData();
        customized["l_eye"]["has_l"] = cf.l_eye_count != 0 ? "true" : "false";
        customized["l_eye"]["l_count"] = cf.l_eye_count;
        customized["r_eye"] = new JsonData();
        customized["r_eye"]["has_r"] = cf.r_eye_count != 0 ? "true" : "false";
        customized["r_eye"]["r_count"] = cf.r_eye_count;

        customized["face_width"] = "";
        customized["legs_length"] = "";
        customized["nasal_spacin"] = "";
        if (hasOpt)
        {
            customized["l_sph"] = cf.l_sph;
            customized["r_sph"] = cf.r_sph;
        }
        else
        {
            customized["l_sph"] = "";
            customized["r_sph"] = "";
        }

        // pd is empty for these orders, even when optometry data exists.
        customized["pd"] = "";
        if (hasOpt && cf.has_cyl)
        {
            customized["cyl_data"] = new JsonData();
            customized["cyl_data"]["has_cyl"] = "true";
            customized["cyl_data"]["l_cyl"] = cf.l_cyl;
            customized["cyl_data"]["r_cyl"] = cf.r_cyl;
            customized["cyl_data"]["l_aixs"] = cf.l_aixs;
            customized["cyl_data"]["r_aixs"] = cf.r_aixs;
        }
        else
        {
            setEmptyCylData(customized);
        }
        // The extended prescription fields are emptied unconditionally for these orders.
        setEmptyOptometryDetail(customized);

        // relation_key holds one empty element, since invisible orders carry no relation keys
        // here.
        item2Json["relation_key"] = new JsonData();
        item2Json["relation_key"].Add(new JsonData());
    }

    /// <summary>
    /// Writes gift_data as an array of the given gifts, reading each by position through
    /// System.Array.GetValue so that any array type can be passed. A null or zero-length array
    /// gives one empty placeholder element instead.
    /// </summary>
    private void appendGiftData(JsonData item2Json, System.Array gifts)
    {
        item2Json["gift_data"] = new JsonData();
        bool hasGiftArray = false;
        if (gifts != null && gifts.Length >= 1)
        {
            for (int gj = 0; gj < gifts.Length; gj++)
            {
                item2Json["gift_data"].Add(gifts.GetValue(gj));
                hasGiftArray = true;
            }
        }

        if (!hasGiftArray)
        {
            item2Json["gift_data"].Add(new JsonData());
        }
    }

    /// <summary>
    /// Maps the two flags to three fields. Optometry with myopia gives type 1 and has_myopic
    /// "true", and optometry without myopia gives type 2 and "false". Without optometry the result
    /// is type 3 with has_myopic "true", whatever hasMyopic says.
    /// </summary>
    private void setOptometryType(JsonData customized, bool hasOptometry, bool hasMyopic)
    {
        if (hasOptometry)
        {
            customized["has_optometry"] = "true";
            if (hasMyopic)
            {
                customized["optometry_type"] = 1;
                customized["has_myopic"] = "true";
            }
            else
            {
                customized["optometry_type"] = 2;
                customized["has_myopic"] = "false";
            }
        }
        else
        {
            customized["has_optometry"] = "false";
            customized["optometry_type"] = 3;
            customized["has_myopic"] = "true";
        }
    }

    /// <summary>
    /// Writes both eye objects with has flags "false" and counts 0. It is used wherever per-eye
    /// quantities do not apply.
    /// </summary>
    private void setEmptyEyes(JsonData customized)
    {
        customized["l_eye"] = new JsonData();
        customized["l_eye"]["has_l"] = "false";
        customized["l_eye"]["l_count"] = 0;
        customized["r_eye"] = new JsonData();
        customized["r_eye"]["has_r"] = "false";
        customized["r_eye"]["r_count"] = 0;
    }

    /// <summary>
    /// Writes cyl_data with has_cyl "false" and all four values empty, keeping the key set the same
    /// as a filled cylinder block.
    /// </summary>
    private void setEmptyCylData(JsonData customized)
    {
        customized["cyl_data"] = new JsonData();
        customized["cyl_data"]["has_cyl"] = "false";
        customized["cyl_data"]["l_cyl"] = "";
        customized["cyl_data"]["r_cyl"] = "";
        customized["cyl_data"]["l_aixs"] = "";
        customized["cyl_data"]["r_aixs"] = "";
    }

    /// <summary>
    /// Writes the sixteen extended prescription keys as empty strings, matching the key names used
    /// when real values are copied.
    /// </summary>
    private void setEmptyOptometryDetail(JsonData customized)
    {
        customized["r_nake_eye"] = "";
        customized["l_nake_eye"] = "";
        customized["pupil_height"] = "";
        customized["r_pupil_height"] = "";
        customized["l_pupil_height"] = "";
        customized["r_corneal_curvature"] = "";
        customized["l_corneal_curvature"] = "";
        customized["r_pd"] = "";
        customized["l_pd"] = "";
        customized["r_corrected_vision"] = "";
        customized["l_corrected_vision"] = "";
        customized["r_strabismus_base"] = "";
        customized["l_strabismus_base"] = "";
        customized["r_pmf_add"] = "";
        customized["l_pmf_add"] = "";
        customized["remark"] = "";
    }

    /// <summary>
    /// Maps a commodity type to the same order_code strings the main branches write, and returns
    /// "None" for any other type. Items and add-ons of one type carry matching codes only while
    /// both lists stay the same.
    /// </summary>
    private string getCollocationOrderCode(CommodityEntityTypeManager type)
    {
        if (type == CommodityEntityTypeManager.Entity_Sunglasses)
        {
            return "太阳镜";
        }
        else if (type == CommodityEntityTypeManager.Entity_Myopiaglasses)
        {
            return "近视镜";
        }
        else if (type == CommodityEntityTypeManager.Entity_Functionalglasses)
        {
            return "功能镜";
        }
        else if (type == CommodityEntityTypeManager.Entity_Transparentglasses)
        {
            return "透明隐形眼镜";
        }
        else if (type == CommodityEntityTypeManager.Entity_Beautyglasses)
        {
            return "彩色隐形眼镜";
        }
        else if (type == CommodityEntityTypeManager.Entity_Lens)
        {
            return "镜片";
        }
        else if (type == CommodityEntityTypeManager.Entity_Nursing)
        {
            return "护理产品";
        }
        return "None";
    }

    /// <summary>
    /// These are the types whose quantities are counted per eye: Transparentglasses, Beautyglasses
    /// and Lens.
    /// </summary>
    private bool isPairCollocation(CommodityEntityTypeManager type)
    {
        return type == CommodityEntityTypeManager.Entity_Transparentglasses || type == CommodityEntityTypeManager.Entity_Beautyglasses || type == CommodityEntityTypeManager.Entity_Lens;
    }

    /// <summary>
    /// These are the types that receive the extended prescription block: the three frame types and
    /// Lens. Lens is in both this list and the pair list.
    /// </summary>
    private bool isFrameOrLensCollocation(CommodityEntityTypeManager type)
    {
        return type == CommodityEntityTypeManager.Entity_Sunglasses || type == CommodityEntityTypeManager.Entity_Myopiaglasses || type == CommodityEntityTypeManager.Entity_Functionalglasses || type == CommodityEntityTypeManager.Entity_Lens;
    }

}
