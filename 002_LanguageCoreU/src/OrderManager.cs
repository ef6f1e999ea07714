/*
 * Prepares and resets the order and payment screens of a MonoBehaviour, choosing one of three
 * panel layouts under a shared outer OrderPanel. Start hides every panel and row template and
 * caches the PusherController from the MainManager singleton. InitOrderPanel picks one of two
 * layouts from the item's system type, and InitializeOrderPanel prepares the submit layout. Each
 * of these first hides the loading indicator, zeroes Order_TotalPrite, removes the old "orderItem"
 * rows and writes localized placeholder button and total texts. GoOrder_MainDetail is the public
 * entry that forwards to DoOrder_MainDetail.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LanguageCoreU;

/// <summary>
/// 订单管理器
/// </summary>
public partial class OrderManager : MonoBehaviour
{
    /// <summary>
    /// Outer container that both init methods activate before showing one inner layout; Start hides
    /// it so nothing shows until an order is prepared.
    /// </summary>
    public GameObject OrderPanel;
    [Header("Version_Order20170609")]
    public GameObject Submit_OrderPanel;//空格箱/铁塔机的支付界面
    public GameObject Submit_OrderContent;//内容
    public GameObject Submit_OrderClone;//条目克隆
    public Text Submit_TotalText;//合计价格脚本组件
    public Text Submit_SureButtonText;//支付脚本组件

    [Header("Version_Order20170502")]
    public GameObject MTX_OrderPanel;//娃娃机的支付界面
    public GameObject MTX_OrderContent;//内容
    public GameObject MTX_OrderCloneType1;//支付条目克隆
    public GameObject MTX_OrderCloneType2;
    public GameObject MTX_OrderCloneType3;
    public Text MTX_TotalText;//合计价格脚本组件
    public GameObject AB_OrderPanel;//空格箱/铁塔机的支付界面
    public GameObject AB_OrderContent;//内容
    public GameObject AB_OrderCloneType;//条目克隆
    public Text AB_TotalText;//合计价格脚本组件
    public Text AB_OrderPanelSureButtonText;//文字

    [Header("ToastVendorNoticePanel")]
    public GameObject ToastVendorNoticePanel;//无商品,提示投币面板
    public Text cancelVendorNoticeText;//文字
    /// <summary>
    /// Both init methods set this back to 0 each time a panel is prepared, so a total always
    /// restarts from zero for a new order.
    /// </summary>
    [HideInInspector]
    public float Order_TotalPrite = 0;//订单总价

    [Header("ScanPanel")]
    public bool hasApplePay = false;//是否有ApplePay
    public Texture QrcodeTexture;//二维码

    public GameObject ScanPanel;//扫描二维码面板
    public GameObject OrderScanPanel;//扫描二维码面板_娃娃机
    public RawImage QrcodeRawImage1;//二维码图片_花娃娃机
    public RawImage QrcodeRawImage2;//二维码图片_PAD
    public Text Wechat_Error;

    public GameObject OrderScanPanel_Template2;//扫描二维码面板_新模板(模板二)
    [Header("微信二维码")]
    public RawImage QrcodeRawImage1_Template2;//二维码图片_新模板(模板二)
    [Header("PAD二维码")]
    public RawImage QrcodeRawImage2_Template2;
    public RawImage QrcodeRawImage3_Template2;
    public Text Wechat_Error_Template2;

    public GameObject ImmediatePayScanPanel;//立即支付二维码面板_方案二
    public RawImage ImmediatealipayQrcodeRawImage;//支付宝二维码
    public RawImage ImmediatewxpayQrcodeRawImage;//微信二维码
    public Text cancelImmediatePayQrcodeText;//点击关闭文字

    public GameObject ImmediatePayScanPanel_Template2;//立即支付二维码面板
    public RawImage ImmediatealipayQrcodeRawImage_Template2;//支付宝二维码
    public RawImage ImmediatewxpayQrcodeRawImage_Template2;//微信二维码
    public RawImage ImmediateApplePayQrcodeRawImage_Template2;//applepay 二维码
    public Text cancelImmediatePayQrcodeText_Template2;//点击关闭文字

    public GameObject WechatPayScanPanel;//微信支付二维码面板_方案二
    public RawImage WechatPayQrcodeRawImage;//二维码
    public Text cancelWechatPayQrcodeText;//点击关闭文字

    public GameObject WechatPayScanPanel_Template2;//微信支付二维码面板
    public RawImage WechatPayQrcodeRawImage_Template2;//微信二维码
    public RawImage ApplePayQrcodeRawImage_Template2;//applepay 二维码
    public Text cancelWechatPayQrcodeText_Template2;//点击关闭文字

    public GameObject ReqLoadState;//请求状态:正在请求中,菊花转动

    PusherController pusherController;
    QrcodeTemplateTypeMananger QrcodeTemplate;

    private int downtimeVendorNotice = 10;//10s 超无商品,提示投币倒计时
    private int downtimeWechatPayQrcode = 60;//60s 微信支付二维码倒计时
    private int downtimeApplePayQrcode_Template2 = 60;//60s 新模板applepay支付二维码倒计时

    private bool IsStopPusherConnect = true; //订单-扣款完成-是否停止连接通道
    private bool IsSubmit = true; //防止提交订单按钮重复点击 
    public string pusher_event = string.Empty; //pusher业务订单推送后台的event

    [HideInInspector]
    public List<string> shopCart_KeyArr;
    public string OrderID;//订单ID
    public string TradeNo;
    public TarsierAisleManager TARSIERAisle;

    private string apple_pay_url = string.Empty;

    // Use this for initialization
    void Start()
    {
        // Every reference is null-checked, so a scene may leave any of these panels or templates
        // unassigned. The row templates are switched off so that only their copies appear, never
        // the templates themselves.
        if (MTX_OrderCloneType1 != null)
        {
            MTX_OrderCloneType1.SetActive(false);
        }
        if (MTX_OrderCloneType2 != null)
        {
            MTX_OrderCloneType2.SetActive(false);
        }
        if (MTX_OrderCloneType3 != null)
        {
            MTX_OrderCloneType3.SetActive(false);
        }
        if (MTX_OrderPanel != null)
        {
            MTX_OrderPanel.SetActive(false);
        }
        if (AB_OrderCloneType != null)
        {
            AB_OrderCloneType.SetActive(false);
        }
        if (AB_OrderPanel != null)
        {
            AB_OrderPanel.SetActive(false);
        }
        if (Submit_OrderClone != null)
        {
            Submit_OrderClone.SetActive(false);
        }
        if (Submit_OrderPanel != null)
        {
            Submit_OrderPanel.SetActive(false);
        }
        if (OrderPanel != null)
        {
            OrderPanel.SetActive(false);
        }

        // Needs MainManager.Instance to exist when Start runs; otherwise this line throws and the
        // controller stays null.
        pusherController = MainManager.Instance.gameObject.GetComponent<PusherController>();
    }

    /// <summary>
    /// 初始化娃娃机和空格箱(条幅)的支付信息界面
    /// </summary>
    private void InitOrderPanel(CommodityEntityForSystemTypeManager itemForSystemType)
    {
        // Hides the loading indicator and clears the total before the layout guard, so both steps
        // happen even when the method returns early.
        if (ReqLoadState != null)
        {
            ReqLoadState.gameObject.SetActive(false);
        }
        Order_TotalPrite = 0;
        OrderItemController[] OrderItemArr = null;
        // TARSIER_TRUE and TARSIER_FALSE use the AB layout; every other system type falls to the
        // MTX layout.
        if (itemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || itemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
        {
            // If any AB reference is missing, or no commodity detail classification is set, it
            // returns without showing a panel or clearing old rows.
            if (OrderPanel == null || AB_OrderPanel == null || AB_OrderContent == null || AB_OrderCloneType == null || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.None)
            {
                return;
            }
            OrderPanel.SetActive(true);
            AB_OrderPanel.SetActive(true);
            // TARSIER_TRUE labels the button for immediate payment, and TARSIER_FALSE labels it to
            // submit the order.
            if (itemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE)
            {
                //条幅机
                if (LanguageCore.Instance.Language.language == "Chinese")//中文
                {
                    AB_OrderPanelSureButtonText.text = "立即支付";
                }
                else
                {
                    AB_OrderPanelSureButtonText.text = "Immediate Payment";
                }
            }
            else
            {
                //空格机
                if (LanguageCore.Instance.Language.language == "Chinese")//中文
                {
                    AB_OrderPanelSureButtonText.text = "提交订单";
                }
                else
                {
                    AB_OrderPanelSureButtonText.text = "Submit the Order";
                }
            }
            // The MTX layout is hidden so only one layout is visible inside OrderPanel at a time.
            if (MTX_OrderPanel != null)
            {
                MTX_OrderPanel.SetActive(false);
            }
            if (AB_TotalText != null)
            {
                if (LanguageCore.Instance.Language.language == "Chinese")//中文
                {
                    // Unity rich text shows the amount in red at size 54. The 0.00 stays until an
                    // actual total is written.
                    AB_TotalText.text = "需支付：<color=red>￥<size=54>0.00</size></color>";
                }
                else
                {
                    AB_TotalText.text = "Payment:<color=red>￥<size=54>0.00</size></color>";
                }
            }
            // GetComponentsInChildren without arguments skips inactive objects, so the template
            // that Start hid is not collected here.
            OrderItemArr = AB_OrderContent.GetComponentsInChildren<OrderItemController>();
        }
        else
        {
            // The MTX path needs all three row templates as well as the panel and content. If any
            // is missing, or no classification is set, it returns before showing anything.
            if (OrderPanel == null || MTX_OrderPanel == null || MTX_OrderContent == null || MTX_OrderCloneType1 == null || MTX_OrderCloneType2 == null || MTX_OrderCloneType3 == null || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.None)
            {
                return;
            }
            OrderPanel.SetActive(true);
            MTX_OrderPanel.SetActive(true);
            if (AB_OrderPanel != null)
            {
                AB_OrderPanel.SetActive(false);
            }
            // Resets the content's local position to the origin, so a list scrolled during an
            // earlier order starts again from its start position.
            MTX_OrderContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
            if (MTX_TotalText != null)
            {
                if (LanguageCore.Instance.Language.language == "Chinese")//中文
                {
                    // Under TARSIER_A or TARSIER_B the label reads as an amount due ("需支付" /
                    // "Payment"). Other systems show it as a plain total ("合计" / "Total").
                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                    {
                        MTX_TotalText.text = "需支付：<color=red>￥<size=54>0.00</size></color>";
                    }
                    else
                    {
                        MTX_TotalText.text = "合计：<color=red>￥<size=54>0.00</size></color>";
                    }
                }
                else
                {
                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                    {
                        MTX_TotalText.text = "Payment:<color=red>￥<size=54>0.00</size></color>";
                    }
                    else
                    {
                        MTX_TotalText.text = "Total:<color=red>￥<size=54>0.00</size></color>";
                    }
                }

            }
            OrderItemArr = MTX_OrderContent.GetComponentsInChildren<OrderItemController>();
        }

        if (OrderItemArr != null)
        {
            // Only children named exactly "orderItem" are destroyed. A child with any other name,
            // such as a differently named template, survives the reset.
            for (int i = 0; i < OrderItemArr.Length; i++)
            {
                if (OrderItemArr[i].gameObject.name == "orderItem")
                {
                    // DestroyImmediate removes the row at once rather than at the end of the
                    // frame, so later lookups in the same frame no longer find it.
                    DestroyImmediate(OrderItemArr[i].gameObject);
                }
            }
        }
    }

    /// <summary>
    /// 初始化支付信息界面
    /// </summary>
    private void InitializeOrderPanel()
    {
        // Unlike InitOrderPanel, this path does not check OrderPanel, Submit_OrderPanel,
        // Submit_OrderContent or the two text fields for null. All of them must be assigned, or a
        // NullReferenceException is thrown.
        if (ReqLoadState != null)
        {
            ReqLoadState.gameObject.SetActive(false);
        }
        Order_TotalPrite = 0;
        OrderPanel.SetActive(true);
        Submit_OrderPanel.SetActive(true);
        //清空条目的子集
        OrderSubmitController[] OrderItemSubSetArr = Submit_OrderContent.GetComponentsInChildren<OrderSubmitController>();
        // This matches rows by the OrderSubmitController component instead of OrderItemController
        // and uses the same name rule, so only children named "orderItem" are removed.
        if (OrderItemSubSetArr != null)
        {
            for (int i = 0; i < OrderItemSubSetArr.Length; i++)
            {
                if (OrderItemSubSetArr[i].gameObject.name == "orderItem")
                {
                    DestroyImmediate(OrderItemSubSetArr[i].gameObject);
                }
            }
        }
        Submit_OrderContent.GetComponent<RectTransform>().localPosition = Vector3.zero;

        //底部按钮
        if (QrcodeTemplate == QrcodeTemplateTypeMananger.SCANCODE_PAYMENT)
        {
            // In the SCANCODE_PAYMENT template the button offers immediate payment and the total
            // always reads as an amount due. Its amount size is 42 here, against 54 in the other
            // layouts.
            if (LanguageCore.Instance.Language.language == "Chinese")//中文
            {
                Submit_SureButtonText.text = "立即支付";
                Submit_TotalText.text = "需支付：<color=red>￥<size=42>0.00</size></color>";
            }
            else
            {
                Submit_SureButtonText.text = "Immediate Payment";
                Submit_TotalText.text = "Payment:<color=red>￥<size=42>0.00</size></color>";
            }
        }
        else
        {
            // Any other template labels the button to submit the order. It then picks the
            // amount-due or plain-total wording with the same TARSIER_A/TARSIER_B test used for
            // the MTX layout.
            if (LanguageCore.Instance.Language.language == "Chinese")//中文
            {
                Submit_SureButtonText.text = "提交订单";
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    Submit_TotalText.text = "需支付：<color=red>￥<size=42>0.00</size></color>";
                }
                else
                {
                    Submit_TotalText.text = "合计：<color=red>￥<size=42>0.00</size></color>";
                }
            }
            else
            {
                Submit_SureButtonText.text = "Submit the Order";
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                {
                    Submit_TotalText.text = "Payment:<color=red>￥<size=42>0.00</size></color>";
                }
                else
                {
                    Submit_TotalText.text = "Total:<color=red>￥<size=42>0.00</size></color>";
                }
            }
        }

    }


    #region 【业务相关】
    /// <summary>
    /// 业务操作：跳转订单详情页
    /// </summary>
    public void GoOrder_MainDetail()
    {
        // Takes no arguments and passes true to DoOrder_MainDetail, which does all of the work.
        DoOrder_MainDetail(true);
    }

    #endregion
}
