/*
 * Copies the text of a shopping-cart attribute panel's degree or pupil-distance dropdown option
 * into the order attributes of either a collocation item or the cart item itself. The first
 * handler picks the right or left eye by index, stores the value, and then, unless the item's buy
 * state is StockNo, calls ValueChanged_event and refreshes the panel head buttons. The second
 * handler only stores the pupil-distance value. Both read option text straight from the dropdowns
 * held in m_ShopCartAttributeParameters, so value must be a valid option index for the dropdown
 * being read.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ShopCartManager : MonoBehaviour
{//商品订单
    /// <summary>
    /// 账号订单属性面板_验光数据_下拉菜单_事件
    /// </summary>
    /// <param name="_index">下拉菜单下标</param>
    /// <param name="commodity_OrderMonomer">商品详情</param>
    /// <param name="intValue">搭配商品下标</param>
    /// <param name="value">光度选项</param>
    void ShopCartAttributePanel_optometry_data_DegressDropdown_event(int _index, Commodity_OrderMonomer commodity_OrderMonomer, int[] intValue, int value)
    {
        // A two-element intValue addresses a collocation item: intValue[1] indexes
        // collocationMonomer, and that entry's order attribute receives the value instead of the
        // cart item's own order.
        if (intValue.Length == 2)
        {
            // 1 selects the right-eye dropdown and r_sph, 2 selects the left-eye dropdown and
            // l_sph.
            if (_index == 1)
            {
                // Trim is used only for the blank test: an option of " " is stored as an empty
                // string, while " -1.50 " passes the test and is stored untrimmed with its spaces.
                if (m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[value].text.Trim() != string.Empty)
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_sph
                        = m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[value].text;
                }
                else
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_sph
                        = string.Empty;
                }
            }
            else if (_index == 2)
            {
                if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[value].text.Trim() != string.Empty)
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_sph
                        = m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[value].text;
                }
                else
                {
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_sph
                        = string.Empty;
                }
            }
            else
            {
                // Any index other than 1 or 2 leaves before anything is written and before any
                // refresh.
                return;
            }

            // The value is written before this check, so a StockNo collocation item keeps the new
            // degree; only the recalculation and the button refresh are skipped.
            if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo)
            {
                return;
            }

            // Runs only after the new sph value is in place, so anything ValueChanged_event reads
            // from the order attribute already reflects the selection.
            ValueChanged_event(commodity_OrderMonomer, intValue);

            // The button state comes from the collocation item's own BuyState, not the parent cart
            // item's.
            ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState);
        }
        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses ||
                commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
            commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
        {
            // Frame-type products (sunglasses, myopia glasses and functional glasses) keep their
            // degrees on a CommodityOrder_Frame, which is obtained with an as-cast of
            // CommodityOrder.
            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;

            if (_index == 1)
            {
                if (m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[value].text.Trim() != string.Empty)
                {
                    commodityOrder_Frame.r_sph = m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[value].text;
                }
                else
                {
                    commodityOrder_Frame.r_sph = string.Empty;
                }
            }
            else if (_index == 2)
            {
                if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[value].text.Trim() != string.Empty)
                {
                    commodityOrder_Frame.l_sph = m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[value].text;
                }
                else
                {
                    commodityOrder_Frame.l_sph = string.Empty;
                }
            }
            else
            {
                return;
            }

            // For a cart item that is not a collocation, the parent item's BuyState gates the
            // refresh; as above, the degree is already stored when the item is StockNo.
            if (commodity_OrderMonomer.BuyState == BuyTypeManager.StockNo)
            {
                return;
            }

            ValueChanged_event(commodity_OrderMonomer, intValue);

            ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.BuyState);
        }
        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses ||
            commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
        {
            // Transparent glasses and beauty glasses share one order type,
            // CommodityOrder_Invisibleglasses, and follow the same right/left, store-then-gate
            // steps as the frame branch.
            CommodityOrder_Invisibleglasses commodityOrder_Invisibleglasses = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;

            if (_index == 1)
            {
                if (m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[value].text.Trim() != string.Empty)
                {
                    commodityOrder_Invisibleglasses.r_sph = m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[value].text;
                }
                else
                {
                    commodityOrder_Invisibleglasses.r_sph = string.Empty;
                }
            }
            else if (_index == 2)
            {
                if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[value].text.Trim() != string.Empty)
                {
                    commodityOrder_Invisibleglasses.l_sph = m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[value].text;
                }
                else
                {
                    commodityOrder_Invisibleglasses.l_sph = string.Empty;
                }
            }
            else
            {
                return;
            }

            if (commodity_OrderMonomer.BuyState == BuyTypeManager.StockNo)
            {
                return;
            }

            ValueChanged_event(commodity_OrderMonomer, intValue);

            ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.BuyState);
        }
        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
        {
            // Lens products store r_sph and l_sph on a CommodityOrder_Lens. Entity types that
            // match none of these branches, and are not collocation items, leave the method
            // without changing anything.
            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;

            if (_index == 1)
            {
                if (m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[value].text.Trim() != string.Empty)
                {
                    commodityOrder_Lens.r_sph = m_ShopCartAttributeParameters.ShopCartAttribute_RightDegressDropdown.options[value].text;
                }
                else
                {
                    commodityOrder_Lens.r_sph = string.Empty;
                }
            }
            else if (_index == 2)
            {
                if (m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[value].text.Trim() != string.Empty)
                {
                    commodityOrder_Lens.l_sph = m_ShopCartAttributeParameters.ShopCartAttribute_LeftDegressDropdown.options[value].text;
                }
                else
                {
                    commodityOrder_Lens.l_sph = string.Empty;
                }
            }
            else
            {
                return;
            }

            if (commodity_OrderMonomer.BuyState == BuyTypeManager.StockNo)
            {
                return;
            }

            ValueChanged_event(commodity_OrderMonomer, intValue);

            ShopCartAttributePanelHead_button_state(commodity_OrderMonomer.BuyState);
        }
    }

    /// <summary>
    /// 账号订单属性面板_验光数据_瞳距下拉_事件
    /// </summary>
    /// <param name="commodity_OrderMonomer">商品详情</param>
    /// <param name="intValue">搭配商品下标</param>
    /// <param name="value">修改的值</param>
    void ShopCartAttributePanel_optometry_data_PDDropdown_event(Commodity_OrderMonomer commodity_OrderMonomer, int[] intValue, int value)
    {
        // Unlike the degree handler, this one has no eye index and no StockNo check, and it calls
        // neither ValueChanged_event nor the panel head button refresh, so the stored pd is not
        // followed by a recalculation here.
        if (intValue.Length == 2)
        {
            // The blank test works as in the degree handler: whitespace-only option text becomes
            // string.Empty, and any other text is stored exactly as shown.
            if (m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.options[value].text.Trim() != string.Empty)
            {
                commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pd
                    = m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.options[value].text;
            }
            else
            {
                commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.pd
                    = string.Empty;
            }
        }
        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses ||
            commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
            commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
        {
            // Frame products keep pd on their CommodityOrder_Frame. Transparent and beauty glasses
            // have no pd branch, so selecting a pd for them changes nothing.
            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;

            if (m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.options[value].text.Trim() != string.Empty)
            {
                commodityOrder_Frame.pd = m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.options[value].text;
            }
            else
            {
                commodityOrder_Frame.pd = string.Empty;
            }
        }
        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
        {
            // Lens products store pd on CommodityOrder_Lens, the same order object that holds
            // their sph values.
            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;

            if (m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.options[value].text.Trim() != string.Empty)
            {
                commodityOrder_Lens.pd = m_ShopCartAttributeParameters.ShopCartAttribute_PDDropdown.options[value].text;
            }
            else
            {
                commodityOrder_Lens.pd = string.Empty;
            }
        }
    }
}
