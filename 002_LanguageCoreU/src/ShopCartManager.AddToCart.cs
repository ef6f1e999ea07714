/*
 * Builds one cart entry from the product detail panel that is currently showing and adds it either
 * to the visible shopping cart or to a holding list. GoShopCart_MainDetail takes a clone of
 * MainManager's current product entity, then branches on the detail classification and reads that
 * panel's selections into a typed order object: color, frame sizes, optometry readings, per-eye
 * counts or a plain quantity. For entities whose system type is NONE or LEGACY it compares the
 * readings with the entity's limits, which can mark the entry as customized or stop the add
 * altogether. It then prices the entry, stores it in OrderMonomer with a new UI row when the cart
 * is open, or in OrderMonomer_Temp when it is not, and refreshes the count badge from both lists.
 */
using UnityEngine;
using ScriptCoreU;
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//购物车管理
public partial class ShopCartManager : MonoBehaviour {
    /// <summary>
    /// Turns the current detail-panel selection into a Commodity_OrderMonomer and puts it in the
    /// cart. It reads shared state from MainManager.Instance (classification, CommodityEntity and
    /// the mainDetailManager panels) and this class's cart fields. Nothing is returned: a
    /// successful add shows a notice box and updates the badge, while any early return leaves both
    /// lists untouched. Each branch assigns its own concrete order type to temp.CommodityOrder and
    /// then narrows the entity and the order with `as`. If the cloned entity is not the subtype
    /// that branch expects, tempEntity is null.
    /// </summary>
    public void GoShopCart_MainDetail()
    {
        // Nothing can be shown without the cart panel, the row container and the row template, and
        // no branch applies when the classification is None. The method therefore exits here,
        // before it clones anything or reads any panel.
        if (ShopCartPanel==null||ShopCartContent==null||ShopCartClone==null
            || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.None)
            return;

        // Under the TARSIER_A main system, entities flagged TARSIER_FALSE cannot be added. The
        // check reads MainManager's live entity, because the clone has not been made yet at this
        // point.
        if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A && MainManager.Instance.CommodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
        {
            return;
        }

        // temp is the entry under construction. The branches below fill its CommodityOrder, its
        // count and its orderPrite. It only reaches OrderMonomer or OrderMonomer_Temp if no branch
        // returns early.
        Commodity_OrderMonomer temp = new Commodity_OrderMonomer();
        // The key from SystemCoreU.madeKey identifies this entry. The lists never check for
        // duplicates, so adding the same product twice yields two entries with separate keys.
        temp.key = SystemCoreU.madeKey(24);
        // The entry holds whatever AnonymousCoreU.Clone returns rather than the MainManager
        // reference itself. Every later cast, limit read and price read in this method goes
        // through this stored object.
        temp.CommodityEntity = AnonymousCoreU.Clone<ICommodityEntity>(MainManager.Instance.CommodityEntity);

        // GlassesType1, GlassesType0 and GlassesType2 all read GlassesMainDetailPanel and build a
        // CommodityOrder_Frame. They differ only in the entity subtype they cast to, so a change
        // to one of them usually has to be repeated in the other two.
        if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType1)
        {
            // The GlassesMainDetailManager component on the shared glasses panel supplies every
            // selection read in this branch.
            GlassesMainDetailManager tempManager = MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>();
            temp.CommodityOrder = new CommodityOrder_Frame();
            // tempEntity supplies the system type and the rd and as limits below. It is null when
            // the clone is not a CommodityEntity_Sunglasses.
            CommodityEntity_Sunglasses tempEntity = temp.CommodityEntity as CommodityEntity_Sunglasses;
            CommodityOrder_Frame tempOrder = temp.CommodityOrder as CommodityOrder_Frame;
            // GetComponentsInChildren without arguments returns only active components and
            // includes colorItemContent itself. Hidden color items are therefore never picked.
            DetatilColorItemManager[] tempArray = tempManager.colorItemContent.GetComponentsInChildren<DetatilColorItemManager>();
            if (tempArray!=null)
            {
                for (int i = 0; i < tempArray.Length; i ++)
                {
                    // The first active child named exactly "colorItem" whose currentSelect is set
                    // supplies the color, and the break ignores any later ones. When nothing is
                    // selected, color_id and color_name keep the defaults of the new
                    // CommodityOrder_Frame.
                    if (tempArray[i].gameObject.name == "colorItem" && tempArray[i].currentSelect == true)
                    {
                        tempOrder.color_id = tempArray[i].colorItemArray.id;
                        tempOrder.color_name = tempArray[i].colorItemArray.color_name;
                        break;
                    }
                }
            }

            // The three frame-size captions are copied only when they are not blank after
            // trimming, and the untrimmed caption text is what gets stored. For example, " 140 "
            // is kept as " 140 ", while "   " leaves face_width at its default. These sizes are
            // read whatever the entity's system type.
            if (tempManager.FaceWidthDropdown.captionText.text.Trim()!=string.Empty)
            {
                tempOrder.face_width = tempManager.FaceWidthDropdown.captionText.text;
            }
            if (tempManager.GlassesLegsLengthDropdown.captionText.text.Trim() != string.Empty)
            {
                tempOrder.glasses_legs_length = tempManager.GlassesLegsLengthDropdown.captionText.text;
            }
            if (tempManager.NasalSpacingDropdown.captionText.text.Trim() != string.Empty)
            {
                tempOrder.nasal_spacin = tempManager.NasalSpacingDropdown.captionText.text;
            }

            // Optometry readings, limit checks and the quantity field apply only to NONE or LEGACY
            // entities. Any other system type skips to the fixed count of 1 below.
            if (tempEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE||
            tempEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.LEGACY)
            {
                // When the panel's has_limit_data is false, no readings are copied, no limits are
                // checked and BuyState is never consulted. The quantity is still read from
                // Buy_selectNumber.
                tempOrder.has_limit_data = (bool)tempManager.has_limit_data;
                if (tempOrder.has_limit_data)
                {
                    // has_optometry is true when either the myopic or the hyperopia toggle is on.
                    // has_myopic follows only the myopic toggle, so hyperopia alone gives
                    // has_optometry true and has_myopic false.
                    tempOrder.has_optometry = tempManager.OptometryData_Myopic.isOn || tempManager.OptometryData_Hyperopia.isOn;
                    tempOrder.has_myopic = tempManager.OptometryData_Myopic.isOn;
                    // The readings are copied only when optometry is on. Otherwise every reading
                    // field keeps its default, and the limit block below is skipped too.
                    if (tempOrder.has_optometry)
                    {
                        // RightEye_Degrees_dropdown feeds r_sph and LeftEye_Degrees_dropdown feeds
                        // l_sph. These two are the values later compared with rd_lower_limit and
                        // rd_upper_limit.
                        if (tempManager.RightEye_Degrees_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_sph = tempManager.RightEye_Degrees_dropdown.captionText.text;
                        }
                        if (tempManager.LeftEye_Degrees_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_sph = tempManager.LeftEye_Degrees_dropdown.captionText.text;
                        }
                        // The astigmatism captions feed r_cyl and l_cyl, which the block below
                        // compares with as_lower_limit and as_upper_limit.
                        if (tempManager.RightEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_cyl = tempManager.RightEye_Astigmatism_dropdown.captionText.text;
                        }
                        if (tempManager.LeftEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_cyl = tempManager.LeftEye_Astigmatism_dropdown.captionText.text;
                        }
                        // The axial captions go to r_aixs and l_aixs and are stored without any
                        // range check.
                        if (tempManager.RightEye_Axial_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_aixs = tempManager.RightEye_Axial_dropdown.captionText.text;
                        }
                        if (tempManager.LeftEye_Axial_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_aixs = tempManager.LeftEye_Axial_dropdown.captionText.text;
                        }
                        // From pd down to the PMS pair, every caption is copied under the same
                        // non-blank rule and none of them takes part in the purchase checks.
                        if (tempManager.PD_dropdownItem.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.pd = tempManager.PD_dropdownItem.captionText.text;
                        }
                        if (tempManager.NL_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_nl = tempManager.NL_R_dropdown.captionText.text;
                        }
                        if (tempManager.NL_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_nl = tempManager.NL_L_dropdown.captionText.text;
                        }
                        if (tempManager.PV_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.pv = tempManager.PV_dropdown.captionText.text;
                        }
                        if (tempManager.MPV_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_mpv = tempManager.MPV_R_dropdown.captionText.text;
                        }
                        if (tempManager.MPV_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_mpv = tempManager.MPV_L_dropdown.captionText.text;
                        }
                        if (tempManager.CC_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_cc = tempManager.CC_R_dropdown.captionText.text;
                        }
                        if (tempManager.CC_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_cc = tempManager.CC_L_dropdown.captionText.text;
                        }
                        if (tempManager.MPD_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_mpd = tempManager.MPD_R_dropdown.captionText.text;
                        }
                        if (tempManager.MPD_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_mpd = tempManager.MPD_L_dropdown.captionText.text;
                        }
                        if (tempManager.CV_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_cv = tempManager.CV_R_dropdown.captionText.text;
                        }
                        if (tempManager.CV_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_cv = tempManager.CV_L_dropdown.captionText.text;
                        }
                        if (tempManager.Strabismus_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_strabismus = tempManager.Strabismus_R_dropdown.captionText.text;
                        }
                        if (tempManager.Strabismus_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_strabismus = tempManager.Strabismus_L_dropdown.captionText.text;
                        }
                        if (tempManager.PMS_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_pms = tempManager.PMS_R_dropdown.captionText.text;
                        }
                        if (tempManager.PMS_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_pms = tempManager.PMS_L_dropdown.captionText.text;
                        }
                        // Remarks come from a free-text input field rather than a dropdown.
                        // Whitespace-only text leaves the remarks field at its default.
                        if (tempManager.RemarksInputField.text.Trim() != string.Empty)
                        {
                            tempOrder.remarks = tempManager.RemarksInputField.text;
                        }
                    }

                    // Each pair of limits is checked only when neither of its bounds equals 10000,
                    // so a 10000 on either bound switches that pair's check off. Bounds are
                    // inclusive. For example, with rd_lower_limit -8 and rd_upper_limit 2, an
                    // r_sph of "-8" passes and "-9" sets MustNot.
                    if (tempOrder.has_optometry == true)
                    {
                        // The check is skipped when BuyState is already MustNot, so an entry that
                        // is already blocked cannot be reassessed here.
                        if (temp.BuyState != BuyTypeManager.MustNot && tempEntity.rd_lower_limit != 10000 && tempEntity.rd_upper_limit != 10000)
                        {
                            // v starts at 10000, and a reading that parses to exactly 10000 is
                            // treated as "no value", so it passes the range test.
                            float v = 10000;
                            float.TryParse(tempOrder.r_sph, out v);
                            if (v != 10000)
                            {
                                if (v < tempEntity.rd_lower_limit || v > tempEntity.rd_upper_limit)
                                {
                                    temp.BuyState = BuyTypeManager.MustNot;
                                }
                            }
                            // The left eye is tested only when the right eye has not already set
                            // MustNot. The first reading outside the range decides the outcome.
                            if (temp.BuyState != BuyTypeManager.MustNot)
                            {
                                float w = 10000;
                                float.TryParse(tempOrder.l_sph, out w);
                                if (w != 10000)
                                {
                                    if (w < tempEntity.rd_lower_limit || w > tempEntity.rd_upper_limit)
                                    {
                                        temp.BuyState = BuyTypeManager.MustNot;
                                    }
                                }
                            }
                        }
                        // The r_cyl and l_cyl readings go through the same pattern against the as
                        // limits. For example, with as_lower_limit -2 and as_upper_limit 0, an
                        // l_cyl of "-2.5" sets MustNot.
                        if (temp.BuyState != BuyTypeManager.MustNot && tempEntity.as_lower_limit != 10000 && tempEntity.as_upper_limit != 10000)
                        {
                            float x = 10000;
                            float.TryParse(tempOrder.r_cyl, out x);
                            if (x != 10000)
                            {
                                if (x < tempEntity.as_lower_limit || x > tempEntity.as_upper_limit)
                                {
                                    temp.BuyState = BuyTypeManager.MustNot;
                                }
                            }
                            if (temp.BuyState != BuyTypeManager.MustNot)
                            {
                                float y = 10000;
                                float.TryParse(tempOrder.l_cyl, out y);
                                if (y != 10000)
                                {
                                    if (y < tempEntity.as_lower_limit || y > tempEntity.as_upper_limit)
                                    {
                                        temp.BuyState = BuyTypeManager.MustNot;
                                    }
                                }
                            }
                        }
                    }
                    // In these glasses checks the only state ever assigned is MustNot, so Purchase
                    // or Customized can only be BuyState's starting value. Purchase clears
                    // has_special and Customized sets it. MustNot returns before the count, the
                    // price or the list add, so the product is simply not added.
                    if (temp.BuyState == BuyTypeManager.Purchase)
                    {
                        tempOrder.has_special = false;
                    }
                    else if (temp.BuyState == BuyTypeManager.Customized)
                    {
                        tempOrder.has_special = true;
                    }
                    else if (temp.BuyState == BuyTypeManager.MustNot)
                    {
                        //不可以购买
                        return;
                    }
                }

                // The quantity is parsed from Buy_selectNumber after trimming. Text that is not an
                // integer makes int.Parse throw a FormatException, which ends the method before
                // anything is added.
                temp.CommodityOrder.count = int.Parse(tempManager.Buy_selectNumber.text.Trim());
            }
            else
            {
                // Entities outside NONE and LEGACY are always ordered one at a time in this
                // branch.
                temp.CommodityOrder.count = 1;
            }

            // The price is the sale price times the count, plus collocationMonomer_packagePrice
            // when at least one bundled item exists. For example, "59.5" with count 2 and a
            // package price of 20 gives 59.5 × 2 + 20 = 139. float.Parse throws when
            // promotion_sale_price does not parse.
            if (temp.CommodityEntity.collocationMonomer != null &&
                temp.CommodityEntity.collocationMonomer.Count >= 1)
            {
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count) + temp.CommodityEntity.collocationMonomer_packagePrice;
            }
            else
            {
                // Without bundled items the same example gives 59.5 × 2 = 119, and the package
                // price is ignored even when it is set.
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count);
            }
        }
        else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType0)
        {
            // GlassesType0 reads the same glasses panel as GlassesType1, so every selection below
            // comes from the same controls.
            GlassesMainDetailManager tempManager = MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>();
            temp.CommodityOrder = new CommodityOrder_Frame();
            // Here the clone is narrowed to CommodityEntity_Myopiaglasses. A clone of any other
            // type leaves tempEntity null, and the system-type test below then dereferences it.
            CommodityEntity_Myopiaglasses tempEntity = temp.CommodityEntity as CommodityEntity_Myopiaglasses;
            CommodityOrder_Frame tempOrder = temp.CommodityOrder as CommodityOrder_Frame;
            // Color selection works as in the GlassesType1 branch: the first active, selected
            // child named "colorItem" wins.
            DetatilColorItemManager[] tempArray = tempManager.colorItemContent.GetComponentsInChildren<DetatilColorItemManager>();
            if (tempArray != null)
            {
                for (int i = 0; i < tempArray.Length; i++)
                {
                    if (tempArray[i].gameObject.name == "colorItem" && tempArray[i].currentSelect == true)
                    {
                        tempOrder.color_id = tempArray[i].colorItemArray.id;
                        tempOrder.color_name = tempArray[i].colorItemArray.color_name;
                        break;
                    }
                }
            }

            // The frame sizes are copied only when they are not blank after trimming, and they are
            // read for every system type in this branch.
            if (tempManager.FaceWidthDropdown.captionText.text.Trim() != string.Empty)
            {
                tempOrder.face_width = tempManager.FaceWidthDropdown.captionText.text;
            }
            if (tempManager.GlassesLegsLengthDropdown.captionText.text.Trim() != string.Empty)
            {
                tempOrder.glasses_legs_length = tempManager.GlassesLegsLengthDropdown.captionText.text;
            }
            if (tempManager.NasalSpacingDropdown.captionText.text.Trim() != string.Empty)
            {
                tempOrder.nasal_spacin = tempManager.NasalSpacingDropdown.captionText.text;
            }

            // As in GlassesType1, readings, limit checks and the quantity field apply only to NONE
            // or LEGACY entities, and all other entities get a count of 1.
            if (tempEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE ||
            tempEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.LEGACY)
            {
                // has_limit_data gates the reading copy and the limit block. A false value goes
                // straight to the quantity read.
                tempOrder.has_limit_data = (bool)tempManager.has_limit_data;
                if (tempOrder.has_limit_data)
                {
                    // Either toggle turns optometry on, while has_myopic reflects only the myopic
                    // toggle.
                    tempOrder.has_optometry = tempManager.OptometryData_Myopic.isOn || tempManager.OptometryData_Hyperopia.isOn;
                    tempOrder.has_myopic = tempManager.OptometryData_Myopic.isOn;
                    if (tempOrder.has_optometry)
                    {
                        // The twenty-two captions and the remarks field below follow the non-blank
                        // copy rule used in the other glasses branches.
                        if (tempManager.RightEye_Degrees_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_sph = tempManager.RightEye_Degrees_dropdown.captionText.text;
                        }
                        if (tempManager.LeftEye_Degrees_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_sph = tempManager.LeftEye_Degrees_dropdown.captionText.text;
                        }
                        if (tempManager.RightEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_cyl = tempManager.RightEye_Astigmatism_dropdown.captionText.text;
                        }
                        if (tempManager.LeftEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_cyl = tempManager.LeftEye_Astigmatism_dropdown.captionText.text;
                        }
                        if (tempManager.RightEye_Axial_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_aixs = tempManager.RightEye_Axial_dropdown.captionText.text;
                        }
                        if (tempManager.LeftEye_Axial_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_aixs = tempManager.LeftEye_Axial_dropdown.captionText.text;
                        }
                        if (tempManager.PD_dropdownItem.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.pd = tempManager.PD_dropdownItem.captionText.text;
                        }
                        if (tempManager.NL_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_nl = tempManager.NL_R_dropdown.captionText.text;
                        }
                        if (tempManager.NL_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_nl = tempManager.NL_L_dropdown.captionText.text;
                        }
                        if (tempManager.PV_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.pv = tempManager.PV_dropdown.captionText.text;
                        }
                        if (tempManager.MPV_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_mpv = tempManager.MPV_R_dropdown.captionText.text;
                        }
                        if (tempManager.MPV_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_mpv = tempManager.MPV_L_dropdown.captionText.text;
                        }
                        if (tempManager.CC_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_cc = tempManager.CC_R_dropdown.captionText.text;
                        }
                        if (tempManager.CC_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_cc = tempManager.CC_L_dropdown.captionText.text;
                        }
                        if (tempManager.MPD_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_mpd = tempManager.MPD_R_dropdown.captionText.text;
                        }
                        if (tempManager.MPD_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_mpd = tempManager.MPD_L_dropdown.captionText.text;
                        }
                        if (tempManager.CV_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_cv = tempManager.CV_R_dropdown.captionText.text;
                        }
                        if (tempManager.CV_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_cv = tempManager.CV_L_dropdown.captionText.text;
                        }
                        if (tempManager.Strabismus_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_strabismus = tempManager.Strabismus_R_dropdown.captionText.text;
                        }
                        if (tempManager.Strabismus_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_strabismus = tempManager.Strabismus_L_dropdown.captionText.text;
                        }
                        if (tempManager.PMS_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_pms = tempManager.PMS_R_dropdown.captionText.text;
                        }
                        if (tempManager.PMS_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_pms = tempManager.PMS_L_dropdown.captionText.text;
                        }
                        if (tempManager.RemarksInputField.text.Trim() != string.Empty)
                        {
                            tempOrder.remarks = tempManager.RemarksInputField.text;
                        }
                    }

                    // The limit checks here match GlassesType1 and use the limits on the myopia
                    // entity: a 10000 bound disables a pair, the bounds are inclusive, and a
                    // failure can only produce MustNot.
                    if (tempOrder.has_optometry == true)
                    {
                        // The sphere pair is checked first. Once one reading fails, the cylinder
                        // pair is skipped by its own MustNot test.
                        if (temp.BuyState != BuyTypeManager.MustNot && tempEntity.rd_lower_limit != 10000 && tempEntity.rd_upper_limit != 10000)
                        {
                            float v = 10000;
                            float.TryParse(tempOrder.r_sph, out v);
                            if (v != 10000)
                            {
                                if (v < tempEntity.rd_lower_limit || v > tempEntity.rd_upper_limit)
                                {
                                    temp.BuyState = BuyTypeManager.MustNot;
                                }
                            }
                            if (temp.BuyState != BuyTypeManager.MustNot)
                            {
                                float w = 10000;
                                float.TryParse(tempOrder.l_sph, out w);
                                if (w != 10000)
                                {
                                    if (w < tempEntity.rd_lower_limit || w > tempEntity.rd_upper_limit)
                                    {
                                        temp.BuyState = BuyTypeManager.MustNot;
                                    }
                                }
                            }
                        }
                        // The cylinder readings are compared with as_lower_limit and
                        // as_upper_limit only when both bounds differ from 10000.
                        if (temp.BuyState != BuyTypeManager.MustNot && tempEntity.as_lower_limit != 10000 && tempEntity.as_upper_limit != 10000)
                        {
                            float x = 10000;
                            float.TryParse(tempOrder.r_cyl, out x);
                            if (x != 10000)
                            {
                                if (x < tempEntity.as_lower_limit || x > tempEntity.as_upper_limit)
                                {
                                    temp.BuyState = BuyTypeManager.MustNot;
                                }
                            }
                            if (temp.BuyState != BuyTypeManager.MustNot)
                            {
                                float y = 10000;
                                float.TryParse(tempOrder.l_cyl, out y);
                                if (y != 10000)
                                {
                                    if (y < tempEntity.as_lower_limit || y > tempEntity.as_upper_limit)
                                    {
                                        temp.BuyState = BuyTypeManager.MustNot;
                                    }
                                }
                            }
                        }
                    }
                    // MustNot returns before the entry is priced or stored. Purchase and
                    // Customized only set has_special.
                    if (temp.BuyState == BuyTypeManager.Purchase)
                    {
                        tempOrder.has_special = false;
                    }
                    else if (temp.BuyState == BuyTypeManager.Customized)
                    {
                        tempOrder.has_special = true;
                    }
                    else if (temp.BuyState == BuyTypeManager.MustNot)
                    {
                        //不可以购买
                        return;
                    }
                }
                // A non-integer quantity text throws here, before the entry reaches any list.
                temp.CommodityOrder.count = int.Parse(tempManager.Buy_selectNumber.text.Trim());
            }
            else
            {
                // Entities outside NONE and LEGACY get a fixed single unit.
                temp.CommodityOrder.count = 1;
            }

            // The price is computed as in the other branches, and the bundle price is added only
            // when collocationMonomer holds at least one item.
            if (temp.CommodityEntity.collocationMonomer != null &&
                temp.CommodityEntity.collocationMonomer.Count >= 1)
            {
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count) + temp.CommodityEntity.collocationMonomer_packagePrice;
            }
            else
            {
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count);
            }
        }
        else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType2)
        {
            // GlassesType2 again reads the shared glasses panel and builds a CommodityOrder_Frame.
            GlassesMainDetailManager tempManager = MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>();
            temp.CommodityOrder = new CommodityOrder_Frame();
            // The clone is narrowed to CommodityEntity_Functionalglasses, and its limits drive the
            // checks below.
            CommodityEntity_Functionalglasses tempEntity = temp.CommodityEntity as CommodityEntity_Functionalglasses;
            CommodityOrder_Frame tempOrder = temp.CommodityOrder as CommodityOrder_Frame;
            DetatilColorItemManager[] tempArray = tempManager.colorItemContent.GetComponentsInChildren<DetatilColorItemManager>();
            if (tempArray != null)
            {
                for (int i = 0; i < tempArray.Length; i++)
                {
                    if (tempArray[i].gameObject.name == "colorItem" && tempArray[i].currentSelect == true)
                    {
                        tempOrder.color_id = tempArray[i].colorItemArray.id;
                        tempOrder.color_name = tempArray[i].colorItemArray.color_name;
                        break;
                    }
                }
            }

            if (tempManager.FaceWidthDropdown.captionText.text.Trim() != string.Empty)
            {
                tempOrder.face_width = tempManager.FaceWidthDropdown.captionText.text;
            }
            if (tempManager.GlassesLegsLengthDropdown.captionText.text.Trim() != string.Empty)
            {
                tempOrder.glasses_legs_length = tempManager.GlassesLegsLengthDropdown.captionText.text;
            }
            if (tempManager.NasalSpacingDropdown.captionText.text.Trim() != string.Empty)
            {
                tempOrder.nasal_spacin = tempManager.NasalSpacingDropdown.captionText.text;
            }

            // Only NONE and LEGACY entities take the detailed path. Every other entity is fixed at
            // a count of 1.
            if (tempEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE ||
            tempEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.LEGACY)
            {
                tempOrder.has_limit_data = (bool)tempManager.has_limit_data;
                // Without limit data the readings stay at their defaults and the quantity still
                // comes from Buy_selectNumber.
                if (tempOrder.has_limit_data)
                {
                    tempOrder.has_optometry = tempManager.OptometryData_Myopic.isOn || tempManager.OptometryData_Hyperopia.isOn;
                    tempOrder.has_myopic = tempManager.OptometryData_Myopic.isOn;
                    if (tempOrder.has_optometry)
                    {
                        if (tempManager.RightEye_Degrees_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_sph = tempManager.RightEye_Degrees_dropdown.captionText.text;
                        }
                        if (tempManager.LeftEye_Degrees_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_sph = tempManager.LeftEye_Degrees_dropdown.captionText.text;
                        }
                        if (tempManager.RightEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_cyl = tempManager.RightEye_Astigmatism_dropdown.captionText.text;
                        }
                        if (tempManager.LeftEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_cyl = tempManager.LeftEye_Astigmatism_dropdown.captionText.text;
                        }
                        if (tempManager.RightEye_Axial_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_aixs = tempManager.RightEye_Axial_dropdown.captionText.text;
                        }
                        if (tempManager.LeftEye_Axial_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_aixs = tempManager.LeftEye_Axial_dropdown.captionText.text;
                        }
                        if (tempManager.PD_dropdownItem.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.pd = tempManager.PD_dropdownItem.captionText.text;
                        }
                        if (tempManager.NL_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_nl = tempManager.NL_R_dropdown.captionText.text;
                        }
                        if (tempManager.NL_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_nl = tempManager.NL_L_dropdown.captionText.text;
                        }
                        if (tempManager.PV_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.pv = tempManager.PV_dropdown.captionText.text;
                        }
                        if (tempManager.MPV_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_mpv = tempManager.MPV_R_dropdown.captionText.text;
                        }
                        if (tempManager.MPV_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_mpv = tempManager.MPV_L_dropdown.captionText.text;
                        }
                        if (tempManager.CC_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_cc = tempManager.CC_R_dropdown.captionText.text;
                        }
                        if (tempManager.CC_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_cc = tempManager.CC_L_dropdown.captionText.text;
                        }
                        if (tempManager.MPD_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_mpd = tempManager.MPD_R_dropdown.captionText.text;
                        }
                        if (tempManager.MPD_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_mpd = tempManager.MPD_L_dropdown.captionText.text;
                        }
                        if (tempManager.CV_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_cv = tempManager.CV_R_dropdown.captionText.text;
                        }
                        if (tempManager.CV_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_cv = tempManager.CV_L_dropdown.captionText.text;
                        }
                        if (tempManager.Strabismus_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_strabismus = tempManager.Strabismus_R_dropdown.captionText.text;
                        }
                        if (tempManager.Strabismus_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_strabismus = tempManager.Strabismus_L_dropdown.captionText.text;
                        }
                        if (tempManager.PMS_R_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.r_pms = tempManager.PMS_R_dropdown.captionText.text;
                        }
                        if (tempManager.PMS_L_dropdown.captionText.text.Trim() != string.Empty)
                        {
                            tempOrder.l_pms = tempManager.PMS_L_dropdown.captionText.text;
                        }
                        if (tempManager.RemarksInputField.text.Trim() != string.Empty)
                        {
                            tempOrder.remarks = tempManager.RemarksInputField.text;
                        }
                    }

                    // The same range rules as the other glasses branches apply here. For example,
                    // with rd limits of -6 and 0, an l_sph of "0.5" is above the upper bound and
                    // sets MustNot.
                    if (tempOrder.has_optometry == true)
                    {
                        // This test is skipped when BuyState already starts as MustNot, in which
                        // case the switch below returns.
                        if (temp.BuyState != BuyTypeManager.MustNot && tempEntity.rd_lower_limit != 10000 && tempEntity.rd_upper_limit != 10000)
                        {
                            float v = 10000;
                            float.TryParse(tempOrder.r_sph, out v);
                            if (v != 10000)
                            {
                                if (v < tempEntity.rd_lower_limit || v > tempEntity.rd_upper_limit)
                                {
                                    temp.BuyState = BuyTypeManager.MustNot;
                                }
                            }
                            if (temp.BuyState != BuyTypeManager.MustNot)
                            {
                                float w = 10000;
                                float.TryParse(tempOrder.l_sph, out w);
                                if (w != 10000)
                                {
                                    if (w < tempEntity.rd_lower_limit || w > tempEntity.rd_upper_limit)
                                    {
                                        temp.BuyState = BuyTypeManager.MustNot;
                                    }
                                }
                            }
                        }
                        // The cylinder pair runs only when no sphere reading has failed and both
                        // as bounds differ from 10000.
                        if (temp.BuyState != BuyTypeManager.MustNot && tempEntity.as_lower_limit != 10000 && tempEntity.as_upper_limit != 10000)
                        {
                            float x = 10000;
                            float.TryParse(tempOrder.r_cyl, out x);
                            if (x != 10000)
                            {
                                if (x < tempEntity.as_lower_limit || x > tempEntity.as_upper_limit)
                                {
                                    temp.BuyState = BuyTypeManager.MustNot;
                                }
                            }
                            if (temp.BuyState != BuyTypeManager.MustNot)
                            {
                                float y = 10000;
                                float.TryParse(tempOrder.l_cyl, out y);
                                if (y != 10000)
                                {
                                    if (y < tempEntity.as_lower_limit || y > tempEntity.as_upper_limit)
                                    {
                                        temp.BuyState = BuyTypeManager.MustNot;
                                    }
                                }
                            }
                        }
                    }
                    // Only has_special is set for states that are allowed. MustNot ends the add
                    // without a notice.
                    if (temp.BuyState == BuyTypeManager.Purchase)
                    {
                        tempOrder.has_special = false;
                    }
                    else if (temp.BuyState == BuyTypeManager.Customized)
                    {
                        tempOrder.has_special = true;
                    }
                    else if (temp.BuyState == BuyTypeManager.MustNot)
                    {
                        //不可以购买
                        return;
                    }
                }
                // The quantity is the trimmed Buy_selectNumber text parsed as an integer, and the
                // price below scales with it.
                temp.CommodityOrder.count = int.Parse(tempManager.Buy_selectNumber.text.Trim());
            }
            else
            {
                // Non-legacy functional-glasses entities are counted as one unit.
                temp.CommodityOrder.count = 1;
            }

            // The price is the sale price times the count, plus the package price when bundled
            // items exist.
            if (temp.CommodityEntity.collocationMonomer != null &&
                temp.CommodityEntity.collocationMonomer.Count >= 1)
            {
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count) + temp.CommodityEntity.collocationMonomer_packagePrice;
            }
            else
            {
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count);
            }
        }
        else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.TransparentContactLenses)
        {
            // Transparent contact lenses are read from their own panel and ordered per eye in a
            // CommodityOrder_Invisibleglasses.
            TransparentglassesMainDetailManager tempManager = MainManager.Instance.mainDetailManager.TransparentglassesMainDetailPanel.GetComponent<TransparentglassesMainDetailManager>();
            // The invisible-glasses order type carries separate right and left counts in place of
            // a single quantity field.
            temp.CommodityOrder = new CommodityOrder_Invisibleglasses();
            CommodityEntity_Transparentglasses tempEntity = temp.CommodityEntity as CommodityEntity_Transparentglasses;
            CommodityOrder_Invisibleglasses tempOrder = temp.CommodityOrder as CommodityOrder_Invisibleglasses;
            // For NONE or LEGACY entities the readings and per-eye counts come from the panel.
            // Other entities get one lens per eye.
            if (tempEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE ||
            tempEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.LEGACY)
            {
                // The optometry toggle may be unassigned on this panel, and a missing toggle
                // counts as no optometry data rather than throwing.
                tempOrder.has_optometry = tempManager.OptometryData_FillIn != null ? tempManager.OptometryData_FillIn.isOn : false;
                // has_myopic is set to true in this branch whatever the toggles say.
                tempOrder.has_myopic = true;

                // Both eye counts are parsed from their labels before optometry is considered.
                // Text that is not an integer throws here, and nothing is added.
                tempOrder.r_eye_count = int.Parse(tempManager.RightEye_selectNumber.text);
                tempOrder.l_eye_count = int.Parse(tempManager.LeftEye_selectNumber.text);
                // The two degree captions are copied only when they are not blank after trimming.
                if (tempOrder.has_optometry)
                {
                    if (tempManager.RightEye_Degrees_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.r_sph = tempManager.RightEye_Degrees_dropdown.captionText.text;
                    }
                    if (tempManager.LeftEye_Degrees_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.l_sph = tempManager.LeftEye_Degrees_dropdown.captionText.text;
                    }

                    // has_cyl comes from the panel. Only when it is set are the astigmatism and
                    // axial captions copied, and these four are copied as they are, even when
                    // blank.
                    tempOrder.has_cyl = tempManager.has_cyl;
                    if (tempOrder.has_cyl)
                    {
                        tempOrder.r_cyl = tempManager.RightEye_Astigmatism_dropdown.captionText.text;
                        tempOrder.l_cyl = tempManager.LeftEye_Astigmatism_dropdown.captionText.text;
                        tempOrder.r_aixs = tempManager.RightEye_Axial_dropdown.captionText.text;
                        tempOrder.l_aixs = tempManager.LeftEye_Axial_dropdown.captionText.text;
                    }
                }

                // Unlike the frame branches, a sphere reading outside the rd range is not always
                // fatal. A customization other than "0" turns it into Customized, and exactly "0"
                // turns it into MustNot. For example, with rd limits of -10 and 0, customization
                // "1" and an r_sph of "-12", the entry becomes Customized.
                if (tempOrder.has_optometry == true)
                {
                    if (temp.BuyState != BuyTypeManager.MustNot && tempEntity.rd_lower_limit != 10000 && tempEntity.rd_upper_limit != 10000)
                    {
                        float v = 10000;
                        float.TryParse(tempOrder.r_sph, out v);
                        if (v != 10000)
                        {
                            if (v < tempEntity.rd_lower_limit || v > tempEntity.rd_upper_limit)
                            {
                                // The customization text is compared with the string "0". Any
                                // other value, including null or empty, allows a customized order.
                                if (tempEntity.customization != "0")
                                {
                                    temp.BuyState = BuyTypeManager.Customized;
                                }
                                else
                                {
                                    temp.BuyState = BuyTypeManager.MustNot;
                                }
                            }
                        }
                        // The left eye is checked even after the right eye made the entry
                        // Customized. It can only confirm Customized or block the entry, because
                        // both outcomes depend on the same customization value.
                        if (temp.BuyState != BuyTypeManager.MustNot)
                        {
                            float w = 10000;
                            float.TryParse(tempOrder.l_sph, out w);
                            if (w != 10000)
                            {
                                if (w < tempEntity.rd_lower_limit || w > tempEntity.rd_upper_limit)
                                {
                                    if (tempEntity.customization != "0")
                                    {
                                        temp.BuyState = BuyTypeManager.Customized;
                                    }
                                    else
                                    {
                                        temp.BuyState = BuyTypeManager.MustNot;
                                    }
                                }
                            }
                        }
                    }

                    // Astigmatism on these lenses is not range-checked. Any cylinder reading other
                    // than 0 or 10000 counts as special. For example, an r_cyl of "-0.75" makes
                    // the entry Customized, or MustNot when customization is "0", while "0" leaves
                    // BuyState unchanged.
                    if (tempOrder.has_cyl && temp.BuyState != BuyTypeManager.MustNot)
                    {
                        float z = 10000;
                        float.TryParse(tempOrder.r_cyl, out z);
                        if (z != 10000 && z != 0)
                        {
                            if (tempEntity.customization != "0")
                            {
                                temp.BuyState = BuyTypeManager.Customized;
                            }
                            else
                            {
                                temp.BuyState = BuyTypeManager.MustNot;
                            }
                        }
                        // The left cylinder reading follows the same rule and runs only while the
                        // entry is not yet blocked.
                        if (temp.BuyState != BuyTypeManager.MustNot)
                        {
                            float sb = 10000;
                            float.TryParse(tempOrder.l_cyl, out sb);
                            if (sb != 10000 && sb != 0)
                            {
                                if (tempEntity.customization != "0")
                                {
                                    temp.BuyState = BuyTypeManager.Customized;
                                }
                                else
                                {
                                    temp.BuyState = BuyTypeManager.MustNot;
                                }
                            }
                        }
                    }
                }
                // Here Customized can come from the checks above as well as from the starting
                // state. has_special records it, and MustNot abandons the add.
                if (temp.BuyState == BuyTypeManager.Purchase)
                {
                    tempOrder.has_special = false;
                }
                else if (temp.BuyState == BuyTypeManager.Customized)
                {
                    tempOrder.has_special = true;
                }
                else if (temp.BuyState == BuyTypeManager.MustNot)
                {
                    //不可以购买
                    return;
                }
                // The order count is the total number of lenses. For example, 2 right and 3 left
                // give a count of 5, and the price below multiplies the unit price by 5.
                temp.CommodityOrder.count = tempOrder.r_eye_count + tempOrder.l_eye_count;
            }
            else
            {
                // Non-legacy entities are fixed at one lens per eye, so the count is 2 and the
                // price is twice the unit price.
                tempOrder.r_eye_count = 1;
                tempOrder.l_eye_count = 1;
                temp.CommodityOrder.count = 2;
            }
            // The same pricing rule as the other branches applies, with the package price added
            // once per entry, not once per lens.
            if (temp.CommodityEntity.collocationMonomer != null &&
                temp.CommodityEntity.collocationMonomer.Count >= 1)
            {
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count) + temp.CommodityEntity.collocationMonomer_packagePrice;
            }
            else
            {
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count);
            }
        }
        else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.BeautyContactLenses)
        {
            // Beauty contact lenses use their own panel but build the same
            // CommodityOrder_Invisibleglasses as transparent lenses, with a color added.
            BeautyglassesMainDetailManager tempManager = MainManager.Instance.mainDetailManager.BeautyglassesMainDetailPanel.GetComponent<BeautyglassesMainDetailManager>();
            temp.CommodityOrder = new CommodityOrder_Invisibleglasses();
            CommodityEntity_Beautyglasses tempEntity = temp.CommodityEntity as CommodityEntity_Beautyglasses;
            CommodityOrder_Invisibleglasses tempOrder = temp.CommodityOrder as CommodityOrder_Invisibleglasses;

            // The chosen color is the first active, selected "colorItem" under this panel's
            // colorItemContent. If none is selected, the order's default color fields remain.
            DetatilColorItemManager[] tempArray = tempManager.colorItemContent.GetComponentsInChildren<DetatilColorItemManager>();
            if (tempArray != null)
            {
                for (int i = 0; i < tempArray.Length; i++)
                {
                    if (tempArray[i].gameObject.name == "colorItem" && tempArray[i].currentSelect == true)
                    {
                        tempOrder.color_id = tempArray[i].colorItemArray.id;
                        tempOrder.color_name = tempArray[i].colorItemArray.color_name;
                        break;
                    }
                }
            }

            if (tempEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE ||
            tempEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.LEGACY)
            {
                // This panel's toggle is read directly, so it must be assigned when the entity is
                // NONE or LEGACY.
                tempOrder.has_optometry = (bool)tempManager.OptometryData_FillIn.isOn;
                tempOrder.has_myopic = true;

                // The per-eye counts are parsed before any check, and either label can throw on
                // text that is not an integer.
                tempOrder.r_eye_count = int.Parse(tempManager.RightEye_selectNumber.text);
                tempOrder.l_eye_count = int.Parse(tempManager.LeftEye_selectNumber.text);
                if (tempOrder.has_optometry)
                {
                    // The sphere and cylinder captions are copied as they are, even when blank.
                    // Blank text does not parse, so it never reaches the range comparison as a
                    // real reading.
                    tempOrder.r_sph = tempManager.RightEye_Degrees_dropdown.captionText.text;
                    tempOrder.l_sph = tempManager.LeftEye_Degrees_dropdown.captionText.text;
                    // The cylinder and axis captions are taken only when has_cyl is set. Otherwise
                    // those fields keep their defaults and the cylinder check below is skipped.
                    tempOrder.has_cyl = tempManager.has_cyl;
                    if (tempOrder.has_cyl)
                    {
                        tempOrder.r_cyl = tempManager.RightEye_Astigmatism_dropdown.captionText.text;
                        tempOrder.l_cyl = tempManager.LeftEye_Astigmatism_dropdown.captionText.text;
                        tempOrder.r_aixs = tempManager.RightEye_Axial_dropdown.captionText.text;
                        tempOrder.l_aixs = tempManager.LeftEye_Axial_dropdown.captionText.text;
                    }
                }

                // The sphere checks follow the transparent-lens rule: outside the rd range means
                // Customized when customization is not "0", and MustNot when it is "0".
                if (tempOrder.has_optometry == true)
                {
                    if (temp.BuyState != BuyTypeManager.MustNot && tempEntity.rd_lower_limit != 10000 && tempEntity.rd_upper_limit != 10000)
                    {
                        float v = 10000;
                        float.TryParse(tempOrder.r_sph, out v);
                        if (v != 10000)
                        {
                            if (v < tempEntity.rd_lower_limit || v > tempEntity.rd_upper_limit)
                            {
                                if (tempEntity.customization != "0")
                                {
                                    temp.BuyState = BuyTypeManager.Customized;
                                }
                                else
                                {
                                    temp.BuyState = BuyTypeManager.MustNot;
                                }
                            }
                        }
                        if (temp.BuyState != BuyTypeManager.MustNot)
                        {
                            float w = 10000;
                            float.TryParse(tempOrder.l_sph, out w);
                            if (w != 10000)
                            {
                                if (w < tempEntity.rd_lower_limit || w > tempEntity.rd_upper_limit)
                                {
                                    if (tempEntity.customization != "0")
                                    {
                                        temp.BuyState = BuyTypeManager.Customized;
                                    }
                                    else
                                    {
                                        temp.BuyState = BuyTypeManager.MustNot;
                                    }
                                }
                            }
                        }
                    }

                    // Any cylinder reading other than 0 or 10000 marks the lens as special in the
                    // same customization-dependent way.
                    if (tempOrder.has_cyl && temp.BuyState != BuyTypeManager.MustNot)
                    {
                        float z = 10000;
                        float.TryParse(tempOrder.r_cyl, out z);
                        if (z != 10000 && z != 0)
                        {
                            if (tempEntity.customization != "0")
                            {
                                temp.BuyState = BuyTypeManager.Customized;
                            }
                            else
                            {
                                temp.BuyState = BuyTypeManager.MustNot;
                            }
                        }
                        if (temp.BuyState != BuyTypeManager.MustNot)
                        {
                            float sb = 10000;
                            float.TryParse(tempOrder.l_cyl, out sb);
                            if (sb != 10000 && sb != 0)
                            {
                                if (tempEntity.customization != "0")
                                {
                                    temp.BuyState = BuyTypeManager.Customized;
                                }
                                else
                                {
                                    temp.BuyState = BuyTypeManager.MustNot;
                                }
                            }
                        }
                    }
                }
                // The resulting state sets has_special, and MustNot leaves the cart unchanged.
                if (temp.BuyState == BuyTypeManager.Purchase)
                {
                    tempOrder.has_special = false;
                }
                else if (temp.BuyState == BuyTypeManager.Customized)
                {
                    tempOrder.has_special = true;
                }
                else if (temp.BuyState == BuyTypeManager.MustNot)
                {
                    //不可以购买
                    return;
                }
                // The count is the right-eye plus left-eye lens count, so the price scales with
                // the total number of lenses.
                temp.CommodityOrder.count = tempOrder.r_eye_count + tempOrder.l_eye_count;
            }
            else
            {
                // Non-legacy beauty lenses default to one per eye, which gives a count of 2.
                tempOrder.r_eye_count = 1;
                tempOrder.l_eye_count = 1;
                temp.CommodityOrder.count = 2;
            }
            // The price is the unit sale price times the lens count, plus the package price once
            // when bundled items exist.
            if (temp.CommodityEntity.collocationMonomer != null &&
                temp.CommodityEntity.collocationMonomer.Count >= 1)
            {
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count) + temp.CommodityEntity.collocationMonomer_packagePrice;
            }
            else
            {
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count);
            }
        }
        else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.Lens)
        {
            // Lens products use LensMainDetailPanel and a CommodityOrder_Lens that has both
            // per-eye counts and the full set of readings.
            LensMainDetailManager tempManager = MainManager.Instance.mainDetailManager.LensMainDetailPanel.GetComponent<LensMainDetailManager>();
            // The order is created before the cast so that tempOrder and temp.CommodityOrder refer
            // to the same object.
            temp.CommodityOrder = new CommodityOrder_Lens();
            CommodityEntity_Lens tempEntity = temp.CommodityEntity as CommodityEntity_Lens;
            CommodityOrder_Lens tempOrder = temp.CommodityOrder as CommodityOrder_Lens;

            DetatilColorItemManager[] tempArray = tempManager.colorItemContent.GetComponentsInChildren<DetatilColorItemManager>();
            if (tempArray != null)
            {
                for (int i = 0; i < tempArray.Length; i++)
                {
                    if (tempArray[i].gameObject.name == "colorItem" && tempArray[i].currentSelect == true)
                    {
                        tempOrder.color_id = tempArray[i].colorItemArray.id;
                        tempOrder.color_name = tempArray[i].colorItemArray.color_name;
                        break;
                    }
                }
            }

            if (tempEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE ||
            tempEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.LEGACY)
            {
                // As with frames, either toggle enables optometry and has_myopic follows only the
                // myopic toggle.
                tempOrder.has_optometry = tempManager.OptometryData_Myopic.isOn || tempManager.OptometryData_Hyperopia.isOn;
                tempOrder.has_myopic = tempManager.OptometryData_Myopic.isOn;

                // Both per-eye counts are parsed unconditionally on the legacy path, and text that
                // is not an integer aborts the add.
                tempOrder.r_eye_count = int.Parse(tempManager.RightEye_selectNumber.text);
                tempOrder.l_eye_count = int.Parse(tempManager.LeftEye_selectNumber.text);
                if (tempOrder.has_optometry)
                {
                    // The sphere, cylinder, axial and pd captions are copied without the non-blank
                    // test, so blank captions are stored as empty text. The remaining fields use
                    // the non-blank rule.
                    tempOrder.r_sph = tempManager.RightEye_Degrees_dropdown.captionText.text;
                    tempOrder.l_sph = tempManager.LeftEye_Degrees_dropdown.captionText.text;
                    tempOrder.r_cyl = tempManager.RightEye_Astigmatism_dropdown.captionText.text;
                    tempOrder.l_cyl = tempManager.LeftEye_Astigmatism_dropdown.captionText.text;
                    tempOrder.r_aixs = tempManager.RightEye_Axial_dropdown.captionText.text;
                    tempOrder.l_aixs = tempManager.LeftEye_Axial_dropdown.captionText.text;
                    tempOrder.pd = tempManager.PD_dropdownItem.captionText.text;
                    if (tempManager.NL_R_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.r_nl = tempManager.NL_R_dropdown.captionText.text;
                    }
                    if (tempManager.NL_L_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.l_nl = tempManager.NL_L_dropdown.captionText.text;
                    }
                    if (tempManager.PV_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.pv = tempManager.PV_dropdown.captionText.text;
                    }
                    if (tempManager.MPV_R_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.r_mpv = tempManager.MPV_R_dropdown.captionText.text;
                    }
                    if (tempManager.MPV_L_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.l_mpv = tempManager.MPV_L_dropdown.captionText.text;
                    }
                    if (tempManager.CC_R_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.r_cc = tempManager.CC_R_dropdown.captionText.text;
                    }
                    if (tempManager.CC_L_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.l_cc = tempManager.CC_L_dropdown.captionText.text;
                    }
                    if (tempManager.MPD_R_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.r_mpd = tempManager.MPD_R_dropdown.captionText.text;
                    }
                    if (tempManager.MPD_L_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.l_mpd = tempManager.MPD_L_dropdown.captionText.text;
                    }
                    if (tempManager.CV_R_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.r_cv = tempManager.CV_R_dropdown.captionText.text;
                    }
                    if (tempManager.CV_L_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.l_cv = tempManager.CV_L_dropdown.captionText.text;
                    }
                    if (tempManager.Strabismus_R_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.r_strabismus = tempManager.Strabismus_R_dropdown.captionText.text;
                    }
                    if (tempManager.Strabismus_L_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.l_strabismus = tempManager.Strabismus_L_dropdown.captionText.text;
                    }
                    if (tempManager.PMS_R_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.r_pms = tempManager.PMS_R_dropdown.captionText.text;
                    }
                    if (tempManager.PMS_L_dropdown.captionText.text.Trim() != string.Empty)
                    {
                        tempOrder.l_pms = tempManager.PMS_L_dropdown.captionText.text;
                    }
                    if (tempManager.RemarksInputField.text.Trim() != string.Empty)
                    {
                        tempOrder.remarks = tempManager.RemarksInputField.text;
                    }
                }

                // Lens orders check both the sphere range and the cylinder range. A failure in
                // either one becomes Customized when customization is not "0", and MustNot when it
                // is "0".
                if (tempOrder.has_optometry == true)
                {
                    // The sphere pair is checked only when both rd bounds differ from 10000 and
                    // the entry is not already blocked.
                    if (temp.BuyState != BuyTypeManager.MustNot && tempEntity.rd_lower_limit != 10000 && tempEntity.rd_upper_limit != 10000)
                    {
                        float v = 10000;
                        float.TryParse(tempOrder.r_sph, out v);
                        if (v != 10000)
                        {
                            if (v < tempEntity.rd_lower_limit || v > tempEntity.rd_upper_limit)
                            {
                                if (tempEntity.customization != "0")
                                {
                                    temp.BuyState = BuyTypeManager.Customized;
                                }
                                else
                                {
                                    temp.BuyState = BuyTypeManager.MustNot;
                                }
                            }
                        }
                        if (temp.BuyState != BuyTypeManager.MustNot)
                        {
                            float w = 10000;
                            float.TryParse(tempOrder.l_sph, out w);
                            if (w != 10000)
                            {
                                if (w < tempEntity.rd_lower_limit || w > tempEntity.rd_upper_limit)
                                {
                                    if (tempEntity.customization != "0")
                                    {
                                        temp.BuyState = BuyTypeManager.Customized;
                                    }
                                    else
                                    {
                                        temp.BuyState = BuyTypeManager.MustNot;
                                    }
                                }
                            }
                        }
                    }
                    // Unlike the contact-lens branches, cylinder readings here are compared with
                    // the as range rather than rejected for any nonzero value. For example, with
                    // as limits of -4 and 0, an r_cyl of "-4.5" gives Customized when
                    // customization is "1".
                    if (temp.BuyState != BuyTypeManager.MustNot && tempEntity.as_lower_limit != 10000 && tempEntity.as_upper_limit != 10000)
                    {
                        float x = 10000;
                        float.TryParse(tempOrder.r_cyl, out x);
                        if (x != 10000)
                        {
                            if (x < tempEntity.as_lower_limit || x > tempEntity.as_upper_limit)
                            {
                                if (tempEntity.customization != "0")
                                {
                                    temp.BuyState = BuyTypeManager.Customized;
                                }
                                else
                                {
                                    temp.BuyState = BuyTypeManager.MustNot;
                                }
                            }
                        }
                        if (temp.BuyState != BuyTypeManager.MustNot)
                        {
                            float y = 10000;
                            float.TryParse(tempOrder.l_cyl, out y);
                            if (y != 10000)
                            {
                                if (y < tempEntity.as_lower_limit || y > tempEntity.as_upper_limit)
                                {
                                    if (tempEntity.customization != "0")
                                    {
                                        temp.BuyState = BuyTypeManager.Customized;
                                    }
                                    else
                                    {
                                        temp.BuyState = BuyTypeManager.MustNot;
                                    }
                                }
                            }
                        }
                    }
                }
                // has_special mirrors the final state. Blocked entries return before they are
                // priced or stored.
                if (temp.BuyState == BuyTypeManager.Purchase)
                {
                    tempOrder.has_special = false;
                }
                else if (temp.BuyState == BuyTypeManager.Customized)
                {
                    tempOrder.has_special = true;
                }
                else if (temp.BuyState == BuyTypeManager.MustNot)
                {
                    //不可以购买
                    return;
                }
                // The count is the total lens count, for example 1 right plus 1 left gives 2.
                temp.CommodityOrder.count = tempOrder.r_eye_count + tempOrder.l_eye_count;
            }
            else
            {
                // Non-legacy lens entities get one lens per eye.
                tempOrder.r_eye_count = 1;
                tempOrder.l_eye_count = 1;
                temp.CommodityOrder.count = 2;
            }
            // Pricing matches the other branches: unit price times count, plus the package price
            // when collocationMonomer is not empty.
            if (temp.CommodityEntity.collocationMonomer != null &&
                temp.CommodityEntity.collocationMonomer.Count >= 1)
            {
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count) + temp.CommodityEntity.collocationMonomer_packagePrice;
            }
            else
            {
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count);
            }

        }
        else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.NursingSupplies)
        {
            // Nursing supplies have no readings or color. Only the quantity is read from the
            // nursing panel.
            NursingMainDetailManager tempManager = MainManager.Instance.mainDetailManager.NursingMainDetailPanel.GetComponent<NursingMainDetailManager>();
            // No entity cast is needed here, because only base-entity fields are read below.
            temp.CommodityOrder = new CommodityOrder_Nursing();            

            // NONE and LEGACY entities take the quantity from the panel, and every other entity
            // gets a count of 1.
            if (temp.CommodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE ||
            temp.CommodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.LEGACY)
            {
                // The trimmed quantity text must parse as an integer, or the method throws before
                // the add.
                temp.CommodityOrder.count = int.Parse(tempManager.Buy_selectNumber.text.Trim());
            }
            else
            {
                temp.CommodityOrder.count = 1;
            }
            // The price is the unit sale price times the quantity, plus the package price when
            // bundled items exist.
            if (temp.CommodityEntity.collocationMonomer != null &&
                temp.CommodityEntity.collocationMonomer.Count >= 1)
            {
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count) + temp.CommodityEntity.collocationMonomer_packagePrice;
            }
            else
            {
                temp.orderPrite = (float.Parse(temp.CommodityEntity.promotion_sale_price) * temp.CommodityOrder.count);
            }
        }
        else
        {
            // A classification without a branch here adds nothing and gives no notice.
            return;
        }

        // When the clone came back null, the entry is dropped before it reaches either list.
        if (temp.CommodityEntity == null)
            return;

        // With the cart open, the entry goes into OrderMonomer and gets a visible row. With the
        // cart closed, it waits in OrderMonomer_Temp without any UI.
        if (IsOpen)
        {
            // The empty-cart placeholder is hidden as soon as a row is about to be shown.
            if (NoContentPanel.activeSelf)
            {
                NoContentPanel.SetActive(false);
            }
            // The list is created on first use, so a cart that has never had an entry can have a
            // null OrderMonomer.
            if (OrderMonomer == null)
            {
                OrderMonomer = new List<Commodity_OrderMonomer>();
            }

            // Each entry gets its own copy of ShopCartClone. The template is activated on the copy
            // only, so the template itself keeps its own state.
            GameObject orderEntity = Instantiate(ShopCartClone);
            orderEntity.SetActive(true);
            // SetParent with a single argument keeps the world transform, so the local scale can
            // change under the new parent. The next step resets it.
            orderEntity.transform.SetParent(ShopCartContent.transform);
            // Restoring the local scale to one keeps the row at its authored size inside the
            // content container.
            orderEntity.GetComponent<RectTransform>().localScale = Vector3.one;
            orderEntity.name = "orderEntity";
            // The entry is stored before its row is filled, so the list and the rows stay in the
            // same order.
            OrderMonomer.Add(temp);
            OrderMonomerController tempControl = orderEntity.GetComponent<OrderMonomerController>();
            // orderMonomer must be assigned before LoadOrderData, because the row's content comes
            // from the entry given to its controller.
            tempControl.orderMonomer = temp;
            tempControl.LoadOrderData();

            // Both paths show the same notice, with text id 403 from LanguageHelper and the second
            // argument 2.
            MainManager.Instance.mainUIManager.reqNoticeBox(LanguageHelper.GetLanguage(403), 2);

            // ShowOrHideContent(true) runs only on the open-cart path, after the new row exists.
            ShowOrHideContent(true);
        }
        else
        {
            // The holding list is also created lazily, and entries in it are added without a UI
            // row.
            if (OrderMonomer_Temp == null)
            {
                OrderMonomer_Temp = new List<Commodity_OrderMonomer>();
            }
            OrderMonomer_Temp.Add(temp);
            // The user sees the same added notice even though no row was created.
            MainManager.Instance.mainUIManager.reqNoticeBox(LanguageHelper.GetLanguage(403), 2);
        }

        // The badge counts entries in both lists, treating a list that was never created as 0. For
        // example, 3 visible entries and 2 waiting entries give 5.
        int orderCount = (OrderMonomer != null ? OrderMonomer.Count : 0) + (OrderMonomer_Temp != null ? OrderMonomer_Temp.Count : 0);
        // Counts of 99 or less are shown as they are. Anything higher shows "99+", so 100 entries
        // display as "99+".
        ShopCartCount.text = orderCount <= 99 ? orderCount + string.Empty : 99 + "+";
    }
}
