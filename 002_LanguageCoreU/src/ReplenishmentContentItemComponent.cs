/*
 * Drives one row of a replenishment list for a single aisle record in
 * MainManager.Instance.replenishmentAisleListData, showing the before and after product code,
 * price, thumbnail and number, plus a running total and a confirm toggle.
 * InitializationReplenishmentContentItemComponent must run first: it finds the child widgets by
 * fixed paths, wires their listeners and blanks the row. LoadReplenishmentData(index) then binds
 * the row to an aisle and fills it, and ClearReplenishmentData empties it. Typing a code, the plus
 * and minus buttons and the toggle write straight into the shared aisle record, and most edit
 * paths end by reloading the row from that record. loadVersion lets late image downloads detect a
 * reload, and a captured index lets a late product lookup detect that the row was rebound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Apart from widget references its only state is index_id and loadVersion, so two rows bound to
/// the same index edit the same shared record.
/// </summary>
public class ReplenishmentContentItemComponent : MonoBehaviour
{
    /// <summary>
    /// 点击事件处理对象
    /// </summary>
    PointerEventData pointerEvent;

    /// <summary>
    /// 鼠标点击事件
    /// </summary>
    List<RaycastResult> pointerRaycast = new List<RaycastResult>();

    /// <summary>
    /// Filled by InitializationPanel from child paths; each stays null if its path or component is
    /// missing, so the fill and clear code tests each one before use.
    /// </summary>
    Text SortNumber;
    Text AisleName;
    RawImage ReplenishmentStatus_Before;
    RawImage ReplenishmentStatus_After;
    RawImage CommodityThumbnail_Before;
    RawImage CommodityThumbnail_After;
    Text ProductCode_Before;
    InputField ProductCode_After;
    Text ProductPrice_Before;
    Text ProductPrice_After;
    Text ReplenishmentNumber_Before;
    Text ReplenishmentNumber_After;
    Button AddReplenishmentNumber;
    Button SubReplenishmentNumber;
    Text Count;
    Toggle ReplenishmentSure;

    /// <summary>
    /// 当前index_id
    /// </summary>
    int index_id = -1;

    /// <summary>
    /// 每次清空或加载时递增，用于忽略过期的图片下载
    /// </summary>
    int loadVersion = 0;

    // 在游戏物体被创建后第一帧的更新之前被调用
    void Start()
    {
        // Built once against the current EventSystem and reused by Update for every click raycast,
        // with only its position changed.
        pointerEvent = new PointerEventData(EventSystem.current);
        // Replaces the list created at the field declaration; Update clears and refills it on each
        // qualifying click.
        pointerRaycast = new List<RaycastResult>();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitializationReplenishmentContentItemComponent()
    {
        InitializationContent();
        InitializationPanel();

        ClearReplenishmentData();
    }

    /// <summary>
    /// 销毁UI内容
    /// </summary>
    public void DestroyImmediateReplenishmentContentItemComponent()
    {
        ClearReplenishmentData();
        UnityEngine.Object.DestroyImmediate(this);
    }

    /// <summary>
    /// 监听点击输入框，弹出屏幕键盘
    /// </summary>
    void Update()
    {
        //输入条码的时候才监听
        if (ProductCode_After.isFocused == true && Input.GetMouseButtonDown(0) && EventSystem.current.IsPointerOverGameObject())
        {
            // 射线找物体
            pointerEvent.position = Input.mousePosition;
            // RaycastAll returns hits sorted with the topmost first, so entry 0 below is the
            // object the click actually landed on.
            pointerRaycast.Clear();
            EventSystem.current.RaycastAll(pointerEvent, pointerRaycast);

            if (pointerRaycast != null && pointerRaycast.Count >= 1)
            {
                //判断点击到的是不是输入框
                if (pointerRaycast[0].gameObject.name == ProductCode_After.gameObject.name)
                {
                    // The keyboard is closed and reopened for the code field; its completion
                    // callback feeds the current text to onEndEdit_ProductCode_After, so closing
                    // the on-screen keyboard commits the code the same way ending an edit does.
                    MainManager.Instance.ScreenKeyboardController.DisableKeyboard();
                    MainManager.Instance.ScreenKeyboardController.ActiveKeyboard(ProductCode_After, null, () =>
                    {
                        onEndEdit_ProductCode_After(ProductCode_After.text);
                    });
                }
            }
        }
    }

    /// <summary>
    /// ID内容
    /// </summary>
    private void InitializationContent()
    {
        // Nulling every reference makes InitializationPanel, which only looks up fields that are
        // still null, find all widgets again, and index_id -1 marks the row as unbound.
        index_id = -1;
        SortNumber = null;
        AisleName = null;
        ReplenishmentStatus_Before = null;
        ReplenishmentStatus_After = null;
        CommodityThumbnail_Before = null;
        CommodityThumbnail_After = null;
        ProductCode_Before = null;
        ProductCode_After = null;
        ProductPrice_Before = null;
        ProductPrice_After = null;
        ReplenishmentNumber_Before = null;
        ReplenishmentNumber_After = null;
        AddReplenishmentNumber = null;
        SubReplenishmentNumber = null;
        Count = null;
        ReplenishmentSure = null;
    }

    /// <summary>
    /// Each widget is looked up only if its field is null and given a starting value; listeners are
    /// removed before being added, so repeated initialization leaves one handler per event rather
    /// than stacking them.
    /// </summary>
    void InitializationPanel()
    {
        if (SortNumber == null)
        {
            Transform p_SortNumber = gameObject.transform.FindChild("SortNumber/Text");
            if (p_SortNumber != null)
                SortNumber = p_SortNumber.GetComponent<Text>();
            if (SortNumber != null)
                SortNumber.text = string.Empty;
        }
        if (AisleName == null)
        {
            Transform p_AisleName = gameObject.transform.FindChild("AisleName/Text");
            if (p_AisleName != null)
                AisleName = p_AisleName.GetComponent<Text>();
            if (AisleName != null)
                AisleName.text = string.Empty;
        }
        if (ReplenishmentStatus_Before == null)
        {
            Transform p_ReplenishmentStatus_Before = gameObject.transform.FindChild("ReplenishmentStatus/Before/RawImage");
            if (p_ReplenishmentStatus_Before != null)
                ReplenishmentStatus_Before = p_ReplenishmentStatus_Before.GetComponent<RawImage>();
        }
        if (ReplenishmentStatus_After == null)
        {
            Transform p_ReplenishmentStatus_After = gameObject.transform.FindChild("ReplenishmentStatus/After/RawImage");
            if (p_ReplenishmentStatus_After != null)
                ReplenishmentStatus_After = p_ReplenishmentStatus_After.GetComponent<RawImage>();
        }
        if (CommodityThumbnail_Before == null)
        {
            Transform p_CommodityThumbnail_Before = gameObject.transform.FindChild("CommodityThumbnail/Before/RawImage");
            if (p_CommodityThumbnail_Before != null)
                CommodityThumbnail_Before = p_CommodityThumbnail_Before.GetComponent<RawImage>();
        }
        if (CommodityThumbnail_After == null)
        {
            Transform p_CommodityThumbnail_After = gameObject.transform.FindChild("CommodityThumbnail/After/RawImage");
            if (p_CommodityThumbnail_After != null)
                CommodityThumbnail_After = p_CommodityThumbnail_After.GetComponent<RawImage>();
        }
        if (ProductCode_Before == null)
        {
            Transform p_ProductCode_Before = gameObject.transform.FindChild("ProductCode/Before/Text");
            if (p_ProductCode_Before != null)
                ProductCode_Before = p_ProductCode_Before.GetComponent<Text>();
            if (ProductCode_Before != null)
                ProductCode_Before.text = string.Empty;
        }
        if (ProductCode_After == null)
        {
            Transform p_ProductCode_After = gameObject.transform.FindChild("ProductCode/After/InputField");
            if (p_ProductCode_After != null)
                ProductCode_After = p_ProductCode_After.GetComponent<InputField>();
            if (ProductCode_After != null)
            {
                ProductCode_After.text = string.Empty;
                ProductCode_After.onEndEdit.RemoveAllListeners();
                ProductCode_After.onEndEdit.AddListener(onEndEdit_ProductCode_After);

                // The entry's eventID is left at the Entry default, and the field is assumed to
                // carry an EventTrigger component since GetComponent is used without a check; the
                // triggers list is cleared so only this entry remains.
                EventTrigger.Entry p_entry = new EventTrigger.Entry();
                p_entry.callback.AddListener(EventTrigger_ProductCode_After);
                ProductCode_After.GetComponent<EventTrigger>().triggers.Clear();
                ProductCode_After.GetComponent<EventTrigger>().triggers.Add(p_entry);
            }
        }
        if (ProductPrice_Before == null)
        {
            Transform p_ProductPrice_Before = gameObject.transform.FindChild("ProductPrice/Before/Text");
            if (p_ProductPrice_Before != null)
                ProductPrice_Before = p_ProductPrice_Before.GetComponent<Text>();
            // Prices, numbers and the total start as "0" here, but the ClearReplenishmentData call
            // that follows initialization blanks or hides them again.
            if (ProductPrice_Before != null)
                ProductPrice_Before.text = "0";
        }
        if (ProductPrice_After == null)
        {
            Transform p_ProductPrice_After = gameObject.transform.FindChild("ProductPrice/After/Text");
            if (p_ProductPrice_After != null)
                ProductPrice_After = p_ProductPrice_After.GetComponent<Text>();
            if (ProductPrice_After != null)
                ProductPrice_After.text = "0";
        }
        if (ReplenishmentNumber_Before == null)
        {
            Transform p_ReplenishmentNumber_Before = gameObject.transform.FindChild("ReplenishmentNumber/Before/Text");
            if (p_ReplenishmentNumber_Before != null)
                ReplenishmentNumber_Before = p_ReplenishmentNumber_Before.GetComponent<Text>();
            if (ReplenishmentNumber_Before != null)
                ReplenishmentNumber_Before.text = "0";
        }
        if (ReplenishmentNumber_After == null)
        {
            Transform p_ReplenishmentNumber_After = gameObject.transform.FindChild("ReplenishmentNumber/After/Text");
            if (p_ReplenishmentNumber_After != null)
                ReplenishmentNumber_After = p_ReplenishmentNumber_After.GetComponent<Text>();
            if (ReplenishmentNumber_After != null)
                ReplenishmentNumber_After.text = "0";
        }
        if (SubReplenishmentNumber == null)
        {
            Transform p_SubReplenishmentNumber = gameObject.transform.FindChild("ReplenishmentNumber/After/SubButton");
            if (p_SubReplenishmentNumber != null)
                SubReplenishmentNumber = p_SubReplenishmentNumber.GetComponent<Button>();
            if (SubReplenishmentNumber != null)
            {
                SubReplenishmentNumber.onClick.RemoveAllListeners();
                SubReplenishmentNumber.onClick.AddListener(SubReplenishmentNumber_func);
            }
        }
        if (AddReplenishmentNumber == null)
        {
            Transform p_AddReplenishmentNumber = gameObject.transform.FindChild("ReplenishmentNumber/After/AddButton");
            if (p_AddReplenishmentNumber != null)
                AddReplenishmentNumber = p_AddReplenishmentNumber.GetComponent<Button>();
            if (AddReplenishmentNumber != null)
            {
                AddReplenishmentNumber.onClick.RemoveAllListeners();
                AddReplenishmentNumber.onClick.AddListener(AddReplenishmentNumber_func);
            }
        }
        if (Count == null)
        {
            Transform p_Count = gameObject.transform.FindChild("ReplenishmentCount/Text");
            if (p_Count != null)
                Count = p_Count.GetComponent<Text>();
            if (Count != null)
                Count.text = "0";
        }
        if (ReplenishmentSure == null)
        {
            Transform p_ReplenishmentSure = gameObject.transform.FindChild("ReplenishmentSure/Toggle");
            if (p_ReplenishmentSure != null)
                ReplenishmentSure = p_ReplenishmentSure.GetComponent<Toggle>();
            if (ReplenishmentSure != null)
            {
                // isOn is reset before the listener is re-added; a listener left from an earlier
                // initialization would fire here, but index_id is already -1 then, so
                // onValueChanged_ReplenishmentSure writes nothing.
                ReplenishmentSure.isOn = false;
                ReplenishmentSure.onValueChanged.RemoveAllListeners();
                ReplenishmentSure.onValueChanged.AddListener(onValueChanged_ReplenishmentSure);
            }
        }
    }

    /// <summary>
    /// 输入框被选上的时候会触发的事件
    /// </summary>
    /// <param name="arg0"></param>
    void EventTrigger_ProductCode_After(BaseEventData arg0)
    {
        // An unbound row ignores the event, since the handler below would otherwise touch the list
        // with index -1.
        if (index_id == -1)
            return;

        if (ProductCode_After.interactable == false)
        {
            // onEndEdit_ProductCode_After turns the field off as soon as an edit ends; this is
            // where it becomes editable again.
            ProductCode_After.interactable = true;
        }

        // The manager's query button state is set to false while the code field has focus and back
        // to true otherwise, and every exit path of onEndEdit_ProductCode_After sets it to true as
        // well.
        if (ProductCode_After.isFocused == true)
        {
            MainManager.Instance.mainUIManager.ReplenishmentPanel.GetComponent<ReplenishmentManager>().ReplenishmentQueryForButtonState(false);
        }
        else
        {
            MainManager.Instance.mainUIManager.ReplenishmentPanel.GetComponent<ReplenishmentManager>().ReplenishmentQueryForButtonState(true);
        }
    }

    /// <summary>
    /// 补货输入通过查询接口，返回商品数据
    /// </summary>
    /// <param name="value"></param>
    void onEndEdit_ProductCode_After(string value)
    {
        // The field is made non-interactable for the whole lookup so a second code cannot be typed
        // while one is in flight; EventTrigger_ProductCode_After re-enables it.
        ProductCode_After.interactable = false;
        // Whitespace-only text counts as empty, but the comparison below uses the untrimmed text.
        if (ProductCode_After.text.Trim() != string.Empty)
        {//有商品代码
            // A code is new when the aisle has no after content yet or its stored after code
            // differs from the typed text.
            if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter == null || (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter != null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter.productCode != ProductCode_After.text))
            {//是一个新的商品代码
                // StartCoroutine needs this component active and enabled; otherwise the else
                // branch only redraws the row and shows the error marker, and no lookup is made.
                if (ProductCode_After.isActiveAndEnabled == true)
                {
                    // The callback runs some frames later, so it works on the aisle captured here
                    // and only reloads the row if it is still bound to that aisle.
                    int p_index_id = index_id;
                    // The callback gets null when no product matches the code; the final argument
                    // 3 is passed through to the query unchanged.
                    StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.ReqReplenishmentQueryProductForCode(ProductCode_After.text, (ReplenishmentAisleContent content) =>
                    {
                        //根据商品代码查询商品后进行的操作
                        MainManager.Instance.mainUIManager.ReplenishmentPanel.GetComponent<ReplenishmentManager>().ReplenishmentQueryForButtonState(true);

                        if (content != null)
                        {//找到
                            //判断是否已经有货
                            if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[p_index_id].ReplenishmentAisleContentBefore == null)
                            {//没有货源直接到最大补货数量
                                // Suggested restock number: an empty aisle gets maxCount; the same
                                // product gets the room left, e.g. maxCount 10 with 7 before gives
                                // 3 and 12 before gives -2 clamped to 0; a different product gets
                                // maxCount.
                                content.replenishmentNumber = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[p_index_id].maxCount;
                            }
                            else
                            {//有货源
                                //判断是不是同样商品
                                if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[p_index_id].ReplenishmentAisleContentBefore.productCode == content.productCode)
                                {
                                    //是同样商品
                                    int temp_v = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[p_index_id].maxCount - MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[p_index_id].ReplenishmentAisleContentBefore.replenishmentNumber;
                                    if (temp_v < 0)
                                        temp_v = 0;
                                    content.replenishmentNumber = temp_v;
                                }
                                else
                                {
                                    //不是同样商品
                                    content.replenishmentNumber = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[p_index_id].maxCount;
                                }
                            }

                            // An existing after object is filled in place rather than replaced, so
                            // anything else holding that reference sees the new product.
                            if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[p_index_id].ReplenishmentAisleContentAfter == null)
                                MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[p_index_id].ReplenishmentAisleContentAfter = new ReplenishmentAisleContent();
                            CopyReplenishmentAisleContent(content, MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[p_index_id].ReplenishmentAisleContentAfter);

                            MainManager.Instance.mainUIManager.ReplenishmentPanel.GetComponent<ReplenishmentManager>().ReplenishmentQueryForButtonState(true);
                            // The data is written to the captured aisle regardless, but the row is
                            // redrawn only if it is still bound to that aisle, so a rebound row is
                            // not overwritten with another aisle's data.
                            if (index_id == p_index_id)
                                LoadReplenishmentData(index_id);
                        }
                        else
                        {//没找到
                            // Not found: the reload puts back the stored after code, or an empty
                            // field, discarding the typed text, and the shared error marker is
                            // moved to this row's height.
                            ReplenishmentManager t_ReplenishmentManager = MainManager.Instance.mainUIManager.ReplenishmentPanel.GetComponent<ReplenishmentManager>();

                            t_ReplenishmentManager.ReplenishmentQueryForButtonState(true);
                            if (index_id == p_index_id)
                                LoadReplenishmentData(index_id);

                            if (t_ReplenishmentManager.ReplenishmentError != null)
                            {
                                t_ReplenishmentManager.ReplenishmentError.gameObject.SetActive(true);
                                t_ReplenishmentManager.ReplenishmentError.transform.position = new Vector3(t_ReplenishmentManager.ReplenishmentError.transform.position.x, ProductCode_After.transform.position.y, t_ReplenishmentManager.ReplenishmentError.transform.position.z);
                                // The marker is hidden again when the resourceManager countdown
                                // completes; the arguments are passed as given.
                                MainManager.Instance.resourceManager.reqDownTime(5, null, () => {
                                    //倒计时完成
                                    t_ReplenishmentManager.ReplenishmentError.gameObject.SetActive(false);
                                }, 1f);
                            }
                        }
                    }, 3));
                }
                else
                {
                    // Inactive row: same redraw and error marker as a failed lookup, without
                    // querying.
                    ReplenishmentManager t_ReplenishmentManager = MainManager.Instance.mainUIManager.ReplenishmentPanel.GetComponent<ReplenishmentManager>();

                    MainManager.Instance.mainUIManager.ReplenishmentPanel.GetComponent<ReplenishmentManager>().ReplenishmentQueryForButtonState(true);
                    LoadReplenishmentData(index_id);

                    if (t_ReplenishmentManager.ReplenishmentError != null)
                    {
                        t_ReplenishmentManager.ReplenishmentError.gameObject.SetActive(true);
                        t_ReplenishmentManager.ReplenishmentError.transform.position = new Vector3(t_ReplenishmentManager.ReplenishmentError.transform.position.x, ProductCode_After.transform.position.y, t_ReplenishmentManager.ReplenishmentError.transform.position.z);
                        MainManager.Instance.resourceManager.reqDownTime(5, null, () => {
                            //倒计时完成
                            t_ReplenishmentManager.ReplenishmentError.gameObject.SetActive(false);
                        }, 1f);
                    }
                }
            }
            else
            {//是一样的商品代码
                // Re-entering the code already stored makes no query; the row is redrawn and the
                // error marker is shown, as on the other non-lookup paths.
                ReplenishmentManager t_ReplenishmentManager = MainManager.Instance.mainUIManager.ReplenishmentPanel.GetComponent<ReplenishmentManager>();

                t_ReplenishmentManager.ReplenishmentQueryForButtonState(true);
                LoadReplenishmentData(index_id);

                if (t_ReplenishmentManager.ReplenishmentError != null)
                {
                    t_ReplenishmentManager.ReplenishmentError.gameObject.SetActive(true);
                    t_ReplenishmentManager.ReplenishmentError.transform.position = new Vector3(t_ReplenishmentManager.ReplenishmentError.transform.position.x, ProductCode_After.transform.position.y, t_ReplenishmentManager.ReplenishmentError.transform.position.z);
                    MainManager.Instance.resourceManager.reqDownTime(5, null, () => {
                        //倒计时完成
                        t_ReplenishmentManager.ReplenishmentError.gameObject.SetActive(false);
                    }, 1f);
                }
            }
        }
        else
        {//没有商品代码，则判断是否需要删除未补货编号
            // Empty code: if the aisle has after content, the shared delete dialog asks for
            // confirmation before clearing it; otherwise the row is just redrawn.
            MainManager.Instance.mainUIManager.ReplenishmentPanel.GetComponent<ReplenishmentManager>().ReplenishmentQueryForButtonState(true);

            if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter != null)
            {
                MainManager.Instance.mainUIManager.ReplenishmentErrorPanel.SetActive(true);
                MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_req.SetActive(false);
                MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_resource.SetActive(false);
                MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_del.SetActive(true);
                // The message text is built with the aisle's name from the shared record.
                MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_del_content.text = "清空货道" + MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].aisleName + "的商品，将不可还原";

                // The dialog buttons are shared by all rows, so old handlers are removed first;
                // without this a confirm would also run handlers from rows edited earlier.
                MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_del_cancel.onClick.RemoveAllListeners();
                MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_del_sure.onClick.RemoveAllListeners();

                // Both handlers read index_id when clicked, not when registered. Cancel reloads
                // the row, which restores the stored after code in the field.
                MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_del_cancel.onClick.AddListener(() =>
                {
                    MainManager.Instance.mainUIManager.ReplenishmentErrorPanel.SetActive(false);
                    LoadReplenishmentData(index_id);
                });
                MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_del_sure.onClick.AddListener(() =>
                {
                    // Confirm drops the after content; the reload then leaves the code, price and
                    // number empty and hides the plus and minus buttons.
                    MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter = null;
                    MainManager.Instance.mainUIManager.ReplenishmentErrorPanel.SetActive(false);
                    LoadReplenishmentData(index_id);
                });
            }
            else
            {
                // No after content and no code: redrawing simply blanks the field again.
                LoadReplenishmentData(index_id);
            }
        }
    }

    /// <summary>
    /// 增加补货数量
    /// </summary>
    private void AddReplenishmentNumber_func()
    {
        // The label is looked up again if its reference is null so the button still works.
        if (ReplenishmentNumber_After == null)
        {
            Transform p_ReplenishmentNumber_After = gameObject.transform.FindChild("ReplenishmentNumber/After/Text");
            if (p_ReplenishmentNumber_After != null)
                ReplenishmentNumber_After = p_ReplenishmentNumber_After.GetComponent<Text>();
        }

        if (ReplenishmentNumber_After != null)
        {
            // The current number is read from the label, not the data; unparseable text counts as
            // 0. The cap is the room left for the same product or maxCount for a new one, e.g.
            // maxCount 10, before 7 same code, label 2 gives cap 3: the click makes 3, and the
            // next click changes nothing.
            if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore != null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter != null)
            {
                int temp_number = 0;
                int.TryParse(ReplenishmentNumber_After.text.Trim(), out temp_number);

                int maxNumber = 0;
                if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore.productCode == MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter.productCode)
                {
                    //同样商品
                    maxNumber = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].maxCount - MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore.replenishmentNumber;
                }
                else
                {
                    //不是同样商品
                    maxNumber = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].maxCount;
                }
                if (maxNumber < 0)
                    maxNumber = 0;

                // At the cap the click is ignored; a label already above the cap is left as it is.
                if (temp_number + 1 <= maxNumber)
                {
                    temp_number++;
                    ReplenishmentNumber_After.text = temp_number.ToString();

                    MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter.replenishmentNumber = temp_number;
                }
            }
            else if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore == null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter != null)
            {
                int temp_number = 0;
                int.TryParse(ReplenishmentNumber_After.text.Trim(), out temp_number);

                int maxNumber = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].maxCount;
                if (maxNumber < 0)
                    maxNumber = 0;
                if (temp_number + 1 <= maxNumber)
                {
                    temp_number++;
                    ReplenishmentNumber_After.text = temp_number.ToString();

                    MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter.replenishmentNumber = temp_number;
                }
            }
            else
            {
                // Without after content there is nothing to restock, so the label is forced to 0
                // and no data is written.
                ReplenishmentNumber_After.text = "0";
            }
        }
        // The total is recomputed from the label after every click, including ignored ones.
        onValueChanged_ReplenishmentNumber();
    }

    /// <summary>
    /// 减少补货数量
    /// </summary>
    private void SubReplenishmentNumber_func()
    {
        // The label is looked up again if its reference is null, as in the add handler.
        if (ReplenishmentNumber_After == null)
        {
            Transform p_ReplenishmentNumber_After = gameObject.transform.FindChild("ReplenishmentNumber/After/Text");
            if (p_ReplenishmentNumber_After != null)
                ReplenishmentNumber_After = p_ReplenishmentNumber_After.GetComponent<Text>();
        }

        if (ReplenishmentNumber_After != null)
        {
            if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter != null)
            {
                // The number falls by one and is floored at 0 in both the label and the data, e.g.
                // label 1 gives 0 and unparseable text gives -1 stored as 0; there is no upper
                // check here.
                int temp_number = 0;
                int.TryParse(ReplenishmentNumber_After.text.Trim(), out temp_number);
                temp_number--;
                if (temp_number > 0)
                {
                    ReplenishmentNumber_After.text = temp_number.ToString();

                    MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter.replenishmentNumber = temp_number;
                }
                else
                {
                    ReplenishmentNumber_After.text = "0";

                    MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter.replenishmentNumber = 0;
                }
            }
            else
            {
                ReplenishmentNumber_After.text = "0";
            }
        }
        // The total is recomputed from the label just written.
        onValueChanged_ReplenishmentNumber();
    }

    /// <summary>
    /// 清空数据
    /// </summary>
    public void ClearReplenishmentData(bool IsResetIndexID = true)
    {
        // Bumping loadVersion makes any image download started by an earlier load discard its
        // result.
        loadVersion++;
        // LoadReplenishmentData passes false so the index it just set survives the clear; the
        // default also unbinds the row.
        if (IsResetIndexID == true)
        {
            index_id = -1;
        }
        if (SortNumber != null)
            SortNumber.text = string.Empty;
        if (AisleName != null)
            AisleName.text = string.Empty;
        if (ReplenishmentStatus_Before != null)
            ReplenishmentStatus_Before.gameObject.SetActive(false);
        if (ReplenishmentStatus_After != null)
            ReplenishmentStatus_After.gameObject.SetActive(false);
        if (CommodityThumbnail_Before != null)
        {
            CommodityThumbnail_Before.texture = null;
            CommodityThumbnail_Before.gameObject.SetActive(false);
        }
        if (CommodityThumbnail_After != null)
        {
            CommodityThumbnail_After.texture = null;
            CommodityThumbnail_After.gameObject.SetActive(false);
        }
        if (ProductCode_Before != null)
            ProductCode_Before.text = string.Empty;
        if (ProductCode_After != null)
            ProductCode_After.text = string.Empty;
        if (ProductPrice_Before != null)
            ProductPrice_Before.text = string.Empty;
        if (ProductPrice_After != null)
            ProductPrice_After.text = string.Empty;
        // Numbers, buttons, total and toggle are hidden rather than blanked; LoadReplenishmentData
        // shows them again.
        if (ReplenishmentNumber_Before != null)
            ReplenishmentNumber_Before.gameObject.SetActive(false);
        if (ReplenishmentNumber_After != null)
            ReplenishmentNumber_After.gameObject.SetActive(false);
        if (AddReplenishmentNumber != null)
            AddReplenishmentNumber.gameObject.SetActive(false);
        if (SubReplenishmentNumber != null)
            SubReplenishmentNumber.gameObject.SetActive(false);
        if (Count != null)
            Count.gameObject.SetActive(false);
        if (ReplenishmentSure != null)
            ReplenishmentSure.gameObject.SetActive(false);
    }

    /// <summary>
    /// 加载数据
    /// </summary>
    public void LoadReplenishmentData(int index)
    {
        // The index is stored before clearing, and the version is captured after Clear has bumped
        // it, so only downloads from this load pass the check in their callbacks.
        index_id = index;

        ClearReplenishmentData(false);
        int p_loadVersion = loadVersion;
        // A missing list, -1 or an index past the end leaves the row cleared but still holding
        // that index.
        if (index_id == -1 || MainManager.Instance.replenishmentAisleListData == null || MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData == null)
            return;
        if (index_id >= MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData.Count)
            return;

        if (SortNumber != null)
            SortNumber.text = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].sortNumber;
        if (AisleName != null)
            AisleName.text = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].aisleName;
        if (ReplenishmentStatus_Before != null)
            ReplenishmentStatus_Before.gameObject.SetActive(true);
        if (ReplenishmentStatus_After != null)
            ReplenishmentStatus_After.gameObject.SetActive(true);
        //如果补货前存在商品内容，则加载
        if (CommodityThumbnail_Before != null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore != null)
        {
            CommodityThumbnail_Before.gameObject.SetActive(true);
            // The old texture is dropped so the previous aisle's picture is not shown while the
            // new one downloads.
            CommodityThumbnail_Before.texture = null;

            // Images load asynchronously. A download that finishes after a reload is ignored.
            // A failed download hides the picture.
            MainManager.Instance.resourceManager.reqDownloadImage(MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore.commodityThumbnail, (Texture2D texture) => {
                if (p_loadVersion != loadVersion)
                    return;
                if (texture != null)
                {
                    CommodityThumbnail_Before.texture = texture;
                }
                else
                {
                    CommodityThumbnail_Before.gameObject.SetActive(false);
                }
            }, false, 8);
        }
        else
        {
            CommodityThumbnail_Before.texture = null;
            CommodityThumbnail_Before.gameObject.SetActive(false);
        }
        //如果补货后存在商品内容，则加载
        if (CommodityThumbnail_After != null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter != null)
        {
            CommodityThumbnail_After.gameObject.SetActive(true);
            CommodityThumbnail_After.texture = null;

            // Same stale check and failure handling as the before image, against the same captured
            // version.
            MainManager.Instance.resourceManager.reqDownloadImage(MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter.commodityThumbnail, (Texture2D texture) => {
                if (p_loadVersion != loadVersion)
                    return;
                if (texture != null)
                {
                    CommodityThumbnail_After.texture = texture;
                }
                else
                {
                    CommodityThumbnail_After.gameObject.SetActive(false);
                }
            }, false, 8);
        }
        else
        {
            CommodityThumbnail_After.texture = null;
            CommodityThumbnail_After.gameObject.SetActive(false);
        }
        //商品代码
        if (ProductCode_Before != null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore != null)
            ProductCode_Before.text = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore.productCode;
        // Without after content the code field keeps the empty text set by the clear.
        if (ProductCode_After != null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter != null)
            ProductCode_After.text = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter.productCode;
        //商品价格
        if (ProductPrice_Before != null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore != null)
            ProductPrice_Before.text = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore.productPrice + string.Empty;
        if (ProductPrice_After != null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter != null)
            ProductPrice_After.text = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter.productPrice + string.Empty;
        //补货数量
        if (ReplenishmentNumber_Before != null)
        {
            ReplenishmentNumber_Before.gameObject.SetActive(true);
            if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore != null)
            {
                ReplenishmentNumber_Before.text = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore.replenishmentNumber + string.Empty;
            }
            else
            {
                ReplenishmentNumber_Before.text = string.Empty;
            }
        }
        if (ReplenishmentNumber_After != null)
        {
            ReplenishmentNumber_After.gameObject.SetActive(true);
            if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter != null)
            {
                // For the same product the after number is clamped to the room left and written
                // back, e.g. maxCount 10, before 7, after 5 becomes 3 with a log line; a different
                // product is not clamped here.
                int temp_replenishmentNumber_After = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter.replenishmentNumber;

                if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore != null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore.productCode == MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter.productCode)
                {
                    int temp_max = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].maxCount - MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore.replenishmentNumber;
                    if (temp_max < 0)
                        temp_max = 0;

                    if (temp_replenishmentNumber_After > temp_max)
                    {
                        Debug.Log("超出货道最大数量的范围了");
                        temp_replenishmentNumber_After = temp_max;
                    }
                }

                ReplenishmentNumber_After.text = temp_replenishmentNumber_After + string.Empty;
                MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter.replenishmentNumber = temp_replenishmentNumber_After;
            }
            else
            {
                ReplenishmentNumber_After.text = string.Empty;
            }
        }

        // The plus and minus buttons are shown only when there is after content to change.
        if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter != null)
        {
            if (AddReplenishmentNumber != null)
                AddReplenishmentNumber.gameObject.SetActive(true);
            if (SubReplenishmentNumber != null)
                SubReplenishmentNumber.gameObject.SetActive(true);
        }
        else
        {
            if (AddReplenishmentNumber != null)
                AddReplenishmentNumber.gameObject.SetActive(false);
            if (SubReplenishmentNumber != null)
                SubReplenishmentNumber.gameObject.SetActive(false);
        }
        if (Count != null)
        {
            Count.gameObject.SetActive(true);
            // The total reads the after label, so it has to come after that label is filled above.
            onValueChanged_ReplenishmentNumber();
        }
        if (ReplenishmentSure != null)
        {
            ReplenishmentSure.gameObject.SetActive(true);
            // Setting isOn fires onValueChanged_ReplenishmentSure, which writes the same value
            // back to the record.
            ReplenishmentSure.isOn = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].replenishmentSure;
        }

    }

    /// <summary>
    /// 点击确认补货
    /// </summary>
    /// <param name="state"></param>
    void onValueChanged_ReplenishmentSure(bool state)
    {
        // Writes only for a bound, in-range row, so resets during initialization or clearing
        // cannot touch the list.
        if (MainManager.Instance.replenishmentAisleListData != null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData != null &&
            index_id >= 0 && index_id < MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData.Count)
        {
            MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].replenishmentSure = state;
        }
    }

    /// <summary>
    /// 只更改合计数量
    /// </summary>
    void onValueChanged_ReplenishmentNumber()
    {
        // The total comes from the before count in the data and the after number in the label:
        // same product sums them, e.g. 7 + 3 shows 10; different product shows the label only;
        // before only shows the before count; after only shows the label; neither shows 0.
        if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore != null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter != null)
        {//补货前补货后都有商品
            if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore.productCode == MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter.productCode)
            {//是相同的商品
                int temp_before = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore.replenishmentNumber;
                int temp_after = 0;
                int.TryParse(ReplenishmentNumber_After.text, out temp_after);
                Count.text = (temp_before + temp_after) + string.Empty;
            }
            else
            {//不是相同的商品
                // A new product replaces the old stock, so the after number alone is the total.
                Count.text = ReplenishmentNumber_After.text;
            }
        }
        else if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore != null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter == null)
        {//补货前有商品，补货后无商品
            Count.text = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore.replenishmentNumber + string.Empty;
        }
        else if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentBefore == null && MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[index_id].ReplenishmentAisleContentAfter != null)
        {
            Count.text = ReplenishmentNumber_After.text;
        }
        else
        {//补货前补货后均无商品
            Count.text = "0";
        }
    }

    /// <summary>
    /// 简单拷贝的ReplenishmentAisleContent类的内容
    /// </summary>
    /// <param name="form"></param>
    /// <param name="to"></param>
    void CopyReplenishmentAisleContent(ReplenishmentAisleContent form, ReplenishmentAisleContent to)
    {
        // Only these six fields are copied, and copying into the existing target keeps its
        // identity and leaves any other target fields unchanged.
        if (form != null & to != null)
        {
            to.productID = form.productID;
            to.colorID = form.colorID;
            to.commodityThumbnail = form.commodityThumbnail;
            to.productCode = form.productCode;
            to.productPrice = form.productPrice;
            to.replenishmentNumber = form.replenishmentNumber;
        }
    }
}
