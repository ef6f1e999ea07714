/*
 * Builds the rows of one shopping-cart entry (a Commodity_OrderMonomer) as cloned UI children of
 * this object, and keeps its selection and lens links in step with the other cart entries.
 * LoadOrderData destroys every child named "orderMonomer" and rebuilds the rows from the Image0 to
 * Image4 templates. It uses a combo layout when any collocationMonomer entry is selected and a
 * single-item layout otherwise. Each row holds an int array naming the item it shows: {0} for the
 * main commodity, {1, i} for sub-item i. That array is passed to shopCartManager to view
 * parameters, edit or delete the item. Toggle changes update orderMonomer.IsSelect and are copied
 * to the linked frame or lens entries found among the ShopCartContent children named
 * "orderEntity".
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using LanguageCoreU;
using ScriptCoreU;
using System;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// OrderMonomerController
/// </summary>
public class OrderMonomerController : MonoBehaviour
{
    /// <summary>
    /// Commodity_OrderMonomer
    /// </summary>
    [HideInInspector]
    public Commodity_OrderMonomer orderMonomer;

    /// <summary>
    /// Row templates. Start hides all five, and each MadeImageN method clones one of them,
    /// activates the copy and names it "orderMonomer" so the next rebuild can find it and remove
    /// it.
    /// </summary>
    [Header("Image0")]
    public GameObject Image0;
    [Header("Image1")]
    public GameObject Image1;
    [Header("Image2")]
    public GameObject Image2;
    [Header("Image3")]
    public GameObject Image3;
    [Header("Image4")]
    public GameObject Image4;

    /// <summary>
    /// OrderMonomer_Toggle
    /// </summary>
    [HideInInspector]
    public Toggle OrderMonomer_Toggle;

    /// <summary>
    /// language
    /// </summary>
    private string language = "Chinese";

    /// <summary>
    /// Hides the templates so that only their active clones show, then subscribes to language
    /// changes. OnDestroy removes the same handler, so a destroyed row is never called back.
    /// </summary>
    void Start()
    {
        Image0.SetActive(false);
        Image1.SetActive(false);
        Image2.SetActive(false);
        Image3.SetActive(false);
        Image4.SetActive(false);

        // Subscribing here pairs with the unsubscribe in OnDestroy. Without it, a deleted cart
        // row, removed through DestroyImmediate in DoDelectEvent, would stay on the static event.
        LanguageCore.reqLanguageUpdate += reqLanguageUpdate;
    }

    void OnDestroy()
    {
        LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
    }

    /// <summary>
    /// Rebuilds only when the active language really differs from the one last seen, and only when
    /// LanguageProperties has an instance. Because language starts as "Chinese", a first event that
    /// reports Chinese does not rebuild.
    /// </summary>
    void reqLanguageUpdate()
    {
        if (LanguageProperties.hasInstance && language != LanguageCore.Instance.Language.language)
        {
            LoadOrderData();
        }

        // Always records the current language, even when no rebuild ran, so the next event
        // compares against the latest value.
        language = LanguageCore.Instance.Language.language;
    }


    #region LoadOrderData 加载数据

    /// <summary>
    /// LoadOrderData 加载数据
    /// </summary>
    public void LoadOrderData()
    {
        // Walks children from last to first because each DestroyImmediate removes a child at once
        // and shifts the indices of the ones after it. Only generated rows carry the name
        // "orderMonomer", so the templates survive as long as their names differ.
        int count = transform.childCount;
        for (int i = count - 1; i >= 0; i--)
        {
            if (transform.GetChild(i).name == "orderMonomer")
            {
                // DestroyImmediate, rather than Destroy, makes the old rows disappear before the
                // new clones are parented in this same call. Otherwise childCount and the layout
                // would still include them for the rest of the frame.
                DestroyImmediate(transform.GetChild(i).gameObject);
            }
        }

        // When the entry, its entity or its order is missing, the method stops after clearing, so
        // the row shows no content at all.
        if (orderMonomer == null || orderMonomer.CommodityEntity == null || orderMonomer.CommodityOrder == null)
        {
            return;
        }

        //专业配镜
        bool Is_collocationMonomer = false;
        // The combo layout is chosen as soon as at least one collocationMonomer entry has
        // isSelect. A null or empty list gives the single-item layout.
        if (orderMonomer.CommodityEntity.collocationMonomer != null && orderMonomer.CommodityEntity.collocationMonomer.Count >= 1)
        {
            for (int i = 0; i < orderMonomer.CommodityEntity.collocationMonomer.Count; i++)
            {
                if (orderMonomer.CommodityEntity.collocationMonomer[i].isSelect)
                {
                    Is_collocationMonomer = true;
                    break;
                }
            }
        }

        #region main

        // Combo layout: a header row with the selection toggle and total price, then the main item
        // without its own toggle, then the link rows for frames or lenses, then one row for each
        // selected sub-item. An Image0 clone is added before each of the later rows.
        if (Is_collocationMonomer)
        {
            //项目名
            MadeImage1();

            //订单商品 - 镜框、太阳镜、镜片等
            MadeImage0();
            // showToggle is false here because in the combo layout the header toggle made by
            // MadeImage1 is the one that holds OrderMonomer_Toggle.
            MadeImage2(false, new int[] { 0 });

            //附属商品
            if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses ||
                orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses ||
                orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
            {
                // Frame types (sunglasses, myopia, functional) always get the lens-combination row
                // from MadeImage3, and it gets the linked lens keys only when relationKeyArr has
                // at least one key. Lenses get a link row only when they are tied to a frame.
                if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses ||
                    orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                    orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                {
                    // The frame types are expected to carry a CommodityOrder_Frame. The as-cast
                    // gives null for any other order type, and the next line would then throw.
                    CommodityOrder_Frame commodityOrder_Frame = (orderMonomer.CommodityOrder as CommodityOrder_Frame);
                    if (commodityOrder_Frame.relationKeyArr != null && commodityOrder_Frame.relationKeyArr.Count >= 1)
                    {
                        MadeImage0();
                        MadeImage3(new int[] { 0 }, commodityOrder_Frame.relationKeyArr);
                    }
                    else
                    {
                        MadeImage0();
                        MadeImage3(new int[] { 0 }, null);
                    }
                }
                else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                {
                    CommodityOrder_Lens commodityOrder_Lens = (orderMonomer.CommodityOrder as CommodityOrder_Lens);
                    // A lens shows its "combined with" row only when relationKey has text after
                    // Trim. Null, empty or all-space keys produce no row.
                    if (commodityOrder_Lens.relationKey != null && commodityOrder_Lens.relationKey.Trim() != string.Empty)
                    {
                        MadeImage0();
                        // id 1 makes MadeImage4 look up the frame whose key is relationKey. It may
                        // also switch this entry's toggle on when that frame is selected.
                        MadeImage4(1, 0, commodityOrder_Lens.relationKey);
                    }
                }
                else
                {

                }
            }

            //子商品列表
            for (int i = 0; i < orderMonomer.CommodityEntity.collocationMonomer.Count; i++)
            {
                // The loop index i is captured in the array {1, i}, so each sub-item row and its
                // buttons refer to collocationMonomer[i]. For example, with entries 0 and 2
                // selected, rows {1,0} and {1,2} are built.
                if (orderMonomer.CommodityEntity.collocationMonomer[i].isSelect)
                {
                    MadeImage0();
                    MadeImage2(false, new int[] { 1, i });
                }
            }
        }
        else
        {
            //项目名
            MadeImage2(true, new int[] { 0 });

            //订单商品 - 镜框、太阳镜、镜片等
            if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses ||
               orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
               orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses ||
               orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
            {
                if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses ||
                    orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                    orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                {
                    // Same frame handling as in the combo branch. With relationKeyArr ["k1"],
                    // MadeImage3 gets that list; with null or an empty list it gets null and hides
                    // its change button.
                    CommodityOrder_Frame commodityOrder_Frame = (orderMonomer.CommodityOrder as CommodityOrder_Frame);
                    if (commodityOrder_Frame.relationKeyArr != null && commodityOrder_Frame.relationKeyArr.Count >= 1)
                    {
                        MadeImage0();
                        MadeImage3(new int[] { 0 }, commodityOrder_Frame.relationKeyArr);
                    }
                    else
                    {
                        MadeImage0();
                        MadeImage3(new int[] { 0 }, null);
                    }
                }
                else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                {
                    // Same lens link handling as in the combo branch, run after the toggle row
                    // exists so that MadeImage4 can set OrderMonomer_Toggle.
                    CommodityOrder_Lens commodityOrder_Lens = (orderMonomer.CommodityOrder as CommodityOrder_Lens);
                    if (commodityOrder_Lens.relationKey != null && commodityOrder_Lens.relationKey.Trim() != string.Empty)
                    {
                        MadeImage0();
                        MadeImage4(1, 0, commodityOrder_Lens.relationKey);
                    }
                }
                else
                {

                }
            }
        }

        //订单商品 - 赠品
        if (orderMonomer.CommodityEntity.entityGiftArray != null && orderMonomer.CommodityEntity.entityGiftArray.Length >= 1)
        {
            // Gifts are appended for both layouts, one row per string in entityGiftArray. Each is
            // shown with id 0, which adds a coloured label before the gift text.
            for (int i = 0; i < orderMonomer.CommodityEntity.entityGiftArray.Length; i++)
            {
                MadeImage0();
                MadeImage4(0, -1, orderMonomer.CommodityEntity.entityGiftArray[i]);
            }
        }
        #endregion
    }

    /// <summary>
    /// Clones the Image0 template under this object with the shared "orderMonomer" name.
    /// LoadOrderData places one copy before most content rows.
    /// </summary>
    private void MadeImage0()
    {
        GameObject Image0Controller = Instantiate(Image0) as GameObject;
        Image0Controller.SetActive(true);
        Image0Controller.name = "orderMonomer";
        Image0Controller.transform.SetParent(transform);
        // Forces scale back to one after SetParent, since reparenting a UI element can leave a
        // scale other than one on the clone.
        Image0Controller.GetComponent<RectTransform>().localScale = Vector3.one;
    }

    /// <summary>
    /// Builds the combo header. Its toggle becomes OrderMonomer_Toggle, the toggle other entries
    /// switch when they mirror selection, and its text shows the entry's total price.
    /// </summary>
    private void MadeImage1()
    {
        GameObject Image1Controller = Instantiate(Image1) as GameObject;
        Image1Controller.SetActive(true);
        Image1Controller.name = "orderMonomer";
        Image1Controller.transform.SetParent(transform);
        Image1Controller.GetComponent<RectTransform>().localScale = Vector3.one;

        // OrderMonomer_Toggle is replaced on every rebuild, so other controllers always reach the
        // toggle of the current header row.
        OrderMonomer_Toggle = Image1Controller.GetComponentInChildren<Toggle>();
        OrderMonomer_Toggle.onValueChanged.RemoveAllListeners();
        OrderMonomer_Toggle.onValueChanged.AddListener((value) =>
        {
            OrderMonomer_Toggle_onValueChanged(value);
        });
        // isOn is set only after the listener is attached, so switching it on calls
        // OrderMonomer_Toggle_onValueChanged(true). That handler returns at once because IsSelect
        // is already true, which keeps the rebuild from spreading selection again.
        if (orderMonomer.IsSelect)
        {
            OrderMonomer_Toggle.isOn = true;
        }

        Text itemPriceTitle = Image1Controller.GetComponentInChildren<Text>();
        // The label is GetLanguage(301), a yen sign and orderPrite joined as text. For example, an
        // orderPrite of 199 ends in "￥199".
        itemPriceTitle.text = LanguageHelper.GetLanguage(301) + "￥" + orderMonomer.orderPrite;
    }

    /// <summary>
    /// Builds one item row for the main commodity (intValue length 1) or for sub-item intValue[1]
    /// (length 2). It fills title, image, style text, price and count, and wires the look, edit and
    /// delete buttons to that same array. A null or empty array builds nothing.
    /// </summary>
    private void MadeImage2(bool showToggle, int[] intValue)
    {
        if (intValue == null || intValue.Length == 0)
        {
            return;
        }

        GameObject Image2Controller = Instantiate(Image2) as GameObject;
        Image2Controller.SetActive(true);
        Image2Controller.name = "orderMonomer";
        Image2Controller.transform.SetParent(transform);
        Image2Controller.GetComponent<RectTransform>().localScale = Vector3.one;

        // The child paths "Image/Panel1/Image/Toggle", "Image/Panel2" and "Image/Panel3" must
        // exist in the Image2 template. FindChild returns null otherwise, and the GetComponent
        // calls would throw.
        Toggle toggle = Image2Controller.transform.FindChild("Image/Panel1/Image/Toggle").GetComponent<Toggle>();
        toggle.onValueChanged.RemoveAllListeners();

        if (showToggle)
        {
            // Only the row built with showToggle true takes over OrderMonomer_Toggle. Rows without
            // a toggle hide it instead of leaving it unwired.
            OrderMonomer_Toggle = toggle;
            OrderMonomer_Toggle.onValueChanged.AddListener((value) =>
            {
                OrderMonomer_Toggle_onValueChanged(value);
            });
            // As in MadeImage1, switching isOn on after AddListener reaches the handler, whose
            // IsSelect check stops any further work.
            if (orderMonomer.IsSelect)
            {
                OrderMonomer_Toggle.isOn = true;
            }
        }
        else
        {
            toggle.gameObject.SetActive(false);
        }

        Transform panel2 = Image2Controller.transform.FindChild("Image/Panel2");
        Text orderMonomer_Image2_MainName = panel2.transform.FindChild("MainName").GetComponent<Text>();
        Text orderMonomer_Image2_StyleContent = panel2.transform.FindChild("StyleContent").GetComponent<Text>();
        Text orderMonomer_Image2_Prite = panel2.transform.FindChild("Prite").GetComponent<Text>();

        //是否允许设置眼镜数据
        bool Is_isSettingGlasses = false;

        if (intValue.Length == 1)
        {
            orderMonomer_Image2_MainName.text = orderMonomer.CommodityEntity.first_title.Trim().Replace(" ", "　");
            // The image arrives later through a callback. The null check relies on a destroyed
            // Unity object comparing equal to null, so a row removed by a rebuild before the
            // download ends is skipped.
            MainManager.Instance.resourceManager.reqDownloadImage(orderMonomer.CommodityEntity.thumb_img, (Texture2D texture2d) =>
            {
                if (orderMonomer_Image2_MainName != null)
                {
                    orderMonomer_Image2_MainName.GetComponentInChildren<RawImage>().texture = texture2d;
                }
            }, true);

            //主商品列表 颜色文字，商品价钱
            if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses)
            {
                // The main-item branches cast the entity and order to the types that match
                // commodityEntityType. A mismatched pair would make the as-cast return null and
                // the field reads below throw.
                CommodityEntity_Sunglasses commodityEntity_Sunglasses = (orderMonomer.CommodityEntity as CommodityEntity_Sunglasses);
                CommodityOrder_Frame commodityOrder_Frame = (orderMonomer.CommodityOrder as CommodityOrder_Frame);
                orderMonomer_Image2_StyleContent.text = LanguageHelper.GetLanguage(1) + commodityOrder_Frame.color_name;
                // Frame-type items allow viewing glasses parameters unless their system type is
                // TARSIER_TRUE. The contact and lens branches below also exclude TARSIER_FALSE.
                if (commodityEntity_Sunglasses.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                {
                    Is_isSettingGlasses = true;
                }
                else
                {
                    Is_isSettingGlasses = false;
                }

                orderMonomer_Image2_Prite.text = MainManager.Instance.PriceStyle(commodityEntity_Sunglasses.promotion_sale_price);
                // Frame-type and nursing rows show a single quantity, for example "x2" for a count
                // of 2, in the CountText child of the price text.
                orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityOrder.count;
            }

            else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
            {
                CommodityEntity_Myopiaglasses commodityEntity_Myopiaglasses = (orderMonomer.CommodityEntity as CommodityEntity_Myopiaglasses);
                CommodityOrder_Frame commodityOrder_Frame = (orderMonomer.CommodityOrder as CommodityOrder_Frame);
                orderMonomer_Image2_StyleContent.text = LanguageHelper.GetLanguage(1) + commodityOrder_Frame.color_name;
                if (commodityEntity_Myopiaglasses.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                {
                    Is_isSettingGlasses = true;
                }
                else
                {
                    Is_isSettingGlasses = false;
                }

                orderMonomer_Image2_Prite.text = MainManager.Instance.PriceStyle(commodityEntity_Myopiaglasses.promotion_sale_price);
                orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityOrder.count;
            }

            else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
            {
                CommodityEntity_Functionalglasses commodityEntity_Functionalglasses = (orderMonomer.CommodityEntity as CommodityEntity_Functionalglasses);
                CommodityOrder_Frame commodityOrder_Frame = (orderMonomer.CommodityOrder as CommodityOrder_Frame);
                orderMonomer_Image2_StyleContent.text = LanguageHelper.GetLanguage(1) + commodityOrder_Frame.color_name;
                if (commodityEntity_Functionalglasses.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                {
                    Is_isSettingGlasses = true;
                }
                else
                {
                    Is_isSettingGlasses = false;
                }

                orderMonomer_Image2_Prite.text = MainManager.Instance.PriceStyle(commodityEntity_Functionalglasses.promotion_sale_price);
                orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityOrder.count;
            }

            else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses)
            {
                CommodityEntity_Transparentglasses commodityEntity_Transparentglasses = (orderMonomer.CommodityEntity as CommodityEntity_Transparentglasses);
                CommodityOrder_Invisibleglasses commodityOrder_Invisibleglasses = (orderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses);
                // Transparent contact lenses hide the style line completely, since no colour name
                // is shown for them.
                orderMonomer_Image2_StyleContent.gameObject.SetActive(false);

                if (commodityEntity_Transparentglasses.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE &&
                    commodityEntity_Transparentglasses.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                {
                    Is_isSettingGlasses = true;
                }
                else
                {
                    Is_isSettingGlasses = false;
                }

                orderMonomer_Image2_Prite.text = MainManager.Instance.PriceStyle(commodityEntity_Transparentglasses.promotion_sale_price);
                // Eye-based products show the right and left quantities separately, with "右" and
                // "左" as the fallback texts for the two keys. For example, r_eye_count 1 and
                // l_eye_count 2 give "R x1   L x2" when the keys resolve to R and L.
                orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = LanguageCore.Instance.GetValueByKey("Prescription.R", "右") + " x" + commodityOrder_Invisibleglasses.r_eye_count + "   " + LanguageCore.Instance.GetValueByKey("Prescription.L", "左") + " x" + commodityOrder_Invisibleglasses.l_eye_count;
            }

            else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
            {
                CommodityEntity_Beautyglasses commodityEntity_Beautyglasses = (orderMonomer.CommodityEntity as CommodityEntity_Beautyglasses);
                CommodityOrder_Invisibleglasses commodityOrder_Invisibleglasses = (orderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses);
                orderMonomer_Image2_StyleContent.text = LanguageHelper.GetLanguage(1) + commodityOrder_Invisibleglasses.color_name;

                if (commodityEntity_Beautyglasses.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE &&
                    commodityEntity_Beautyglasses.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                {
                    Is_isSettingGlasses = true;
                }
                else
                {
                    Is_isSettingGlasses = false;
                }

                orderMonomer_Image2_Prite.text = MainManager.Instance.PriceStyle(commodityEntity_Beautyglasses.promotion_sale_price);
                orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = LanguageCore.Instance.GetValueByKey("Prescription.R", "右") + " x" + commodityOrder_Invisibleglasses.r_eye_count + "   " + LanguageCore.Instance.GetValueByKey("Prescription.L", "左") + " x" + commodityOrder_Invisibleglasses.l_eye_count;

            }

            else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
            {
                CommodityEntity_Lens commodityEntity_Lens = (orderMonomer.CommodityEntity as CommodityEntity_Lens);
                CommodityOrder_Lens commodityOrder_Lens = (orderMonomer.CommodityOrder as CommodityOrder_Lens);
                orderMonomer_Image2_StyleContent.text = LanguageHelper.GetLanguage(1) + commodityOrder_Lens.color_name;

                if (commodityEntity_Lens.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_TRUE &&
                    commodityEntity_Lens.commodityEntity_SystemType != CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                {
                    Is_isSettingGlasses = true;
                }
                else
                {
                    Is_isSettingGlasses = false;
                }

                orderMonomer_Image2_Prite.text = MainManager.Instance.PriceStyle(commodityEntity_Lens.promotion_sale_price);
                orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = LanguageCore.Instance.GetValueByKey("Prescription.R", "右") + " x" + commodityOrder_Lens.r_eye_count + "   " + LanguageCore.Instance.GetValueByKey("Prescription.L", "左") + " x" + commodityOrder_Lens.l_eye_count;

            }

            else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Nursing)
            {
                // Nursing products never get the look button and show only price and quantity.
                orderMonomer_Image2_StyleContent.gameObject.SetActive(false);
                Is_isSettingGlasses = false;

                orderMonomer_Image2_Prite.text = MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.promotion_sale_price);
                orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityOrder.count;
            }

            else
            {

            }

        }
        else if (intValue.Length == 2)
        {
            // Sub-item rows read collocationMonomer[intValue[1]] directly. intValue[1] comes from
            // the selected-entry loop in LoadOrderData, so it lies within the list's range at
            // build time.
            orderMonomer_Image2_MainName.text = orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].first_title.Trim().Replace(" ", "　");
            MainManager.Instance.resourceManager.reqDownloadImage(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].thumb_img, (Texture2D texture2d) =>
            {
                if (orderMonomer_Image2_MainName != null)
                {
                    orderMonomer_Image2_MainName.GetComponentInChildren<RawImage>().texture = texture2d;
                }
            }, true);

            //子商品列表 颜色文字，商品价钱
            if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses)
            {
                // Every glasses-type sub-item allows viewing parameters, with no system-type
                // check, unlike the main-item branches.
                Is_isSettingGlasses = true;
                // The chosen colour is used only when colorArray exists and colorArray_index is
                // below its Count. Otherwise the row falls back to the sub-item's
                // promotion_sale_price with a fixed quantity.
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    orderMonomer_Image2_StyleContent.text = LanguageHelper.GetLanguage(1) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].color_name;
                    // Sub-item prices get the GetLanguage(14) text in front, which main-item
                    // prices do not.
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price);
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].count;
                }
                else
                {
                    orderMonomer_Image2_StyleContent.gameObject.SetActive(false);
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price);
                    // With no colour entry, frame-type and nursing sub-items show a fixed "x1".
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x1";
                }
            }
            else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses)
            {
                Is_isSettingGlasses = true;
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    orderMonomer_Image2_StyleContent.text = LanguageHelper.GetLanguage(1) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].color_name;
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price);
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].count;
                }
                else
                {
                    orderMonomer_Image2_StyleContent.gameObject.SetActive(false);
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price);
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x1";
                }
            }
            else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
            {
                Is_isSettingGlasses = true;
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    orderMonomer_Image2_StyleContent.text = LanguageHelper.GetLanguage(1) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].color_name;
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price);
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].count;
                }
                else
                {
                    orderMonomer_Image2_StyleContent.gameObject.SetActive(false);
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price);
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x1";
                }
            }
            else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses)
            {
                orderMonomer_Image2_StyleContent.gameObject.SetActive(false);
                Is_isSettingGlasses = true;

                orderMonomer_Image2_StyleContent.gameObject.SetActive(false);
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price);
                    // The parentheses add right_count and left_count as numbers before joining the
                    // text. With 1 and 2 the result is "x3"; without them it would read "x12".
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].right_count + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].left_count);
                }
                else
                {
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price);
                    // With no colour entry, contact and lens sub-items show a fixed "x2".
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x2";
                }
            }
            else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
            {
                Is_isSettingGlasses = true;
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    orderMonomer_Image2_StyleContent.text = LanguageHelper.GetLanguage(1) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].color_name;
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price);
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].right_count + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].left_count);
                }
                else
                {
                    orderMonomer_Image2_StyleContent.gameObject.SetActive(false);
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price);
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x2";
                }
            }
            else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
            {
                Is_isSettingGlasses = true;
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    orderMonomer_Image2_StyleContent.text = LanguageHelper.GetLanguage(1) + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].color_name;
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price);
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].right_count + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].left_count);
                }
                else
                {
                    orderMonomer_Image2_StyleContent.gameObject.SetActive(false);
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price);
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x2";
                }
            }

            else if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Nursing)
            {
                orderMonomer_Image2_StyleContent.gameObject.SetActive(false);
                Is_isSettingGlasses = false;
                // Nursing sub-items use the same colour-index rule for price and count, but never
                // show the style line.
                if (orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray != null && orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index < orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray.Count)
                {
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].price);
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray[orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].colorArray_index].count;
                }
                else
                {
                    orderMonomer_Image2_Prite.text = LanguageHelper.GetLanguage(14) + MainManager.Instance.PriceStyle(orderMonomer.CommodityEntity.collocationMonomer[intValue[1]].promotion_sale_price);
                    orderMonomer_Image2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x1";
                }
            }
            else
            {

            }

        }
        else
        {

        }

        // The look button is wired only when Is_isSettingGlasses is true. The closure passes this
        // row's intValue, so the parameters come from the row's own item.
        Button LookButton = panel2.transform.FindChild("LookButton").GetComponentInChildren<Button>();
        LookButton.onClick.RemoveAllListeners();

        if (Is_isSettingGlasses)
        {
            LookButton.onClick.AddListener(() =>
            {
                MainManager.Instance.shopCartManager.LoadLookOptometryParameters(orderMonomer, intValue);
            });
        }
        else
        {
            LookButton.gameObject.SetActive(false);
        }

        // Edit and delete are wired on every item row, each capturing this row's intValue so that
        // the action applies to that item.
        Transform panel3 = Image2Controller.transform.FindChild("Image/Panel3");
        Button EidtButton = panel3.transform.FindChild("EidtButton").GetComponent<Button>();
        EidtButton.onClick.RemoveAllListeners();
        EidtButton.onClick.AddListener(() =>
        {
            EidtItem(intValue);
        });

        Button DelButton = panel3.transform.FindChild("DelButton").GetComponent<Button>();
        DelButton.onClick.RemoveAllListeners();
        DelButton.onClick.AddListener(() =>
        {
            DelectItem(intValue);
        });
    }

    /// <summary>
    /// MadeImage3 加购
    /// </summary>
    /// <param name="intValue"></param>
    private void MadeImage3(int[] intValue, List<string> listStr)
    {
        // Builds the lens-combination row for a frame. Its toggle starts off and has no listener
        // yet, so the state set below from listStr never triggers the handler. The handler is
        // attached only at the end.
        GameObject Image3Controller = Instantiate(Image3) as GameObject;
        Image3Controller.SetActive(true);
        Image3Controller.name = "orderMonomer";
        Image3Controller.transform.SetParent(transform);
        Image3Controller.GetComponent<RectTransform>().localScale = Vector3.one;
        Toggle toggle = Image3Controller.transform.FindChild("Toggle").GetComponent<Toggle>();
        Text text = Image3Controller.transform.FindChild("Text").GetComponent<Text>();
        Button button = Image3Controller.transform.FindChild("Button").GetComponent<Button>();

        toggle.onValueChanged.RemoveAllListeners();
        toggle.isOn = false;
        // Only the exact language string "Chinese" selects the Chinese prompt. Every other
        // language gets the English prompt with a smaller base font.
        if (LanguageCore.Instance.Language.language == "Chinese")
        {
            text.text = "<size=21>*选择组合镜片，可以加工成眼镜寄给您。如不组合，镜框镜片分开寄给您</size>";
            text.fontSize = 30;
        }
        else
        {
            text.text = "<size=21>*Choose the combination lenses, can be processed into glasses sent to you. If not assembled, the frames and lenses will be sent separately to you</size>";
            text.fontSize = 18;
        }

        button.onClick.RemoveAllListeners();
        // The change button reopens the lens picker through OpenCollocationLens and rebuilds this
        // entry once that flow calls back.
        button.onClick.AddListener(() =>
        {
            orderMonomer_Image3_Button_onClick(intValue, () =>
            {
                LoadOrderData();
            });
        });
        // Only listStr[0] is looked up. Its cart entry's title fills the text, turns the toggle on
        // and shows the change button. If no cart entry has that key, the button stays hidden and
        // the prompt text stays.
        if (listStr != null && listStr.Count >= 1)
        {
            if (MainManager.Instance.shopCartManager.OrderMonomer != null)
            {
                string c_ev_name = null;
                for (int i = 0; i < MainManager.Instance.shopCartManager.OrderMonomer.Count; i++)
                {
                    if (MainManager.Instance.shopCartManager.OrderMonomer[i].key == listStr[0])
                    {
                        c_ev_name = MainManager.Instance.shopCartManager.OrderMonomer[i].CommodityEntity.first_title.Trim().Replace(" ", "　");
                        break;
                    }
                }

                if (c_ev_name != null)
                {
                    toggle.isOn = true;
                    text.text = "<color=#727272>" + LanguageHelper.GetLanguage(15) + c_ev_name + "</color>";
                    text.fontSize = 30;
                    button.gameObject.SetActive(true);
                }
                else
                {
                    button.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            button.gameObject.SetActive(false);
        }
        // Attached last so that only later user changes reach
        // orderMonomer_Image3_Toggle_onValueChanged. Each of its paths ends in a rebuild through
        // LoadOrderData.
        toggle.onValueChanged.AddListener((value) =>
        {
            orderMonomer_Image3_Toggle_onValueChanged(value, intValue, () =>
            {
                LoadOrderData();
            });
        });
    }

    /// <summary>
    /// orderMonomer_Image3_Toggle_onValueChanged
    /// </summary>
    /// <param name="value"></param>
    private void orderMonomer_Image3_Toggle_onValueChanged(bool value, int[] intValue, Action callback)
    {
        // Switching on opens the lens picker, which calls back LoadOrderData. Switching off breaks
        // every frame-to-lens link held by this frame.
        if (value)
        {
            MainManager.Instance.shopCartManager.OpenCollocationLens(orderMonomer, intValue, callback);
        }
        else
        {
            CommodityOrder_Frame commodityOrder_Frame = (orderMonomer.CommodityOrder as CommodityOrder_Frame);
            if (commodityOrder_Frame.relationKeyArr != null && commodityOrder_Frame.relationKeyArr.Count >= 1)
            {
                // First clears relationKey on each lens in the cart whose key is listed in
                // relationKeyArr, so those lenses no longer point back to this frame.
                for (int i = 0; i < MainManager.Instance.shopCartManager.OrderMonomer.Count; i++)
                {
                    if (MainManager.Instance.shopCartManager.OrderMonomer[i].CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens && commodityOrder_Frame.relationKeyArr.Contains(MainManager.Instance.shopCartManager.OrderMonomer[i].key))
                    {
                        CommodityOrder_Lens commodityOrder_Lens = (MainManager.Instance.shopCartManager.OrderMonomer[i].CommodityOrder as CommodityOrder_Lens);
                        commodityOrder_Lens.relationKey = null;
                    }
                }

                // Linked lens rows are rebuilt while relationKeyArr still holds their keys,
                // because the Contains test here needs the list. Nulling it first would leave
                // those rows showing the old link.
                for (int i = MainManager.Instance.shopCartManager.ShopCartContent.transform.childCount - 1; i >= 0; i--)
                {
                    if (MainManager.Instance.shopCartManager.ShopCartContent.transform.GetChild(i).gameObject.name == "orderEntity")
                    {
                        OrderMonomerController controller = MainManager.Instance.shopCartManager.ShopCartContent.transform.GetChild(i).gameObject.GetComponent<OrderMonomerController>();
                        if (controller != null && controller.orderMonomer != null && commodityOrder_Frame.relationKeyArr.Contains(controller.orderMonomer.key))
                        {
                            controller.LoadOrderData();
                        }
                    }
                }

            }
            // Nulls the list only after the lens rows are rebuilt, then rebuilds this entry, so
            // MadeImage3 receives null and hides its change button.
            commodityOrder_Frame.relationKeyArr = null;
            LoadOrderData();
        }
    }

    /// <summary>
    /// orderMonomer_Image3_Button_onClick
    /// </summary>
    /// <param name="intValue"></param>
    private void orderMonomer_Image3_Button_onClick(int[] intValue, Action callback)
    {
        // Opens the same lens picker as switching the combination toggle on, passing this row's
        // intValue and the rebuild callback.
        MainManager.Instance.shopCartManager.OpenCollocationLens(orderMonomer, intValue, callback);
    }

    /// <summary>
    /// Builds a one-line text row. id 0 shows a gift with a coloured label. id 1 shows the title of
    /// the cart entry whose key equals value, the frame a lens is tied to. Any other id leaves the
    /// text empty.
    /// </summary>
    private void MadeImage4(int id, int index, string value)
    {
        GameObject Image4Controller = Instantiate(Image4) as GameObject;
        Image4Controller.SetActive(true);
        Image4Controller.name = "orderMonomer";
        Image4Controller.transform.SetParent(transform);
        Image4Controller.GetComponent<RectTransform>().localScale = Vector3.one;

        Text text = Image4Controller.GetComponentInChildren<Text>();

        if (id == 0)
        {
            text.text = "<color=#F2B522>" + LanguageHelper.GetLanguage(16) + "</color><color=#323232>" + value + "</color>";
        }
        else if (id == 1)
        {
            // If the shopping cart has no OrderMonomer list, or no entry matches value, the text
            // keeps whatever the template holds.
            if (MainManager.Instance.shopCartManager.OrderMonomer != null)
            {
                string c_ev_name = null;
                for (int i = 0; i < MainManager.Instance.shopCartManager.OrderMonomer.Count; i++)
                {
                    if (MainManager.Instance.shopCartManager.OrderMonomer[i].key == value)
                    {
                        c_ev_name = MainManager.Instance.shopCartManager.OrderMonomer[i].CommodityEntity.first_title.Trim().Replace(" ", "　");

                        // When the linked frame is selected, the lens's toggle is switched on as
                        // well. LoadOrderData builds the toggle row first, so OrderMonomer_Toggle
                        // refers to the current row here.
                        if (MainManager.Instance.shopCartManager.OrderMonomer[i].IsSelect && OrderMonomer_Toggle != null)
                        {
                            OrderMonomer_Toggle.isOn = true;
                        }
                        break;
                    }
                }

                if (c_ev_name != null)
                {
                    text.text = LanguageHelper.GetLanguage(17) + c_ev_name;
                }
            }
        }
        else
        {
            text.text = string.Empty;
        }
    }

    #endregion

    /// <summary>
    /// 附属商品的选择
    /// </summary>
    private void OrderMonomer_Toggle_onValueChanged(bool value)
    {
        // Ignores calls where the value equals IsSelect. This stops loops when linked entries
        // switch each other's toggles, and it ignores the programmatic isOn sets during rebuilds.
        if (orderMonomer.IsSelect == value)
        {
            return;
        }

        // IsSelect is stored before mirroring. When a linked entry's handler checks this entry's
        // IsSelect, it already matches and the mirroring stops after one step.
        orderMonomer.IsSelect = value;
        do_OrderMonomer_Toggle_onValueChanged(value);
    }

    /// <summary>
    /// Mirrors a selection change to linked entries, then lets shopCartManager re-evaluate the
    /// select-all state. A frame updates each lens whose key is in its relationKeyArr; a lens
    /// updates the frame whose key is its relationKey.
    /// </summary>
    private void do_OrderMonomer_Toggle_onValueChanged(bool value)
    {
        if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses ||
            orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
            orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
        {
            CommodityOrder_Frame commodityOrder_Frame = (orderMonomer.CommodityOrder as CommodityOrder_Frame);
            if (commodityOrder_Frame.relationKeyArr != null && commodityOrder_Frame.relationKeyArr.Count >= 1)
            {
                for (int i = MainManager.Instance.shopCartManager.ShopCartContent.transform.childCount - 1; i >= 0; i--)
                {
                    if (MainManager.Instance.shopCartManager.ShopCartContent.transform.GetChild(i).gameObject.name == "orderEntity")
                    {
                        OrderMonomerController controller = MainManager.Instance.shopCartManager.ShopCartContent.transform.GetChild(i).gameObject.GetComponent<OrderMonomerController>();
                        if (controller != null && controller.orderMonomer != null)
                        {
                            if (controller.orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                if (commodityOrder_Frame.relationKeyArr.Contains(controller.orderMonomer.key))
                                {
                                    // A linked toggle is set only when its IsSelect differs from
                                    // value. For example, selecting a frame with lenses L1
                                    // (selected) and L2 (not) switches only L2, whose handler then
                                    // sets L2.IsSelect.
                                    if (value)
                                    {
                                        if (!controller.orderMonomer.IsSelect)
                                        {
                                            // controller.OrderMonomer_Toggle must already exist,
                                            // which holds once that controller has run
                                            // LoadOrderData for a frame or lens entry.
                                            controller.OrderMonomer_Toggle.isOn = value;
                                        }
                                    }
                                    else
                                    {
                                        if (controller.orderMonomer.IsSelect)
                                        {
                                            controller.OrderMonomer_Toggle.isOn = value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
        {
            CommodityOrder_Lens commodityOrder_Lens = (orderMonomer.CommodityOrder as CommodityOrder_Lens);

            // A lens with a non-null relationKey looks for the frame-type entry with that key and
            // brings its toggle to the same value.
            if (commodityOrder_Lens.relationKey != null)
            {
                for (int i = MainManager.Instance.shopCartManager.ShopCartContent.transform.childCount - 1; i >= 0; i--)
                {
                    if (MainManager.Instance.shopCartManager.ShopCartContent.transform.GetChild(i).gameObject.name == "orderEntity")
                    {
                        OrderMonomerController controller = MainManager.Instance.shopCartManager.ShopCartContent.transform.GetChild(i).gameObject.GetComponent<OrderMonomerController>();
                        if (controller != null && controller.orderMonomer != null)
                        {
                            if (controller.orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses ||
                                controller.orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                                controller.orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                            {
                                if (controller.orderMonomer.key == commodityOrder_Lens.relationKey)
                                {
                                    if (value)
                                    {
                                        if (!controller.orderMonomer.IsSelect)
                                        {
                                            controller.OrderMonomer_Toggle.isOn = value;
                                        }
                                    }
                                    else
                                    {
                                        if (controller.orderMonomer.IsSelect)
                                        {
                                            controller.OrderMonomer_Toggle.isOn = value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {

        }

        // Runs after any mirroring, so the select-all check sees the updated selection of every
        // linked entry.
        MainManager.Instance.shopCartManager.IsCancelSelectAllShopCartOrderItem();
    }

    #region EidtItem 修改商品

    /// <summary>
    /// EidtItem 修改商品
    /// </summary>
    /// <param name="intValue"></param>
    private void EidtItem(int[] intValue)
    {
        // Opens the attribute panel for this row's item, with intValue selecting the main item or
        // a sub-item. EidtActionCallback receives the edited entry.
        MainManager.Instance.shopCartManager.ShopCartAttributePanelAttribute(orderMonomer, intValue, EidtActionCallback);
    }

    private void EidtActionCallback(Commodity_OrderMonomer callback)
    {
        // Copies the edited state into this entry, storing the values returned by
        // AnonymousCoreU.Clone for the entity and order rather than the callback's own objects.
        orderMonomer.BuyState = callback.BuyState;
        orderMonomer.CommodityEntity = AnonymousCoreU.Clone<ICommodityEntity>(callback.CommodityEntity);
        orderMonomer.CommodityOrder = AnonymousCoreU.Clone<ICommodityOrder>(callback.CommodityOrder);
        orderMonomer.orderPrite = callback.orderPrite;

        // Rebuilds the rows from the new data before mirroring, so OrderMonomer_Toggle refers to
        // the freshly built toggle.
        LoadOrderData();

        // A selected entry mirrors its selection again after the edit, so its linked lenses or
        // frame are selected too.
        if (orderMonomer.IsSelect && OrderMonomer_Toggle != null)
        {
            do_OrderMonomer_Toggle_onValueChanged(true);
        }
    }
    #endregion

    #region DelectItem 删除商品

    /// <summary>
    /// DelectItem 删除商品
    /// </summary>
    /// <param name="intValue"></param>
    private void DelectItem(int[] intValue)
    {
        // Uses the same test as LoadOrderData: any selected collocationMonomer entry marks the
        // entry as a package, and deleting it goes through the confirmation panel.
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

        if (Is_CollocationMonomer)
        {
            // The panel calls DelectActionCallback later. Passing true deletes without unlinking;
            // false takes the unlinking path.
            MainManager.Instance.shopCartManager.OpenDelectPackagePanel(DelectActionCallback);
        }
        else
        {
            DelectActionCallback(false);
        }

        // This runs right after the delete starts, before any answer from the package panel.
        MainManager.Instance.shopCartManager.IsCancelSelectAllShopCartOrderItem();
    }

    /// <summary>
    /// Before removing this entry, unlinks it from the other cart entries. A lens removes its key
    /// from the linked frame's relationKeyArr; a frame clears relationKey on each linked lens. Each
    /// affected row is rebuilt, and DoDelectEvent runs in every case.
    /// </summary>
    private void DelectActionCallback(bool Is_CollocationMonomer)
    {
        if (Is_CollocationMonomer)
        {
            DoDelectEvent();
        }
        else
        {
            if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses ||
                orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses ||
                orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
            {
                if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                {
                    CommodityOrder_Lens commodityOrder_Lens = (orderMonomer.CommodityOrder as CommodityOrder_Lens);
                    if (commodityOrder_Lens.relationKey != null)
                    {
                        for (int i = MainManager.Instance.shopCartManager.ShopCartContent.transform.childCount - 1; i >= 0; i--)
                        {
                            if (MainManager.Instance.shopCartManager.ShopCartContent.transform.GetChild(i).gameObject.name == "orderEntity")
                            {
                                OrderMonomerController controller = MainManager.Instance.shopCartManager.ShopCartContent.transform.GetChild(i).gameObject.GetComponent<OrderMonomerController>();
                                if (controller != null && controller.orderMonomer != null && controller.orderMonomer.key == commodityOrder_Lens.relationKey)
                                {
                                    CommodityOrder_Frame commodityOrder_Frame = (controller.orderMonomer.CommodityOrder as CommodityOrder_Frame);
                                    if (commodityOrder_Frame != null && commodityOrder_Frame.relationKeyArr != null)
                                    {
                                        // Removing the last key leaves an empty list, which is
                                        // replaced by null so later checks treat the frame as
                                        // unlinked. For example, ["k1"] minus "k1" becomes null.
                                        commodityOrder_Frame.relationKeyArr.Remove(orderMonomer.key);
                                        if (commodityOrder_Frame.relationKeyArr.Count == 0)
                                        {
                                            commodityOrder_Frame.relationKeyArr = null;
                                        }
                                        // The frame row is rebuilt so that MadeImage3 no longer
                                        // shows the deleted lens.
                                        controller.LoadOrderData();
                                    }
                                }
                            }
                        }
                    }

                    DoDelectEvent();
                }
                else if (orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses ||
                         orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                         orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                {
                    CommodityOrder_Frame commodityOrder_Frame = (orderMonomer.CommodityOrder as CommodityOrder_Frame);
                    // The lens links are cleared only when relationKeyArr exists and the frame's
                    // count is at least 1.
                    if (commodityOrder_Frame.relationKeyArr != null && commodityOrder_Frame.count >= 1)
                    {
                        for (int i = MainManager.Instance.shopCartManager.ShopCartContent.transform.childCount - 1; i >= 0; i--)
                        {
                            if (MainManager.Instance.shopCartManager.ShopCartContent.transform.GetChild(i).gameObject.name == "orderEntity")
                            {
                                OrderMonomerController controller = MainManager.Instance.shopCartManager.ShopCartContent.transform.GetChild(i).gameObject.GetComponent<OrderMonomerController>();
                                if (controller != null && controller.orderMonomer != null && commodityOrder_Frame.relationKeyArr.Contains(controller.orderMonomer.key))
                                {
                                    CommodityOrder_Lens commodityOrder_Lens = (controller.orderMonomer.CommodityOrder as CommodityOrder_Lens);
                                    // The as-cast filters out cart entries whose order is not a
                                    // CommodityOrder_Lens, so only lens entries have their link
                                    // cleared and their row rebuilt.
                                    if (commodityOrder_Lens != null)
                                    {
                                        commodityOrder_Lens.relationKey = null;
                                        controller.LoadOrderData();
                                    }
                                }
                            }
                        }
                    }


                    DoDelectEvent();
                }
                else
                {
                    DoDelectEvent();
                }
            }
            else
            {
                DoDelectEvent();
            }
        }
    }

    /// <summary>
    /// Removes the entry from the cart list, destroys this row's game object at once, and then lets
    /// shopCartManager react through IsNullOrder. Destroying immediately means ShopCartContent no
    /// longer holds this row by the time IsNullOrder runs.
    /// </summary>
    private void DoDelectEvent()
    {

        if (MainManager.Instance.shopCartManager.OrderMonomer != null)
        {
            MainManager.Instance.shopCartManager.OrderMonomer.Remove(orderMonomer);
        }
        DestroyImmediate(gameObject);
        MainManager.Instance.shopCartManager.IsNullOrder();
    }

    #endregion
}
