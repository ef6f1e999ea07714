/*
 * Copies one exam or note value from the cart's attribute panel into the chosen cart line's order
 * data. One handler receives four inputs: a field name, the cart line, an index array and the
 * chosen option index. When the index array has exactly two entries, the value goes into a bundled
 * part of that line. Otherwise it goes into the line's own order object, whose class is picked by
 * the line's entity type. Blank or whitespace-only input is stored as an empty string. The remarks
 * field also rewrites a tip label showing how many of 60 characters remain, in Chinese or English.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using LanguageCoreU;

public partial class ShopCartManager : MonoBehaviour
{

    /// <summary>
    /// Shared handler for every dropdown and the remarks field of the panel. dropdownName picks the
    /// order field and the panel control to read. value is the position in that control's options
    /// list. intValue locates the target: with length 2 the write goes to
    /// collocationMonomer[intValue[1]] of the line's CommodityEntity, and with any other length it
    /// goes to commodity_OrderMonomer.CommodityOrder. Nothing is returned; the effect is the
    /// changed order data and, for remarks, the tip text. Example: dropdownName "l_cv", intValue of
    /// length 2 with second entry 2, and value 5 store the sixth left-CV option text into the third
    /// part's l_cv.
    /// </summary>
    void ShopCartAttributePanel_MoreOptometryData_Dropdown_event(string dropdownName, Commodity_OrderMonomer commodity_OrderMonomer, int[] intValue, int value)
    {
        // Only the array's length chooses the branch; its contents are not checked first. On this
        // path intValue[1] is the position of the bundled part inside collocationMonomer, so 0
        // addresses the first part and 1 the second. It must be a valid position in that
        // collection when any listed case runs.
        if (intValue.Length == 2)
        {
            // Each case name matches one field of collocationMonomer_OrderAttribute and one
            // control in m_ShopCartAttributeParameters. Renaming a field therefore means changing
            // the case label, the control and the assignment together. Any name not listed reaches
            // default and leaves both the data and the tip label untouched.
            switch (dropdownName)
            {
                //右眼球镜度数
                case "r_mpd":
                    // Trim makes whitespace-only option text count as blank, so an option "  "
                    // clears the field. An option "-1.25" is not blank and is stored. value must
                    // lie between 0 and the dropdown's option count minus one, because it is used
                    // directly as the list position.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank choice overwrites any earlier value instead of leaving it in
                        // place. If the part held "-1.25" and the blank option is then chosen,
                        // r_mpd becomes empty.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpd = string.Empty;
                    }
                    else
                    {
                        // The stored text is the option's own text, not the trimmed copy used by
                        // the test above. An option " -1.25" would therefore be stored with its
                        // leading space.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.options[value].text;
                    }
                    break;
                //左眼球镜度数
                case "l_mpd":
                    // Same two-way rule as the right eye, read from the left MPD dropdown. Left
                    // and right are separate fields, so a full pair needs two calls, one per
                    // dropdown.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // The part is found again through the full path on each assignment.
                        // Changing which part is edited means changing intValue[1], not this
                        // expression.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpd = string.Empty;
                    }
                    else
                    {
                        // Writes only l_mpd; r_mpd on the same part keeps whatever an earlier call
                        // stored.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.options[value].text;
                    }
                    break;
                //右眼柱镜度数
                case "r_mpv":
                    // The same value index means different things per case because each case reads
                    // its own dropdown. With value 3, this case reads the fourth MPV_R option,
                    // while r_mpd would read the fourth MPD_R option. value therefore only has
                    // meaning together with dropdownName.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // Clearing happens per field: emptying r_mpv leaves r_mpd and the other
                        // exam fields of this part as they were.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpv = string.Empty;
                    }
                    else
                    {
                        // Stored as display text, not as a number, so values such as "+0.50" and
                        // "0.50" count as different strings to later readers of the field.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.options[value].text;
                    }
                    break;
                //左眼柱镜度数
                case "l_mpv":
                    // Left-eye cylinder follows the same test-then-store pattern, reading the
                    // MPV_L dropdown.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A whitespace-only left option clears l_mpv on the part chosen by
                        // intValue[1].
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpv = string.Empty;
                    }
                    else
                    {
                        // Writes the raw left option text; the trimmed copy is used only for the
                        // blank test.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.options[value].text;
                    }
                    break;
                //瞳距
                case "pv":
                    // This field has no right or left prefix: one PV dropdown feeds one pv field
                    // per part, covering both eyes at once.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // Choosing a blank PV option empties the part's pv, whatever it held
                        // before.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pv = string.Empty;
                    }
                    else
                    {
                        // Example: with value 0 and a first PV option "62", pv on the addressed
                        // part becomes "62".
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pv = m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.options[value].text;
                    }
                    break;
                //右眼矫正视力
                case "r_cv":
                    // Right CV uses its own dropdown; the blank test and store follow the same
                    // rule as the cases above.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // Blank right CV is stored as string.Empty rather than null, so later
                        // readers see an empty string for "not given".
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cv = string.Empty;
                    }
                    else
                    {
                        // Stores the right CV option text untrimmed on the part at intValue[1].
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.options[value].text;
                    }
                    break;
                //左眼矫正视力
                case "l_cv":
                    // Left CV reads the CV_L dropdown; the right CV value on the same part is not
                    // touched.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // Whitespace-only left CV text clears l_cv.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cv = string.Empty;
                    }
                    else
                    {
                        // Otherwise the chosen left CV option text is stored as shown in the
                        // dropdown.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.options[value].text;
                    }
                    break;
                //右眼裸眼视力
                case "r_nl":
                    // Right NL reads the NL_R dropdown and writes only r_nl of the addressed part.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // Blank selection clears r_nl, so the panel can undo an earlier choice.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_nl = string.Empty;
                    }
                    else
                    {
                        // Non-blank right NL text is copied unchanged into the part's order
                        // attributes.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.options[value].text;
                    }
                    break;
                //左眼裸眼视力
                case "l_nl":
                    // Left NL mirrors the right-eye case with the NL_L dropdown.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank left NL option empties l_nl.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_nl = string.Empty;
                    }
                    else
                    {
                        // Stores the left NL option text as displayed.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.options[value].text;
                    }
                    break;
                //右眼CC
                case "r_cc":
                    // Right CC reads the CC_R dropdown; like every case here, it changes one field
                    // and leaves the others alone.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank CC_R choice clears r_cc on the part.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cc = string.Empty;
                    }
                    else
                    {
                        // Otherwise r_cc takes the option's text exactly.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.options[value].text;
                    }
                    break;
                //左眼CC
                case "l_cc":
                    // Left CC reads the CC_L dropdown and writes l_cc only.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // Whitespace-only left CC text empties l_cc.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cc = string.Empty;
                    }
                    else
                    {
                        // Copies the chosen CC_L option text into l_cc.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.options[value].text;
                    }
                    break;
                //右眼斜视
                case "r_strabismus":
                    // Right strabismus reads its own dropdown. The stored value is whatever text
                    // that option shows, so it may be a word as well as a number.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank strabismus option clears r_strabismus.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_strabismus = string.Empty;
                    }
                    else
                    {
                        // Stores the right strabismus option text, untrimmed.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.options[value].text;
                    }
                    break;
                //左眼斜视
                case "l_strabismus":
                    // Left strabismus mirrors the right-eye case with the Strabismus_L dropdown.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // Clears l_strabismus when the chosen option is blank after trimming.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_strabismus = string.Empty;
                    }
                    else
                    {
                        // Copies the Strabismus_L option text into l_strabismus.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.options[value].text;
                    }
                    break;
                //右眼PMS
                case "r_pms":
                    // Right PMS follows the same rule, reading PMS_R.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank PMS_R choice empties r_pms.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_pms = string.Empty;
                    }
                    else
                    {
                        // Stores the PMS_R option text unchanged.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.options[value].text;
                    }
                    break;
                //左眼PMS
                case "l_pms":
                    // Left PMS is the last dropdown case on the part path; it reads PMS_L.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // Clears l_pms on a blank or whitespace-only option.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_pms = string.Empty;
                    }
                    else
                    {
                        // Stores the PMS_L option text as shown.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.options[value].text;
                    }
                    break;
                //备注内容
                case "remarks":
                    // Remarks are read from the input field's current text instead of a dropdown
                    // option. The text stored is whatever the field holds when this call runs.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text.Trim() == string.Empty)
                    {
                        // Whitespace-only remarks are stored as empty, so "   " leaves remarks
                        // blank on the part.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.remarks = string.Empty;
                    }
                    else
                    {
                        // Non-blank remarks are stored exactly as typed, surrounding spaces
                        // included; " ok " keeps both spaces.
                        commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.remarks = m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text;
                    }
                    // This test uses the raw text without Trim, unlike the one above. A remark of
                    // three spaces is therefore stored as empty, yet the tip below reports 60 - 3
                    // = 57 remaining. Only a truly empty field shows the full-allowance wording.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text == string.Empty)
                    {
                        // Only the exact string "Chinese" picks the Chinese wording. Every other
                        // language value, including a different case such as "chinese", gets
                        // English.
                        if (LanguageCore.Instance.Language.language == "Chinese")
                        {
                            // For an empty field the tip states the whole 0 to 60 range rather
                            // than a count.
                            m_ShopCartAttributeParameters.ShopCartAttribute_RemarksTips.text = "(可输入0~60字)";
                        }
                        else
                        {
                            // English form of the empty-field tip, also naming the 0 to 60 range.
                            m_ShopCartAttributeParameters.ShopCartAttribute_RemarksTips.text = "(You can enter 0~60 characters)";
                        }
                    }
                    else
                    {
                        // For a non-empty field the tip shows a countdown instead of the range.
                        if (LanguageCore.Instance.Language.language == "Chinese")
                        {
                            // The remaining count is 60 minus the text's Length in UTF-16 code
                            // units. For example, 12 typed characters show 48. The number 60 is
                            // written into this expression and into the range tip text, so
                            // changing the allowance means editing each of these strings and
                            // subtractions in both branches.
                            m_ShopCartAttributeParameters.ShopCartAttribute_RemarksTips.text = "还可以输入" + (60 - m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text.Length) + "字";
                        }
                        else
                        {
                            // English countdown using the same 60 - Length formula; a 25-character
                            // remark reads "You can still enter 35 characters".
                            m_ShopCartAttributeParameters.ShopCartAttribute_RemarksTips.text = "You can still enter " + (60 - m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text.Length) + " characters";
                        }
                    }
                    break;
                // Unknown field names fall here and leave both the part and the tip label as they
                // were.
                default:
                    break;
            }
        }
        else
        {
            // Without a two-entry index, the target is the line's own CommodityOrder, not a
            // bundled part. The concrete order class is chosen from the line's CommodityEntity
            // type, so each field case branches on type twice: once for clearing and once for
            // storing.
            switch (dropdownName)
            {
                //右眼球镜度数
                case "r_mpd":
                    // The blank test comes first, and the type chain is repeated inside both
                    // outcomes. Adding a new entity type therefore means adding it to both halves
                    // of every case.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // Entries of type Frame, Myopiaglasses and Functionalglasses all hold
                        // their order as CommodityOrder_Frame; only Lens uses CommodityOrder_Lens.
                        // Any other entity type matches none of the tests and reaches the empty
                        // else, so nothing is stored for it.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            // The cast is needed to reach r_mpd, which is set on the concrete
                            // order class. The class named here must match the entity type tested
                            // just above.
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_mpd = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            // A lens line's order is a CommodityOrder_Lens, so the same field name
                            // is set on a different class.
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.r_mpd = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            // Myopiaglasses shares the Frame order class, so its cast and
                            // assignment look identical to the Frame branch.
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_mpd = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            // Functionalglasses also uses CommodityOrder_Frame; only the type test
                            // differs from the two branches above.
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_mpd = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // The non-blank outcome repeats the same four-way type chain, storing the
                        // option text instead of clearing.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            // Stores the right MPD option text untrimmed on the line's frame
                            // order.
                            commodityOrder_Frame.r_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            // Lens path: the chosen right MPD text goes into the lens order's
                            // r_mpd.
                            commodityOrder_Lens.r_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            // Myopiaglasses stores through the Frame order class, like the frame
                            // entry above.
                            commodityOrder_Frame.r_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            // Functionalglasses stores the same right MPD text through the Frame
                            // order class.
                            commodityOrder_Frame.r_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_R_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //左眼球镜度数
                case "l_mpd":
                    // Left MPD for the whole line. It is a separate field from r_mpd, so filling a
                    // pair takes two calls with different dropdown names.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // The first matching type wins; the entity type is read again from
                        // commodity_OrderMonomer for each test in the chain.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            // A blank left MPD clears the frame order's l_mpd.
                            commodityOrder_Frame.l_mpd = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            // A blank left MPD clears the lens order's l_mpd.
                            commodityOrder_Lens.l_mpd = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_mpd = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_mpd = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Non-blank left MPD text is written to whichever order class the type
                        // selects.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            // Example: for a Lens line with MPD_L option "-2.00" at position
                            // value, commodityOrder_Lens.l_mpd becomes "-2.00".
                            commodityOrder_Lens.l_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_mpd = m_ShopCartAttributeParameters.ShopCartAttribute_MPD_L_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //右眼柱镜度数
                case "r_mpv":
                    // Right cylinder for the line, read from the MPV_R dropdown.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // Whitespace-only MPV_R text clears r_mpv on the order class picked by
                        // type.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_mpv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            // Lens orders clear r_mpv on CommodityOrder_Lens.
                            commodityOrder_Lens.r_mpv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_mpv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_mpv = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Stores the MPV_R option text for each of the four handled types.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            // Example: for a Lens line with option "-0.75", the lens order's r_mpv
                            // becomes "-0.75".
                            commodityOrder_Lens.r_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_R_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //左眼柱镜度数
                case "l_mpv":
                    // Left cylinder for the line, read from the MPV_L dropdown.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank MPV_L choice empties l_mpv on the typed order.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_mpv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.l_mpv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_mpv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_mpv = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Non-blank MPV_L text is stored through the same type chain.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.l_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            // Example: for a Functionalglasses line with option "-1.00", the
                            // frame-class order's l_mpv becomes "-1.00".
                            commodityOrder_Frame.l_mpv = m_ShopCartAttributeParameters.ShopCartAttribute_MPV_L_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //瞳距
                case "pv":
                    // The line-level PV is one shared value, not a right and left pair.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank PV option clears pv on the order class chosen by type.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.pv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.pv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.pv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.pv = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Stores the PV option text on the line's typed order.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.pv = m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            // A lens line keeps its PV on CommodityOrder_Lens.
                            commodityOrder_Lens.pv = m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.pv = m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.pv = m_ShopCartAttributeParameters.ShopCartAttribute_PV_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //右眼矫正视力
                case "r_cv":
                    // Right CV for the line, read from the CV_R dropdown.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // Clearing works per type. For example, a Myopiaglasses line with the
                        // blank CV_R option gets an empty r_cv on its frame-class order.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_cv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.r_cv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_cv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_cv = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Non-blank right CV text is stored through the type chain.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            // Lens lines store right CV on the lens order.
                            commodityOrder_Lens.r_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_R_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //左眼矫正视力
                case "l_cv":
                    // Left CV for the line, read from the CV_L dropdown.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // The type chain is an if / else-if ladder, so exactly one branch runs for
                        // a handled type, and none runs for others.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_cv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.l_cv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_cv = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_cv = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Stores the CV_L option text on the typed order.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            // Lens lines store l_cv on CommodityOrder_Lens.
                            commodityOrder_Lens.l_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_cv = m_ShopCartAttributeParameters.ShopCartAttribute_CV_L_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //右眼裸眼视力
                case "r_nl":
                    // Right NL for the line. Successive calls fill the same order object one field
                    // at a time, so the full exam builds up over several calls.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank NL_R option clears r_nl on the typed order.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_nl = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.r_nl = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_nl = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_nl = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Non-blank right NL text is stored unchanged.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            // Lens lines keep r_nl on the lens order.
                            commodityOrder_Lens.r_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_R_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //左眼裸眼视力
                case "l_nl":
                    // Left NL for the line, read from the NL_L dropdown.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank left NL option empties l_nl for whichever of the four types
                        // matches.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_nl = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.l_nl = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_nl = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_nl = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Stores the NL_L option text on the typed order.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.l_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_nl = m_ShopCartAttributeParameters.ShopCartAttribute_NL_L_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //右眼CC
                case "r_cc":
                    // Right CC for the line, read from the CC_R dropdown.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // Clears r_cc on the typed order when the chosen option is blank after
                        // trimming.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_cc = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.r_cc = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_cc = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_cc = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Stores the CC_R option text through the type chain.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            // Lens lines set r_cc on CommodityOrder_Lens.
                            commodityOrder_Lens.r_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_R_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //左眼CC
                case "l_cc":
                    // Left CC for the line, read from the CC_L dropdown.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank left CC option clears l_cc.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_cc = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.l_cc = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_cc = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_cc = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Stores the CC_L option text on the typed order.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.l_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_cc = m_ShopCartAttributeParameters.ShopCartAttribute_CC_L_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //右眼斜视
                case "r_strabismus":
                    // Right strabismus for the line; the stored value is whatever text the chosen
                    // option shows.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank Strabismus_R option clears r_strabismus on the typed order.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_strabismus = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.r_strabismus = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_strabismus = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_strabismus = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Stores the Strabismus_R option text through the type chain.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.r_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_R_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //左眼斜视
                case "l_strabismus":
                    // Left strabismus for the line, read from the Strabismus_L dropdown.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank left strabismus option empties l_strabismus.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_strabismus = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.l_strabismus = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_strabismus = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_strabismus = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Stores the Strabismus_L option text on the typed order.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.l_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_strabismus = m_ShopCartAttributeParameters.ShopCartAttribute_Strabismus_L_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //右眼PMS
                case "r_pms":
                    // Right PMS for the line, read from the PMS_R dropdown.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank PMS_R option clears r_pms for whichever handled type matches.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_pms = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.r_pms = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_pms = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_pms = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Stores the PMS_R option text on the typed order.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.r_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.r_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_R_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //左眼PMS
                case "l_pms":
                    // Left PMS for the line, the last dropdown case on the line path.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.options[value].text.Trim() == string.Empty)
                    {
                        // A blank PMS_L option clears l_pms.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_pms = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.l_pms = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_pms = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_pms = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Stores the PMS_L option text through the type chain.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.l_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.options[value].text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.l_pms = m_ShopCartAttributeParameters.ShopCartAttribute_PMS_L_dropdown.options[value].text;
                        }
                        else
                        {
                        }
                    }
                    break;
                //备注内容
                case "remarks":
                    // Line-level remarks come from the input field's text, tested with Trim as on
                    // the part path.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text.Trim() == string.Empty)
                    {
                        // Whitespace-only remarks are stored as empty on the order class chosen by
                        // type.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.remarks = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            commodityOrder_Lens.remarks = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.remarks = string.Empty;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.remarks = string.Empty;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Non-blank remarks are stored exactly as typed, spaces included.
                        if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.remarks = m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                            // Lens lines keep remarks on CommodityOrder_Lens.
                            commodityOrder_Lens.remarks = m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.remarks = m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text;
                        }
                        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
                            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                            commodityOrder_Frame.remarks = m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text;
                        }
                        else
                        {
                        }
                    }
                    // The tip runs after the type chain whatever the entity type is, so the
                    // counter updates even when no order field was written. Like the part path,
                    // this test uses the untrimmed text.
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text == string.Empty)
                    {
                        // Only the exact value "Chinese" selects the Chinese wording; anything
                        // else shows English.
                        if (LanguageCore.Instance.Language.language == "Chinese")
                        {
                            // For an empty field the tip shows the full 0 to 60 range.
                            m_ShopCartAttributeParameters.ShopCartAttribute_RemarksTips.text = "(可输入0~60字)";
                        }
                        else
                        {
                            // English form of the empty-field tip.
                            m_ShopCartAttributeParameters.ShopCartAttribute_RemarksTips.text = "(You can enter 0~60 characters)";
                        }
                    }
                    else
                    {
                        // For a non-empty field the tip switches to a countdown.
                        if (LanguageCore.Instance.Language.language == "Chinese")
                        {
                            // The remaining count is 60 minus the text length. For example, 40
                            // characters give 20.
                            m_ShopCartAttributeParameters.ShopCartAttribute_RemarksTips.text = "还可以输入" + (60 - m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text.Length) + "字";
                        }
                        else
                        {
                            // English countdown using the same formula; 59 characters read "You
                            // can still enter 1 characters".
                            m_ShopCartAttributeParameters.ShopCartAttribute_RemarksTips.text = "You can still enter " + (60 - m_ShopCartAttributeParameters.ShopCartAttribute_RemarksInputField.text.Length) + " characters";
                        }
                    }
                    break;
                // An unknown field name leaves the order and the tip unchanged on the line path as
                // well.
                default:
                    break;
            }
        }
    }
}
