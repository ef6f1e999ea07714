/*
 * Handles the events of the collocation monomer attribute panel. It copies what the user picks in
 * the panel's dropdowns, toggles and remarks field into the order attribute of a
 * CommodityEntity_CollocationMonomer, and restyles the panel's head button to match that item's
 * BuyState. The facial-data handler writes one fit value per call. The optometry handler rewrites
 * the prescription fields as a batch, enables or disables every prescription control, and then
 * refreshes the button through CollocationMonomerCommodityAttributeHead_button_state. All methods
 * share the m_CollocationMonomerCommodityAttribute panel references, and every dropdown value is
 * stored as its option text, with whitespace-only text stored as an empty string. The head button
 * handler hides the panel and unchecks the item's toggle when its BuyState is MustNot or StockNo.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using ZXing;
using LitJson;
using Object = UnityEngine.Object;

public partial class MainUIManager : MonoBehaviour
{
    #region CollocationMonomerCommodityAttribute
    /// <summary>
    /// Stores one facial fit value chosen in a dropdown. _index picks the dropdown and target
    /// field: 1 writes face_width, 2 writes glasses_legs_length and 3 writes nasal_spacin, while
    /// any other index changes nothing. value is used directly as an index into the chosen
    /// dropdown's options list rather than read from the dropdown, so it must be within that list
    /// or the indexing throws.
    /// </summary>
    private void CollocationMonomerCommodityAttribute_FacialdataDropdown_event(int _index, CommodityEntity_CollocationMonomer collocationMonomer, int value)
    {
        if (_index == 1)//脸部宽度
        {
            // Whitespace-only option text is normalised to an empty string, but non-blank text is
            // stored untrimmed. For example, an option " 58 " is saved as " 58 ", while "   " is
            // saved as "". Every field in this file follows the same rule.
            if (m_CollocationMonomerCommodityAttribute.CMCAttribute_FaceWidthDropdown.options[value].text.Trim() != string.Empty)
            {
                // The option text itself is stored, not the option index, so the order carries the
                // visible label.
                collocationMonomer.collocationMonomer_OrderAttribute.face_width = m_CollocationMonomerCommodityAttribute.CMCAttribute_FaceWidthDropdown.options[value].text;
            }
            else
            {
                collocationMonomer.collocationMonomer_OrderAttribute.face_width = string.Empty;
            }
        }
        else if (_index == 2)//眼镜腿长度
        {
            if (m_CollocationMonomerCommodityAttribute.CMCAttribute_GlassesLegsLengthDropdown.options[value].text.Trim() != string.Empty)
            {
                collocationMonomer.collocationMonomer_OrderAttribute.glasses_legs_length = m_CollocationMonomerCommodityAttribute.CMCAttribute_GlassesLegsLengthDropdown.options[value].text;
            }
            else
            {
                collocationMonomer.collocationMonomer_OrderAttribute.glasses_legs_length = string.Empty;
            }
        }
        else if (_index == 3)//鼻梁间距
        {
            if (m_CollocationMonomerCommodityAttribute.CMCAttribute_NasalSpacingDropdown.options[value].text.Trim() != string.Empty)
            {
                collocationMonomer.collocationMonomer_OrderAttribute.nasal_spacin = m_CollocationMonomerCommodityAttribute.CMCAttribute_NasalSpacingDropdown.options[value].text;
            }
            else
            {
                collocationMonomer.collocationMonomer_OrderAttribute.nasal_spacin = string.Empty;
            }
        }
    }

    /// <summary>
    /// Closes the attribute panel. It then forces the toggle passed in back off when the item is
    /// MustNot or StockNo, so such an item cannot stay selected. For any other state the toggle
    /// keeps whatever value it has.
    /// </summary>
    private void CollocationMonomerCommodityAttributeHead_button_event(CommodityEntity_CollocationMonomer collocationMonomer, Toggle collocationMonomerToggle)
    {
        m_CollocationMonomerCommodityAttribute.CMCAttribute_Panel.gameObject.SetActive(false);
        if (collocationMonomer.collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.MustNot || collocationMonomer.collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo)
        {
            // Setting Toggle.isOn to a different value raises the toggle's onValueChanged
            // listeners, so any handler bound to this toggle runs again with false.
            collocationMonomerToggle.isOn = false;
            return;
        }
    }
    /// <summary>
    /// 点击类型按钮，进入按钮状态
    /// </summary>
    private void CollocationMonomerCommodityAttributeHead_button_state(BuyTypeManager BuyState)
    {
        // Takes the first Text found on the button or its children as the label. If there is none,
        // Label is null and the first label assignment in the switch throws.
        Text Label = m_CollocationMonomerCommodityAttribute.CMCAttribute_button.GetComponentInChildren<Text>();
        // A new ColorBlock starts with every field zeroed, so each case must set every tint it
        // needs. fadeDuration is never set and stays zero, which makes tint changes instant.
        ColorBlock colorBlock = new ColorBlock();
        // MustNot and StockNo share one tint set and one label colour, and differ only in the
        // language entry shown. Customized, Purchase and the default case share the other tint set
        // and a white label. The disabled tint is the same in all cases.
        switch (BuyState)
        {
            case BuyTypeManager.MustNot:
                colorBlock.normalColor = Color.white;
                colorBlock.highlightedColor = Color.white;
                colorBlock.pressedColor = Color.white;
                colorBlock.disabledColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 128f / 255f);
                // The label text is fetched from LanguageHelper by numeric key, so changing the
                // wording for a state means changing the key here, not the colours.
                Label.text = LanguageHelper.GetLanguage(25);
                Label.color = new Color(102f / 255f, 102f / 255f, 102f / 255f);
                break;
            case BuyTypeManager.StockNo:
                colorBlock.normalColor = Color.white;
                colorBlock.highlightedColor = Color.white;
                colorBlock.pressedColor = Color.white;
                colorBlock.disabledColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 128f / 255f);
                Label.text = LanguageHelper.GetLanguage(26);
                Label.color = new Color(102f / 255f, 102f / 255f, 102f / 255f);
                break;
            // Customized differs from Purchase only in its language entry; both use the same
            // tints.
            case BuyTypeManager.Customized:
                colorBlock.normalColor = new Color(52f / 255f, 178f / 255f, 239f / 255f);
                colorBlock.highlightedColor = new Color(45f / 255f, 165f / 255f, 217f / 255f);
                colorBlock.pressedColor = new Color(45f / 255f, 165f / 255f, 217f / 255f);
                colorBlock.disabledColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 128f / 255f);
                Label.text = LanguageHelper.GetLanguage(23);
                Label.color = new Color(1, 1, 1);
                break;
            case BuyTypeManager.Purchase:
                colorBlock.normalColor = new Color(52f / 255f, 178f / 255f, 239f / 255f);
                colorBlock.highlightedColor = new Color(45f / 255f, 165f / 255f, 217f / 255f);
                colorBlock.pressedColor = new Color(45f / 255f, 165f / 255f, 217f / 255f);
                colorBlock.disabledColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 128f / 255f);
                Label.text = LanguageHelper.GetLanguage(24);
                Label.color = new Color(1, 1, 1);
                break;
            // Any BuyState not listed above is styled exactly like Purchase, including the same
            // language entry 24.
            default:
                colorBlock.normalColor = new Color(52f / 255f, 178f / 255f, 239f / 255f);
                colorBlock.highlightedColor = new Color(45f / 255f, 165f / 255f, 217f / 255f);
                colorBlock.pressedColor = new Color(45f / 255f, 165f / 255f, 217f / 255f);
                colorBlock.disabledColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 128f / 255f);
                Label.text = LanguageHelper.GetLanguage(24);
                Label.color = new Color(1, 1, 1);
                break;
        }
        // This must come after the switch. A default ColorBlock has a multiplier of 0, and Unity
        // multiplies every tint by it, so leaving it unset would zero every colour on the button.
        colorBlock.colorMultiplier = 1;
        // ColorBlock is a struct, so the finished copy must be assigned back to the button's
        // colors property before the change shows.
        m_CollocationMonomerCommodityAttribute.CMCAttribute_button.colors = colorBlock;
    }

    /// <summary>
    /// Syncs the prescription part of the order with the panel. When either the myopic or the
    /// hyperopia toggle is on, it marks the data as filled in, enables every prescription control
    /// and copies each dropdown's current selection into the order. When both toggles are off, it
    /// clears the flags, disables the controls and moves the item back to Purchase. Each dropdown's
    /// own value is read, not an event argument, so every call rewrites the whole set from the
    /// panel's current state.
    /// </summary>
    private void CollocationMonomerCommodityAttribute_optometry_data_FillIn_WaitforOptometry_event(CommodityEntity_CollocationMonomer collocationMonomer)
    {
        // Either toggle counts as filled in. If both are on, is_myopic becomes true because only
        // the myopic toggle is read; hyperopia alone yields false.
        if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Myopic.isOn || m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Hyperopia.isOn)
        {
            collocationMonomer.collocationMonomer_OrderAttribute.is_fillin = true;//已填写验光数据
            collocationMonomer.collocationMonomer_OrderAttribute.is_myopic = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Myopic.isOn ? true : false;
            // Every control is enabled regardless of item type or has_cyl, even though some of
            // their values are copied below only under those conditions.
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.interactable = true;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.interactable = true;

            // Sphere values for both eyes are copied for every item type. A blank option clears
            // the stored value rather than keeping the old one.
            if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.value].text.Trim() != string.Empty)
            {
                collocationMonomer.collocationMonomer_OrderAttribute.r_sph = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.value].text;
            }
            else
            {
                collocationMonomer.collocationMonomer_OrderAttribute.r_sph = string.Empty;
            }
            if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.value].text.Trim() != string.Empty)
            {
                collocationMonomer.collocationMonomer_OrderAttribute.l_sph = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.value].text;
            }
            else
            {
                collocationMonomer.collocationMonomer_OrderAttribute.l_sph = string.Empty;
            }

            // PD, the paired right/left fields, PV and the remarks are copied only for these four
            // entity types. For any other type, those order fields keep whatever they held before
            // this call.
            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
            {
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.pd = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.pd = string.Empty;
                }

                // MPD, MPV, CV, NL, CC, Strabismus and PMS each come as a right and left pair,
                // written to the r_ and l_ fields; PV is a single value.
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_mpd = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_mpd = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_mpd = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_mpd = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_mpv = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_mpv = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_mpv = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_mpv = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.pv = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.pv = string.Empty;
                }
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_cv = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_cv = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_cv = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_cv = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_nl = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_nl = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_nl = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_nl = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_cc = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_cc = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_cc = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_cc = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_strabismus = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_strabismus = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_strabismus = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_strabismus = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_pms = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_pms = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_pms = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_pms = string.Empty;
                }

                // Remarks follow the same blank rule, using the input field's text. Text with
                // content is kept untrimmed, including any surrounding spaces.
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.remarks = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.remarks = string.Empty;
                }
            }

            // The cyl and aixs fields for both eyes are copied only when the order attribute's
            // has_cyl flag is set. Otherwise r_cyl, l_cyl, r_aixs and l_aixs are left as they
            // were, even though their dropdowns were enabled above.
            if (collocationMonomer.collocationMonomer_OrderAttribute.has_cyl)
            {
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_cyl = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_cyl = string.Empty;
                }
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_cyl = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_cyl = string.Empty;
                }

                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_aixs = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_aixs = string.Empty;
                }
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.value].text.Trim() != string.Empty)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_aixs = m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.options[m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.value].text;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_aixs = string.Empty;
                }
            }
            // A StockNo item keeps the prescription data just copied but stops here.
            // ValueChanged_event is not called and the button style is not refreshed.
            if (collocationMonomer.collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo)
            {
                return;
            }
            // Only the filled-in path notifies ValueChanged_event, and it does so after all order
            // fields have been updated. Turning both toggles off does not call it.
            ValueChanged_event(collocationMonomer);
        }
        else
        {
            // Turning both toggles off clears the two flags and disables the controls. The
            // prescription values already stored in the order attribute are not cleared.
            collocationMonomer.collocationMonomer_OrderAttribute.is_fillin = false;//未填写验光数据
            collocationMonomer.collocationMonomer_OrderAttribute.is_myopic = false;
            // This disable list covers the same controls as the enable list above, in a slightly
            // different order. A control added to one list has to be added to the other.
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.interactable = false;
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.interactable = false;

            // A StockNo item is left as StockNo with its button untouched. Any other state,
            // including MustNot or Customized, is reset to Purchase when no prescription is given.
            if (collocationMonomer.collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo)
            { return; }
            else
            {
                collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.Purchase;
            }
        }
        // This can only be true if ValueChanged_event set StockNo. Both branches above already
        // return on StockNo before reaching this point, and the off branch sets Purchase
        // otherwise.
        if (collocationMonomer.collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo)
        {
            return;
        }
        // Restyles the head button from the final BuyState. For example, turning both toggles off
        // on a Customized item leaves the state as Purchase, so the button gets the Purchase tints
        // and language entry 24.
        CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
    }
    #endregion
}
