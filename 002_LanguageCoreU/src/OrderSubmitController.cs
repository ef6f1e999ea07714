/*
 * Builds the checkout summary for one order line by cloning six template rows under this object's
 * transform and filling in their texts. LoadOrderData is the entry point. It destroys the rows
 * left by an earlier call, then appends rows in display order: an Image1 row and one product row
 * per selected item for a bundle, or the main product plus an optional related-product row
 * otherwise. Gift rows and a closing total row follow. MadeImage2 fills a product row and calls
 * MadeImage5, which appends the prescription row directly beneath it. Every method reads the
 * shared orderMonomer field, which must be assigned before LoadOrderData runs.
 */
using LanguageCoreU;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Order_ 下单.
/// </summary>
public class OrderSubmitController : MonoBehaviour
{
    /// <summary>
    /// The order line being displayed. It is hidden from the Inspector, so code must assign it
    /// before calling LoadOrderData. If it, its CommodityEntity or its CommodityOrder is null,
    /// LoadOrderData only clears the old rows and stops. Every MadeImage method reads it again
    /// rather than taking it as a parameter, so changing it between calls mixes data from two
    /// orders.
    /// </summary>
    [HideInInspector]
    public Commodity_OrderMonomer orderMonomer;
    /// <summary>
    /// Separator template. MadeImage0 clones it once before every row except the first product row,
    /// so it also appears before the total row.
    /// </summary>
    [Header("Image0")]
    public GameObject Image0;
    /// <summary>
    /// Template cloned once at the very top, and only when at least one bundle item is selected.
    /// Plain orders never show it.
    /// </summary>
    [Header("Image1")]
    public GameObject Image1;
    /// <summary>
    /// Product row template. MadeImage2 expects a child "Panel" holding "MainName" (with a RawImage
    /// somewhere under it), "StyleContent", "FaceDataContent" and "Prite", and "Prite" must have a
    /// "CountText" child. A renamed child makes FindChild return null, and the next GetComponent
    /// call throws.
    /// </summary>
    [Header("Image2")]
    public GameObject Image2;
    /// <summary>
    /// Single-line row template used for both gift rows and related-product rows. MadeImage3 writes
    /// only into the first Text component found in the clone.
    /// </summary>
    [Header("Image3")]
    public GameObject Image3;
    /// <summary>
    /// Total row template. It is cloned once as the last row of every filled list, and its first
    /// Text receives the item count and subtotal.
    /// </summary>
    [Header("Image4")]
    public GameObject Image4;
    /// <summary>
    /// Prescription row template. MadeImage5 looks for direct children "Image1" (header), "Image2"
    /// (sph, cyl, axis, pd, pv, mpd, mpv), "Image3" (cv, nl, cc, strabismus, pms) and "Image4"
    /// (remarks). Each group has "reye"/"leye" Text children, or "r_l" for pd and pv.
    /// </summary>
    [Header("Image5")]
    public GameObject Image5;

    /// <summary>
    ///* Start.
    /// </summary>
	// Use this for initialization
	void Start () 
    {
        // Templates are switched off so they never show as rows themselves. Instantiate copies the
        // inactive state, which is why every MadeImage method calls SetActive(true) on its clone.
        Image0.SetActive(false);
        Image1.SetActive(false);
        Image2.SetActive(false);
        Image3.SetActive(false);
        Image4.SetActive(false);
        Image5.SetActive(false);
	}

    /// <summary>
    /// 加载订单数据.
    /// </summary>
    public void LoadOrderData()
    {
        // Walks the children from last to first because DestroyImmediate detaches a child at once
        // and shifts every later index down. Counting up from 0 would skip the child after each
        // one removed. Only children named "orderMonomer" are destroyed, and every MadeImage
        // method gives its clone that name, so repeated loads never stack rows. Example: children
        // [Header, orderMonomer, orderMonomer] are visited at t=2 and t=1, both removed, and
        // Header at t=0 is kept.
        int chaid = transform.childCount;
        for (int t = chaid - 1; t >= 0; t--)
        {
            if (transform.GetChild(t).name == "orderMonomer")
            {
                DestroyImmediate(transform.GetChild(t).gameObject);
            }
        }
        // The clear step runs before this check, so an empty or missing order still leaves an
        // empty list instead of the previous order's rows.
        if (orderMonomer == null || orderMonomer.CommodityEntity == null || orderMonomer.CommodityOrder == null)
        {
            return;
        }

        // The bundle flag turns true at the first collocation item with isSelect set. A list whose
        // items are all unselected therefore counts as a plain order. The same flag later decides
        // how MadeImage4 counts items.
        bool Is_CollocationMonomer = false;
        if (orderMonomer.CommodityEntity.collocationMonomer != null && orderMonomer.CommodityEntity.collocationMonomer.Count >= 1)
        {
            for (int i = 0; i < orderMonomer.CommodityEntity.collocationMonomer.Count; i++)
            {
                if (orderMonomer.CommodityEntity.collocationMonomer[i].isSelect)
                {
                    Is_CollocationMonomer = true;
                    break;
                }
            }
        }
        if (Is_CollocationMonomer)//有搭配品
        {
            #region 套餐产品
            // Bundle layout, traced for three collocation items with 0 and 2 selected: Image1,
            // Image0, main row, Image0, row for item 0, Image0, row for item 2. Each product row
            // may be followed by its own prescription row from MadeImage5. Bundles never get a
            // related-product row.
            MadeImage1();//数字
            MadeImage0();//分割线 
            // Only the array's length is read at this level. One element selects the main-product
            // branch in MadeImage2 and MadeImage5, and the value 0 itself is never used.
            MadeImage2(new int[] { 0 });//主图片+名称
            // Iterates the whole list again so the selected items keep their list order on screen.
            // Unselected entries get neither a separator nor a row.
            for (int i = 0; i < orderMonomer.CommodityEntity.collocationMonomer.Count; i++)
            {
                if (orderMonomer.CommodityEntity.collocationMonomer[i].isSelect)
                {
                    MadeImage0();
                    // The second element is the collocation index that MadeImage2 and MadeImage5
                    // read. The leading 1 only makes the length two, which selects the bundle-item
                    // branches.
                    MadeImage2(new int[] { 1, i });//搭配品图片+名称
                }
            }
            #endregion
        }
        else
        {
            // In a plain order the main product row comes first, with no separator or Image1 row
            // above it.
            MadeImage2(new int[] { 0 });
            #region 眼镜产品
            // The related-product row is considered only for the three frame kinds and for lens
            // orders. Transparentglasses, Beautyglasses, Nursing and other types skip straight to
            // the gifts.
            if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses ||
                    orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                    orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses ||
                    orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
            {
                if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses ||
                    orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                    orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                {
                    // Frame orders hold related keys in the list relationKeyArr. MadeImage3
                    // compares only its first element against the cart.
                    CommodityOrder_Frame COrder = orderMonomer.CommodityOrder as CommodityOrder_Frame;
                    // The separator is added only when a related row will be added too. An empty
                    // or null list leaves the main row followed directly by gifts or the total.
                    if (COrder.relationKeyArr != null && COrder.relationKeyArr.Count >= 1)
                    {
                        MadeImage0();
                        MadeImage3(1, 0, string.Empty, COrder.relationKeyArr);//关联分割线  【关联产品】A.
                    }
                }
                else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                {
                    // Lens orders keep a single relationKey string. A key of only whitespace
                    // counts as empty after Trim, so it adds no row.
                    CommodityOrder_Lens COrder = orderMonomer.CommodityOrder as CommodityOrder_Lens;
                    // The key is passed as the value argument, and index 1 tells MadeImage3 to
                    // match it directly and to use label 17.
                    if (COrder.relationKey != null && COrder.relationKey.Trim() != string.Empty)
                    {
                        MadeImage0();
                        MadeImage3(1, 1, COrder.relationKey, null);//关联分割线  【关联产品】A.
                    }
                }
                else
                {
                    //宝宝
                }
            }
            #endregion
        }
        // Each gift string gets its own separator and Image3 row, in array order, for bundle and
        // plain orders alike. An empty string still produces a row showing the gift label with
        // nothing after it.
        if (orderMonomer.CommodityEntity.entityGiftArray !=null && orderMonomer.CommodityEntity.entityGiftArray.Length >= 1)
        {
            for (int i = 0; i < orderMonomer.CommodityEntity.entityGiftArray.Length; i++)
            {
                MadeImage0();
                // Index -1 is ignored for gifts, because MadeImage3 reads index only when id is 1.
                MadeImage3(0, -1, orderMonomer.CommodityEntity.entityGiftArray[i], null);//赠品分割线  【赠品】(名称)
            }
        }
        // The total row is always the last child added once order data is present, so MadeImage4
        // can rely on orderMonomer being non-null.
        MadeImage0();
        MadeImage4(Is_CollocationMonomer);//合计数量
    }
    /// <summary>
    /// Common clone pattern: copy, activate, name "orderMonomer" so the next LoadOrderData removes
    /// it, then parent. SetParent keeps the world transform by default, which rescales the clone
    /// relative to the new parent, and resetting localScale to one undoes that. The clone is
    /// appended as the last child, so call order equals display order.
    /// </summary>
    private void MadeImage0()
    {
        GameObject _image0 = Instantiate(Image0);
        _image0.SetActive(true);
        _image0.name = "orderMonomer";
        _image0.transform.SetParent(transform);
        _image0.GetComponent<RectTransform>().localScale = Vector3.one;
    }
    /// <summary>
    /// Same clone pattern as MadeImage0, applied to the Image1 template. Nothing in the clone is
    /// filled in.
    /// </summary>
    private void MadeImage1()
    {
        GameObject _image1 = Instantiate(Image1);
        _image1.SetActive(true);
        _image1.name = "orderMonomer";
        _image1.transform.SetParent(transform);
        _image1.GetComponent<RectTransform>().localScale = Vector3.one;
    }

    /// <summary>
    /// Fills one product row. A one-element array selects the main product, and a two-element array
    /// selects collocationMonomer[intValue[1]]. Any other length leaves an unfilled row, and null
    /// or empty input returns before anything is created. Each type branch decides whether to call
    /// MadeImage5; when it does, the prescription row is appended after this row, because this row
    /// is already parented by then.
    /// </summary>
    private void MadeImage2(int[] intValue)
    {
        if(intValue==null || intValue.Length == 0)
        {
            return;
        }
        GameObject _image2 = Instantiate(Image2);
        _image2.SetActive(true);
        _image2.name = "orderMonomer";
        _image2.transform.SetParent(transform);
        _image2.GetComponent<RectTransform>().localScale = Vector3.one;

        // All four Text lookups happen up front. A missing child throws before any text is
        // written, so a template error leaves an empty row in place.
        Transform Panel = _image2.transform.FindChild("Panel");
        Text MainName = Panel.transform.FindChild("MainName").GetComponent<Text>();
        Text StyleContent = Panel.transform.FindChild("StyleContent").GetComponent<Text>();
        Text FaceDataContent = Panel.transform.FindChild("FaceDataContent").GetComponent<Text>();
        Text Prite = Panel.transform.FindChild("Prite").GetComponent<Text>();
        // Main product branch. Every field comes from orderMonomer.CommodityEntity and
        // orderMonomer.CommodityOrder.
        if (intValue.Length == 1)//主产品
        {
            MainName.text = orderMonomer.CommodityEntity.first_title.Trim().Replace(" ","　");
            // The thumbnail arrives through a callback, possibly after this row has been destroyed
            // by a reload. Unity's overloaded null check on MainName is true for a destroyed
            // object, so the texture assignment is skipped in that case. GetComponentInChildren
            // also checks MainName's own object for the RawImage. The arguments true and 8 are
            // passed through unchanged.
            MainManager.Instance.resourceManager.reqDownloadImage(orderMonomer.CommodityEntity.thumb_img, (Texture2D texture2d) => {
                if (MainName != null)
                {
                    MainName.GetComponentInChildren<RawImage>().texture = texture2d;
                }
            }, true, 8);
            // Entity_Non branch. The entity is read as CommodityEntity_Sunglasses and the order as
            // CommodityOrder_Frame. The as casts give null when the object is another class, so
            // the type code must match the classes actually stored.
            if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses)
            {
                CommodityEntity_Sunglasses CEntity = orderMonomer.CommodityEntity as CommodityEntity_Sunglasses;
                CommodityOrder_Frame COrder = orderMonomer.CommodityOrder as CommodityOrder_Frame;
                // The colour line is the GetLanguage(1) label followed by the order's color_name,
                // with no separator added here.
                StyleContent.text = LanguageHelper.GetLanguage(1) + COrder.color_name;
                // Frame measurements are built only when the system type is not TARSIER_TRUE. For
                // TARSIER_TRUE the whole FaceDataContent block is hidden.
                if (CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                {
                    // Each non-blank measurement adds its label, the raw value and "mm  ".
                    // Example: face_width "140", blank legs, nasal_spacin "18" gives
                    // GetLanguage(2)+"140mm  "+GetLanguage(4)+"18mm  ". A null value throws on
                    // Trim.
                    string Content = string.Empty;
                    if (COrder.face_width.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(2) + COrder.face_width + "mm  ";
                    }
                    if (COrder.glasses_legs_length.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(3) + COrder.glasses_legs_length + "mm  ";
                    }
                    if (COrder.nasal_spacin.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(4) +COrder.nasal_spacin + "mm  ";
                    }
                    // With at least one measurement, a coloured GetLanguage(5) heading goes on its
                    // own line above them. With none, the block is hidden, so the row does not
                    // show a bare heading.
                    if (Content != string.Empty)
                    {
                        FaceDataContent.text = "<color=#666666>" + LanguageHelper.GetLanguage(5) + "</color>\n" + Content;
                    }
                    else
                    {
                        FaceDataContent.gameObject.SetActive(false);
                    }                 
                }
                else
                {
                    FaceDataContent.gameObject.SetActive(false);
                }
                // A prescription row is added only when the system type is neither TARSIER_TRUE
                // nor TARSIER_FALSE and the order's has_limit_data is set. In every other case
                // MadeImage5(false, null) returns without creating anything.
                if (CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE && CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                {
                    if (COrder.has_limit_data)
                    {
                        // Passing intValue on sends MadeImage5 into its one-element branch, which
                        // reads the same CommodityOrder_Frame.
                        MadeImage5(true, intValue);
                    }
                    else
                    {
                        MadeImage5(false, null);
                    }
                }
                else
                {
                    MadeImage5(false, null);
                }
                // Price is the entity's promotion_sale_price formatted by PriceStyle with 36. The
                // count line is "x" plus the order count, so a count of 2 shows "x2".
                Prite.text = MainManager.Instance.PriceStyle(CEntity.promotion_sale_price, 36);
                Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityOrder.count;
            }
            else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
            {
                // Entity_Myopiaglasses branch. The steps match the Entity_Non branch exactly,
                // except that the entity is read as CommodityEntity_Myopiaglasses. The order is
                // still a CommodityOrder_Frame, so a change to any one of the three frame branches
                // has to be made in all of them.
                CommodityEntity_Myopiaglasses CEntity = orderMonomer.CommodityEntity as CommodityEntity_Myopiaglasses;
                CommodityOrder_Frame COrder = orderMonomer.CommodityOrder as CommodityOrder_Frame;
                StyleContent.text = LanguageHelper.GetLanguage(1) + COrder.color_name;
                // Measurements are again suppressed only for TARSIER_TRUE. TARSIER_FALSE still
                // shows them, but it gets no prescription row below.
                if (CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                {
                    // Labels 2, 3 and 4 are appended in a fixed order: width, leg length, nasal
                    // spacing. Blank entries are skipped without leaving a gap.
                    string Content = string.Empty;
                    if (COrder.face_width.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(2) + COrder.face_width + "mm  ";
                    }
                    if (COrder.glasses_legs_length.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(3) + COrder.glasses_legs_length + "mm  ";
                    }
                    if (COrder.nasal_spacin.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(4) +COrder.nasal_spacin + "mm  ";
                    }
                    // The heading is written only when some measurement exists. Otherwise the
                    // block is switched off so the layout closes up.
                    if (Content != string.Empty)
                    {
                        FaceDataContent.text = "<color=#666666>" + LanguageHelper.GetLanguage(5) + "</color>\n" + Content;
                    }
                    else
                    {
                        FaceDataContent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    FaceDataContent.gameObject.SetActive(false);
                }
                // The prescription row needs both a system type outside the two TARSIER values and
                // has_limit_data. Either condition failing means no row.
                if (CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE && CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                {
                    if (COrder.has_limit_data)
                    {
                        MadeImage5(true, intValue);
                    }
                    else
                    {
                        MadeImage5(false, null);
                    }
                }
                else
                {
                    MadeImage5(false, null);
                }
                // The price and count format is identical to the Entity_Non branch: PriceStyle of
                // promotion_sale_price, then "x" and the order count.
                Prite.text = MainManager.Instance.PriceStyle(CEntity.promotion_sale_price, 36);
                Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityOrder.count;
            }
            else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
            {
                // Entity_Functionalglasses branch. The entity is read as
                // CommodityEntity_Functionalglasses, and the rest follows the other two frame
                // branches step for step.
                CommodityEntity_Functionalglasses CEntity = orderMonomer.CommodityEntity as CommodityEntity_Functionalglasses;
                CommodityOrder_Frame COrder = orderMonomer.CommodityOrder as CommodityOrder_Frame;
                StyleContent.text = LanguageHelper.GetLanguage(1) + COrder.color_name;
                // TARSIER_TRUE hides measurements here too, so the three frame kinds always agree
                // on when measurements appear.
                if (CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                {
                    // The same measurement string is built as in the other frame branches.
                    // Example: only glasses_legs_length "145" gives GetLanguage(3)+"145mm  ".
                    string Content = string.Empty;
                    if (COrder.face_width.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(2) + COrder.face_width + "mm  ";
                    }
                    if (COrder.glasses_legs_length.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(3) + COrder.glasses_legs_length + "mm  ";
                    }
                    if (COrder.nasal_spacin.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(4) + COrder.nasal_spacin + "mm  ";
                    }
                    // The heading and measurement lines are joined by "\n", so they render as two
                    // lines in the Text.
                    if (Content != string.Empty)
                    {
                        FaceDataContent.text = "<color=#666666>" + LanguageHelper.GetLanguage(5) + "</color>\n" + Content;
                    }
                    else
                    {
                        FaceDataContent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    FaceDataContent.gameObject.SetActive(false);
                }
                // The rule for the prescription row is the same as for the other frame kinds:
                // outside both TARSIER values and with has_limit_data set.
                if (CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE && CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                {
                    if (COrder.has_limit_data)
                    {
                        MadeImage5(true, intValue);
                    }
                    else
                    {
                        MadeImage5(false, null);
                    }
                }
                else
                {
                    MadeImage5(false, null);
                }
                // Price and count come from the functional-glasses entity and the shared order
                // count.
                Prite.text = MainManager.Instance.PriceStyle(CEntity.promotion_sale_price, 36);
                Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityOrder.count;
            }
            else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses)
            {
                // Entity_Transparentglasses branch. The order is a
                // CommodityOrder_Invisibleglasses, which has per-eye counts instead of frame
                // measurements, so both the colour line and the measurement block are hidden.
                CommodityEntity_Transparentglasses CEntity = orderMonomer.CommodityEntity as CommodityEntity_Transparentglasses;
                CommodityOrder_Invisibleglasses COrder = orderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
                StyleContent.gameObject.SetActive(false);
                FaceDataContent.gameObject.SetActive(false);
                // Unlike the frame branches, there is no has_limit_data check. Any system type
                // outside the two TARSIER values gets a prescription row.
                if (CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE && CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                {
                    MadeImage5(true, intValue);
                }
                else
                {
                    MadeImage5(false, null);
                }
                Prite.text = MainManager.Instance.PriceStyle(CEntity.promotion_sale_price, 36);
                // The count line shows both eyes, using LanguageCore keys with Chinese fallbacks.
                // Example: r_eye_count 1 and l_eye_count 2 with no translation loaded gives "右 x1
                // 左 x2".
                Prite.transform.FindChild("CountText").GetComponent<Text>().text = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.R", "右") + " x" + COrder.r_eye_count + "   " + LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.L", "左") + " x" + COrder.l_eye_count;
            }
            else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
            {
                // Entity_Beautyglasses branch. It uses the same order class as Transparentglasses
                // but keeps the colour line, since these orders carry color_name.
                CommodityEntity_Beautyglasses CEntity = orderMonomer.CommodityEntity as CommodityEntity_Beautyglasses;
                CommodityOrder_Invisibleglasses COrder = orderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
                StyleContent.text = LanguageHelper.GetLanguage(1) + COrder.color_name;
                FaceDataContent.gameObject.SetActive(false);
                // The prescription row depends only on the system type, matching the
                // Transparentglasses rule.
                if (CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE && CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                {
                    MadeImage5(true, intValue);
                }
                else
                {
                    MadeImage5(false, null);
                }
                // The price comes from the Beautyglasses entity, and the count line uses the same
                // right/left format as Transparentglasses.
                Prite.text = MainManager.Instance.PriceStyle(CEntity.promotion_sale_price, 36);
                Prite.transform.FindChild("CountText").GetComponent<Text>().text = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.R", "右") + " x" + COrder.r_eye_count + "   " + LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.L", "左") + " x" + COrder.l_eye_count;
            }
            else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
            {
                // Entity_Lens branch. The order is a CommodityOrder_Lens. The colour is shown, the
                // measurement block is always hidden, and the count line is per eye.
                CommodityEntity_Lens CEntity = orderMonomer.CommodityEntity as CommodityEntity_Lens;
                CommodityOrder_Lens COrder = orderMonomer.CommodityOrder as CommodityOrder_Lens;
                StyleContent.text = LanguageHelper.GetLanguage(1) + COrder.color_name;
                FaceDataContent.gameObject.SetActive(false);
                // The prescription row for lenses is gated only by the system type. MadeImage5
                // then decides between the full grid and the waiting text from has_optometry.
                if (CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE && CEntity.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                {
                    MadeImage5(true, intValue);
                }
                else
                {
                    MadeImage5(false, null);
                }
                Prite.text = MainManager.Instance.PriceStyle(CEntity.promotion_sale_price, 36);
                // Lens quantities are shown per eye, in the same "R x n   L x n" layout as the
                // contact types.
                Prite.transform.FindChild("CountText").GetComponent<Text>().text = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.R", "右") + " x" + COrder.r_eye_count + "   " + LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.L", "左") + " x" + COrder.l_eye_count;
            }
            else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Nursing)//护理产品
            {
                // Nursing branch. No cast is made: price and count come straight from the base
                // entity and order, both detail blocks are hidden, and no prescription row is ever
                // created.
                StyleContent.gameObject.SetActive(false);
                FaceDataContent.gameObject.SetActive(false);
                Prite.text = MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.promotion_sale_price, 36);
                Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityOrder.count;
                MadeImage5(false, null);
            }
            else//其他产品
            {

            }

            // Reached after every main-product branch, including types with an empty branch, so
            // UpdatePrite receives orderPrite exactly once per LoadOrderData. Bundle-item rows
            // never call it.
            MainManager.Instance.orderManager.UpdatePrite(orderMonomer.orderPrite);
        }
        else if (intValue.Length == 2)//搭配品
        {
            // Bundle-item branch. Every value comes from collocationMonomer[intValue[1]], which
            // must be a valid index, and the title is cleaned the same way as the main title.
            MainName.text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].first_title.Trim().Replace(" ", "　");
            // The item's own thumbnail is loaded with the same destroyed-row guard as the main
            // image.
            MainManager.Instance.resourceManager.reqDownloadImage(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].thumb_img, (Texture2D texture2d) =>
            {
                if (MainName != null)
                {
                    MainName.GetComponentInChildren<RawImage>().texture = texture2d;
                }
            }, true, 8);
            // Frame-type item (Entity_Non). Measurements come from
            // collocationMonomer_OrderAttribute. When that attribute is null, the block is hidden
            // rather than built.
            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses)
            {
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute != null)
                {
                    // The measurement string is built exactly as for the main product. Example:
                    // face_width "138" and nasal_spacin "17" gives GetLanguage(2)+"138mm
                    // "+GetLanguage(4)+"17mm  ".
                    string Content = string.Empty;
                    if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.face_width.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(2) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.face_width + "mm  ";
                    }
                    if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.glasses_legs_length.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(3) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.glasses_legs_length + "mm  ";
                    }
                    if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.nasal_spacin.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(4) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.nasal_spacin + "mm  ";
                    }
                    if (Content != string.Empty)
                    {
                        FaceDataContent.text = "<color=#666666>" + LanguageHelper.GetLanguage(5) + "</color>\n" + Content;
                    }
                    else
                    {
                        FaceDataContent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    FaceDataContent.gameObject.SetActive(false);
                }
                // An item gets a prescription row only when has_data is set and the order
                // attribute exists. MadeImage5's bundle branch reads that attribute without a null
                // check, so both conditions must hold before intValue is passed.
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].has_data)
                {
                    if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute != null)
                    {
                        MadeImage5(true, intValue);
                    }
                    else
                    {
                        MadeImage5(false, null);
                    }
                }
                else
                {
                    MadeImage5(false, null);
                }
                // The selected colour entry is used when colorArray is present and
                // colorArray_index is below its Count. Example: 3 entries with index 1 shows entry
                // 1's color_name, price and count. Index 3 or a null array hides the colour line,
                // falls back to promotion_sale_price, and shows "x1".
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    StyleContent.text = LanguageHelper.GetLanguage(1) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].color_name;
                    // Bundle-item prices carry the GetLanguage(14) prefix, which main-product
                    // prices do not.
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].count;
                }
                else
                {
                    StyleContent.gameObject.SetActive(false);
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x1";
                }
            }
            else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses)
            {
                // Entity_Myopiaglasses item. It mirrors the Entity_Non item branch: measurements
                // from the order attribute, then the colour entry or a fallback.
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute != null)
                {
                    // Labels 2–4 are appended only for non-blank values, and the heading is
                    // dropped when all three are blank.
                    string Content = string.Empty;
                    if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.face_width.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(2) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.face_width + "mm  ";
                    }
                    if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.glasses_legs_length.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(3) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.glasses_legs_length + "mm  ";
                    }
                    if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.nasal_spacin.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(4) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.nasal_spacin + "mm  ";
                    }
                    if (Content != string.Empty)
                    {
                        FaceDataContent.text = "<color=#666666>" + LanguageHelper.GetLanguage(5) + "</color>\n" + Content;
                    }
                    else
                    {
                        FaceDataContent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    FaceDataContent.gameObject.SetActive(false);
                }
                // This branch uses the same has_data plus non-null attribute gate as the
                // Entity_Non item before asking for a prescription row.
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].has_data)
                {
                    if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute != null)
                    {
                        MadeImage5(true, intValue);
                    }
                    else
                    {
                        MadeImage5(false, null);
                    }
                }
                else
                {
                    MadeImage5(false, null);
                }
                // The colour entry check mirrors the one above. A valid index gives the entry's
                // price and count, and anything else gives the item price and "x1".
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    StyleContent.text = LanguageHelper.GetLanguage(1) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].color_name;
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].count;
                }
                else
                {
                    StyleContent.gameObject.SetActive(false);
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x1";
                }
            }
            else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
            {
                // Entity_Functionalglasses item. This is the third frame-type item branch with the
                // same steps, so edits to one should be copied to the other two.
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute != null)
                {
                    // The measurement string is assembled the same way. All three values blank
                    // hides FaceDataContent.
                    string Content = string.Empty;
                    if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.face_width.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(2) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.face_width + "mm  ";
                    }
                    if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.glasses_legs_length.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(3) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.glasses_legs_length + "mm  ";
                    }
                    if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.nasal_spacin.Trim() != string.Empty)
                    {
                        Content += LanguageHelper.GetLanguage(4) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.nasal_spacin + "mm  ";
                    }
                    if (Content != string.Empty)
                    {
                        FaceDataContent.text = "<color=#666666>" + LanguageHelper.GetLanguage(5) + "</color>\n" + Content;
                    }
                    else
                    {
                        FaceDataContent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    FaceDataContent.gameObject.SetActive(false);
                }
                // The prescription row again requires has_data and a non-null order attribute.
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].has_data)
                {
                    if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute != null)
                    {
                        MadeImage5(true, intValue);
                    }
                    else
                    {
                        MadeImage5(false, null);
                    }
                }
                else
                {
                    MadeImage5(false, null);
                }
                // The colour line, price and count come from colorArray[colorArray_index] when the
                // index is in range.
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    StyleContent.text = LanguageHelper.GetLanguage(1) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].color_name;
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].count;
                }
                else
                {
                    StyleContent.gameObject.SetActive(false);
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x1";
                }
            }
            else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses)
            {
                // Contact-type item (Transparentglasses). The colour and measurement lines are
                // always hidden. The prescription row depends only on the order attribute
                // existing, with no has_data check.
                StyleContent.gameObject.SetActive(false);
                FaceDataContent.gameObject.SetActive(false);
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute != null)
                {
                    MadeImage5(true, intValue);
                }
                else
                {
                    MadeImage5(false, null);
                }

                StyleContent.gameObject.SetActive(false);
                // With a valid colour entry the count line shows that entry's right_count and
                // left_count. Without one, each eye shows "x1". Example: right_count 2 and
                // left_count 1 gives "右 x2   左 x1" under fallback text.
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text =
                        LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.R", "右") + " x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].right_count +
                        "   " + LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.L", "左") + " x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].left_count;
                }
                else
                {
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text =
                        LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.R", "右") + " x1" + "   " +
                        LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.L", "左") + " x1";
                }
            }
            else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
            {
                // Beautyglasses item. Measurements are hidden, but the colour name from the
                // selected entry is kept when the index is valid.
                FaceDataContent.gameObject.SetActive(false);
                // The prescription row is created whenever the order attribute exists, as for the
                // Transparentglasses item.
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute != null)
                {
                    MadeImage5(true, intValue);
                }
                else
                {
                    MadeImage5(false, null);
                }
                // A valid entry gives its colour, price and per-eye counts. Otherwise the colour
                // line is hidden and each eye shows "x1" at the item's promotion_sale_price.
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    StyleContent.text = LanguageHelper.GetLanguage(1) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].color_name;
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text =
                        LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.R", "右") + " x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].right_count +
                        "   " + LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.L", "左") + " x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].left_count;
                }
                else
                {
                    StyleContent.gameObject.SetActive(false);
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text =
                        LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.R", "右") + " x1" + "   " +
                        LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.L", "左") + " x1"; 
                }
            }
            else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
            {
                // Lens item. Same structure as the Beautyglasses item: no measurements, and a
                // prescription row when the order attribute exists.
                FaceDataContent.gameObject.SetActive(false);
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute != null)
                {
                    MadeImage5(true, intValue);
                }
                else
                {
                    MadeImage5(false, null);
                }
                // The colour entry supplies the colour, the price and right_count/left_count. The
                // fallback is the item price with one per eye.
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    StyleContent.text = LanguageHelper.GetLanguage(1) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].color_name;
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text =
                        LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.R", "右") + " x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].right_count +
                        "   " + LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.L", "左") + " x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].left_count;
                }
                else
                {
                    StyleContent.gameObject.SetActive(false);
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text =
                        LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.R", "右") + " x1" + "   " +
                        LanguageCoreU.LanguageCore.Instance.GetValueByKey("Prescription.L", "左") + " x1";
                }
            }
            else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Nursing)//护理产品
            {
                // Nursing item. Both detail lines are hidden and no prescription row is made. Only
                // the price and a single count are shown.
                StyleContent.gameObject.SetActive(false);
                FaceDataContent.gameObject.SetActive(false);
                MadeImage5(false, null);
                // With a valid colour entry its price and count are used. Otherwise the item's
                // promotion_sale_price and "x1" are shown.
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].count;
                }
                else
                {
                    Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price, 36);
                    Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x1";
                }
            }
            else//其他产品
            {

            }
        }
        else
        {
            //默认图片
        }
    }

    private void MadeImage3(int id, int index, string value, List<string> listStr)//id为0：赠品   id为1：关联   index仅为id等于1时有意义:0表示眼镜的关联1表示隐眼的关联
    {
        // A row is created and added before id is examined, so every call adds exactly one Image3
        // row, whatever the arguments.
        GameObject _image3 = Instantiate(Image3);
        _image3.SetActive(true);
        _image3.name = "orderMonomer";
        _image3.transform.SetParent(transform);
        _image3.GetComponent<RectTransform>().localScale = Vector3.one;
        // Only the first Text in the clone's hierarchy is written. Any other Text in the template
        // keeps its design-time content.
        Text _image3Con = _image3.GetComponentInChildren<Text>();
        if (id == 0)//赠品
        {
            // The gift label is wrapped in full-width brackets inside a rich-text colour tag, and
            // the gift string from entityGiftArray follows uncoloured.
            _image3Con.text = "<color=#F2B522>【" + LanguageCore.Instance.GetValueByKey("Main.Detail.Gift", "【赠品】") + "】</color>" + value;
        }
        else if (id == 1)//关联
        {
            // The related product is found by a linear scan of the shop cart for the first entry
            // whose key matches, and its title is cleaned like the product titles. If the cart
            // list is null or nothing matches, the row keeps the template's text.
            if (MainManager.Instance.shopCartManager.OrderMonomer != null)
            {
                string cName = null;
                for (int i = 0; i < MainManager.Instance.shopCartManager.OrderMonomer.Count; i++)
                {
                    if (index == 0)//宝宝的
                    {
                        // Index 0 compares only listStr[0]. Further keys in relationKeyArr are
                        // never looked up, and a null or empty list never matches.
                        if (listStr != null && listStr.Count >= 1 && MainManager.Instance.shopCartManager.OrderMonomer[i].key == listStr[0])
                        {
                            cName = MainManager.Instance.shopCartManager.OrderMonomer[i].CommodityEntity.first_title.Trim().Replace(" ", "　");
                            break;
                        }
                    }
                    else//隐眼的
                    {
                        // Index 1 compares cart keys directly with value, the lens order's
                        // relationKey.
                        if (MainManager.Instance.shopCartManager.OrderMonomer[i].key == value)
                        {
                            cName = MainManager.Instance.shopCartManager.OrderMonomer[i].CommodityEntity.first_title.Trim().Replace(" ", "　");
                            break;
                        }
                    }
                }
                // Index 0 prefixes label 18 and any other index prefixes label 17. Both are
                // followed by the matched title.
                if (cName != null)
                {
                    if (index == 0)
                    {
                        _image3Con.text = LanguageHelper.GetLanguage(18) + cName;
                    }
                    else
                    {
                        _image3Con.text = LanguageHelper.GetLanguage(17) + cName;
                    }
                }
            }
        }
        else
        {
            // An id that is neither 0 nor 1 blanks the text but still leaves the empty row in the
            // list.
            _image3Con.text = string.Empty;
        }
    }

    /// <summary>
    /// Builds the total row: it counts items, then writes the count and orderPrite in Chinese or in
    /// English.
    /// </summary>
    private void MadeImage4(bool Is_CollocationMonomer)
    {
        GameObject _image4 = Instantiate(Image4);
        _image4.SetActive(true);
        _image4.name = "orderMonomer";
        _image4.transform.SetParent(transform);
        _image4.GetComponent<RectTransform>().localScale = Vector3.one;
        // Counting trace for a bundle: order count 2, one selected Lens item and one selected
        // frame item gives 2 + 2 + 1 = 5. Contact-type and lens items add 2 each, every other
        // selected item adds 1, and their colour-entry counts are not used. Gifts and related
        // products never add to the total.
        int Count = 0;
        if (Is_CollocationMonomer)//搭配品
        {
            #region 套餐产品
            // The bundle total starts from the main order's count before the selected items are
            // added.
            Count += orderMonomer.CommodityOrder.count;
            if (orderMonomer.CommodityEntity.collocationMonomer != null)
            {
                for (int i = 0; i < orderMonomer.CommodityEntity.collocationMonomer.Count; i++)
                {
                    if (orderMonomer.CommodityEntity.collocationMonomer[i].isSelect)
                    {
                        // Transparentglasses, Beautyglasses and Lens items count as 2 each,
                        // regardless of their own right or left quantities.
                        if (orderMonomer.CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                        orderMonomer.CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses ||
                        orderMonomer.CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            Count += 2;
                        }
                        else
                        {
                            Count += 1;
                        }
                    }
                }
            }
            #endregion
        }
        else
        {
            // A plain order shows only its own count. Example: count 3 gives "共3件商品" or "3 goods".
            Count = orderMonomer.CommodityOrder.count;
        }
        Text _image4Con = _image4.GetComponentInChildren<Text>();
        // Only the exact language string "Chinese" gets the Chinese layout. Every other value
        // falls back to the English text.
        if(LanguageCore.Instance.Language.language== "Chinese")
        {
            // orderPrite is turned into a string by concatenation before PriceStyle, and the
            // result sits inside a red rich-text tag after the count.
            _image4Con.text = "共" + Count + "件商品  小计：<color=red>" + MainManager.Instance.PriceStyle(orderMonomer.orderPrite + string.Empty, 36) + "</color>";
        }
        else
        {
            _image4Con.text = Count + " goods  Subtotal:<color=red>" + MainManager.Instance.PriceStyle(orderMonomer.orderPrite + string.Empty, 36) + "</color>";
        }

    }

    /// <summary>
    /// Adds the prescription row for the product row just created. With has_optometry false it does
    /// nothing at all. Otherwise the row is always added, then filled or switched off; an inactive
    /// row is still named "orderMonomer", so the next LoadOrderData removes it.
    /// </summary>
    private void MadeImage5(bool has_optometry, int[] intValue)
    {
        if (has_optometry)
        {
            GameObject _image5 = Instantiate(Image5);
            _image5.SetActive(true);
            _image5.name = "orderMonomer";
            _image5.transform.SetParent(transform);
            _image5.GetComponent<RectTransform>().localScale = Vector3.one;
            if (orderMonomer.CommodityEntity.commodityEntityType != CommodityEntityTypeManager.Entity_Nursing || orderMonomer.CommodityEntity.commodityEntityType != CommodityEntityTypeManager.Entity_None)
            {
                // Without an index array there is nothing to read, so the new row is hidden and
                // the method returns early.
                if (intValue == null || intValue.Length == 0)
                {
                    _image5.SetActive(false);
                    return;
                }
                // These locals shadow the Image1–Image4 fields for the rest of the method. Here
                // they are the groups inside the new prescription row, not the templates, so
                // setting them inactive affects only this row.
                Transform Image1 = _image5.transform.FindChild("Image1");
                Transform Image2 = _image5.transform.FindChild("Image2");
                Transform Image3 = _image5.transform.FindChild("Image3");
                Transform Image4 = _image5.transform.FindChild("Image4");
                // One element means the main product. The branch is chosen from the entity type,
                // and the order is cast to the class that type stores.
                if (intValue.Length == 1)
                {
                    if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses)
                    {
                        // Entity_Non main product. The entity cast is not read further here, and
                        // all values come from the CommodityOrder_Frame.
                        CommodityEntity_Sunglasses CEntity = orderMonomer.CommodityEntity as CommodityEntity_Sunglasses;
                        CommodityOrder_Frame COrder = orderMonomer.CommodityOrder as CommodityOrder_Frame;
                        // has_optometry decides between a filled grid and a waiting message.
                        // has_myopic only picks the header wording.
                        if (COrder.has_optometry)
                        {
                            if(COrder.has_myopic)
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Myopic", "近视用");
                            }
                            else
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Hyperopia", "远视用");
                            }
                            #region 四列
                            // Each cell is written only for non-blank values, so a blank value
                            // leaves the template's design-time text in the cell. Right and left
                            // go to "reye" and "leye"; pd and pv have a single "r_l" cell.
                            Transform sphTT = Image2.transform.FindChild("sph");
                            if (COrder.r_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_sph;
                            }
                            if (COrder.l_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_sph;
                            }
                            Transform cylTT = Image2.transform.FindChild("cyl");
                            if (COrder.r_cyl.Trim() != string.Empty)
                            {
                                cylTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cyl;
                            }
                            if (COrder.l_cyl.Trim() != string.Empty)
                            {
                                cylTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cyl;
                            }
                            Transform axisTT = Image2.transform.FindChild("axis");
                            if (COrder.r_aixs.Trim() != string.Empty)
                            {
                                axisTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_aixs;
                            }
                            if (COrder.l_aixs.Trim() != string.Empty)
                            {
                                axisTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_aixs;
                            }
                            Transform pdTT = Image2.transform.FindChild("pd");
                            if (COrder.pd.Trim() != string.Empty)
                            {
                                pdTT.transform.FindChild("r_l").GetComponent<Text>().text = COrder.pd;
                            }
                            Transform pvTT = Image2.transform.FindChild("pv");
                            if (COrder.pv.Trim() != string.Empty)
                            {
                                pvTT.transform.FindChild("r_l").GetComponent<Text>().text = COrder.pv;
                            }
                            Transform mpdTT = Image2.transform.FindChild("mpd");
                            if (COrder.r_mpd.Trim() != string.Empty)
                            {
                                mpdTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_mpd;
                            }
                            if (COrder.l_mpd.Trim() != string.Empty)
                            {
                                mpdTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_mpd;
                            }
                            Transform mpvTT = Image2.transform.FindChild("mpv");
                            if (COrder.r_mpv.Trim() != string.Empty)
                            {
                                mpvTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_mpv;
                            }
                            if (COrder.l_mpv.Trim() != string.Empty)
                            {
                                mpvTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_mpv;
                            }
                            // The second group (Image3) holds cv, nl, cc, strabismus and pms, each
                            // with right and left cells filled the same way.
                            Transform cvTT = Image3.transform.FindChild("cv");
                            if (COrder.r_cv.Trim() != string.Empty)
                            {
                                cvTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cv;
                            }
                            if (COrder.l_cv.Trim() != string.Empty)
                            {
                                cvTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cv;
                            }
                            Transform nlTT = Image3.transform.FindChild("nl");
                            if (COrder.r_nl.Trim() != string.Empty)
                            {
                                nlTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_nl;
                            }
                            if (COrder.l_nl.Trim() != string.Empty)
                            {
                                nlTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_nl;
                            }
                            Transform ccTT = Image3.transform.FindChild("cc");
                            if (COrder.r_cc.Trim() != string.Empty)
                            {
                                ccTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cc;
                            }
                            if (COrder.l_cc.Trim() != string.Empty)
                            {
                                ccTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cc;
                            }
                            Transform strabismusTT = Image3.transform.FindChild("strabismus");
                            if (COrder.r_strabismus.Trim() != string.Empty)
                            {
                                strabismusTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_strabismus;
                            }
                            if (COrder.l_strabismus.Trim() != string.Empty)
                            {
                                strabismusTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_strabismus;
                            }
                            Transform pmsTT = Image3.transform.FindChild("pms");
                            if (COrder.r_pms.Trim() != string.Empty)
                            {
                                pmsTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_pms;
                            }
                            if (COrder.l_pms.Trim() != string.Empty)
                            {
                                pmsTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_pms;
                            }
                            #endregion
                        }
                        else
                        {
                            // Without optometry data only the header changes, to the waiting text.
                            // Both grids stay visible with their template contents.
                            Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.WaitingForOptometry", "等待验光");
                        }
                        // Remarks are shown as written. A blank remark shows "（无）" for Chinese and
                        // "（null）" otherwise, both in full-width brackets after the coloured
                        // label.
                        if (COrder.remarks.Trim() != string.Empty)
                        {
                            Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>" + COrder.remarks;
                        }
                        else
                        {
                            if (LanguageCore.Instance.Language.language == "Chinese")
                            {
                                Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>（无）";
                            }
                            else
                            {
                                Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>（null）";
                            }
                        }
                    }
                    else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                    {
                        // Entity_Myopiaglasses main product. The header, both grids and the
                        // remarks are filled exactly as in the Entity_Non branch, from the same
                        // CommodityOrder_Frame fields.
                        CommodityEntity_Myopiaglasses CEntity = orderMonomer.CommodityEntity as CommodityEntity_Myopiaglasses;
                        CommodityOrder_Frame COrder = orderMonomer.CommodityOrder as CommodityOrder_Frame;
                        if (COrder.has_optometry)
                        {
                            if (COrder.has_myopic)
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Myopic", "近视用");
                            }
                            else
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Hyperopia", "远视用");
                            }
                            #region 四列
                            // The first group takes sph, cyl, axis, pd, pv, mpd and mpv, each
                            // written only when non-blank.
                            Transform sphTT = Image2.transform.FindChild("sph");
                            if (COrder.r_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_sph;
                            }
                            if (COrder.l_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_sph;
                            }
                            Transform cylTT = Image2.transform.FindChild("cyl");
                            if (COrder.r_cyl.Trim() != string.Empty)
                            {
                                cylTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cyl;
                            }
                            if (COrder.l_cyl.Trim() != string.Empty)
                            {
                                cylTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cyl;
                            }
                            Transform axisTT = Image2.transform.FindChild("axis");
                            if (COrder.r_aixs.Trim() != string.Empty)
                            {
                                axisTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_aixs;
                            }
                            if (COrder.l_aixs.Trim() != string.Empty)
                            {
                                axisTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_aixs;
                            }
                            Transform pdTT = Image2.transform.FindChild("pd");
                            if (COrder.pd.Trim() != string.Empty)
                            {
                                pdTT.transform.FindChild("r_l").GetComponent<Text>().text = COrder.pd;
                            }
                            Transform pvTT = Image2.transform.FindChild("pv");
                            if (COrder.pv.Trim() != string.Empty)
                            {
                                pvTT.transform.FindChild("r_l").GetComponent<Text>().text = COrder.pv;
                            }
                            Transform mpdTT = Image2.transform.FindChild("mpd");
                            if (COrder.r_mpd.Trim() != string.Empty)
                            {
                                mpdTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_mpd;
                            }
                            if (COrder.l_mpd.Trim() != string.Empty)
                            {
                                mpdTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_mpd;
                            }
                            Transform mpvTT = Image2.transform.FindChild("mpv");
                            if (COrder.r_mpv.Trim() != string.Empty)
                            {
                                mpvTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_mpv;
                            }
                            if (COrder.l_mpv.Trim() != string.Empty)
                            {
                                mpvTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_mpv;
                            }
                            // The second group is filled cell by cell. Blank values keep the
                            // template text rather than clearing it.
                            Transform cvTT = Image3.transform.FindChild("cv");
                            if (COrder.r_cv.Trim() != string.Empty)
                            {
                                cvTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cv;
                            }
                            if (COrder.l_cv.Trim() != string.Empty)
                            {
                                cvTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cv;
                            }
                            Transform nlTT = Image3.transform.FindChild("nl");
                            if (COrder.r_nl.Trim() != string.Empty)
                            {
                                nlTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_nl;
                            }
                            if (COrder.l_nl.Trim() != string.Empty)
                            {
                                nlTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_nl;
                            }
                            Transform ccTT = Image3.transform.FindChild("cc");
                            if (COrder.r_cc.Trim() != string.Empty)
                            {
                                ccTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cc;
                            }
                            if (COrder.l_cc.Trim() != string.Empty)
                            {
                                ccTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cc;
                            }
                            Transform strabismusTT = Image3.transform.FindChild("strabismus");
                            if (COrder.r_strabismus.Trim() != string.Empty)
                            {
                                strabismusTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_strabismus;
                            }
                            if (COrder.l_strabismus.Trim() != string.Empty)
                            {
                                strabismusTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_strabismus;
                            }
                            Transform pmsTT = Image3.transform.FindChild("pms");
                            if (COrder.r_pms.Trim() != string.Empty)
                            {
                                pmsTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_pms;
                            }
                            if (COrder.l_pms.Trim() != string.Empty)
                            {
                                pmsTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_pms;
                            }
                            #endregion
                        }
                        else
                        {
                            // The waiting text replaces the header, and the grids are left
                            // untouched.
                            Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.WaitingForOptometry", "等待验光");
                        }
                        // Remarks use the same blank handling: "（无）" in Chinese, "（null）" in any
                        // other language.
                        if (COrder.remarks.Trim() != string.Empty)
                        {
                            Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>" + COrder.remarks;
                        }
                        else
                        {
                            if (LanguageCore.Instance.Language.language == "Chinese")
                            {
                                Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>（无）";
                            }
                            else
                            {
                                Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>（null）";
                            }
                        }
                    }
                    else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                    {
                        // Entity_Functionalglasses main product. This is the third copy of the
                        // frame prescription layout, so layout changes must be repeated across all
                        // three frame branches.
                        CommodityEntity_Functionalglasses CEntity = orderMonomer.CommodityEntity as CommodityEntity_Functionalglasses;
                        CommodityOrder_Frame COrder = orderMonomer.CommodityOrder as CommodityOrder_Frame;
                        if (COrder.has_optometry)
                        {
                            if (COrder.has_myopic)
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Myopic", "近视用");
                            }
                            else
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Hyperopia", "远视用");
                            }
                            #region 四列
                            // The same seven first-group cells are written from the frame order.
                            Transform sphTT = Image2.transform.FindChild("sph");
                            if (COrder.r_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_sph;
                            }
                            if (COrder.l_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_sph;
                            }
                            Transform cylTT = Image2.transform.FindChild("cyl");
                            if (COrder.r_cyl.Trim() != string.Empty)
                            {
                                cylTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cyl;
                            }
                            if (COrder.l_cyl.Trim() != string.Empty)
                            {
                                cylTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cyl;
                            }
                            Transform axisTT = Image2.transform.FindChild("axis");
                            if (COrder.r_aixs.Trim() != string.Empty)
                            {
                                axisTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_aixs;
                            }
                            if (COrder.l_aixs.Trim() != string.Empty)
                            {
                                axisTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_aixs;
                            }
                            Transform pdTT = Image2.transform.FindChild("pd");
                            if (COrder.pd.Trim() != string.Empty)
                            {
                                pdTT.transform.FindChild("r_l").GetComponent<Text>().text = COrder.pd;
                            }
                            Transform pvTT = Image2.transform.FindChild("pv");
                            if (COrder.pv.Trim() != string.Empty)
                            {
                                pvTT.transform.FindChild("r_l").GetComponent<Text>().text = COrder.pv;
                            }
                            Transform mpdTT = Image2.transform.FindChild("mpd");
                            if (COrder.r_mpd.Trim() != string.Empty)
                            {
                                mpdTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_mpd;
                            }
                            if (COrder.l_mpd.Trim() != string.Empty)
                            {
                                mpdTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_mpd;
                            }
                            Transform mpvTT = Image2.transform.FindChild("mpv");
                            if (COrder.r_mpv.Trim() != string.Empty)
                            {
                                mpvTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_mpv;
                            }
                            if (COrder.l_mpv.Trim() != string.Empty)
                            {
                                mpvTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_mpv;
                            }
                            // The same five second-group cells are written from the frame order.
                            Transform cvTT = Image3.transform.FindChild("cv");
                            if (COrder.r_cv.Trim() != string.Empty)
                            {
                                cvTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cv;
                            }
                            if (COrder.l_cv.Trim() != string.Empty)
                            {
                                cvTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cv;
                            }
                            Transform nlTT = Image3.transform.FindChild("nl");
                            if (COrder.r_nl.Trim() != string.Empty)
                            {
                                nlTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_nl;
                            }
                            if (COrder.l_nl.Trim() != string.Empty)
                            {
                                nlTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_nl;
                            }
                            Transform ccTT = Image3.transform.FindChild("cc");
                            if (COrder.r_cc.Trim() != string.Empty)
                            {
                                ccTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cc;
                            }
                            if (COrder.l_cc.Trim() != string.Empty)
                            {
                                ccTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cc;
                            }
                            Transform strabismusTT = Image3.transform.FindChild("strabismus");
                            if (COrder.r_strabismus.Trim() != string.Empty)
                            {
                                strabismusTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_strabismus;
                            }
                            if (COrder.l_strabismus.Trim() != string.Empty)
                            {
                                strabismusTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_strabismus;
                            }
                            Transform pmsTT = Image3.transform.FindChild("pms");
                            if (COrder.r_pms.Trim() != string.Empty)
                            {
                                pmsTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_pms;
                            }
                            if (COrder.l_pms.Trim() != string.Empty)
                            {
                                pmsTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_pms;
                            }
                            #endregion
                        }
                        else
                        {
                            // The no-optometry case only changes the header text.
                            Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.WaitingForOptometry", "等待验光");
                        }
                        // The remark text, or its language-dependent placeholder, goes into the
                        // Image4 group of this row.
                        if (COrder.remarks.Trim() != string.Empty)
                        {
                            Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>" + COrder.remarks;
                        }
                        else
                        {
                            if (LanguageCore.Instance.Language.language == "Chinese")
                            {
                                Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>（无）";
                            }
                            else
                            {
                                Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>（null）";
                            }
                        }
                    }
                    else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses)
                    {
                        // Transparentglasses main product. pd, pv, mpd, mpv, the whole second
                        // group and the remarks group are hidden before the optometry check, so in
                        // both cases only the header and the sph/cyl/axis columns can show.
                        CommodityEntity_Transparentglasses CEntity = orderMonomer.CommodityEntity as CommodityEntity_Transparentglasses;
                        CommodityOrder_Invisibleglasses COrder = orderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;

                        Transform pdTT = Image2.transform.FindChild("pd");
                        pdTT.gameObject.SetActive(false);
                        Transform pvTT = Image2.transform.FindChild("pv");
                        pvTT.gameObject.SetActive(false);
                        Transform mpdTT = Image2.transform.FindChild("mpd");
                        mpdTT.gameObject.SetActive(false);
                        Transform mpvTT = Image2.transform.FindChild("mpv");
                        mpvTT.gameObject.SetActive(false);
                        Image3.gameObject.SetActive(false);
                        Image4.gameObject.SetActive(false);

                        if (COrder.has_optometry)
                        {
                            // has_special appends a red bracketed custom tag to the header.
                            // Without it the header is just the label with nothing after the
                            // colon.
                            if (!COrder.has_special)
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>";
                            }
                            else
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + "<color=#FF0000>【" + LanguageCore.Instance.GetValueByKey("Main.Custom.Custom", "定制") + "】</color>";
                            }
                            #region 1---2列
                            // sph is always filled when non-blank. cyl and axis depend on has_cyl
                            // below.
                            Transform sphTT = Image2.transform.FindChild("sph");
                            if (COrder.r_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_sph;
                            }
                            if (COrder.l_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_sph;
                            }
                            Transform cylTT = Image2.transform.FindChild("cyl");
                            Transform axisTT = Image2.transform.FindChild("axis");
                            // has_cyl set fills cyl and axis for both eyes. Unset, both columns
                            // are hidden, so the row shows sph only.
                            if (COrder.has_cyl)
                            {
                                if (COrder.r_cyl.Trim() != string.Empty)
                                {
                                    cylTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cyl;
                                }
                                if (COrder.l_cyl.Trim() != string.Empty)
                                {
                                    cylTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cyl;
                                }
                                if (COrder.r_aixs.Trim() != string.Empty)
                                {
                                    axisTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_aixs;
                                }
                                if (COrder.l_aixs.Trim() != string.Empty)
                                {
                                    axisTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_aixs;
                                }
                            }
                            else
                            {
                                cylTT.gameObject.SetActive(false);
                                axisTT.gameObject.SetActive(false);
                            }
                            #endregion
                        }
                        else//没有验光数据
                        {
                            // Even while waiting for optometry, cyl and axis are hidden when
                            // has_cyl is false, so the empty grid matches what will later be
                            // filled.
                            Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.WaitingForOptometry", "等待验光");
                            if (!COrder.has_cyl)
                            {
                                Transform cylTT = Image2.transform.FindChild("cyl");
                                cylTT.gameObject.SetActive(false);
                                Transform axisTT = Image2.transform.FindChild("axis");
                                axisTT.gameObject.SetActive(false);
                            }
                        }
                    }
                    else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
                    {
                        // Beautyglasses main product. Same reduced layout and has_special/has_cyl
                        // handling as Transparentglasses.
                        CommodityEntity_Beautyglasses CEntity = orderMonomer.CommodityEntity as CommodityEntity_Beautyglasses;
                        CommodityOrder_Invisibleglasses COrder = orderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;

                        Transform pdTT = Image2.transform.FindChild("pd");
                        pdTT.gameObject.SetActive(false);
                        Transform pvTT = Image2.transform.FindChild("pv");
                        pvTT.gameObject.SetActive(false);
                        Transform mpdTT = Image2.transform.FindChild("mpd");
                        mpdTT.gameObject.SetActive(false);
                        Transform mpvTT = Image2.transform.FindChild("mpv");
                        mpvTT.gameObject.SetActive(false);
                        Image3.gameObject.SetActive(false);
                        Image4.gameObject.SetActive(false);
                        // The hiding above applies whether or not optometry data exists. From here
                        // only the header and the sph/cyl/axis columns change.
                        if (COrder.has_optometry)
                        {
                            if (!COrder.has_special)
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>";
                            }
                            else
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + "<color=#FF0000>【" + LanguageCore.Instance.GetValueByKey("Main.Custom.Custom", "定制") + "】</color>";
                            }
                            #region 1---2列
                            Transform sphTT = Image2.transform.FindChild("sph");
                            if (COrder.r_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_sph;
                            }
                            if (COrder.l_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_sph;
                            }
                            Transform cylTT = Image2.transform.FindChild("cyl");
                            Transform axisTT = Image2.transform.FindChild("axis");
                            // cyl and axis are shown and filled only when has_cyl is set.
                            // Otherwise both columns are turned off.
                            if (COrder.has_cyl)
                            {
                                if (COrder.r_cyl.Trim() != string.Empty)
                                {
                                    cylTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cyl;
                                }
                                if (COrder.l_cyl.Trim() != string.Empty)
                                {
                                    cylTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cyl;
                                }
                                if (COrder.r_aixs.Trim() != string.Empty)
                                {
                                    axisTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_aixs;
                                }
                                if (COrder.l_aixs.Trim() != string.Empty)
                                {
                                    axisTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_aixs;
                                }
                            }
                            else
                            {
                                cylTT.gameObject.SetActive(false);
                                axisTT.gameObject.SetActive(false);
                            }
                            #endregion
                        }
                        else//没有验光数据
                        {
                            Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.WaitingForOptometry", "等待验光");
                            // The no-data case still hides cyl/axis when has_cyl is false,
                            // matching the filled case.
                            if (!COrder.has_cyl)
                            {
                                Transform cylTT = Image2.transform.FindChild("cyl");
                                cylTT.gameObject.SetActive(false);
                                Transform axisTT = Image2.transform.FindChild("axis");
                                axisTT.gameObject.SetActive(false);
                            }
                        }
                    }
                    else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                    {
                        // Lens main product. It uses the full frame-style grid plus the custom
                        // tag. has_myopic and has_special together give four header variants, for
                        // example myopic wording followed by the red custom tag.
                        CommodityEntity_Lens CEntity = orderMonomer.CommodityEntity as CommodityEntity_Lens;
                        CommodityOrder_Lens COrder = orderMonomer.CommodityOrder as CommodityOrder_Lens;
                        if (COrder.has_optometry)
                        {
                            if (COrder.has_myopic)
                            {
                                if (!COrder.has_special)
                                {
                                    Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Myopic", "近视用");
                                }
                                else
                                {
                                    Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Myopic", "近视用") + "<color=#FF0000>【" + LanguageCore.Instance.GetValueByKey("Main.Custom.Custom", "定制") + "】</color>";
                                }
                                
                            }
                            else
                            {
                                if (!COrder.has_special)
                                {
                                    Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Hyperopia", "远视用");
                                }
                                else
                                {
                                    Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Hyperopia", "远视用") + "<color=#FF0000>【" + LanguageCore.Instance.GetValueByKey("Main.Custom.Custom", "定制") + "】</color>";
                                }
                            }
                            #region 四列
                            // All first-group cells are filled from the lens order. Unlike the
                            // contact types, nothing in this branch is hidden.
                            Transform sphTT = Image2.transform.FindChild("sph");
                            if (COrder.r_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_sph;
                            }
                            if (COrder.l_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_sph;
                            }
                            Transform cylTT = Image2.transform.FindChild("cyl");
                            if (COrder.r_cyl.Trim() != string.Empty)
                            {
                                cylTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cyl;
                            }
                            if (COrder.l_cyl.Trim() != string.Empty)
                            {
                                cylTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cyl;
                            }
                            Transform axisTT = Image2.transform.FindChild("axis");
                            if (COrder.r_aixs.Trim() != string.Empty)
                            {
                                axisTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_aixs;
                            }
                            if (COrder.l_aixs.Trim() != string.Empty)
                            {
                                axisTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_aixs;
                            }
                            Transform pdTT = Image2.transform.FindChild("pd");
                            if (COrder.pd.Trim() != string.Empty)
                            {
                                pdTT.transform.FindChild("r_l").GetComponent<Text>().text = COrder.pd;
                            }
                            Transform pvTT = Image2.transform.FindChild("pv");
                            if (COrder.pv.Trim() != string.Empty)
                            {
                                pvTT.transform.FindChild("r_l").GetComponent<Text>().text = COrder.pv;
                            }
                            Transform mpdTT = Image2.transform.FindChild("mpd");
                            if (COrder.r_mpd.Trim() != string.Empty)
                            {
                                mpdTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_mpd;
                            }
                            if (COrder.l_mpd.Trim() != string.Empty)
                            {
                                mpdTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_mpd;
                            }
                            Transform mpvTT = Image2.transform.FindChild("mpv");
                            if (COrder.r_mpv.Trim() != string.Empty)
                            {
                                mpvTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_mpv;
                            }
                            if (COrder.l_mpv.Trim() != string.Empty)
                            {
                                mpvTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_mpv;
                            }
                            // The second group is filled from the lens order, with each blank
                            // value keeping the template text.
                            Transform cvTT = Image3.transform.FindChild("cv");
                            if (COrder.r_cv.Trim() != string.Empty)
                            {
                                cvTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cv;
                            }
                            if (COrder.l_cv.Trim() != string.Empty)
                            {
                                cvTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cv;
                            }
                            Transform nlTT = Image3.transform.FindChild("nl");
                            if (COrder.r_nl.Trim() != string.Empty)
                            {
                                nlTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_nl;
                            }
                            if (COrder.l_nl.Trim() != string.Empty)
                            {
                                nlTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_nl;
                            }
                            Transform ccTT = Image3.transform.FindChild("cc");
                            if (COrder.r_cc.Trim() != string.Empty)
                            {
                                ccTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_cc;
                            }
                            if (COrder.l_cc.Trim() != string.Empty)
                            {
                                ccTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_cc;
                            }
                            Transform strabismusTT = Image3.transform.FindChild("strabismus");
                            if (COrder.r_strabismus.Trim() != string.Empty)
                            {
                                strabismusTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_strabismus;
                            }
                            if (COrder.l_strabismus.Trim() != string.Empty)
                            {
                                strabismusTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_strabismus;
                            }
                            Transform pmsTT = Image3.transform.FindChild("pms");
                            if (COrder.r_pms.Trim() != string.Empty)
                            {
                                pmsTT.transform.FindChild("reye").GetComponent<Text>().text = COrder.r_pms;
                            }
                            if (COrder.l_pms.Trim() != string.Empty)
                            {
                                pmsTT.transform.FindChild("leye").GetComponent<Text>().text = COrder.l_pms;
                            }
                            #endregion
                        }
                        else
                        {
                            // Without optometry data the header shows the waiting text, and the
                            // grids and remarks stay visible.
                            Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.WaitingForOptometry", "等待验光");
                        }
                        // Remarks or the language-dependent placeholder are written into the
                        // Image4 group.
                        if (COrder.remarks.Trim() != string.Empty)
                        {
                            Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>" + COrder.remarks;
                        }
                        else
                        {
                            if (LanguageCore.Instance.Language.language == "Chinese")
                            {
                                Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>（无）";
                            }
                            else
                            {
                                Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>（null）";
                            }
                        }
                    }
                    else
                    {
                        // Main-product types with no prescription layout keep the row but hide it.
                        // MadeImage2 never asks for a row for those types, so this branch is
                        // reached only if a new caller does.
                        _image5.SetActive(false);
                    }
                }
                else if (intValue.Length == 2)
                {
                    // Bundle item of a frame kind. All values come from
                    // collocationMonomer_OrderAttribute, dereferenced without a null check;
                    // MadeImage2 passes intValue here only after confirming that attribute is
                    // non-null.
                    if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses ||
                    orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                    orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                    {
                        // For bundle items, is_fillin takes the place of has_optometry and
                        // is_myopic the place of has_myopic.
                        if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.is_fillin)
                        {
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.is_myopic)
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Myopic", "近视用");
                            }
                            else
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Hyperopia", "远视用");
                            }
                            #region 眼镜的
                            // The first group is filled from the item's order attribute with the
                            // same non-blank rule as main products.
                            Transform sphTT = Image2.transform.FindChild("sph");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_sph;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_sph;
                            }
                            Transform cylTT = Image2.transform.FindChild("cyl");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl.Trim() != string.Empty)
                            {
                                cylTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl.Trim() != string.Empty)
                            {
                                cylTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl;
                            }
                            Transform axisTT = Image2.transform.FindChild("axis");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_aixs.Trim() != string.Empty)
                            {
                                axisTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_aixs;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_aixs.Trim() != string.Empty)
                            {
                                axisTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_aixs;
                            }
                            Transform pdTT = Image2.transform.FindChild("pd");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pd.Trim() != string.Empty)
                            {
                                pdTT.transform.FindChild("r_l").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pd;
                            }
                            Transform pvTT = Image2.transform.FindChild("pv");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pv.Trim() != string.Empty)
                            {
                                pvTT.transform.FindChild("r_l").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pv;
                            }
                            Transform mpdTT = Image2.transform.FindChild("mpd");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpd.Trim() != string.Empty)
                            {
                                mpdTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpd;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpd.Trim() != string.Empty)
                            {
                                mpdTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpd;
                            }
                            Transform mpvTT = Image2.transform.FindChild("mpv");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpv.Trim() != string.Empty)
                            {
                                mpvTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpv;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpv.Trim() != string.Empty)
                            {
                                mpvTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpv;
                            }

                            // The second group is filled from the same attribute.
                            Transform cvTT = Image3.transform.FindChild("cv");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cv.Trim() != string.Empty)
                            {
                                cvTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cv;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cv.Trim() != string.Empty)
                            {
                                cvTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cv;
                            }
                            Transform nlTT = Image3.transform.FindChild("nl");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_nl.Trim() != string.Empty)
                            {
                                nlTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_nl;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_nl.Trim() != string.Empty)
                            {
                                nlTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_nl;
                            }
                            Transform ccTT = Image3.transform.FindChild("cc");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cc.Trim() != string.Empty)
                            {
                                ccTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cc;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cc.Trim() != string.Empty)
                            {
                                ccTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cc;
                            }
                            Transform strabismusTT = Image3.transform.FindChild("strabismus");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_strabismus.Trim() != string.Empty)
                            {
                                strabismusTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_strabismus;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_strabismus.Trim() != string.Empty)
                            {
                                strabismusTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_strabismus;
                            }
                            Transform pmsTT = Image3.transform.FindChild("pms");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_pms.Trim() != string.Empty)
                            {
                                pmsTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_pms;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_pms.Trim() != string.Empty)
                            {
                                pmsTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_pms;
                            }
                            #endregion
                        }
                        else
                        {
                            // An item not filled in gets the waiting header, and its grids keep
                            // their template text.
                            Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.WaitingForOptometry", "等待验光");
                        }
                        // The item's remarks go into Image4, with "（无）" or "（null）" when blank.
                        if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.remarks.Trim() != string.Empty)
                        {
                            Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.remarks;
                        }
                        else
                        {
                            if (LanguageCore.Instance.Language.language == "Chinese")
                            {
                                Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>（无）";
                            }
                            else
                            {
                                Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>（null）";
                            }
                        }
                    }
                    else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                        orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                    {
                        // Contact-type bundle items use the same reduced layout as the main
                        // contact types: pd, pv, mpd, mpv, the second group and the remarks are
                        // all hidden.
                        Transform pdTT = Image2.transform.FindChild("pd");
                        pdTT.gameObject.SetActive(false);
                        Transform pvTT = Image2.transform.FindChild("pv");
                        pvTT.gameObject.SetActive(false);
                        Transform mpdTT = Image2.transform.FindChild("mpd");
                        mpdTT.gameObject.SetActive(false);
                        Transform mpvTT = Image2.transform.FindChild("mpv");
                        mpvTT.gameObject.SetActive(false);
                        Image3.gameObject.SetActive(false);
                        Image4.gameObject.SetActive(false);
                        if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.is_fillin)
                        {
                            // Customized state is read from BuyState instead of a has_special
                            // flag. Only BuyTypeManager.Customized adds the red custom tag.
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState!=BuyTypeManager.Customized)
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>";
                            }
                            else
                            {
                                Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + "<color=#FF0000>【" + LanguageCore.Instance.GetValueByKey("Main.Custom.Custom", "定制") + "】</color>";
                            }
                            #region 1---2列
                            // sph is filled from the attribute. cyl and axis depend on the item's
                            // customization string.
                            Transform sphTT = Image2.transform.FindChild("sph");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_sph;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_sph;
                            }
                            Transform cylTT = Image2.transform.FindChild("cyl");
                            Transform axisTT = Image2.transform.FindChild("axis");

                            //他们也会有柱镜的数据的
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].customization != "0")//有柱
                            {
                                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl.Trim() != string.Empty)
                                {
                                    cylTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl;
                                }
                                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl.Trim() != string.Empty)
                                {
                                    cylTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl;
                                }
                                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_aixs.Trim() != string.Empty)
                                {
                                    axisTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_aixs;
                                }
                                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_aixs.Trim() != string.Empty)
                                {
                                    axisTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_aixs;
                                }
                            }
                            else
                            {
                                cylTT.gameObject.SetActive(false);
                                axisTT.gameObject.SetActive(false);
                            }
                            #endregion
                        }
                        else
                        {
                            Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.WaitingForOptometry", "等待验光");
                            // When nothing is filled in, the columns stay only for customization
                            // "1". Example: "2" keeps them when filled in but hides them here.
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].customization !="1")
                            {
                                Transform cylTT = Image2.transform.FindChild("cyl");
                                cylTT.gameObject.SetActive(false);
                                Transform axisTT = Image2.transform.FindChild("axis");
                                axisTT.gameObject.SetActive(false);
                            }
                        }
                    }
                    else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                    {
                        // Lens bundle item. The full grid and remarks are shown, with is_myopic
                        // and BuyState choosing among the four header variants.
                        if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.is_fillin)
                        {
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.is_myopic)
                            {
                                // Customized lenses get the red custom tag after the myopic or
                                // hyperopic wording. Any other BuyState shows the wording alone.
                                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState!= BuyTypeManager.Customized)
                                {
                                    Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Myopic", "近视用");
                                }
                                else
                                {
                                    Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Myopic", "近视用") + "<color=#FF0000>【" + LanguageCore.Instance.GetValueByKey("Main.Custom.Custom", "定制") + "】</color>";
                                }
                            }
                            else
                            {
                                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState != BuyTypeManager.Customized)
                                {
                                    Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Hyperopia", "远视用");
                                }
                                else
                                {
                                    Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Hyperopia", "远视用") + "<color=#FF0000>【" + LanguageCore.Instance.GetValueByKey("Main.Custom.Custom", "定制") + "】</color>";
                                }
                            }
                            #region 镜片的
                            // Every first-group cell is filled from the item's attribute when
                            // non-blank.
                            Transform sphTT = Image2.transform.FindChild("sph");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_sph;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_sph.Trim() != string.Empty)
                            {
                                sphTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_sph;
                            }
                            Transform cylTT = Image2.transform.FindChild("cyl");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl.Trim() != string.Empty)
                            {
                                cylTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl.Trim() != string.Empty)
                            {
                                cylTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl;
                            }
                            Transform axisTT = Image2.transform.FindChild("axis");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_aixs.Trim() != string.Empty)
                            {
                                axisTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_aixs;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_aixs.Trim() != string.Empty)
                            {
                                axisTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_aixs;
                            }
                            Transform pdTT = Image2.transform.FindChild("pd");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pd.Trim() != string.Empty)
                            {
                                pdTT.transform.FindChild("r_l").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pd;
                            }
                            Transform pvTT = Image2.transform.FindChild("pv");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pv.Trim() != string.Empty)
                            {
                                pvTT.transform.FindChild("r_l").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pv;
                            }
                            Transform mpdTT = Image2.transform.FindChild("mpd");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpd.Trim() != string.Empty)
                            {
                                mpdTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpd;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpd.Trim() != string.Empty)
                            {
                                mpdTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpd;
                            }
                            Transform mpvTT = Image2.transform.FindChild("mpv");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpv.Trim() != string.Empty)
                            {
                                mpvTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpv;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpv.Trim() != string.Empty)
                            {
                                mpvTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpv;
                            }

                            // Second-group cells are filled from the same attribute, in the same
                            // order as for main lenses.
                            Transform cvTT = Image3.transform.FindChild("cv");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cv.Trim() != string.Empty)
                            {
                                cvTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cv;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cv.Trim() != string.Empty)
                            {
                                cvTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cv;
                            }
                            Transform nlTT = Image3.transform.FindChild("nl");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_nl.Trim() != string.Empty)
                            {
                                nlTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_nl;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_nl.Trim() != string.Empty)
                            {
                                nlTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_nl;
                            }
                            Transform ccTT = Image3.transform.FindChild("cc");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cc.Trim() != string.Empty)
                            {
                                ccTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cc;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cc.Trim() != string.Empty)
                            {
                                ccTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cc;
                            }
                            Transform strabismusTT = Image3.transform.FindChild("strabismus");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_strabismus.Trim() != string.Empty)
                            {
                                strabismusTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_strabismus;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_strabismus.Trim() != string.Empty)
                            {
                                strabismusTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_strabismus;
                            }
                            Transform pmsTT = Image3.transform.FindChild("pms");
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_pms.Trim() != string.Empty)
                            {
                                pmsTT.transform.FindChild("reye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_pms;
                            }
                            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_pms.Trim() != string.Empty)
                            {
                                pmsTT.transform.FindChild("leye").GetComponent<Text>().text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_pms;
                            }
                            #endregion
                        }
                        else
                        {
                            // A lens item not yet filled in shows the waiting header only.
                            Image1.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Prescription", "验光数据") + "：</color>" + LanguageCore.Instance.GetValueByKey("Main.Detail.WaitingForOptometry", "等待验光");
                        }
                        // Remarks come from the item's attribute, with the same blank placeholders
                        // as elsewhere.
                        if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.remarks.Trim() != string.Empty)
                        {
                            Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.remarks;
                        }
                        else
                        {
                            if (LanguageCore.Instance.Language.language == "Chinese")
                            {
                                Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>（无）";
                            }
                            else
                            {
                                Image4.GetComponentInChildren<Text>().text = "<color=#666666>" + LanguageCore.Instance.GetValueByKey("Main.Detail.Supplementary", "备注：") + "</color>（null）";
                            }
                        }
                    }
                    else
                    {
                        // Item types without a prescription layout leave the row inactive. It
                        // stays a child named "orderMonomer", so it is still cleared on reload.
                        _image5.SetActive(false);
                    }
                }
                else
                {
                    // An index array of any length other than 1 or 2 has no matching layout, so
                    // the row is hidden.
                    _image5.SetActive(false);
                }
            }
            else
            {
                // When the type test above fails, the row is hidden instead of filled.
                _image5.SetActive(false);
            }
        }
    }
}
