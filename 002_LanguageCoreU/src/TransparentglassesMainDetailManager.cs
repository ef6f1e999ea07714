/*
 * Shows the detail view of a product in the TransparentContactLenses classification, reading it
 * from MainManager.Instance.CommodityEntity. reqTransparentglassesMainDetailPanel runs InitPanel
 * to clear the previous product, LoadDataForPanel to build titles, prices, gifts, swatches,
 * prescription inputs, bundle items and spec texts, and DescribeEventTrigger to open the
 * description tab. Hidden templates are cloned under fixed names such as colorItem, and each
 * rebuild destroys objects by those names. BuyType and the buy buttons follow stock, dropdown
 * captions and the customization flag. Bundle totals go to labels and back onto the shared entity,
 * and description images load one per scroll event.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using LanguageCoreU;

/// <summary>
/// 透明眼镜主页面详情管理
/// </summary>
public class TransparentglassesMainDetailManager : MonoBehaviour
{
    #region 通用
    /// <summary>
    /// Current purchase mode of the shown product. InitPanel resets it to Purchase;
    /// LoadDataForPanel, FillInOrWaitForChanger_func and ValueChanged_dropdown move it among
    /// Purchase, Customized and MustNot, always together with the interactable state and label of
    /// the buy buttons.
    /// </summary>
    [HideInInspector]
    public BuyTypeManager BuyType = BuyTypeManager.Purchase;

    /// <summary>
    /// 详情列表
    /// </summary>
    private RectTransform DetailContent_rectTransform;

    /// <summary>
    /// 详情列表
    /// </summary>
    public GameObject TransparentglassesMainDetailContent;

    //底部子内容列表
    private RectTransform DetailContent_parent_rectTransform;

    /// <summary>
    /// 展示详情图中点击浮动按钮，查看更多详情描述
    /// </summary>
    public GameObject ScrollBarTop;

    /// <summary>
    /// Main and sub title texts. InitPanel writes fixed text into both and LoadDataForPanel
    /// replaces it with the product's trimmed titles; the sub title's parent row is hidden when the
    /// product has none.
    /// </summary>
    public Text first_title;
    public Text second_title;
    /// <summary>
    /// sale_price_true shows the price charged, formatted by PriceStyle at size 30: the promotion
    /// price when promotion_sale_price is not "-1", else sale_price. sale_price_false shows the
    /// plain original price and is visible only while a promotion price differs from sale_price.
    /// </summary>
    public Text sale_price_true;
    public Text sale_price_false;
    /// <summary>
    /// 色系预览
    /// </summary>
    public GameObject colorPreviewItemContent;
    /// <summary>
    /// Swatch template. Awake gives it a ReqImageDownloadManager, takes its parent as
    /// colorPreviewItemContent and hides it; LoadDataForPanel clones it once per preview image
    /// under the name colorItem, which InitPanel uses to find and destroy the clones.
    /// </summary>
    public GameObject colorPreviewItem;
    /// <summary>
    /// Texture the large color image has in the scene, captured in Awake and put back by InitPanel,
    /// so switching products starts from the scene image instead of the last download.
    /// </summary>
    public Texture colorImgRawImageTexture;
    public GameObject colorImgRawImage;

    /// <summary>
    ///  统计信息
    /// </summary>
    public GameObject StatisticsDataPanel;

    /// <summary>
    /// 选购方式
    /// </summary>
    public GameObject PurchaseMethodPanel;

    /// <summary>
    /// 可见光透过率
    /// </summary>
    public GameObject LuminosityPanel;

    /// <summary>
    /// 可接受验光度数数据
    /// </summary>
    public GameObject LimitDataPanel;

    /// <summary>
    /// 视力、数量
    /// </summary>
    public GameObject selectNumber;
    /// <summary>
    /// Per-eye quantity labels. InitPanel sets both to "1"; CollocationMonomerPriceAction parses
    /// them and multiplies the main product's prices by their sum, with unparsable text counting as
    /// 0 for that eye.
    /// </summary>
    public Text RightEye_selectNumber;
    public Text LeftEye_selectNumber;

    /// <summary>
    /// 填写验光数据
    /// </summary>
    public GameObject OptometryDataPanel;
    /// <summary>
    /// FillIn means the prescription is entered now, WaitFor that it is not. ValueChanged_dropdown
    /// checks the dropdowns only while FillIn is on, and FillInOrWaitForChanger_func locks the
    /// dropdowns while WaitFor is on.
    /// </summary>
    public Toggle OptometryData_FillIn, OptometryData_WaitFor;
    /// <summary>
    /// Sphere dropdowns. Their option texts must parse as numbers: LoadDataForPanel searches the
    /// left list for rd_lower_limit to pick the start index for both eyes, and
    /// ValueChanged_dropdown parses the shown caption for its range checks.
    /// </summary>
    public Dropdown RightEye_Degrees_dropdown, LeftEye_Degrees_dropdown;
    /// <summary>
    /// True when the product takes cylinder and axis values, which LoadDataForPanel sets on the
    /// prescription path when customization is not "0". It controls LeftEye_RightEye_Cyl_Axis and
    /// whether the astigmatism and axis dropdowns take part in locking and in the buy checks.
    /// </summary>
    public bool has_cyl;
    public GameObject LeftEye_RightEye_Cyl_Axis;
    /// <summary>
    /// Astigmatism and axis dropdowns. Only the astigmatism captions feed ValueChanged_dropdown;
    /// the axis dropdowns are only reset, locked and unlocked in this class.
    /// </summary>
    public Dropdown RightEye_Astigmatism_dropdown, LeftEye_Astigmatism_dropdown;
    public Dropdown RightEye_Axial_dropdown, LeftEye_Axial_dropdown;

    /// <summary>
    /// 介绍
    /// </summary>
    public Button DescribeButton;
    /// <summary>
    /// Underline under the description tab label, found in Awake as the first Image below the
    /// button's first Text. DescribeEventTrigger and CommentEventTrigger show it only for the
    /// active tab, in the same way as CommentDownLine.
    /// </summary>
    private GameObject DescribeDownLine;
    public GameObject DescribePanel;
    /// <summary>
    /// Template for one description image. Awake adds a ReqImageDownloadManager before cloning, so
    /// every describeItem clone made from it carries one, which ScrollbarValueChanged uses to start
    /// each download.
    /// </summary>
    public GameObject DescribeItemClone;

    /// <summary>
    /// 介绍web_cms
    /// </summary>
    public GameObject productTxtList;
    /// <summary>
    /// Template Text for one spec entry; LoadDataForPanel clones it as productTxtItem and positions
    /// each clone by hand inside productTxtList, whose LayoutElement.minHeight is then set to the
    /// total height of the block.
    /// </summary>
    public Text productTxt;

    /// <summary>
    /// 评论
    /// </summary>
    public CommentMainManager CommentMain;
    /// <summary>
    /// Comment tab button. Opening the tab calls CommentMain.reqCommentPanel with resetReqComment
    /// and the current classification.
    /// </summary>
    public Button CommentButton;
    private GameObject CommentDownLine;
    public GameObject CommentPanel;

    ///购买按钮
    [Header("购买按钮")]
    public Button ShopCartButton;
    /// <summary>
    /// Buy-now button. Every state change rewrites its child LanguageText key and default value
    /// together with the visible Text, so the key and the shown label always describe the same
    /// state: buy now, custom buy or sold out.
    /// </summary>
    public Button PromptlyBuyItNowButton;

    /// <summary>
    /// 赠品
    /// </summary>
    [Header("赠品")]
    public Transform giftEntityPanel;
    /// <summary>
    /// First child of giftEntityPanel, kept inactive as the template for gift lines named
    /// giftEntityItem.
    /// </summary>
    private GameObject giftEntity_item;

    /// <summary>
    /// 自由搭配
    /// </summary>
    [Header("自由搭配")]
    public GameObject CollocationCombinationPanel;
    /// <summary>
    /// 自由搭配主图
    /// </summary>
    public RawImage CollocationSubjectRawImage;
    /// <summary>
    /// Scene texture of the bundle main image, captured in Awake and put back before each new
    /// thumbnail download.
    /// </summary>
    private Texture CollocationSubjectTexture2D;
    /// <summary>
    /// 自由搭配主Title
    /// </summary>
    public Text CollocationSubjectTitle;
    /// <summary>
    /// 自由搭配全套
    /// </summary>
    public Text CollocationSubject_promotion_sale_price_Text;
    /// <summary>
    /// 自由搭配全套 原价
    /// </summary>
    public Text CollocationSubject_sale_price_Text;
    /// <summary>
    /// 自由搭配 单品列表
    /// </summary>
    Transform CollocationMonomer_parent;
    /// <summary>
    /// Template for one bundle item; Awake takes its parent as CollocationMonomer_parent and hides
    /// it. Clones are read through FindChild paths under MonomerCloneClone, so the template must
    /// keep those child names and components.
    /// </summary>
    public GameObject CollocationMonomerClone;
    /// <summary>
    /// 自由搭配 套餐价
    /// </summary>
    public Text CollocationMonomer_PackagePrice;
    /// <summary>
    /// 自由搭配 省
    /// </summary>
    public Text CollocationMonomer_SavingPrice;
    /// <summary>
    /// 自由搭配 原价
    /// </summary>
    public Text CollocationMonomer_OriginalPrice;

    /// <summary>
    /// 详情滑动条
    /// </summary>
    [Space(10f)]
    public Scrollbar TransparentglassesMainDetailScrollbarVertical;
    #endregion


    #region 数据配置
    /// <summary>
    /// Language applied last. LoadDataForPanel and reqLanguageUpdate store the current one, and
    /// OnEnable rebuilds the composed texts only when it differs; the starting value "Chinese" only
    /// matters before any load.
    /// </summary>
    private string language = "Chinese";
    /// <summary>
    /// 详情介绍展示状态
    /// </summary>
    private bool describeBool = true;
    /// <summary>
    /// 当前内容（特殊系统为核心部件则需要填写验光，否则系统需要多一步，先显示图片加载进度）
    /// </summary>
    [HideInInspector]
    public CommodityEntityForSystemTypeManager current_commodityItemForSystemType;
    /// <summary>
    /// sph下拉框初始化下标
    /// </summary>
    private int sph_dropdown_index = 0;
    /// <summary>
    /// 是否刷新评论
    /// </summary>
    [HideInInspector]
    public bool resetReqComment = true;
    /// <summary>
    /// 评论定位目标高度
    /// </summary>
    private float target_height = -10000f;
    #endregion


    /// <summary>
    /// One-time setup of templates and cached defaults. For the color, describe and gift templates
    /// it also places one active clone with the tagged name under the same parent before hiding the
    /// template; later rebuilds destroy tagged objects by name, so the templates themselves are
    /// never removed.
    /// </summary>
    private void Awake()
    {
        if (DescribeButton != null)
        {
            // Tab handlers. The underline lookup expects each tab button to hold a Text with an
            // Image below it; the description tab starts underlined and the comment tab plain.
            DescribeButton.onClick.AddListener(delegate { DescribeEventTrigger(); });
            DescribeDownLine = DescribeButton.GetComponentInChildren<Text>().GetComponentInChildren<Image>().gameObject;
            DescribeDownLine.SetActive(true);
        }

        if (CommentButton != null)
        {
            CommentButton.onClick.AddListener(delegate { CommentEventTrigger(); });
            CommentDownLine = CommentButton.GetComponentInChildren<Text>().GetComponentInChildren<Image>().gameObject;
            CommentDownLine.SetActive(false);
        }

        if (colorPreviewItem != null)
        {
            // The downloader is added before cloning so the clone made here and every swatch made
            // in LoadDataForPanel carry one. colorPreviewItemContent is then taken from the
            // template's parent, replacing any inspector value.
            colorPreviewItem.AddComponent<ReqImageDownloadManager>();
            colorPreviewItemContent = colorPreviewItem.transform.parent.gameObject;

            GameObject obj = Instantiate(colorPreviewItem) as GameObject;
            obj.transform.SetParent(colorPreviewItemContent.transform);
            obj.GetComponent<RectTransform>().localScale = Vector3.one;
            obj.name = "colorItem";

            // Hidden after cloning, so the clone stays active; only clones carry the name
            // colorItem.
            colorPreviewItem.SetActive(false);
        }

        if (colorImgRawImage != null)
        {
            // The scene texture is captured before anything downloads into this image, so
            // InitPanel has a default to restore.
            colorImgRawImageTexture = colorImgRawImage.GetComponent<RawImage>().texture;
            colorImgRawImage.AddComponent<ReqImageDownloadManager>();
        }

        if (DescribePanel != null && DescribeItemClone != null)
        {
            DescribeItemClone.AddComponent<ReqImageDownloadManager>();

            GameObject obj = Instantiate(DescribeItemClone) as GameObject;
            obj.transform.SetParent(DescribePanel.transform);
            obj.GetComponent<RectTransform>().localScale = Vector3.one;
            obj.name = "describeItem";

            DescribeItemClone.SetActive(false);
        }

        //赠品
        ShopCartButton.gameObject.SetActive(false);
        // The gift template is the panel's first child; the panel is hidden again until
        // LoadDataForPanel finds a gift list.
        if (giftEntityPanel != null)
        {
            giftEntityPanel.gameObject.SetActive(true);
            giftEntity_item = giftEntityPanel.GetChild(0).gameObject;

            GameObject obj = Instantiate(giftEntity_item) as GameObject;
            obj.transform.SetParent(giftEntityPanel);
            obj.GetComponent<RectTransform>().localScale = Vector3.one;
            obj.name = "giftEntityItem";

            giftEntity_item.SetActive(false);
            giftEntityPanel.gameObject.SetActive(false);
        }

        //单品搭配
        if (CollocationSubjectRawImage != null)
        {
            CollocationSubjectTexture2D = CollocationSubjectRawImage.texture;
        }
        // Bundle items are added to the template's parent; the template stays hidden and is only
        // cloned.
        if (CollocationMonomerClone != null)
        {
            CollocationMonomer_parent = CollocationMonomerClone.transform.parent;
            CollocationMonomerClone.gameObject.SetActive(false);
        }

        // This object's RectTransform is the scroll viewport and the content's RectTransform is
        // what scrolls; ScrollbarValueChanged compares the content's y offset with the viewport
        // height.
        DetailContent_rectTransform = GetComponent<RectTransform>();
        DetailContent_parent_rectTransform = TransparentglassesMainDetailContent.GetComponent<RectTransform>();
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 请求主页面-更多详情页面
    /// </summary>
    public void reqTransparentglassesMainDetailPanel()
    {
        // InitPanel must run first: it destroys the previous product's clones and resets dropdowns
        // and flags that LoadDataForPanel then rebuilds. DescribeEventTrigger runs last, so every
        // load ends on the description tab with comment position polling stopped.
        InitPanel();
        LoadDataForPanel();

        DescribeEventTrigger();
    }

    /// <summary>
    /// 初始化页面
    /// </summary>
    private void InitPanel()
    {
        // Returns every section to its empty state. Sections are hidden or cleared here and
        // LoadDataForPanel only turns on what the new product needs, so anything not reset here
        // carries over from the previous product.
        describeBool = true;

        ShopCartButton.gameObject.SetActive(false);
        ShopCartButton.interactable = true;
        // Default buy state: Purchase, both buttons enabled, white buy-now label, and the cart
        // button hidden until LoadDataForPanel decides to show it.
        BuyType = BuyTypeManager.Purchase;
        PromptlyBuyItNowButton.interactable = true;
        LanguageText PromptlyBuyItNowLanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
        PromptlyBuyItNowLanguageText.Key = "Main.Detail.BuyItNow";
        PromptlyBuyItNowLanguageText.InitializeValue = "立即购买";
        Text PromptlyBuyItNowText = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
        PromptlyBuyItNowText.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
        PromptlyBuyItNowText.color = Color.white;//白色

        // LoadDataForPanel and reqLanguageUpdate group NONE with TARSIER_TRUE, whereas
        // ValueChanged_dropdown and FillInOrWaitForChanger_func return early for both TARSIER
        // values and so run their checks only for other values such as NONE.
        current_commodityItemForSystemType = CommodityEntityForSystemTypeManager.NONE;
        // Stops lazy description loading until LoadDataForPanel restarts it from index 0, so a
        // scroll event in between adds nothing from the old product.
        describeIndex = 0;
        IsStartLoadDescribe = false;
        sph_dropdown_index = 0;

        if (TransparentglassesMainDetailContent != null)
        {
            // Scrolls the content back to the top.
            TransparentglassesMainDetailContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }

        if (first_title != null)
        {
            first_title.text = "Kestrin";
        }
        if (second_title != null)
        {
            // The sub title row is shown again because LoadDataForPanel hides it for products
            // without a sub title.
            second_title.transform.parent.gameObject.SetActive(true);
            second_title.text = "Kestrin";
        }

        if (sale_price_true != null)
        {
            // Zero price with the integer part in a size 30 rich-text tag.
            sale_price_true.text = "￥<size='30'>0</size>.00";
        }
        if (sale_price_false != null)
        {
            sale_price_false.text = "￥0.00";
            sale_price_false.gameObject.SetActive(false);
        }

        if (giftEntityPanel != null)
        {
            giftEntityPanel.gameObject.SetActive(false);
        }

        //色系预览
        if (colorPreviewItemContent != null)
        {
            // Only objects named colorItem are destroyed, so the hidden template survives.
            // DestroyImmediate removes them at once, so the swatches LoadDataForPanel adds in the
            // same call are not mixed with objects still waiting for end-of-frame destruction.
            ReqImageDownloadManager[] colorItems = colorPreviewItemContent.GetComponentsInChildren<ReqImageDownloadManager>();
            if (colorItems != null)
            {
                for (int i = 0; i < colorItems.Length; i++)
                {
                    if (colorItems[i].gameObject.name == "colorItem")
                        DestroyImmediate(colorItems[i].gameObject);
                }
            }

            colorPreviewItemContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
        if (colorImgRawImage != null)
        {
            colorImgRawImage.GetComponent<RawImage>().texture = colorImgRawImageTexture;
        }

        //统计信息
        StatisticsDataPanel.GetComponentInChildren<Text>().text = string.Empty;

        //选购方式
        if (PurchaseMethodPanel != null)
        {
            PurchaseMethodPanel.SetActive(false);
        }

        //可见光透过率
        if (LuminosityPanel != null)
        {
            LuminosityPanel.SetActive(false);
        }

        //可接受验光度数数据
        if (LimitDataPanel != null)
        {
            LimitDataPanel.SetActive(false);
        }

        //视力、数量
        if (selectNumber != null)
        {
            // Quantity and prescription sections start visible; the non-prescription branch of
            // LoadDataForPanel hides them.
            selectNumber.SetActive(true);
        }
        if (OptometryDataPanel != null)
        {
            OptometryDataPanel.SetActive(true);
        }
        // Fill-in is the default mode; isOn is only written when it is off.
        if (OptometryData_FillIn != null && !OptometryData_FillIn.isOn)
        {
            OptometryData_FillIn.isOn = true;
        }
        if (RightEye_selectNumber != null)
        {
            RightEye_selectNumber.text = "1";
        }
        if (LeftEye_selectNumber != null)
        {
            LeftEye_selectNumber.text = "1";
        }
        // Each dropdown is re-enabled, since WaitFor may have locked it, and set to index 0; value
        // is only written when it differs.
        RightEye_Degrees_dropdown.interactable = true;
        if (RightEye_Degrees_dropdown.value != 0)
        {
            RightEye_Degrees_dropdown.value = 0;
        }
        LeftEye_Degrees_dropdown.interactable = true;
        if (LeftEye_Degrees_dropdown.value != 0)
        {
            LeftEye_Degrees_dropdown.value = 0;
        }
        // Cylinder stays off until LoadDataForPanel reads the product's customization flag.
        has_cyl = false;
        RightEye_Astigmatism_dropdown.interactable = true;
        if (RightEye_Astigmatism_dropdown.value != 0)
        {
            RightEye_Astigmatism_dropdown.value = 0;
        }
        LeftEye_Astigmatism_dropdown.interactable = true;
        if (LeftEye_Astigmatism_dropdown.value != 0)
        {
            LeftEye_Astigmatism_dropdown.value = 0;
        }
        RightEye_Axial_dropdown.interactable = true;
        if (RightEye_Axial_dropdown.value != 0)
        {
            RightEye_Axial_dropdown.value = 0;
        }
        LeftEye_Axial_dropdown.interactable = true;
        if (LeftEye_Axial_dropdown.value != 0)
        {
            LeftEye_Axial_dropdown.value = 0;
        }

        if (LeftEye_RightEye_Cyl_Axis != null)
        {
            LeftEye_RightEye_Cyl_Axis.SetActive(false);
        }
        if (CollocationCombinationPanel != null)
        {
            CollocationCombinationPanel.gameObject.SetActive(false);
        }

        //介绍
        if (productTxtList != null)
        {
            // productTxt is cleared while briefly active and hidden again; productTxtItem clones
            // are destroyed and minHeight is reset to 0, so the block takes no space until
            // LoadDataForPanel lays out new entries.
            productTxtList.SetActive(true);
            productTxt.gameObject.SetActive(true);
            productTxt.text = string.Empty;
            productTxt.gameObject.SetActive(false);
            Text[] productTxtItems = productTxtList.GetComponentsInChildren<Text>();
            if (productTxtItems != null)
            {
                for (int i = 0; i < productTxtItems.Length; i++)
                {
                    if (productTxtItems[i].gameObject.name == "productTxtItem")
                        DestroyImmediate(productTxtItems[i].gameObject);
                }
            }
            productTxtList.GetComponent<LayoutElement>().minHeight = 0;
            productTxtList.SetActive(false);
        }
        if (DescribePanel != null)
        {
            // The panel is activated first because GetComponentsInChildren skips inactive objects;
            // its active describeItem clones are then found and destroyed, while the template
            // keeps its own name and stays.
            DescribePanel.SetActive(true);
            ReqImageDownloadManager[] describeItems = DescribePanel.GetComponentsInChildren<ReqImageDownloadManager>();
            if (describeItems != null)
            {
                for (int i = 0; i < describeItems.Length; i++)
                {
                    if (describeItems[i].gameObject.name == "describeItem")
                        DestroyImmediate(describeItems[i].gameObject);
                }
            }
        }

        if (CommentPanel != null)
        {
            CommentPanel.SetActive(false);
        }
        // Marks the comment list for a fresh request the next time CommentEventTrigger opens it.
        resetReqComment = true;//刷新评论
    }

    /// <summary>
    /// Subscribes to language changes and, when the language changed while the panel was disabled,
    /// rebuilds the composed texts at once; OnDisable removes the handler. The comparison runs only
    /// when LanguageProperties reports an instance.
    /// </summary>
    void OnEnable()
    {
        LanguageCore.reqLanguageUpdate += reqLanguageUpdate;
        if (LanguageProperties.hasInstance)
        {
            if (language != LanguageCore.Instance.Language.language)
            {
                reqLanguageUpdate();
            }
        }
    }

    /// <summary>
    /// 请求语言类型更新
    /// </summary>
    private void reqLanguageUpdate()
    {
        // Rebuilds only the texts this class composes from LanguageHelper strings and product
        // numbers: the limit or luminosity line and the statistics line. Other labels are left as
        // they are.
        language = LanguageCore.Instance.Language.language;
        CommodityEntity_Transparentglasses commodityEntity_Transparentglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Transparentglasses;

        // Runs only when exactly one of LimitDataPanel and LuminosityPanel is active, that is
        // after LoadDataForPanel chose one; right after InitPanel both are off and nothing is
        // rebuilt here.
        if ((LimitDataPanel.gameObject.activeSelf && !LuminosityPanel.gameObject.activeSelf)
            || (!LimitDataPanel.gameObject.activeSelf && LuminosityPanel.gameObject.activeSelf))
        {
            if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
            {
                if (LuminosityPanel != null)
                {
                    LuminosityPanel.SetActive(false);
                }
                if (LimitDataPanel != null && !LimitDataPanel.gameObject.activeSelf)
                {
                    LimitDataPanel.SetActive(true);
                }

                if (commodityEntity_Transparentglasses != null && commodityEntity_Transparentglasses.customization == "0")
                {
                    // A bound of 10000 prints as " / " instead of a number; e.g. limits -6 and
                    // 10000 give the key-101 text followed by "-6~ / ". The other branch appends
                    // the key-105 text when customization is not "0".
                    LimitDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (commodityEntity_Transparentglasses.rd_lower_limit != 10000f ? commodityEntity_Transparentglasses.rd_lower_limit + string.Empty : " / ") + "~" + (commodityEntity_Transparentglasses.rd_upper_limit != 10000f ? commodityEntity_Transparentglasses.rd_upper_limit + string.Empty : " / ");
                }
                else
                {
                    LimitDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (commodityEntity_Transparentglasses.rd_lower_limit != 10000f ? commodityEntity_Transparentglasses.rd_lower_limit + string.Empty : " / ") + "~" + (commodityEntity_Transparentglasses.rd_upper_limit != 10000f ? commodityEntity_Transparentglasses.rd_upper_limit + string.Empty : " / ") + LanguageHelper.GetLanguage(105);
                }
            }
            else
            {
                if (LuminosityPanel != null && !LuminosityPanel.gameObject.activeSelf)
                {
                    LuminosityPanel.SetActive(true);
                }

                // The luminosity line shows only rd_lower_limit, again with 10000 printed as " /
                // ".
                LuminosityPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (commodityEntity_Transparentglasses.rd_lower_limit != 10000f ? commodityEntity_Transparentglasses.rd_lower_limit + string.Empty : " / ");
                if (LimitDataPanel != null)
                {
                    LimitDataPanel.SetActive(false);
                }
            }
        }

        //统计信息
        if (commodityEntity_Transparentglasses != null)
        {
            // stock -1 prints " - " in place of a number. With sellCountActive the sold count
            // comes first, two spaces before the stock part; e.g. sell_count 12 and stock 30 give
            // the key-80 text, 12, two spaces, the key-81 text, 30.
            if (commodityEntity_Transparentglasses.stock != -1)//有库存
            {
                if (!MainManager.Instance.sellCountActive)
                {
                    StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + commodityEntity_Transparentglasses.stock;
                }
                else
                {
                    StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + commodityEntity_Transparentglasses.sell_count + "  " +
                    LanguageHelper.GetLanguage(81) + commodityEntity_Transparentglasses.stock;
                }
            }
            else
            {
                if (!MainManager.Instance.sellCountActive)
                {
                    StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + " - ";
                }
                else
                {
                    StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + commodityEntity_Transparentglasses.sell_count + "  " +
                    LanguageHelper.GetLanguage(81) + " - ";
                }
            }
        }
    }

    void OnDisable()
    {
        // Pairs with the subscription in OnEnable, so a disabled panel does not rebuild texts.
        LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
    }

    /// <summary>
    /// 请求加载数据到详情介绍页面文本组件中
    /// </summary>
    private void LoadDataForPanel()
    {
        // Fills the panel only for the TransparentContactLenses classification and only if the
        // shared entity is a CommodityEntity_Transparentglasses; otherwise the sections keep
        // InitPanel's defaults. ValueChanged_dropdown still runs at the end whenever the
        // classification matches.
        language = LanguageCore.Instance.Language.language;

        if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.TransparentContactLenses)
        {
            CommodityEntity_Transparentglasses CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Transparentglasses;
            if (CommodityEntity != null)
            {
                // Stored first because every later branch here, and the dropdown handlers, choose
                // by this system type.
                current_commodityItemForSystemType = CommodityEntity.commodityEntity_SystemType;

                if (first_title != null)
                {
                    first_title.text = CommodityEntity.first_title.Trim().Replace(" ", "　");
                }
                if (second_title != null)
                {
                    // A null or blank sub title hides its parent row instead of showing empty
                    // text.
                    if (CommodityEntity.second_title != null && CommodityEntity.second_title.Trim() != string.Empty)
                    {
                        second_title.text = CommodityEntity.second_title.Trim().Replace(" ", "　"); //键入空格认同为换行
                    }
                    else
                    {
                        second_title.transform.parent.gameObject.SetActive(false);
                    }
                }

                //sale_price
                if (CommodityEntity.promotion_sale_price != "-1")//特价
                {
                    // "-1" means no promotion. With one, the big price is the promotion price and
                    // the original appears only when the two strings differ; e.g. "99" and "129"
                    // show 99 large and ￥129 small, while equal strings leave the small label
                    // hidden as InitPanel set it.
                    if (sale_price_true != null)
                    {
                        sale_price_true.text = MainManager.Instance.PriceStyle(CommodityEntity.promotion_sale_price, 30);
                    }
                    if (CommodityEntity.promotion_sale_price != CommodityEntity.sale_price)
                    {
                        if (sale_price_false != null)
                        {
                            sale_price_false.gameObject.SetActive(true);
                            sale_price_false.text = "￥" + CommodityEntity.sale_price;
                        }
                    }
                }
                else//非特价
                {
                    if (sale_price_true != null)
                    {
                        sale_price_true.text = MainManager.Instance.PriceStyle(CommodityEntity.sale_price, 30);
                    }
                    if (sale_price_false != null)
                    {
                        sale_price_false.gameObject.SetActive(false);
                    }
                }

                //赠品
                if (CommodityEntity.entityGiftArray != null)
                {
                    // Old giftEntityItem clones are destroyed back to front, so the indices still
                    // to visit are not shifted, then one Text clone is added per gift string. An
                    // empty array leaves the panel shown with only the hidden template; a null
                    // array leaves it hidden.
                    if (giftEntityPanel != null && giftEntity_item != null)
                    {
                        giftEntityPanel.gameObject.SetActive(true);
                        //销毁旧赠品
                        for (int i = giftEntityPanel.childCount - 1; i >= 0; i--)
                        {
                            if (giftEntityPanel.GetChild(i).gameObject.name == "giftEntityItem")
                                DestroyImmediate(giftEntityPanel.GetChild(i).gameObject);
                        }
                        //赠品
                        for (int i = 0; i < CommodityEntity.entityGiftArray.Length; i++)
                        {
                            GameObject obj = Instantiate(giftEntity_item) as GameObject;
                            obj.SetActive(true);
                            obj.GetComponent<Text>().text = CommodityEntity.entityGiftArray[i];
                            obj.transform.SetParent(giftEntityPanel);
                            obj.GetComponent<RectTransform>().localScale = Vector3.one;
                            obj.name = "giftEntityItem";
                        }
                    }

                }

                //色系预览（颜色配置从上到下及左到右；包含所有颜色预览配图）
                List<CommodityEntityDetailColorManager> colorArray = CommodityEntity.commodityEntityDetail.colorArray;
                // One swatch per preview image per color, in color order then image order.
                // KeyIndex is the image's index within its own color, so it restarts at 0 for each
                // color; e.g. colors with 2 and 3 images give KeyIndex 0, 1, 0, 1, 2.
                if (colorArray != null)
                {
                    for (var i = 0; i < colorArray.Count; i++)
                    {
                        if (colorPreviewItem != null && colorPreviewItemContent != null)
                        {
                            List<string> color_preview_imgArray = colorArray[i].color_preview_imgArray;
                            if (color_preview_imgArray != null)
                            {
                                for (var index = 0; index < color_preview_imgArray.Count; index++)
                                {
                                    GameObject colorPreview_Clone = Instantiate(colorPreviewItem) as GameObject;
                                    colorPreview_Clone.SetActive(true);
                                    colorPreview_Clone.transform.SetParent(colorPreviewItemContent.transform);
                                    colorPreview_Clone.GetComponent<RectTransform>().localScale = Vector3.one;
                                    colorPreview_Clone.name = "colorItem";
                                    ReqImageDownloadManager reqImageDownloadManager = colorPreview_Clone.GetComponent<ReqImageDownloadManager>();
                                    reqImageDownloadManager.KeyIndex = index + string.Empty;
                                    reqImageDownloadManager.ImageUrl = color_preview_imgArray[index];

                                    // When the clone has a DetatilColorItemManager it receives a
                                    // reference to the shared large image.
                                    DetatilColorItemManager detatilColorItemManager = colorPreview_Clone.GetComponent<DetatilColorItemManager>();
                                    if (detatilColorItemManager != null)
                                    {
                                        detatilColorItemManager.colorImgRawImage = colorImgRawImage;
                                    }

                                    // The download runs as a coroutine on this component, so it
                                    // stops if this object is disabled before it finishes.
                                    StartCoroutine(reqImageDownloadManager.ReqImageDownload());

                                    // Only the first image of the first color gets the selected
                                    // sprite and is also downloaded into the large image.
                                    if (colorImgRawImage != null && i == 0 && index == 0)
                                    {
                                        if (detatilColorItemManager != null && detatilColorItemManager.SelectTrueSprite != null)
                                        {
                                            colorPreview_Clone.gameObject.GetComponentInChildren<Image>().sprite = detatilColorItemManager.SelectTrueSprite;
                                        }
                                        ReqImageDownloadManager colorImgRawImage_Manager = colorImgRawImage.GetComponent<ReqImageDownloadManager>();
                                        colorImgRawImage_Manager.KeyIndex = index + string.Empty;
                                        colorImgRawImage_Manager.ImageUrl = color_preview_imgArray[index];
                                        StartCoroutine(colorImgRawImage_Manager.ReqImageDownload());
                                    }
                                }
                            }
                        }
                    }
                }

                //统计信息
                if (CommodityEntity.stock != -1)//有库存
                {
                    // Same statistics text as reqLanguageUpdate builds when the language changes.
                    if (!MainManager.Instance.sellCountActive)
                    {
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + CommodityEntity.stock;
                    }
                    else
                    {
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " +
                        LanguageHelper.GetLanguage(81) + CommodityEntity.stock;
                    }
                }
                else
                {
                    if (!MainManager.Instance.sellCountActive)
                    {
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + " - ";
                    }
                    else
                    {
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " +
                        LanguageHelper.GetLanguage(81) + " - ";
                    }
                }

                //验光度数-下拉控件数据配置
                if (CommodityEntity.rd_lower_limit != 10000 && CommodityEntity.rd_upper_limit != 10000)
                {
                    // Start index of both sphere dropdowns: only when neither limit is 10000 and
                    // rd_lower_limit is not 0, the first left option whose text parses to
                    // rd_lower_limit is chosen; e.g. options "0", "-0.5", "-1" with lower limit -1
                    // pick index 2. Text that fails to parse reads as 0, and with no match the
                    // index stays 0 from InitPanel.
                    if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                    {
                        if (CommodityEntity.rd_lower_limit != 0)
                        {
                            List<Dropdown.OptionData> dropdownLeftEye_Degrees_OptionsData = LeftEye_Degrees_dropdown.options;
                            if (dropdownLeftEye_Degrees_OptionsData != null)
                            {
                                for (int i = 0; i < dropdownLeftEye_Degrees_OptionsData.Count; i++)
                                {
                                    float sph;
                                    float.TryParse(dropdownLeftEye_Degrees_OptionsData[i].text.Trim(), out sph);
                                    if (sph != 10000)
                                    {
                                        if (sph == CommodityEntity.rd_lower_limit)
                                        {
                                            sph_dropdown_index = i;
                                            break;
                                        }
                                    }
                                }
                            }
                            // The index found in the left list is applied to both eyes, which
                            // assumes both dropdowns list the same options.
                            LeftEye_Degrees_dropdown.value = sph_dropdown_index;
                            RightEye_Degrees_dropdown.value = sph_dropdown_index;
                        }
                    }
                }

                ///购买按钮处理
                LanguageText PromptlyBuyItNowLanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                Text PromptlyBuyItNowText = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                // Prescription path for TARSIER_TRUE and NONE: shows the optometry panel, cart
                // button and limit panel, may build the bundle section and marks zero stock as
                // sold out. Any other system type takes the else branch, which hides quantity and
                // prescription inputs and shows the luminosity line.
                if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                {
                    if (OptometryDataPanel != null && !OptometryDataPanel.gameObject.activeSelf)
                    {
                        OptometryDataPanel.SetActive(true);
                    }

                    ShopCartButton.gameObject.SetActive(true);
                    // interactable is only written while the cart button is active and enabled;
                    // the SetActive above makes it active unless a parent is inactive.
                    if (ShopCartButton.isActiveAndEnabled)
                        ShopCartButton.interactable = true;

                    // The purchase method panel appears only when the main system is TARSIER_A or
                    // TARSIER_B.
                    bool isTarsierSystem = MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B;
                    if (isTarsierSystem)
                    {
                        if (PurchaseMethodPanel != null && !PurchaseMethodPanel.activeSelf)
                        {
                            PurchaseMethodPanel.SetActive(true);
                        }
                    }
                    else
                    {
                        if (PurchaseMethodPanel != null)
                        {
                            PurchaseMethodPanel.SetActive(false);
                        }
                    }

                    if (LuminosityPanel != null)
                    {
                        LuminosityPanel.SetActive(false);
                    }
                    if (LimitDataPanel != null && !LimitDataPanel.gameObject.activeSelf)
                    {
                        LimitDataPanel.SetActive(true);
                    }
                    // customization "0" means no cylinder and axis: has_cyl off and the limit line
                    // has no suffix. Any other value turns has_cyl on, shows the cylinder and axis
                    // row and appends the key-105 text.
                    if (CommodityEntity.customization == "0")
                    {
                        if (LimitDataPanel != null)
                        {
                            LimitDataPanel.SetActive(true);
                            LimitDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (CommodityEntity.rd_lower_limit != 10000 ? CommodityEntity.rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.rd_upper_limit != 10000 ? CommodityEntity.rd_upper_limit + string.Empty : " / ");
                        }
                        has_cyl = false;
                        if (LeftEye_RightEye_Cyl_Axis != null)
                        {
                            LeftEye_RightEye_Cyl_Axis.SetActive(false);
                        }
                    }
                    else
                    {
                        if (LimitDataPanel != null)
                        {
                            LimitDataPanel.SetActive(true);
                            LimitDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (CommodityEntity.rd_lower_limit != 10000 ? CommodityEntity.rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.rd_upper_limit != 10000 ? CommodityEntity.rd_upper_limit + string.Empty : " / ") + LanguageHelper.GetLanguage(105);
                        }
                        has_cyl = true;
                        if (LeftEye_RightEye_Cyl_Axis != null)
                        {
                            LeftEye_RightEye_Cyl_Axis.SetActive(true);
                        }
                    }


                    //自由搭配
                    if (CommodityEntity.collocationMonomer != null && CommodityEntity.collocationMonomer.Count >= 1)
                    {
                        // The bundle section is built only when the product lists at least one
                        // bundle item and the panel exists.
                        if (CollocationCombinationPanel != null)
                        {
                            CollocationCombinationPanel.gameObject.SetActive(true);

                            //主图
                            if (CollocationSubjectTexture2D != null)
                            {
                                // The scene texture is put back before the request so the last
                                // product's thumbnail is not shown while the new one downloads;
                                // the callback replaces it on arrival.
                                CollocationSubjectRawImage.texture = CollocationSubjectTexture2D;
                            }
                            MainManager.Instance.resourceManager.reqDownloadImage(CommodityEntity.thumb_img, (texture) =>
                            {
                                CollocationSubjectRawImage.texture = texture;
                            }, true);

                            //主Title
                            if (CollocationSubjectTitle != null)
                            {
                                CollocationSubjectTitle.text = CommodityEntity.first_title.Trim().Replace(" ", "　");//java 过来的键入空格认同为换行
                            }

                            //自由搭配全套-隐藏原价注释条
                            if (CommodityEntity.promotion_sale_price != "-1")//特价
                            {
                                // Full-set prices mirror the main price block at size 32: the
                                // promotion price when one exists, and the original only when it
                                // differs.
                                if (CollocationSubject_promotion_sale_price_Text != null)
                                {
                                    CollocationSubject_promotion_sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.promotion_sale_price, 32);
                                }
                                if (CommodityEntity.promotion_sale_price != CommodityEntity.sale_price)
                                {
                                    if (CollocationSubject_sale_price_Text != null)
                                    {
                                        CollocationSubject_sale_price_Text.gameObject.SetActive(true);
                                        CollocationSubject_sale_price_Text.text = "￥" + CommodityEntity.sale_price;
                                    }
                                }
                                else
                                {
                                    if (CollocationSubject_sale_price_Text != null)
                                    {
                                        CollocationSubject_sale_price_Text.gameObject.SetActive(false);
                                    }
                                }
                            }
                            else//非特价
                            {
                                if (CollocationSubject_promotion_sale_price_Text != null)
                                {
                                    CollocationSubject_promotion_sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.sale_price, 32);
                                }
                                if (CollocationSubject_sale_price_Text != null)
                                {
                                    CollocationSubject_sale_price_Text.gameObject.SetActive(false);
                                }
                            }

                            //销毁单品
                            for (int i = CollocationMonomer_parent.childCount - 1; i >= 0; i--)
                            {
                                // Old collocationMonomerItem clones are destroyed back to front,
                                // then the list is scrolled to its start.
                                if (CollocationMonomer_parent.GetChild(i).gameObject.name == "collocationMonomerItem")
                                    DestroyImmediate(CollocationMonomer_parent.GetChild(i).gameObject);
                            }
                            CollocationMonomer_parent.localPosition = Vector3.zero;

                            //单品
                            for (int i = 0; i < CommodityEntity.collocationMonomer.Count; i++)
                            {
                                // Copy of i for the listeners below: a for-loop variable is one
                                // variable shared by every iteration, so a lambda capturing i
                                // would read collocationMonomer.Count when clicked and index past
                                // the end.
                                int index = i;
                                var item = Instantiate(CollocationMonomerClone) as GameObject;
                                item.SetActive(true);
                                item.transform.SetParent(CollocationMonomer_parent);
                                item.GetComponent<RectTransform>().localScale = Vector3.one;
                                item.name = "collocationMonomerItem";

                                // The thumbnail arrives later; the callback captures this clone,
                                // so each image lands in its own item.
                                MainManager.Instance.resourceManager.reqDownloadImage(CommodityEntity.collocationMonomer[i].thumb_img, (texture) =>
                                {
                                    item.transform.FindChild("MonomerCloneClone/CollocationMonomerImage").GetComponent<RawImage>().texture = texture;
                                }, true);

                                // The details button passes this bundle entry to
                                // dataBaseInteractiveManager.reqCollocationMonomerProductDetails.
                                item.transform.FindChild("MonomerCloneClone/CollocationMonomerImage/CollocationMonomer_Details").GetComponent<Button>().onClick.AddListener(delegate { MainManager.Instance.dataBaseInteractiveManager.reqCollocationMonomerProductDetails(CommodityEntity.collocationMonomer[index]); });


                                item.transform.FindChild("MonomerCloneClone/CollocationMonomerMainTitleText").GetComponent<Text>().text = CommodityEntity.collocationMonomer[i].first_title.Trim().Replace(" ", "　"); //java 过来的键入空格认同为换行

                                // Subtitle by item type: glasses types show sphere, cylinder and
                                // axis ranges only when has_data is set; transparent and beauty
                                // lenses show the sphere range; Entity_Lens shows all three
                                // without checking has_data; other types keep the template's text.
                                if (CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_None
                                    || CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses
                                    || CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                                {
                                    if (CommodityEntity.collocationMonomer[i].has_data)
                                    {
                                        // Each bound prints as its number, or " / " when it is
                                        // 10000; e.g. sphere -1 and -6, cylinder both 10000, axis
                                        // 0 and 180 give the key-201 text, "-1~-6,", the key-202
                                        // text, " / ~ / ,", the key-203 text, "0~180".
                                        item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text = LanguageHelper.GetLanguage(201)
                                                                                                                       + (CommodityEntity.collocationMonomer[i].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_lower_limit + string.Empty : " / ") + "~"
                                                                                                                       + (CommodityEntity.collocationMonomer[i].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_upper_limit + string.Empty : " / ") + ","
                                                                                                                       + LanguageHelper.GetLanguage(202)
                                                                                                                       + (CommodityEntity.collocationMonomer[i].as_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].as_lower_limit + string.Empty : " / ") + "~"
                                                                                                                       + (CommodityEntity.collocationMonomer[i].as_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].as_upper_limit + string.Empty : " / ") + ","
                                                                                                                       + LanguageHelper.GetLanguage(203)
                                                                                                                       + (CommodityEntity.collocationMonomer[i].axial_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].axial_lower_limit + string.Empty : " / ") + "~"
                                                                                                                       + (CommodityEntity.collocationMonomer[i].axial_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].axial_upper_limit + string.Empty : " / ");
                                    }
                                }
                                else if (CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses
                                        || CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                                {
                                    item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text = LanguageHelper.GetLanguage(201)
                                                                                                                   + (CommodityEntity.collocationMonomer[i].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_lower_limit + string.Empty : " / ") + "~"
                                                                                                                   + (CommodityEntity.collocationMonomer[i].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_upper_limit + string.Empty : " / ");
                                }
                                else if (CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                {
                                    item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text = LanguageHelper.GetLanguage(201)
                                                                                                                   + (CommodityEntity.collocationMonomer[i].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_lower_limit + string.Empty : " / ") + "~"
                                                                                                                   + (CommodityEntity.collocationMonomer[i].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_upper_limit + string.Empty : " / ") + ","
                                                                                                                   + LanguageHelper.GetLanguage(202)
                                                                                                                   + (CommodityEntity.collocationMonomer[i].as_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].as_lower_limit + string.Empty : " / ") + "~"
                                                                                                                   + (CommodityEntity.collocationMonomer[i].as_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].as_upper_limit + string.Empty : " / ") + ","
                                                                                                                   + LanguageHelper.GetLanguage(203)
                                                                                                                   + (CommodityEntity.collocationMonomer[i].axial_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].axial_lower_limit + string.Empty : " / ") + "~"
                                                                                                                   + (CommodityEntity.collocationMonomer[i].axial_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].axial_upper_limit + string.Empty : " / ");
                                }
                                else
                                {
                                }

                                // The shown bundle price is the first color's price when the item
                                // has colors, otherwise its promotion price; the original
                                // sale_price string goes into the child label without PriceStyle.
                                Text sale_price_Text = item.transform.FindChild("MonomerCloneClone/sale_price/sale_price_Text").GetComponent<Text>();//自由搭配 默认显示有色系 按色系 从上往下 第一个
                                if (CommodityEntity.collocationMonomer[i].colorArray != null && CommodityEntity.collocationMonomer[i].colorArray.Count >= 1)
                                {
                                    sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.collocationMonomer[i].colorArray[0].price, 24);
                                }
                                else
                                {
                                    sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.collocationMonomer[i].promotion_sale_price, 24);
                                }
                                item.transform.FindChild("MonomerCloneClone/sale_price/sale_price_Text/sale_price").GetComponent<Text>().text = CommodityEntity.collocationMonomer[i].sale_price;

                                Button collocationMonomerButton = item.transform.FindChild("MonomerCloneClone/CollocationMonomerButton").GetComponent<Button>();
                                Toggle collocationMonomerToggle = item.transform.FindChild("MonomerCloneClone/CollocationMonomerToggle").GetComponent<Toggle>();
                                // Selection changes go to CollocationMonomerToggleOnValueChanged
                                // with this item's data, toggle, edit button and price label; the
                                // edit button stays hidden until the item is selected.
                                collocationMonomerToggle.onValueChanged.AddListener((state) =>
                                {
                                    CollocationMonomerToggleOnValueChanged(state, CommodityEntity.collocationMonomer[index], collocationMonomerToggle, collocationMonomerButton, sale_price_Text);
                                });
                                collocationMonomerButton.gameObject.SetActive(false);
                            }

                            //价格计算
                            CollocationMonomerPriceAction();
                        }
                    }

                    ///购买按钮处理
                    if (CommodityEntity.stock == 0)
                    {
                        // Zero stock means sold out; -1 does not. The buttons are disabled, the
                        // buy-now label switches to the sold-out key in grey and BuyType becomes
                        // MustNot. For NONE products ValueChanged_dropdown, called at the end,
                        // reaches the same state again.
                        if (ShopCartButton.isActiveAndEnabled)
                            ShopCartButton.interactable = false;
                        PromptlyBuyItNowButton.interactable = false;
                        PromptlyBuyItNowLanguageText.Key = "Main.Detail.SoldOut";
                        PromptlyBuyItNowLanguageText.InitializeValue = "已售罄";
                        PromptlyBuyItNowText.text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                        PromptlyBuyItNowText.color = new Color(0.6f, 0.6f, 0.6f);//灰色
                        BuyType = BuyTypeManager.MustNot;
                    }
                }
                else
                {
                    // Non-prescription path: quantity and optometry inputs are hidden, the
                    // luminosity line replaces the limit line and cylinder is off.
                    if (selectNumber != null)
                    {
                        selectNumber.SetActive(false);
                    }
                    if (OptometryDataPanel != null)
                    {
                        OptometryDataPanel.SetActive(false);
                    }

                    // In this branch the cart button and purchase method panel are shown for a
                    // TARSIER_FALSE product under a TARSIER_B main system, and zero stock then
                    // marks it sold out. Otherwise the purchase method panel is hidden and the
                    // cart button stays hidden from InitPanel.
                    if (((MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                        && ((current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)))
                        || (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE && MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B))
                    {
                        ShopCartButton.gameObject.SetActive(true);
                        if (ShopCartButton.isActiveAndEnabled)
                            ShopCartButton.interactable = true;
                        if (PurchaseMethodPanel != null && !PurchaseMethodPanel.activeSelf)
                        {
                            PurchaseMethodPanel.SetActive(true);
                        }

                        if (CommodityEntity.stock == 0)
                        {
                            if (ShopCartButton.isActiveAndEnabled)
                                ShopCartButton.interactable = false;
                            PromptlyBuyItNowButton.interactable = false;
                            PromptlyBuyItNowLanguageText.Key = "Main.Detail.SoldOut";
                            PromptlyBuyItNowLanguageText.InitializeValue = "已售罄";
                            PromptlyBuyItNowText.text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                            PromptlyBuyItNowText.color = new Color(0.6f, 0.6f, 0.6f);//灰色
                            BuyType = BuyTypeManager.MustNot;
                        }
                    }
                    else
                    {
                        if (PurchaseMethodPanel != null)
                        {
                            PurchaseMethodPanel.SetActive(false);
                        }
                    }

                    // On a TARSIER_A main system a TARSIER_FALSE product cannot be bought: the
                    // sold-out label and MustNot are set whatever the stock.
                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A && current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                    {
                        if (ShopCartButton.isActiveAndEnabled)
                            ShopCartButton.interactable = false;
                        PromptlyBuyItNowButton.interactable = false;
                        PromptlyBuyItNowLanguageText.Key = "Main.Detail.SoldOut";
                        PromptlyBuyItNowLanguageText.InitializeValue = "已售罄";
                        PromptlyBuyItNowText.text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                        PromptlyBuyItNowText.color = new Color(0.6f, 0.6f, 0.6f);//灰色
                        BuyType = BuyTypeManager.MustNot;
                    }

                    // The luminosity line shows rd_lower_limit only, with 10000 printed as " / ".
                    if (LuminosityPanel != null)
                    {
                        LuminosityPanel.SetActive(true);
                        LuminosityPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (CommodityEntity.rd_lower_limit != 10000 ? CommodityEntity.rd_lower_limit + string.Empty : " / ");
                    }
                    if (LimitDataPanel != null)
                    {
                        LimitDataPanel.SetActive(false);
                    }
                    has_cyl = false;
                    if (LeftEye_RightEye_Cyl_Axis != null)
                    {
                        LeftEye_RightEye_Cyl_Axis.SetActive(false);
                    }
                }

                //商品介绍（web_cms）
                List<string> commodityEntityTXTArray = CommodityEntity.commodityEntityDetail.commodityEntityTXTArray;
                // Spec texts are placed by hand in two columns: entries up to 215 wide share a row
                // at x 20 and 245, wider ones span 440 at x 20. index is the next column and
                // txtOriginalPos_y the running top, moved down by the row height plus 3; a wide
                // entry after a lone left cell first steps past that cell's height.
                if (commodityEntityTXTArray != null && commodityEntityTXTArray.Count != 0)
                {
                    if (productTxtList != null && productTxt != null)
                    {
                        productTxtList.SetActive(true);

                        // E.g. start y 0 and entries short (height 20), short (24), wide (40): the
                        // first goes to (20, 0), the second to (245, 0) and y becomes -27, the
                        // wide one to (20, -27) and, being last, moves y to -67; the final -10
                        // gives minHeight 77.
                        int index = 1;
                        float leftCellHeight = 0;
                        float txtOriginalPos_y = productTxt.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y;
                        for (int i = 0; i < commodityEntityTXTArray.Count; i++)
                        {
                            GameObject item = Instantiate(productTxt.gameObject) as GameObject;
                            item.SetActive(true);
                            item.transform.SetParent(productTxtList.transform);
                            item.GetComponent<RectTransform>().localScale = Vector3.one;
                            item.name = "productTxtItem";
                            Text text = item.GetComponent<Text>();
                            text.text = commodityEntityTXTArray[i];
                            RectTransform rc = text.GetComponent<RectTransform>();

                            // No step of height plus 3 is taken after the last entry; the block
                            // instead ends at that entry's own height.
                            if (text.preferredWidth <= 215)
                            {
                                rc.sizeDelta = new Vector2(215, text.preferredHeight);
                                if (index == 1)
                                {
                                    rc.anchoredPosition3D = new Vector3(20, txtOriginalPos_y, 0);
                                    leftCellHeight = text.preferredHeight;
                                    index = 2;
                                }
                                else if (index == 2)
                                {
                                    rc.anchoredPosition3D = new Vector3(245, txtOriginalPos_y, 0);
                                    index = 1;
                                    if (i != commodityEntityTXTArray.Count - 1)
                                    {
                                        txtOriginalPos_y -= text.preferredHeight + 3;
                                    }
                                }
                            }
                            else
                            {
                                rc.sizeDelta = new Vector2(440, text.preferredHeight);
                                if (index == 2)
                                {
                                    txtOriginalPos_y -= leftCellHeight + 3;
                                }
                                rc.anchoredPosition3D = new Vector3(20, txtOriginalPos_y, 0);
                                if (i != commodityEntityTXTArray.Count - 1)
                                {
                                    txtOriginalPos_y -= text.preferredHeight + 3;
                                }
                                index = 1;
                            }
                            if (i == commodityEntityTXTArray.Count - 1)
                            {
                                txtOriginalPos_y -= text.preferredHeight;
                            }
                        }
                        // Ten units of bottom padding; minHeight takes the absolute value because
                        // positions grow negative downward, so the layout reserves the whole block
                        // including any starting offset.
                        txtOriginalPos_y -= 10;
                        productTxtList.GetComponent<LayoutElement>().minHeight = Mathf.Abs(txtOriginalPos_y);//重点处理
                    }
                }
                else
                {
                    if (productTxtList != null)
                    {
                        productTxtList.SetActive(false);
                    }
                }

                // Restarts lazy description loading for this product; ScrollbarValueChanged then
                // adds one image per scroll event at the low end.
                describeIndex = 0;
                IsStartLoadDescribe = true;
            }

            // Runs the buy checks once so the buttons match the dropdowns' starting values.
            ValueChanged_dropdown();
        }
    }

    /// <summary>
    /// 拖动重复间隔进行重新计算
    /// </summary>
    public void ReducePlusCtrl_CollocationMonomerPriceAction()
    {
        // Reprices the bundle through resourceManager.reqDownTime instead of at once; the callback
        // checks the shared product's bundle list again when it runs, so a product without bundle
        // items is skipped.
        MainManager.Instance.resourceManager.reqDownTime(1, null, () =>
        {
            if (MainManager.Instance.CommodityEntity.collocationMonomer != null && MainManager.Instance.CommodityEntity.collocationMonomer.Count >= 1)
            {
                CollocationMonomerPriceAction();
            }
        }, 0.5f);
    }

    /// <summary>
    /// 自由搭配
    /// 输出 当前商品的单品套餐的价格
    /// 输出 套餐原价
    /// 输出 省
    /// 输出 对应单品的购买属性
    /// </summary>
    private void CollocationMonomerToggleOnValueChanged(bool state, CommodityEntity_CollocationMonomer collocationMonomer, Toggle collocationMonomerToggle, Button collocationMonomerButton, Text sale_price_Text)
    {
        // Entity_None items ignore toggle changes: isSelect is not updated and totals are not
        // recomputed.
        if (collocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_None)
        {
            collocationMonomer.isSelect = state;
            if (collocationMonomer.isSelect)
            {
                // Selecting shows the edit button and opens the attribute view with IsLook false;
                // the edit button later reopens it with IsLook true.
                collocationMonomerButton.gameObject.SetActive(true);

                // RemoveAllListeners before AddListener keeps a single handler on the edit button
                // through any number of select and deselect cycles.
                collocationMonomerButton.onClick.RemoveAllListeners();
                collocationMonomerButton.onClick.AddListener(delegate { CollocationMonomerCommodityAttribute(collocationMonomer, collocationMonomerToggle, true, sale_price_Text); });
                CollocationMonomerCommodityAttribute(collocationMonomer, collocationMonomerToggle, false, sale_price_Text);
            }
            else
            {
                collocationMonomerButton.gameObject.SetActive(false);

                //注销
                collocationMonomer.collocationMonomer_OrderAttribute = null;
                // Deselecting drops the chosen attributes, so the next selection builds a fresh
                // CollocationMonomer_OrderAttribute, and resets the shown price and
                // colorArray_index to the item's default.
                if (collocationMonomer.colorArray != null && collocationMonomer.colorArray.Count >= 1)
                {
                    sale_price_Text.text = MainManager.Instance.PriceStyle(collocationMonomer.colorArray[0].price, 24);
                    collocationMonomer.colorArray_index = 0;
                }
                else
                {
                    sale_price_Text.text = MainManager.Instance.PriceStyle(collocationMonomer.promotion_sale_price, 24);
                    collocationMonomer.colorArray_index = 0;
                }
            }
            // Totals change with every selection, so they are recomputed here.
            CollocationMonomerPriceAction();
        }
    }

    /// <summary>
    /// 自由搭配
    /// 输出 对应单品的购买属性
    /// </summary>
    private void CollocationMonomerCommodityAttribute(CommodityEntity_CollocationMonomer collocationMonomer, Toggle collocationMonomerToggle, bool IsLook, Text sale_price_Text)
    {
        // The order attribute is created on first use and kept while the item stays selected.
        // has_cyl follows the item type: glasses types take has_data, transparent and beauty
        // lenses need customization "1", Entity_Lens is always true, other types keep the new
        // object's default.
        if (collocationMonomer.collocationMonomer_OrderAttribute == null)
        {
            collocationMonomer.collocationMonomer_OrderAttribute = new CollocationMonomer_OrderAttribute();

            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None
               || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses
               || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
            {
                if (collocationMonomer.has_data)
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = true;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = false;
                }
            }
            else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses
                     || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
            {
                if (collocationMonomer.customization == "1")
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = true;
                }
                else
                {
                    collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = false;
                }
            }
            else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
            {
                collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = true;
            }
            else
            {

            }
        }

        // Hands the item, toggle and price label to mainUIManager together with
        // CollocationMonomerPriceAction as a delegate it can call after attributes change.
        MainManager.Instance.mainUIManager.CollocationMonomerCommodityAttribute(collocationMonomer, collocationMonomerToggle, IsLook, sale_price_Text, CollocationMonomerPriceAction);
    }

    /// <summary>
    /// 自由搭配
    /// 输出 当前商品的单品套餐的价格
    /// 输出 套餐原价
    /// 输出 省
    /// </summary>
    private void CollocationMonomerPriceAction()
    {
        // Two sums are kept apart: the main product, multiplied by the two-eye quantity, and the
        // selected bundle items. Package = items' package + main promotion price, saving = items
        // only, original = items' original + main sale price.
        float all_collocationMonomer_packagePrice = 0, all_collocationMonomer_originalPrice = 0;

        float subject_promotion_sale_price, subject_sale_price;
        // TryParse leaves 0 on failure. promotion_sale_price "-1" falls back to the sale price;
        // e.g. sale "100", promotion "-1" and quantities 1 and 1 give 200 for both main figures.
        float.TryParse(MainManager.Instance.CommodityEntity.promotion_sale_price, out subject_promotion_sale_price);
        float.TryParse(MainManager.Instance.CommodityEntity.sale_price, out subject_sale_price);
        if (MainManager.Instance.CommodityEntity.promotion_sale_price == "-1")
            subject_promotion_sale_price = subject_sale_price;

        // Quantities come from the label texts; an unparsable label counts as 0 for that eye.
        int select_LeftEye_Count = 0;
        int.TryParse(LeftEye_selectNumber.text.Trim(), out select_LeftEye_Count);
        int select_RightEye_Count = 0;
        int.TryParse(RightEye_selectNumber.text.Trim(), out select_RightEye_Count);
        int select_LeftRightEye_Count = select_LeftEye_Count + select_RightEye_Count;

        subject_promotion_sale_price = subject_promotion_sale_price * select_LeftRightEye_Count;
        subject_sale_price = subject_sale_price * select_LeftRightEye_Count;

        List<CommodityEntity_CollocationMonomer> collocationMonomers = MainManager.Instance.CommodityEntity.collocationMonomer;
        if (collocationMonomers != null && collocationMonomers.Count >= 1)
        {
            for (int i = 0; i < collocationMonomers.Count; i++)
            {
                if (collocationMonomers[i].isSelect)
                {
                    // With colors and a chosen attribute, the color whose id equals color_id sets
                    // the unit price, paired with the item's own sale_price: glasses and nursing
                    // types multiply by the color's count, lens types by left_count plus
                    // right_count, other types take one unit.
                    if (collocationMonomers[i].colorArray != null && collocationMonomers[i].colorArray.Count >= 1 && collocationMonomers[i].collocationMonomer_OrderAttribute != null)
                    {
                        for (int j = 0; j < collocationMonomers[i].colorArray.Count; j++)
                        {
                            if (collocationMonomers[i].collocationMonomer_OrderAttribute.color_id == collocationMonomers[i].colorArray[j].id)
                            {
                                float promotion_sale_price;
                                float.TryParse(collocationMonomers[i].colorArray[j].price, out promotion_sale_price);
                                float sale_price;
                                float.TryParse(collocationMonomers[i].sale_price, out sale_price);
                                if (collocationMonomers[i].collocationMonomerType == CommodityEntityTypeManager.Entity_None
                                    || collocationMonomers[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses
                                    || collocationMonomers[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses
                                    || collocationMonomers[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Nursing)
                                {
                                    all_collocationMonomer_packagePrice += promotion_sale_price * collocationMonomers[i].colorArray[j].count;
                                    all_collocationMonomer_originalPrice += sale_price * collocationMonomers[i].colorArray[j].count;
                                }
                                else if (collocationMonomers[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses
                                         || collocationMonomers[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses
                                         || collocationMonomers[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                {
                                    all_collocationMonomer_packagePrice += promotion_sale_price * (collocationMonomers[i].colorArray[j].left_count + collocationMonomers[i].colorArray[j].right_count);
                                    all_collocationMonomer_originalPrice += sale_price * (collocationMonomers[i].colorArray[j].left_count + collocationMonomers[i].colorArray[j].right_count);
                                }
                                else
                                {
                                    all_collocationMonomer_packagePrice += promotion_sale_price;
                                    all_collocationMonomer_originalPrice += sale_price;
                                }
                                break;
                            }
                            // Reached on the last color only when no earlier id matched, since a
                            // match breaks out first: the item's own promotion price is used,
                            // doubled for lens types. If the last color matches, its branch breaks
                            // before this point.
                            if (j == collocationMonomers[i].colorArray.Count - 1)
                            {
                                float promotion_sale_price;
                                float.TryParse(collocationMonomers[i].promotion_sale_price, out promotion_sale_price);
                                float sale_price;
                                float.TryParse(collocationMonomers[i].sale_price, out sale_price);
                                if (collocationMonomers[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses
                                    || collocationMonomers[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses
                                    || collocationMonomers[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                {
                                    all_collocationMonomer_packagePrice += promotion_sale_price * 2;
                                    all_collocationMonomer_originalPrice += sale_price * 2;
                                }
                                else
                                {
                                    all_collocationMonomer_packagePrice += promotion_sale_price;
                                    all_collocationMonomer_originalPrice += sale_price;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Selected but without colors or without an order attribute: base prices,
                        // doubled for lens types. E.g. a lens item at promotion 30 and sale 40
                        // adds 60 and 80; with main figures 200 and 200 the labels show 260,
                        // saving 20 and 280.
                        float promotion_sale_price;
                        float.TryParse(collocationMonomers[i].promotion_sale_price, out promotion_sale_price);
                        float sale_price;
                        float.TryParse(collocationMonomers[i].sale_price, out sale_price);
                        if (collocationMonomers[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses
                            || collocationMonomers[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses
                            || collocationMonomers[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            all_collocationMonomer_packagePrice += promotion_sale_price * 2;
                            all_collocationMonomer_originalPrice += sale_price * 2;
                        }
                        else
                        {
                            all_collocationMonomer_packagePrice += promotion_sale_price;
                            all_collocationMonomer_originalPrice += sale_price;
                        }
                    }
                }
            }
        }

        // Only the package and original labels include the main product; the saving compares
        // bundle items alone.
        CollocationMonomer_PackagePrice.text = LanguageHelper.GetLanguage(301) + MainManager.Instance.PriceStyle((all_collocationMonomer_packagePrice + subject_promotion_sale_price) + string.Empty, 24);
        CollocationMonomer_SavingPrice.text = LanguageHelper.GetLanguage(302) + MainManager.Instance.PriceStyle(((all_collocationMonomer_originalPrice) - (all_collocationMonomer_packagePrice)) + string.Empty, 24);
        CollocationMonomer_OriginalPrice.text = LanguageHelper.GetLanguage(303) + MainManager.Instance.PriceStyle((all_collocationMonomer_originalPrice + subject_sale_price) + string.Empty, 24);
        // The bundle sums without the main product are written back onto the shared entity.
        MainManager.Instance.CommodityEntity.collocationMonomer_packagePrice = all_collocationMonomer_packagePrice;
        MainManager.Instance.CommodityEntity.collocationMonomer_originalPrice = all_collocationMonomer_originalPrice;
    }

    #region 介绍、评论页面触发事件
    /// <summary>
    /// 介绍页面触发事件
    /// </summary>
    private void DescribeEventTrigger()
    {
        // Switches to the description tab: stops any comment position polling, swaps underline and
        // label colors (grey 50,50,50 and blue 52,178,239 on a 0–255 scale), shows the description
        // panel and re-enables vertical scrolling; describeBool lets the back-to-top icon appear
        // again.
        if (IsInvoking("checkCommentLocalPosition"))
        {
            CancelInvoke("checkCommentLocalPosition");
        }

        if (DescribeDownLine != null)
        {
            DescribeDownLine.SetActive(true);
        }
        if (CommentDownLine != null)
        {
            CommentDownLine.SetActive(false);
        }

        CommentButton.gameObject.GetComponentInChildren<Text>().color = new Color(50f / 255f, 50f / 255f, 50f / 255f);//灰色
        DescribeButton.gameObject.GetComponentInChildren<Text>().color = new Color(52f / 255f, 178f / 255f, 239f / 255f);//蓝色

        if (DescribePanel != null)
        {
            DescribePanel.SetActive(true);
        }
        if (CommentPanel != null)
        {
            CommentPanel.SetActive(false);
        }
        GetComponent<ScrollRect>().vertical = true;
        describeBool = true;
    }
    /// <summary>
    /// 评论页面触发事件
    /// </summary>
    private void CommentEventTrigger()
    {
        // Switches to the comment tab: swaps underlines and colors, requests the comment list,
        // disables vertical scrolling on this ScrollRect and hides the back-to-top icon.
        if (DescribeDownLine != null)
        {
            DescribeDownLine.SetActive(false);
        }
        if (CommentDownLine != null)
        {
            CommentDownLine.SetActive(true);
        }

        DescribeButton.gameObject.GetComponentInChildren<Text>().color = new Color(50f / 255f, 50f / 255f, 50f / 255f);//灰色
        CommentButton.gameObject.GetComponentInChildren<Text>().color = new Color(52f / 255f, 178f / 255f, 239f / 255f);//蓝色

        if (DescribePanel != null)
        {
            DescribePanel.SetActive(false);
        }
        if (CommentPanel != null)
        {
            CommentPanel.SetActive(true);

            if (CommentMain != null)
            {
                // resetReqComment decides whether CommentMain requests the list again; in this
                // class only InitPanel sets it.
                CommentMain.reqCommentPanel(resetReqComment, MainManager.Instance.classification_commodityDetailType);
            }
        }
        GetComponent<ScrollRect>().vertical = false;
        describeBool = false;
        ScrollBarTop.SetActive(false);

        if (TransparentglassesMainDetailContent != null)
        {
            // The content is moved so its y offset equals its height minus 5, and polling starts
            // after 0.12 s, then runs once a second. target_height -10000 tells
            // checkCommentLocalPosition that its first tick only records the height.
            float sizeDelta_y = TransparentglassesMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;
            target_height = -10000f;
            TransparentglassesMainDetailContent.GetComponent<RectTransform>().localPosition = new Vector3(0, sizeDelta_y - 5, 0);
            if (IsInvoking("checkCommentLocalPosition"))
            {
                CancelInvoke("checkCommentLocalPosition");
            }
            // The layout group is enabled so the comment content resizes the content rect whose
            // height the polling follows.
            TransparentglassesMainDetailContent.GetComponent<VerticalLayoutGroup>().enabled = true;
            InvokeRepeating("checkCommentLocalPosition", 0.12f, 1f);
        }
    }
    /// <summary>
    /// 位置刷新检查
    /// </summary>
    private void checkCommentLocalPosition()
    {
        // The first tick records the height. Later ticks re-read it and stop once y equals height
        // minus 5, else move the content there. E.g. height 2000 when the tab opens puts y at
        // 1995; if the height is 2600 at the second tick y becomes 2595, and the third tick stops
        // if it stayed 2600.
        if (target_height != -10000f)
        {
            target_height = TransparentglassesMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;
            if (TransparentglassesMainDetailContent.GetComponent<RectTransform>().localPosition.y == target_height - 5)
            {
                CancelInvoke("checkCommentLocalPosition");
                target_height = -10000f;
            }
            else
            {
                TransparentglassesMainDetailContent.GetComponent<RectTransform>().localPosition = new Vector3(0, target_height - 5, 0);
            }
        }
        else
        {
            target_height = TransparentglassesMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;
        }
    }
    #endregion

    #region 动态事件触发
    /// <summary>
    /// 时机OR等待验光
    /// </summary>
    public void FillInOrWaitForChanger_func()
    {
        // TARSIER_TRUE and TARSIER_FALSE return at once. Zero stock marks sold out; WaitFor locks
        // the dropdowns and allows a plain Purchase; fill-in unlocks them and lets
        // ValueChanged_dropdown decide from their values.
        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
        { return; }

        CommodityEntity_Transparentglasses CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Transparentglasses;
        if (CommodityEntity.stock == 0)
        {
            if (ShopCartButton.isActiveAndEnabled)
                ShopCartButton.interactable = false;
            PromptlyBuyItNowButton.interactable = false;
            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
            PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
            PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);//灰色
            BuyType = BuyTypeManager.MustNot;
        }
        else
        {
            if (OptometryData_WaitFor.isOn)
            {
                LeftEye_Degrees_dropdown.interactable = false;
                RightEye_Degrees_dropdown.interactable = false;
                // Cylinder and axis dropdowns are only touched when has_cyl is set; otherwise
                // their row is hidden and they keep their state.
                if (has_cyl)
                {
                    RightEye_Astigmatism_dropdown.interactable = false;
                    LeftEye_Astigmatism_dropdown.interactable = false;
                    RightEye_Axial_dropdown.interactable = false;
                    LeftEye_Axial_dropdown.interactable = false;
                }

                BuyType = BuyTypeManager.Purchase;
                if (ShopCartButton.isActiveAndEnabled)
                    ShopCartButton.interactable = true;
                PromptlyBuyItNowButton.interactable = true;
                LanguageText PromptlyBuyItNowLanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                PromptlyBuyItNowLanguageText.Key = "Main.Detail.BuyItNow";
                PromptlyBuyItNowLanguageText.InitializeValue = "立即购买";
                Text PromptlyBuyItNowText = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                PromptlyBuyItNowText.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                PromptlyBuyItNowText.color = Color.white;//白色
            }
            else
            {
                // Fill-in: the dropdowns are unlocked and their current values are checked again.
                RightEye_Degrees_dropdown.interactable = true;
                LeftEye_Degrees_dropdown.interactable = true;
                if (has_cyl)
                {
                    RightEye_Astigmatism_dropdown.interactable = true;
                    LeftEye_Astigmatism_dropdown.interactable = true;
                    RightEye_Axial_dropdown.interactable = true;
                    LeftEye_Axial_dropdown.interactable = true;
                }

                ValueChanged_dropdown();
            }
        }
    }

    /// <summary>
    /// Next description image to add. With IsStartLoadDescribe it forms the lazy-load cursor:
    /// InitPanel stops it, LoadDataForPanel restarts it at 0, and ScrollbarValueChanged advances it
    /// and stops after the last image.
    /// </summary>
    private int describeIndex;
    private bool IsStartLoadDescribe = false;
    /// <summary>
    /// 右侧滑动条启用
    /// </summary>
    public void ScrollbarValueChanged()
    {
        #region 介绍栏依次读取
        // Each scroll event with the scrollbar value at or below 0.001 appends one description
        // image, so images arrive one at a time as the low end is reached, and each new image
        // lengthens the content.
        if (IsStartLoadDescribe)
        {
            if (TransparentglassesMainDetailScrollbarVertical != null && TransparentglassesMainDetailScrollbarVertical.value <= 0.001)
            {
                if (DescribePanel != null && DescribeItemClone != null)
                {
                    CommodityEntity_Transparentglasses CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Transparentglasses;
                    List<string> commodityEntityDescribeArray = CommodityEntity.commodityEntityDetail.commodityEntityDescribeArray;
                    if (commodityEntityDescribeArray != null)
                    {
                        if (describeIndex < commodityEntityDescribeArray.Count)
                        {
                            GameObject viewItem_Clone = Instantiate(DescribeItemClone) as GameObject;
                            viewItem_Clone.SetActive(true);
                            viewItem_Clone.transform.SetParent(DescribePanel.transform);
                            viewItem_Clone.GetComponent<RectTransform>().localScale = Vector3.one;
                            viewItem_Clone.name = "describeItem";

                            viewItem_Clone.GetComponent<ReqImageDownloadManager>().ImageUrl = commodityEntityDescribeArray[describeIndex];
                            describeIndex++;
                            StartCoroutine(viewItem_Clone.GetComponent<ReqImageDownloadManager>().ReqImageDownload(true));
                            // Reaching the end of the list turns loading off, so later scroll
                            // events skip the lookup.
                            if (describeIndex == commodityEntityDescribeArray.Count)
                            {
                                IsStartLoadDescribe = false;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        //滑动条显示判断
        if (DetailContent_parent_rectTransform.localPosition.y > DetailContent_rectTransform.rect.height)
        {
            // The back-to-top icon appears once the content has scrolled further than one viewport
            // height, and only on the description tab; e.g. a viewport 800 high with content y 900
            // shows it, and y 700 hides it.
            if (describeBool && !ScrollBarTop.activeSelf)
            {
                ScrollBarTop.SetActive(true);
            }
        }
        else
        {
            if (ScrollBarTop.activeSelf)
            {
                ScrollBarTop.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 返回顶部icon
    /// </summary>
    public void ScrollBarTop_click()
    {
        // Jumps back to the top only while the description tab is active.
        if (describeBool)
        {
            TransparentglassesMainDetailContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// 验光-我要填写自己的验光数据
    /// </summary>
    public void ValueChanged_dropdown()
    {
        // Sets BuyType and the buttons from the chosen prescription. TARSIER_TRUE and
        // TARSIER_FALSE return at once; zero stock always ends as sold out; with fill-in off the
        // result is a plain Purchase.
        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
        { return; }

        LanguageText PromptlyBuyItNowLanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
        Text PromptlyBuyItNowText = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
        CommodityEntity_Transparentglasses CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Transparentglasses;
        if (CommodityEntity.stock == 0)
        {
            if (ShopCartButton.isActiveAndEnabled)
                ShopCartButton.interactable = false;
            PromptlyBuyItNowButton.interactable = false;
            PromptlyBuyItNowLanguageText.Key = "Main.Detail.SoldOut";
            PromptlyBuyItNowLanguageText.InitializeValue = "已售罄";
            PromptlyBuyItNowText.text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
            PromptlyBuyItNowText.color = new Color(0.6f, 0.6f, 0.6f);//灰色
            BuyType = BuyTypeManager.MustNot;
        }
        else
        {
            if (OptometryData_FillIn.isOn)
            {
                // jugdeBuyType starts at Purchase and can only get stricter, since each check is
                // skipped once it is MustNot. Sphere checks run only when neither limit is 10000.
                BuyTypeManager jugdeBuyType = BuyTypeManager.Purchase;
                if (CommodityEntity.rd_lower_limit != 10000 && CommodityEntity.rd_upper_limit != 10000)
                {
                    if (jugdeBuyType != BuyTypeManager.MustNot)
                    {
                        float _Degrees;
                        // The caption is read, not the option index. Text that fails to parse
                        // becomes 10000 and skips the check.
                        if (!float.TryParse(LeftEye_Degrees_dropdown.captionText.text, out _Degrees))
                            _Degrees = 10000;
                        if (_Degrees != 10000)
                        {
                            // Outside the range is MustNot for customization "0" and Customized
                            // otherwise; e.g. range -8 to -1 and caption -10 give Customized when
                            // customization is "1", or MustNot, which skips the right eye, when it
                            // is "0".
                            if (_Degrees < CommodityEntity.rd_lower_limit || _Degrees > CommodityEntity.rd_upper_limit)
                            {
                                if (CommodityEntity.customization == "0")
                                {
                                    jugdeBuyType = BuyTypeManager.MustNot;
                                }
                                else
                                {
                                    jugdeBuyType = BuyTypeManager.Customized;
                                }
                            }
                        }
                    }

                    if (jugdeBuyType != BuyTypeManager.MustNot)
                    {
                        float _Degrees;
                        if (!float.TryParse(RightEye_Degrees_dropdown.captionText.text, out _Degrees))
                            _Degrees = 10000;
                        if (_Degrees != 10000)
                        {
                            if (_Degrees < CommodityEntity.rd_lower_limit || _Degrees > CommodityEntity.rd_upper_limit)
                            {
                                if (CommodityEntity.customization == "0")
                                {
                                    jugdeBuyType = BuyTypeManager.MustNot;
                                }
                                else
                                {
                                    jugdeBuyType = BuyTypeManager.Customized;
                                }
                            }
                        }
                    }
                }

                // Cylinder is checked only with has_cyl. Any parsed non-zero astigmatism needs
                // customization "1", else it is MustNot; 0 or unparsable text passes.
                if (has_cyl && jugdeBuyType != BuyTypeManager.MustNot)
                {
                    if (jugdeBuyType != BuyTypeManager.MustNot)
                    {
                        float _Astigmatism;
                        if (!float.TryParse(LeftEye_Astigmatism_dropdown.captionText.text, out _Astigmatism))
                            _Astigmatism = 10000;
                        if (_Astigmatism != 10000 && _Astigmatism != 0)
                        {
                            if (CommodityEntity.customization == "1")
                            {
                                jugdeBuyType = BuyTypeManager.Customized;
                            }
                            else
                            {
                                jugdeBuyType = BuyTypeManager.MustNot;
                            }
                        }
                    }

                    if (jugdeBuyType != BuyTypeManager.MustNot)
                    {
                        float _Astigmatism;
                        if (!float.TryParse(RightEye_Astigmatism_dropdown.captionText.text, out _Astigmatism))
                            _Astigmatism = 10000;
                        if (_Astigmatism != 10000 && _Astigmatism != 0)
                        {
                            if (CommodityEntity.customization == "1")
                            {
                                jugdeBuyType = BuyTypeManager.Customized;
                            }
                            else
                            {
                                jugdeBuyType = BuyTypeManager.MustNot;
                            }
                        }
                    }
                }

                // Applies the result: Purchase and Customized enable both buttons with the
                // matching label, while MustNot disables them and keeps the normal buy-now label
                // in grey, unlike the sold-out label used for zero stock.
                if (jugdeBuyType == BuyTypeManager.Purchase)
                {
                    BuyType = BuyTypeManager.Purchase;
                    if (ShopCartButton.isActiveAndEnabled)
                        ShopCartButton.interactable = true;
                    PromptlyBuyItNowButton.interactable = true;
                    PromptlyBuyItNowLanguageText.Key = "Main.Detail.BuyItNow";
                    PromptlyBuyItNowLanguageText.InitializeValue = "立即购买";
                    PromptlyBuyItNowText.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                    PromptlyBuyItNowText.color = Color.white;//白色
                }
                else if (jugdeBuyType == BuyTypeManager.Customized)
                {
                    BuyType = BuyTypeManager.Customized;
                    if (ShopCartButton.isActiveAndEnabled)
                        ShopCartButton.interactable = true;
                    PromptlyBuyItNowButton.interactable = true;
                    PromptlyBuyItNowLanguageText.Key = "Main.Detail.BuyItNowCustom";
                    PromptlyBuyItNowLanguageText.InitializeValue = "立即购买（定制）";
                    PromptlyBuyItNowText.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNowCustom", "立即购买（定制）");
                    PromptlyBuyItNowText.color = Color.white;//白色
                }
                else if (jugdeBuyType == BuyTypeManager.MustNot)
                {
                    BuyType = BuyTypeManager.MustNot;
                    if (ShopCartButton.isActiveAndEnabled)
                        ShopCartButton.interactable = false;
                    PromptlyBuyItNowButton.interactable = false;
                    PromptlyBuyItNowLanguageText.Key = "Main.Detail.BuyItNow";
                    PromptlyBuyItNowLanguageText.InitializeValue = "立即购买";
                    PromptlyBuyItNowText.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                    PromptlyBuyItNowText.color = new Color(0.6f, 0.6f, 0.6f);//灰色
                }
                else
                {

                }
            }
            else
            {
                // Fill-in off: no prescription check, so buying is a plain Purchase.
                BuyType = BuyTypeManager.Purchase;
                if (ShopCartButton.isActiveAndEnabled)
                    ShopCartButton.interactable = true;
                PromptlyBuyItNowButton.interactable = true;
                PromptlyBuyItNowLanguageText.Key = "Main.Detail.BuyItNow";
                PromptlyBuyItNowLanguageText.InitializeValue = "立即购买";
                PromptlyBuyItNowText.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                PromptlyBuyItNowText.color = Color.white;//白色
            }
        }
    }
    #endregion
}
