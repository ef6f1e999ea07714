/*
 * Copies the eye-prescription choices from the shop-cart attribute panel into an order whenever
 * the myopic or hyperopia toggle changes. The target is either one collocation entry of the
 * commodity, picked by intValue[1] when intValue has two items, or the commodity's own
 * CommodityOrder, cast to the class that matches its entity type. First the optometry flags are
 * set from the two toggles. Then the panel's dropdowns and remarks field are switched on or off
 * together. When on, each selected value is copied over, and when off the buy state may be reset
 * to Purchase. The header buttons are refreshed from the resulting buy state unless the item is
 * StockNo.
 */
using UnityEngine;

/// <summary>
/// ShopCartAttributePanel_optometry的数据填充_等待验光
/// </summary>
public partial class ShopCartManager : MonoBehaviour
{
    /// <summary>
    /// Only intValue.Length and intValue[1] are read here; intValue[0] is not read, though the
    /// whole array is passed on to ValueChanged_event. A null array throws at the first Length
    /// test. Every value comes from m_ShopCartAttributeParameters, so the panel must already hold
    /// the dropdowns and toggles for the item being edited. The myopic and hyperopia toggles are
    /// read afresh at each use, not cached, so all steps in one call see the same toggle state only
    /// because nothing here changes them.
    /// </summary>
    private void ShopCartAttributePanel_optometry_data_FillIn_WaitforOptometry_event (Commodity_OrderMonomer commodity_OrderMonomer, int[] intValue)
    {
        // A length of exactly 2 selects the collocation path. Any other length, including 0, 1 or
        // 3, falls to the commodity path, which never indexes intValue. For the collocation path,
        // intValue[1] must be a valid index into collocationMonomer, or the access throws before
        // anything is written.
        if (intValue.Length == 2)
        {
            // is_fillin becomes true when either toggle is on. For example, myopic off with
            // hyperopia on gives true, and both off gives false. This happens for every
            // collocation entry whatever its collocationMonomerType, and before any StockNo check,
            // so the flag is kept even when the method later returns early.
            commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.is_fillin = m_ShopCartAttributeParameters.ShopCartAttribute_Myopic.isOn || m_ShopCartAttributeParameters.ShopCartAttribute_Hyperopia.isOn;
            // is_myopic follows only the myopic toggle. With hyperopia alone on, is_fillin is true
            // while is_myopic is false, so the pair of flags tells the three toggle states apart.
            commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.is_myopic = m_ShopCartAttributeParameters.ShopCartAttribute_Myopic.isOn;
        }
        else
        {
            // Frame, Myopiaglasses and Functionalglasses all share the CommodityOrder_Frame class.
            // This relies on CommodityOrder really being that class for these entity types; `as`
            // would yield null for any other class, and the assignments below would then throw.
            if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
            {
                CommodityOrder_Frame commodityOrder = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                // Same rule as is_fillin on the collocation path: has_optometry is true when at
                // least one toggle is on, and has_myopic mirrors the myopic toggle alone.
                commodityOrder.has_optometry = m_ShopCartAttributeParameters.ShopCartAttribute_Myopic.isOn || m_ShopCartAttributeParameters.ShopCartAttribute_Hyperopia.isOn;
                commodityOrder.has_myopic = m_ShopCartAttributeParameters.ShopCartAttribute_Myopic.isOn;
            }
            else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
            {
                // Transparentglasses and Beautyglasses both map to
                // CommodityOrder_Invisibleglasses. They get the same two flags as the frame group,
                // computed from the same toggles.
                CommodityOrder_Invisibleglasses commodityOrder = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
                commodityOrder.has_optometry = m_ShopCartAttributeParameters.ShopCartAttribute_Myopic.isOn || m_ShopCartAttributeParameters.ShopCartAttribute_Hyperopia.isOn;
                commodityOrder.has_myopic = m_ShopCartAttributeParameters.ShopCartAttribute_Myopic.isOn;
            }
            else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
            {
                // Lens orders use CommodityOrder_Lens. The final empty else means any other entity
                // type gets no flags stored here, although the panel controls below are still
                // switched on or off for it.
                CommodityOrder_Lens commodityOrder = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                commodityOrder.has_optometry = m_ShopCartAttributeParameters.ShopCartAttribute_Myopic.isOn || m_ShopCartAttributeParameters.ShopCartAttribute_Hyperopia.isOn;
                commodityOrder.has_myopic = m_ShopCartAttributeParameters.ShopCartAttribute_Myopic.isOn;
            }
            else { }
        }

        // This branch decides the rest of the method. When either toggle is on, the fields are
        // enabled, the values are copied in, and the change is passed on. When both are off, the
        // fields are disabled and the buy state is reset. No stored prescription value is cleared
        // on the off path; only the flags above change.
        if (m_ShopCartAttributeParameters.ShopCartAttribute_Myopic.isOn || m_ShopCartAttributeParameters.ShopCartAttribute_Hyperopia.isOn)
        {
            // All prescription controls are enabled together, for every entity type. This holds
            // even for types that the copy steps below skip, so a control can be editable while
            // its value is not stored for that item.
            m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.interactable = true;

            m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.interactable = true;

            // Every one of the paired right/left measurement dropdowns is enabled here, with PD
            // and PV as single controls. The same list is disabled one for one in the off branch,
            // so any control added here must also be added there.
            m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.interactable = true;
            m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.interactable = true;

            // The remarks input field follows the dropdowns. Like them, it is enabled regardless
            // of whether the current entity type stores remarks.
            m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.interactable = true;

            // Collocation path: each value is written to collocationMonomer_OrderAttribute of the
            // entry chosen by intValue[1]. The order object on commodity_OrderMonomer is left
            // untouched.
            if (intValue.Length == 2)
            {
                // The pattern used for every field reads the option at the dropdown's current
                // value index. If that text trims to empty, it stores string.Empty; otherwise it
                // stores the text as it is, untrimmed. For example, a selected option of "   " is
                // stored as "", while " -1.25 " is stored with its spaces. A dropdown with no
                // options would make the index lookup throw.
                if (m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.value].text.Trim() != string.Empty)
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_sph = m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.value].text;
                }
                else
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_sph = string.Empty;
                }
                // The left sphere is read from its own dropdown by the same rule. Right and left
                // are copied independently, so one can be empty while the other holds a value.
                if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.value].text.Trim() != string.Empty)
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_sph = m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.value].text;
                }
                else
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_sph = string.Empty;
                }
                // For a collocation entry, the entry's own collocationMonomerType decides which
                // fields apply, not the commodity's commodityEntityType. Frame, Myopiaglasses,
                // Functionalglasses and Lens entries get PD through remarks. Transparentglasses
                // and Beautyglasses entries keep only the sphere values copied above and whatever
                // cylinder and axis the has_cyl test allows.
                if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Frame
                    || commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses
                    || commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses
                    || commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                {
                    // PD is a single value, not split by eye. It is copied before the per-eye
                    // pairs that follow.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pd = m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pd = string.Empty;
                    }

                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpd = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpd = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpv = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpv = string.Empty;
                    }

                    // PV, like PD, is one shared value. The pairs around it (MPD, MPV, CV, NL, CC,
                    // Strabismus, PMS) each write an r_ and an l_ field from their matching R and
                    // L dropdowns.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pv = m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pv = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cv = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cv = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_nl = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_nl = string.Empty;
                    }

                    // The CC, Strabismus and PMS pairs follow the same empty-to-string.Empty rule.
                    // Each side is tested on its own.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cc = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cc = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_strabismus = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_strabismus = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_pms = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_pms = string.Empty;
                    }

                    // Remarks come from an input field's text instead of a dropdown option.
                    // Whitespace-only input is stored as string.Empty, and any other text is kept
                    // whole, including leading and trailing spaces.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.remarks = m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.remarks = string.Empty;
                    }
                }
                // Cylinder and axis are copied only when has_cyl is already true on the entry's
                // attribute. This method never sets has_cyl, so if it is false, r_cyl, l_cyl,
                // r_aixs and l_aixs keep whatever values they had, even though their dropdowns
                // were just enabled.
                if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.has_cyl)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl = string.Empty;
                    }
                    // The axis pair is read from RightAxialDropdown and LeftAxialDropdown into
                    // r_aixs and l_aixs. These sit under the same has_cyl guard as the cylinder
                    // pair.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_aixs = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text.Trim() != string.Empty)
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text;
                    }
                    else
                    {
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_aixs = string.Empty;
                    }
                }
            }
            else
            {
                // Commodity path, first pass: sphere values for each of the three order classes.
                // The entity type is tested again in each pass rather than once, so every pass
                // casts CommodityOrder anew, and all three passes must list the same types.
                if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                {
                    CommodityOrder_Frame commodityOrder = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_sph = m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_sph = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_sph = m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_sph = string.Empty;
                    }
                }
                else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
                {
                    // Invisible-glasses orders take the right and left sphere values here. In the
                    // second pass they are left out, so they never receive PD, the per-eye pairs
                    // or remarks from this method.
                    CommodityOrder_Invisibleglasses commodityOrder = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;

                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_sph = m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_sph = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_sph = m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_sph = string.Empty;
                    }
                }
                else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                {
                    // Lens orders get the same sphere copy. Any entity type outside the three
                    // groups falls through the empty else, with nothing stored.
                    CommodityOrder_Lens commodityOrder = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;

                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_sph = m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_sph = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_sph = m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_sph = string.Empty;
                    }
                }
                else { }

                // Second pass: PD, the per-eye measurement pairs and remarks. Only the frame group
                // and Lens are covered here; Transparentglasses and Beautyglasses are left out.
                if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame
                    || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses
                    || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                {
                    CommodityOrder_Frame commodityOrder = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;

                    // As on the collocation path, PD is written first. Each field after it is
                    // handled independently by the trim-empty rule, so a blank dropdown clears
                    // only its own field.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.pd = m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.pd = string.Empty;
                    }

                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_mpd = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_mpd = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_mpv = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_mpv = string.Empty;
                    }

                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.pv = m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.pv = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_cv = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_cv = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_nl = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_nl = string.Empty;
                    }

                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_cc = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_cc = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_strabismus = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_strabismus = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_pms = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_pms = string.Empty;
                    }

                    // Remarks for frame-group orders are taken from the remarks input field with
                    // the same whitespace rule as the collocation path.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text.Trim() != string.Empty)
                    {
                        commodityOrder.remarks = m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text;
                    }
                    else
                    {
                        commodityOrder.remarks = string.Empty;
                    }
                }
                else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                {
                    // The Lens branch repeats the frame-group field list against
                    // CommodityOrder_Lens. A field added to one branch has to be added to the
                    // other to keep the two order classes in step.
                    CommodityOrder_Lens commodityOrder = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;

                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.pd = m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.pd = string.Empty;
                    }

                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_mpd = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_mpd = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_mpv = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_mpv = string.Empty;
                    }

                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.pv = m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.pv = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_cv = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_cv = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_nl = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_nl = string.Empty;
                    }

                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_cc = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_cc = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_strabismus = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_strabismus = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_pms = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_pms = string.Empty;
                    }

                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text.Trim() != string.Empty)
                    {
                        commodityOrder.remarks = m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text;
                    }
                    else
                    {
                        commodityOrder.remarks = string.Empty;
                    }
                }
                else { }

                // Third pass: cylinder and axis. Frame-group and Lens orders always receive them.
                // Invisible-glasses orders receive them only when their own has_cyl is true, which
                // mirrors the collocation path's guard.
                if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                {
                    CommodityOrder_Frame commodityOrder = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_cyl = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_cyl = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_aixs = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_aixs = string.Empty;
                    }
                }
                else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
                {
                    CommodityOrder_Invisibleglasses commodityOrder = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
                    // has_cyl is read from the order, not set here. When it is false, the
                    // invisible-glasses order keeps its earlier cylinder and axis values
                    // untouched.
                    if (commodityOrder.has_cyl)
                    {
                        if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text.Trim() != string.Empty)
                        {
                            commodityOrder.r_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text;
                        }
                        else
                        {
                            commodityOrder.r_cyl = string.Empty;
                        }
                        if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text.Trim() != string.Empty)
                        {
                            commodityOrder.l_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text;
                        }
                        else
                        {
                            commodityOrder.l_cyl = string.Empty;
                        }
                        if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text.Trim() != string.Empty)
                        {
                            commodityOrder.r_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text;
                        }
                        else
                        {
                            commodityOrder.r_aixs = string.Empty;
                        }
                        if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text.Trim() != string.Empty)
                        {
                            commodityOrder.l_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text;
                        }
                        else
                        {
                            commodityOrder.l_aixs = string.Empty;
                        }
                    }
                }
                else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                {
                    // Lens orders copy cylinder and axis with no has_cyl check. Any other entity
                    // type reaches the empty else and stores nothing in this pass.
                    CommodityOrder_Lens commodityOrder = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;

                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_cyl = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_cyl = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.r_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.r_aixs = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text.Trim() != string.Empty)
                    {
                        commodityOrder.l_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text;
                    }
                    else
                    {
                        commodityOrder.l_aixs = string.Empty;
                    }
                }
                else { }
            }
            // After the values are copied, the change is passed on. The collocation path reads
            // BuyState from the entry's attribute, and the commodity path reads it from
            // commodity_OrderMonomer itself.
            if (intValue.Length == 2)
            {
                // A StockNo entry returns right after its values were copied. ValueChanged_event
                // is not called and the header buttons are not refreshed for it, although its
                // prescription fields have already been updated.
                if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo)
                {
                    return;
                }
                // ValueChanged_event receives the same commodity_OrderMonomer and intValue. The
                // whole array is passed, so the callee can see intValue[0], which this method
                // never reads.
                ValueChanged_event(commodity_OrderMonomer, intValue);
                
                // BuyState is read again after ValueChanged_event returns. Any value that the call
                // leaves in the field is what the header buttons are set from.
                ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState);
            }
            else
            {
                // The commodity path applies the same rule: a StockNo commodity skips both
                // ValueChanged_event and the header refresh, while its copied values stay in
                // place.
                if (commodity_OrderMonomer.BuyState == BuyTypeManager.StockNo)
                {
                    return;
                }
                ValueChanged_event(commodity_OrderMonomer, intValue);

                // The header buttons are refreshed from commodity_OrderMonomer.BuyState, read
                // after ValueChanged_event has run.
                ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.BuyState);
            }
        }
        else
        {
            // Both toggles are off, so every prescription control is disabled. This is done before
            // the StockNo test, so a StockNo item still has its controls locked even though the
            // method then returns early.
            m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.interactable = false;

            m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.interactable = false;

            m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.interactable = false;
            m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.interactable = false;

            // The remarks field is disabled along with the dropdowns. Its text, like the stored
            // values, is left as it was.
            m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.interactable = false;

            // With optometry off, no values are copied. Only the buy state of the chosen entry or
            // commodity may change.
            if (intValue.Length == 2)
            {
                if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo)
                {
                    return;
                }
                // Any buy state other than StockNo is overwritten with Purchase. For example, a
                // state set earlier through ValueChanged_event on the on path returns to Purchase
                // once both toggles are switched off.
                commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.Purchase;

                // The header buttons are refreshed from the value just written, which is Purchase
                // on this path.
                ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState);
            }
            else
            {
                // The commodity path skips StockNo commodities in the same way. It returns before
                // any buy state is written or any header refresh is made.
                if (commodity_OrderMonomer.BuyState == BuyTypeManager.StockNo)
                {
                    return;
                }
                // The commodity's own BuyState is set to Purchase, and the header is then
                // refreshed from it.
                commodity_OrderMonomer.BuyState = BuyTypeManager.Purchase;

                ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.BuyState);
            }
        }
    }
}
