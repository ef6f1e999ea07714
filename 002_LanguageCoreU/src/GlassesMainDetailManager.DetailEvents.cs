/*
 * Handles the user events of the glasses product detail screen, all of which read the current
 * product from MainManager.Instance.CommodityEntity. A frame-size card and a collapsible
 * prescription block are toggled on demand, and the selected colour's stock sets the buy buttons
 * and BuyType. Add-on items (collocationMonomer) can be switched on and off, and every change
 * re-runs CollocationMonomerPriceAction, which sums package, saving and original prices and writes
 * them back onto the product. Switching between the description and comment tabs flips
 * describeBool, which the scroll handlers read. The scroll handler lazily adds one description
 * image per bottom reach and shows the scroll-to-top button. In the comment tab, a repeating
 * invoke keeps snapping the content to its measured height until the layout settles.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

using LanguageCoreU;

/// <summary>
/// 产品主详情界面管理器
/// </summary>
public partial class GlassesMainDetailManager : MonoBehaviour
{
    /// <summary>
    /// Shows a card with the frame's eye size, bridge size and temple length, then hides it again
    /// through the delay helper. For example, eye_size 52, bridge_size 18 and temple_size 145 in a
    /// non-Chinese language give "A:52 DBL:18" on one line and "Temp:145" on the next.
    /// </summary>
    public void showADBLDataInfo()
    {
        // The activeSelf check means a tap while the card is already visible does nothing, so a
        // second hide timer is not queued on top of the first.
        if (MainManager.Instance.CommodityEntity != null && !ADBLDataInfo.activeSelf)
        {
            ADBLDataInfo.SetActive(true);
            Text content = ADBLDataInfo.GetComponentInChildren<Text>();
            // Each of the three glasses categories is cast to its own entity class. All three then
            // build the same text from eye_size, bridge_size and temple_size.
            if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType1)
            {
                CommodityEntity_Sunglasses temp = MainManager.Instance.CommodityEntity as CommodityEntity_Sunglasses;
                if (LanguageCore.Instance.Language.language == "Chinese")
                    content.text = "镜框单侧宽度:" + temp.eye_size + " 鼻梁宽度:" + temp.bridge_size + "\n镜腿长:" + temp.temple_size;
                else
                    content.text = "A:" + temp.eye_size + " DBL:" + temp.bridge_size + "\nTemp:" + temp.temple_size;
            }
            else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType0)
            {
                CommodityEntity_Myopiaglasses temp = MainManager.Instance.CommodityEntity as CommodityEntity_Myopiaglasses;
                if (LanguageCore.Instance.Language.language == "Chinese")
                    content.text = "镜框单侧宽度:" + temp.eye_size + " 鼻梁宽度:" + temp.bridge_size + "\n镜腿长:" + temp.temple_size;
                else
                    content.text = "A:" + temp.eye_size + " DBL:" + temp.bridge_size + "\nTemp:" + temp.temple_size;
            }
            else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType2)
            {
                CommodityEntity_Functionalglasses temp = MainManager.Instance.CommodityEntity as CommodityEntity_Functionalglasses;
                if (LanguageCore.Instance.Language.language == "Chinese")
                    content.text = "镜框单侧宽度:" + temp.eye_size + " 鼻梁宽度:" + temp.bridge_size + "\n镜腿长:" + temp.temple_size;
                else
                    content.text = "A:" + temp.eye_size + " DBL:" + temp.bridge_size + "\nTemp:" + temp.temple_size;
            }
            else
                content.text = string.Empty;

            // The card hides itself after 3 s (3 steps of 1 s), using the shared delay helper.
            MainManager.Instance.resourceManager.reqDownTime(3, null, () =>
            {
                ADBLDataInfo.SetActive(false);
            }, 1.0f);
        }
    }

    /// <summary>
    /// Toggles the extra prescription block; IsOpenMoreOptometryData records the state before the
    /// flip. Opening restores the block's layout size, and the arrow is turned 180 degrees to point
    /// the other way.
    /// </summary>
    private void OpenMoreOptometryData()
    {
        if (!IsOpenMoreOptometryData)
        {
            MoreOptometryData.ignoreLayout = false;
            // OptometryDataLayoutHeight carries both sizes: x is used as the minimum width and y
            // as the minimum height.
            MoreOptometryData.minWidth = OptometryDataLayoutHeight.x;
            MoreOptometryData.minHeight = OptometryDataLayoutHeight.y;
            MoreOptometryData_OpenButton.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
        }
        else
        {
            // When collapsed, the block is taken out of layout so it no longer takes space. It is
            // then pushed far below the view so it cannot be seen, even though it stays active.
            MoreOptometryData.ignoreLayout = true;
            MoreOptometryData_OpenButton.transform.localRotation = Quaternion.Euler(Vector3.zero);

            RectTransform rectTransform = MoreOptometryData.gameObject.GetComponent<RectTransform>();
            rectTransform.anchoredPosition3D = new Vector3(rectTransform.anchoredPosition3D.x, -1000000, rectTransform.anchoredPosition3D.z);
        }
        IsOpenMoreOptometryData = !IsOpenMoreOptometryData;
    }

    /// <summary>
    /// Keeps the remarks hint in step with the typed length against a 60-character budget. For
    /// example, 12 typed characters give "You can still enter 48 characters".
    /// </summary>
    private void RemarksInputField_onValueChanged(string strValue)
    {
        if (RemarksInputField.text == string.Empty)
        {
            if (LanguageCore.Instance.Language.language == "Chinese")
                RemarksTips.text = "(可输入0~60字)";
            else
                RemarksTips.text = "(You can enter 0~60 characters)";
        }
        else
        {
            if (LanguageCore.Instance.Language.language == "Chinese")
                RemarksTips.text = "还可以输入" + (60 - RemarksInputField.text.Length) + "字";
            else
                RemarksTips.text = "You can still enter " + (60 - RemarksInputField.text.Length) + " characters";
        }
    }

    /// <summary>
    /// 设置颜色索引
    /// </summary>
    public void setSelectColorIndex(int value)
    {
        // Stores the index that FillInOrWaitForChanger_func later uses for its own sold-out check.
        select_color_index = value;

        // Only a colour that exists in a non-empty list can mark the item sold out. A missing
        // list, an empty list or an index past the end all fall to the purchasable branch below.
        if (MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray != null && MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray.Count != 0 && select_color_index < MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray.Count)
        {
            if (MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
            {
                // The cart button is only changed while it is active and enabled; otherwise its
                // state is left as it was.
                if (ShopCartButton.isActiveAndEnabled)
                    ShopCartButton.interactable = false;

                PromptlyBuyItNowButton.interactable = false;
                // Key and InitializeValue are written onto the LanguageText first. The visible
                // label is then resolved from that key, with the Chinese string as the fallback
                // value.
                PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
                PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey(PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key, PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue);

                PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                // MustNot marks the item as not buyable for the current colour. Purchase is set in
                // both of the other branches.
                BuyType = BuyTypeManager.MustNot;
            }
            else
            {
                if (ShopCartButton.isActiveAndEnabled)
                    ShopCartButton.interactable = true;

                PromptlyBuyItNowButton.interactable = true;
                PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.BuyItNow";
                PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "立即购买";
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey(PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key, PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue);

                PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = Color.white;
                BuyType = BuyTypeManager.Purchase;
            }
        }
        else
        {
            if (ShopCartButton.isActiveAndEnabled)
                ShopCartButton.interactable = true;

            PromptlyBuyItNowButton.interactable = true;
            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.BuyItNow";
            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "立即购买";
            PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey(PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key, PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue);

            PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = Color.white;
            BuyType = BuyTypeManager.Purchase;
        }
    }

    /// <summary>
    /// Recomputes the add-on prices after a quantity change. It goes through the same delay helper
    /// used in showADBLDataInfo, with one step of 0.5f, so the work runs later rather than right
    /// away. The check is made at that later time, so only a product that then has at least one
    /// add-on is recalculated.
    /// </summary>
    public void ReducePlusCtrl_CollocationMonomerPriceAction()
    {
        MainManager.Instance.resourceManager.reqDownTime(1, null, () => 
        {
            if (MainManager.Instance.CommodityEntity.collocationMonomer != null && MainManager.Instance.CommodityEntity.collocationMonomer.Count >= 1)
            {
                CollocationMonomerPriceAction();
            }
        }, 0.5f);
    }

    /// <summary>
    /// Handles the on/off toggle of one add-on item. Items typed Entity_None are ignored entirely:
    /// no state changes and no price update.
    /// </summary>
    private void CollocationMonomerToggleOnValueChanged(bool state, CommodityEntity_CollocationMonomer collocationMonomer, Toggle collocationMonomerToggle, Button collocationMonomerButton, Text sale_price_Text)
    {
        if (collocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_None)
        {
            collocationMonomer.isSelect = state;
            if (collocationMonomer.isSelect)
            {
                collocationMonomerButton.gameObject.SetActive(true);

                // Listeners are cleared before adding, so toggling on several times leaves one
                // handler rather than several that would each open the attribute view.
                collocationMonomerButton.onClick.RemoveAllListeners();
                collocationMonomerButton.onClick.AddListener(() =>
                {
                    // A click on the item's button opens the attribute view with IsLook true. The
                    // direct call right after this passes false when the item is first selected.
                    CollocationMonomerCommodityAttribute(collocationMonomer, collocationMonomerToggle, true, sale_price_Text);
                });

                CollocationMonomerCommodityAttribute(collocationMonomer, collocationMonomerToggle, false, sale_price_Text);
            }
            else
            {
                collocationMonomerButton.gameObject.SetActive(false);
                // Deselecting drops the chosen attributes, so the price sum treats the item as
                // unselected. The next selection builds a fresh attribute object.
                collocationMonomer.collocationMonomer_OrderAttribute = null;

                if (collocationMonomer.colorArray != null && collocationMonomer.colorArray.Count >= 1)
                {
                    // The price label falls back to the first colour's price, or to the item's
                    // promotion price when it has no colours. In both cases the colour index goes
                    // back to 0.
                    sale_price_Text.text = MainManager.Instance.PriceStyle(collocationMonomer.colorArray[0].price, 24);
                    collocationMonomer.colorArray_index = 0;
                }
                else
                {
                    sale_price_Text.text = MainManager.Instance.PriceStyle(collocationMonomer.promotion_sale_price, 24);
                    collocationMonomer.colorArray_index = 0;
                }
            }
            // Runs on both selection and deselection so the package totals always match the toggle
            // states.
            CollocationMonomerPriceAction();
        }
    }
    
    /// <summary>
    /// 搭配镜片属性
    /// </summary>
    private void CollocationMonomerCommodityAttribute(CommodityEntity_CollocationMonomer collocationMonomer, Toggle collocationMonomerToggle, bool IsLook, Text sale_price_Text)
    {
        // The attribute object is created only once per selection. has_cyl is seeded from the item
        // type: has_data for plain, myopia and functional glasses, customization == "1" for
        // transparent and beauty glasses, and always true for Entity_Lens. Other types keep the
        // default.
        if (collocationMonomer.collocationMonomer_OrderAttribute == null)
        {
            collocationMonomer.collocationMonomer_OrderAttribute = new CollocationMonomer_OrderAttribute();
            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
            {
                if (collocationMonomer.has_data)
                    collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = true;
                else
                    collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = false;
            }
            else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
            {
                if (collocationMonomer.customization == "1")
                    collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = true;
                else
                    collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = false;
            }
            else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
            {
                collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = true;
            }
            else
            {
                //do nothing
            }
        }

        // The UI manager gets CollocationMonomerPriceAction as a callback, so it can refresh the
        // totals from the attribute view.
        MainManager.Instance.mainUIManager.CollocationMonomerCommodityAttribute(collocationMonomer, collocationMonomerToggle, IsLook, sale_price_Text, CollocationMonomerPriceAction);
    }

    /// <summary>
    /// Builds the package price from the main product and all selected add-ons. Two sums are kept
    /// for the add-ons: promotion prices (promotion_sale_price_FlodNumber) and original sale prices
    /// (original_sale_price_FlodNumber).
    /// </summary>
    private void CollocationMonomerPriceAction()
    {
        float promotion_sale_price_FlodNumber = 0;
        float original_sale_price_FlodNumber = 0;

        float cprice = 0;
        // float.TryParse leaves 0 when a price string cannot be parsed, so a bad price adds
        // nothing to the total.
        float.TryParse(MainManager.Instance.CommodityEntity.promotion_sale_price, out cprice);

        float oldprice = 0;
        float.TryParse(MainManager.Instance.CommodityEntity.sale_price, out oldprice);
        // A promotion price of "-1" means the product has no promotion, and the normal sale price
        // is used instead.
        if (MainManager.Instance.CommodityEntity.promotion_sale_price == "-1")
            cprice = oldprice;

        int selectNumber = 0;
        // A quantity text that is not a number parses to 0, and the main product then adds nothing
        // to any total.
        int.TryParse(Buy_selectNumber.text.Trim(), out selectNumber);

        cprice = cprice * selectNumber;
        oldprice = oldprice * selectNumber;

        List<CommodityEntity_CollocationMonomer> tempList = MainManager.Instance.CommodityEntity.collocationMonomer;
        if (tempList != null && tempList.Count >= 1)
        {
            for (int i = 0; i < tempList.Count; i++)
            {
                if (tempList[i].isSelect)
                {
                    // When the item has colours and chosen attributes, the chosen colour is looked
                    // up by color_id. Without them, the item falls to the flat-price branch
                    // further down.
                    if (tempList[i].colorArray != null && tempList[i].colorArray.Count >= 1 && tempList[i].collocationMonomer_OrderAttribute != null)
                    {
                        for (int j = 0; j < tempList[i].colorArray.Count; j++)
                        {
                            if (tempList[i].collocationMonomer_OrderAttribute.color_id == tempList[i].colorArray[j].id)
                            {
                                float price = 0;
                                float.TryParse(tempList[i].colorArray[j].price, out price);

                                float salePrice = 0;
                                float.TryParse(tempList[i].sale_price, out salePrice);

                                // Plain, myopia, functional and nursing items are multiplied by
                                // the colour's count. Transparent, beauty and lens items are
                                // multiplied by left_count plus right_count, and any other type is
                                // counted once.
                                if (tempList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_None || tempList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || tempList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses || tempList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Nursing)
                                {
                                    promotion_sale_price_FlodNumber = promotion_sale_price_FlodNumber + (price * tempList[i].colorArray[j].count);
                                    original_sale_price_FlodNumber = original_sale_price_FlodNumber + (salePrice * tempList[i].colorArray[j].count);
                                }
                                else if (tempList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || tempList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || tempList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                {
                                    promotion_sale_price_FlodNumber = promotion_sale_price_FlodNumber + (price * (tempList[i].colorArray[j].left_count + tempList[i].colorArray[j].right_count));
                                    original_sale_price_FlodNumber = original_sale_price_FlodNumber + (salePrice * (tempList[i].colorArray[j].left_count + tempList[i].colorArray[j].right_count));
                                }
                                else
                                {
                                    promotion_sale_price_FlodNumber = promotion_sale_price_FlodNumber + price;
                                    original_sale_price_FlodNumber = original_sale_price_FlodNumber + salePrice;
                                }
                                // The break stops at the first matching colour, so a colour id
                                // found more than once is counted only once.
                                break;
                            }
                            else if (j == tempList[i].colorArray.Count - 1)
                            {
                                float promotionSalePrice = 0;
                                float.TryParse(tempList[i].promotion_sale_price, out promotionSalePrice);

                                float salePrice = 0;
                                float.TryParse(tempList[i].sale_price, out salePrice);

                                if (tempList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || tempList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || tempList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                {
                                    promotion_sale_price_FlodNumber = promotion_sale_price_FlodNumber + (promotionSalePrice * 2);
                                    original_sale_price_FlodNumber = original_sale_price_FlodNumber + (salePrice * 2);
                                }
                                else
                                {
                                    promotion_sale_price_FlodNumber = promotion_sale_price_FlodNumber + promotionSalePrice;
                                    original_sale_price_FlodNumber = original_sale_price_FlodNumber + salePrice;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same flat pricing as the no-match case. This covers selected items that
                        // have no colours or no chosen attributes.
                        float promotionSalePrice = 0;
                        float.TryParse(tempList[i].promotion_sale_price, out promotionSalePrice);

                        float salePrice = 0;
                        float.TryParse(tempList[i].sale_price, out salePrice);

                        if (tempList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || tempList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || tempList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            promotion_sale_price_FlodNumber = promotion_sale_price_FlodNumber + (promotionSalePrice * 2);
                            original_sale_price_FlodNumber = original_sale_price_FlodNumber + (salePrice * 2);
                        }
                        else
                        {
                            promotion_sale_price_FlodNumber = promotion_sale_price_FlodNumber + promotionSalePrice;
                            original_sale_price_FlodNumber = original_sale_price_FlodNumber + salePrice;
                        }
                    }
                }
            }
        }

        // Worked example: sale price "100", promotion "-1" and quantity 2 give cprice 200. A
        // selected lens item with a matched colour at price 30, sale price 40 and left and right
        // counts of 1 each adds 60 and 80. The labels then read package 260, saving 20 and
        // original 280.
        CollocationMonomer_PackagePrice.text = LanguageHelper.GetLanguage(301) + MainManager.Instance.PriceStyle((promotion_sale_price_FlodNumber + cprice) + string.Empty, 24);
        // The saving covers only the add-ons: the main product's own promotion discount is not
        // part of this difference.
        CollocationMonomer_SavingPrice.text = LanguageHelper.GetLanguage(302) + MainManager.Instance.PriceStyle((original_sale_price_FlodNumber - promotion_sale_price_FlodNumber) + string.Empty, 24);
        CollocationMonomer_OriginalPrice.text = LanguageHelper.GetLanguage(303) + MainManager.Instance.PriceStyle((original_sale_price_FlodNumber + cprice) + string.Empty, 24);

        // The stored totals hold only the add-on sums, without the main product's price.
        MainManager.Instance.CommodityEntity.collocationMonomer_packagePrice = promotion_sale_price_FlodNumber;
        MainManager.Instance.CommodityEntity.collocationMonomer_originalPrice = original_sale_price_FlodNumber;
    }

    /// <summary>
    /// Switches to the description tab. It first cancels any comment-tab repositioning still
    /// repeating, so that it cannot move the content afterwards.
    /// </summary>
    private void DescribeEventTrigger()
    {
        if (IsInvoking("checkCommentLocalPosition"))
            CancelInvoke("checkCommentLocalPosition");

        if (DescribeDownLine != null)
            DescribeDownLine.SetActive(true);
        if (CommentDownLine != null)
            CommentDownLine.SetActive(false);

        // The active tab label is drawn in blue (52, 178, 239) and the inactive one in dark grey
        // (50, 50, 50). CommentEventTrigger uses the same pair the other way round.
        CommentButton.gameObject.GetComponentInChildren<Text>().color = new Color(50 / 255.0f, 50 / 255.0f, 50 / 255.0f);
        DescribeButton.gameObject.GetComponentInChildren<Text>().color = new Color(52 / 255.0f, 178 / 255.0f, 239 / 255.0f);

        if (DescribePanel != null)
            DescribePanel.SetActive(true);
        if (CommentPanel != null)
            CommentPanel.SetActive(false);

        this.GetComponent<ScrollRect>().vertical = true;
        // describeBool is the flag the scroll-to-top button checks in ScrollbarValueChanged and
        // ScrollBarTop_click.
        describeBool = true;
    }

    /// <summary>
    /// Switches to the comment tab, asks CommentMain for the comments and turns off vertical
    /// dragging of the detail ScrollRect. It then starts a repeating check that pins the content to
    /// its measured height.
    /// </summary>
    private void CommentEventTrigger()
    {
        if (DescribeDownLine != null)
            DescribeDownLine.SetActive(false);
        if (CommentDownLine != null)
            CommentDownLine.SetActive(true);

        DescribeButton.gameObject.GetComponentInChildren<Text>().color = new Color(50 / 255.0f, 50 / 255.0f, 50 / 255.0f);
        CommentButton.gameObject.GetComponentInChildren<Text>().color = new Color(52 / 255.0f, 178 / 255.0f, 239 / 255.0f);

        if (DescribePanel != null)
            DescribePanel.SetActive(false);
        if (CommentPanel != null)
        {
            CommentPanel.SetActive(true);

            if (CommentMain != null)
                CommentMain.reqCommentPanel(resetReqComment, MainManager.Instance.classification_commodityDetailType);
        }

        this.GetComponent<ScrollRect>().vertical = false;
        describeBool = false;

        // The scroll-to-top button belongs only to the description tab, so it is hidden here.
        ScrollBarTop.SetActive(false);

        if (GlassesMainDetailContent != null)
        {
            float height = GlassesMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;
            // -10000 is the marker checkCommentLocalPosition reads as "not yet measured", so its
            // first tick only samples the height.
            target_height = -10000;
            GlassesMainDetailContent.GetComponent<RectTransform>().localPosition = new Vector3(0, height - 5, 0);

            // Any earlier repeating check is cancelled before starting a new one, so only one ever
            // runs.
            if (IsInvoking("checkCommentLocalPosition"))
                CancelInvoke("checkCommentLocalPosition");

            // The layout group is switched on so the content's height is rebuilt with the comment
            // panel. The repeating check then runs every second, starting after 0.12 s.
            GlassesMainDetailContent.GetComponent<VerticalLayoutGroup>().enabled = true;
            InvokeRepeating("checkCommentLocalPosition", 0.12f, 1);
        }
    }

    /// <summary>
    /// Each tick re-reads the content height and moves the content to that height minus 5. It stops
    /// once the position already equals the target, meaning the height held steady between two
    /// ticks. For example: the first tick records 1500; the next finds the content at 1195 (from an
    /// earlier 1200) and moves it to 1495; the tick after finds 1495 and cancels itself.
    /// </summary>
    private void checkCommentLocalPosition()
    {
        if (target_height != -10000)
        {
            target_height = GlassesMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;

            if (GlassesMainDetailContent.GetComponent<RectTransform>().localPosition.y == target_height - 5)
            {
                CancelInvoke("checkCommentLocalPosition");
                // The marker is reset so a later start begins with a pure sampling tick again.
                target_height = -10000;
            }
            else
                GlassesMainDetailContent.GetComponent<RectTransform>().localPosition = new Vector3(0, target_height - 5, 0);
        }
        else
            target_height = GlassesMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;
    }

    /// <summary>
    /// Updates the buy buttons and the prescription inputs after the "fill in now or wait" choice
    /// changes. Products of either TARSIER system type skip all of this.
    /// </summary>
    public void FillInOrWaitForChanger_func()
    {
        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
            return;

        // Runs the same sold-out test as setSelectColorIndex. On a sold-out colour it returns
        // before the prescription controls are touched, so they keep their current state.
        if (MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray != null && MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray.Count != 0 && select_color_index < MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray.Count && MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
        {
            if (ShopCartButton.isActiveAndEnabled)
                ShopCartButton.interactable = false;

            PromptlyBuyItNowButton.interactable = false;
            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
            PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey(PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key, PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue);

            PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
            BuyType = BuyTypeManager.MustNot;

            return;
        }

        // The prescription controls are only changed when has_limit_data is set.
        if (has_limit_data)
        {
            // With the "wait for" option on, every prescription dropdown and the remarks field are
            // locked. The user then sends no values now.
            if (OptometryData_WaitFor.isOn)
            {
                RightEye_Degrees_dropdown.interactable = false;
                LeftEye_Degrees_dropdown.interactable = false;
                RightEye_Astigmatism_dropdown.interactable = false;
                LeftEye_Astigmatism_dropdown.interactable = false;
                RightEye_Axial_dropdown.interactable = false;
                LeftEye_Axial_dropdown.interactable = false;
                PD_dropdownItem.interactable = false;
                MPD_R_dropdown.interactable = false;
                MPD_L_dropdown.interactable = false;
                MPV_R_dropdown.interactable = false;
                MPV_L_dropdown.interactable = false;
                PV_dropdown.interactable = false;
                CV_R_dropdown.interactable = false;
                CV_L_dropdown.interactable = false;
                NL_R_dropdown.interactable = false;
                NL_L_dropdown.interactable = false;
                CC_R_dropdown.interactable = false;
                CC_L_dropdown.interactable = false;
                Strabismus_R_dropdown.interactable = false;
                Strabismus_L_dropdown.interactable = false;
                PMS_R_dropdown.interactable = false;
                PMS_L_dropdown.interactable = false;

                RemarksInputField.interactable = false;
            }
            else
            {
                RightEye_Degrees_dropdown.interactable = true;
                LeftEye_Degrees_dropdown.interactable = true;
                RightEye_Astigmatism_dropdown.interactable = true;
                LeftEye_Astigmatism_dropdown.interactable = true;
                RightEye_Axial_dropdown.interactable = true;
                LeftEye_Axial_dropdown.interactable = true;
                PD_dropdownItem.interactable = true;
                MPD_R_dropdown.interactable = true;
                MPD_L_dropdown.interactable = true;
                MPV_R_dropdown.interactable = true;
                MPV_L_dropdown.interactable = true;
                PV_dropdown.interactable = true;
                CV_R_dropdown.interactable = true;
                CV_L_dropdown.interactable = true;
                NL_R_dropdown.interactable = true;
                NL_L_dropdown.interactable = true;
                CC_R_dropdown.interactable = true;
                CC_L_dropdown.interactable = true;
                Strabismus_R_dropdown.interactable = true;
                Strabismus_L_dropdown.interactable = true;
                PMS_R_dropdown.interactable = true;
                PMS_L_dropdown.interactable = true;

                RemarksInputField.interactable = true;

                // After the controls are unlocked, ValueChanged_dropdown is run so the current
                // dropdown values are processed again.
                ValueChanged_dropdown();
            }
        }
    }

    /// <summary>
    /// Called on scroll. Each time the view reaches the bottom, one more description image is added
    /// and its download started, until all describeIndex entries are used. It then shows or hides
    /// the scroll-to-top button.
    /// </summary>
    public void ScrollbarValueChanged()
    {
        if (IsStartLoadDescribe && GlassesMainDetailScrollbarVertical != null)
        {
            // A vertical scrollbar value near 0 means the view is at the bottom.
            if (GlassesMainDetailScrollbarVertical.value <= 0.001)
            {
                if (DescribePanel != null && DescribeItemClone != null)
                {
                    // The description URL list is taken from the entity class that matches the
                    // category. Any other category leaves temp null, and nothing is loaded.
                    List<string> temp = null;
                    if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType1)
                    {
                        CommodityEntity_Sunglasses temp1 = MainManager.Instance.CommodityEntity as CommodityEntity_Sunglasses;
                        temp = temp1.commodityEntityDetail.commodityEntityDescribeArray;
                    }
                    else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType0)
                    {
                        CommodityEntity_Myopiaglasses temp1 = MainManager.Instance.CommodityEntity as CommodityEntity_Myopiaglasses;
                        temp = temp1.commodityEntityDetail.commodityEntityDescribeArray;
                    }
                    else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType2)
                    {
                        CommodityEntity_Functionalglasses temp1 = MainManager.Instance.CommodityEntity as CommodityEntity_Functionalglasses;
                        temp = temp1.commodityEntityDetail.commodityEntityDescribeArray;
                    }
                    else
                    {
                        //do nothing
                    }

                    if (temp != null && describeIndex < temp.Count)
                    {
                        GameObject describeItem = GameObject.Instantiate(DescribeItemClone);
                        describeItem.SetActive(true);
                        // The clone is parented under DescribePanel and its scale reset to one, so
                        // it keeps its size inside the panel.
                        describeItem.transform.SetParent(DescribePanel.transform);
                        describeItem.GetComponent<RectTransform>().localScale = Vector3.one;
                        describeItem.name = "describeItem";

                        describeItem.GetComponent<ReqImageDownloadManager>().ImageUrl = temp[describeIndex];
                        // describeIndex is advanced before the download starts. A second bottom
                        // reach therefore asks for the next image, not the same one.
                        describeIndex++;
                        StartCoroutine(describeItem.GetComponent<ReqImageDownloadManager>().ReqImageDownload(true, false, 0, 0));

                        // Once every URL has a clone, IsStartLoadDescribe is cleared and later
                        // scroll events stop adding images.
                        if (describeIndex == temp.Count)
                            IsStartLoadDescribe = false;
                    }
                }
            }
        }

        // The button appears only when the content has scrolled past the detail block's height,
        // and only in the description tab. Below that point it is hidden in either tab.
        if (DetailContent_parent_rectTransform.localPosition.y > DetailContent_rectTransform.rect.height)
        {
            if (describeBool)
            {
                if (!ScrollBarTop.activeSelf)
                    ScrollBarTop.SetActive(true);
            }
        }
        else
        {
            if (ScrollBarTop.activeSelf)
                ScrollBarTop.SetActive(false);
        }
    }

    /// <summary>
    /// Jumps back to the top by zeroing the content position, but only in the description tab. The
    /// comment tab position is left to checkCommentLocalPosition.
    /// </summary>
    public void ScrollBarTop_click()
    {
        if (describeBool)
            GlassesMainDetailContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }
}
