/*
 * Refreshes the localized text on the glasses detail screen whenever the language changes, and
 * stops listening for those changes when the component is disabled. The refresh first rewrites one
 * of two limit panels, chosen by the current commodity system type, then rebuilds the statistics
 * line for sunglasses, myopia glasses or functional glasses. Both parts read state held on the
 * partial class, such as the limit values, the selected color index and the panel references. It
 * ends by re-running the remarks input handler with an empty string.
 */
using UnityEngine;
using UnityEngine.UI;
using LanguageCoreU;

/// <summary>
/// 眼镜--眼镜主界面--眼镜详细
/// </summary>
public partial class GlassesMainDetailManager : MonoBehaviour {
    /// <summary>
    /// Handler for LanguageCore.reqLanguageUpdate; it stores the new language and rebuilds every
    /// language-dependent label from cached fields rather than reloading data.
    /// </summary>
    private void reqLanguageUpdate() {
        // Cached so other parts of the class can compare or use the current language without going
        // back to LanguageCore.
        language = LanguageCore.Instance.Language.language;
        // Runs only when exactly one of the two limit panels is active (an exclusive-or written
        // out in full) and limit data exists; if both or neither are shown, the limit text is left
        // as it is.
        if (((LimitDataPanel.activeSelf && !LuminosityPanel.activeSelf) || (!LimitDataPanel.activeSelf && LuminosityPanel.activeSelf))
           &&has_limit_data) {
            // TARSIER_TRUE and NONE use the range panel with lower and upper bounds; every other
            // system type uses the luminosity panel, which shows lower limits only.
            if(current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE) {
                if (LuminosityPanel != null) {
                    LuminosityPanel.SetActive(false);
                }
                // A limit equal to 10000 is printed as " / " instead of a number, e.g. rd lower 0
                // and rd upper 10000 give text101 + "0~ / ".
                if (LimitDataPanel != null && LimitDataPanel.activeSelf) {
                    // Builds three "label lower~upper" pairs, for keys 101, 102 and 103, joined by
                    // a full-width comma; the first Text found under the panel receives the whole
                    // string.
                    LimitDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (rd_lower_limit_main != 10000 ? rd_lower_limit_main + string.Empty : " / ") + "~" + (rd_upper_limit_main != 10000 ? rd_upper_limit_main + string.Empty : " / ")
                                                                                                        + "，" + LanguageHelper.GetLanguage(102) + (as_lower_limit_main != 10000 ? as_lower_limit_main + string.Empty : " / ") + "~" + (as_upper_limit_main != 10000 ? as_upper_limit_main + string.Empty : " / ")
                                                                                                        + "，" + LanguageHelper.GetLanguage(103) + (axial_lower_limit_main != 10000 ? axial_lower_limit_main + string.Empty : " / ") + "~" + (axial_upper_limit_main != 10000 ? axial_upper_limit_main + string.Empty : " / ");
                }
            } else {
                // The panel is filled only if it is active; an inactive luminosity panel keeps its
                // old text.
                if(LuminosityPanel != null && LuminosityPanel.activeSelf) {
                    // Only the *_lower_limit_main values are shown here, each with the same
                    // 10000-to-" / " substitution as the range panel.
                    LuminosityPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (rd_lower_limit_main != 10000 ? rd_lower_limit_main + string.Empty : " / ") +"，" + LanguageHelper.GetLanguage(102) + (as_lower_limit_main != 10000 ? as_lower_limit_main + string.Empty : " / ") 
                                                                                                        + "，" + LanguageHelper.GetLanguage(103) + (axial_lower_limit_main != 10000 ? axial_lower_limit_main + string.Empty : " / ");
                }
                // Hiding the range panel here keeps only one of the two panels visible after the
                // switch.
                if(LimitDataPanel != null) {
                    LimitDataPanel.SetActive(false);
                }
            }
        }
        // With no current commodity entity, the statistics text is not touched.
        if (MainManager.Instance.CommodityEntity != null) {
            // The three branches below repeat the same logic for different entity classes; any
            // change to the text format has to be made in all three.
            if (MainManager.Instance.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses) {
                // The 'as' cast yields null if the stored object is not really this class, and the
                // null check below then skips the update.
                CommodityEntity_Sunglasses temp = MainManager.Instance.CommodityEntity as CommodityEntity_Sunglasses;
                if (temp != null) {
                    // Stock is read only when the color list is non-empty and the selected index
                    // is below its count; otherwise stock shows as " - ".
                    if (temp.commodityEntityDetail.colorArray != null && temp.commodityEntityDetail.colorArray.Count > 0 && select_color_index < temp.commodityEntityDetail.colorArray.Count) {
                        // A stock of -1 is rendered as " - " rather than printed as a number.
                        if (temp.commodityEntityDetail.colorArray[select_color_index].stock != -1) {
                            // Without sellCountActive the line is try-on count (key 82) plus stock
                            // (key 81); with it, the sell count (key 80) is put in front.
                            if (!MainManager.Instance.sellCountActive) {
                                // Example: try_on 12 and stock 5 give text82 + "12  " + text81 +
                                // "5".
                                StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + temp.commodityEntityDetail.colorArray[select_color_index].stock;
                            } else {
                                StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + temp.sell_count + "  " + LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + temp.commodityEntityDetail.colorArray[select_color_index].stock;
                            }
                        } else {
                            if (!MainManager.Instance.sellCountActive) {
                                // Same layout as the numeric case, with " - " in place of the
                                // stock value.
                                StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + " - ";
                            } else {
                                StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + temp.sell_count + "  " + LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + " - ";
                            }
                        }
                    } else {
                        // Reached when there are no colors or the selected index is too large, so
                        // no stock value is looked up.
                        if (!MainManager.Instance.sellCountActive) {
                            StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + " - ";
                        } else {
                            StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + temp.sell_count + "  " + LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + " - ";
                        }
                    }
                }
            } else if (MainManager.Instance.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses) {
                // Same statistics format as the sunglasses branch, read from the myopia glasses
                // entity.
                CommodityEntity_Myopiaglasses temp = MainManager.Instance.CommodityEntity as CommodityEntity_Myopiaglasses;
                if (temp != null) {
                    if (temp.commodityEntityDetail.colorArray != null && temp.commodityEntityDetail.colorArray.Count > 0 && select_color_index < temp.commodityEntityDetail.colorArray.Count) {
                        // Stock of -1 again shows as " - ".
                        if (temp.commodityEntityDetail.colorArray[select_color_index].stock != -1) {
                            if (!MainManager.Instance.sellCountActive) {
                                StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + temp.commodityEntityDetail.colorArray[select_color_index].stock;
                            } else {
                                StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + temp.sell_count + "  " + LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + temp.commodityEntityDetail.colorArray[select_color_index].stock;
                            }
                        } else {
                            if (!MainManager.Instance.sellCountActive) {
                                StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + " - ";
                            } else {
                                StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + temp.sell_count + "  " + LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + " - ";
                            }
                        }
                    } else {
                        if (!MainManager.Instance.sellCountActive) {
                            StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + " - ";
                        } else {
                            StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + temp.sell_count + "  " + LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + " - ";
                        }
                    }
                }
            } else if (MainManager.Instance.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses) {
                // Same statistics format again, for functional glasses; entities of any other type
                // leave the statistics text unchanged.
                CommodityEntity_Functionalglasses temp = MainManager.Instance.CommodityEntity as CommodityEntity_Functionalglasses;
                if (temp != null) {
                    // Same bounds check on the color list and the selected index as the two
                    // branches above.
                    if (temp.commodityEntityDetail.colorArray != null && temp.commodityEntityDetail.colorArray.Count > 0 && select_color_index < temp.commodityEntityDetail.colorArray.Count) {
                        if (temp.commodityEntityDetail.colorArray[select_color_index].stock != -1) {
                            if (!MainManager.Instance.sellCountActive) {
                                StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + temp.commodityEntityDetail.colorArray[select_color_index].stock;
                            } else {
                                StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + temp.sell_count + "  " + LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + temp.commodityEntityDetail.colorArray[select_color_index].stock;
                            }
                        } else {
                            if (!MainManager.Instance.sellCountActive) {
                                StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + " - ";
                            } else {
                                StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + temp.sell_count + "  " + LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + " - ";
                            }
                        }
                    } else {
                        if (!MainManager.Instance.sellCountActive) {
                            StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + " - ";
                        } else {
                            StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + temp.sell_count + "  " + LanguageHelper.GetLanguage(82) + temp.try_on + "  " + LanguageHelper.GetLanguage(81) + " - ";
                        }
                    }
                }
            }
        }
        // 备注词删除判断
        RemarksInputField_onValueChanged(string.Empty);
    }
    /// <summary>
    /// Removes the handler so that language changes no longer rewrite this screen's labels while it
    /// is disabled.
    /// </summary>
    private void OnDisable() {
        LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
    }
}
