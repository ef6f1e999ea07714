/*
 * Drives several kiosk screens: the app-update download panel, the replenishment confirm and wait
 * toasts and the handling of the server's reply, the post-payment dispensing flow, and receipt
 * printing. After payment, reqPaySuccess plays a success animation, makes sure a PCCOMM component
 * exists, resets the IsCOMMTrue and IsCOMMTimeOut flags, calls reqShipment and starts a "pccomm"
 * countdown of 30 on resourceManager. reqShipment asks the controller to dispense from the order's
 * aisle, retrying while attempts remain. The two flags let whichever comes first, a final
 * controller reply or the countdown's expiry, decide the outcome and silence the other. On success
 * the voucher panel is shown when PrinterState is "1", and VoucherToastPanel_write then fetches
 * the receipt text and sends it to the printer through unitysendmessage.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using LitJson;
using LanguageCoreU;

public partial class MainUIManager : MonoBehaviour
{

    /// <summary>
    /// Binds the download button and shows or hides the update panel. Only a showing call stores
    /// strValue as the URL that the button opens.
    /// </summary>
    public void showUpdatePanel(string strValue, bool IsShow = true)
    {
        if (DownloadButton != null)
        {
            // Clearing first leaves exactly one handler after any number of calls; without it each
            // call would add another handler and one click would open the URL several times.
            DownloadButton.onClick.RemoveAllListeners();
            DownloadButton.onClick.AddListener(() => { this.DownloadButtonEventTrigger(); });
        }

        if (IsShow)
        {
            if (UpdatePanel != null)
            {
                UpdatePanel.SetActive(IsShow);
            }
        }
        else
        {
            if (UpdatePanel != null)
            {
                UpdatePanel.SetActive(IsShow);
            }
            // Returning here skips the assignment below, so hiding keeps the URL from the last
            // showing call.
            return;
        }



        // The click handler reads download_url when clicked, not when bound, so the most recent
        // showing call decides what opens.
        download_url = strValue;
    }

    //升级开启
    private void DownloadButtonEventTrigger()
    {
        // The URL stays null until a showing call has stored one, so this guard covers a click
        // before that.
        if (download_url != null)
        {
            Application.OpenURL(download_url);
        }
    }

    /// <summary>
    /// 执行回调并隐藏loading动画
    /// </summary>
    /// <returns></returns>
    public IEnumerator doHideReplenishmentToastPanel(Action callback, int target, float wait_seconds = 2)
    {
        // WaitForSeconds runs on scaled time. The default of 2 means the toast stays up about two
        // seconds before being hidden. This is an iterator, so it does nothing unless passed to
        // StartCoroutine.
        yield return new WaitForSeconds(wait_seconds);
        HideReplenishmentToastPanel(callback, target);
    }
    /// <summary>
    /// 隐藏补货提交提示框
    /// </summary>
    private void HideReplenishmentToastPanel(Action callback, int target)
    {
        // Target 1 and target 2 each have a dot-text animation and a frame animation to stop.
        // Target 3 has only a frame animation. Any other value stops nothing, but the outer panel
        // is still hidden and the callback still runs.
        if (target == 1)
        {
            // By default GetComponentInChildren finds components only on active objects, so this
            // expects the sub-panel to still be active, as doReplenishmentToast leaves it.
            TextLoadSpotAnimation T_TextLoadSpotAnimation = ReplenishmentToastTarget1Panel.transform.GetComponentInChildren<TextLoadSpotAnimation>();
            T_TextLoadSpotAnimation.Stop();
            RawImageFrameAnimation T_RawImageFrameAnimation = ReplenishmentToastTarget1Panel.transform.GetComponentInChildren<RawImageFrameAnimation>();
            T_RawImageFrameAnimation.Stop();
            ReplenishmentToastTarget1Panel.gameObject.SetActive(false);
        }
        else if (target == 2)
        {
            TextLoadSpotAnimation T_TextLoadSpotAnimation = ReplenishmentToastTarget2Panel.transform.GetComponentInChildren<TextLoadSpotAnimation>();
            T_TextLoadSpotAnimation.Stop();
            RawImageFrameAnimation T_RawImageFrameAnimation = ReplenishmentToastTarget2Panel.transform.GetComponentInChildren<RawImageFrameAnimation>();
            T_RawImageFrameAnimation.Stop();
            ReplenishmentToastTarget2Panel.gameObject.SetActive(false);
        }
        else if (target == 3)
        {

            RawImageFrameAnimation T_RawImageFrameAnimation = ReplenishmentToastTarget3Panel.transform.GetComponentInChildren<RawImageFrameAnimation>();
            T_RawImageFrameAnimation.Stop();
            ReplenishmentToastTarget3Panel.gameObject.SetActive(false);
        }
        // The outer panel is hidden for every target before the callback runs, so the callback
        // starts with the toast already gone.
        ReplenishmentToastPanel.gameObject.SetActive(false);
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// 补货提交确认
    /// </summary>
    public void showReplenishmentSureToastPanel(string str)
    {
        // Showing the panel and then clearing both buttons keeps only the handlers added at the
        // end of this method. Old ones from an earlier showing are gone.
        ReplenishmentSureToastPanel.SetActive(true);
        ReplenishmentSureToastPanel_Button_sure.onClick.RemoveAllListeners();
        ReplenishmentSureToastPanel_Button_cancel.onClick.RemoveAllListeners();

        // A null or whitespace-only str gives the generic message with no aisle list. With str
        // "3,5" the text reads that aisles 3,5 still have goods not restocked, and asks whether to
        // finish.
        if (str != null && str.Trim() != string.Empty)
        {
            ReplenishmentSureToastContent.text = "尚有货道" + str + "的商品未补货，是否完成补货？";
        }
        else
        {
            ReplenishmentSureToastContent.text = "尚有货道商品未补货，是否完成补货？";
        }

        // Method groups are added here so the handlers below can remove exactly these delegates
        // with RemoveListener. Delegates built from the same instance and method compare equal.
        ReplenishmentSureToastPanel_Button_sure.onClick.AddListener(this.DoReplenishmentSureToastPanel_Button_sure);
        ReplenishmentSureToastPanel_Button_cancel.onClick.AddListener(this.DoReplenishmentSureToastPanel_Button_cancel);
    }
    private void DoReplenishmentSureToastPanel_Button_sure()
    {

        // The submit is started first. The listeners are then removed so a second tap cannot
        // submit again, and the next showReplenishmentSureToastPanel call adds them back.
        ReplenishmentPanel.GetComponent<ReplenishmentManager>().SubmitReplenishment();
        ReplenishmentSureToastPanel_Button_sure.onClick.RemoveListener(this.DoReplenishmentSureToastPanel_Button_sure);
        ReplenishmentSureToastPanel_Button_cancel.onClick.RemoveListener(this.DoReplenishmentSureToastPanel_Button_cancel);
        ReplenishmentSureToastPanel.SetActive(false);
    }
    /// <summary>
    /// Gives the same teardown as the confirm handler but submits nothing, so the replenishment
    /// data stays in place.
    /// </summary>
    private void DoReplenishmentSureToastPanel_Button_cancel()
    {
        ReplenishmentSureToastPanel_Button_sure.onClick.RemoveListener(this.DoReplenishmentSureToastPanel_Button_sure);
        ReplenishmentSureToastPanel_Button_cancel.onClick.RemoveListener(this.DoReplenishmentSureToastPanel_Button_cancel);
        ReplenishmentSureToastPanel.SetActive(false);
    }

    /// <summary>
    /// 执行补货提交等待响应
    /// </summary>
    public void doReplenishmentToast(int target)
    {
        // With no outer panel nothing happens. The three sub-panels are not null-checked, so they
        // must be assigned whenever the outer panel is.
        if (ReplenishmentToastPanel != null)
        {
            ReplenishmentToastPanel.gameObject.SetActive(true);
            // Exactly one sub-panel is made active. Its animations are set to loop and are given
            // no completion callback, so the toast stays on screen until
            // HideReplenishmentToastPanel stops it.
            if (target == 1)
            {
                ReplenishmentToastTarget1Panel.gameObject.SetActive(true);
                ReplenishmentToastTarget2Panel.gameObject.SetActive(false);
                ReplenishmentToastTarget3Panel.gameObject.SetActive(false);
                TextLoadSpotAnimation t1 = ReplenishmentToastTarget1Panel.transform.GetComponentInChildren<TextLoadSpotAnimation>();
                t1.Loop = true;
                t1.AutoPlay = true;
                t1.Play(null);
                RawImageFrameAnimation t11 = ReplenishmentToastTarget1Panel.transform.GetComponentInChildren<RawImageFrameAnimation>();
                t11.Loop = true;
                t11.AutoPlay = true;
                t11.Play(null);
            }
            else if (target == 2)
            {
                ReplenishmentToastTarget1Panel.gameObject.SetActive(false);
                ReplenishmentToastTarget2Panel.gameObject.SetActive(true);
                ReplenishmentToastTarget3Panel.gameObject.SetActive(false);
                TextLoadSpotAnimation t2 = ReplenishmentToastTarget2Panel.transform.GetComponentInChildren<TextLoadSpotAnimation>();
                t2.Loop = true;
                t2.AutoPlay = true;
                t2.Play(null);
                RawImageFrameAnimation t22 = ReplenishmentToastTarget2Panel.transform.GetComponentInChildren<RawImageFrameAnimation>();
                t22.Loop = true;
                t22.AutoPlay = true;
                t22.Play(null);
            }
            else if (target == 3)
            {
                ReplenishmentToastTarget1Panel.gameObject.SetActive(false);
                ReplenishmentToastTarget2Panel.gameObject.SetActive(false);
                ReplenishmentToastTarget3Panel.gameObject.SetActive(true);
                // Target 3 has only a frame animation, which matches what
                // HideReplenishmentToastPanel stops for it.
                RawImageFrameAnimation t23 = ReplenishmentToastTarget3Panel.transform.GetComponentInChildren<RawImageFrameAnimation>();
                t23.Loop = true;
                t23.AutoPlay = true;
                t23.Play(null);
            }
            else
            {
                // An unknown target hides the outer panel that was just activated, so nothing is
                // left showing.
                ReplenishmentToastPanel.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 提交补货数据响应数据处理
    /// </summary>
    public void SubmitReplenishmentDataCallBack(string resultStr)
    {
        // A null reply, a parse or lookup exception, and a result_code other than the success
        // value all end the same way: the error panel with only its request child showing.
        if (resultStr != null)
        {
            try
            {
                JsonData jsonData = JsonMapper.ToObject(resultStr);
                if (((IDictionary)jsonData).Contains("result_code"))
                {
                    // Only the exact string "save_aisle_success" counts as success.
                    if (jsonData["result_code"].ToString() == "save_aisle_success")
                    {
                        // 提交补货数据成功
                        MainManager.Instance.mainUIManager.doReplenishmentToast(3);
                        // Shows the target 3 success toast, then the coroutine waits the default 2
                        // seconds, hides it, refreshes main resources and leaves replenishment.
                        StartCoroutine(MainManager.Instance.mainUIManager.doHideReplenishmentToastPanel(() =>
                        {
                            Debug.Log("重新登录");
                            MainManager.Instance.RefreshMainResources();
                            ClearReplenishmentDataAndQuitReplenishment();
                        }, 3));
                    }
                    else
                    {
                        // Only the request-failure child is shown. The resource and delete
                        // children are hidden so a variant left from an earlier error cannot
                        // appear with it.
                        ReplenishmentErrorPanel.SetActive(true);
                        ReplenishmentErrorPanel_req.SetActive(true);
                        ReplenishmentErrorPanel_resource.SetActive(false);
                        ReplenishmentErrorPanel_del.SetActive(false);
                    }
                }
            }
            catch (Exception e)
            {
                // Invalid JSON or a failed result_code read ends here, with the same UI as a
                // rejected submission.
                Debug.Log(e.ToString());
                ReplenishmentErrorPanel.SetActive(true);
                ReplenishmentErrorPanel_req.SetActive(true);
                ReplenishmentErrorPanel_resource.SetActive(false);
                ReplenishmentErrorPanel_del.SetActive(false);
            }

        }
        else
        {
            ReplenishmentErrorPanel.SetActive(true);
            ReplenishmentErrorPanel_req.SetActive(true);
            ReplenishmentErrorPanel_resource.SetActive(false);
            ReplenishmentErrorPanel_del.SetActive(false);
        }
    }

    /// <summary>
    /// 清理补货数据
    /// </summary>
    public void ClearReplenishmentDataAndQuitReplenishment()
    {
        // The shared aisle list is dropped first. ReplenishmentManager is told to quit while its
        // panel is still active, and only then is the panel deactivated.
        MainManager.Instance.replenishmentAisleListData = null;
        ReplenishmentErrorPanel.SetActive(false);
        ReplenishmentManager T_ReplenishmentManager = ReplenishmentPanel.GetComponent<ReplenishmentManager>();
        T_ReplenishmentManager.QuitReplenishmentPanel();
        ReplenishmentPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// 取消请求
    /// </summary>
    public void ReplenishmentErrorPanel_reqCancel()
    {
        // Hides the error panel only. The replenishment data and the replenishment panel stay, so
        // the user can submit again.
        ReplenishmentErrorPanel.SetActive(false);
    }

    /// <summary>
    /// 重新请求
    /// </summary>
    public void ReplenishmentErrorPanel_reqAgain()
    {
        ReplenishmentErrorPanel.SetActive(false);
        // The error panel is hidden before the new request, so a second failure can show it again.
        ReplenishmentPanel.GetComponent<ReplenishmentManager>().ReqReplenishment();
    }

    // ***************************** 支付成功 *************************************

    /// <summary>
    /// 执行支付成功
    /// </summary>
    public void reqPaySuccess()
    {
        // 支付成功
        this.InformationToastAnimation_open(1, 1, 1, () =>
        {
            // Runs as the continuation of the payment-success animation, then waits on a
            // resourceManager countdown of 3 before dispensing starts.
            MainManager.Instance.resourceManager.reqDownTime(3, null, () =>
             {
                 this.InformationToastAnimation_close();
                 // Adds PCCOMM to the MainManager object the first time and reuses it after that.
                 // reqShipment reads MainManager.Instance.pccomm when the dispensing animation
                 // calls back, so this must come first.
                 if (MainManager.Instance.pccomm == null)
                 {
                     MainManager.Instance.pccomm = MainManager.Instance.gameObject.AddComponent<PCCOMM>();
                 }
                 // Both flags are reset for each order. A timeout left set by the previous order
                 // would otherwise drop every reply to this one.
                 IsCOMMTimeOut = false;
                 IsCOMMTrue = false;
                 // ShipmentTime is passed as the attempt count that reqShipment counts down.
                 this.reqShipment(MainManager.Instance.ShipmentTime);
                 // Clears any leftover "pccomm" countdown before starting a new one under the same
                 // key.
                 MainManager.Instance.resourceManager.clearDownTime("pccomm");
                 // The per-tick callback ends the countdown early once a final reply has set
                 // IsCOMMTrue. The reply paths in reqShipment also clear it directly.
                 MainManager.Instance.resourceManager.reqDownTimeForKey("pccomm", 30, (i_value) =>
                 {
                     if (IsCOMMTrue == true)
                     {
                         MainManager.Instance.resourceManager.clearDownTime("pccomm");
                     }
                 }, () =>
                 {
                     // On expiry with no final reply, IsCOMMTimeOut is set so any later controller
                     // reply is ignored, and the order is reported as failed with the timeout
                     // text.
                     if (IsCOMMTrue == false)
                     {
                         Debug.Log("出货超时30秒");
                         IsCOMMTimeOut = true;
                         this.InformationToastAnimation_close();
                         if (MainManager.Instance.orderManager.OrderID != null)
                         {
                             // 设定信息为未知状态 出货超时30秒
                             StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqShipment(0, MainManager.Instance.orderManager.OrderID, "出货30秒超时", null, 12));
                             // The two reports are started back to back, and nothing waits for the
                             // first. Only the code 10 request has a callback, and its response
                             // text goes on to the refund notice.
                             StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqShipment(10, MainManager.Instance.orderManager.OrderID, "出货30秒超时", (string str) =>
                             {
                                 Action callback = () =>
                                 {
                                     MainManager.Instance.resourceManager.reqDownTime(2, null, () =>
                                     {
                                         this.InformationToastAnimation_close();
                                         this.RefundNoticeToast_open(str);
                                     }, 1);
                                 };
                                 // Index 3 shows the shipment-failure text and the third frame
                                 // animation. The refund notice follows through the callback
                                 // handed to that animation.
                                 this.InformationToastAnimation_open(1, 3, 1, callback);
                             }, 12));
                         }
                         else
                         {
                             Action callback = () =>
                             {
                                 MainManager.Instance.resourceManager.reqDownTime(2, null, () =>
                                 {
                                     this.InformationToastAnimation_close();
                                     this.RefundNoticeToast_open(null);
                                 }, 1);
                             };
                             // Without an order ID there is nothing to report, so only the failure
                             // toast and a refund notice with null text are shown.
                             this.InformationToastAnimation_open(1, 3, 1, callback);
                         }
                     }
                 }, 1);
             }, 1);
        });
    }

    /// <summary>
    /// 支付成功动画操作
    /// </summary>
    public void InformationToastAnimation_open(int target, int index = 1, int id = 1, Action action = null)
    {
        // Target picks one of three toast groups. For target 1, index picks the message set and
        // image, and id picks the text within that set. Example: (1, 1, 2) shows the "goods
        // shipped" text with RawImage1 playing once, and action goes to that animation's Play.
        if (InformationToastPanel != null)
        {
            InformationToastPanel.SetActive(true);
            if (target == 1)
            {
                if (InformationToastTarget1 != null)
                {
                    InformationToastTarget1.SetActive(true);
                }
                if (index == 1)
                {
                    if (InformationToastTarget1_Content != null)
                    {
                        // Only the exact value "Chinese" gets Chinese text. Any other language
                        // value falls through to English.
                        if (LanguageCore.Instance.Language.language == "Chinese")
                        {
                            // An id other than 1, 2 or 3 falls back to the payment-success text.
                            if (id == 1)
                            {
                                InformationToastTarget1_Content.text = "支付成功";
                            }
                            else if (id == 2)
                            {
                                InformationToastTarget1_Content.text = "商品出货成功";
                            }
                            else if (id == 3)
                            {
                                InformationToastTarget1_Content.text = "打印小票成功";
                            }
                            else
                            {
                                InformationToastTarget1_Content.text = "支付成功";
                            }
                        }
                        else
                        {
                            if (id == 1)
                            {
                                InformationToastTarget1_Content.text = "Payment success";
                            }
                            else if (id == 2)
                            {
                                InformationToastTarget1_Content.text = "Goods shipped successfully";
                            }
                            else if (id == 3)
                            {
                                InformationToastTarget1_Content.text = "Print ticket success";
                            }
                            else
                            {
                                InformationToastTarget1_Content.text = "Payment success";
                            }
                        }
                    }
                    if (InformationToastTarget1_RawImage1 != null)
                    {
                        InformationToastTarget1_RawImage1.SetActive(true);
                        RawImageFrameAnimation TRawImageFrameAnimation = InformationToastTarget1_RawImage1.GetComponent<RawImageFrameAnimation>();
                        // Set to play once. The caller's continuation is handed to Play here.
                        TRawImageFrameAnimation.Loop = false;
                        TRawImageFrameAnimation.AutoPlay = true;
                        TRawImageFrameAnimation.Play(action);
                    }
                    if (InformationToastTarget1_RawImage2 != null)
                    {
                        InformationToastTarget1_RawImage2.SetActive(false);
                    }
                    if (InformationToastTarget1_RawImage3 != null)
                    {
                        InformationToastTarget1_RawImage3.SetActive(false);
                    }
                }
                else if (index == 2)
                {
                    // Index 2 is the farewell message set. Its ids 1 and 2 differ, and any other
                    // id repeats the id 1 text.
                    if (InformationToastTarget1_Content != null)
                    {
                        if (LanguageCore.Instance.Language.language == "Chinese")
                        {
                            if (id == 1)
                            {
                                InformationToastTarget1_Content.text = "欢迎再次光临";
                            }
                            else if (id == 2)
                            {
                                InformationToastTarget1_Content.text = "祝您购物愉快";
                            }
                            else
                            {
                                InformationToastTarget1_Content.text = "欢迎再次光临";
                            }
                        }
                        else
                        {
                            if (id == 1)
                            {
                                InformationToastTarget1_Content.text = "Looking forward to your next visit";
                            }
                            else if (id == 2)
                            {
                                InformationToastTarget1_Content.text = "Wish you a very good time here";
                            }
                            else
                            {
                                InformationToastTarget1_Content.text = "Looking forward to your next visit";
                            }
                        }
                    }
                    if (InformationToastTarget1_RawImage1 != null)
                    {
                        InformationToastTarget1_RawImage1.SetActive(false);
                    }
                    if (InformationToastTarget1_RawImage2 != null)
                    {
                        InformationToastTarget1_RawImage2.SetActive(true);
                        RawImageFrameAnimation TRawImageFrameAnimation = InformationToastTarget1_RawImage2.GetComponent<RawImageFrameAnimation>();
                        TRawImageFrameAnimation.Loop = false;
                        TRawImageFrameAnimation.AutoPlay = true;
                        TRawImageFrameAnimation.Play(action);
                    }
                    if (InformationToastTarget1_RawImage3 != null)
                    {
                        InformationToastTarget1_RawImage3.SetActive(false);
                    }
                }
                else if (index == 3)
                {
                    // Index 3 is the shipment-failure message and ignores id.
                    if (InformationToastTarget1_Content != null)
                    {
                        if (LanguageCore.Instance.Language.language == "Chinese")
                        {
                            InformationToastTarget1_Content.text = "出货失败";
                        }
                        else
                        {
                            InformationToastTarget1_Content.text = "Shipment failure";
                        }
                    }
                    if (InformationToastTarget1_RawImage1 != null)
                    {
                        InformationToastTarget1_RawImage1.SetActive(false);
                    }
                    if (InformationToastTarget1_RawImage2 != null)
                    {
                        InformationToastTarget1_RawImage2.SetActive(false);
                    }
                    if (InformationToastTarget1_RawImage3 != null)
                    {
                        InformationToastTarget1_RawImage3.SetActive(true);
                        RawImageFrameAnimation TRawImageFrameAnimation = InformationToastTarget1_RawImage3.GetComponent<RawImageFrameAnimation>();
                        TRawImageFrameAnimation.Loop = false;
                        TRawImageFrameAnimation.AutoPlay = true;
                        TRawImageFrameAnimation.Play(action);
                    }
                }
                else
                {
                    // An unknown index hides the whole panel, and action is never handed to an
                    // animation, so the caller's continuation is dropped.
                    InformationToastPanel.SetActive(false);
                }
                // For target 1 the other two groups are always hidden, even after an unknown
                // index.
                if (InformationToastTarget2 != null)
                {
                    InformationToastTarget2.SetActive(false);
                }
                if (InformationToastTarget3 != null)
                {
                    InformationToastTarget3.SetActive(false);
                }
            }
            else if (target == 2)
            {
                // Target 2 is the dispensing animation used by reqShipment. It loops, which is why
                // the callback given to it guards itself so its body runs once.
                if (InformationToastTarget1 != null)
                {
                    InformationToastTarget1.SetActive(false);
                }
                if (InformationToastTarget2 != null)
                {
                    InformationToastTarget2.SetActive(true);
                    // Only the group object is null-checked here. InformationToastTarget2_RawImage
                    // must be assigned whenever the group is.
                    RawImageLandAnimation TRawImageLandAnimation = InformationToastTarget2_RawImage.GetComponent<RawImageLandAnimation>();
                    TRawImageLandAnimation.Loop = true;
                    TRawImageLandAnimation.AutoPlay = true;
                    TRawImageLandAnimation.Play(action);
                }
                if (InformationToastTarget3 != null)
                {
                    InformationToastTarget3.SetActive(false);
                }
            }
            else if (target == 3)
            {
                // Target 3 is the looping animation PrinterVoucher shows while it fetches the
                // receipt text.
                if (InformationToastTarget1 != null)
                {
                    InformationToastTarget1.SetActive(false);
                }
                if (InformationToastTarget2 != null)
                {
                    InformationToastTarget2.SetActive(false);
                }
                if (InformationToastTarget3 != null)
                {
                    InformationToastTarget3.SetActive(true);
                    RawImageLandAnimation TRawImageLandAnimation = InformationToastTarget3_RawImage.GetComponent<RawImageLandAnimation>();
                    TRawImageLandAnimation.Loop = true;
                    TRawImageLandAnimation.AutoPlay = true;
                    TRawImageLandAnimation.Play(action);
                }
            }
            else
            {
                // An unknown target hides the panel and drops action, as an unknown index does for
                // target 1.
                InformationToastPanel.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 关闭支付成功动画
    /// </summary>
    public void InformationToastAnimation_close()
    {
        // Hides the three groups and then the panel. The RawImage children inside target 1 keep
        // their last state, and the next open sets them again explicitly.
        if (InformationToastPanel != null)
        {
            if (InformationToastTarget1 != null)
            {
                InformationToastTarget1.SetActive(false);
            }
            if (InformationToastTarget2 != null)
            {
                InformationToastTarget2.SetActive(false);
            }
            if (InformationToastTarget3 != null)
            {
                InformationToastTarget3.SetActive(false);
            }
            InformationToastPanel.SetActive(false);
        }
    }

    /// <summary>
    /// 执行出货操作
    /// </summary>
    public void reqShipment(int shipmentTime)
    {
        // _do makes the body of shipmentCallback run once per reqShipment call, even if the
        // looping dispensing animation invokes it again.
        bool _do = true;
        Action shipmentCallback = () =>
        {
            if (_do == false)
            {
                return;
            }
            _do = false;
            // With no aisle on the order the controller is not called at all, and the order fails
            // at once with the empty-aisle text.
            if (MainManager.Instance.orderManager.TARSIERAisle != null)
            {
                //调用出货
                MainManager.Instance.pccomm.checkControllPlane(MainManager.Instance.orderManager.TARSIERAisle.name.ToLower(),
                    (string stringValue, ReceiveMessType type) => LoomCtrl.QueueOnMainThread(() =>
                    {
                        // The controller answers on PCCOMM's reader thread: the reply is handled on the main thread.
                        // IsCOMMTimeOut is set by the 30-second timeout in reqPaySuccess. Once it
                        // is set, any late reply from the controller is dropped, so a timed-out
                        // order is never also reported as shipped or retried.
                        if (IsCOMMTimeOut == false)
                        {
                            // On the last attempt (count zero or below), any of these five error
                            // types is final: the countdown stops, the order is reported failed,
                            // and the refund notice is shown. Reply types outside these five and
                            // outGoods change nothing, so the 30-second countdown decides.
                            if (shipmentTime <= 0 && (type == ReceiveMessType.electricMachineNoExist || type == ReceiveMessType.outGoodsPlaneStatusError || type == ReceiveMessType.none || type == ReceiveMessType.electricMachineRunStatusError || type == ReceiveMessType.notOutGoods))  //最后一次把所有可能的错误出来
                            {
                                // IsCOMMTrue is set before the countdown is cleared, so a tick or
                                // expiry that still runs sees that a final reply came.
                                IsCOMMTrue = true;
                                MainManager.Instance.resourceManager.clearDownTime("pccomm");
                                MainManager.Instance.resourceManager.reqDownTime(1, null, () =>
                                {
                                    this.InformationToastAnimation_close();
                                    if (MainManager.Instance.orderManager.OrderID != null)
                                    {
                                        // The controller's reply text is sent as the failure
                                        // reason with both codes, 0 and 10, in the same way as the
                                        // timeout path.
                                        StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqShipment(0, MainManager.Instance.orderManager.OrderID, stringValue, null, 12));
                                        StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqShipment(10, MainManager.Instance.orderManager.OrderID, stringValue, (string str) =>
                                         {
                                             Debug.Log(str);
                                             Action callback = () =>
                                             {
                                                 MainManager.Instance.resourceManager.reqDownTime(2, null, () =>
                                                 {
                                                     this.InformationToastAnimation_close();
                                                     this.RefundNoticeToast_open(str);
                                                 }, 1);
                                             };
                                             this.InformationToastAnimation_open(1, 3, 1, callback);
                                         }, 12));
                                    }
                                    else
                                    {
                                        Action callback = () =>
                                        {
                                            MainManager.Instance.resourceManager.reqDownTime(2, null, () =>
                                            {
                                                this.InformationToastAnimation_close();
                                                this.RefundNoticeToast_open(null);
                                            }, 1);
                                        };
                                        this.InformationToastAnimation_open(1, 3, 1, callback);
                                    }
                                }, 1);
                            }
                            else  //多次减去一些错误的情况
                            {
                                // outGoods counts as success on any attempt, including the last
                                // one. The countdown stops, the "goods shipped" toast plays, and
                                // the order is reported with code 1 when there is an order ID.
                                if (type == ReceiveMessType.outGoods)
                                {
                                    IsCOMMTrue = true;
                                    MainManager.Instance.resourceManager.clearDownTime("pccomm");
                                    MainManager.Instance.resourceManager.reqDownTime(1, null, () =>
                                    {
                                        this.InformationToastAnimation_close();
                                        this.InformationToastAnimation_open(1, 1, 2, () =>
                                        {
                                            if (MainManager.Instance.orderManager.OrderID != null)
                                            {
                                                // 订单出货成功 调用后台接口
                                                StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqShipment(1, MainManager.Instance.orderManager.OrderID, null, (string str) =>
                                                  {
                                                      Debug.Log(str);
                                                      // Main resources are refreshed only after the code 1
                                                      // report answers. The order-less branch below
                                                      // refreshes at once.
                                                      MainManager.Instance.RefreshMainResources();
                                                      MainManager.Instance.resourceManager.reqDownTime(2, null, () =>
                                                       {
                                                           this.InformationToastAnimation_close();

                                                           // PrinterState is trimmed, so "1" with surrounding
                                                           // spaces still opens the voucher panel. Any other
                                                           // value, or null, goes straight to NextVisit.
                                                           if (MainManager.Instance.PrinterState != null && MainManager.Instance.PrinterState.Trim() == "1")
                                                           {
                                                               this.VoucherToastPanel_open(); //打印支付凭证
                                                           }
                                                           else
                                                           {
                                                               this.NextVisit();
                                                           }
                                                       }, 1);
                                                  }, 12));
                                            }
                                            else
                                            {
                                                // Without an order ID the success UI is the same,
                                                // but nothing is reported.
                                                MainManager.Instance.RefreshMainResources();
                                                MainManager.Instance.resourceManager.reqDownTime(2, null, () =>
                                                {
                                                    this.InformationToastAnimation_close();

                                                    if (MainManager.Instance.PrinterState != null && MainManager.Instance.PrinterState.Trim() == "1")
                                                    {
                                                        this.VoucherToastPanel_open(); //打印支付凭证
                                                    }
                                                    else
                                                    {
                                                        this.NextVisit();
                                                    }
                                                }, 1);
                                            }

                                        });
                                    }, 1);
                                }
                                else
                                {
                                    // When attempts remain, each listed error is logged with code
                                    // 15 and dispensing is tried again. The retry calls
                                    // reqShipment with the already decremented count, so a
                                    // starting value of 2 gives two attempts, the second final.
                                    if (shipmentTime > 0)
                                    {
                                        // A retry neither sets IsCOMMTrue nor clears the
                                        // countdown, so the single 30-second window started in
                                        // reqPaySuccess covers every attempt.
                                        if (type == ReceiveMessType.electricMachineNoExist || type == ReceiveMessType.outGoodsPlaneStatusError || type == ReceiveMessType.none || type == ReceiveMessType.electricMachineRunStatusError || type == ReceiveMessType.notOutGoods)
                                        {
                                            MainManager.Instance.resourceManager.reqDownTime(1, null, () =>
                                            {
                                                this.InformationToastAnimation_close();
                                                if (MainManager.Instance.orderManager.OrderID != null)
                                                {
                                                    StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqShipment(15, MainManager.Instance.orderManager.OrderID, stringValue, null, 12));
                                                }
                                                // Re-entering reqShipment replays the dispensing
                                                // animation with a fresh _do guard, and the count it
                                                // passes was already decremented.
                                                this.reqShipment(shipmentTime);
                                            }, 1);
                                        }
                                    }
                                }
                            }
                        }
                    }));
                // The reply handler captures shipmentTime and is queued for the main thread, so it
                // reads the value after this decrement. With a starting value of 1, the first
                // reply already sees 0, and a listed error is final.
                shipmentTime--;
            }
            else
            {
                // The empty-aisle path stops the countdown first. The failure is shown only if the
                // timeout has not already reported this order.
                IsCOMMTrue = true;
                MainManager.Instance.resourceManager.clearDownTime("pccomm");
                if (IsCOMMTimeOut == false)
                {
                    if (MainManager.Instance.orderManager.OrderID != null)
                    {
                        // Reports the failure with the empty-aisle text, which says the aisle's
                        // goods are empty and shipment failed. Both codes are sent, as in the
                        // other failure paths.
                        StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqShipment(0, MainManager.Instance.orderManager.OrderID, "货道商品为空，出货失败", null, 12));
                        StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqShipment(10, MainManager.Instance.orderManager.OrderID, "货道商品为空，出货失败", (string str) =>
                        {
                            Debug.Log(str);
                            Action callback = () =>
                            {
                                // This path waits on a countdown of 3 before the refund notice,
                                // where the other failure paths use 2.
                                MainManager.Instance.resourceManager.reqDownTime(3, null, () =>
                                {
                                    this.InformationToastAnimation_close();
                                    this.RefundNoticeToast_open(str);
                                }, 1);
                            };
                            this.InformationToastAnimation_open(1, 3, 1, callback);
                        }, 12));
                    }
                    else
                    {
                        Action callback = () =>
                        {
                            MainManager.Instance.resourceManager.reqDownTime(3, null, () =>
                            {
                                this.InformationToastAnimation_close();
                                this.RefundNoticeToast_open(null);
                            }, 1);
                        };
                        this.InformationToastAnimation_open(1, 3, 1, callback);
                    }
                }
            }
        };
        // The controller is contacted only when the dispensing animation calls shipmentCallback,
        // not when this method returns.
        this.InformationToastAnimation_open(2, 1, 1, shipmentCallback); //执行出货动画
    }







    //打印支付凭证
    public void VoucherToastPanel_open()
    {
        // Shows the panel that offers a receipt. VoucherToastPanel_write is what starts printing.
        if (VoucherToastPanel != null)
        {
            VoucherToastPanel.SetActive(true);
        }
    }

    public void VoucherToastPanel_write()
    {
        // The voucher panel is closed before printing starts, so only the printing animation stays
        // on screen.
        this.VoucherToastPanel_close();
        this.PrinterVoucher();
    }

    private void PrinterVoucher()
    {
        // Same run-once guard as in reqShipment, because target 3 also loops.
        bool _do = true;
        Action callback = () =>
        {
            if (_do == false)
            {
                return;
            }
            _do = false;
            // 获取支付凭证内容
            StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqOrderVoucher(MainManager.Instance.orderManager.TradeNo, (string callback_str) =>
            {
                // A null response skips parsing and goes to the generic print-failure path at the
                // end.
                if (callback_str != null)
                {
                    // A body that is not a JSON object is reported like one without result_code.
                    JsonData jsonData = null;
                    try { jsonData = JsonMapper.ToObject(callback_str); } catch (Exception) { }
                    if (jsonData != null && jsonData.IsObject && ((IDictionary)jsonData).Contains("result_code"))
                    {
                        // Only "get_payResultData_success" with a non-blank result_data goes on to
                        // print. Every other outcome reports a print failure and shows
                        // PrintFailureToastPanel.
                        if (jsonData["result_code"].ToString() == "get_payResultData_success")
                        {
                            if (jsonData["result_data"] != null && jsonData["result_data"].ToString().Trim() != string.Empty)
                            {
                                MainManager.Instance.resourceManager.reqDownTime(1, null, () =>
                                {

                                    // Encoding.Default is platform-dependent, so the bytes sent to
                                    // the printer depend on the machine's default encoding.
                                    byte[] dataToTransmit = System.Text.Encoding.Default.GetBytes(jsonData["result_data"].ToString());

                                    // The returned status picks the path. The log text ties 54 to
                                    // paper out or an open cover, 1 is treated as success, and any
                                    // other value is a generic printer error.
                                    int state = unitysendmessage(dataToTransmit);
                                    Debug.Log("打印机状态：" + state);
                                    if (state == 54)
                                    {
                                        print("打印机缺纸或者盖子打开了");
                                        // Each print-failure path closes the toast, reports the
                                        // order ID with a reason through reqPrinterVoucher, and
                                        // shows PrintFailureToastPanel. None of them calls
                                        // NextVisit.
                                        MainManager.Instance.mainUIManager.InformationToastAnimation_close();
                                        // 提交打印失败相关信息
                                        StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqPrinterVoucher(MainManager.Instance.orderManager.OrderID, "打印机缺纸或者盖子打开了", (string str) =>
                                        {
                                            Debug.Log(str);
                                        }, 12));

                                        if (PrintFailureToastPanel != null)
                                        {
                                            PrintFailureToastPanel.SetActive(true);
                                        }
                                    }
                                    else if (state == 1)
                                    {
                                        print("打印正确");
                                        MainManager.Instance.mainUIManager.InformationToastAnimation_close();
                                        // Success shows the print-success text (id 3), then
                                        // NextVisit after a countdown of 3.
                                        MainManager.Instance.mainUIManager.InformationToastAnimation_open(1, 1, 3, () =>
                                        {
                                            MainManager.Instance.resourceManager.reqDownTime(3, null, () =>
                                            {
                                                this.NextVisit();
                                            }, 1);
                                        });
                                    }
                                    else
                                    {
                                        print("打印机发生其他错误");
                                        MainManager.Instance.mainUIManager.InformationToastAnimation_close();
                                        // 提交打印失败相关信息
                                        StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqPrinterVoucher(MainManager.Instance.orderManager.OrderID, "打印机发生其他错误", (string str) =>
                                        {
                                            Debug.Log(str);
                                        }, 12));

                                        if (PrintFailureToastPanel != null)
                                        {
                                            PrintFailureToastPanel.SetActive(true);
                                        }
                                    }
                                }, 1);
                            }
                            else
                            {
                                // Reached when result_code was the success value but result_data
                                // was blank.
                                MainManager.Instance.mainUIManager.InformationToastAnimation_close();
                                // 提交打印失败相关信息
                                StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqPrinterVoucher(MainManager.Instance.orderManager.OrderID, "打印失败，后台返回打印信息错误", (string str) =>
                                {
                                    Debug.Log(str);
                                }, 12));

                                if (PrintFailureToastPanel != null)
                                {
                                    PrintFailureToastPanel.SetActive(true);
                                }
                            }
                        }
                        else
                        {
                            // Reached when result_code held any value other than the receipt-data
                            // success.
                            MainManager.Instance.mainUIManager.InformationToastAnimation_close();
                            // 提交打印失败相关信息
                            StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqPrinterVoucher(MainManager.Instance.orderManager.OrderID, "打印失败，后台返回打印信息错误", (string str) =>
                            {
                                Debug.Log(str);
                            }, 12));

                            if (PrintFailureToastPanel != null)
                            {
                                PrintFailureToastPanel.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        // Reached when the body was not a JSON object or had no result_code.
                        MainManager.Instance.mainUIManager.InformationToastAnimation_close();
                        // 提交打印失败相关信息
                        StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqPrinterVoucher(MainManager.Instance.orderManager.OrderID, "打印失败，后台返回打印信息错误", (string str) =>
                        {
                            Debug.Log(str);
                        }, 12));

                        if (PrintFailureToastPanel != null)
                        {
                            PrintFailureToastPanel.SetActive(true);
                        }
                    }
                }
                else
                {
                    // Reached when reqOrderVoucher answered with null.
                    MainManager.Instance.mainUIManager.InformationToastAnimation_close();
                    // 提交打印失败相关信息
                    StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqPrinterVoucher(MainManager.Instance.orderManager.OrderID, "打印失败，后台返回打印信息错误", (string str) =>
                    {
                        Debug.Log(str);
                    }, 12));

                    if (PrintFailureToastPanel != null)
                    {
                        PrintFailureToastPanel.SetActive(true);
                    }
                }
            }, 12));
        };
        // The looping printing animation starts first. The receipt fetch begins only when it calls
        // back.
        this.InformationToastAnimation_open(3, 1, 1, callback);
    }

    /// <summary>
    /// Hides the receipt offer without printing. VoucherToastPanel_write also calls this before
    /// printing.
    /// </summary>
    public void VoucherToastPanel_close()
    {
        if (VoucherToastPanel != null)
        {
            VoucherToastPanel.SetActive(false);
        }
    }
}
