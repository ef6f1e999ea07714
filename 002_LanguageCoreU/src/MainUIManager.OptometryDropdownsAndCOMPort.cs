/*
 * Keeps an eyeglass order's prescription fields in step with the dropdowns and input field that
 * edit them, and works out whether the item can be bought as entered. Each handler copies the
 * selected option's text into the monomer's order attribute. A text that is empty or only
 * whitespace is stored as an empty string. The sphere, cylinder and axis handlers then call
 * ValueChanged_event to rebuild BuyState and refresh the header button from the new state. The
 * same partial class also shows and hides the update-log panel, fills the serial-port picker, and
 * opens the chosen port, saving its number to COM.txt under StreamingAssets.
 */
using LanguageCoreU;
using LitJson;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public partial class MainUIManager : MonoBehaviour
{
    //球镜下拉
    private void CollocationMonomerCommodityAttribute_optometry_data_DegressDropdown_event(int _index, CommodityEntity_CollocationMonomer collocationMonomer, int value) {
        // _index selects which eye's dropdown and field are used. Any value other than 1 or 2
        // changes nothing.
        if (_index == 1) {//右眼
            // The check uses the trimmed text, but the stored value is the untrimmed option text.
            // So " -1.00" would be saved with its leading space.
            if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.options[value].text.Trim() != string.Empty) {
                collocationMonomer.collocationMonomer_OrderAttribute.r_sph =
                m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.options[value].text;
            }
            else {
                collocationMonomer.collocationMonomer_OrderAttribute.r_sph = string.Empty;
            }

            // An item with BuyState StockNo keeps that state: the new sphere value is saved, but
            // purchase status is neither recomputed nor redrawn.
            if (collocationMonomer.collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo) {
                return;
            }
            // BuyState must be recomputed before the header button is refreshed, because the
            // button is drawn from the state this call writes.
            ValueChanged_event(collocationMonomer);
            //更新采购状态
            CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);

        } else if (_index == 2) {//左眼
            // Same flow as the right eye, but it writes l_sph and reads the left dropdown.
            if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.options[value].text.Trim() != string.Empty) {
                collocationMonomer.collocationMonomer_OrderAttribute.l_sph =
                m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.options[value].text;
            }
            else {
                collocationMonomer.collocationMonomer_OrderAttribute.l_sph = string.Empty;
            }

            if (collocationMonomer.collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo) {
                return;
            }
            ValueChanged_event(collocationMonomer);
            //更新采购状态
            CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
        }
    }

    //瞳距下拉
    private void CollocationMonomerCommodityAttribute_optometry_data_PDDropdown_event(CommodityEntity_CollocationMonomer collocationMonomer, int value) {
        // Pupillary distance takes no part in the purchase check, so this handler only stores the
        // value and neither recomputes nor redraws BuyState.
        if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.options[value].text.Trim() != string.Empty) {
            collocationMonomer.collocationMonomer_OrderAttribute.pd =
            m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.options[value].text;
        }
        else {
            collocationMonomer.collocationMonomer_OrderAttribute.pd = string.Empty;
        }
    }

    //更多数据下拉
    private void CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event(string dropdownName, CommodityEntity_CollocationMonomer collocationMonomer, int value) {
        // dropdownName is the order-attribute field name the caller passes in. A name that matches
        // no case leaves the order unchanged.
        switch (dropdownName) {
            case "r_mpd":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_mpd =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_mpd = string.Empty;
                }
                break;
            case "l_mpd":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_mpd =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_mpd = string.Empty;
                }
                break;
            case "r_mpv":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_mpv =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_mpv = string.Empty;
                }
                break;
            case "l_mpv":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_mpv =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_mpv = string.Empty;
                }
                break;
            case "pv":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.pv =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.pv = string.Empty;
                }
                break;
            case "r_cv":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_cv =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_cv = string.Empty;
                }
                break;
            case "l_cv":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_cv =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_cv = string.Empty;
                }
                break;
            case "r_nl":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_nl =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_nl = string.Empty;
                }
                break;
            case "l_nl":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_nl =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_nl = string.Empty;
                }
                break;
            case "r_cc":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_cc =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_cc = string.Empty;
                }
                break;
            case "l_cc":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_cc =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_cc = string.Empty;
                }
                break;
            case "r_strabismus":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_strabismus =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_strabismus = string.Empty;
                }
                break;
            case "l_strabismus":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_strabismus =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_strabismus = string.Empty;
                }
                break;
            case "r_pms":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_pms =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.r_pms = string.Empty;
                }
                break;
            case "l_pms":
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.options[value].text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_pms =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.options[value].text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.l_pms = string.Empty;
                }
                break;
            case "remarks":
                // In the remarks case, text comes from the input field and the value argument is
                // ignored.
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.text.Trim() != string.Empty) {
                    collocationMonomer.collocationMonomer_OrderAttribute.remarks =
                    m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.text;
                }
                else {
                    collocationMonomer.collocationMonomer_OrderAttribute.remarks = string.Empty;
                }

                // When the field is empty, the tip shows the allowed length range. Otherwise it
                // shows how many of the 60 characters are left.
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.text == string.Empty) {
                    // Any language other than "Chinese" gets the English tip.
                    if (LanguageCore.Instance.Language.language == "Chinese") {
                        m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksTips.text = "(可输入0~60字)";
                    }
                    else {
                        m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksTips.text = "(You can enter 0~60 characters)";
                    }
                }
                else {
                    if (LanguageCore.Instance.Language.language == "Chinese") {
                        // For example, 45 characters typed gives 60 - 45 = 15 in the tip.
                        m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksTips.text = "还可以输入" + (60 - m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.text.Length) + "字";
                    }
                    else {
                        m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksTips.text = "You can still enter " + (60 - m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.text.Length) + " characters";
                    }

                }
                break;
        }
    }

    //散光下拉
    private void CollocationMonomerCommodityAttribute_optometry_data_AstigmatismDropdown_event(int _index, CommodityEntity_CollocationMonomer collocationMonomer, int value) {
        // Mirrors the sphere handler, but writes r_cyl or l_cyl. Cylinder values feed both
        // cylinder branches of ValueChanged_event.
        if (_index == 1) {//右眼
            if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.options[value].text.Trim() != string.Empty) {
                collocationMonomer.collocationMonomer_OrderAttribute.r_cyl =
                m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.options[value].text;
            }
            else {
                collocationMonomer.collocationMonomer_OrderAttribute.r_cyl = string.Empty;
            }


            // StockNo items keep their state after the cylinder value is saved.
            if (collocationMonomer.collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo) {
                return;
            }
            ValueChanged_event(collocationMonomer);
            //更新采购状态
            CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);

        } else if (_index == 2) {//左眼
            if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.options[value].text.Trim() != string.Empty) {
                collocationMonomer.collocationMonomer_OrderAttribute.l_cyl =
                m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.options[value].text;
            }
            else {
                collocationMonomer.collocationMonomer_OrderAttribute.l_cyl = string.Empty;
            }

            if (collocationMonomer.collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo) {
                return;
            }
            ValueChanged_event(collocationMonomer);
            //更新采购状态
            CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);

        }
    }

    //轴向下拉
    private void CollocationMonomerCommodityAttribute_optometry_data_AxialDropdown_event(int _index, CommodityEntity_CollocationMonomer collocationMonomer, int value) {
        // Writes r_aixs or l_aixs, then reruns the same purchase check. That check reads only the
        // sphere and cylinder fields, so the state it produces depends on those fields.
        if (_index == 1) {//右眼
            if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.options[value].text.Trim() != string.Empty) {
                collocationMonomer.collocationMonomer_OrderAttribute.r_aixs =
                m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.options[value].text;
            }
            else {
                collocationMonomer.collocationMonomer_OrderAttribute.r_aixs = string.Empty;
            }


            if (collocationMonomer.collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo) {
                return;
            }
            ValueChanged_event(collocationMonomer);
            //更新采购状态
            CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);


        } else if (_index == 2) {//左眼
            if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.options[value].text.Trim() != string.Empty) {
                collocationMonomer.collocationMonomer_OrderAttribute.l_aixs =
                m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.options[value].text;
            }
            else {
                collocationMonomer.collocationMonomer_OrderAttribute.l_aixs = string.Empty;
            }


            if (collocationMonomer.collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo) {
                return;
            }
            ValueChanged_event(collocationMonomer);
            //更新采购状态
            CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);

        }
    }
    
    //球镜、散光数值变更时重新检测采购状态
    private void ValueChanged_event(CommodityEntity_CollocationMonomer collocationMonomer) {
        // This guard also covers callers that skip their own StockNo check, so a StockNo state is
        // never overwritten here.
        if (collocationMonomer.collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo) {
            return;
        }

        // The state is rebuilt from Purchase on every call rather than adjusted from the old one.
        // An order that was MustNot goes back to Purchase once every checked value is within
        // limits.
        BuyTypeManager buyTypeManager = BuyTypeManager.Purchase;
        // A limit of 10000 means no sphere range is set, and the range check is skipped when
        // either limit has that value.
        if (collocationMonomer.rd_lower_limit != 10000f && collocationMonomer.rd_upper_limit != 10000f) {
            #region 数据检查
            if (buyTypeManager != BuyTypeManager.MustNot) {
                // When a parse fails, degress is reset to 10000, so an empty or non-numeric field
                // is not range-checked.
                float degress = 10000f;
                // A failed parse puts the 10000 marker back, and the next line skips it, so an
                // empty sphere never changes the state.
                if (!float.TryParse(collocationMonomer.collocationMonomer_OrderAttribute.l_sph, out degress)) degress = 10000f;
                if (degress != 10000f) {
                    // Worked example: limits -6 to 0 with l_sph "-8.00" gives -8 < -6, which is
                    // out of range.
                    if (degress < collocationMonomer.rd_lower_limit || degress > collocationMonomer.rd_upper_limit) {
                        // For these three types, an out-of-range sphere always blocks purchase,
                        // whatever the customization flag says.
                        if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses ||
                             collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                            collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses) {

                            buyTypeManager = BuyTypeManager.MustNot;
                        }
                        else {
                            // For other types, customization "0" blocks purchase. Any other value
                            // allows a customized order instead.
                            if (collocationMonomer.customization == "0") {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                            else {
                                buyTypeManager = BuyTypeManager.Customized;
                            }
                        }

                    }
                }
            }

            // The right eye is checked only if the left eye did not already block purchase. A
            // right-eye result overwrites a left-eye Customized, for example a Customized result
            // can become MustNot.
            if (buyTypeManager != BuyTypeManager.MustNot) {
                float degress = 10000f;
                if (!float.TryParse(collocationMonomer.collocationMonomer_OrderAttribute.r_sph, out degress)) degress = 10000f;
                if (degress != 10000f) {
                    if (degress < collocationMonomer.rd_lower_limit || degress > collocationMonomer.rd_upper_limit) {
                        if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses ||
                             collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                            collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses) {

                            buyTypeManager = BuyTypeManager.MustNot;
                        }
                        else {
                            if (collocationMonomer.customization == "0") {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                            else {
                                buyTypeManager = BuyTypeManager.Customized;
                            }
                        }
                    }
                }
            }
            #endregion
        }
        // Cylinder rules apply only when the order has a cylinder field.
        if (collocationMonomer.collocationMonomer_OrderAttribute.has_cyl) {
            // For these two types, the limits are not consulted: any nonzero cylinder means a
            // customized order, or a blocked one when customization is "0".
            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses||
                collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses) {
                if (buyTypeManager != BuyTypeManager.MustNot) {
                    float cyl = 10000f;
                    // On failure, float.TryParse sets cyl to 0, not 10000. An empty or non-numeric
                    // l_cyl is therefore skipped by the nonzero test below.
                    float.TryParse(collocationMonomer.collocationMonomer_OrderAttribute.l_cyl, out cyl);
                    // Example: l_cyl "-0.50" with customization "1" gives Customized, and "0.00"
                    // leaves the state unchanged.
                    if (cyl != 10000f && cyl!=0) {
                        if (collocationMonomer.customization == "0") {
                            buyTypeManager = BuyTypeManager.MustNot;
                        }
                        else {
                            buyTypeManager = BuyTypeManager.Customized;
                        }
                    }
                }
                if (buyTypeManager != BuyTypeManager.MustNot) {
                    float cyl = 10000f;
                    // Same rule for the right eye. It runs only while the state is not yet
                    // MustNot.
                    float.TryParse(collocationMonomer.collocationMonomer_OrderAttribute.r_cyl, out cyl);
                    if (cyl != 10000f && cyl != 0) {
                        if (collocationMonomer.customization == "0") {
                            buyTypeManager = BuyTypeManager.MustNot;
                        }
                        else {
                            buyTypeManager = BuyTypeManager.Customized;
                        }
                    }
                }
            }else if(collocationMonomer.as_lower_limit != 10000f && collocationMonomer.as_upper_limit != 10000f) {
                #region 数据检查
                // This branch applies to the other types, and only when both cylinder limits are
                // set. Here a failed parse is reset to 10000 so that it is not range-checked.
                if (buyTypeManager != BuyTypeManager.MustNot) {
                    float cyl = 10000f;
                    if (!float.TryParse(collocationMonomer.collocationMonomer_OrderAttribute.l_cyl, out cyl)) cyl = 10000f;
                    if (cyl != 10000f) {
                        if (cyl < collocationMonomer.as_lower_limit || cyl > collocationMonomer.as_upper_limit) {
                            // Only Entity_Lens can become a customized order for an out-of-range
                            // cylinder. Every other type is blocked outright.
                            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens) {
                                if (collocationMonomer.customization == "0") {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                                else {
                                    buyTypeManager = BuyTypeManager.Customized;
                                }
                            }
                            else {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                        }
                    }
                }

                // The right-eye cylinder is checked only if nothing earlier set MustNot.
                if (buyTypeManager != BuyTypeManager.MustNot) {
                    float cyl = 10000f;
                    if (!float.TryParse(collocationMonomer.collocationMonomer_OrderAttribute.r_cyl, out cyl)) cyl = 10000f;
                    if (cyl != 10000f) {
                        if (cyl < collocationMonomer.as_lower_limit || cyl > collocationMonomer.as_upper_limit) {
                            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens) {
                                if (collocationMonomer.customization == "0") {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                                else {
                                    buyTypeManager = BuyTypeManager.Customized;
                                }
                            }
                            else {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                        }
                    }
                }
                #endregion
            }
        }
        // The single write of the result. Callers read BuyState right after this to refresh the
        // header.
        collocationMonomer.collocationMonomer_OrderAttribute.BuyState = buyTypeManager;
    }

    /// <summary>
    /// 显示升级日志
    /// </summary>
    public void showUpdateLog(string remark) {
        // If the panel was never assigned, or was already destroyed by hideUpdateLog, nothing is
        // shown. Unity's equality check treats a destroyed object as null.
        if (UpdateLogPanel != null) {
            UpdateLogPanel.gameObject.SetActive(true);
            // The first Text under the scroll content serves as the template for each log line.
            ScrollRect content = UpdateLogPanel.GetComponentInChildren<ScrollRect>();
            Text remarkText = content.content.GetComponentInChildren<Text>();
            // Each '|' starts a new line in the log. For example, "Fix A|Fix B" produces two Text
            // items.
            string[] remarkArr = remark.Split(new char[] { '|' });
            if (remarkArr != null && remarkArr.Length > 0) {
                for (int i = 0; i < remarkArr.Length; i++) {
                    // Every clone is parented to the content, and its scale is reset to one after
                    // reparenting so the copies display at normal size.
                    GameObject remarkItem = Instantiate(remarkText.gameObject) as GameObject;
                    remarkItem.transform.SetParent(content.content.transform);
                    remarkItem.GetComponent<RectTransform>().localScale = Vector3.one;
                    remarkItem.GetComponent<Text>().text = remarkArr[i];
                }
                // Resets the content to its origin so the view starts at the first line. The
                // template is then hidden so it does not show as an extra blank line.
                content.content.localPosition = Vector3.zero;
                remarkText.gameObject.SetActive(false);
            }
            else {
                hideUpdateLog();
            }
        }
    }

    /// <summary>
    /// 隐藏升级日志
    /// </summary>
    public void hideUpdateLog() {
        // The panel object is destroyed, not just hidden. Any later call to showUpdateLog finds it
        // gone.
        UpdateLogPanel.gameObject.SetActive(false);
        Destroy(UpdateLogPanel.gameObject);
    }

    /// <summary>
    /// 获取当前COM
    /// </summary>
    public void OpenCOMSelectPanel(string[] strArr, int selectIndex) {
        COMSelectPanel.SetActive(true);
        // Options are rebuilt from scratch on each call. With a null or empty strArr the list
        // stays empty and no selection is made.
        COMDropdown.options.Clear();
        if (strArr != null && strArr.Length > 0) {
            // isEqaul records that a match was selected, so later names with the same trailing
            // number do not move the selection.
            bool isEqaul = false;
            for (int i = 0; i < strArr.Length; i++) {
                Dropdown.OptionData item_ = new Dropdown.OptionData();
                item_.text = strArr[i];
                COMDropdown.options.Add(item_);
                // This matches the port number at the end of the name, and the first match wins.
                // For example, selectIndex 1 selects "COM1" but not "COM10".
                if (!isEqaul && System.Text.RegularExpressions.Regex.Match(strArr[i], @"\d+$").Value == selectIndex.ToString()) {
                    COMDropdown.value = i;
                    // The caption is written by hand as well as value, so the shown text matches
                    // the rebuilt list.
                    COMDropdown.captionText.text = strArr[i];
                    isEqaul = true;
                }
                // On the last item, if nothing matched, the first port is chosen. For example,
                // ["COM3","COM4"] with selectIndex 5 shows "COM3".
                if (i == (strArr.Length - 1) && !isEqaul) {
                    COMDropdown.value = 0;
                    COMDropdown.captionText.text = strArr[0];
                }
            }
        }
    }

    public void CancelCOMSelectPanel() {
        COMSelectPanel.SetActive(false);
    }

    /// <summary>
    /// Takes the port number from the shown caption, not from the dropdown index, opens that port,
    /// and saves the number so it can be read back later.
    /// </summary>
    public void OkeyCOMSelectPanel() {
        // The port number is the name's trailing digits: "COM7" (Windows) and "/dev/ttyS7" (Mono on
        // Linux) both become 7.
        if (COMDropdown.captionText.text.Trim() != string.Empty && COMDropdown.captionText.text.Length>3) {
            // Length must be over 3, so a caption of just "COM" is rejected before parsing.
            string com_st = System.Text.RegularExpressions.Regex.Match(COMDropdown.captionText.text, @"\d+$").Value;
            int com = -1;
            int.TryParse(com_st,out com);
            // Nothing happens without the communication object. The panel stays open in that case.
            if (com != -1&& MainManager.Instance.pccomm!=null) {
                CancelCOMSelectPanel();
                // The panel is closed before the port is opened, and any exception from opening
                // the port is outside the try block below.
                MainManager.Instance.pccomm.sio_open_COM(com);
                // FileMode.Open throws if COM.txt does not exist. The empty catch then swallows
                // that, so the port stays open but the choice is not saved.
                try {
                    FileStream fs = new
                    FileStream(Application.streamingAssetsPath + "/COM.txt", FileMode.Open, FileAccess.Write);
                    // FileMode.Open with write access does not truncate, so the length is cleared
                    // first. Otherwise a shorter entry would leave bytes from the old one behind.
                    fs.SetLength(0);
                    StreamWriter sw = new StreamWriter(fs);
                    // The file holds one key:value line, for example "electricMachineCom:7".
                    sw.Write("electricMachineCom:" + com);
                    sw.Close();
                    fs.Close();
                }catch {

                }
            }
        }
    }
}
