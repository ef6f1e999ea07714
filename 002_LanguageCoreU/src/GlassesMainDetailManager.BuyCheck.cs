/*
 * Decides whether the glasses detail page may sell the current selection. It also sets the buy
 * buttons' enabled state and label whenever a dropdown changes. The selected colour's stock is
 * checked first, and zero stock ends the method with a sold-out state. Otherwise, when limit data
 * exist and one of the two optometry toggles is on, the four dropdown captions are parsed and
 * compared with the diopter and astigmatism ranges. The code treats 10000 as unset for both bounds
 * and parsed values. The outcome is stored in BuyType, and the two buttons and the LanguageText
 * label are updated to match.
 */
using UnityEngine;
using UnityEngine.UI;
using LanguageCoreU;

public partial class GlassesMainDetailManager : MonoBehaviour
{
    public void ValueChanged_dropdown()
    {
        // For either TARSIER system type the method returns at once, leaving the buttons and
        // BuyType as they were.
        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
            return;

        // Each label change below sets this key and fallback value and the visible Text together,
        // so the three always describe the same state.
        LanguageText _sTL = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
        Text Shop_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();

        // The stock check applies only when a colour list exists, is non-empty and
        // select_color_index is inside it. With 3 colours and index 3 it is skipped and the limit
        // checks run instead.
        if (MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray != null && MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray.Count != 0 && select_color_index < MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray.Count && MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
        {
            // The cart button is changed only while it is active and enabled. The buy-now button
            // is always changed.
            if (ShopCartButton.isActiveAndEnabled)
            {
                ShopCartButton.interactable = false;
            }
            PromptlyBuyItNowButton.interactable = false;
            _sTL.Key = "Main.Detail.SoldOut";
            _sTL.InitializeValue = "已售罄";
            Shop_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
            Shop_Text.color = new Color(0.6f, 0.6f, 0.6f);

            // Returning here skips the prescription checks, so sold-out takes priority over any
            // range result.
            BuyType = BuyTypeManager.MustNot;
            return;
        }

        // When has_limit_data is false, nothing after the stock check runs, and the buttons keep
        // their previous state.
        if (has_limit_data)
        {
            if (OptometryData_Myopic.isOn || OptometryData_Hyperopia.isOn)
            {
                // CS starts as Purchase and can only drop to MustNot. Each later check tests CS
                // first, so the first failing value stops further parsing.
                BuyTypeManager CS = BuyTypeManager.Purchase;

                // Degrees are checked only when neither bound equals 10000. If either bound is
                // unset, every degree value is accepted.
                if (rd_lower_limit_main != 10000 && rd_upper_limit_main != 10000)
                {
                    //左眼
                    if (CS != BuyTypeManager.MustNot)
                    {
                        float _LeftEye_Degrees = 10000;
                        // If parsing fails, the value is set back to 10000, so a non-numeric
                        // caption skips the check.
                        if (!float.TryParse(LeftEye_Degrees_dropdown.captionText.text, out _LeftEye_Degrees))
                            _LeftEye_Degrees = 10000;

                        // A caption that fails to parse or parses to exactly 10000 skips the check.
                        if (_LeftEye_Degrees != 10000)
                        {
                            // Both bounds are inclusive. With limits -600 and 0, a caption of
                            // "-600" passes and "-625" sets MustNot.
                            if (_LeftEye_Degrees < rd_lower_limit_main || _LeftEye_Degrees > rd_upper_limit_main)
                            {
                                CS = BuyTypeManager.MustNot;
                            }
                        }
                    }
                    //右眼
                    if (CS != BuyTypeManager.MustNot)
                    {
                        float _RightEye_Degrees = 10000;
                        if (!float.TryParse(RightEye_Degrees_dropdown.captionText.text, out _RightEye_Degrees))
                            _RightEye_Degrees = 10000;

                        if (_RightEye_Degrees != 10000)
                        {
                            if (_RightEye_Degrees < rd_lower_limit_main || _RightEye_Degrees > rd_upper_limit_main)
                            {
                                CS = BuyTypeManager.MustNot;
                            }
                        }
                    }
                }
                else
                {
                }
                // The astigmatism ranges follow the same rules and are skipped entirely once the
                // degree check has already failed.
                if (CS != BuyTypeManager.MustNot && as_lower_limit_main != 10000 && as_upper_limit_main != 10000)
                {
                    //左眼
                    if (CS != BuyTypeManager.MustNot)
                    {
                        float _LeftEye_Astigmatism = 10000;
                        if (!float.TryParse(LeftEye_Astigmatism_dropdown.captionText.text, out _LeftEye_Astigmatism))
                            _LeftEye_Astigmatism = 10000;

                        if (_LeftEye_Astigmatism != 10000)
                        {
                            if (_LeftEye_Astigmatism < as_lower_limit_main || _LeftEye_Astigmatism > as_upper_limit_main)
                            {
                                CS = BuyTypeManager.MustNot;
                            }
                        }
                    }
                    //右眼
                    if (CS != BuyTypeManager.MustNot)
                    {
                        float _RightEye_Astigmatism = 10000;
                        if (!float.TryParse(RightEye_Astigmatism_dropdown.captionText.text, out _RightEye_Astigmatism))
                            _RightEye_Astigmatism = 10000;

                        if (_RightEye_Astigmatism != 10000)
                        {
                            if (_RightEye_Astigmatism < as_lower_limit_main || _RightEye_Astigmatism > as_upper_limit_main)
                            {
                                CS = BuyTypeManager.MustNot;
                            }
                        }
                    }
                }
                else
                {
                }

                if (CS == BuyTypeManager.Purchase)
                {
                    BuyType = BuyTypeManager.Purchase;

                    if (ShopCartButton.isActiveAndEnabled)
                    {
                        ShopCartButton.interactable = true;
                    }
                    PromptlyBuyItNowButton.interactable = true;
                    _sTL.Key = "Main.Detail.BuyItNow";
                    _sTL.InitializeValue = "立即购买";
                    Shop_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                    Shop_Text.color = Color.white;
                }
                else if (CS == BuyTypeManager.MustNot)
                {
                    BuyType = BuyTypeManager.MustNot;

                    if (ShopCartButton.isActiveAndEnabled)
                    {
                        ShopCartButton.interactable = false;
                    }
                    PromptlyBuyItNowButton.interactable = false;

                    // With glasses_hasLen false, a failed check still shows the buy-now label,
                    // only greyed. Otherwise the BuyItNowDoNot text replaces it.
                    if (!glasses_hasLen)
                    {
                        _sTL.Key = "Main.Detail.BuyItNow";
                        _sTL.InitializeValue = "立即购买";
                        Shop_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                        Shop_Text.color = new Color(0.6f, 0.6f, 0.6f);
                    }
                    else
                    {
                        _sTL.Key = "Main.Detail.BuyItNowDoNot";
                        _sTL.InitializeValue = "不符合，请考虑定制";
                        Shop_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNowDoNot", "不符合，请考虑定制");
                        Shop_Text.color = new Color(0.6f, 0.6f, 0.6f);
                    }
                }
                else
                {
                }
            }
            else
            {
                // With neither optometry toggle on there is no prescription to check, so buying is
                // enabled as long as stock allowed it.
                BuyType = BuyTypeManager.Purchase;

                if (ShopCartButton.isActiveAndEnabled)
                {
                    ShopCartButton.interactable = true;
                }
                PromptlyBuyItNowButton.interactable = true;
                _sTL.Key = "Main.Detail.BuyItNow";
                _sTL.InitializeValue = "立即购买";
                Shop_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                Shop_Text.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Apart from the TARSIER guard, this handler has no effect.
    /// </summary>
    public void ValueChanged_pd_dropdown()
    {
        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
            return;
    }
}
