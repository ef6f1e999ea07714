/*
 * Copies astigmatism (cyl) and axis (r_aixs/l_aixs) selections from the shop-cart attribute
 * panel's four dropdowns into order data. Each handler picks its target from intValue: a length of
 * 2 means the collocation entry at intValue[1] of the commodity entity, and any other length means
 * the commodity's own CommodityOrder, cast according to commodityEntityType. Option text that is
 * blank after trimming is stored as string.Empty, and any other text is stored as shown. After
 * writing, each handler calls ValueChanged_event and then refreshes the panel head buttons from
 * the buy state, unless that state is BuyTypeManager.StockNo. The customized handler writes all
 * four values at once and toggles the dropdowns, while the astigmatism and axis handlers write one
 * side chosen by _index.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public partial class ShopCartManager : MonoBehaviour
{
    #region 购物车属性面板_显示
    /// <summary>
    /// 光度选项数据事件
    /// </summary>
    /// <param name="value"></param>
    private void ShopCartAttributePanel_optometry_data_Customized_event(Commodity_OrderMonomer commodity_OrderMonomer, int[] intValue, bool value)
    {
        // interactable always ends up equal to value, so the if/else only mirrors the flag onto
        // the four dropdowns below.
        bool interactable = true;
        if (value)
        {
            interactable = true;
        }
        else
        {
            interactable = false;
        }
        // Only interactability depends on value; the code below still reads all four dropdowns'
        // current selections and writes them into the order, even when value is false.
        m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.interactable = interactable;
        m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.interactable = interactable;
        m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.interactable = interactable;
        m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.interactable = interactable;
        // A two-element intValue routes the write to a collocation entry, with intValue[1] as its
        // index into collocationMonomer, so that index must be within the array. Any other length,
        // including zero, falls through to the commodity's own order.
        if (intValue.Length == 2)
        {
            // When has_cyl is false on the collocation attribute, none of the four fields is
            // touched, but the buy-state check and the notification below still run.
            if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.has_cyl)
            {
                // Reads the currently selected option through dropdown.value. The check uses
                // trimmed text but stores the untrimmed text: an option "  " trims to "" and
                // stores string.Empty, while "-0.75" is stored as "-0.75".
                if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text.Trim() != string.Empty)
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text;
                }
                else
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl = string.Empty;
                }
                // Left astigmatism follows the same blank-to-empty rule as the right side, reading
                // the left dropdown's current selection.
                if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text.Trim() != string.Empty)
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text;
                }
                else
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl = string.Empty;
                }
                // Right axis value goes into r_aixs, using the same blank check as the cyl fields.
                if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text.Trim() != string.Empty)
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text;
                }
                else
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_aixs = string.Empty;
                }
                // Left axis value goes into l_aixs. After this step all four fields of the
                // collocation attribute reflect the dropdowns.
                if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text.Trim() != string.Empty)
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text;
                }
                else
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_aixs = string.Empty;
                }
            }
            // The buy state is checked only after the values are written, so a StockNo entry keeps
            // the new selections but skips the change notification and the head-button refresh.
            if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo)
            {
                return;
            }
            // Called with the same commodity and intValue pair so that the receiving code can
            // locate the collocation entry that just changed.
            ValueChanged_event(commodity_OrderMonomer, intValue);
            // The head buttons are refreshed from the collocation entry's own BuyState, not from
            // the commodity's BuyState.
            ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState);
        }
        else
        {

            // Frame, myopia and functional glasses share the CommodityOrder_Frame branch. These
            // types always get all four fields written, with no has_cyl check.
            if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses
                 || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
            {
                // The as-cast expects CommodityOrder to be a CommodityOrder_Frame for these entity
                // types, because the fields are then written through it directly.
                CommodityOrder_Frame _CommodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                // Same trimmed-blank rule as the collocation branch, applied to the frame order's
                // right cyl.
                if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text.Trim() != string.Empty)
                {
                    _CommodityOrder_Frame.r_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text;
                }
                else
                {
                    _CommodityOrder_Frame.r_cyl = string.Empty;
                }
                if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text.Trim() != string.Empty)
                {
                    _CommodityOrder_Frame.l_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text;
                }
                else
                {
                    _CommodityOrder_Frame.l_cyl = string.Empty;
                }
                if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text.Trim() != string.Empty)
                {
                    _CommodityOrder_Frame.r_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text;
                }
                else
                {
                    _CommodityOrder_Frame.r_aixs = string.Empty;
                }
                if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text.Trim() != string.Empty)
                {
                    _CommodityOrder_Frame.l_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text;
                }
                else
                {
                    _CommodityOrder_Frame.l_aixs = string.Empty;
                }
            }
            else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
            {
                // Transparent and beauty glasses store their prescription in a
                // CommodityOrder_Invisibleglasses, which this branch expects CommodityOrder to be.
                CommodityOrder_Invisibleglasses _commodityOrder_invisibleglasses = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
                // For invisible glasses the four fields are written only when the order's has_cyl
                // is set. Otherwise nothing is written, yet the notification below still runs
                // unless the order is StockNo.
                if (_commodityOrder_invisibleglasses.has_cyl)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text.Trim() != string.Empty)
                    {
                        _commodityOrder_invisibleglasses.r_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text;
                    }
                    else
                    {
                        _commodityOrder_invisibleglasses.r_cyl = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text.Trim() != string.Empty)
                    {
                        _commodityOrder_invisibleglasses.l_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text;
                    }
                    else
                    {
                        _commodityOrder_invisibleglasses.l_cyl = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text.Trim() != string.Empty)
                    {
                        _commodityOrder_invisibleglasses.r_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text;
                    }
                    else
                    {
                        _commodityOrder_invisibleglasses.r_aixs = string.Empty;
                    }
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text.Trim() != string.Empty)
                    {
                        _commodityOrder_invisibleglasses.l_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text;
                    }
                    else
                    {
                        _commodityOrder_invisibleglasses.l_aixs = string.Empty;
                    }
                }
            }
            else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
            {
                // Lens commodities write into a CommodityOrder_Lens, and like frames they always
                // receive all four fields.
                CommodityOrder_Lens _commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text.Trim() != string.Empty)
                {
                    _commodityOrder_Lens.r_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.value].text;
                }
                else
                {
                    _commodityOrder_Lens.r_cyl = string.Empty;
                }
                if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text.Trim() != string.Empty)
                {
                    _commodityOrder_Lens.l_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.value].text;
                }
                else
                {
                    _commodityOrder_Lens.l_cyl = string.Empty;
                }
                if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text.Trim() != string.Empty)
                {
                    _commodityOrder_Lens.r_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.value].text;
                }
                else
                {
                    _commodityOrder_Lens.r_aixs = string.Empty;
                }
                if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text.Trim() != string.Empty)
                {
                    _commodityOrder_Lens.l_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.value].text;
                }
                else
                {
                    _commodityOrder_Lens.l_aixs = string.Empty;
                }
            }
            else
            {
                // Any other entity type returns before the buy-state check, so it gets no write,
                // no ValueChanged_event and no head-button refresh.
                return;
            }
            // Outside the collocation path the buy state comes from the commodity order monomer
            // itself. StockNo still keeps the written values but stops the notification.
            if (commodity_OrderMonomer.BuyState == BuyTypeManager.StockNo)
            {
                return;
            }
            // Runs only after a known entity type has had its fields written, so listeners see the
            // updated values.
            ValueChanged_event(commodity_OrderMonomer, intValue);
            // The head buttons reflect the commodity's own BuyState on this path.
            ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.BuyState);
        }
    }

    /// <summary>
    /// 左右散光下拉框事件处理
    /// </summary>
    /// <param name="_index"></param>
    /// <param name="value"></param>
    private void ShopCartAttributePanel_optometry_data_AstigmatismDropdown_event(int _index, Commodity_OrderMonomer commodity_OrderMonomer, int[] intValue, int value)
    {
        // Same routing as the customized handler: a two-element intValue targets
        // collocationMonomer[intValue[1]], and anything else targets the commodity's
        // CommodityOrder by entity type.
        if (intValue.Length == 2)
        {
            // _index selects the side: 1 writes r_cyl from the right dropdown and 2 writes l_cyl
            // from the left dropdown.
            if (_index == 1)
            {
                // value is the selected option index passed in, used directly into options, so it
                // must be within the dropdown's option count. Only this one side is written; the
                // other side and both axis fields keep their previous values.
                if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[value].text.Trim() != string.Empty)
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[value].text;
                }
                else
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl = string.Empty;
                }
            }
            else if (_index == 2)
            {
                // Left side: the text at option index value is stored in l_cyl, or string.Empty
                // when it trims to nothing.
                if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[value].text.Trim() != string.Empty)
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[value].text;
                }
                else
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl = string.Empty;
                }
            }
            else
            {
                // An _index other than 1 or 2 leaves the data unchanged and returns before any
                // notification.
                return;
            }
            // As in the customized handler, StockNo on the collocation entry suppresses the
            // notification after the write has happened.
            if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo)
            {
                return;
            }
            // Notifies with the same commodity and index pair that was just updated, then
            // refreshes the head buttons from the collocation entry's buy state.
            ValueChanged_event(commodity_OrderMonomer, intValue);
            ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState);
        }
        else
        {
            // Frame-like entity types write one cyl field into CommodityOrder_Frame. Unlike the
            // customized handler, no has_cyl check is made on any entity type here.
            if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses
                             || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
            {
                // Expects CommodityOrder to be a CommodityOrder_Frame for these entity types.
                CommodityOrder_Frame _CommodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                // For example, _index 1 with value 3 stores the text of the right dropdown's
                // fourth option in r_cyl.
                if (_index == 1)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[value].text.Trim() != string.Empty)
                    {
                        _CommodityOrder_Frame.r_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[value].text;
                    }
                    else
                    {
                        _CommodityOrder_Frame.r_cyl = string.Empty;
                    }
                }
                else if (_index == 2)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[value].text.Trim() != string.Empty)
                    {
                        _CommodityOrder_Frame.l_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[value].text;
                    }
                    else
                    {
                        _CommodityOrder_Frame.l_cyl = string.Empty;
                    }
                }
                else
                {
                    // An unknown side index on a frame order exits without writing or notifying.
                    return;
                }
            }
            else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
            {
                // Transparent and beauty glasses write into CommodityOrder_Invisibleglasses.
                // has_cyl is not consulted, so a cyl value is written even when that flag is off.
                CommodityOrder_Invisibleglasses _commodityOrder_invisibleglasses = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
                if (_index == 1)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[value].text.Trim() != string.Empty)
                    {
                        _commodityOrder_invisibleglasses.r_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[value].text;
                    }
                    else
                    {
                        _commodityOrder_invisibleglasses.r_cyl = string.Empty;
                    }
                }
                else if (_index == 2)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[value].text.Trim() != string.Empty)
                    {
                        _commodityOrder_invisibleglasses.l_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[value].text;
                    }
                    else
                    {
                        _commodityOrder_invisibleglasses.l_cyl = string.Empty;
                    }
                }
                else
                {
                    return;
                }
            }
            else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
            {
                // Lens orders follow the same one-side rule through CommodityOrder_Lens.
                CommodityOrder_Lens _commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                if (_index == 1)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[value].text.Trim() != string.Empty)
                    {
                        _commodityOrder_Lens.r_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_RightAstigmatismDropdown.options[value].text;
                    }
                    else
                    {
                        _commodityOrder_Lens.r_cyl = string.Empty;
                    }
                }
                else if (_index == 2)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[value].text.Trim() != string.Empty)
                    {
                        _commodityOrder_Lens.l_cyl = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAstigmatismDropdown.options[value].text;
                    }
                    else
                    {
                        _commodityOrder_Lens.l_cyl = string.Empty;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Entity types outside the three groups are ignored entirely, with no write and no
                // notification.
                return;
            }
            // The commodity-level BuyState decides the notification here; StockNo keeps the
            // written value but stops ValueChanged_event and the head refresh.
            if (commodity_OrderMonomer.BuyState == BuyTypeManager.StockNo)
            {
                return;
            }
            // Reached only when a known type and a valid _index produced a write.
            ValueChanged_event(commodity_OrderMonomer, intValue);
            ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.BuyState);
        }
    }

    /// <summary>
    /// 左右轴向下拉框事件处理
    /// </summary>
    /// <param name="_index"></param>
    /// <param name="value"></param>
    private void ShopCartAttributePanel_optometry_data_AxialDropdown_event(int _index, Commodity_OrderMonomer commodity_OrderMonomer, int[] intValue, int value)
    {
        // Mirrors the astigmatism handler but for axis values: two-element intValue targets the
        // collocation entry at intValue[1], and other lengths target the commodity order.
        if (intValue.Length == 2)
        {
            // _index 1 writes r_aixs from the right axis dropdown and 2 writes l_aixs from the
            // left one. The cyl fields are left as they are.
            if (_index == 1)
            {
                // value indexes options directly and must be in range. Text that trims to empty is
                // stored as string.Empty, and any other text is stored untrimmed.
                if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[value].text.Trim() != string.Empty)
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[value].text;
                }
                else
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_aixs = string.Empty;
                }
            }
            else if (_index == 2)
            {
                if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[value].text.Trim() != string.Empty)
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[value].text;
                }
                else
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_aixs = string.Empty;
                }
            }
            else
            {
                // Any other _index returns with nothing written and nothing notified.
                return;
            }
            // The write has already happened, so a StockNo collocation entry keeps the new axis
            // but is not re-notified.
            if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo)
            {
                return;
            }
            // Notifies with the same commodity and index pair, then refreshes the head buttons
            // from the collocation entry's BuyState.
            ValueChanged_event(commodity_OrderMonomer, intValue);
            ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState);
        }
        else
        {
            // Frame, myopia and functional glasses write the axis into CommodityOrder_Frame, with
            // no has_cyl check.
            if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Frame || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses
                             || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
            {
                // Expects CommodityOrder to be a CommodityOrder_Frame for these entity types.
                CommodityOrder_Frame _CommodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
                if (_index == 1)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[value].text.Trim() != string.Empty)
                    {
                        _CommodityOrder_Frame.r_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[value].text;
                    }
                    else
                    {
                        _CommodityOrder_Frame.r_aixs = string.Empty;
                    }
                }
                else if (_index == 2)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[value].text.Trim() != string.Empty)
                    {
                        _CommodityOrder_Frame.l_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[value].text;
                    }
                    else
                    {
                        _CommodityOrder_Frame.l_aixs = string.Empty;
                    }
                }
                else
                {
                    return;
                }
            }
            else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
            {
                // Invisible-glasses orders take the axis value regardless of their has_cyl flag in
                // this handler.
                CommodityOrder_Invisibleglasses _commodityOrder_invisibleglasses = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
                if (_index == 1)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[value].text.Trim() != string.Empty)
                    {
                        _commodityOrder_invisibleglasses.r_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[value].text;
                    }
                    else
                    {
                        _commodityOrder_invisibleglasses.r_aixs = string.Empty;
                    }
                }
                else if (_index == 2)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[value].text.Trim() != string.Empty)
                    {
                        _commodityOrder_invisibleglasses.l_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[value].text;
                    }
                    else
                    {
                        _commodityOrder_invisibleglasses.l_aixs = string.Empty;
                    }
                }
                else
                {
                    return;
                }
            }
            else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
            {
                // Lens orders receive the axis value through CommodityOrder_Lens under the same
                // rules.
                CommodityOrder_Lens _commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
                if (_index == 1)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[value].text.Trim() != string.Empty)
                    {
                        _commodityOrder_Lens.r_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_RightAxialDropdown.options[value].text;
                    }
                    else
                    {
                        _commodityOrder_Lens.r_aixs = string.Empty;
                    }
                }
                else if (_index == 2)
                {
                    if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[value].text.Trim() != string.Empty)
                    {
                        _commodityOrder_Lens.l_aixs = m_ShopCartAttributeParameters.ShopCartAttribute_LeftAxialDropdown.options[value].text;
                    }
                    else
                    {
                        _commodityOrder_Lens.l_aixs = string.Empty;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Unlisted entity types exit with no write and no notification.
                return;
            }
            // Commodity-level StockNo stops the notification and head refresh but keeps the
            // written axis.
            if (commodity_OrderMonomer.BuyState == BuyTypeManager.StockNo)
            {
                return;
            }
            // The order matches the other handlers: notify first, then refresh the head buttons
            // from the commodity's BuyState.
            ValueChanged_event(commodity_OrderMonomer, intValue);
            ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.BuyState);
        }
    }

    #endregion
}
