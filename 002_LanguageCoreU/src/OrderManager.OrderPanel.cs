/*
 * Runs the order panel of OrderManager: an optional vendor notice with a countdown, a submit list
 * built from the selected shopping-cart items, a running total label, and the pusher connection
 * used on submit. GoOrder_ShopCart works on a clone of the cart and returns early if no item is
 * selected. Otherwise it creates one submit row per selected item and records that item's key in
 * shopCart_KeyArr. IsSubmit lets SubmitOrder start the pusher only once, until GoOrder_ShopCart or
 * CloseOrderPanel sets it back to true. Order_TotalPrite is a running sum that UpdatePrite adds
 * to.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ScriptCoreU;
using LanguageCoreU;




public partial class OrderManager : MonoBehaviour
{
    void showVendorNotice()
    {
        // With no notice panel assigned, the notice is skipped and the order detail opens at once
        // with false.
        if (ToastVendorNoticePanel != null)
        {
            ToastVendorNoticePanel.SetActive(true);

            // The countdown is keyed "showVendorNotice", the key both cancel paths clear. The
            // first delegate writes the downtime value into the close button, so 5 shows as "Close
            // (5s)". The second delegate closes the notice.
            MainManager.Instance.resourceManager.reqDownTimeForKey("showVendorNotice", downtimeVendorNotice, delegate (int downtime) { 
                if (cancelVendorNoticeText != null) {
                    if (LanguageCore.Instance.Language.language == "Chinese")
                    {
                        cancelVendorNoticeText.text = "关闭 (" + downtime + "s)";

                    }
                    else {
                        cancelVendorNoticeText.text = "Close" + " (" + downtime + "s)";
                    }
                }

            }, delegate () {
                cancelVendorNotice();
            }, 1f);

            }
        else {

            DoOrder_MainDetail(false);   
        }

    }
    public void cancelVendorNotice()
    {
        // Clears the countdown under the same key that showVendorNotice registered.
        MainManager.Instance.resourceManager.clearDownTime("showVendorNotice");
        ToastVendorNoticePanel.SetActive(false);

    }
    public void sureVendorNotice()
    {
        MainManager.Instance.resourceManager.clearDownTime("showVendorNotice");
        DoOrder_MainDetail(false);
        // Opens the detail first; cancelVendorNotice then clears the key again and hides the
        // panel.
        cancelVendorNotice();

    }


    //购物车提交
    public void GoOrder_ShopCart()
    {
        // The key list is reused between submissions, so old keys are cleared rather than kept.
        if (shopCart_KeyArr == null)
        {
            shopCart_KeyArr = new List<string>();

        }
        else {
            shopCart_KeyArr.Clear();
        }
       QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_PAD_BOTH;

        // Closing the panel will now stop the pusher, and the next SubmitOrder may start it.
        IsStopPusherConnect = true;
        IsSubmit = true;

        //购物车订单信息列表
        List<Commodity_OrderMonomer> ShopCartArray = AnonymousCoreU.Clone<List<Commodity_OrderMonomer>>(MainManager.Instance.shopCartManager.OrderMonomer);
        // A null or empty cart returns before the panel is initialised.
        if (ShopCartArray != null && ShopCartArray.Count >= 1)
        {
            // Breaks at the first selected item. If none is selected, it returns at the last
            // index; with three unselected items, it returns at i = 2.
            for (int i = 0; i < ShopCartArray.Count; i++)
            {
                if (ShopCartArray[i].IsSelect == true)
                {
                    break;
                }
                else
                {
                    if (i == ShopCartArray.Count - 1)
                    {
                        return;
                    }
                }
            }
        }
        else
        {
            return;
        }

        InitializeOrderPanel();

        for (int i = 0; i < ShopCartArray.Count; i++)
        {
            if (ShopCartArray[i].IsSelect == true)
            {
                GameObject SubmitOrder = Instantiate(Submit_OrderClone);
                SubmitOrder.SetActive(true);
                SubmitOrder.transform.SetParent(Submit_OrderContent.transform);
                SubmitOrder.GetComponent<RectTransform>().localScale = Vector3.one;
                SubmitOrder.name = "orderItem";

                //处理每个货单显示,传数据
                OrderSubmitController orderSc = SubmitOrder.GetComponent<OrderSubmitController>();
                orderSc.orderMonomer = ShopCartArray[i];
                // Keys are added in the same order as the rows are created.
                shopCart_KeyArr.Add(ShopCartArray[i].key);


                orderSc.LoadOrderData();
            }
        }
    }

    //购物车关闭
    public void CloseOrderPanel()
    {
        if (OrderPanel == null)
        {
            return;
        }

        IsSubmit = true;

        // The pusher is stopped only when GoOrder_ShopCart has set the flag.
        if (IsStopPusherConnect)
        {
            pusherController.stopPusherConnect();
        }

        OrderPanel.SetActive(false);
    }


    //总金额价格跟新
    public void UpdatePrite(float addPrite)
    {
        // Adds to the total rather than replacing it; a negative addPrite lowers it.
        Order_TotalPrite = Order_TotalPrite + addPrite;

        // Scan-code payment always uses the payment label, and so do TARSIER systems; other
        // systems show a total label. F2 shows 12.5 as 12.50.
        if (QrcodeTemplate == QrcodeTemplateTypeMananger.SCANCODE_PAYMENT)
        {
            if (LanguageCore.Instance.Language.language == "Chinese")
            {
                Submit_TotalText.text = "需支付：" + "<color=red>￥<size=42>" + Order_TotalPrite.ToString("F2") + "</size></color>";
            }
            else
            {
                Submit_TotalText.text = "Payment:" + "<color=red>￥<size=42>" + Order_TotalPrite.ToString("F2") + "</size></color>";
            }
        }
        else
        {
            if (LanguageCore.Instance.Language.language == "Chinese")
            {
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    Submit_TotalText.text = "需支付：" + "<color=red>￥<size=42>" + Order_TotalPrite.ToString("F2") + "</size></color>";
                }
                else
                {
                    Submit_TotalText.text = "合计：" + "<color=red>￥<size=42>" + Order_TotalPrite.ToString("F2") + "</size></color>";
                }
            }
            else
            {
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    Submit_TotalText.text = "Payment:" + "<color=red>￥<size=42>" + Order_TotalPrite.ToString("F2") + "</size></color>";
                }
                else
                {
                    Submit_TotalText.text = "Total:" + "<color=red>￥<size=42>" + Order_TotalPrite.ToString("F2") + "</size></color>";
                }
            }
        }

    }


    //提交购物车
    public void SubmitOrder()
    {
        MainManager.Instance.IsOnTransaction = true;
        // IsOnTransaction is set on every call, but the pusher only starts when IsSubmit is true,
        // and IsSubmit is then cleared to block repeat starts.
        if (IsSubmit)
        {
            pusherController.startPusherConnect();
            IsSubmit = false;
            ReqLoadState.gameObject.SetActive(true);
        }
    }

}
