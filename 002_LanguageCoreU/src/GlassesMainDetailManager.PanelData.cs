/*
 * Fills the eyewear detail panel from MainManager.Instance.CommodityEntity. It picks one of three
 * branches by MainManager.Instance.classification_commodityDetailType (GlassesType1, GlassesType0,
 * GlassesType2), each casting the entity to its own class and then running the same sequence of
 * steps. Those steps are: titles and prices; gift labels; frame sizes; one cloned button per
 * colour variant, with the first in-stock one chosen; the statistics line; lens limits with
 * dropdown presets; which purchase and optometry panels show; the bundled add-on rows; and a
 * hand-made two-column layout of description lines. State shared with the rest of the partial
 * class includes select_color_index, has_limit_data, the *_limit_main fields, the three dropdown
 * indices, BuyType, describeIndex and IsStartLoadDescribe. ValueChanged_dropdown is always called
 * last in a matched branch, even when the cast gave null.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using LitJson;
using WebSocketSharp;

using UnityEngine.UI;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;

using LanguageCoreU;

/// <summary>
/// 眼镜主脚本
/// </summary>
public partial class GlassesMainDetailManager : MonoBehaviour
{
    /// <summary>
    /// Returns nothing and only writes UI and class fields. If classification_commodityDetailType
    /// equals none of the three values, the method does nothing at all. The stored entity must be
    /// of the class that matches that value. On a mismatch the as cast yields null, every UI step
    /// is skipped, and only ValueChanged_dropdown runs.
    /// </summary>
    private void LoadDataForPanel()
    {
        // Resets the choice to the first variant before the scan. If no variant has stock above
        // zero, index 0 stays chosen. With a missing or empty colour list it also stays 0, and the
        // later guards (list non-null, non-empty, index below Count) keep it from being used to
        // index.
        select_color_index = 0;
        // Copies the active language code from LanguageCore into the class field; nothing later in
        // this method reads it.
        language = LanguageCore.Instance.Language.language;

        // GlassesType1 pairs with CommodityEntity_Sunglasses. The as cast gives null instead of
        // throwing when the stored entity is of another class.
        if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType1)
        {
            CommodityEntity_Sunglasses CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Sunglasses;

            if (CommodityEntity != null)
            {
                // Kept in a field because every later decision about dropdown presets, visible
                // panels and whether buying is allowed compares it with TARSIER_TRUE, NONE or
                // TARSIER_FALSE, sometimes together with MainManager.Instance.MainSystem.
                current_commodityItemForSystemType = CommodityEntity.commodityEntity_SystemType;

                if (first_title != null) { first_title.text = CommodityEntity.first_title.Trim().Replace(" ", "　"); }
                // A null, empty or whitespace-only second title hides the label's parent object
                // instead of leaving a blank line. No path in this method turns that parent back
                // on.
                if (second_title != null)
                {
                    if (CommodityEntity.second_title != null && CommodityEntity.second_title.Trim() != String.Empty) { second_title.text = CommodityEntity.second_title.Trim().Replace(" ", "　"); }
                    else { second_title.transform.parent.gameObject.SetActive(false); }
                }
                // Prices arrive as strings, and the exact string "-1" means there is no promotion.
                // The comparisons here are plain string equality, so "99" and "99.00" count as
                // different prices.
                if (CommodityEntity.promotion_sale_price != "-1")
                {
                    // PriceStyle formats the promotion price with the size argument 30, and its
                    // result is written as is.
                    if (sale_price_true != null) { sale_price_true.text = MainManager.Instance.PriceStyle(CommodityEntity.promotion_sale_price, 30); }
                    // The regular price is shown as a second label, prefixed with "￥", only when
                    // it differs from the promotion price. When the two strings are equal,
                    // sale_price_false keeps whatever active state it already had.
                    if (CommodityEntity.promotion_sale_price != CommodityEntity.sale_price)
                    {
                        if (sale_price_false != null)
                        {
                            sale_price_false.gameObject.SetActive(true);
                            sale_price_false.text = "￥" + CommodityEntity.sale_price;
                        }
                    }
                }
                else
                {
                    // Without a promotion the regular price goes into the main label and the
                    // secondary label is hidden. For example, sale_price "299" shows
                    // PriceStyle("299", 30) and nothing else.
                    if (sale_price_true != null) { sale_price_true.text = MainManager.Instance.PriceStyle(CommodityEntity.sale_price, 30); }
                    if (sale_price_false != null) { sale_price_false.gameObject.SetActive(false); }
                }

                // Runs only when the entity has a gift array and both the container and the
                // template are assigned. An empty array still activates the panel; it then just
                // removes the old labels and adds none.
                if (CommodityEntity.entityGiftArray != null && giftEntityPanel != null && giftEntity_item != null)
                {
                    giftEntityPanel.gameObject.SetActive(true);

                    // Removes labels made by an earlier call, matching them by name. It walks
                    // backwards so that destroying a child never shifts the index of a child still
                    // to be visited. DestroyImmediate takes them out at once, so the new clones
                    // below are appended to a clean list. Children with any other name, such as
                    // the template, survive.
                    for (int ii = giftEntityPanel.childCount - 1; ii >= 0; ii--)
                    {
                        if (giftEntityPanel.GetChild(ii).gameObject.name == "giftEntityItem")
                        {
                            DestroyImmediate(giftEntityPanel.GetChild(ii).gameObject);
                        }
                    }

                    for (int ii = 0; ii < CommodityEntity.entityGiftArray.Length; ii++)
                    {
                        // One clone of giftEntity_item per gift string. The template must carry a
                        // Text component on its root, since GetComponent<Text> is used without a
                        // null check.
                        GameObject clone = Instantiate(giftEntity_item);
                        clone.SetActive(true);
                        clone.GetComponent<Text>().text = CommodityEntity.entityGiftArray[ii];
                        // SetParent keeps the world transform by default, which can leave an odd
                        // local scale under a scaled canvas; localScale is therefore reset to one
                        // right after parenting.
                        clone.transform.SetParent(giftEntityPanel);
                        clone.GetComponent<RectTransform>().localScale = Vector3.one;
                        // This name is exactly what the clearing loop above matches on the next
                        // call, so renaming it would make labels pile up.
                        clone.name = "giftEntityItem";
                    }
                }

                // All three frame sizes must differ from -1, or nothing here is touched, neither
                // shown nor hidden. Example: eye 52, bridge 18, temple 145 give "52 口 18 - 145".
                // The text sits on the first child of the first child of ADBLDataPanel, so that
                // hierarchy order must stay as it is.
                if (CommodityEntity.eye_size != -1 && CommodityEntity.bridge_size != -1 && CommodityEntity.temple_size != -1 && ADBLDataPanel != null)
                {
                    ADBLDataPanel.SetActive(true);
                    ADBLDataInfo.gameObject.SetActive(false);
                    ADBLDataPanel.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = CommodityEntity.eye_size + " 口 " + CommodityEntity.bridge_size + " - " + CommodityEntity.temple_size;
                }

                // select_b records that a variant with stock has already been chosen.
                // select_detatilColorItemManager is the button to highlight, which falls back to
                // the first variant's button when no variant has stock.
                DetatilColorItemManager select_detatilColorItemManager = null;
                bool select_b = false;
                // Without the button template or its container no variant buttons or preview
                // images are made, and select_color_index stays 0.
                if (colorItem != null && colorItemContent != null)
                {
                    List<CommodityEntityDetailColorManager> colorArray = CommodityEntity.commodityEntityDetail.colorArray;
                    if (colorArray != null)
                    {
                        for (int ii = 0; ii < colorArray.Count; ii++)
                        {
                            // Creates one button per colour variant under colorItemContent. Its
                            // thumbnail download is a coroutine started on this component, not on
                            // the clone, so it runs for as long as this MonoBehaviour is active.
                            GameObject clone = GameObject.Instantiate(colorItem);
                            clone.SetActive(true);
                            clone.transform.SetParent(colorItemContent.transform);
                            clone.GetComponent<RectTransform>().localScale = Vector3.one;
                            clone.name = "colorItem";

                            // The template must carry a ReqImageDownloadManager. KeyIndex is the
                            // variant index as a string; for example, ii + string.Empty turns 3
                            // into "3".
                            ReqImageDownloadManager reqImageDownloadManager = clone.GetComponent<ReqImageDownloadManager>();
                            reqImageDownloadManager.KeyIndex = ii + string.Empty;
                            reqImageDownloadManager.ImageUrl = colorArray[ii].color_img;
                            StartCoroutine(reqImageDownloadManager.ReqImageDownload(false, false, 0f, 0f));

                            // Hands the button the references it needs from this panel: the large
                            // image, both containers, the preview template, its own variant data
                            // and index, and the product's title, sell_count and try_on. What the
                            // button does with them lives in DetatilColorItemManager. If that
                            // component is missing, the clone still exists and still downloads its
                            // thumbnail.
                            DetatilColorItemManager detatilColorItemManager = clone.GetComponent<DetatilColorItemManager>();
                            if (detatilColorItemManager != null)
                            {
                                detatilColorItemManager.colorImgRawImage = this.colorImgRawImage;
                                detatilColorItemManager.colorItemContent = this.colorItemContent;
                                detatilColorItemManager.colorPreviewItemContent = this.colorPreviewItemContent;

                                detatilColorItemManager.colorItemArray = colorArray[ii];
                                detatilColorItemManager.colorPreviewItemClone = this.colorPreviewItem;

                                detatilColorItemManager.first_title = CommodityEntity.first_title;
                                detatilColorItemManager.sell_count = CommodityEntity.sell_count;
                                detatilColorItemManager.try_on = CommodityEntity.try_on;

                                detatilColorItemManager.color_index = ii;
                                // Each branch writes its own classification value here; this
                                // branch writes GlassesType1.
                                detatilColorItemManager.classificationTypeManager = ClassificationTypeManager.GlassesType1;
                            }

                            // Stock of -1 or 0 rules a variant out for automatic choice, and only
                            // the first variant with stock wins. Example: stocks [0, -1, 5, 8]
                            // choose index 2, and 8 is ignored because select_b is already set.
                            // With [0, 0] nothing sets select_b, so select_color_index stays 0.
                            if (colorArray[ii].stock != -1 && colorArray[ii].stock != 0)
                            {
                                if (select_b == false)
                                {
                                    select_color_index = ii;
                                    select_detatilColorItemManager = detatilColorItemManager;
                                    select_b = true;
                                }
                            }
                            else
                            {
                                // Fallback: remember the first variant's button so that a button
                                // is still highlighted when every variant is unavailable. A later
                                // variant with stock replaces it.
                                if (ii == 0) { select_detatilColorItemManager = detatilColorItemManager; }
                            }

                            // Runs once, on the last pass, because only then is the chosen variant
                            // final; the title suffix and the preview row both depend on it. An
                            // empty colorArray never enters the loop, so nothing here happens.
                            if (ii == colorArray.Count - 1 && colorPreviewItem != null && colorPreviewItemContent != null)
                            {
                                // select_color_index always points into this same colorArray,
                                // because it is only ever set to a loop index or left at 0 on a
                                // list that has at least one entry here.
                                List<string> _color_preview_imgArray = colorArray[select_color_index].color_preview_imgArray;

                                if (colorArray[select_color_index].sku_code != null && colorArray[select_color_index].sku_code.Trim() != string.Empty && first_title != null)
                                {
                                    first_title.text = CommodityEntity.first_title.Trim().Replace(" ", "　") + "　-　<color=red>" + colorArray[select_color_index].sku_code + "</color>";
                                }

                                // Marks the chosen button. GetComponentInChildren also checks the
                                // button's own object, so the first Image found there or below
                                // gets SelectTrueSprite when one is assigned. currentSelect is set
                                // either way.
                                if (select_detatilColorItemManager != null)
                                {
                                    if (select_detatilColorItemManager.SelectTrueSprite != null) { select_detatilColorItemManager.gameObject.GetComponentInChildren<Image>().sprite = select_detatilColorItemManager.SelectTrueSprite; }
                                    select_detatilColorItemManager.currentSelect = true;
                                }

                                // One preview thumbnail per image URL of the chosen variant only.
                                // These clones are also named colorItem, but they live under
                                // colorPreviewItemContent rather than under the variant button
                                // container.
                                if (_color_preview_imgArray != null)
                                {
                                    for (int jj = 0; jj < _color_preview_imgArray.Count; jj++)
                                    {
                                        GameObject colorPreviewItemClone = GameObject.Instantiate(colorPreviewItem);
                                        colorPreviewItemClone.SetActive(true);
                                        colorPreviewItemClone.transform.SetParent(colorPreviewItemContent.transform);
                                        colorPreviewItemClone.GetComponent<RectTransform>().localScale = Vector3.one;
                                        colorPreviewItemClone.name = "colorItem";

                                        // Preview clones need a ReqImageDownloadManager as well.
                                        // KeyIndex counts the preview position from "0".
                                        ReqImageDownloadManager reqImageDownloadManager2 = colorPreviewItemClone.GetComponent<ReqImageDownloadManager>();
                                        reqImageDownloadManager2.KeyIndex = jj + string.Empty;
                                        reqImageDownloadManager2.ImageUrl = _color_preview_imgArray[jj];

                                        // Unlike a variant button, a preview clone receives only
                                        // the large image reference.
                                        DetatilColorItemManager detatilColorItemManager2 = colorPreviewItemClone.GetComponent<DetatilColorItemManager>();
                                        if (detatilColorItemManager2 != null) { detatilColorItemManager2.colorImgRawImage = this.colorImgRawImage; }

                                        StartCoroutine(reqImageDownloadManager2.ReqImageDownload(false, false, 0f, 0f));
                                        // The first preview URL is also loaded into the large
                                        // colorImgRawImage, and that thumbnail gets the selected
                                        // sprite. If the chosen variant has no preview URLs, this
                                        // method starts no new request for the large image.
                                        if (colorImgRawImage != null && jj == 0)
                                        {
                                            if (detatilColorItemManager2 != null && detatilColorItemManager2.SelectTrueSprite != null) { colorPreviewItemClone.gameObject.GetComponentInChildren<Image>().sprite = detatilColorItemManager2.SelectTrueSprite; }

                                            // The large image must carry its own
                                            // ReqImageDownloadManager. Its KeyIndex and ImageUrl
                                            // are set before the coroutine starts, so the request
                                            // uses the first preview URL.
                                            ReqImageDownloadManager reqImageDownloadManager3 = colorImgRawImage.GetComponent<ReqImageDownloadManager>();
                                            reqImageDownloadManager3.KeyIndex = jj + string.Empty;
                                            reqImageDownloadManager3.ImageUrl = _color_preview_imgArray[jj];

                                            StartCoroutine(reqImageDownloadManager3.ReqImageDownload(false, false, 0f, 0f));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Statistics line. The three-part guard protects the indexing into colorArray;
                // when it fails, the stock part is shown as " - ".
                if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 && select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count)
                {
                    // Stock -1 is shown as " - ". Stock 0 is shown as the number 0.
                    if (CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock != -1)
                    {
                        // When MainManager.Instance.sellCountActive is false, the part with label
                        // 80 and sell_count is left out. What remains is label 82 with try_on, two
                        // spaces, then label 81 with the stock. Example with it true: sell_count
                        // 30, try_on 12, stock 5 give label80 + "30  " + label82 + "12  " +
                        // label81 + "5". StatisticsDataPanel is dereferenced without a null check.
                        if (!MainManager.Instance.sellCountActive) { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock; }
                        else { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock; }
                    }
                    else
                    {
                        // Same text layout as above, with " - " in place of the stock number.
                        if (!MainManager.Instance.sellCountActive) { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + " - "; }
                        else { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + " - "; }
                    }
                }
                else
                {
                    // Reached when there is no usable colour list; the text is the same as for
                    // stock -1.
                    if (!MainManager.Instance.sellCountActive) { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + " - "; }
                    else { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + " - "; }
                }

                // has_limit_data gates the whole limits block. Each pair (rd_, as_, axial_) is
                // copied into its *_main fields only when neither bound is 10000. Otherwise those
                // fields keep the values they already had, because nothing in this method resets
                // them.
                if (CommodityEntity.has_limit_data)
                {
                    has_limit_data = true;
                    // Example: rd_lower_limit -1 and rd_upper_limit -6 are both copied. If either
                    // one were 10000, the whole pair would be skipped, including the dropdown
                    // preset.
                    if (CommodityEntity.rd_lower_limit != 10000 && CommodityEntity.rd_upper_limit != 10000)
                    {
                        rd_lower_limit_main = CommodityEntity.rd_lower_limit;
                        rd_upper_limit_main = CommodityEntity.rd_upper_limit;

                        // Dropdown presets happen only for items of system type TARSIER_TRUE or
                        // NONE, and only when the lower bound is not 0.
                        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                        {
                            if (CommodityEntity.rd_lower_limit != 0)
                            {
                                // Searches LeftEye_Degrees_dropdown's options for the first text
                                // that parses to the lower bound. TryParse writes 0 on failure, so
                                // option text that is not a number parses to 0; a bound of 0 never
                                // reaches this loop, so such text cannot match. Example: options
                                // ["-0.50", "-1.00", "-1.25"] with a lower bound of -1 give index
                                // 1.
                                List<Dropdown.OptionData> options = LeftEye_Degrees_dropdown.options;
                                if (options != null)
                                {
                                    for (int jj = 0; jj < options.Count; jj++)
                                    {
                                        float optionValue = 10000f;
                                        float.TryParse(options[jj].text.Trim(), out optionValue);
                                        if (optionValue != 10000f && optionValue == CommodityEntity.rd_lower_limit)
                                        {
                                            // If no option matches, sph_dropdown_index keeps its
                                            // previous value, and that value is still applied to
                                            // both dropdowns below.
                                            sph_dropdown_index = jj;
                                            break;
                                        }
                                    }
                                }
                                // The index found among the left options is applied to the right
                                // dropdown too, so both must list the same options in the same
                                // order. Setting a Unity Dropdown's value fires onValueChanged
                                // whenever the value actually changes.
                                LeftEye_Degrees_dropdown.value = sph_dropdown_index;
                                RightEye_Degrees_dropdown.value = sph_dropdown_index;
                            }
                        }
                    }

                    // Same pattern for the as_ pair, the astigmatism dropdowns and
                    // cyl_dropdown_index. Here the right dropdown is set before the left.
                    if (CommodityEntity.as_lower_limit != 10000 && CommodityEntity.as_upper_limit != 10000)
                    {
                        as_lower_limit_main = CommodityEntity.as_lower_limit;
                        as_upper_limit_main = CommodityEntity.as_upper_limit;

                        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                        {
                            if (CommodityEntity.as_lower_limit != 0)
                            {
                                // Looks only at the left astigmatism options. A bound such as
                                // -0.75 matches option text "-0.75" or "-.75", since both parse to
                                // the same float.
                                List<Dropdown.OptionData> options = LeftEye_Astigmatism_dropdown.options;
                                if (options != null)
                                {
                                    for (int jj = 0; jj < options.Count; jj++)
                                    {
                                        float optionValue = 10000f;
                                        float.TryParse(options[jj].text.Trim(), out optionValue);
                                        if (optionValue != 10000f && optionValue == CommodityEntity.as_lower_limit)
                                        {
                                            cyl_dropdown_index = jj;
                                            break;
                                        }
                                    }
                                }
                                RightEye_Astigmatism_dropdown.value = cyl_dropdown_index;
                                LeftEye_Astigmatism_dropdown.value = cyl_dropdown_index;
                            }
                        }
                    }

                    // Same pattern for the axial pair with aixs_dropdown_index; the right dropdown
                    // is again set first.
                    if (CommodityEntity.axial_lower_limit != 10000 && CommodityEntity.axial_upper_limit != 10000)
                    {
                        axial_lower_limit_main = CommodityEntity.axial_lower_limit;
                        axial_upper_limit_main = CommodityEntity.axial_upper_limit;

                        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                        {
                            if (CommodityEntity.axial_lower_limit != 0)
                            {
                                // Axial options are matched by parsed value, so an option "90"
                                // matches a lower bound of 90 but not text with a unit appended;
                                // such text fails to parse and becomes 0.
                                List<Dropdown.OptionData> options = LeftEye_Axial_dropdown.options;
                                if (options != null)
                                {
                                    for (int jj = 0; jj < options.Count; jj++)
                                    {
                                        float optionValue = 10000f;
                                        float.TryParse(options[jj].text.Trim(), out optionValue);
                                        if (optionValue != 10000f && optionValue == CommodityEntity.axial_lower_limit)
                                        {
                                            aixs_dropdown_index = jj;
                                            break;
                                        }
                                    }
                                }
                                RightEye_Axial_dropdown.value = aixs_dropdown_index;
                                LeftEye_Axial_dropdown.value = aixs_dropdown_index;
                            }
                        }
                    }
                }
                else
                {
                    // Without limit data the *_main fields are left alone, but has_limit_data
                    // false keeps them out of every range text built below.
                    has_limit_data = false;
                }

                // Reset right before the decisions that read it together with has_limit_data.
                glasses_hasLen = false;
                // Items of type TARSIER_TRUE or NONE are buyable whatever MainSystem is. Face data
                // and the cart button are shown and the cart is enabled, subject to the sold-out
                // check at the end of this block.
                if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                {
                    if (face_data != null)
                    {
                        face_data.gameObject.SetActive(true);
                    }

                    ShopCartButton.gameObject.SetActive(true);
                    // interactable changes only if the button is active and enabled after
                    // SetActive(true). If an ancestor is inactive, isActiveAndEnabled is false and
                    // the old interactable state stays.
                    if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = true; }

                    // With no limits the optometry panels and the line image are hidden.
                    // OpenMoreOptometryData is called only while IsOpenMoreOptometryData is true.
                    if (has_limit_data == false && glasses_hasLen == false)
                    {
                        if (selectNumberLineImage != null) { selectNumberLineImage.SetActive(false); }
                        if (OptometryDataPanel != null) { OptometryDataPanel.SetActive(false); }

                        MoreOptometryDataPanel.SetActive(false);
                        if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                    }
                    else if (has_limit_data == false && glasses_hasLen == true)
                    {
                        // This case hides the optometry panels but leaves selectNumberLineImage as
                        // it is.
                        if (OptometryDataPanel != null) { OptometryDataPanel.SetActive(false); }

                        MoreOptometryDataPanel.SetActive(false);
                        if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                    }
                    else if (has_limit_data == true && glasses_hasLen == false)
                    {
                        // Shows each range as "lower~upper", with a full-width comma between
                        // ranges and " / " for a value of 10000. Example: rd -1 and -6, as_ fields
                        // at 10000, axial 0 and 180 give label101 + "-1~-6，" + label102 + " / ~ /
                        // ，" + label103 + "0~180".
                        if (LimitDataPanel != null)
                        {
                            LimitDataPanel.SetActive(true);
                            LimitDataPanel.GetComponentInChildren<Text>().text =
                                LanguageHelper.GetLanguage(101) + (rd_lower_limit_main != 10000 ? rd_lower_limit_main + string.Empty : " / ") + "~" + (rd_upper_limit_main != 10000 ? rd_upper_limit_main + string.Empty : " / ") +
                                "，" + LanguageHelper.GetLanguage(102) + (as_lower_limit_main != 10000 ? as_lower_limit_main + string.Empty : " / ") + "~" + (as_upper_limit_main != 10000 ? as_upper_limit_main + string.Empty : " / ") +
                                "，" + LanguageHelper.GetLanguage(103) + (axial_lower_limit_main != 10000 ? axial_lower_limit_main + string.Empty : " / ") + "~" + (axial_upper_limit_main != 10000 ? axial_upper_limit_main + string.Empty : " / ");
                        }

                        if (selectNumberLineImage != null) { selectNumberLineImage.SetActive(true); }
                        // The activeSelf checks only skip a SetActive call that would change
                        // nothing; the panel ends up active either way.
                        if (OptometryDataPanel != null && OptometryDataPanel.activeSelf == false) { OptometryDataPanel.SetActive(true); }

                        if (MoreOptometryDataPanel.activeSelf == false) { MoreOptometryDataPanel.SetActive(true); }
                        if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                    }
                    else if (has_limit_data == true && glasses_hasLen == true)
                    {
                        // Same text and panel states as the case above.
                        if (LimitDataPanel != null)
                        {
                            LimitDataPanel.SetActive(true);
                            LimitDataPanel.GetComponentInChildren<Text>().text =
                                LanguageHelper.GetLanguage(101) + (rd_lower_limit_main != 10000 ? rd_lower_limit_main + string.Empty : " / ") + "~" + (rd_upper_limit_main != 10000 ? rd_upper_limit_main + string.Empty : " / ") +
                                "，" + LanguageHelper.GetLanguage(102) + (as_lower_limit_main != 10000 ? as_lower_limit_main + string.Empty : " / ") + "~" + (as_upper_limit_main != 10000 ? as_upper_limit_main + string.Empty : " / ") +
                                "，" + LanguageHelper.GetLanguage(103) + (axial_lower_limit_main != 10000 ? axial_lower_limit_main + string.Empty : " / ") + "~" + (axial_upper_limit_main != 10000 ? axial_upper_limit_main + string.Empty : " / ");
                        }

                        if (selectNumberLineImage != null) { selectNumberLineImage.SetActive(true); }
                        if (OptometryDataPanel != null && OptometryDataPanel.activeSelf == false) { OptometryDataPanel.SetActive(true); }

                        if (MoreOptometryDataPanel.activeSelf == false) { MoreOptometryDataPanel.SetActive(true); }
                        if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                    }

                    // PurchaseMethodPanel shows only when MainManager.Instance.MainSystem is
                    // TARSIER_A or TARSIER_B, and is hidden otherwise.
                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                    {
                        if (PurchaseMethodPanel != null && PurchaseMethodPanel.activeSelf == false) { PurchaseMethodPanel.SetActive(true); }
                    }
                    else
                    {
                        if (PurchaseMethodPanel != null) { PurchaseMethodPanel.SetActive(false); }
                    }

                    #region 搭配组合
                    // The add-on block needs at least one entry and an assigned panel. The
                    // product's own thumbnail, title and price fill the header part.
                    if (CommodityEntity.collocationMonomer != null && CommodityEntity.collocationMonomer.Count >= 1 && CollocationCombinationPanel != null)
                    {
                        CollocationCombinationPanel.gameObject.SetActive(true);

                        // A cached CollocationSubjectTexture2D is shown at once, and the download
                        // callback replaces it when reqDownloadImage delivers thumb_img. The final
                        // argument true is passed through to resourceManager as given.
                        if (CollocationSubjectTexture2D != null) { CollocationSubjectRawImage.texture = CollocationSubjectTexture2D; }
                        MainManager.Instance.resourceManager.reqDownloadImage(CommodityEntity.thumb_img, delegate (Texture2D texture) { CollocationSubjectRawImage.texture = texture; }, true);

                        // Same title treatment as the main title, but without the SKU suffix.
                        if (CollocationSubjectTitle != null) { CollocationSubjectTitle.text = CommodityEntity.first_title.Trim().Replace(" ", "　"); }

                        // Same price rule as the main labels, at size 32. Unlike the main labels,
                        // equal prices here hide the secondary label explicitly.
                        if (CommodityEntity.promotion_sale_price != "-1")
                        {
                            if (CollocationSubject_promotion_sale_price_Text != null) { CollocationSubject_promotion_sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.promotion_sale_price, 32); }
                            if (CommodityEntity.promotion_sale_price != CommodityEntity.sale_price)
                            {
                                if (CollocationSubject_sale_price_Text != null)
                                {
                                    CollocationSubject_sale_price_Text.gameObject.SetActive(true);
                                    CollocationSubject_sale_price_Text.text = "￥" + CommodityEntity.sale_price;
                                }
                            }
                            else
                            {
                                if (CollocationSubject_sale_price_Text != null) { CollocationSubject_sale_price_Text.gameObject.SetActive(false); }
                            }
                        }
                        else
                        {
                            if (CollocationSubject_promotion_sale_price_Text != null) { CollocationSubject_promotion_sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.sale_price, 32); }
                            if (CollocationSubject_sale_price_Text != null) { CollocationSubject_sale_price_Text.gameObject.SetActive(false); }
                        }

                        // Removes add-on rows from an earlier call by name, walking backwards so
                        // that indices stay valid as children are destroyed.
                        for (int ii = CollocationMonomer_parent.childCount - 1; ii >= 0; ii--)
                        {
                            if (CollocationMonomer_parent.GetChild(ii).gameObject.name == "collocationMonomerItem")
                            {
                                DestroyImmediate(CollocationMonomer_parent.GetChild(ii).gameObject);
                            }
                        }

                        // Moves the row container back to its local origin, so a list that was
                        // scrolled before starts from the top again.
                        CollocationMonomer_parent.localPosition = Vector3.zero;
                        for (int ii = 0; ii < CommodityEntity.collocationMonomer.Count; ii++)
                        {
                            // Lambdas inside a for loop share its single loop variable. Without
                            // this copy, every click and toggle handler would read ii after the
                            // loop, equal to Count, and index past the end of collocationMonomer.
                            int index = ii;

                            // Rows are clones of CollocationMonomerClone, named so that the
                            // clearing loop above finds them next time.
                            GameObject item = Instantiate(CollocationMonomerClone);
                            item.SetActive(true);
                            item.transform.SetParent(CollocationMonomer_parent);
                            item.GetComponent<RectTransform>().localScale = Vector3.one;
                            item.name = "collocationMonomerItem";

                            // The thumbnail callback looks up the RawImage through the path
                            // MonomerCloneClone/CollocationMonomerImage when the download arrives,
                            // using the captured row.
                            MainManager.Instance.resourceManager.reqDownloadImage(CommodityEntity.collocationMonomer[ii].thumb_img, delegate (Texture2D texture) { item.transform.FindChild("MonomerCloneClone/CollocationMonomerImage").GetComponent<RawImage>().texture = texture; }, true);
                            // The details button on the thumbnail passes this row's entry to
                            // dataBaseInteractiveManager.reqCollocationMonomerProductDetails.
                            item.transform.FindChild("MonomerCloneClone/CollocationMonomerImage/CollocationMonomer_Details").GetComponent<Button>().onClick.AddListener(() => { MainManager.Instance.dataBaseInteractiveManager.reqCollocationMonomerProductDetails(CommodityEntity.collocationMonomer[index]); });

                            // The add-on's first_title gets the same trim and full-width space
                            // treatment as the product title.
                            item.transform.FindChild("MonomerCloneClone/CollocationMonomerMainTitleText").GetComponent<Text>().text = CommodityEntity.collocationMonomer[ii].first_title.Trim().Replace(" ", "　");

                            // The extra title depends on the add-on type. Depthglasses,
                            // Myopiaglasses and Functionalglasses show all three ranges, but only
                            // when has_data is set. Transparentglasses and Beautyglasses show only
                            // the rd range. Entity_Lens shows all three without checking has_data.
                            // Any other type keeps the template's text. Separators here are ASCII
                            // commas with labels 201 to 203.
                            if (CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses || CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                            {
                                if (CommodityEntity.collocationMonomer[ii].has_data)
                                {
                                    item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                       LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[ii].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_upper_limit + string.Empty : " / ") +
                                "," + LanguageHelper.GetLanguage(202) + (CommodityEntity.collocationMonomer[ii].as_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].as_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].as_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].as_upper_limit + string.Empty : " / ") +
                                "," + LanguageHelper.GetLanguage(203) + (CommodityEntity.collocationMonomer[ii].axial_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].axial_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].axial_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].axial_upper_limit + string.Empty : " / ");
                                }
                            }
                            else if (CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                            {
                                // Only the rd range, for example label201 + "0~-8"; the as_ and
                                // axial_ values of the entry are not shown.
                                item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                      LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[ii].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_upper_limit + string.Empty : " / ");
                            }
                            else if (CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                // All three ranges, with " / " for 10000, whatever has_data holds.
                                item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                        LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[ii].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_upper_limit + string.Empty : " / ") +
                                "," + LanguageHelper.GetLanguage(202) + (CommodityEntity.collocationMonomer[ii].as_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].as_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].as_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].as_upper_limit + string.Empty : " / ") +
                                "," + LanguageHelper.GetLanguage(203) + (CommodityEntity.collocationMonomer[ii].axial_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].axial_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].axial_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].axial_upper_limit + string.Empty : " / ");
                            }

                            // The bold price is the first colour's price when the add-on has
                            // colours, otherwise its promotion_sale_price, formatted at size 24.
                            // The nested sale_price label gets the raw sale_price string with no
                            // currency sign.
                            Text sale_price_Text = item.transform.FindChild("MonomerCloneClone/sale_price/sale_price_Text").GetComponent<Text>();
                            if (CommodityEntity.collocationMonomer[ii].colorArray != null && CommodityEntity.collocationMonomer[ii].colorArray.Count >= 1) { sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.collocationMonomer[ii].colorArray[0].price, 24); }
                            else { sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.collocationMonomer[ii].promotion_sale_price, 24); }
                            item.transform.FindChild("MonomerCloneClone/sale_price/sale_price_Text/sale_price").GetComponent<Text>().text = CommodityEntity.collocationMonomer[ii].sale_price;

                            // The toggle handler receives everything for this row: its entry, its
                            // own toggle, the hidden button and the price text.
                            Button collocationMonomerButton = item.transform.FindChild("MonomerCloneClone/CollocationMonomerButton").GetComponent<Button>();
                            Toggle collocationMonomerToggle = item.transform.FindChild("MonomerCloneClone/CollocationMonomerToggle").GetComponent<Toggle>();
                            collocationMonomerToggle.onValueChanged.AddListener((bool state) =>
                            {
                                CollocationMonomerToggleOnValueChanged(state, CommodityEntity.collocationMonomer[index], collocationMonomerToggle, collocationMonomerButton, sale_price_Text);
                            });

                            // The row's button starts hidden; it is one of the references handed
                            // to the toggle handler above.
                            collocationMonomerButton.gameObject.SetActive(false);
                        }

                        // Called once, after every row and its toggle handler are in place.
                        CollocationMonomerPriceAction();
                    }
                    #endregion 搭配组合

                    // Sold-out check for buyable items. The cart and buy buttons are disabled when
                    // the chosen variant's stock is exactly 0. Because an all-unavailable list
                    // falls back to index 0, stocks [0, 0] end up here, while [-1, -1] do not,
                    // since -1 is not 0.
                    if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 && select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count && CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
                    {
                        // The cart is only disabled if it is active and enabled at this point;
                        // otherwise its interactable state is left alone.
                        if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = false; }

                        // The buy button is disabled without an active check.
                        PromptlyBuyItNowButton.interactable = false;
                        // Both the LanguageText settings (key and fallback) and the Text itself
                        // are set, so the label shows the sold-out text at once. GetValueByKey
                        // uses the same literal as the fallback.
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                        // Grey, 0.6 on each colour channel, for the disabled label.
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                        // BuyType MustNot is class state that records that buying is blocked for
                        // this product.
                        BuyType = BuyTypeManager.MustNot;
                    }
                }
                else
                {
                    // Items outside the TARSIER_TRUE and NONE group. The buying UI shows when
                    // MainSystem is TARSIER_A or TARSIER_B and the item is TARSIER_TRUE or NONE,
                    // or when the item is TARSIER_FALSE and MainSystem is TARSIER_B. For example,
                    // a TARSIER_FALSE item on TARSIER_B passes, while the same item on TARSIER_A
                    // hides PurchaseMethodPanel.
                    if (((MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B) && (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)) || (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE && MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B))
                    {
                        if (face_data != null) { face_data.gameObject.SetActive(true); }

                        ShopCartButton.gameObject.SetActive(true);
                        if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = true; }

                        if (PurchaseMethodPanel != null && PurchaseMethodPanel.activeSelf == false) { PurchaseMethodPanel.SetActive(true); }

                        // Same sold-out rule as for buyable items, applied only when the buying UI
                        // was just shown.
                        if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 && select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count && CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
                        {
                            if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = false; }

                            PromptlyBuyItNowButton.interactable = false;
                            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
                            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
                            PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                            PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                            BuyType = BuyTypeManager.MustNot;
                        }
                    }
                    else
                    {
                        if (PurchaseMethodPanel != null) { PurchaseMethodPanel.SetActive(false); }
                    }

                    // TARSIER_FALSE items on a TARSIER_A system are always blocked, whatever their
                    // stock, and show the same sold-out label.
                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A && current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                    {
                        if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = false; }

                        PromptlyBuyItNowButton.interactable = false;
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                        BuyType = BuyTypeManager.MustNot;
                    }

                    // LuminosityPanel lists only the lower bounds, each with " / " for 10000.
                    // Example: rd -1, as 10000, axial 90 give label101 + "-1，" + label102 + " / ，"
                    // + label103 + "90".
                    if (has_limit_data && LuminosityPanel != null)
                    {
                        LuminosityPanel.SetActive(true);
                        LuminosityPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (rd_lower_limit_main != 10000 ? rd_lower_limit_main + string.Empty : " / ") +
                                                             "，" + LanguageHelper.GetLanguage(102) + (as_lower_limit_main != 10000 ? as_lower_limit_main + string.Empty : " / ") +
                                                             "，" + LanguageHelper.GetLanguage(103) + (axial_lower_limit_main != 10000 ? axial_lower_limit_main + string.Empty : " / ");
                    }

                    // Outside the TARSIER_TRUE and NONE group, selectNumber, the limit panel and
                    // both optometry panels are hidden whether or not there is limit data.
                    if (selectNumber != null) { selectNumber.SetActive(false); }
                    if (LimitDataPanel != null) { LimitDataPanel.SetActive(false); }
                    if (OptometryDataPanel != null) { OptometryDataPanel.SetActive(false); }

                    MoreOptometryDataPanel.SetActive(false);
                    if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                }

                //产品文本
                List<string> commodityEntityTXTArray = CommodityEntity.commodityEntityDetail.commodityEntityTXTArray;
                // Description lines are laid out by hand in a two-column grid inside
                // productTxtList. Layout starts at the anchored y of the productTxt template.
                if (commodityEntityTXTArray != null && commodityEntityTXTArray.Count != 0)
                {
                    if (productTxtList != null && productTxt != null)
                    {
                        productTxtList.SetActive(true);
                        // posY is the top of the current row and only ever moves down.
                        // positionIndex 1 means the next short line goes in the left column; 2
                        // means the left cell of the current row is already taken.
                        float posY = productTxt.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y;
                        int positionIndex = 1;
                        for (int ii = 0; ii < commodityEntityTXTArray.Count; ii++)
                        {
                            // The productTxt template must have a Text on its root. The clone's
                            // preferred size is read right after its text is set.
                            GameObject clone = GameObject.Instantiate(productTxt.gameObject);
                            clone.SetActive(true);
                            clone.transform.SetParent(productTxtList.transform);
                            clone.GetComponent<RectTransform>().localScale = Vector3.one;
                            clone.name = "productTxtItem";

                            Text clone_Text = clone.GetComponent<Text>();
                            clone_Text.text = commodityEntityTXTArray[ii];

                            RectTransform clone_Text_rt = clone_Text.GetComponent<RectTransform>();
                            // A line whose natural width is at most 215 fits one column, 215 wide.
                            // The left column sits at x 20 and the right at x 245, which is 20 +
                            // 215 plus a 10 gap. A wider line spans both columns: 20 + 440 = 460,
                            // which is also where the right column ends (245 + 215).
                            if (clone_Text.preferredWidth <= 215)
                            {
                                clone_Text_rt.sizeDelta = new Vector2(215, clone_Text.preferredHeight);
                                // The first short line of a row goes left, and posY does not
                                // change until the right cell is placed.
                                if (positionIndex == 1)
                                {
                                    clone_Text_rt.anchoredPosition3D = new Vector3(20, posY, 0);
                                    positionIndex = 2;
                                }
                                else
                                {
                                    // A right cell closes the row. The row step is the right-hand
                                    // text's preferred height plus 3, except for the last line.
                                    clone_Text_rt.anchoredPosition3D = new Vector3(245, posY, 0);
                                    positionIndex = 1;

                                    if (ii != commodityEntityTXTArray.Count - 1)
                                    {
                                        posY -= (clone_Text.preferredHeight + 3f);
                                    }
                                }
                            }
                            else
                            {
                                // A wide line first closes a half-filled row, stepping down by its
                                // own height plus 3, then takes a full row at x 20. Example:
                                // template y 0, short A of height 20, then wide B of height 50 as
                                // the last line: A goes to (20, 0), B to (20, -53), the last-line
                                // step gives -103, and the 10 margin gives a minHeight of 113.
                                clone_Text_rt.sizeDelta = new Vector2(440, clone_Text.preferredHeight);

                                if (positionIndex == 2)
                                {
                                    posY -= (clone_Text.preferredHeight + 3f);
                                }

                                clone_Text_rt.anchoredPosition3D = new Vector3(20, posY, 0);

                                if (ii != commodityEntityTXTArray.Count - 1)
                                {
                                    posY -= (clone_Text.preferredHeight + 3f);
                                }

                                positionIndex = 1;
                            }

                            // The last line adds its own height (without the 3 gap) so the list's
                            // bottom reaches past it.
                            if (ii == commodityEntityTXTArray.Count - 1)
                            {
                                posY -= clone_Text.preferredHeight;
                            }
                        }

                        // A 10-unit bottom margin. The list's LayoutElement minHeight becomes the
                        // distance walked. Example: template y 0, short A (20), short B (24), wide
                        // C (40, last) place A at (20, 0), B at (245, 0), step to -27, C at (20,
                        // -27), then -67 and finally 77.
                        posY -= 10f;
                        productTxtList.GetComponent<LayoutElement>().minHeight = Mathf.Abs(posY);
                    }
                }
                else
                {
                    // With no description lines the whole list is hidden, whether or not the
                    // template is assigned.
                    if (productTxtList != null) { productTxtList.SetActive(false); }
                }

                // describeIndex restarts at 0 and IsStartLoadDescribe is raised. Both are class
                // state; this method only sets them.
                describeIndex = 0;
                #region 开始异步显示描述
                IsStartLoadDescribe = true;
                #endregion 开始异步显示描述
            }

            // Runs after every dropdown value set above, and also when the cast to
            // CommodityEntity_Sunglasses gave null.
            ValueChanged_dropdown();
        }
        else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType0)
        {
            // GlassesType0 reads the entity as CommodityEntity_Myopiaglasses and repeats the
            // GlassesType1 sequence by the same member names. Its one difference is marked where
            // it occurs. A null cast skips straight to ValueChanged_dropdown.
            CommodityEntity_Myopiaglasses CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Myopiaglasses;

            if (CommodityEntity != null)
            {
                // Captured first, because the limit presets and every purchase decision below
                // branch on it.
                current_commodityItemForSystemType = CommodityEntity.commodityEntity_SystemType;

                if (first_title != null) { first_title.text = CommodityEntity.first_title.Trim().Replace(" ", "　"); }
                if (second_title != null)
                {
                    // Whitespace-only text such as "   " counts as blank and hides the second
                    // title's parent.
                    if (CommodityEntity.second_title != null && CommodityEntity.second_title.Trim() != string.Empty) { second_title.text = CommodityEntity.second_title.Trim().Replace(" ", "　"); }
                    else { second_title.transform.parent.gameObject.SetActive(false); }
                }
                // Worked case: promotion "199" and sale "299" put PriceStyle("199", 30) in the
                // main label and "￥299" in the second one. Promotion "-1" puts PriceStyle("299",
                // 30) in the main label and hides the second one.
                if (CommodityEntity.promotion_sale_price != "-1")
                {
                    if (sale_price_true != null) { sale_price_true.text = MainManager.Instance.PriceStyle(CommodityEntity.promotion_sale_price, 30); }
                    if (CommodityEntity.promotion_sale_price != CommodityEntity.sale_price)
                    {
                        if (sale_price_false != null)
                        {
                            sale_price_false.gameObject.SetActive(true);
                            sale_price_false.text = "￥" + CommodityEntity.sale_price;
                        }
                    }
                }
                else
                {
                    if (sale_price_true != null) { sale_price_true.text = MainManager.Instance.PriceStyle(CommodityEntity.sale_price, 30); }
                    if (sale_price_false != null) { sale_price_false.gameObject.SetActive(false); }
                }
                
                // Rebuild example: entityGiftArray ["A", "B"] with two old giftEntityItem children
                // destroys the old two first and then appends two new ones, so repeated calls do
                // not pile up labels.
                if (CommodityEntity.entityGiftArray != null && giftEntityPanel != null && giftEntity_item != null)
                {
                    giftEntityPanel.gameObject.SetActive(true);

                    for (int ii = giftEntityPanel.childCount - 1; ii >= 0; ii--)
                    {
                        if (giftEntityPanel.GetChild(ii).gameObject.name == "giftEntityItem")
                        {
                            DestroyImmediate(giftEntityPanel.GetChild(ii).gameObject);
                        }
                    }

                    for (int ii = 0; ii < CommodityEntity.entityGiftArray.Length; ii++)
                    {
                        GameObject clone = Instantiate(giftEntity_item);
                        clone.SetActive(true);
                        clone.GetComponent<Text>().text = CommodityEntity.entityGiftArray[ii];
                        clone.transform.SetParent(giftEntityPanel);
                        clone.GetComponent<RectTransform>().localScale = Vector3.one;
                        clone.name = "giftEntityItem";
                    }
                }

                // A frame with eye_size 50 and temple_size -1 leaves ADBLDataPanel as it was,
                // neither shown nor hidden by this method.
                if (CommodityEntity.eye_size != -1 && CommodityEntity.bridge_size != -1 && CommodityEntity.temple_size != -1 && ADBLDataPanel != null)
                {
                    ADBLDataPanel.SetActive(true);
                    // ADBLDataInfo is hidden whenever the sizes are shown and is never shown here;
                    // it is not checked for null.
                    ADBLDataInfo.gameObject.SetActive(false);
                    ADBLDataPanel.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = CommodityEntity.eye_size + " 口 " + CommodityEntity.bridge_size + " - " + CommodityEntity.temple_size;
                }

                // Same selection bookkeeping as the GlassesType1 branch: a flag for "already
                // chosen" and the button to highlight.
                DetatilColorItemManager select_detatilColorItemManager = null;
                bool select_b = false;
                if (colorItem != null && colorItemContent != null)
                {
                    List<CommodityEntityDetailColorManager> colorArray = CommodityEntity.commodityEntityDetail.colorArray;
                    if (colorArray != null)
                    {
                        // Each variant button is built as in the GlassesType1 branch. Its
                        // color_index lets it refer back to its position in colorArray.
                        for (int ii = 0; ii < colorArray.Count; ii++)
                        {
                            GameObject clone = GameObject.Instantiate(colorItem);
                            clone.SetActive(true);
                            clone.transform.SetParent(colorItemContent.transform);
                            clone.GetComponent<RectTransform>().localScale = Vector3.one;
                            clone.name = "colorItem";

                            ReqImageDownloadManager reqImageDownloadManager = clone.GetComponent<ReqImageDownloadManager>();
                            reqImageDownloadManager.KeyIndex = ii + string.Empty;
                            reqImageDownloadManager.ImageUrl = colorArray[ii].color_img;
                            // Every thumbnail download starts before the component wiring below,
                            // so it also runs for a template without a DetatilColorItemManager.
                            StartCoroutine(reqImageDownloadManager.ReqImageDownload(false, false, 0f, 0f));

                            DetatilColorItemManager detatilColorItemManager = clone.GetComponent<DetatilColorItemManager>();
                            if (detatilColorItemManager != null)
                            {
                                detatilColorItemManager.colorImgRawImage = this.colorImgRawImage;
                                detatilColorItemManager.colorItemContent = this.colorItemContent;
                                detatilColorItemManager.colorPreviewItemContent = this.colorPreviewItemContent;

                                detatilColorItemManager.colorItemArray = colorArray[ii];
                                detatilColorItemManager.colorPreviewItemClone = this.colorPreviewItem;

                                detatilColorItemManager.first_title = CommodityEntity.first_title;
                                detatilColorItemManager.sell_count = CommodityEntity.sell_count;
                                detatilColorItemManager.try_on = CommodityEntity.try_on;

                                detatilColorItemManager.color_index = ii;
                                // GlassesType0 is the value written into each button in this
                                // branch.
                                detatilColorItemManager.classificationTypeManager = ClassificationTypeManager.GlassesType0;
                            }

                            // Example: stocks [-1, 3, 0]. Index 0 is stored as the fallback
                            // button, then index 1 sets select_b and replaces it, and index 2
                            // changes nothing.
                            if (colorArray[ii].stock != -1 && colorArray[ii].stock != 0)
                            {
                                if (select_b == false)
                                {
                                    select_color_index = ii;
                                    select_detatilColorItemManager = detatilColorItemManager;
                                    select_b = true;
                                }
                            }
                            else
                            {
                                if (ii == 0) { select_detatilColorItemManager = detatilColorItemManager; }
                            }

                            // With a single variant the last pass is also the first, so the
                            // preview row is built right after that variant's button.
                            if (ii == colorArray.Count - 1 && colorPreviewItem != null && colorPreviewItemContent != null)
                            {
                                List<string> _color_preview_imgArray = colorArray[select_color_index].color_preview_imgArray;

                                // The SKU suffix comes from the chosen variant, not from the last
                                // one iterated.
                                if (colorArray[select_color_index].sku_code != null && colorArray[select_color_index].sku_code.Trim() != string.Empty && first_title != null)
                                {
                                    first_title.text = CommodityEntity.first_title.Trim().Replace(" ", "　") + "　-　<color=red>" + colorArray[select_color_index].sku_code + "</color>";
                                }

                                if (select_detatilColorItemManager != null)
                                {
                                    // Only the chosen button is marked; the other buttons keep
                                    // their template sprite.
                                    if (select_detatilColorItemManager.SelectTrueSprite != null) { select_detatilColorItemManager.gameObject.GetComponentInChildren<Image>().sprite = select_detatilColorItemManager.SelectTrueSprite; }
                                    select_detatilColorItemManager.currentSelect = true;
                                }

                                if (_color_preview_imgArray != null)
                                {
                                    // A preview download starts for each image URL of the chosen
                                    // variant, with jj as its KeyIndex.
                                    for (int jj = 0; jj < _color_preview_imgArray.Count; jj++)
                                    {
                                        GameObject colorPreviewItemClone = GameObject.Instantiate(colorPreviewItem);
                                        colorPreviewItemClone.SetActive(true);
                                        colorPreviewItemClone.transform.SetParent(colorPreviewItemContent.transform);
                                        colorPreviewItemClone.GetComponent<RectTransform>().localScale = Vector3.one;
                                        colorPreviewItemClone.name = "colorItem";

                                        ReqImageDownloadManager reqImageDownloadManager2 = colorPreviewItemClone.GetComponent<ReqImageDownloadManager>();
                                        reqImageDownloadManager2.KeyIndex = jj + string.Empty;
                                        reqImageDownloadManager2.ImageUrl = _color_preview_imgArray[jj];

                                        DetatilColorItemManager detatilColorItemManager2 = colorPreviewItemClone.GetComponent<DetatilColorItemManager>();
                                        if (detatilColorItemManager2 != null) { detatilColorItemManager2.colorImgRawImage = this.colorImgRawImage; }

                                        StartCoroutine(reqImageDownloadManager2.ReqImageDownload(false, false, 0f, 0f));
                                        // Only the first preview URL goes to the large image; the
                                        // other previews just get their own thumbnails.
                                        if (colorImgRawImage != null && jj == 0)
                                        {
                                            if (detatilColorItemManager2 != null && detatilColorItemManager2.SelectTrueSprite != null) { colorPreviewItemClone.gameObject.GetComponentInChildren<Image>().sprite = detatilColorItemManager2.SelectTrueSprite; }

                                            ReqImageDownloadManager reqImageDownloadManager3 = colorImgRawImage.GetComponent<ReqImageDownloadManager>();
                                            reqImageDownloadManager3.KeyIndex = jj + string.Empty;
                                            reqImageDownloadManager3.ImageUrl = _color_preview_imgArray[jj];

                                            StartCoroutine(reqImageDownloadManager3.ReqImageDownload(false, false, 0f, 0f));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Example with sellCountActive false, try_on 4 and chosen stock 9: label82 + "4  "
                // + label81 + "9".
                if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 && select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count)
                {
                    if (CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock != -1)
                    {
                        if (!MainManager.Instance.sellCountActive) { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock; }
                        else { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock; }
                    }
                    else
                    {
                        if (!MainManager.Instance.sellCountActive) { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + " - "; }
                        else { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + " - "; }
                    }
                }
                else
                {
                    if (!MainManager.Instance.sellCountActive) { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + " - "; }
                    else { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + " - "; }
                }

                // Limits are copied pair by pair exactly as in the GlassesType1 branch; a pair
                // with a 10000 bound leaves its *_main fields as they were.
                if (CommodityEntity.has_limit_data)
                {
                    has_limit_data = true;
                    // Example: rd_lower_limit -2 and rd_upper_limit -8 are stored as the main rd
                    // range and later shown as "-2~-8".
                    if (CommodityEntity.rd_lower_limit != 10000 && CommodityEntity.rd_upper_limit != 10000)
                    {
                        rd_lower_limit_main = CommodityEntity.rd_lower_limit;
                        rd_upper_limit_main = CommodityEntity.rd_upper_limit;

                        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                        {
                            if (CommodityEntity.rd_lower_limit != 0)
                            {
                                // Only LeftEye_Degrees_dropdown's options are searched, and the
                                // index found is used for both eyes; both dropdowns must list the
                                // same values in the same order.
                                List<Dropdown.OptionData> options = LeftEye_Degrees_dropdown.options;
                                if (options != null)
                                {
                                    for (int jj = 0; jj < options.Count; jj++)
                                    {
                                        float optionValue = 10000f;
                                        float.TryParse(options[jj].text.Trim(), out optionValue);
                                        if (optionValue != 10000f && optionValue == CommodityEntity.rd_lower_limit)
                                        {
                                            sph_dropdown_index = jj;
                                            break;
                                        }
                                    }
                                }
                                // An unmatched bound reapplies the index already held in
                                // sph_dropdown_index.
                                LeftEye_Degrees_dropdown.value = sph_dropdown_index;
                                RightEye_Degrees_dropdown.value = sph_dropdown_index;
                            }
                        }
                    }

                    if (CommodityEntity.as_lower_limit != 10000 && CommodityEntity.as_upper_limit != 10000)
                    {
                        as_lower_limit_main = CommodityEntity.as_lower_limit;
                        as_upper_limit_main = CommodityEntity.as_upper_limit;

                        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                        {
                            if (CommodityEntity.as_lower_limit != 0)
                            {
                                // The astigmatism lookup works the same way over
                                // LeftEye_Astigmatism_dropdown's options and sets
                                // cyl_dropdown_index.
                                List<Dropdown.OptionData> options = LeftEye_Astigmatism_dropdown.options;
                                if (options != null)
                                {
                                    for (int jj = 0; jj < options.Count; jj++)
                                    {
                                        float optionValue = 10000f;
                                        float.TryParse(options[jj].text.Trim(), out optionValue);
                                        if (optionValue != 10000f && optionValue == CommodityEntity.as_lower_limit)
                                        {
                                            cyl_dropdown_index = jj;
                                            break;
                                        }
                                    }
                                }
                                RightEye_Astigmatism_dropdown.value = cyl_dropdown_index;
                                LeftEye_Astigmatism_dropdown.value = cyl_dropdown_index;
                            }
                        }
                    }

                    if (CommodityEntity.axial_lower_limit != 10000 && CommodityEntity.axial_upper_limit != 10000)
                    {
                        axial_lower_limit_main = CommodityEntity.axial_lower_limit;
                        axial_upper_limit_main = CommodityEntity.axial_upper_limit;

                        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                        {
                            if (CommodityEntity.axial_lower_limit != 0)
                            {
                                // The axial lookup works the same way over
                                // LeftEye_Axial_dropdown's options and sets aixs_dropdown_index.
                                List<Dropdown.OptionData> options = LeftEye_Axial_dropdown.options;
                                if (options != null)
                                {
                                    for (int jj = 0; jj < options.Count; jj++)
                                    {
                                        float optionValue = 10000f;
                                        float.TryParse(options[jj].text.Trim(), out optionValue);
                                        if (optionValue != 10000f && optionValue == CommodityEntity.axial_lower_limit)
                                        {
                                            aixs_dropdown_index = jj;
                                            break;
                                        }
                                    }
                                }
                                RightEye_Axial_dropdown.value = aixs_dropdown_index;
                                LeftEye_Axial_dropdown.value = aixs_dropdown_index;
                            }
                        }
                    }
                }
                else
                {
                    // No limit data: has_limit_data false keeps the limit panels closed below.
                    has_limit_data = false;
                }

                // Reset before the four-way choice of optometry panels below.
                glasses_hasLen = false;
                // TARSIER_TRUE and NONE items show the face data and an enabled cart, subject to
                // the sold-out check further down.
                if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                {
                    if (face_data != null)
                    {
                        face_data.gameObject.SetActive(true);
                    }

                    ShopCartButton.gameObject.SetActive(true);
                    if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = true; }

                    if (has_limit_data == false && glasses_hasLen == false)
                    {
                        if (selectNumberLineImage != null) { selectNumberLineImage.SetActive(false); }
                        if (OptometryDataPanel != null) { OptometryDataPanel.SetActive(false); }

                        MoreOptometryDataPanel.SetActive(false);
                        if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                    }
                    else if (has_limit_data == false && glasses_hasLen == true)
                    {
                        // Unlike the other two branches, this one shows selectNumberLineImage when
                        // there is no limit data but glasses_hasLen is true.
                        if (selectNumberLineImage != null) { selectNumberLineImage.SetActive(true); }
                        if (OptometryDataPanel != null) { OptometryDataPanel.SetActive(false); }

                        MoreOptometryDataPanel.SetActive(false);
                        if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                    }
                    else if (has_limit_data == true && glasses_hasLen == false)
                    {
                        // Example: rd -1 and -4, as 0 and -2, axial 0 and 180 give label101 +
                        // "-1~-4，" + label102 + "0~-2，" + label103 + "0~180".
                        if (LimitDataPanel != null)
                        {
                            LimitDataPanel.SetActive(true);
                            LimitDataPanel.GetComponentInChildren<Text>().text =
                                LanguageHelper.GetLanguage(101) + (rd_lower_limit_main != 10000 ? rd_lower_limit_main + string.Empty : " / ") + "~" + (rd_upper_limit_main != 10000 ? rd_upper_limit_main + string.Empty : " / ") +
                                "，" + LanguageHelper.GetLanguage(102) + (as_lower_limit_main != 10000 ? as_lower_limit_main + string.Empty : " / ") + "~" + (as_upper_limit_main != 10000 ? as_upper_limit_main + string.Empty : " / ") +
                                "，" + LanguageHelper.GetLanguage(103) + (axial_lower_limit_main != 10000 ? axial_lower_limit_main + string.Empty : " / ") + "~" + (axial_upper_limit_main != 10000 ? axial_upper_limit_main + string.Empty : " / ");
                        }

                        if (selectNumberLineImage != null) { selectNumberLineImage.SetActive(true); }
                        if (OptometryDataPanel != null && OptometryDataPanel.activeSelf == false) { OptometryDataPanel.SetActive(true); }

                        if (MoreOptometryDataPanel.activeSelf == false) { MoreOptometryDataPanel.SetActive(true); }
                        if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                    }
                    else if (has_limit_data == true && glasses_hasLen == true)
                    {
                        if (LimitDataPanel != null)
                        {
                            LimitDataPanel.SetActive(true);
                            LimitDataPanel.GetComponentInChildren<Text>().text =
                                LanguageHelper.GetLanguage(101) + (rd_lower_limit_main != 10000 ? rd_lower_limit_main + string.Empty : " / ") + "~" + (rd_upper_limit_main != 10000 ? rd_upper_limit_main + string.Empty : " / ") +
                                "，" + LanguageHelper.GetLanguage(102) + (as_lower_limit_main != 10000 ? as_lower_limit_main + string.Empty : " / ") + "~" + (as_upper_limit_main != 10000 ? as_upper_limit_main + string.Empty : " / ") +
                                "，" + LanguageHelper.GetLanguage(103) + (axial_lower_limit_main != 10000 ? axial_lower_limit_main + string.Empty : " / ") + "~" + (axial_upper_limit_main != 10000 ? axial_upper_limit_main + string.Empty : " / ");
                        }

                        if (selectNumberLineImage != null) { selectNumberLineImage.SetActive(true); }
                        if (OptometryDataPanel != null && OptometryDataPanel.activeSelf == false) { OptometryDataPanel.SetActive(true); }

                        if (MoreOptometryDataPanel.activeSelf == false) { MoreOptometryDataPanel.SetActive(true); }
                        if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                    }

                    // PurchaseMethodPanel follows MainSystem alone here: shown on TARSIER_A or
                    // TARSIER_B, hidden otherwise.
                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                    {
                        if (PurchaseMethodPanel != null && PurchaseMethodPanel.activeSelf == false) { PurchaseMethodPanel.SetActive(true); }
                    }
                    else
                    {
                        if (PurchaseMethodPanel != null) { PurchaseMethodPanel.SetActive(false); }
                    }

                    #region 搭配组合
                    // Add-on rows are built as in the GlassesType1 branch, from
                    // CommodityEntity_Myopiaglasses's collocationMonomer list.
                    if (CommodityEntity.collocationMonomer != null && CommodityEntity.collocationMonomer.Count >= 1 && CollocationCombinationPanel != null)
                    {
                        CollocationCombinationPanel.gameObject.SetActive(true);

                        // The cached header texture shows first and is replaced when the thumb_img
                        // download delivers.
                        if (CollocationSubjectTexture2D != null) { CollocationSubjectRawImage.texture = CollocationSubjectTexture2D; }
                        MainManager.Instance.resourceManager.reqDownloadImage(CommodityEntity.thumb_img, delegate (Texture2D texture) { CollocationSubjectRawImage.texture = texture; }, true);

                        if (CollocationSubjectTitle != null) { CollocationSubjectTitle.text = CommodityEntity.first_title.Trim().Replace(" ", "　"); }

                        // Example: promotion "80" and sale "100" give PriceStyle("80", 32) in the
                        // header with "￥100" beside it. Promotion "100" and sale "100" hide the
                        // "￥" label.
                        if (CommodityEntity.promotion_sale_price != "-1")
                        {
                            if (CollocationSubject_promotion_sale_price_Text != null) { CollocationSubject_promotion_sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.promotion_sale_price, 32); }
                            if (CommodityEntity.promotion_sale_price != CommodityEntity.sale_price)
                            {
                                if (CollocationSubject_sale_price_Text != null)
                                {
                                    CollocationSubject_sale_price_Text.gameObject.SetActive(true);
                                    CollocationSubject_sale_price_Text.text = "￥" + CommodityEntity.sale_price;
                                }
                            }
                            else
                            {
                                if (CollocationSubject_sale_price_Text != null) { CollocationSubject_sale_price_Text.gameObject.SetActive(false); }
                            }
                        }
                        else
                        {
                            if (CollocationSubject_promotion_sale_price_Text != null) { CollocationSubject_promotion_sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.sale_price, 32); }
                            if (CollocationSubject_sale_price_Text != null) { CollocationSubject_sale_price_Text.gameObject.SetActive(false); }
                        }

                        // Old rows named collocationMonomerItem are destroyed backwards before new
                        // ones are made, and the container returns to its local origin.
                        for (int ii = CollocationMonomer_parent.childCount - 1; ii >= 0; ii--)
                        {
                            if (CollocationMonomer_parent.GetChild(ii).gameObject.name == "collocationMonomerItem")
                            {
                                DestroyImmediate(CollocationMonomer_parent.GetChild(ii).gameObject);
                            }
                        }

                        CollocationMonomer_parent.localPosition = Vector3.zero;
                        for (int ii = 0; ii < CommodityEntity.collocationMonomer.Count; ii++)
                        {
                            // A per-iteration copy for the click and toggle lambdas below, which
                            // would otherwise all read the loop's final value.
                            int index = ii;

                            GameObject item = Instantiate(CollocationMonomerClone);
                            item.SetActive(true);
                            item.transform.SetParent(CollocationMonomer_parent);
                            item.GetComponent<RectTransform>().localScale = Vector3.one;
                            item.name = "collocationMonomerItem";

                            // The thumbnail arrives later, and the callback finds the RawImage
                            // through the row's child path at that time.
                            MainManager.Instance.resourceManager.reqDownloadImage(CommodityEntity.collocationMonomer[ii].thumb_img, delegate (Texture2D texture) { item.transform.FindChild("MonomerCloneClone/CollocationMonomerImage").GetComponent<RawImage>().texture = texture; }, true);
                            item.transform.FindChild("MonomerCloneClone/CollocationMonomerImage/CollocationMonomer_Details").GetComponent<Button>().onClick.AddListener(() => { MainManager.Instance.dataBaseInteractiveManager.reqCollocationMonomerProductDetails(CommodityEntity.collocationMonomer[index]); });

                            item.transform.FindChild("MonomerCloneClone/CollocationMonomerMainTitleText").GetComponent<Text>().text = CommodityEntity.collocationMonomer[ii].first_title.Trim().Replace(" ", "　");

                            // Example: an Entity_Myopiaglasses add-on with has_data false keeps
                            // the template's extra title, while an Entity_Lens add-on always gets
                            // all three ranges.
                            if (CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses || CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                            {
                                if (CommodityEntity.collocationMonomer[ii].has_data)
                                {
                                    item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                       LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[ii].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_upper_limit + string.Empty : " / ") +
                                "," + LanguageHelper.GetLanguage(202) + (CommodityEntity.collocationMonomer[ii].as_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].as_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].as_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].as_upper_limit + string.Empty : " / ") +
                                "," + LanguageHelper.GetLanguage(203) + (CommodityEntity.collocationMonomer[ii].axial_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].axial_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].axial_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].axial_upper_limit + string.Empty : " / ");
                                }
                            }
                            else if (CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                            {
                                item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                      LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[ii].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_upper_limit + string.Empty : " / ");
                            }
                            else if (CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                        LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[ii].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_upper_limit + string.Empty : " / ") +
                                "," + LanguageHelper.GetLanguage(202) + (CommodityEntity.collocationMonomer[ii].as_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].as_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].as_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].as_upper_limit + string.Empty : " / ") +
                                "," + LanguageHelper.GetLanguage(203) + (CommodityEntity.collocationMonomer[ii].axial_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].axial_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].axial_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].axial_upper_limit + string.Empty : " / ");
                            }

                            // Example: an add-on whose colorArray[0].price is "59" shows
                            // PriceStyle("59", 24), even if its promotion_sale_price is different.
                            Text sale_price_Text = item.transform.FindChild("MonomerCloneClone/sale_price/sale_price_Text").GetComponent<Text>();
                            if (CommodityEntity.collocationMonomer[ii].colorArray != null && CommodityEntity.collocationMonomer[ii].colorArray.Count >= 1) { sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.collocationMonomer[ii].colorArray[0].price, 24); }
                            else { sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.collocationMonomer[ii].promotion_sale_price, 24); }
                            item.transform.FindChild("MonomerCloneClone/sale_price/sale_price_Text/sale_price").GetComponent<Text>().text = CommodityEntity.collocationMonomer[ii].sale_price;

                            // The button and toggle are found by fixed child paths under
                            // MonomerCloneClone; renaming those children in the template breaks
                            // these lookups.
                            Button collocationMonomerButton = item.transform.FindChild("MonomerCloneClone/CollocationMonomerButton").GetComponent<Button>();
                            Toggle collocationMonomerToggle = item.transform.FindChild("MonomerCloneClone/CollocationMonomerToggle").GetComponent<Toggle>();
                            collocationMonomerToggle.onValueChanged.AddListener((bool state) =>
                            {
                                CollocationMonomerToggleOnValueChanged(state, CommodityEntity.collocationMonomer[index], collocationMonomerToggle, collocationMonomerButton, sale_price_Text);
                            });

                            collocationMonomerButton.gameObject.SetActive(false);
                        }

                        // Runs once after the whole row list exists.
                        CollocationMonomerPriceAction();
                    }
                    #endregion 搭配组合

                    // The chosen variant's stock of exactly 0 disables the cart and buy buttons
                    // and sets the sold-out label and BuyType MustNot.
                    if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 && select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count && CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
                    {
                        if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = false; }

                        PromptlyBuyItNowButton.interactable = false;
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                        BuyType = BuyTypeManager.MustNot;
                    }
                }
                else
                {
                    // Same system test as in the GlassesType1 branch. A TARSIER_FALSE item counts
                    // as buyable only on a TARSIER_B system.
                    if (((MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B) && (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)) || (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE && MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B))
                    {
                        if (face_data != null) { face_data.gameObject.SetActive(true); }

                        ShopCartButton.gameObject.SetActive(true);
                        if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = true; }

                        if (PurchaseMethodPanel != null && PurchaseMethodPanel.activeSelf == false) { PurchaseMethodPanel.SetActive(true); }

                        // The sold-out rule only applies when the buying UI was just shown for
                        // this item.
                        if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 && select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count && CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
                        {
                            if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = false; }

                            PromptlyBuyItNowButton.interactable = false;
                            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
                            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
                            PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                            PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                            BuyType = BuyTypeManager.MustNot;
                        }
                    }
                    else
                    {
                        if (PurchaseMethodPanel != null) { PurchaseMethodPanel.SetActive(false); }
                    }

                    // On a TARSIER_A system every TARSIER_FALSE item gets the sold-out state,
                    // stock aside.
                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A && current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                    {
                        if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = false; }

                        PromptlyBuyItNowButton.interactable = false;
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                        BuyType = BuyTypeManager.MustNot;
                    }

                    // Example: rd_lower_limit_main -2, as_lower_limit_main 10000,
                    // axial_lower_limit_main 90 give label101 + "-2，" + label102 + " / ，" +
                    // label103 + "90".
                    if (has_limit_data && LuminosityPanel != null)
                    {
                        LuminosityPanel.SetActive(true);
                        LuminosityPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (rd_lower_limit_main != 10000 ? rd_lower_limit_main + string.Empty : " / ") +
                                                             "，" + LanguageHelper.GetLanguage(102) + (as_lower_limit_main != 10000 ? as_lower_limit_main + string.Empty : " / ") +
                                                             "，" + LanguageHelper.GetLanguage(103) + (axial_lower_limit_main != 10000 ? axial_lower_limit_main + string.Empty : " / ");
                    }

                    // The numbers row, limit panel and optometry panels are all hidden for items
                    // outside the TARSIER_TRUE and NONE group.
                    if (selectNumber != null) { selectNumber.SetActive(false); }

                    if (LimitDataPanel != null) { LimitDataPanel.SetActive(false); }
                    if (OptometryDataPanel != null) { OptometryDataPanel.SetActive(false); }

                    MoreOptometryDataPanel.SetActive(false);
                    if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                }

                //产品文本
                List<string> commodityEntityTXTArray = CommodityEntity.commodityEntityDetail.commodityEntityTXTArray;
                // The same two-column layout as in the GlassesType1 branch, with 215-wide cells at
                // x 20 and 245 and 440-wide lines at x 20.
                if (commodityEntityTXTArray != null && commodityEntityTXTArray.Count != 0)
                {
                    if (productTxtList != null && productTxt != null)
                    {
                        productTxtList.SetActive(true);
                        // The walk starts at the template's own anchored y; clones share its
                        // anchors and pivot, so their y values are in the same space.
                        float posY = productTxt.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y;
                        int positionIndex = 1;
                        for (int ii = 0; ii < commodityEntityTXTArray.Count; ii++)
                        {
                            GameObject clone = GameObject.Instantiate(productTxt.gameObject);
                            clone.SetActive(true);
                            clone.transform.SetParent(productTxtList.transform);
                            clone.GetComponent<RectTransform>().localScale = Vector3.one;
                            clone.name = "productTxtItem";

                            Text clone_Text = clone.GetComponent<Text>();
                            clone_Text.text = commodityEntityTXTArray[ii];

                            RectTransform clone_Text_rt = clone_Text.GetComponent<RectTransform>();
                            // Example: template y 0, wide A of height 30, then short B of height
                            // 18 as the last line. A goes to (20, 0) and steps to -33. B goes to
                            // (20, -33) in the left column. The last-line step gives -51, and the
                            // margin gives a minHeight of 61.
                            if (clone_Text.preferredWidth <= 215)
                            {
                                clone_Text_rt.sizeDelta = new Vector2(215, clone_Text.preferredHeight);
                                if (positionIndex == 1)
                                {
                                    clone_Text_rt.anchoredPosition3D = new Vector3(20, posY, 0);
                                    positionIndex = 2;
                                }
                                else
                                {
                                    clone_Text_rt.anchoredPosition3D = new Vector3(245, posY, 0);
                                    positionIndex = 1;

                                    if (ii != commodityEntityTXTArray.Count - 1)
                                    {
                                        posY -= (clone_Text.preferredHeight + 3f);
                                    }
                                }
                            }
                            else
                            {
                                clone_Text_rt.sizeDelta = new Vector2(440, clone_Text.preferredHeight);

                                // Only a pending left cell causes the extra step before a wide
                                // line; after a full row, positionIndex is already 1.
                                if (positionIndex == 2)
                                {
                                    posY -= (clone_Text.preferredHeight + 3f);
                                }

                                clone_Text_rt.anchoredPosition3D = new Vector3(20, posY, 0);

                                if (ii != commodityEntityTXTArray.Count - 1)
                                {
                                    posY -= (clone_Text.preferredHeight + 3f);
                                }

                                positionIndex = 1;
                            }

                            // The final step uses the last line's height only, with no 3-unit gap.
                            if (ii == commodityEntityTXTArray.Count - 1)
                            {
                                posY -= clone_Text.preferredHeight;
                            }
                        }

                        // Margin and minHeight are set exactly as in the GlassesType1 branch.
                        posY -= 10f;
                        productTxtList.GetComponent<LayoutElement>().minHeight = Mathf.Abs(posY);
                    }
                }
                else
                {
                    // An empty or missing description list hides productTxtList.
                    if (productTxtList != null) { productTxtList.SetActive(false); }
                }

                // Restarts description loading state for the newly shown product.
                describeIndex = 0;
                #region 开始异步显示描述
                IsStartLoadDescribe = true;
                #endregion 开始异步显示描述
            }

            // Called for GlassesType0 whether or not the cast succeeded.
            ValueChanged_dropdown();
        }
        else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType2)
        {
            // GlassesType2 reads the entity as CommodityEntity_Functionalglasses. Its steps match
            // the GlassesType1 branch, including the case of no limits with glasses_hasLen true,
            // which leaves selectNumberLineImage alone.
            CommodityEntity_Functionalglasses CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Functionalglasses;

            if (CommodityEntity != null)
            {
                current_commodityItemForSystemType = CommodityEntity.commodityEntity_SystemType;

                // The title is written plain first; the SKU suffix may replace it once the
                // variants are scanned.
                if (first_title != null) { first_title.text = CommodityEntity.first_title.Trim().Replace(" ", "　"); }
                if (second_title != null)
                {
                    if (CommodityEntity.second_title != null && CommodityEntity.second_title.Trim() != string.Empty) { second_title.text = CommodityEntity.second_title.Trim().Replace(" ", "　"); }
                    else { second_title.transform.parent.gameObject.SetActive(false); }
                }
                // If the promotion equals the sale price, for example both "150", only the main
                // label is written and the second label's active state stays as it was.
                if (CommodityEntity.promotion_sale_price != "-1")
                {
                    if (sale_price_true != null) { sale_price_true.text = MainManager.Instance.PriceStyle(CommodityEntity.promotion_sale_price, 30); }
                    if (CommodityEntity.promotion_sale_price != CommodityEntity.sale_price)
                    {
                        if (sale_price_false != null)
                        {
                            sale_price_false.gameObject.SetActive(true);
                            sale_price_false.text = "￥" + CommodityEntity.sale_price;
                        }
                    }
                }
                else
                {
                    if (sale_price_true != null) { sale_price_true.text = MainManager.Instance.PriceStyle(CommodityEntity.sale_price, 30); }
                    if (sale_price_false != null) { sale_price_false.gameObject.SetActive(false); }
                }

                // Gift labels are cleared and rebuilt only when entityGiftArray is present; with
                // it null, any old labels stay.
                if (CommodityEntity.entityGiftArray != null && giftEntityPanel != null && giftEntity_item != null)
                {
                    giftEntityPanel.gameObject.SetActive(true);

                    for (int ii = giftEntityPanel.childCount - 1; ii >= 0; ii--)
                    {
                        if (giftEntityPanel.GetChild(ii).gameObject.name == "giftEntityItem")
                        {
                            DestroyImmediate(giftEntityPanel.GetChild(ii).gameObject);
                        }
                    }

                    for (int ii = 0; ii < CommodityEntity.entityGiftArray.Length; ii++)
                    {
                        GameObject clone = Instantiate(giftEntity_item);
                        clone.SetActive(true);
                        clone.GetComponent<Text>().text = CommodityEntity.entityGiftArray[ii];
                        clone.transform.SetParent(giftEntityPanel);
                        clone.GetComponent<RectTransform>().localScale = Vector3.one;
                        clone.name = "giftEntityItem";
                    }
                }

                // Example: eye 49, bridge 20, temple 140 give "49 口 20 - 140" in the first
                // grandchild's Text.
                if (CommodityEntity.eye_size != -1 && CommodityEntity.bridge_size != -1 && CommodityEntity.temple_size != -1 && ADBLDataPanel != null)
                {
                    ADBLDataPanel.SetActive(true);
                    ADBLDataInfo.gameObject.SetActive(false);
                    ADBLDataPanel.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = CommodityEntity.eye_size + " 口 " + CommodityEntity.bridge_size + " - " + CommodityEntity.temple_size;
                }

                DetatilColorItemManager select_detatilColorItemManager = null;
                bool select_b = false;
                if (colorItem != null && colorItemContent != null)
                {
                    List<CommodityEntityDetailColorManager> colorArray = CommodityEntity.commodityEntityDetail.colorArray;
                    if (colorArray != null)
                    {
                        // One button per variant, each starting its own thumbnail coroutine on
                        // this component.
                        for (int ii = 0; ii < colorArray.Count; ii++)
                        {
                            GameObject clone = GameObject.Instantiate(colorItem);
                            clone.SetActive(true);
                            clone.transform.SetParent(colorItemContent.transform);
                            clone.GetComponent<RectTransform>().localScale = Vector3.one;
                            clone.name = "colorItem";

                            ReqImageDownloadManager reqImageDownloadManager = clone.GetComponent<ReqImageDownloadManager>();
                            reqImageDownloadManager.KeyIndex = ii + string.Empty;
                            reqImageDownloadManager.ImageUrl = colorArray[ii].color_img;
                            StartCoroutine(reqImageDownloadManager.ReqImageDownload(false, false, 0f, 0f));

                            // Buttons get the same references as in the other branches; only the
                            // classification value differs.
                            DetatilColorItemManager detatilColorItemManager = clone.GetComponent<DetatilColorItemManager>();
                            if (detatilColorItemManager != null)
                            {
                                detatilColorItemManager.colorImgRawImage = this.colorImgRawImage;
                                detatilColorItemManager.colorItemContent = this.colorItemContent;
                                detatilColorItemManager.colorPreviewItemContent = this.colorPreviewItemContent;

                                detatilColorItemManager.colorItemArray = colorArray[ii];
                                detatilColorItemManager.colorPreviewItemClone = this.colorPreviewItem;

                                detatilColorItemManager.first_title = CommodityEntity.first_title;
                                detatilColorItemManager.sell_count = CommodityEntity.sell_count;
                                detatilColorItemManager.try_on = CommodityEntity.try_on;

                                detatilColorItemManager.color_index = ii;
                                // GlassesType2 is the value written into each button in this
                                // branch.
                                detatilColorItemManager.classificationTypeManager = ClassificationTypeManager.GlassesType2;
                            }

                            // Example: stocks [0, 0, 0] leave select_b false and
                            // select_color_index 0. Index 0's button is highlighted, and the
                            // sold-out state is applied later because its stock is 0.
                            if (colorArray[ii].stock != -1 && colorArray[ii].stock != 0)
                            {
                                if (select_b == false)
                                {
                                    select_color_index = ii;
                                    select_detatilColorItemManager = detatilColorItemManager;
                                    select_b = true;
                                }
                            }
                            else
                            {
                                if (ii == 0) { select_detatilColorItemManager = detatilColorItemManager; }
                            }

                            // The preview row and the title suffix are built once, when the last
                            // variant has been seen.
                            if (ii == colorArray.Count - 1 && colorPreviewItem != null && colorPreviewItemContent != null)
                            {
                                List<string> _color_preview_imgArray = colorArray[select_color_index].color_preview_imgArray;

                                // The SKU code is trimmed only for the blank test; it is appended
                                // as stored.
                                if (colorArray[select_color_index].sku_code != null && colorArray[select_color_index].sku_code.Trim() != string.Empty && first_title != null)
                                {
                                    first_title.text = CommodityEntity.first_title.Trim().Replace(" ", "　") + "　-　<color=red>" + colorArray[select_color_index].sku_code + "</color>";
                                }

                                if (select_detatilColorItemManager != null)
                                {
                                    if (select_detatilColorItemManager.SelectTrueSprite != null) { select_detatilColorItemManager.gameObject.GetComponentInChildren<Image>().sprite = select_detatilColorItemManager.SelectTrueSprite; }
                                    select_detatilColorItemManager.currentSelect = true;
                                }

                                if (_color_preview_imgArray != null)
                                {
                                    // Preview thumbnails for the chosen variant. The first one
                                    // also gets the selected sprite and feeds the large image.
                                    for (int jj = 0; jj < _color_preview_imgArray.Count; jj++)
                                    {
                                        GameObject colorPreviewItemClone = GameObject.Instantiate(colorPreviewItem);
                                        colorPreviewItemClone.SetActive(true);
                                        colorPreviewItemClone.transform.SetParent(colorPreviewItemContent.transform);
                                        colorPreviewItemClone.GetComponent<RectTransform>().localScale = Vector3.one;
                                        colorPreviewItemClone.name = "colorItem";

                                        ReqImageDownloadManager reqImageDownloadManager2 = colorPreviewItemClone.GetComponent<ReqImageDownloadManager>();
                                        reqImageDownloadManager2.KeyIndex = jj + string.Empty;
                                        reqImageDownloadManager2.ImageUrl = _color_preview_imgArray[jj];

                                        DetatilColorItemManager detatilColorItemManager2 = colorPreviewItemClone.GetComponent<DetatilColorItemManager>();
                                        if (detatilColorItemManager2 != null) { detatilColorItemManager2.colorImgRawImage = this.colorImgRawImage; }

                                        StartCoroutine(reqImageDownloadManager2.ReqImageDownload(false, false, 0f, 0f));
                                        if (colorImgRawImage != null && jj == 0)
                                        {
                                            if (detatilColorItemManager2 != null && detatilColorItemManager2.SelectTrueSprite != null) { colorPreviewItemClone.gameObject.GetComponentInChildren<Image>().sprite = detatilColorItemManager2.SelectTrueSprite; }

                                            ReqImageDownloadManager reqImageDownloadManager3 = colorImgRawImage.GetComponent<ReqImageDownloadManager>();
                                            reqImageDownloadManager3.KeyIndex = jj + string.Empty;
                                            reqImageDownloadManager3.ImageUrl = _color_preview_imgArray[jj];

                                            StartCoroutine(reqImageDownloadManager3.ReqImageDownload(false, false, 0f, 0f));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Example with sellCountActive false, try_on 7 and chosen stock -1: label82 + "7
                // " + label81 + " - ".
                if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 && select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count)
                {
                    if (CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock != -1)
                    {
                        if (!MainManager.Instance.sellCountActive) { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock; }
                        else { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock; }
                    }
                    else
                    {
                        if (!MainManager.Instance.sellCountActive) { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + " - "; }
                        else { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + " - "; }
                    }
                }
                else
                {
                    if (!MainManager.Instance.sellCountActive) { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + " - "; }
                    else { StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(82) + CommodityEntity.try_on + "  " + LanguageHelper.GetLanguage(81) + " - "; }
                }

                // The limit pairs are copied and preset exactly as in the GlassesType1 branch.
                if (CommodityEntity.has_limit_data)
                {
                    has_limit_data = true;
                    if (CommodityEntity.rd_lower_limit != 10000 && CommodityEntity.rd_upper_limit != 10000)
                    {
                        rd_lower_limit_main = CommodityEntity.rd_lower_limit;
                        rd_upper_limit_main = CommodityEntity.rd_upper_limit;

                        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                        {
                            if (CommodityEntity.rd_lower_limit != 0)
                            {
                                // Example: options ["0", "-0.25", "-0.50"] with a lower bound of
                                // -0.5 give index 2, because "-0.50" parses to -0.5.
                                List<Dropdown.OptionData> options = LeftEye_Degrees_dropdown.options;
                                if (options != null)
                                {
                                    for (int jj = 0; jj < options.Count; jj++)
                                    {
                                        float optionValue = 10000f;
                                        float.TryParse(options[jj].text.Trim(), out optionValue);
                                        if (optionValue != 10000f && optionValue == CommodityEntity.rd_lower_limit)
                                        {
                                            sph_dropdown_index = jj;
                                            break;
                                        }
                                    }
                                }
                                // Both eyes receive the same sphere index.
                                LeftEye_Degrees_dropdown.value = sph_dropdown_index;
                                RightEye_Degrees_dropdown.value = sph_dropdown_index;
                            }
                        }
                    }

                    if (CommodityEntity.as_lower_limit != 10000 && CommodityEntity.as_upper_limit != 10000)
                    {
                        as_lower_limit_main = CommodityEntity.as_lower_limit;
                        as_upper_limit_main = CommodityEntity.as_upper_limit;

                        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                        {
                            if (CommodityEntity.as_lower_limit != 0)
                            {
                                // The astigmatism preset uses the left options for both eyes,
                                // setting the right dropdown first.
                                List<Dropdown.OptionData> options = LeftEye_Astigmatism_dropdown.options;
                                if (options != null)
                                {
                                    for (int jj = 0; jj < options.Count; jj++)
                                    {
                                        float optionValue = 10000f;
                                        float.TryParse(options[jj].text.Trim(), out optionValue);
                                        if (optionValue != 10000f && optionValue == CommodityEntity.as_lower_limit)
                                        {
                                            cyl_dropdown_index = jj;
                                            break;
                                        }
                                    }
                                }
                                RightEye_Astigmatism_dropdown.value = cyl_dropdown_index;
                                LeftEye_Astigmatism_dropdown.value = cyl_dropdown_index;
                            }
                        }
                    }

                    if (CommodityEntity.axial_lower_limit != 10000 && CommodityEntity.axial_upper_limit != 10000)
                    {
                        axial_lower_limit_main = CommodityEntity.axial_lower_limit;
                        axial_upper_limit_main = CommodityEntity.axial_upper_limit;

                        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                        {
                            if (CommodityEntity.axial_lower_limit != 0)
                            {
                                // The axial preset uses the left options for both eyes, setting
                                // the right dropdown first.
                                List<Dropdown.OptionData> options = LeftEye_Axial_dropdown.options;
                                if (options != null)
                                {
                                    for (int jj = 0; jj < options.Count; jj++)
                                    {
                                        float optionValue = 10000f;
                                        float.TryParse(options[jj].text.Trim(), out optionValue);
                                        if (optionValue != 10000f && optionValue == CommodityEntity.axial_lower_limit)
                                        {
                                            aixs_dropdown_index = jj;
                                            break;
                                        }
                                    }
                                }
                                RightEye_Axial_dropdown.value = aixs_dropdown_index;
                                LeftEye_Axial_dropdown.value = aixs_dropdown_index;
                            }
                        }
                    }
                }
                else
                {
                    has_limit_data = false;
                }

                // Reset before the panel choice that reads it together with has_limit_data.
                glasses_hasLen = false;
                // TARSIER_TRUE and NONE items get face data and an enabled cart before the panel
                // choice.
                if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                {
                    if (face_data != null) { face_data.gameObject.SetActive(true); }

                    ShopCartButton.gameObject.SetActive(true);
                    if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = true; }

                    if (has_limit_data == false && glasses_hasLen == false)
                    {
                        if (selectNumberLineImage != null) { selectNumberLineImage.SetActive(false); }
                        if (OptometryDataPanel != null) { OptometryDataPanel.SetActive(false); }

                        MoreOptometryDataPanel.SetActive(false);
                        if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                    }
                    else if (has_limit_data == false && glasses_hasLen == true)
                    {
                        // No limits with glasses_hasLen true: only the optometry panels are
                        // hidden.
                        if (OptometryDataPanel != null) { OptometryDataPanel.SetActive(false); }

                        MoreOptometryDataPanel.SetActive(false);
                        if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                    }
                    else if (has_limit_data == true && glasses_hasLen == false)
                    {
                        // Range text as in the other branches; for example, axial 0 and 10000 show
                        // "0~ / ".
                        if (LimitDataPanel != null)
                        {
                            LimitDataPanel.SetActive(true);
                            LimitDataPanel.GetComponentInChildren<Text>().text =
                                LanguageHelper.GetLanguage(101) + (rd_lower_limit_main != 10000 ? rd_lower_limit_main + string.Empty : " / ") + "~" + (rd_upper_limit_main != 10000 ? rd_upper_limit_main + string.Empty : " / ") +
                                "，" + LanguageHelper.GetLanguage(102) + (as_lower_limit_main != 10000 ? as_lower_limit_main + string.Empty : " / ") + "~" + (as_upper_limit_main != 10000 ? as_upper_limit_main + string.Empty : " / ") +
                                "，" + LanguageHelper.GetLanguage(103) + (axial_lower_limit_main != 10000 ? axial_lower_limit_main + string.Empty : " / ") + "~" + (axial_upper_limit_main != 10000 ? axial_upper_limit_main + string.Empty : " / ");
                        }

                        if (selectNumberLineImage != null) { selectNumberLineImage.SetActive(true); }
                        if (OptometryDataPanel != null && OptometryDataPanel.activeSelf == false) { OptometryDataPanel.SetActive(true); }

                        if (MoreOptometryDataPanel.activeSelf == false) { MoreOptometryDataPanel.SetActive(true); }
                        if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                    }
                    else if (has_limit_data == true && glasses_hasLen == true)
                    {
                        if (LimitDataPanel != null)
                        {
                            LimitDataPanel.SetActive(true);
                            LimitDataPanel.GetComponentInChildren<Text>().text =
                                LanguageHelper.GetLanguage(101) + (rd_lower_limit_main != 10000 ? rd_lower_limit_main + string.Empty : " / ") + "~" + (rd_upper_limit_main != 10000 ? rd_upper_limit_main + string.Empty : " / ") +
                                "，" + LanguageHelper.GetLanguage(102) + (as_lower_limit_main != 10000 ? as_lower_limit_main + string.Empty : " / ") + "~" + (as_upper_limit_main != 10000 ? as_upper_limit_main + string.Empty : " / ") +
                                "，" + LanguageHelper.GetLanguage(103) + (axial_lower_limit_main != 10000 ? axial_lower_limit_main + string.Empty : " / ") + "~" + (axial_upper_limit_main != 10000 ? axial_upper_limit_main + string.Empty : " / ");
                        }

                        if (selectNumberLineImage != null) { selectNumberLineImage.SetActive(true); }
                        if (OptometryDataPanel != null && OptometryDataPanel.activeSelf == false) { OptometryDataPanel.SetActive(true); }

                        if (MoreOptometryDataPanel.activeSelf == false) { MoreOptometryDataPanel.SetActive(true); }
                        if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                    }

                    // PurchaseMethodPanel depends only on MainSystem for these items.
                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                    {
                        if (PurchaseMethodPanel != null && PurchaseMethodPanel.activeSelf == false) { PurchaseMethodPanel.SetActive(true); }
                    }
                    else
                    {
                        if (PurchaseMethodPanel != null) { PurchaseMethodPanel.SetActive(false); }
                    }

                    #region 搭配组合
                    // Add-on rows for CommodityEntity_Functionalglasses, built like the other
                    // branches' rows.
                    if (CommodityEntity.collocationMonomer != null && CommodityEntity.collocationMonomer.Count >= 1 && CollocationCombinationPanel != null)
                    {
                        CollocationCombinationPanel.gameObject.SetActive(true);

                        if (CollocationSubjectTexture2D != null) { CollocationSubjectRawImage.texture = CollocationSubjectTexture2D; }
                        MainManager.Instance.resourceManager.reqDownloadImage(CommodityEntity.thumb_img, delegate (Texture2D texture) { CollocationSubjectRawImage.texture = texture; }, true);

                        if (CollocationSubjectTitle != null) { CollocationSubjectTitle.text = CommodityEntity.first_title.Trim().Replace(" ", "　"); }

                        // Header price at size 32, with "￥" and the sale price shown only when it
                        // differs from the promotion price.
                        if (CommodityEntity.promotion_sale_price != "-1")
                        {
                            if (CollocationSubject_promotion_sale_price_Text != null) { CollocationSubject_promotion_sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.promotion_sale_price, 32); }
                            if (CommodityEntity.promotion_sale_price != CommodityEntity.sale_price)
                            {
                                if (CollocationSubject_sale_price_Text != null)
                                {
                                    CollocationSubject_sale_price_Text.gameObject.SetActive(true);
                                    CollocationSubject_sale_price_Text.text = "￥" + CommodityEntity.sale_price;
                                }
                            }
                            else
                            {
                                if (CollocationSubject_sale_price_Text != null) { CollocationSubject_sale_price_Text.gameObject.SetActive(false); }
                            }
                        }
                        else
                        {
                            if (CollocationSubject_promotion_sale_price_Text != null) { CollocationSubject_promotion_sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.sale_price, 32); }
                            if (CollocationSubject_sale_price_Text != null) { CollocationSubject_sale_price_Text.gameObject.SetActive(false); }
                        }

                        // Clears earlier rows by name before rebuilding and moves the container
                        // back to its origin.
                        for (int ii = CollocationMonomer_parent.childCount - 1; ii >= 0; ii--)
                        {
                            if (CollocationMonomer_parent.GetChild(ii).gameObject.name == "collocationMonomerItem")
                            {
                                DestroyImmediate(CollocationMonomer_parent.GetChild(ii).gameObject);
                            }
                        }

                        CollocationMonomer_parent.localPosition = Vector3.zero;
                        for (int ii = 0; ii < CommodityEntity.collocationMonomer.Count; ii++)
                        {
                            // The per-iteration copy keeps each row's handlers tied to its own
                            // entry.
                            int index = ii;

                            GameObject item = Instantiate(CollocationMonomerClone);
                            item.SetActive(true);
                            item.transform.SetParent(CollocationMonomer_parent);
                            item.GetComponent<RectTransform>().localScale = Vector3.one;
                            item.name = "collocationMonomerItem";

                            MainManager.Instance.resourceManager.reqDownloadImage(CommodityEntity.collocationMonomer[ii].thumb_img, delegate (Texture2D texture) { item.transform.FindChild("MonomerCloneClone/CollocationMonomerImage").GetComponent<RawImage>().texture = texture; }, true);
                            item.transform.FindChild("MonomerCloneClone/CollocationMonomerImage/CollocationMonomer_Details").GetComponent<Button>().onClick.AddListener(() => { MainManager.Instance.dataBaseInteractiveManager.reqCollocationMonomerProductDetails(CommodityEntity.collocationMonomer[index]); });

                            item.transform.FindChild("MonomerCloneClone/CollocationMonomerMainTitleText").GetComponent<Text>().text = CommodityEntity.collocationMonomer[ii].first_title.Trim().Replace(" ", "　");

                            // The type decides the extra title, exactly as in the other branches;
                            // types not listed keep the template text.
                            if (CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses || CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                            {
                                if (CommodityEntity.collocationMonomer[ii].has_data)
                                {
                                    item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                       LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[ii].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_upper_limit + string.Empty : " / ") +
                                "," + LanguageHelper.GetLanguage(202) + (CommodityEntity.collocationMonomer[ii].as_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].as_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].as_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].as_upper_limit + string.Empty : " / ") +
                                "," + LanguageHelper.GetLanguage(203) + (CommodityEntity.collocationMonomer[ii].axial_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].axial_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].axial_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].axial_upper_limit + string.Empty : " / ");
                                }
                            }
                            else if (CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                            {
                                item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                      LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[ii].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_upper_limit + string.Empty : " / ");
                            }
                            else if (CommodityEntity.collocationMonomer[ii].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                        LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[ii].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].rd_upper_limit + string.Empty : " / ") +
                                "," + LanguageHelper.GetLanguage(202) + (CommodityEntity.collocationMonomer[ii].as_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].as_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].as_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].as_upper_limit + string.Empty : " / ") +
                                "," + LanguageHelper.GetLanguage(203) + (CommodityEntity.collocationMonomer[ii].axial_lower_limit != 10000 ? CommodityEntity.collocationMonomer[ii].axial_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[ii].axial_upper_limit != 10000 ? CommodityEntity.collocationMonomer[ii].axial_upper_limit + string.Empty : " / ");
                            }

                            // The price prefers the add-on's first colour price over its promotion
                            // price.
                            Text sale_price_Text = item.transform.FindChild("MonomerCloneClone/sale_price/sale_price_Text").GetComponent<Text>();
                            if (CommodityEntity.collocationMonomer[ii].colorArray != null && CommodityEntity.collocationMonomer[ii].colorArray.Count >= 1) { sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.collocationMonomer[ii].colorArray[0].price, 24); }
                            else { sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.collocationMonomer[ii].promotion_sale_price, 24); }
                            item.transform.FindChild("MonomerCloneClone/sale_price/sale_price_Text/sale_price").GetComponent<Text>().text = CommodityEntity.collocationMonomer[ii].sale_price;

                            Button collocationMonomerButton = item.transform.FindChild("MonomerCloneClone/CollocationMonomerButton").GetComponent<Button>();
                            Toggle collocationMonomerToggle = item.transform.FindChild("MonomerCloneClone/CollocationMonomerToggle").GetComponent<Toggle>();
                            // Toggle changes go to CollocationMonomerToggleOnValueChanged with
                            // this row's own objects.
                            collocationMonomerToggle.onValueChanged.AddListener((bool state) =>
                            {
                                CollocationMonomerToggleOnValueChanged(state, CommodityEntity.collocationMonomer[index], collocationMonomerToggle, collocationMonomerButton, sale_price_Text);
                            });

                            collocationMonomerButton.gameObject.SetActive(false);
                        }

                        // Runs after the last row is added.
                        CollocationMonomerPriceAction();
                    }
                    #endregion 搭配组合

                    // Stock exactly 0 on the chosen variant blocks buying, the same way as in the
                    // other branches.
                    if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 && select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count && CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
                    {
                        if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = false; }

                        PromptlyBuyItNowButton.interactable = false;
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                        BuyType = BuyTypeManager.MustNot;
                    }
                }
                else
                {
                    // A TARSIER_FALSE item shows the buying UI only on TARSIER_B; on other systems
                    // PurchaseMethodPanel is hidden.
                    if (((MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B) && (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)) || (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE && MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B))
                    {
                        if (face_data != null) { face_data.gameObject.SetActive(true); }

                        ShopCartButton.gameObject.SetActive(true);
                        if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = true; }

                        if (PurchaseMethodPanel != null && PurchaseMethodPanel.activeSelf == false) { PurchaseMethodPanel.SetActive(true); }

                        if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 && select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count && CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
                        {
                            if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = false; }

                            PromptlyBuyItNowButton.interactable = false;
                            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
                            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
                            PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                            PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                            BuyType = BuyTypeManager.MustNot;
                        }
                    }
                    else
                    {
                        if (PurchaseMethodPanel != null) { PurchaseMethodPanel.SetActive(false); }
                    }

                    // TARSIER_A with a TARSIER_FALSE item blocks buying whatever the stock, after
                    // the check above may already have done so.
                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A && current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                    {
                        if (ShopCartButton.isActiveAndEnabled) { ShopCartButton.interactable = false; }

                        PromptlyBuyItNowButton.interactable = false;
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                        BuyType = BuyTypeManager.MustNot;
                    }

                    // Example: rd_lower_limit_main 0, as_lower_limit_main -1,
                    // axial_lower_limit_main 10000 give label101 + "0，" + label102 + "-1，" +
                    // label103 + " / ".
                    if (has_limit_data && LuminosityPanel != null)
                    {
                        LuminosityPanel.SetActive(true);
                        LuminosityPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (rd_lower_limit_main != 10000 ? rd_lower_limit_main + string.Empty : " / ") +
                                                             "，" + LanguageHelper.GetLanguage(102) + (as_lower_limit_main != 10000 ? as_lower_limit_main + string.Empty : " / ") +
                                                             "，" + LanguageHelper.GetLanguage(103) + (axial_lower_limit_main != 10000 ? axial_lower_limit_main + string.Empty : " / ");
                    }

                    // All numbers and optometry panels are hidden for these items.
                    if (selectNumber != null) { selectNumber.SetActive(false); }
                    if (LimitDataPanel != null) { LimitDataPanel.SetActive(false); }
                    if (OptometryDataPanel != null) { OptometryDataPanel.SetActive(false); }

                    MoreOptometryDataPanel.SetActive(false);
                    if (IsOpenMoreOptometryData) { OpenMoreOptometryData(); }
                }

                //产品文本
                List<string> commodityEntityTXTArray = CommodityEntity.commodityEntityDetail.commodityEntityTXTArray;
                // The two-column layout again. Example with four short lines of height 20 and
                // template y 0: A at (20, 0), B at (245, 0) stepping to -23, C at (20, -23), D at
                // (245, -23) as the last line. The last-line step gives -43, and the margin gives
                // a minHeight of 53.
                if (commodityEntityTXTArray != null && commodityEntityTXTArray.Count != 0)
                {
                    if (productTxtList != null && productTxt != null)
                    {
                        productTxtList.SetActive(true);
                        float posY = productTxt.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y;
                        int positionIndex = 1;
                        for (int ii = 0; ii < commodityEntityTXTArray.Count; ii++)
                        {
                            GameObject clone = GameObject.Instantiate(productTxt.gameObject);
                            clone.SetActive(true);
                            clone.transform.SetParent(productTxtList.transform);
                            clone.GetComponent<RectTransform>().localScale = Vector3.one;
                            clone.name = "productTxtItem";

                            Text clone_Text = clone.GetComponent<Text>();
                            clone_Text.text = commodityEntityTXTArray[ii];

                            RectTransform clone_Text_rt = clone_Text.GetComponent<RectTransform>();
                            // Width is measured after the text is set, so the same line can land
                            // in a column or span both depending on the template's font settings.
                            if (clone_Text.preferredWidth <= 215)
                            {
                                clone_Text_rt.sizeDelta = new Vector2(215, clone_Text.preferredHeight);
                                if (positionIndex == 1)
                                {
                                    clone_Text_rt.anchoredPosition3D = new Vector3(20, posY, 0);
                                    positionIndex = 2;
                                }
                                else
                                {
                                    clone_Text_rt.anchoredPosition3D = new Vector3(245, posY, 0);
                                    positionIndex = 1;

                                    if (ii != commodityEntityTXTArray.Count - 1)
                                    {
                                        posY -= (clone_Text.preferredHeight + 3f);
                                    }
                                }
                            }
                            else
                            {
                                clone_Text_rt.sizeDelta = new Vector2(440, clone_Text.preferredHeight);

                                // A pending left cell is closed by stepping the wide line's own
                                // height plus 3, not the left cell's height.
                                if (positionIndex == 2)
                                {
                                    posY -= (clone_Text.preferredHeight + 3f);
                                }

                                clone_Text_rt.anchoredPosition3D = new Vector3(20, posY, 0);

                                if (ii != commodityEntityTXTArray.Count - 1)
                                {
                                    posY -= (clone_Text.preferredHeight + 3f);
                                }

                                positionIndex = 1;
                            }

                            if (ii == commodityEntityTXTArray.Count - 1)
                            {
                                posY -= clone_Text.preferredHeight;
                            }
                        }

                        // The final minHeight is the absolute distance walked, including the 10
                        // margin.
                        posY -= 10f;
                        productTxtList.GetComponent<LayoutElement>().minHeight = Mathf.Abs(posY);
                    }
                }
                else
                {
                    // An empty or missing description list hides productTxtList.
                    if (productTxtList != null) { productTxtList.SetActive(false); }
                }

                // Description state restarts for this product; loading is flagged to start.
                describeIndex = 0;
                #region 开始异步显示描述
                IsStartLoadDescribe = true;
                #endregion 开始异步显示描述
            }

            // Called for GlassesType2 even when the cast to CommodityEntity_Functionalglasses gave
            // null.
            ValueChanged_dropdown();
        }
    }
}
