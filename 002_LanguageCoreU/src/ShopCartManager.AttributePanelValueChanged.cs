/*
 * Works out whether one cart line can be bought as ordered, ordered as a custom item, or not
 * bought at all. It compares the prescription strengths typed for each eye against the ranges the
 * product allows. The item checked is either a matched add-on, picked by index from the cart
 * line's collocationMonomer list, or the cart line's own product, picked by its entity type. Every
 * check reads and updates one local BuyTypeManager value that starts at Purchase. That value is
 * written back to the checked item's BuyState at the end, and items already marked StockNo are
 * left alone.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary> 购物车数据管理 </summary>
public partial class ShopCartManager : MonoBehaviour
{
    /// <summary>
    /// Handler for a change in the attribute panel. When intValue has exactly two entries,
    /// intValue[1] indexes the add-on inside
    /// commodity_OrderMonomer.CommodityEntity.collocationMonomer and intValue[0] is not read here.
    /// Any other length checks the cart line's own product. A null intValue throws at the Length
    /// check, and an index outside the add-on list throws on the first lookup.
    /// </summary>
    private void ValueChanged_event(Commodity_OrderMonomer commodity_OrderMonomer, int[] intValue)
    {
        // The stock guard must read the same target that the rest of the method will write. For an
        // add-on that is the add-on's own order attribute, not the cart line's BuyState.
        if (intValue.Length == 2)
        {
            // StockNo is final here: the method returns before any range check, so a changed
            // prescription can never turn an out-of-stock add-on back into Purchase or Customized.
            if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState == BuyTypeManager.StockNo)
            {
                return;
            }
        }
        else
        {
            // For the cart line's own product, a StockNo BuyState is kept the same way, whatever
            // its entity type.
            if (commodity_OrderMonomer.BuyState == BuyTypeManager.StockNo)
            {
                return;
            }
        }

        // Every later step can only move this value from Purchase to Customized or MustNot, or
        // from Customized to MustNot. No step moves it back to Purchase. Each eye's check is
        // wrapped in a MustNot guard so the first hard refusal ends all further checks.
        BuyTypeManager buyTypeManager = BuyTypeManager.Purchase;

        // Add-on branch. The add-on's own collocationMonomerType and customization flag decide the
        // result, not the cart line's entity type. The result is stored only on the add-on's
        // collocationMonomer_OrderAttribute.
        if (intValue.Length == 2)
        {
            #region 商品搭配
            // 10000 marks a sphere limit as not set. The sphere check runs only when both the
            // lower and upper limit are real values, so a product with one open end has no sphere
            // restriction at all.
            if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].rd_lower_limit != 10000f && commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].rd_upper_limit != 10000f)
            {
                // Nothing has changed the value since it was set to Purchase, so this guard
                // passes. It keeps the left-eye block shaped like the right-eye block that
                // follows.
                if (buyTypeManager != BuyTypeManager.MustNot)
                {
                    float l_sph = 10000f;
                    // float.TryParse always writes its out argument, so the 10000 preset does not
                    // survive a failed parse. Text that does not parse, such as a blank field,
                    // comes back as 0 and is range-checked as 0. The skip below applies only when
                    // the text itself parses to 10000.
                    float.TryParse(commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_sph, out l_sph);
                    if (l_sph != 10000f)
                    {
                        // The limits are inclusive. With rd_lower_limit -8 and rd_upper_limit 0,
                        // an l_sph of "-8" passes and "-8.25" or "0.5" falls outside.
                        if (l_sph < commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].rd_lower_limit || l_sph > commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].rd_upper_limit)
                        {
                            // For an add-on of frame-glasses type (sunglasses, myopia or
                            // functional), a sphere outside the range is a flat refusal and the
                            // customization flag is not consulted.
                            if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses ||
                                commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                                commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                // For all other add-on types, only the exact string "0" refuses.
                                // Any other customization value, including null, takes the
                                // Customized path.
                                if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].customization == "0")//不支持
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                                else
                                {
                                    buyTypeManager = BuyTypeManager.Customized;
                                }
                            }
                        }
                    }
                }
                // The right eye is checked only if the left eye did not already refuse. If the
                // left eye gave Customized and the right eye is in range, Customized stays,
                // because an in-range eye never resets the value.
                if (buyTypeManager != BuyTypeManager.MustNot)
                {
                    float r_sph = 10000f;
                    float.TryParse(commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_sph, out r_sph);
                    if (r_sph != 10000f)
                    {
                        // Same inclusive range and type split as the left eye. Left -10 with a
                        // lower limit of -8 on a customizable lens type gives Customized; a right
                        // eye of -12 then sets Customized again rather than anything stronger.
                        if (r_sph < commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].rd_lower_limit || r_sph > commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].rd_upper_limit)
                        {
                            if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses ||
                                commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                                commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].customization == "0")//不支持
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                                else
                                {
                                    buyTypeManager = BuyTypeManager.Customized;
                                }
                            }
                        }
                    }
                }
            }

            // Cylinder checks run only when the order attribute says cylinder values were entered.
            // Without has_cyl, the l_cyl and r_cyl strings are ignored however they read.
            if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.has_cyl)
            {
                #region 散光
                // Contact-lens add-ons (transparent or beauty) ignore the as_ range entirely. For
                // them, any non-zero cylinder needs customization.
                if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                {
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float l_cyl = 10000f;
                        float.TryParse(commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl, out l_cyl);
                        // Example: l_cyl "-0.75" parses to -0.75, which is neither 10000 nor 0, so
                        // the customization flag decides. A blank l_cyl parses to 0 and changes
                        // nothing.
                        if (l_cyl != 10000f && l_cyl != 0f)//隐形眼镜角膜散光度都大于0
                        {
                            //散光
                            if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].customization == "0")//不支持
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                buyTypeManager = BuyTypeManager.Customized;
                            }
                        }
                    }
                    // Right-eye cylinder for contact-lens add-ons. It is skipped after a left-eye
                    // refusal, and it can turn an earlier Customized into MustNot when
                    // customization is "0".
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float r_cyl = 10000f;
                        float.TryParse(commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl, out r_cyl);
                        if (r_cyl != 10000f && r_cyl != 0f)//隐形眼镜角膜散光度都大于0
                        {
                            //散光
                            if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].customization == "0")//不支持
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                buyTypeManager = BuyTypeManager.Customized;
                            }
                        }
                    }
                }
                else if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].as_lower_limit != 10000f &&
                    commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].as_upper_limit != 10000f)
                {
                    // All other add-on types use the cylinder range, and only when both as_ limits
                    // are set. Unlike the sphere range, a real value is compared against the
                    // limits here, not just tested for being non-zero.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float l_cyl = 10000f;
                        float.TryParse(commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.l_cyl, out l_cyl);
                        if (l_cyl != 10000f)
                        {
                            // With as_lower_limit -2 and as_upper_limit 0, an l_cyl of "-2.5" is
                            // out of range. Whether that means Customized or MustNot depends on
                            // the add-on type.
                            if (l_cyl < commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].as_lower_limit || l_cyl > commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].as_upper_limit)
                            {
                                //散光不在范围内
                                if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                {
                                    // Only a spectacle-lens add-on can be customized for an
                                    // out-of-range cylinder, and only when its customization flag
                                    // is not "0".
                                    if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].customization == "0")//不支持
                                    {
                                        buyTypeManager = BuyTypeManager.MustNot;
                                    }
                                    else
                                    {
                                        buyTypeManager = BuyTypeManager.Customized;
                                    }
                                }
                                else
                                {
                                    // Every other add-on type, frame-glasses types included, is
                                    // refused outright for an out-of-range cylinder.
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }

                            }
                        }
                    }
                    // Right-eye cylinder with the same rules as the left. A refusal from any
                    // earlier sphere or cylinder check keeps this block from running.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float r_cyl = 10000f;
                        float.TryParse(commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.r_cyl, out r_cyl);
                        if (r_cyl != 10000f)
                        {
                            if (r_cyl < commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].as_lower_limit || r_cyl > commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].as_upper_limit)
                            {
                                //散光不在范围内
                                if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                {
                                    if (commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].customization == "0")//不支持
                                    {
                                        buyTypeManager = BuyTypeManager.MustNot;
                                    }
                                    else
                                    {
                                        buyTypeManager = BuyTypeManager.Customized;
                                    }
                                }
                                else
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion

            // The verdict goes only onto the add-on's order attribute. The cart line's own
            // BuyState is not touched on this path.
            commodity_OrderMonomer.CommodityEntity.collocationMonomer[intValue[1]].collocationMonomer_OrderAttribute.BuyState = buyTypeManager;
        }
        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses)
        {
            #region 太阳镜

            // The entity and the order are cast with as. If either does not have the expected
            // runtime type, the block is skipped and BuyState keeps whatever value it had before
            // this call.
            CommodityEntity_Sunglasses commodityEntity = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Sunglasses;
            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
            if (commodityEntity != null && commodityOrder_Frame != null)
            {

                //球镜
                if (commodityEntity.rd_lower_limit != 10000f && commodityEntity.rd_upper_limit != 10000f)
                {
                    // Sunglasses have no custom option: any eye outside the sphere range ends with
                    // MustNot, and the customization flag is never read in this branch.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float l_sph = 10000f;
                        float.TryParse(commodityOrder_Frame.l_sph, out l_sph);
                        if (l_sph != 10000f)
                        {
                            // With limits -6 to 0, an l_sph of "-6.5" or "1" gives MustNot, and
                            // the right-eye sphere and both cylinders are then skipped.
                            if (l_sph < commodityEntity.rd_lower_limit || l_sph > commodityEntity.rd_upper_limit)
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                        }
                    }
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float r_sph = 10000f;
                        float.TryParse(commodityOrder_Frame.r_sph, out r_sph);
                        if (r_sph != 10000f)
                        {
                            if (r_sph < commodityEntity.rd_lower_limit || r_sph > commodityEntity.rd_upper_limit)
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                        }
                    }
                }

                // In this branch the value is either Purchase or MustNot, so this outer guard only
                // lets the cylinder checks run while nothing has refused yet.
                if (buyTypeManager != BuyTypeManager.MustNot)
                {
                    // Sunglasses read l_cyl and r_cyl from the frame order without any has_cyl
                    // test. The check is switched off only by an unset as_ limit.
                    if (commodityEntity.as_lower_limit != 10000f && commodityEntity.as_upper_limit != 10000f)
                    {
                        // Repeats the outer guard's test. Both must pass before the left cylinder
                        // is parsed.
                        if (buyTypeManager != BuyTypeManager.MustNot)
                        {
                            float l_cyl = 10000f;
                            float.TryParse(commodityOrder_Frame.l_cyl, out l_cyl);
                            if (l_cyl != 10000f)
                            {
                                if (l_cyl < commodityEntity.as_lower_limit || l_cyl > commodityEntity.as_upper_limit)
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                            }
                        }
                        // The right cylinder follows the same inclusive range test. Either eye
                        // alone being out of range is enough to refuse the sunglasses line.
                        if (buyTypeManager != BuyTypeManager.MustNot)
                        {
                            float r_cyl = 10000f;
                            float.TryParse(commodityOrder_Frame.r_cyl, out r_cyl);
                            if (r_cyl != 10000f)
                            {
                                if (r_cyl < commodityEntity.as_lower_limit || r_cyl > commodityEntity.as_upper_limit)
                                {
                                    // After this, the branch writes the verdict onto the cart
                                    // line's BuyState, the only target in the non-add-on branches.
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                            }
                        }
                    }
                }

                //2.定制不支持
                commodity_OrderMonomer.BuyState = buyTypeManager;
            }
            #endregion
        }
        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
        {
            #region 近视

            // Myopia glasses follow the same rules as sunglasses: a frame order, inclusive sphere
            // and cylinder ranges, no customization and no has_cyl gate.
            CommodityEntity_Myopiaglasses commodityEntity = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Myopiaglasses;
            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
            if (commodityEntity != null && commodityOrder_Frame != null)
            {
                //球镜
                if (commodityEntity.rd_lower_limit != 10000f && commodityEntity.rd_upper_limit != 10000f)
                {
                    // Left-eye sphere for myopia glasses. Out of range gives MustNot at once.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float l_sph = 10000f;
                        float.TryParse(commodityOrder_Frame.l_sph, out l_sph);
                        if (l_sph != 10000f)
                        {
                            if (l_sph < commodityEntity.rd_lower_limit || l_sph > commodityEntity.rd_upper_limit)
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                        }
                    }
                    // Right-eye sphere, reached only while the left eye has not refused.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float r_sph = 10000f;
                        float.TryParse(commodityOrder_Frame.r_sph, out r_sph);
                        if (r_sph != 10000f)
                        {
                            if (r_sph < commodityEntity.rd_lower_limit || r_sph > commodityEntity.rd_upper_limit)
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                        }
                    }
                }

                // Cylinder ranges are looked at only while the sphere checks have left the line at
                // Purchase.
                if (buyTypeManager != BuyTypeManager.MustNot)
                {
                    if (commodityEntity.as_lower_limit != 10000f && commodityEntity.as_upper_limit != 10000f)
                    {
                        if (buyTypeManager != BuyTypeManager.MustNot)
                        {
                            float l_cyl = 10000f;
                            float.TryParse(commodityOrder_Frame.l_cyl, out l_cyl);
                            // A cylinder that parses to the 10000 marker is skipped; any other
                            // value, including 0 from a blank field, is compared to the range.
                            if (l_cyl != 10000f)
                            {
                                if (l_cyl < commodityEntity.as_lower_limit || l_cyl > commodityEntity.as_upper_limit)
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                            }
                        }
                        // Right-eye cylinder. Either eye out of range decides MustNot for the
                        // whole line.
                        if (buyTypeManager != BuyTypeManager.MustNot)
                        {
                            float r_cyl = 10000f;
                            float.TryParse(commodityOrder_Frame.r_cyl, out r_cyl);
                            if (r_cyl != 10000f)
                            {
                                if (r_cyl < commodityEntity.as_lower_limit || r_cyl > commodityEntity.as_upper_limit)
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                            }
                        }
                    }
                }

                //2.定制不支持
                commodity_OrderMonomer.BuyState = buyTypeManager;
            }
            #endregion
        }
        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
        {
            #region 防蓝光
            // Functional glasses use the same frame-order checks as the two branches above, again
            // with refusal as the only outcome of a failed range.
            CommodityEntity_Functionalglasses commodityEntity = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Functionalglasses;
            CommodityOrder_Frame commodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
            if (commodityEntity != null && commodityOrder_Frame != null)
            {
                //球镜
                if (commodityEntity.rd_lower_limit != 10000f && commodityEntity.rd_upper_limit != 10000f)
                {
                    // Left-eye sphere for functional glasses.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float l_sph = 10000f;
                        float.TryParse(commodityOrder_Frame.l_sph, out l_sph);
                        if (l_sph != 10000f)
                        {
                            if (l_sph < commodityEntity.rd_lower_limit || l_sph > commodityEntity.rd_upper_limit)
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                        }
                    }
                    // Right-eye sphere, skipped once the left eye has refused.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float r_sph = 10000f;
                        float.TryParse(commodityOrder_Frame.r_sph, out r_sph);
                        if (r_sph != 10000f)
                        {
                            if (r_sph < commodityEntity.rd_lower_limit || r_sph > commodityEntity.rd_upper_limit)
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                        }
                    }
                }

                // Cylinder checks start only while no sphere check has refused.
                if (buyTypeManager != BuyTypeManager.MustNot)
                {
                    if (commodityEntity.as_lower_limit != 10000f && commodityEntity.as_upper_limit != 10000f)
                    {
                        if (buyTypeManager != BuyTypeManager.MustNot)
                        {
                            float l_cyl = 10000f;
                            float.TryParse(commodityOrder_Frame.l_cyl, out l_cyl);
                            if (l_cyl != 10000f)
                            {
                                if (l_cyl < commodityEntity.as_lower_limit || l_cyl > commodityEntity.as_upper_limit)
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                            }
                        }
                        // Right-eye cylinder for functional glasses.
                        if (buyTypeManager != BuyTypeManager.MustNot)
                        {
                            float r_cyl = 10000f;
                            float.TryParse(commodityOrder_Frame.r_cyl, out r_cyl);
                            if (r_cyl != 10000f)
                            {
                                if (r_cyl < commodityEntity.as_lower_limit || r_cyl > commodityEntity.as_upper_limit)
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                            }
                        }
                    }
                }

                // Written only when both casts succeeded. A mismatched entity or order object
                // leaves the earlier state in place.
                commodity_OrderMonomer.BuyState = buyTypeManager;
            }
            #endregion
        }
        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses)
        {
            #region 透明隐形眼镜
            // Transparent contact lenses use the invisible-glasses order type. Here an
            // out-of-range sphere can still be sold as a custom item.
            CommodityEntity_Transparentglasses commodityEntity = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Transparentglasses;
            CommodityOrder_Invisibleglasses commodityOrder_Invisibleglasses = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
            if (commodityEntity != null && commodityOrder_Invisibleglasses != null)
            {
                //球镜
                if (commodityEntity.rd_lower_limit != 10000f && commodityEntity.rd_upper_limit != 10000f)
                {
                    // Left-eye sphere for transparent lenses, using the entity's own rd_ limits.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float l_sph = 10000f;
                        float.TryParse(commodityOrder_Invisibleglasses.l_sph, out l_sph);
                        if (l_sph != 10000f)
                        {
                            if (l_sph < commodityEntity.rd_lower_limit || l_sph > commodityEntity.rd_upper_limit)
                            {
                                // An entity flag of exactly "0" refuses; anything else lets the
                                // line go through as Customized.
                                if (commodityEntity.customization == "0")//不支持
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                                else
                                {
                                    buyTypeManager = BuyTypeManager.Customized;
                                }
                            }
                        }
                    }
                    // Right-eye sphere. It can confirm Customized or upgrade it to MustNot, never
                    // clear it.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float r_sph = 10000f;
                        float.TryParse(commodityOrder_Invisibleglasses.r_sph, out r_sph);
                        if (r_sph != 10000f)
                        {
                            if (r_sph < commodityEntity.rd_lower_limit || r_sph > commodityEntity.rd_upper_limit)
                            {
                                if (commodityEntity.customization == "0")//不支持
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                                else
                                {
                                    buyTypeManager = BuyTypeManager.Customized;
                                }
                            }
                        }
                    }
                }

                // has_cyl is read from this order object, not from the entity. An order without it
                // skips every cylinder rule, and the entity's as_ limits are never used for these
                // lenses.
                if (commodityOrder_Invisibleglasses.has_cyl)
                {
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float l_cyl = 10000f;
                        float.TryParse(commodityOrder_Invisibleglasses.l_cyl, out l_cyl);
                        // Any non-zero parsed cylinder needs customization whatever its size.
                        // Example: "-1.25" with customization "1" gives Customized, while "0" or a
                        // blank field leaves the verdict as it was.
                        if (l_cyl != 10000f && l_cyl != 0f)//隐形眼镜角膜散光度都大于0
                        {
                            //散光
                            if (commodityEntity.customization == "0")//不支持
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                buyTypeManager = BuyTypeManager.Customized;
                            }
                        }
                    }
                    // Right-eye cylinder, same non-zero rule. It is skipped if any earlier step
                    // refused.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float r_cyl = 10000f;
                        float.TryParse(commodityOrder_Invisibleglasses.r_cyl, out r_cyl);
                        if (r_cyl != 10000f && r_cyl != 0f)//隐形眼镜角膜散光度都大于0
                        {
                            //散光
                            if (commodityEntity.customization == "0")//不支持
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                buyTypeManager = BuyTypeManager.Customized;
                            }
                        }
                    }
                }

                // Stores the transparent-lens verdict on the cart line's BuyState.
                commodity_OrderMonomer.BuyState = buyTypeManager;
            }
            #endregion
        }
        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
        {
            #region 美瞳
            // Beauty contact lenses repeat the transparent-lens rules exactly: sphere ranges with
            // a custom fallback, and non-zero cylinders that need customization.
            CommodityEntity_Beautyglasses commodityEntity = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Beautyglasses;
            CommodityOrder_Invisibleglasses commodityOrder_Invisibleglasses = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
            if (commodityEntity != null && commodityOrder_Invisibleglasses != null)
            {
                //球镜
                if (commodityEntity.rd_lower_limit != 10000f && commodityEntity.rd_upper_limit != 10000f)
                {
                    // Left-eye sphere for beauty lenses.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float l_sph = 10000f;
                        float.TryParse(commodityOrder_Invisibleglasses.l_sph, out l_sph);
                        if (l_sph != 10000f)
                        {
                            if (l_sph < commodityEntity.rd_lower_limit || l_sph > commodityEntity.rd_upper_limit)
                            {
                                // The same "0" means refuse, everything else means Customized rule
                                // as the other customizable branches.
                                if (commodityEntity.customization == "0")//不支持
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                                else
                                {
                                    buyTypeManager = BuyTypeManager.Customized;
                                }
                            }
                        }
                    }
                    // Right-eye sphere for beauty lenses.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float r_sph = 10000f;
                        float.TryParse(commodityOrder_Invisibleglasses.r_sph, out r_sph);
                        if (r_sph != 10000f)
                        {
                            if (r_sph < commodityEntity.rd_lower_limit || r_sph > commodityEntity.rd_upper_limit)
                            {
                                if (commodityEntity.customization == "0")//不支持
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                                else
                                {
                                    buyTypeManager = BuyTypeManager.Customized;
                                }
                            }
                        }
                    }
                }

                // Cylinder rules apply only when the invisible-glasses order has has_cyl set.
                if (commodityOrder_Invisibleglasses.has_cyl)
                {
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float l_cyl = 10000f;
                        float.TryParse(commodityOrder_Invisibleglasses.l_cyl, out l_cyl);
                        // Example: l_cyl "-0.75" with customization "0" gives MustNot, and the
                        // right-eye cylinder is then skipped.
                        if (l_cyl != 10000f && l_cyl != 0f)//隐形眼镜角膜散光度都大于0
                        {
                            //散光
                            if (commodityEntity.customization == "0")//不支持
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                buyTypeManager = BuyTypeManager.Customized;
                            }
                        }
                    }
                    // Right-eye cylinder for beauty lenses.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float r_cyl = 10000f;
                        float.TryParse(commodityOrder_Invisibleglasses.r_cyl, out r_cyl);
                        if (r_cyl != 10000f && r_cyl != 0f)//隐形眼镜角膜散光度都大于0
                        {
                            //散光
                            if (commodityEntity.customization == "0")//不支持
                            {
                                buyTypeManager = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                buyTypeManager = BuyTypeManager.Customized;
                            }
                        }
                    }
                }

                // Stores the beauty-lens verdict on the cart line.
                commodity_OrderMonomer.BuyState = buyTypeManager;
            }
            #endregion
        }
        else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
        {
            #region 镜片

            // Spectacle lenses use a lens order and are the one branch where both the sphere and
            // the cylinder ranges can fall back to Customized.
            CommodityEntity_Lens commodityEntity = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Lens;
            CommodityOrder_Lens commodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
            if (commodityEntity != null && commodityOrder_Lens != null)
            {

                //球镜
                if (commodityEntity.rd_lower_limit != 10000f && commodityEntity.rd_upper_limit != 10000f)
                {
                    // Left-eye sphere for lenses.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float l_sph = 10000f;
                        float.TryParse(commodityOrder_Lens.l_sph, out l_sph);
                        if (l_sph != 10000f)
                        {
                            if (l_sph < commodityEntity.rd_lower_limit || l_sph > commodityEntity.rd_upper_limit)
                            {
                                // Example: rd_ limits -10 to 4 and l_sph "-12" fall outside;
                                // customization "1" gives Customized and the remaining checks
                                // still run.
                                if (commodityEntity.customization == "0")//不支持
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                                else
                                {
                                    buyTypeManager = BuyTypeManager.Customized;
                                }
                            }
                        }
                    }
                    // Right-eye sphere. It can only keep Customized or turn it into MustNot.
                    if (buyTypeManager != BuyTypeManager.MustNot)
                    {
                        float r_sph = 10000f;
                        float.TryParse(commodityOrder_Lens.r_sph, out r_sph);
                        if (r_sph != 10000f)
                        {
                            if (r_sph < commodityEntity.rd_lower_limit || r_sph > commodityEntity.rd_upper_limit)
                            {
                                if (commodityEntity.customization == "0")//不支持
                                {
                                    buyTypeManager = BuyTypeManager.MustNot;
                                }
                                else
                                {
                                    buyTypeManager = BuyTypeManager.Customized;
                                }
                            }
                        }
                    }
                }

                // Cylinder ranges are checked while the line is at Purchase or Customized, so a
                // custom sphere can still be refused by the cylinder.
                if (buyTypeManager != BuyTypeManager.MustNot)
                {
                    if (commodityEntity.as_lower_limit != 10000f && commodityEntity.as_upper_limit != 10000f)
                    {
                        if (buyTypeManager != BuyTypeManager.MustNot)
                        {
                            float l_cyl = 10000f;
                            float.TryParse(commodityOrder_Lens.l_cyl, out l_cyl);
                            if (l_cyl != 10000f)
                            {
                                // With as_ limits -4 to 0, an l_cyl of "-4.5" is out of range and
                                // falls to the customization flag, the same as the sphere check.
                                if (l_cyl < commodityEntity.as_lower_limit || l_cyl > commodityEntity.as_upper_limit)
                                {
                                    if (commodityEntity.customization == "0")//不支持
                                    {
                                        buyTypeManager = BuyTypeManager.MustNot;
                                    }
                                    else
                                    {
                                        buyTypeManager = BuyTypeManager.Customized;
                                    }
                                }
                            }
                        }
                        // Right-eye cylinder for lenses, skipped after any refusal.
                        if (buyTypeManager != BuyTypeManager.MustNot)
                        {
                            float r_cyl = 10000f;
                            float.TryParse(commodityOrder_Lens.r_cyl, out r_cyl);
                            if (r_cyl != 10000f)
                            {
                                if (r_cyl < commodityEntity.as_lower_limit || r_cyl > commodityEntity.as_upper_limit)
                                {
                                    if (commodityEntity.customization == "0")//不支持
                                    {
                                        buyTypeManager = BuyTypeManager.MustNot;
                                    }
                                    else
                                    {
                                        buyTypeManager = BuyTypeManager.Customized;
                                    }
                                }
                            }
                        }
                    }
                }

                // Stores the lens verdict on the cart line. An entity type that matches none of
                // the branches leaves BuyState unchanged.
                commodity_OrderMonomer.BuyState = buyTypeManager;
            }
            #endregion
        }
    }
}
