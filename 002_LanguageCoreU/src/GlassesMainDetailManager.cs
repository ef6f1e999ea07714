/*
 * Drives a product detail panel for glasses in Unity UI, where the same panel is reused for each
 * product. Awake turns several scene objects into hidden templates: each gets a
 * ReqImageDownloadManager where needed, one copy is placed under the same parent with a fixed
 * name, and the original is hidden. reqGlassesMainDetailPanel is the entry point for each product:
 * InitPanel first returns every widget, counter and limit to its default and destroys the named
 * copies, then LoadDataForPanel fills the panel, then DescribeEventTrigger runs. OnEnable
 * subscribes to LanguageCore.reqLanguageUpdate and calls reqLanguageUpdate when the stored
 * language string differs from the current one.
 */
using UnityEngine;
using UnityEngine.UI;
using LanguageCoreU;
using UnityEngine.Events;

public partial class GlassesMainDetailManager : MonoBehaviour
{
    /// <summary>
    /// Taken in Awake from this object's own RectTransform.
    /// </summary>
    RectTransform DetailContent_rectTransform;

    public GameObject GlassesMainDetailContent; // mainContent
    /// <summary>
    /// Taken in Awake from GlassesMainDetailContent, so that field must be assigned before Awake
    /// runs.
    /// </summary>
    RectTransform DetailContent_parent_rectTransform;

    public GameObject ScrollBarTop;

    public Text first_title;

    public Text second_title;

    public Text sale_price_true;
    public Text sale_price_false;

    public GameObject colorItemContent;
    /// <summary>
    /// Template only: Awake replaces colorItemContent with this object's parent, adds one copy
    /// named "colorItem" there and hides this original.
    /// </summary>
    public GameObject colorItem;     //顶部颜色选择预制体
    public GameObject colorPreviewItemContent;
    public GameObject colorPreviewItem;     //镜片预览颜色选择预制体
    public Texture colorImgRawImageTexture;
    /// <summary>
    /// Its RawImage texture is cached in colorImgRawImageTexture in Awake and put back on each
    /// InitPanel.
    /// </summary>
    public GameObject colorImgRawImage;    //颜色选择预制体(镜片)

    public GameObject ADBLDataPanel; //只有滤蓝彩色数据
    public GameObject ADBLDataInfo;

    public GameObject StatisticsDataPanel; //参数统计Panel

    public GameObject PurchaseMethodPanel;  //购买方式

    public GameObject LuminosityPanel;  //折射光学（光晕）数据

    public GameObject selectNumber;
    public Text Buy_selectNumber;  //购买数量

    public GameObject selectNumberLineImage;

    public GameObject LimitDataPanel; //限制数据

    public GameObject OptometryDataPanel;  //验光数据

    #region 测量数据
    public Toggle OptometryData_Myopic;  //近视
    public Toggle OptometryData_Hyperopia;  //远视
    public Toggle OptometryData_WaitFor;  //等待检测
    public Dropdown RightEye_Degrees_dropdown; //右眼度数
    public Dropdown LeftEye_Degrees_dropdown; //左眼度数
    public Dropdown RightEye_Astigmatism_dropdown; //右眼散光
    public Dropdown LeftEye_Astigmatism_dropdown; //左眼散光
    public Dropdown RightEye_Axial_dropdown; //右眼轴位
    public Dropdown LeftEye_Axial_dropdown; //左眼轴位
    public Dropdown PD_dropdownItem; // 瞳距
    #endregion

    #region 更多验光数据
    public GameObject MoreOptometryDataPanel;  //验光数据

    public Button MoreOptometryData_OpenButton; //更多数据打开
    bool IsOpenMoreOptometryData;
    public LayoutElement MoreOptometryData;

    public Dropdown MPD_R_dropdown; //右眼瞳距
    public Dropdown MPD_L_dropdown; //左眼瞳距

    public Dropdown MPV_R_dropdown; //右眼棱镜
    public Dropdown MPV_L_dropdown; //左眼棱镜

    public Dropdown PV_dropdown; //顶点距

    public Dropdown CV_R_dropdown; //右眼基弧
    public Dropdown CV_L_dropdown; //左眼基弧

    public Dropdown NL_R_dropdown; //右眼散光轴位(NRLBIN)
    public Dropdown NL_L_dropdown; //左眼散光轴位（NLLBIN）

    public Dropdown CC_R_dropdown; //右眼屈光弯曲度
    public Dropdown CC_L_dropdown; //左眼基屈光弯曲度

    public Dropdown Strabismus_R_dropdown; //右眼斜视度数
    public Dropdown Strabismus_L_dropdown; //左眼斜视度数

    public Dropdown PMS_R_dropdown; //右眼PMS PLANO距离
    public Dropdown PMS_L_dropdown; //左眼PMS PLANO距离
    #endregion

    #region 订单备注
    public InputField RemarksInputField;
    public Text RemarksTips;
    #endregion

    #region 详情、评论
    [Header("详情、评论")]
    public Button DescribeButton;
    GameObject DescribeDownLine;
    public GameObject DescribePanel;
    public GameObject DescribeItemClone;

    public GameObject productTxtList;
    public Text productTxt;

    public CommentMainManager CommentMain;

    public Button CommentButton;
    GameObject CommentDownLine;
    public GameObject CommentPanel;
    #endregion

    [HideInInspector]
    public bool has_limit_data;
    [HideInInspector]
    public bool glasses_hasLen;
    Vector2 OptometryDataLayoutHeight = new Vector2(480, 810);

    #region 购买(加入购物车、立即购买)
    [Header("购买按钮")]
    public Button ShopCartButton;                               //加入购物车  
    public Button PromptlyBuyItNowButton;                       //立即购买
    [HideInInspector]
    public BuyTypeManager BuyType = BuyTypeManager.Purchase;
    #endregion

    #region 赠品(和镜片一起购买的商品)
    [Header("赠品")]
    public Transform giftEntityPanel;
    /// <summary>
    /// The first child of giftEntityPanel, taken in Awake and then kept hidden as a template.
    /// </summary>
    private GameObject giftEntity_item;
    #endregion

    #region  脸部数据

    [Header("脸部数据")]
    public GameObject face_data;
    public Dropdown FaceWidthDropdown;              //脸部宽度
    public Dropdown GlassesLegsLengthDropdown;      //镜腿长度
    public Dropdown NasalSpacingDropdown;           //鼻距

    #endregion

    #region 自由搭配
    [Header("自由搭配")]
    public GameObject CollocationCombinationPanel;      //整个组合Pnael

    //组合所有镜框
    public RawImage CollocationSubjectRawImage;
    /// <summary>
    /// Holds the texture CollocationSubjectRawImage had at Awake.
    /// </summary>
    private Texture CollocationSubjectTexture2D;
    public Text CollocationSubjectTitle;                        //组合标题
    public Text CollocationSubject_promotion_sale_price_Text;   //组合折扣后价格
    public Text CollocationSubject_sale_price_Text;             //组合原价


    // 遍历组合镜框
    Transform CollocationMonomer_parent;
    public GameObject CollocationMonomerClone;      //组合镜框克隆体
    public Text CollocationMonomer_PackagePrice;    //组合套餐价格
    public Text CollocationMonomer_SavingPrice;     //为您节省
    public Text CollocationMonomer_OriginalPrice;   //组合原价
    #endregion

    [Space(10)]
    public Scrollbar GlassesMainDetailScrollbarVertical;

    [HideInInspector]
    public bool resetReqComment = true;

    #region 镜片参数合规
    /// <summary>
    /// All six limits start at 10000, and InitPanel sets them back to the same value so one
    /// product's limits never carry over to the next.
    /// </summary>
    float rd_lower_limit_main = 10000;
    float rd_upper_limit_main = 10000;
    float as_lower_limit_main = 10000;
    float as_upper_limit_main = 10000;
    float axial_lower_limit_main = 10000;
    float axial_upper_limit_main = 10000;
    #endregion

    public int describeIndex;
    bool IsStartLoadDescribe;

    [HideInInspector]
    public CommodityEntityForSystemTypeManager current_commodityItemForSystemType;

    /// <summary>
    /// Reset to 0 by InitPanel on every product load.
    /// </summary>
    int sph_dropdown_index;
    int cyl_dropdown_index;
    int aixs_dropdown_index;

    [HideInInspector]
    public int select_color_index;

    /// <summary>
    /// InitPanel sets this back to true on every product load.
    /// </summary>
    bool describeBool = true;
    float target_height = -10000f;

    void Awake()
    {

        // Each tab underline is the first Image under the button's first Text; the detail
        // underline starts shown and the comment underline hidden.
        if (DescribeButton != null)
        {
            DescribeButton.onClick.AddListener(() => { DescribeEventTrigger(); });
            DescribeDownLine = DescribeButton.GetComponentInChildren<Text>().GetComponentInChildren<Image>().gameObject;
            DescribeDownLine.SetActive(true);
        }

        if (CommentButton != null)
        {
            CommentButton.onClick.AddListener(() => { CommentEventTrigger(); });
            CommentDownLine = CommentButton.GetComponentInChildren<Text>().GetComponentInChildren<Image>().gameObject;
            CommentDownLine.SetActive(false);
        }

        #region 顶部颜色选择
        if (colorItem != null)
        {
            // Added to the template before Instantiate so the copy carries the component too;
            // InitPanel later finds copies through it.
            colorItem.AddComponent<ReqImageDownloadManager>();

            // Overwrites any inspector value, so copies always go under the template's own parent.
            colorItemContent = colorItem.transform.parent.gameObject;
            GameObject go = Instantiate(colorItem);
            go.transform.SetParent(colorItemContent.transform);
            // SetParent keeps world position and scale by default, so the local scale is forced
            // back to 1 to avoid inheriting a scaled canvas.
            go.GetComponent<RectTransform>().localScale = Vector3.one;
            go.name = "colorItem";
            colorItem.SetActive(false);
        }
        #endregion

        #region 镜片预览颜色选择
        if (colorPreviewItem != null)
        {
            colorPreviewItem.AddComponent<ReqImageDownloadManager>();

            colorPreviewItemContent = colorPreviewItem.transform.parent.gameObject;
            GameObject go = Instantiate(colorPreviewItem);
            go.transform.SetParent(colorPreviewItemContent.transform);
            go.GetComponent<RectTransform>().localScale = Vector3.one;
            // The preview copy also gets the name "colorItem", because InitPanel deletes copies
            // under colorPreviewItemContent by that name.
            go.name = "colorItem";
            colorPreviewItem.SetActive(false);
        }
        #endregion

        #region 镜片预览色块
        if (colorImgRawImage != null)
        {
            // Caches the starting texture so InitPanel can put it back for every new product.
            colorImgRawImageTexture = colorImgRawImage.GetComponent<RawImage>().texture;
            colorImgRawImage.AddComponent<ReqImageDownloadManager>();
        }

        #endregion

        #region 详情
        if (DescribePanel != null && DescribeItemClone != null)
        {
            DescribeItemClone.AddComponent<ReqImageDownloadManager>();

            GameObject go = Instantiate(DescribeItemClone);
            go.transform.SetParent(DescribePanel.transform);
            go.GetComponent<RectTransform>().localScale = Vector3.one;
            go.name = "describeItem";
            DescribeItemClone.SetActive(false);
        }
        #endregion

        ShopCartButton.gameObject.SetActive(false);             //必须移动镜片没有的时候，加入购物车的功能是关闭的

        #region 赠品
        if (giftEntityPanel != null)
        {
            // The panel must have at least one child, since GetChild(0) throws on an empty
            // transform; it is shown only while the template is cloned and then hidden again.
            giftEntityPanel.gameObject.SetActive(true);
            giftEntity_item = giftEntityPanel.GetChild(0).gameObject;
            GameObject go = Instantiate(giftEntity_item);
            go.transform.SetParent(giftEntityPanel);
            go.GetComponent<RectTransform>().localScale = Vector3.one;
            go.name = "giftEntityItem";
            giftEntity_item.SetActive(false);
            giftEntityPanel.gameObject.SetActive(false);
        }
        #endregion

        #region 自由搭配

        if (CollocationSubjectRawImage != null)
        {
            CollocationSubjectTexture2D = CollocationSubjectRawImage.texture;
        }

        if (CollocationMonomerClone != null)
        {
            // The parent is remembered so copies of the hidden template can later be placed beside
            // it.
            CollocationMonomer_parent = CollocationMonomerClone.transform.parent;
            CollocationMonomerClone.gameObject.SetActive(false);
        }
        #endregion

        DetailContent_rectTransform = this.GetComponent<RectTransform>();

        DetailContent_parent_rectTransform = GlassesMainDetailContent.GetComponent<RectTransform>();

        // Unlike most fields above, MoreOptometryData_OpenButton, RemarksInputField and
        // ShopCartButton are used without a null check, so they must be assigned.
        MoreOptometryData_OpenButton.onClick.AddListener(OpenMoreOptometryData);

        RemarksInputField.onValueChanged.AddListener(RemarksInputField_onValueChanged);
    }

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Order matters: InitPanel must clear the previous product's copies and dropdown values before
    /// LoadDataForPanel adds new ones, and DescribeEventTrigger runs last, after the panel is
    /// filled.
    /// </summary>
    public void reqGlassesMainDetailPanel()
    {
        InitPanel();
        LoadDataForPanel();

        DescribeEventTrigger();
    }
    /// <summary>
    ///初始化面板 
    /// </summary>
    void InitPanel()
    {
        describeBool = true;

        #region 初始化购买

        ShopCartButton.gameObject.SetActive(false);                         //关闭购物车功能
        ShopCartButton.interactable = true;
        BuyType = BuyTypeManager.Purchase;

        PromptlyBuyItNowButton.interactable = true;

        // The key on the LanguageText and the shown text are both set, so the label is right at
        // once and also follows later language changes.
        LanguageText promptlyBuyItNowLangText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
        promptlyBuyItNowLangText.Key = "Main.Detail.BuyItNow";
        promptlyBuyItNowLangText.InitializeValue = "立即购买";
        Text promptlyBuyItNowText = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
        promptlyBuyItNowText.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
        promptlyBuyItNowText.color = Color.white;
        #endregion

        current_commodityItemForSystemType = CommodityEntityForSystemTypeManager.NONE;

        // Description loading state starts over from index 0 for each product.
        describeIndex = 0;
        IsStartLoadDescribe = false;

        has_limit_data = false;
        glasses_hasLen = false;

        rd_lower_limit_main = 10000;
        rd_upper_limit_main = 10000;
        as_lower_limit_main = 10000;
        as_upper_limit_main = 10000;
        axial_lower_limit_main = 10000;
        axial_upper_limit_main = 10000;

        sph_dropdown_index = 0;
        cyl_dropdown_index = 0;
        aixs_dropdown_index = 0;



        // Moves the scrolled content back to the top and hides ScrollBarTop.
        GlassesMainDetailContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        if (ScrollBarTop.activeSelf == true)
            ScrollBarTop.SetActive(false);
        #region 标题
        if (first_title != null)
            first_title.text = "Torvin";

        if (second_title != null)
        {
            second_title.transform.parent.gameObject.SetActive(true);
            second_title.text = "Torvin";
        }
        #endregion


        #region 加价

        if (sale_price_true != null)
        {
            // Rich text: the integer part is drawn at size 30 and the decimals at the normal size.
            sale_price_true.text = "￥<size='30'>0</size>.00";
        }
        if (sale_price_false != null)
        {
            sale_price_false.text = "￥0.00";
            sale_price_false.gameObject.SetActive(false);
        }
        #endregion

        #region 触发赠品

        if (giftEntityPanel != null)
            giftEntityPanel.gameObject.SetActive(false);

        #endregion

        #region 顶部颜色选择
        if (colorItemContent != null)
        {
            // Only active copies are returned, because GetComponentsInChildren skips inactive
            // objects by default, so the hidden template is never hit; the name check limits
            // deletion to copies made under the name "colorItem".
            ReqImageDownloadManager[] items = colorItemContent.GetComponentsInChildren<ReqImageDownloadManager>();
            if (items != null)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i].gameObject.name == "colorItem")
                    {
                        // DestroyImmediate removes the copies at once, whereas Destroy would leave
                        // them under the parent until the end of the frame, while LoadDataForPanel
                        // adds new ones in the same call.
                        DestroyImmediate(items[i].gameObject);
                    }
                }
            }
            colorItemContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }

        #endregion

        #region 镜片预览颜色选择
        if (colorPreviewItemContent != null)
        {
            ReqImageDownloadManager[] items = colorPreviewItemContent.GetComponentsInChildren<ReqImageDownloadManager>();
            if (items != null)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i].gameObject.name == "colorItem")
                    {
                        DestroyImmediate(items[i].gameObject);
                    }
                }
            }
            colorPreviewItemContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
        #endregion

        if (colorImgRawImage != null)
        {
            colorImgRawImage.GetComponent<RawImage>().texture = colorImgRawImageTexture;
        }

        #region 滤蓝彩色数据
        if (ADBLDataPanel != null)
        {
            ADBLDataPanel.SetActive(false);
        }

        // Clears the first Text found under the statistics panel; the panel itself stays visible.
        StatisticsDataPanel.GetComponentInChildren<Text>().text = string.Empty;
        #endregion

        #region 购买方式
        if (PurchaseMethodPanel != null)
        {
            PurchaseMethodPanel.SetActive(false);
        }

        #endregion

        #region 折射率
        if (LuminosityPanel != null)
        {
            LuminosityPanel.SetActive(false);
        }
        #endregion

        #region 购买数量
        if (selectNumber != null)
        {
            selectNumber.SetActive(true);
        }

        if (Buy_selectNumber != null)
        {
            Buy_selectNumber.text = "1";
        }
        #endregion

        #region 脸部型号

        // Each face dropdown goes back to its first option; changing Dropdown.value also raises
        // its onValueChanged listeners.
        if (FaceWidthDropdown.value != 0)
        {
            FaceWidthDropdown.value = 0;
        }
        if (GlassesLegsLengthDropdown.value != 0)
        {
            GlassesLegsLengthDropdown.value = 0;
        }
        if (NasalSpacingDropdown.value != 0)
        {
            NasalSpacingDropdown.value = 0;
        }


        if (face_data != null)
        {
            if (face_data.activeSelf)
                face_data.gameObject.SetActive(false);
        }
        #endregion

        if (selectNumberLineImage != null)
        {
            if (selectNumberLineImage.activeSelf == false)
            {
                selectNumberLineImage.SetActive(true);
            }
        }

        #region 限制数据

        if (LimitDataPanel != null)
        {
            LimitDataPanel.SetActive(false);
        }
        #endregion

        #region 验光数据

        if (OptometryDataPanel != null)
        {
            if (OptometryDataPanel.activeSelf == false)
            {
                OptometryDataPanel.SetActive(true);
            }
        }


        // Myopia is selected again as the default refraction type on every reset.
        if (OptometryData_Myopic != null)
        {
            if (OptometryData_Myopic.isOn == false)
            {
                OptometryData_Myopic.isOn = true;
            }
        }

        // Each optometry dropdown is made interactable again and set back to index 0, so one
        // product's state does not carry into the next.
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

        PD_dropdownItem.interactable = true;
        if (PD_dropdownItem.value != 0)
        {
            PD_dropdownItem.value = 0;
        }

        #endregion

        #region 自由搭配
        if (CollocationCombinationPanel != null)
        {
            CollocationCombinationPanel.gameObject.SetActive(false);
        }
        #endregion

        #region 更多验光数据
        if (MoreOptometryDataPanel.activeSelf == false)
        {
            MoreOptometryDataPanel.SetActive(true);
        }
        // The flag is set true and tested at once, so OpenMoreOptometryData runs on every reset.
        IsOpenMoreOptometryData = true;
        if (IsOpenMoreOptometryData == true)
        {
            OpenMoreOptometryData();
        }

        InitializeMoreOptometryData();
        #endregion

        #region commodityAttribute
        if (productTxtList != null)
        {
            productTxtList.SetActive(true);

            // productTxt is a hidden template: it is shown just long enough to clear its text,
            // then hidden again.
            productTxt.gameObject.SetActive(true);
            productTxt.text = string.Empty;
            productTxt.gameObject.SetActive(false);

            // Only active Text objects named "productTxtItem" are destroyed, so the hidden
            // productTxt template survives.
            Text[] items = productTxtList.GetComponentsInChildren<Text>();
            if (items != null)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i].gameObject.name == "productTxtItem")
                    {
                        DestroyImmediate(items[i].gameObject);
                    }
                }
            }
            // Setting minHeight to 0 means the list takes no layout space until the next fill
            // gives it a height again.
            productTxtList.GetComponent<LayoutElement>().minHeight = 0;
            productTxtList.SetActive(false);
        }

        if (DescribePanel != null)
        {
            // The panel is activated before searching, because GetComponentsInChildren without
            // includeInactive returns nothing under an inactive root, and the "describeItem"
            // copies would then survive.
            DescribePanel.SetActive(true);


            ReqImageDownloadManager[] items = DescribePanel.GetComponentsInChildren<ReqImageDownloadManager>();
            if (items != null)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i].gameObject.name == "describeItem")
                    {
                        DestroyImmediate(items[i].gameObject);
                    }
                }
            }
        }

        if (CommentPanel != null)
        {
            CommentPanel.SetActive(false);
        }

        // Set back to its initial value of true for each new product.
        resetReqComment = true;
        #endregion
    }

    /// <summary>
    /// Resets the extra optometry fields: each dropdown is made interactable again and set back to
    /// index 0, and the order remark is cleared.
    /// </summary>
    void InitializeMoreOptometryData()
    {
        MPD_R_dropdown.interactable = true;//右眼瞳距
        if (MPD_R_dropdown.value != 0)
        {
            MPD_R_dropdown.value = 0;
        }

        MPD_L_dropdown.interactable = true; //左眼瞳距
        if (MPD_L_dropdown.value != 0)
        {
            MPD_L_dropdown.value = 0;
        }

        MPV_R_dropdown.interactable = true;//右眼棱镜
        if (MPV_R_dropdown.value != 0)
        {
            MPV_R_dropdown.value = 0;
        }

        MPV_L_dropdown.interactable = true;//左眼棱镜
        if (MPV_L_dropdown.value != 0)
        {
            MPV_L_dropdown.value = 0;
        }

        PV_dropdown.interactable = true;//顶点距
        if (PV_dropdown.value != 0)
        {
            PV_dropdown.value = 0;
        }

        CV_R_dropdown.interactable = true;//右眼基弧
        if (CV_R_dropdown.value != 0)
        {
            CV_R_dropdown.value = 0;
        }

        CV_L_dropdown.interactable = true;//左眼基弧
        if (CV_L_dropdown.value != 0)
        {
            CV_L_dropdown.value = 0;
        }

        NL_R_dropdown.interactable = true;//右眼散光轴位
        if (NL_R_dropdown.value != 0)
        {
            NL_R_dropdown.value = 0;
        }

        NL_L_dropdown.interactable = true;//左眼散光轴位
        if (NL_L_dropdown.value != 0)
        {
            NL_L_dropdown.value = 0;
        }

        CC_R_dropdown.interactable = true;//右眼屈光弯曲度
        if (CC_R_dropdown.value != 0)
        {
            CC_R_dropdown.value = 0;
        }

        CC_L_dropdown.interactable = true;//左眼屈光弯曲度
        if (CC_L_dropdown.value != 0)
        {
            CC_L_dropdown.value = 0;
        }

        Strabismus_R_dropdown.interactable = true;//右眼斜视度数
        if (Strabismus_R_dropdown.value != 0)
        {
            Strabismus_R_dropdown.value = 0;
        }

        Strabismus_L_dropdown.interactable = true;//左眼斜视度数
        if (Strabismus_L_dropdown.value != 0)
        {
            Strabismus_L_dropdown.value = 0;
        }

        PMS_R_dropdown.interactable = true;//右眼PMS PLANO距离
        if (PMS_R_dropdown.value != 0)
        {
            PMS_R_dropdown.value = 0;
        }

        PMS_L_dropdown.interactable = true;//左眼PMS PLANO距离
        if (PMS_L_dropdown.value != 0)
        {
            PMS_L_dropdown.value = 0;
        }

        RemarksInputField.interactable = true;
        // Writing an empty string into an already empty field would raise no change, so it is
        // cleared only when it holds text.
        if (string.IsNullOrEmpty(RemarksInputField.text) == false)
        {
            RemarksInputField.text = string.Empty;
        }
        // Called directly because InputField raises onValueChanged only when the text really
        // changes; this way the handler sees an empty remark once even when the field was already
        // empty.
        RemarksInputField_onValueChanged(string.Empty);
    }


    #region LanguageCore
    /// <summary>
    /// Holds the language last applied to this panel, starting as "Chinese"; OnEnable compares it
    /// with LanguageCore's current language.
    /// </summary>
    string language = "Chinese";
    void OnEnable()
    {
        // Subscribes on every enable, so reqLanguageUpdate runs on each language broadcast while
        // the panel is enabled.
        LanguageCore.reqLanguageUpdate += reqLanguageUpdate;
        // LanguageCore.Instance.Language is read only when LanguageProperties.hasInstance is true;
        // a change made while the panel was disabled is applied here, because the stored string
        // then differs.
        if (LanguageProperties.hasInstance == true)
        {
            if (language != LanguageCore.Instance.Language.language)
            {
                reqLanguageUpdate();
            }
        }
    }
    #endregion
}
