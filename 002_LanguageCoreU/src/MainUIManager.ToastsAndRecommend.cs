/*
 * Drives several pop-up panels and the top-bar sort, filter and recommend controls of the main
 * screen. The refund notice opens its panel in a reset state and starts a reqDownTime call. The
 * int callback shows loading text, and the completion callback parses an already-fetched JSON
 * string into either a detail view or the failure view from RefundNoticeLoadFail. The retry button
 * fetches a new string through reqShipment and reopens the notice with it. The sort buttons and
 * the recommend prompt first close the filter panel through Filter_eventTirigger, so all three
 * depend on the shared IsOpenFilter flag. Sorting stores its choice in
 * MainManager.Instance.CommodityFilter_Sort and can re-request the current category from its first
 * item.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using System;
using System.Collections;
using LitJson;

public partial class MainUIManager : MonoBehaviour
{
    //**************************** 取消打印 - 再次来店 ****************************
    void NextVisit()
    {
        // Plays the information toast and, from its completion action, runs a reqDownTime call
        // whose completion closes the same toast. The reqDownTime call passes null as its int
        // callback, so only the closing action is supplied.
        MainManager.Instance.mainUIManager.InformationToastAnimation_open(1, 2, 1, () =>
        {
            MainManager.Instance.resourceManager.reqDownTime(3, null, () =>
            {
                MainManager.Instance.mainUIManager.InformationToastAnimation_close();
            }, 1);
        });
    }
    //***************************************** 打印失败 *****************************************
    public void PrintFailure_sure()
    {
        // The panel reference is null-checked, so a missing panel does not stop the follow-up
        // toast sequence below.
        if(PrintFailureToastPanel != null)
        {
            PrintFailureToastPanel.SetActive(false);
        }
        // The toast sequence starts whether or not the panel existed.
        NextVisit();
    }
    #region[信息通知 - 退款明细]
    /// <summary>
    /// str is the server reply already in hand, and the completion lambda below reads it through
    /// the closure. reqDownTime hands no data to that lambda, since it takes no parameters.
    /// </summary>
    public void RefundNoticeToast_open(string str)
    {
        //初始化
        if (RefundNoticeRawImage != null)
        {
            // Resets the image to RefundNoticeTexture on every open, so an image downloaded for an
            // earlier refund does not linger while the new one loads.
            RefundNoticeRawImage.texture = RefundNoticeTexture;
        }
        if (RefundNoticeToastPanel != null)
        {
            RefundNoticeToastPanel.SetActive(true);
        }

        // Initial state: content and image hidden, and only the OK button visible. These four
        // references are used without null checks, so they must be assigned before this is called.
        RefundNoticeContent.gameObject.SetActive(false);
        RefundNoticeRawImage.gameObject.SetActive(false);
        Button_error_again.gameObject.SetActive(false);
        Button_error_sure.gameObject.SetActive(false);
        Button_ok_sure.gameObject.SetActive(true);

        if (RefundNotice_log != null)
        {
            // The log label is shown empty here and receives its loading text from the int
            // callback below.
            RefundNotice_log.gameObject.SetActive(true);
            RefundNotice_log.text = string.Empty;
        }
        //加载退款明细
        MainManager.Instance.resourceManager.reqDownTime(3, (int _i) =>
        {
            //请求的时候显示加载中的日志
            if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
            {
                // Sets the alignment to MiddleCenter after choosing the language.
                // RefundNoticeLoadFail only overrides this alignment when a customer phone number
                // is known.
                RefundNotice_log.text = "信息加载中...";
            }
            else
            {
                RefundNotice_log.text = "Information loading...";
            }
            RefundNotice_log.alignment = TextAnchor.MiddleCenter;
        }, () =>
        {
            /*退款明细加载成功*/
            if (str != null)
            {
                // Puts the success layout in place before parsing, and the failure path then
                // reverses it. The button states match the reset done at open.
                Button_error_again.gameObject.SetActive(false);
                Button_error_sure.gameObject.SetActive(false);
                Button_ok_sure.gameObject.SetActive(true);

                if (RefundNotice_log != null)
                {
                    RefundNotice_log.gameObject.SetActive(false);
                    RefundNotice_log.text = string.Empty;
                }
                RefundNoticeContent.gameObject.SetActive(true);
                RefundNoticeRawImage.gameObject.SetActive(true);

                // The response string is parsed only after the content and image views are shown.
                // A reply that is not a JSON object, or a non-success result, then hides them again
                // through RefundNoticeLoadFail.
                JsonData refundNotice = null;
                // A parse error is swallowed, which leaves refundNotice null and sends control to
                // the failure branch further down.
                try { refundNotice = JsonMapper.ToObject(str); } catch (Exception) { }
                // The IsObject check and the IDictionary cast avoid indexing a missing key. An
                // array, a scalar or a reply without result_code all end in RefundNoticeLoadFail.
                if (refundNotice != null && refundNotice.IsObject && ((IDictionary)refundNotice).Contains("result_code"))
                {
                    if (refundNotice["result_code"].ToString() == "refund_success")
                    {

                        // Three conditions must all hold to show details: result_code is present,
                        // it equals "refund_success", and refund_detail is present and not null.
                        // Every other path leads to the failure view.
                        if (((IDictionary)refundNotice).Contains("refund_detail") && refundNotice["refund_detail"] != null)
                        {
                            // The image is optional. When img is absent or null, the placeholder
                            // texture set at open stays, and the text details are still shown.
                            if (((IDictionary)refundNotice["refund_detail"]).Contains("img") && refundNotice["refund_detail"]["img"] != null)
                            {
                                // The download finishes later, in its own callback. The text below
                                // is filled without waiting for it, and the texture is swapped in
                                // whenever the callback fires.
                                MainManager.Instance.resourceManager.reqDownloadImage(refundNotice["refund_detail"]["img"].ToString(), (Texture2D texture) =>
                                {
                                    RefundNoticeRawImage.texture = texture;
                                }, false, 8);
                            }
                            // Any detail field that is missing or null makes its lookup or
                            // ToString throw. The catch turns that into the failure view, so a
                            // partial reply never shows half-built text.
                            try
                            {
                                // Only the exact value "wechat" selects WeChat. Every other
                                // refund_type, including an empty one, is shown as Alipay in the
                                // current language.
                                string payname = "支付宝";
                                if (refundNotice["refund_detail"]["refund_type"].ToString() == "wechat")
                                {
                                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                    {
                                        payname = "微信";
                                    }
                                    else
                                    {
                                        payname = "Wechat";
                                    }
                                }
                                else
                                {
                                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                    {
                                        payname = "支付宝";
                                    }
                                    else
                                    {
                                        payname = "Alipay";
                                    }
                                }
                                // The Chinese text puts the product on the same line as its label.
                                // The English text breaks the line after the label, so English
                                // replies use one more line.
                                if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                {
                                    RefundNoticeContent.text =
                                    "退款产品：" +
                                    refundNotice["refund_detail"]["refund_product"].ToString() +
                                    "\n" +
                                    "退款金额：<color=red>￥" +
                                    refundNotice["refund_detail"]["refund_price"].ToString() +
                                    "</color>" +
                                    "\n" +
                                    "退款方式：退还" + payname +
                                    "\n" +
                                    "到账时间：" +
                                    refundNotice["refund_detail"]["time"].ToString() +
                                    "\n" +
                                    "退款原因：" +
                                    refundNotice["refund_detail"]["refund_reason"].ToString() +
                                    "\n" +
                                    "如有疑问，请致电<color=red>" +
                                    refundNotice["refund_detail"]["question"].ToString() +
                                    "</color>\n";
                                }
                                else
                                {
                                    RefundNoticeContent.text =
                                    "Refund products：\n" +
                                    refundNotice["refund_detail"]["refund_product"].ToString() +
                                    "\n" +
                                    "Refund amount：<color=red>￥" +
                                    refundNotice["refund_detail"]["refund_price"].ToString() +
                                    "</color>" +
                                    "\n" +
                                    "Refund method：return" + payname +
                                    "\n" +
                                    "Payment date：" +
                                    refundNotice["refund_detail"]["time"].ToString() +
                                    "\n" +
                                    "Refund reason：" +
                                    refundNotice["refund_detail"]["refund_reason"].ToString() +
                                    "\n" +
                                    "If you have any questions, please call <color=red>" +
                                    refundNotice["refund_detail"]["question"].ToString() +
                                    "</color>\n";
                                }
                                // Shrinks the font one point at a time until the text's preferred
                                // height drops below the rect's sizeDelta.y, or the size reaches
                                // 1. For example, size 30 with text needing 450 units in a
                                // 400-unit box steps 29, 28, and so on, stopping at the first size
                                // that fits. Nothing here restores the size, so a later open
                                // starts from the reduced value.
                                while (RefundNoticeContent.fontSize > 1 && RefundNoticeContent.preferredHeight >= RefundNoticeContent.GetComponent<RectTransform>().sizeDelta.y)
                                {
                                    RefundNoticeContent.fontSize = RefundNoticeContent.fontSize - 1;
                                }
                            }
                            catch
                            {
                                // Reached when any field in the try block fails. Any content
                                // already written stays in the Text component but is hidden by the
                                // failure view.
                                RefundNoticeLoadFail();
                            }

                        }
                        else
                        {
                            // result_code was "refund_success" but refund_detail is absent or
                            // null.
                            RefundNoticeLoadFail();
                        }



                    }
                    else
                    {
                        // result_code exists but holds any value other than "refund_success".
                        RefundNoticeLoadFail();
                    }
                }
                else
                {
                    RefundNoticeLoadFail();
                }
            }
            else
            {
                // A null reply skips parsing entirely.
                RefundNoticeLoadFail();
            }
            //刷新主界面资源
            MainManager.Instance.RefreshMainResources();
        }, 1);
    }
    //退款明细加载失败
    void RefundNoticeLoadFail()
    {
        // Swaps the single OK button for the retry and confirm pair. The retry button leads to
        // RefundNoticeToast_again.
        Button_error_again.gameObject.SetActive(true);
        Button_error_sure.gameObject.SetActive(true);
        Button_ok_sure.gameObject.SetActive(false);

        // Hides both detail views, which the success path may have shown before parsing failed.
        RefundNoticeContent.gameObject.SetActive(false);
        RefundNoticeRawImage.gameObject.SetActive(false);
        if (RefundNotice_log != null)
        {
            RefundNotice_log.gameObject.SetActive(true);
            // With a known phone number, the longer message includes the number and is anchored
            // lower-left. Without one, a short message is shown and the alignment from the loading
            // callback is kept.
            if (MainManager.Instance.customer_telphone != null)
            {
                RefundNotice_log.alignment = TextAnchor.LowerLeft;
                if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                {
                    RefundNotice_log.text = "退款明细加载失败，可点击左下方的“再加载一次”查看退款明细。\n如有疑问，请致电：<color=red>" + MainManager.Instance.customer_telphone + "</color>";
                }
                else
                {
                    RefundNotice_log.text = "Refund details failed to load, you can click on the left bottom of the 'reload' once, check the refund details.\nIf you have any questions, please call ：<color=red>" + MainManager.Instance.customer_telphone + "</color>";
                }

            }
            else
            {
                if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                {
                    // Repeats the null check already made by the enclosing block, so this text is
                    // set in every case that reaches it.
                    if (RefundNotice_log != null)
                    {
                        RefundNotice_log.text = "退款明细加载失败！";
                    }
                }
                else
                {
                    if (RefundNotice_log != null)
                    {
                        RefundNotice_log.text = "Failed to load refund details！";
                    }
                }
            }
        }
    }
    //退款明细返回
    public void RefundNoticeToast_sure()
    {
        // Closes the refund panel and then runs the same toast-then-timer-then-close chain as
        // NextVisit. The only difference is that the third toast argument is 2 instead of 1.
        if (RefundNoticeToastPanel != null)
        {
            RefundNoticeToastPanel.SetActive(false);
        }
        MainManager.Instance.mainUIManager.InformationToastAnimation_open(1, 2, 2, () =>
        {
            MainManager.Instance.resourceManager.reqDownTime(3, null, () =>
            {
                MainManager.Instance.mainUIManager.InformationToastAnimation_close();
            }, 1);
        });
    }
    //退款明细失败点击再次加载
    public void RefundNoticeToast_again()
    {
        // Runs reqShipment as a coroutine for the current OrderID. Its string callback wraps a
        // reopen of the refund notice in an action passed to the toast animation, so the panel is
        // rebuilt from the new reply rather than the old one. RefundNoticeToast_open resets the
        // panel itself, so it is not hidden first.
        StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.reqShipment(10, MainManager.Instance.orderManager.OrderID,
            "商品出货失败", (string str) =>
        {
            Action action = () =>
            {
                RefundNoticeToast_open(str);
            };
            InformationToastAnimation_open(1, 3, 1, action);
        }, 12));
    }
    #endregion
    #region[筛选按钮]
    /// <summary>
    /// id 1 sorts by sales volume, id 2 by price, and any other id selects the comprehensive sort.
    /// isReq decides whether the product list is fetched again after the sort state and visuals
    /// change.
    /// </summary>
    public void Sort_eventTrigger(int id, bool isReq)
    {
        // Highlight blue is RGB 52,178,239 scaled into 0–1, for example 52/255 is about 0.204. The
        // unselected text color is a uniform gray of 100/255.
        Color iconBlue = new Color(52 / 255f, 178 / 255f, 239 / 255f);
        Color textBlack = new Color(100 / 255f, 100 / 255f, 100 / 255f);

        //先关闭
        if (IsOpenFilter)
        {
            // Filter_eventTirigger toggles the flag, so calling it only while the filter is open
            // always closes the filter and never opens it.
            Filter_eventTirigger();
        }
        //销量排序
        if (id == 1)
        {
            Text top1_TopBar_text = ComprehensiveSortButton.GetComponentInChildren<Text>();
            top1_TopBar_text.color = textBlack;
            Text top1_TopBar_text_1 = SalesVolumeSortButton.GetComponentInChildren<Text>();
            top1_TopBar_text_1.color = iconBlue;
            RawImage top1_Icon_sort = top1_TopBar_text_1.GetComponentInChildren<RawImage>();
            top1_Icon_sort.texture = Sort_iconArrow;
            // Three-state cycle for a sort key. Switching to this key from another one gives
            // ascending with the arrow at 0°. Clicking again while ascending gives descending with
            // the arrow turned 180°. Clicking while descending returns to ascending. For example,
            // from {Normal, DESC}, three clicks give ASC, then DESC, then ASC.
            if (MainManager.Instance.CommodityFilter_Sort[0] != (int)CommodityFilterSortTypeManager.Filter_Sort_SalesVolume)
            {
                MainManager.Instance.CommodityFilter_Sort = new int[2] { (int)CommodityFilterSortTypeManager.Filter_Sort_SalesVolume, (int)CommodityFilterSortSortTypeManager.Filter_Sort_ASC }; //第一次 设置为升序（箭头朝下）
                top1_Icon_sort.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
            else if (MainManager.Instance.CommodityFilter_Sort[1] == (int)CommodityFilterSortSortTypeManager.Filter_Sort_ASC)
            {
                MainManager.Instance.CommodityFilter_Sort = new int[2] { (int)CommodityFilterSortTypeManager.Filter_Sort_SalesVolume, (int)CommodityFilterSortSortTypeManager.Filter_Sort_DESC }; //第二次 设置为降序
                top1_Icon_sort.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
            }
            else
            {
                MainManager.Instance.CommodityFilter_Sort = new int[2] { (int)CommodityFilterSortTypeManager.Filter_Sort_SalesVolume, (int)CommodityFilterSortSortTypeManager.Filter_Sort_ASC }; //第三次 恢复为升序
                top1_Icon_sort.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
            // Puts the neutral icon and rotation back on the price button, so only the active key
            // shows the direction arrow.
            Text top1_TopBar_text_2 = PriceSortButton.GetComponentInChildren<Text>();
            top1_TopBar_text_2.color = textBlack;
            RawImage top1_Icon_sort_2 = top1_TopBar_text_2.GetComponentInChildren<RawImage>();
            top1_Icon_sort_2.texture = Sort_iconSort;
            top1_Icon_sort_2.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        //价格排序
        else if (id == 2)
        {

            Text top1_TopBar_text = ComprehensiveSortButton.GetComponentInChildren<Text>();
            top1_TopBar_text.color = textBlack;
            Text top1_TopBar_text_1 = SalesVolumeSortButton.GetComponentInChildren<Text>();
            top1_TopBar_text_1.color = textBlack;
            RawImage top1_Icon_sort = top1_TopBar_text_1.GetComponentInChildren<RawImage>();
            // The sales button gets the same reset that the price button gets in the branch above.
            // The price button then follows the same ascending-first cycle.
            top1_Icon_sort.texture = Sort_iconSort;
            top1_Icon_sort.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            Text top1_TopBar_text_2 = PriceSortButton.GetComponentInChildren<Text>();
            top1_TopBar_text_2.color = iconBlue;
            RawImage top1_Icon_sort_2 = top1_TopBar_text_2.GetComponentInChildren<RawImage>();
            top1_Icon_sort_2.texture = Sort_iconArrow;
            if (MainManager.Instance.CommodityFilter_Sort[0] != (int)CommodityFilterSortTypeManager.Filter_Sort_Price)
            {
                MainManager.Instance.CommodityFilter_Sort = new int[2] { (int)CommodityFilterSortTypeManager.Filter_Sort_Price, (int)CommodityFilterSortSortTypeManager.Filter_Sort_ASC };
                top1_Icon_sort_2.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
            else if (MainManager.Instance.CommodityFilter_Sort[1] == (int)CommodityFilterSortSortTypeManager.Filter_Sort_ASC)
            {
                MainManager.Instance.CommodityFilter_Sort = new int[2] { (int)CommodityFilterSortTypeManager.Filter_Sort_Price, (int)CommodityFilterSortSortTypeManager.Filter_Sort_DESC }; //反向
                top1_Icon_sort_2.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
            }
            else
            {
                MainManager.Instance.CommodityFilter_Sort = new int[2] { (int)CommodityFilterSortTypeManager.Filter_Sort_Price, (int)CommodityFilterSortSortTypeManager.Filter_Sort_ASC }; //反向
                top1_Icon_sort_2.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }

        }
        //综合排序
        else
        {
            // The comprehensive sort is always stored as descending and never toggles, so both key
            // buttons go back to their neutral icons.
            MainManager.Instance.CommodityFilter_Sort = new int[2] { (int)CommodityFilterSortTypeManager.Filter_Sort_Normal, (int)CommodityFilterSortSortTypeManager.Filter_Sort_DESC };

            Text top1_TopBar_text = ComprehensiveSortButton.GetComponentInChildren<Text>();
            top1_TopBar_text.color = iconBlue;
            Text top1_TopBar_text_1 = SalesVolumeSortButton.GetComponentInChildren<Text>();
            top1_TopBar_text_1.color = textBlack;
            RawImage top1_Icon_sort = top1_TopBar_text_1.GetComponentInChildren<RawImage>();
            top1_Icon_sort.texture = Sort_iconSort;
            top1_Icon_sort.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            Text top1_TopBar_text_2 = PriceSortButton.GetComponentInChildren<Text>();
            top1_TopBar_text_2.color = textBlack;
            RawImage top1_Icon_sort_2 = top1_TopBar_text_2.GetComponentInChildren<RawImage>();
            top1_Icon_sort_2.texture = Sort_iconSort;
            top1_Icon_sort_2.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }

        if (isReq)
        {
            // Each category resets the start_index of its own filter entry to 0 before calling the
            // matching request method, so the re-sorted list loads from its first item. A category
            // that matches none of the seven branches is not requested again.
            if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0)
            {
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].start_index = 0;
                MainManager.Instance.GetComponent<ClassificationManager>().GlassesType0_do(); //再次请求 眼镜0
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1)
            {
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].start_index = 0;
                MainManager.Instance.GetComponent<ClassificationManager>().GlassesType1_do(); //再次请求 眼镜1
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2)
            {
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].start_index = 0;
                MainManager.Instance.GetComponent<ClassificationManager>().GlassesType2_do(); //再次请求 眼镜2
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.TransparentContactLenses)
            {
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].start_index = 0;
                MainManager.Instance.GetComponent<ClassificationManager>().TransparentContactLenses_do();
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.BeautyContactLenses)
            {
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index = 0;
                MainManager.Instance.GetComponent<ClassificationManager>().BeautyContactLenses_do();
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.Lens)
            {
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index = 0;
                MainManager.Instance.GetComponent<ClassificationManager>().Lens_do();
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.NursingSupplies)
            {
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index = 0;
                MainManager.Instance.GetComponent<ClassificationManager>().NursingSupplies_do();
            }
        }
    }
    #endregion
    #region[从人脸识别推荐]
    /// <summary>
    /// Closes the filter first, then shows the confirmation prompt with text in the current
    /// language. The panel must have children at Image/Content, Image/CancelButton and
    /// Image/SureButton, each with a Text component, because the lookups below are chained without
    /// checks.
    /// </summary>
    void RecommendButtonPointerClick(GameObject go, PointerEventData eventData)
    {
        if (IsOpenFilter)
        {
            Filter_eventTirigger();
        }
        RecommendToastPanel.gameObject.SetActive(true);
        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
        {
            RecommendToastPanel.transform.FindChild("Image/Content").GetComponent<Text>().text =
                "推荐功能需要通过拍照识别用户的脸型\n从而选出最佳眼镜，是否启动拍照功能\n\n" +
                "<size=24><color=#999999>点击确定后，系统倒数5s开始拍照，请站至合适位置</color></size>";
            RecommendToastPanel.transform.FindChild("Image/CancelButton").GetComponentInChildren<Text>().text = "取消";
            RecommendToastPanel.transform.FindChild("Image/SureButton").GetComponentInChildren<Text>().text = "确定";
        }
        else
        {
            RecommendToastPanel.transform.FindChild("Image/Content").GetComponent<Text>().text =
                "To find your perfect frames and get recommendation,\nyou need upload a screenshot\n\n" +
                "<size=24><color=#999999>Please ensure if you want open the camera,\nclick \"OK\" hold still for 5 seconds to take a screenshot</color></size>";
            RecommendToastPanel.transform.FindChild("Image/CancelButton").GetComponentInChildren<Text>().text = "No,thanks";
            RecommendToastPanel.transform.FindChild("Image/SureButton").GetComponentInChildren<Text>().text = "OK";

        }
    }

    /// <summary>
    /// Tints the recommend label blue while it is pressed. PointerUp below returns it to gray.
    /// </summary>
    void RecommendButtonPointerDown(GameObject go, PointerEventData eventData)
    {
        Color iconBlue = new Color(52 / 255f, 178 / 255f, 239 / 255f);
        RecommendButton.GetComponentInChildren<Text>().color = iconBlue;
    }

    void RecommendButtonPointerUp(GameObject go, PointerEventData eventData)
    {
        Color textBlack = new Color(100 / 255f, 100 / 255f, 100 / 255f);
        RecommendButton.GetComponentInChildren<Text>().color = textBlack;
    }

    /// <summary>
    /// Only hides the prompt. RecommendSureEvent also uses it before starting detection.
    /// </summary>
    public void RecommendCancelEvent()
    {
        RecommendToastPanel.gameObject.SetActive(false);
    }

    public void RecommendSureEvent()
    {
        // The prompt is hidden before face detection starts, so it is not left on screen over the
        // detection flow.
        RecommendCancelEvent();
        MainManager.Instance.GetComponent<DetectionController>().DetectionFace_func();
    }
    #endregion
    #region[筛选]

    /// <summary>
    /// Flips IsOpenFilter, colors the filter label to match the new state, and passes the new state
    /// to ClassificationManager.reqFilterPanel. Sort_eventTrigger and RecommendButtonPointerClick
    /// call this only while the flag is true, and in that case it acts as a close.
    /// </summary>
    public void Filter_eventTirigger()
    {
        IsOpenFilter = !IsOpenFilter;
        if (IsOpenFilter)
        {
            //打开 按钮变蓝色
            Color iconBlue = new Color(52 / 255f, 178 / 255f, 239 / 255f);
            FilterButton.GetComponentInChildren<Text>().color = iconBlue;
        }
        else
        {
            Color textBlack = new Color(100 / 255f, 100 / 255f, 100 / 255f);
            FilterButton.GetComponentInChildren<Text>().color = textBlack;
        }
        MainManager.Instance.gameObject.GetComponent<ClassificationManager>().reqFilterPanel(IsOpenFilter);
    }
    #endregion



}
