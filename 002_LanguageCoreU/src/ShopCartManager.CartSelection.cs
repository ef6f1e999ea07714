/*
 * Drives the shopping-cart view: it keeps the "select all" toggle in step with the per-item
 * toggles, clears the cart or removes the items whose keys the order manager has collected, and
 * updates the item-count badge. It also runs a popup that lists the cart's lens items so the user
 * can bind them to a frame item. Cart rows are found by searching ShopCartContent for
 * OrderMonomerController children named "orderEntity", and the data lives in the OrderMonomer and
 * OrderMonomer_Temp lists. Rows are removed with DestroyImmediate, so later scans in the same call
 * no longer see them. The popup's buttons are re-wired on each open, and the shared listToggle
 * list holds the popup's toggles from opening until the popup closes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Text;

//商品下单管理
public partial class ShopCartManager : MonoBehaviour
{
    /// <summary>
    /// 购物车全部选择事件
    /// </summary>
    public void SelectAllShopCartOrderItem()
    {
        // Copies the master toggle's state onto every cart row, so the master can switch all rows
        // on or off. Rows that are not named "orderEntity" or that have no toggle are skipped.
        if (AllSelectToggle != null && ShopCartContent != null)
        {
            OrderMonomerController[] monomerController = ShopCartContent.GetComponentsInChildren<OrderMonomerController>();
            if (monomerController != null)
            {
                for (int i = 0; i < monomerController.Length; i++)
                {
                    // The name filter separates real cart rows from any other
                    // OrderMonomerController objects under ShopCartContent.
                    if (monomerController[i].gameObject.name == "orderEntity" && monomerController[i].OrderMonomer_Toggle != null)
                    {
                        if (AllSelectToggle.isOn)
                        {
                            monomerController[i].OrderMonomer_Toggle.isOn = true;
                        }
                        else
                        {
                            monomerController[i].OrderMonomer_Toggle.isOn = false;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 购物车单个子项……
    /// </summary>
    public void IsCancelSelectAllShopCartOrderItem()
    {


        // Only ever turns the master toggle off, never on: if no valid row is checked, the master
        // is unchecked. An empty cart also unchecks it, through the else branch.
        if (ShopCartContent != null)
        {
            OrderMonomerController[] monomerController = ShopCartContent.GetComponentsInChildren<OrderMonomerController>();
            if (monomerController != null && monomerController.Length > 0)
            {
                // Set when any row's toggle is on, so a single checked row is enough to leave the
                // master toggle as it is.
                bool isSelect = false;
                for (int i = 0; i < monomerController.Length; i++)
                {
                    if (monomerController[i].gameObject.name == "orderEntity" && monomerController[i].OrderMonomer_Toggle != null)
                    {
                        if (monomerController[i].OrderMonomer_Toggle.isOn)
                        {
                            isSelect = true;
                        }
                    }

                    // The "nothing selected" check runs at the last child, whether or not that
                    // child is a valid "orderEntity".
                    if (i == monomerController.Length - 1)
                    {
                        if (!isSelect)
                        {
                            if (AllSelectToggle != null && AllSelectToggle.isOn)
                            {
                                AllSelectToggle.isOn = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // No rows at all counts as "nothing selected", so the master toggle is cleared
                // here as well.
                if (AllSelectToggle != null && AllSelectToggle.isOn)
                {
                    AllSelectToggle.isOn = false;
                }
            }
        }

        // Refreshes the price display whether or not the toggles changed; the false argument is
        // the reverse of the true passed when the cart is cleared.
        updatePrite(false);

        // The badge counts items from both lists, and either list may be null. For example, 60 +
        // 45 = 105 is shown as "99+", while 40 + 59 = 99 is shown as "99".
        int monomerCount = (OrderMonomer != null ? OrderMonomer.Count : 0) + (OrderMonomer_Temp != null ? OrderMonomer_Temp.Count : 0);
        (ShopCartCount as Text).text = monomerCount <= 99 ? monomerCount + "" : "99+";
    }


    /// <summary>
    /// 清空购物车列表
    /// </summary>
    public void ClearShopCartAllOrderItem()
    {
        // Every "orderEntity" row is destroyed. ShopCartContent itself is used without a null
        // check, so it must be assigned before this is called.
        OrderMonomerController[] monomerController = ShopCartContent.GetComponentsInChildren<OrderMonomerController>();
        if (monomerController != null)
        {
            for (int i = 0; i < monomerController.Length; i++)
            {
                if (monomerController[i].gameObject.name == "orderEntity")
                {
                    // DestroyImmediate removes the row at once rather than at the end of the
                    // frame, so no later lookup in this frame still finds it.
                    DestroyImmediate(monomerController[i].gameObject);
                }
            }
        }

        // Both data lists are set to null, not emptied. Code that reads them afterwards must
        // handle null, as the badge count in IsCancelSelectAllShopCartOrderItem does.
        OrderMonomer = null;
        OrderMonomer_Temp = null;
        updatePrite(true);
        if (AllSelectToggle != null && AllSelectToggle.isOn)
        {
            AllSelectToggle.isOn = false;
        }

        // With the cart empty, the empty-state panel is shown and the badge is reset to "0"
        // directly, without counting the lists.
        if (!NoContentPanel.activeSelf)
            NoContentPanel.SetActive(true);

        (ShopCartCount as Text).text = "0";

        ShowOrHideContent(false);
    }

    /// <summary>
    /// 清空购物车已选中的记录
    /// </summary>
    public void CheckUpDelectBuyOrder()
    {
        // Does nothing unless the order manager has collected at least one key. Those keys mark
        // the cart items to take out of the view and out of OrderMonomer.
        if (MainManager.Instance.orderManager.shopCart_KeyArr != null && MainManager.Instance.orderManager.shopCart_KeyArr.Count >= 1)
        {
            OrderMonomerController[] monomerController = ShopCartContent.GetComponentsInChildren<OrderMonomerController>();
            if (monomerController != null)
            {
                // The loop runs backwards over a snapshot array. Destroying a row therefore does
                // not affect which rows are still to be visited.
                for (int i = monomerController.Length - 1; i >= 0; i--)
                {
                    if (monomerController[i].gameObject.name == "orderEntity" && monomerController[i].orderMonomer != null)
                    {
                        if (MainManager.Instance.orderManager.shopCart_KeyArr.Contains(monomerController[i].orderMonomer.key))
                        {
                            // The controller's reference to its order is cleared first, and then
                            // its GameObject is destroyed immediately.
                            monomerController[i].orderMonomer = null;
                            DestroyImmediate(monomerController[i].gameObject);
                        }
                    }
                }
            }

            //移除重复的无效数据
            if (OrderMonomer != null)
            {
                // A backward index loop keeps the unvisited indices valid while items are removed.
                // Only OrderMonomer is filtered here; OrderMonomer_Temp is left as it is.
                for (int j = OrderMonomer.Count - 1; j >= 0; j--)
                {
                    if (OrderMonomer[j] != null && MainManager.Instance.orderManager.shopCart_KeyArr.Contains(OrderMonomer[j].key))
                    {
                        OrderMonomer.Remove(OrderMonomer[j]);
                    }
                }
            }

            // The collected keys are set to null once they have been applied, so calling this
            // method again does nothing until new keys are collected.
            MainManager.Instance.orderManager.shopCart_KeyArr = null;

            // Runs after the rows have been destroyed immediately, so the master-toggle check and
            // the badge count see the reduced cart.
            IsCancelSelectAllShopCartOrderItem();


            IsNullOrder();
        }
    }


    /// <summary>
    /// 购物车购物车镜片绑定到相框中
    /// </summary>
    public void OpenCollocationLens(Commodity_OrderMonomer commodityOrderMonomer, int[] intValue, Action callback)
    {
        // The empty-state label is hidden at the start and checked again at the end, once the rows
        // have been rebuilt.
        if (CollocationLensNoContent.activeSelf)
        {
            CollocationLensNoContent.SetActive(false);
        }

        // Must be the frame item's order. It is cast with as and then used directly, so any other
        // order type fails at this point.
        CommodityOrder_Frame frameCommodityOrder = commodityOrderMonomer.CommodityOrder as CommodityOrder_Frame;
        List<string> relationKeyArr = new List<string>();
        if (frameCommodityOrder.relationKeyArr != null)
        {
            // This is the frame's own list, not a copy: it holds the keys of the lenses already
            // bound to this frame. An empty list stands in when none are bound.
            relationKeyArr = frameCommodityOrder.relationKeyArr;
        }

        CollocationLensPanel.gameObject.SetActive(true);

        // Only active children are destroyed. Inactive children, such as a disabled row template
        // kept under the same parent, survive the rebuild.
        for (int i = CollocationLensContent.childCount - 1; i >= 0; i--)
        {
            if (CollocationLensContent.GetChild(i).gameObject.activeSelf)
            {
                DestroyImmediate(CollocationLensContent.GetChild(i).gameObject);
            }
        }

        // Scrolls the list back to the top before the rows are rebuilt.
        CollocationLensContent.localPosition = Vector3.zero;


        // listToggle is a shared field. It is created here once and cleared by the confirm and
        // close handlers, so it holds only this popup's toggles.
        if (listToggle == null)
        {
            listToggle = new List<Toggle>();
        }


        if (OrderMonomer != null)
        {

            for (int i = 0; i < OrderMonomer.Count; i++)
            {
                var index = i;

                bool isSelsectCollocation = false;

                // A cart item is left out of the list when any of its collocation entries is
                // selected.
                if (OrderMonomer[i].CommodityEntity.collocationMonomer != null)
                {
                    for (int j = 0; j < OrderMonomer[i].CommodityEntity.collocationMonomer.Count; j++)
                    {
                        if (OrderMonomer[index].CommodityEntity.collocationMonomer[j].isSelect)
                        {
                            isSelsectCollocation = true;
                            break;
                        }
                    }
                }

                // The list offers lens items only, and only those that are not yet bound to any
                // frame (relationKey null) or that are already bound to this frame. A lens bound
                // to another frame is not shown.
                if (OrderMonomer[index].CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens && !isSelsectCollocation)
                {
                    CommodityOrder_Lens commodityOrderLens = OrderMonomer[i].CommodityOrder as CommodityOrder_Lens;
                    if (commodityOrderLens.relationKey == null || relationKeyArr.Contains(OrderMonomer[i].key))
                    {
                        GameObject cloneEntity = Instantiate(CollocationLensClone) as GameObject;
                        cloneEntity.SetActive(true);
                        cloneEntity.transform.SetParent(CollocationLensContent);
                        cloneEntity.GetComponent<RectTransform>().localScale = Vector3.one;
                        // Both the row and its toggle are named after the lens item's key. The
                        // confirm handler reads the toggle's name back as that key.
                        cloneEntity.name = OrderMonomer[index].key;
                        Toggle cloneEntity_Panel1_Toggle = cloneEntity.transform.FindChild("Image/Panel1/Image/Toggle").GetComponent<Toggle>();
                        cloneEntity_Panel1_Toggle.name = OrderMonomer[index].key;
                        listToggle.Add(cloneEntity_Panel1_Toggle);

                        if (relationKeyArr.Contains(OrderMonomer[i].key))
                        {
                            // Lenses already bound to this frame start checked. This happens
                            // before the listener is added, so the pre-checking skips the limit
                            // check below.
                            cloneEntity_Panel1_Toggle.isOn = true;
                        }

                        // Caps the number of checked lenses at the frame order's count. With a
                        // count of 2, checking a third lens gives tempInt = 3, which is more than
                        // 2, so that toggle is switched back off. That switch fires the listener
                        // again with false, which does nothing.
                        cloneEntity_Panel1_Toggle.onValueChanged.AddListener((bool vlaue) =>
                        {
                            if (vlaue)
                            {
                                int tempInt = 0;
                                for (int w = 0; w < listToggle.Count; w++)
                                {
                                    if (listToggle[w].isOn)
                                    {
                                        tempInt++;
                                    }
                                }

                                if (commodityOrderMonomer.CommodityOrder.count < tempInt)
                                {
                                    cloneEntity_Panel1_Toggle.isOn = false;
                                }
                            }
                        });


                        Transform cloneEntity_Panel2 = cloneEntity.transform.FindChild("Image/Panel2");
                        Text cloneEntity_Panel2_MainName = cloneEntity_Panel2.transform.FindChild("MainName").GetComponent<Text>();
                        Text cloneEntity_Panel2_StyleContent = cloneEntity_Panel2.transform.FindChild("StyleContent").GetComponent<Text>();
                        Text cloneEntity_Panel2_OptometryContent1 = cloneEntity_Panel2.transform.FindChild("OptometryContent1").GetComponent<Text>();
                        Text cloneEntity_Panel2_OptometryContent2 = cloneEntity_Panel2.transform.FindChild("OptometryContent2").GetComponent<Text>();
                        Text cloneEntity_Panel2_OptometryContent3 = cloneEntity_Panel2.transform.FindChild("OptometryContent3").GetComponent<Text>();
                        Text cloneEntity_Panel2_Prite = cloneEntity_Panel2.transform.FindChild("Prite").GetComponent<Text>();
                        // Leading and trailing spaces are trimmed, and the remaining ASCII spaces
                        // become full-width spaces (U+3000).
                        cloneEntity_Panel2_MainName.text = OrderMonomer[index].CommodityEntity.first_title.Trim().Replace(" ", "　");
                        // The thumbnail loads asynchronously. The callback checks the Text first,
                        // because Unity's overloaded null check returns true for an object
                        // destroyed since, for example when the popup was closed meanwhile.
                        MainManager.Instance.resourceManager.reqDownloadImage(OrderMonomer[index].CommodityEntity.thumb_img, (texture2d) =>
                        {
                            if (cloneEntity_Panel2_MainName != null)
                            {
                                cloneEntity_Panel2_MainName.GetComponentInChildren<RawImage>().texture = texture2d;
                            }
                        }, true, 8);
                        CommodityEntity_Lens commodityEntityLens = OrderMonomer[index].CommodityEntity as CommodityEntity_Lens;
                        cloneEntity_Panel2_StyleContent.text =LanguageHelper.GetLanguage(1) + commodityOrderLens.color_name;
                        // With optometry data, a right-eye line and a left-eye line are built.
                        // Each measurement is added only when it is not blank after trimming, and
                        // the pd value is added to both lines.
                        if (commodityOrderLens.has_optometry)
                        {
                            StringBuilder sBuilderR = new StringBuilder();
                            StringBuilder sBuilderL = new StringBuilder();

                            sBuilderR.Append(LanguageHelper.GetLanguage(6));
                            sBuilderL.Append(LanguageHelper.GetLanguage(7));
                            if(commodityOrderLens.r_sph.Trim() != string.Empty)
                            {
                                sBuilderR.Append(LanguageHelper.GetLanguage(101)+ commodityOrderLens.r_sph + "  ");
                            }
                            if (commodityOrderLens.l_sph.Trim() != string.Empty)
                            {
                                sBuilderL.Append(LanguageHelper.GetLanguage(101)+ commodityOrderLens.l_sph + "  ");
                            }

                            if (commodityOrderLens.r_cyl.Trim() != string.Empty)
                            {
                                sBuilderR.Append(LanguageHelper.GetLanguage(102)+ commodityOrderLens.r_cyl + "  ");
                            }
                            if (commodityOrderLens.l_cyl.Trim() != string.Empty)
                            {
                                sBuilderL.Append(LanguageHelper.GetLanguage(102)+ commodityOrderLens.l_cyl + "  ");
                            }

                            if (commodityOrderLens.r_aixs.Trim() != string.Empty)
                            {
                                sBuilderR.Append(LanguageHelper.GetLanguage(103)+ commodityOrderLens.r_aixs + "  ");
                            }
                            if (commodityOrderLens.l_aixs.Trim() != string.Empty)
                            {
                                sBuilderL.Append(LanguageHelper.GetLanguage(103)+ commodityOrderLens.l_aixs + "  ");
                            }

                            if (commodityOrderLens.pd.Trim() != string.Empty)
                            {
                                sBuilderR.Append(LanguageHelper.GetLanguage(104)+ commodityOrderLens.pd );
                                sBuilderL.Append(LanguageHelper.GetLanguage(104)+ commodityOrderLens.pd);
                            }

                            if (commodityOrderLens.r_eye_count != 0 && commodityOrderLens.l_eye_count != 0)
                            {
                                cloneEntity_Panel2_OptometryContent2.text = sBuilderR.ToString();
                                cloneEntity_Panel2_OptometryContent2.transform.FindChild("Count").GetComponent<Text>().text ="x" + commodityOrderLens.r_eye_count;

                                cloneEntity_Panel2_OptometryContent3.text = sBuilderL.ToString();
                                cloneEntity_Panel2_OptometryContent3.transform.FindChild("Count").GetComponent<Text>().text = "x" + commodityOrderLens.l_eye_count;
                            }
                            else if (commodityOrderLens.r_eye_count == 0 && commodityOrderLens.l_eye_count != 0)
                            {
                                cloneEntity_Panel2_OptometryContent2.text = sBuilderL.ToString();
                                cloneEntity_Panel2_OptometryContent2.transform.FindChild("Count").GetComponent<Text>().text = "x"+ commodityOrderLens.l_eye_count;
                                cloneEntity_Panel2_OptometryContent3.gameObject.SetActive(false);
                            }
                            else if (commodityOrderLens.l_eye_count== 0 && commodityOrderLens.r_eye_count != 0)
                            {
                                cloneEntity_Panel2_OptometryContent2.text = sBuilderR.ToString();
                                cloneEntity_Panel2_OptometryContent2.transform.FindChild("Count").GetComponent<Text>().text = "x"+ commodityOrderLens.r_eye_count;
                                cloneEntity_Panel2_OptometryContent3.gameObject.SetActive(false);
                            }
                            else
                            {
                                // This is reached only when both counts are 0.
                                cloneEntity_Panel2_OptometryContent1.gameObject.SetActive(false);
                                cloneEntity_Panel2_OptometryContent2.gameObject.SetActive(false);
                                cloneEntity_Panel2_OptometryContent3.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            cloneEntity_Panel2_OptometryContent1.text = LanguageHelper.GetLanguage(12);
                            cloneEntity_Panel2_OptometryContent2.gameObject.SetActive(false);
                            cloneEntity_Panel2_OptometryContent3.gameObject.SetActive(false);
                        }

                        cloneEntity_Panel2_Prite.text = MainManager.Instance.PriceStyle(commodityEntityLens.promotion_sale_price,40);
                        // The quantity shown comes from this lens item's own order count.
                        cloneEntity_Panel2_Prite.transform.FindChild("CountText").GetComponent<Text>().text = "x" + OrderMonomer[index].CommodityOrder.count;
                    }
                }
            }
        }

        // The listeners are removed before new ones are added. Without this, handlers from earlier
        // openings, each bound to a different frame and callback, would all run on one click.
        CollocationLensSureButton.onClick.RemoveAllListeners();
        CollocationLensSureButton.onClick.AddListener(() =>
        {
            List<string> tempRelationKeyArr = null;
            if (relationKeyArr != null && relationKeyArr.Count >= 1)
            {
                // The previous bound keys are copied so that removing keys from the copy below
                // leaves the original list unchanged. A null or empty previous list leaves nothing
                // to unbind.
                tempRelationKeyArr = ScriptCoreU.AnonymousCoreU.Clone(relationKeyArr); ;
            }

            // The frame's list is rebuilt from the checked toggles. If nothing is checked it stays
            // null, which means no lenses are bound.
            frameCommodityOrder.relationKeyArr = null;
            for (int j = 0; j < listToggle.Count; j++)
            {
                if (listToggle[j].isOn)
                {
                    if (frameCommodityOrder.relationKeyArr == null)
                    {
                        frameCommodityOrder.relationKeyArr = new List<string>();
                    }

                    frameCommodityOrder.relationKeyArr.Add(listToggle[j].name);

                    if (OrderMonomer != null)
                    {
                        for (int k = 0; k < OrderMonomer.Count; k++)
                        {
                            if (OrderMonomer[k].CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens && OrderMonomer[k].key == listToggle[j].name)
                            {
                                CommodityOrder_Lens commodityOrderLens = OrderMonomer[k].CommodityOrder as CommodityOrder_Lens;
                                // Each checked lens gets the frame's key as its relationKey, which
                                // binds it to this frame.
                                commodityOrderLens.relationKey = commodityOrderMonomer.key; //赋值相框key
                            }
                        }
                    }
                }
            }


            List<string> relationKeyArr_temp = new List<string>();
            if (frameCommodityOrder.relationKeyArr != null)
            {
                relationKeyArr_temp = frameCommodityOrder.relationKeyArr;
            }
            // This leaves in the copy only the keys that were bound before and are unchecked now.
            // Old [A, B] and new [B, C] leave [A], which is unbound below.
            if (tempRelationKeyArr != null && relationKeyArr_temp != null)
            {
                for (int i = tempRelationKeyArr.Count - 1; i >= 0; i--)
                {
                    if (relationKeyArr_temp.Contains(tempRelationKeyArr[i]))
                    {
                        tempRelationKeyArr.Remove(tempRelationKeyArr[i]);
                    }
                }
            }



            //解绑相框
            if (tempRelationKeyArr != null)
            {
                // Only direct children of ShopCartContent that are active are scanned here. For
                // each unbound lens row, relationKey is cleared and LoadOrderData redraws the row
                // from its data.
                for (int i = ShopCartContent.transform.childCount - 1; i >= 0; i--)
                {
                    if (ShopCartContent.transform.GetChild(i).gameObject.activeSelf)
                    {
                        OrderMonomerController orderMonomerController = ShopCartContent.transform.GetChild(i).gameObject.GetComponent<OrderMonomerController>();
                        if (orderMonomerController != null && orderMonomerController.orderMonomer != null && orderMonomerController.orderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            if (tempRelationKeyArr.Contains(orderMonomerController.orderMonomer.key))
                            {
                                CommodityOrder_Lens tempCommodityOrderLens = orderMonomerController.orderMonomer.CommodityOrder as CommodityOrder_Lens;
                                if (tempCommodityOrderLens != null)
                                {
                                    tempCommodityOrderLens.relationKey = null; //解绑相框
                                    orderMonomerController.LoadOrderData();  //刷新数据
                                }
                            }
                        }
                    }
                }
            }

            //绑定相框
            if (frameCommodityOrder.relationKeyArr != null && frameCommodityOrder.relationKeyArr.Count >= 1)
            {
                // Rows whose key is in the new bound list are redrawn so that they show their
                // current binding.
                for (int i = ShopCartContent.transform.childCount - 1; i >= 0; i--)
                {
                    if (ShopCartContent.transform.GetChild(i).gameObject.activeSelf)
                    {
                        OrderMonomerController orderMonomerController = ShopCartContent.transform.GetChild(i).gameObject.GetComponent<OrderMonomerController>();
                        if (orderMonomerController != null && orderMonomerController.orderMonomer != null)
                        {
                            if (frameCommodityOrder.relationKeyArr.Contains(orderMonomerController.orderMonomer.key))
                            {
                                orderMonomerController.LoadOrderData();  //刷新数据
                            }
                        }
                    }
                }
            }

            // The callback runs before the popup closes. The confirm and close buttons both call
            // it.
            if (callback != null)
            {
                callback();
            }
            CloseCollocationLens();

            // Clearing listToggle stops the next opening from counting or reading this popup's
            // toggles.
            listToggle.Clear();
        });

        CollocationLensCloseButton.onClick.RemoveAllListeners();
        // Closing without confirming leaves relationKeyArr and the lenses' relationKey unchanged;
        // the toggle changes are simply discarded.
        CollocationLensCloseButton.onClick.AddListener(() =>
        {
            if (callback != null)
            {
                callback();
            }
            CloseCollocationLens();

            listToggle.Clear();
        });

        // The earlier rows were removed with DestroyImmediate, so only the rows just built count
        // here. If there are none, the empty-state label is shown.
        bool isNull = true;
        for (int i = CollocationLensContent.childCount - 1; i >= 0; i--)
        {
            if (CollocationLensContent.GetChild(i).gameObject.activeSelf)
            {
                isNull = false;
            }
        }
        if (isNull)
        {
            if (!CollocationLensNoContent.activeSelf)
            {
                CollocationLensNoContent.SetActive(true);
            }
        }
        else if (CollocationLensNoContent.activeSelf)
        {
            CollocationLensNoContent.SetActive(false);
        }
    }

    /// <summary>
    /// Destroys every active row and hides the panel. Inactive children under the content are kept,
    /// as in the rebuild.
    /// </summary>
    private void CloseCollocationLens()
    {
        for (int i = CollocationLensContent.childCount - 1; i >= 0; i--)
        {
            if (CollocationLensContent.GetChild(i).gameObject.activeSelf)
            {
                DestroyImmediate(CollocationLensContent.GetChild(i).gameObject);
            }
        }

        CollocationLensPanel.gameObject.SetActive(false);
    }

    //选择删除袋子搭配时的提示
    public void OpenDelectPackagePanel(Action<bool> callback)
    {
        // The dialog's buttons are re-wired each time it opens, so only the latest callback is
        // attached.
        DelectPackagePanel.SetActive(true);

        Button_sure.onClick.RemoveAllListeners();
        Button_cancel.onClick.RemoveAllListeners();

        // Confirming hides the dialog and calls the callback with true.
        Button_sure.onClick.AddListener(() =>
        {
            DelectPackagePanel.SetActive(false);

            if (callback != null)
            {
                callback(true);
            }
        });

        // Cancelling only hides the dialog; the callback is never called with false.
        Button_cancel.onClick.AddListener(() =>
        {
            DelectPackagePanel.SetActive(false);
        });
    }
}
