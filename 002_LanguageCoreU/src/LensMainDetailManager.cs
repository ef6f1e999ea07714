/*
 * Runs the lens product detail screen in Unity UI. It clears the panel, then fills it from
 * MainManager.Instance.CommodityEntity: titles, prices, gifts, color swatches and previews, stock
 * text, prescription dropdowns, limit text, bundle items and feature texts. It also keeps BuyType
 * and the two buy buttons in line with stock and the chosen prescription. reqLensMainDetailPanel
 * calls InitPanel, LoadDataForPanel and DescribeEventTrigger in that order, and relies on Awake
 * having already made the template clones and cached the default textures. Fields such as
 * select_color_index and current_commodityItemForSystemType carry state from the load to later
 * dropdown, toggle, scroll and language callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using LitJson;
using System;
using LanguageCoreU;

public class LensMainDetailManager : MonoBehaviour
{
    /// <summary>
    /// This object's own RectTransform. ScrollbarValueChanged compares the content's
    /// localPosition.y against its rect height to decide whether ScrollBarTop should appear.
    /// </summary>
    private RectTransform DetailContent_rectTransform;
    /// <summary>
    /// The scrolled content. InitPanel and ScrollBarTop_click set its localPosition to zero.
    /// CommentEventTrigger and checkCommentLocalPosition set it to its sizeDelta.y minus 5.
    /// </summary>
    public GameObject LensMainDetailContent;
    private RectTransform DetailContent_parent_rectTransform;
    [HideInInspector]
    public BuyTypeManager BuyType = BuyTypeManager.Purchase;
    public GameObject ScrollBarTop;
    public Text first_title, second_title;
    public Text sale_price_true, sale_price_false;
    /// <summary>
    /// Can be set in the inspector, but when colorItem is assigned Awake replaces it with
    /// colorItem's parent. Swatch clones are parented here and removed by name in InitPanel.
    /// </summary>
    public GameObject colorItemContent;
    public GameObject colorItem;
    /// <summary>
    /// Set in Awake to colorPreviewItem's parent. The preview images of the selected color are
    /// cloned into it during LoadDataForPanel, and it is passed on to each swatch's
    /// DetatilColorItemManager.
    /// </summary>
    private GameObject colorPreviewItemContent;
    public GameObject colorPreviewItem;
    /// <summary>
    /// The RawImage texture captured in Awake, before any download replaces it. InitPanel restores
    /// it, so a new product never shows the previous product's large color image while its own
    /// download is pending.
    /// </summary>
    private Texture colorImgRawImageTexture;
    public GameObject colorImgRawImage;
    /// <summary>
    /// Its first child Text holds the stock line. The line is rebuilt by LoadDataForPanel and by
    /// reqLanguageUpdate, and InitPanel clears it.
    /// </summary>
    public GameObject StatisticsDataPanel;
    public GameObject PurchaseMethodPanel;
    /// <summary>
    /// Shows lower limits only and is used for items outside the TARSIER_TRUE/NONE branch.
    /// LimitDataPanel shows full ranges for that branch. After a load, exactly one of the two is
    /// active.
    /// </summary>
    public GameObject LuminosityPanel;
    public GameObject LimitDataPanel;
    public GameObject selectNumber;
    /// <summary>
    /// The eye quantity texts. CollocationMonomerPriceAction parses both as ints and sums them to
    /// multiply the main product's price. InitPanel resets each to "1".
    /// </summary>
    public Text RightEye_selectNumber;
    public Text LeftEye_selectNumber;
    public GameObject OptometryDataPanel;
    public Toggle OptometryData_Myopic;
    public Toggle OptometryData_Hyperopia;
    public Toggle OptometryData_WaitFor;
    public Dropdown RightEye_Degrees_dropdown;
    public Dropdown LeftEye_Degrees_dropdown;
    public Dropdown RightEye_Astigmatism_dropdown;
    public Dropdown LeftEye_Astigmatism_dropdown;
    public Dropdown RightEye_Axial_dropdown;
    public Dropdown LeftEye_Axial_dropdown;
    public Dropdown PD_dropdownItem;
    public GameObject MoreOptometryDataPanel;
    public Button MoreOptometryData_OpenButton;
    /// <summary>
    /// True while the extra optometry section is expanded. OpenMoreOptometryData reads this flag to
    /// choose between expanding and collapsing, then inverts it. InitPanel leaves it false, meaning
    /// collapsed.
    /// </summary>
    private bool IsOpenMoreOptometryData = true;
    public LayoutElement MoreOptometryData;
    /// <summary>
    /// Used by OpenMoreOptometryData when expanding: x becomes the LayoutElement's minWidth and y
    /// its minHeight.
    /// </summary>
    private Vector2 OptometryDataLayoutHeight = new Vector2(480, 810);
    public Dropdown MPD_R_dropdown;
    public Dropdown MPD_L_dropdown;
    public Dropdown MPV_R_dropdown;
    public Dropdown MPV_L_dropdown;
    public Dropdown PV_dropdown;
    public Dropdown CV_R_dropdown;
    public Dropdown CV_L_dropdown;
    public Dropdown NL_R_dropdown;
    public Dropdown NL_L_dropdown;
    public Dropdown CC_R_dropdown;
    public Dropdown CC_L_dropdown;
    public Dropdown Strabismus_R_dropdown;
    public Dropdown Strabismus_L_dropdown;
    public Dropdown PMS_R_dropdown;
    public Dropdown PMS_L_dropdown;
    public InputField RemarksInputField;
    public Text RemarksTips;
    [Header("详情、评论")]
    public Button DescribeButton;
    /// <summary>
    /// The underline under the describe tab: the first Image found on or under the button's first
    /// Text. Awake finds it, and the two tab triggers switch it on and off opposite
    /// CommentDownLine.
    /// </summary>
    private GameObject DescribeDownLine;//详情下划线
    public GameObject DescribePanel;
    public GameObject DescribeItemClone;
    public GameObject productTxtList;
    public Text productTxt;
    public CommentMainManager CommentMain;
    public Button CommentButton;
    private GameObject CommentDownLine;//评论下划线
    public GameObject CommentPanel;
    [Header("购买按钮")]
    public Button ShopCartButton;
    public Button PromptlyBuyItNowButton;
    [Header("赠品")]
    public Transform giftEntityPanel;
    /// <summary>
    /// Hidden template for gift lines, taken from giftEntityPanel's first child in Awake.
    /// LoadDataForPanel clones it once per gift string.
    /// </summary>
    private GameObject giftEntity_item;
    [Header("自由搭配")]
    public GameObject CollocationCombinationPanel;
    public RawImage CollocationSubjectRawImage;
    /// <summary>
    /// The subject RawImage texture captured in Awake. LoadDataForPanel reapplies it before
    /// requesting the product thumbnail, so the previous product's image is not left in place while
    /// the download runs.
    /// </summary>
    private Texture CollocationSubjectTexture2D;
    public Text CollocationSubjectTitle;
    public Text CollocationSubject_promotion_sale_price_Text, CollocationSubject_sale_price_Text;
    /// <summary>
    /// Parent of the bundle item clones, taken from CollocationMonomerClone in Awake. Clones named
    /// "collocationMonomerItem" are destroyed and rebuilt here on each load.
    /// </summary>
    private Transform CollocationMonomer_parent;
    public GameObject CollocationMonomerClone;
    public Text CollocationMonomer_PackagePrice, CollocationMonomer_SavingPrice, CollocationMonomer_OriginalPrice;

    /// <summary>
    /// The language the texts were last built with. OnEnable compares it with LanguageCore's
    /// current language to catch a switch made while this object was disabled.
    /// </summary>
    private string language = "Chinese";
    /// <summary>
    /// Index of the next entry of commodityEntityDescribeArray for ScrollbarValueChanged to load.
    /// It goes up by one for each image appended.
    /// </summary>
    private int describeIndex = 0;
    /// <summary>
    /// Set true at the end of LoadDataForPanel to arm lazy loading of description images. Cleared
    /// by InitPanel, and by ScrollbarValueChanged once describeIndex reaches the array's count.
    /// </summary>
    private bool IsStartLoadDescribe = false;
    /// <summary>
    /// True while the describe tab is shown. ScrollbarValueChanged shows ScrollBarTop only when it
    /// is set, and ScrollBarTop_click acts only when it is set.
    /// </summary>
    private bool describeBool = true;
    [HideInInspector]
    public bool resetReqComment = true;
    [HideInInspector]
    public CommodityEntityForSystemTypeManager current_commodityItemForSystemType;
    /// <summary>
    /// Indices of the dropdown options whose parsed text equals the product's lower limit.
    /// LoadDataForPanel applies them to both eyes, and InitPanel resets them to 0.
    /// </summary>
    private int sph_dropdown_index;
    private int cyl_dropdown_index;
    private int aixs_dropdown_index;
    [HideInInspector]
    public int select_color_index = 0;
    [Space(10)]
    public Scrollbar LensMainDetailScrollbarVertical;

    void Awake()
    {
        if (DescribeButton != null)
        {
            DescribeButton.onClick.AddListener(() => { DescribeEventTrigger(); });
            // The underline is looked up under the tab's label Text, so the label must contain an
            // Image for this to find.
            DescribeDownLine = DescribeButton.GetComponentInChildren<Text>().GetComponentInChildren<Image>().gameObject;
            DescribeDownLine.SetActive(true);
        }
        if (CommentButton != null)
        {
            CommentButton.onClick.AddListener(() => { CommentEventTrigger(); });
            CommentDownLine = CommentButton.GetComponentInChildren<Text>().GetComponentInChildren<Image>().gameObject;
            CommentDownLine.SetActive(false);
        }
        if (colorItem != null)
        {
            colorItem.AddComponent<ReqImageDownloadManager>();
            colorItemContent = colorItem.transform.parent.gameObject;
            // The extra clone carries the "colorItem" marker name, so the first InitPanel destroys
            // it together with any earlier swatches.
            GameObject temp_obj = Instantiate(colorItem);
            temp_obj.transform.SetParent(colorItemContent.transform);
            temp_obj.GetComponent<RectTransform>().localScale = Vector3.one;
            temp_obj.name = "colorItem";
            colorItem.SetActive(false);
        }
        if (colorPreviewItem != null)
        {
            colorPreviewItem.AddComponent<ReqImageDownloadManager>();
            colorPreviewItemContent = colorPreviewItem.transform.parent.gameObject;
            GameObject temp_obj = Instantiate(colorPreviewItem);
            temp_obj.transform.SetParent(colorPreviewItemContent.transform);
            temp_obj.GetComponent<RectTransform>().localScale = Vector3.one;
            temp_obj.name = "colorItem";
            colorPreviewItem.SetActive(false);
        }
        if (colorImgRawImage != null)
        {
            colorImgRawImageTexture = colorImgRawImage.GetComponent<RawImage>().texture;
            colorImgRawImage.AddComponent<ReqImageDownloadManager>();
        }
        if (DescribePanel != null && DescribeItemClone != null)
        {
            DescribeItemClone.AddComponent<ReqImageDownloadManager>();
            GameObject temp_obj = Instantiate(DescribeItemClone);
            temp_obj.transform.SetParent(DescribePanel.transform);
            temp_obj.GetComponent<RectTransform>().localScale = Vector3.one;
            temp_obj.name = "describeItem";
            DescribeItemClone.SetActive(false);
        }
        // The shopping cart button stays hidden until LoadDataForPanel decides that the item's
        // type and the main system allow it.
        ShopCartButton.gameObject.SetActive(false);
        if (giftEntityPanel != null)
        {
            // The gift panel is turned on while its first child is taken as the template and
            // cloned, then hidden again until a product with gifts is loaded.
            giftEntityPanel.gameObject.SetActive(true);
            giftEntity_item = giftEntityPanel.GetChild(0).gameObject;
            GameObject temp_obj = Instantiate(giftEntity_item);
            temp_obj.transform.SetParent(giftEntityPanel);
            temp_obj.GetComponent<RectTransform>().localScale = Vector3.one;
            temp_obj.name = "giftEntityItem";
            giftEntity_item.SetActive(false);
            giftEntityPanel.gameObject.SetActive(false);
        }
        if (CollocationSubjectRawImage != null)
        {
            CollocationSubjectTexture2D = CollocationSubjectRawImage.texture;
        }
        if (CollocationMonomerClone != null)
        {
            CollocationMonomer_parent = CollocationMonomerClone.transform.parent;
            CollocationMonomerClone.gameObject.SetActive(false);
        }
        // Both RectTransforms are cached for ScrollbarValueChanged. That method compares the
        // content position against this object's height on every scroll event.
        DetailContent_rectTransform = GetComponent<RectTransform>();
        DetailContent_parent_rectTransform = LensMainDetailContent.GetComponent<RectTransform>();
        // Listeners are added once here. InitPanel later calls these same handlers directly to
        // reset state, without adding them again.
        MoreOptometryData_OpenButton.onClick.AddListener(OpenMoreOptometryData);
        RemarksInputField.onValueChanged.AddListener(RemarksInputField_onValueChanged);
    }

    void Start()
    {

    }

    /// <summary>
    /// The public entry point. The order matters: InitPanel removes the previous product's clones
    /// and resets values first, LoadDataForPanel then fills the new product, and
    /// DescribeEventTrigger finally selects the describe tab.
    /// </summary>
    public void reqLensMainDetailPanel()
    {
        InitPanel();
        LoadDataForPanel();
        DescribeEventTrigger();
    }

    private void InitPanel()
    {
        describeBool = true;
        ShopCartButton.gameObject.SetActive(false);
        ShopCartButton.interactable = true;
        BuyType = BuyTypeManager.Purchase;
        PromptlyBuyItNowButton.interactable = true;
        // The LanguageText key and fallback are set along with the visible text. This keeps the
        // label consistent with the key if the language component refreshes it later, and it
        // undoes a sold-out or custom label from the previous product.
        var temp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
        temp_languageTxt.Key = "Main.Detail.BuyItNow";
        temp_languageTxt.InitializeValue = "立即购买";
        var temp_txt = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
        temp_txt.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
        temp_txt.color = Color.white;

        // NONE is the value LoadDataForPanel treats like TARSIER_TRUE until the entity's real type
        // is read.
        current_commodityItemForSystemType = CommodityEntityForSystemTypeManager.NONE;
        describeIndex = 0;
        IsStartLoadDescribe = false;
        sph_dropdown_index = 0;
        cyl_dropdown_index = 0;
        aixs_dropdown_index = 0;

        if (LensMainDetailContent != null)
        {
            LensMainDetailContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
        if (first_title != null)
        {
            first_title.text = "Zalnotro";
        }
        if (second_title != null)
        {
            second_title.transform.parent.gameObject.SetActive(true);
            second_title.text = "Zalnotro";
        }
        if (sale_price_true != null)
        {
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
        if (colorItemContent != null)
        {
            // Only active children carrying ReqImageDownloadManager and named "colorItem" are
            // removed, which covers swatches from earlier loads and the extra clone made in Awake.
            ReqImageDownloadManager[] temp_children = colorItemContent.GetComponentsInChildren<ReqImageDownloadManager>();
            if (temp_children != null)
            {
                for (int i = 0; i < temp_children.Length; i++)
                {
                    if (temp_children[i].gameObject.name == "colorItem")
                    {
                        DestroyImmediate(temp_children[i].gameObject);
                    }
                }
            }
            colorItemContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
        if (colorPreviewItemContent != null)
        {
            ReqImageDownloadManager[] temp_children = colorPreviewItemContent.GetComponentsInChildren<ReqImageDownloadManager>();
            if (temp_children != null)
            {
                for (int i = 0; i < temp_children.Length; i++)
                {
                    if (temp_children[i].gameObject.name == "colorItem")
                    {
                        DestroyImmediate(temp_children[i].gameObject);
                    }
                }
            }
            colorPreviewItemContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
        if (colorImgRawImage != null)
        {
            colorImgRawImage.GetComponent<RawImage>().texture = colorImgRawImageTexture;
        }
        // The stock line starts empty. LoadDataForPanel refills it once a Lens entity is present.
        StatisticsDataPanel.GetComponentInChildren<Text>().text = string.Empty;
        if (PurchaseMethodPanel != null)
        {
            PurchaseMethodPanel.SetActive(false);
        }
        if (LuminosityPanel != null)
        {
            LuminosityPanel.SetActive(false);
        }
        if (LimitDataPanel != null)
        {
            LimitDataPanel.SetActive(false);
        }
        if (selectNumber != null)
        {
            selectNumber.SetActive(true);
        }
        if (OptometryDataPanel != null)
        {
            OptometryDataPanel.SetActive(true);
        }
        // Myopic is forced on so that ValueChanged_dropdown starts out running its limit checks
        // rather than the wait-for branch.
        if (OptometryData_Myopic != null)
        {
            if (!OptometryData_Myopic.isOn) OptometryData_Myopic.isOn = true;
        }
        if (RightEye_selectNumber != null)
        {
            RightEye_selectNumber.text = "1";
        }
        if (LeftEye_selectNumber != null)
        {
            LeftEye_selectNumber.text = "1";
        }
        // Each prescription dropdown is made interactable again, because
        // FillInOrWaitForChanger_func may have disabled it for the previous product. It is then
        // reset to its first option.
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
        if (CollocationCombinationPanel != null)
        {
            CollocationCombinationPanel.gameObject.SetActive(false);
        }
        // The section is first made active and the flag set true. OpenMoreOptometryData then takes
        // its collapse path and flips the flag to false, so each new product starts collapsed.
        if (MoreOptometryDataPanel.activeSelf == false)
        {
            MoreOptometryDataPanel.SetActive(true);
        }
        IsOpenMoreOptometryData = true;
        if (IsOpenMoreOptometryData)
        {
            OpenMoreOptometryData();
        }
        InitializeMoreOptometryData();
        // productTxt is switched on just long enough to clear its text and is then hidden, so the
        // inactive template is skipped by GetComponentsInChildren. That call then finds only the
        // "productTxtItem" clones, and they are destroyed. minHeight returns to 0 before the list
        // is hidden.
        if (productTxtList != null)
        {
            productTxtList.SetActive(true);
            productTxt.gameObject.SetActive(true);
            productTxt.GetComponent<Text>().text = string.Empty;
            productTxt.gameObject.SetActive(false);
            Text[] temp_children = productTxtList.GetComponentsInChildren<Text>();
            if (temp_children != null)
            {
                for (int i = 0; i < temp_children.Length; i++)
                {
                    if (temp_children[i].gameObject.name == "productTxtItem")
                    {
                        DestroyImmediate(temp_children[i].gameObject);
                    }
                }
            }
            productTxtList.GetComponent<LayoutElement>().minHeight = 0;
            productTxtList.SetActive(false);
        }
        if (DescribePanel != null)
        {
            DescribePanel.SetActive(true);
            // Description image clones from an earlier product are destroyed here. New ones are
            // appended one by one by ScrollbarValueChanged after loading is armed again.
            ReqImageDownloadManager[] temp_children = DescribePanel.GetComponentsInChildren<ReqImageDownloadManager>();
            if (temp_children != null)
            {
                for (int i = 0; i < temp_children.Length; i++)
                {
                    if (temp_children[i].gameObject.name == "describeItem")
                    {
                        DestroyImmediate(temp_children[i].gameObject);
                    }
                }
            }
        }
        if (CommentPanel != null)
        {
            CommentPanel.SetActive(false);
        }
        resetReqComment = true;
    }

    private void InitializeMoreOptometryData()
    {
        MPD_R_dropdown.interactable = true;
        if (MPD_R_dropdown.value != 0)
        {
            MPD_R_dropdown.value = 0;
        }
        MPD_L_dropdown.interactable = true;
        if (MPD_L_dropdown.value != 0)
        {
            MPD_L_dropdown.value = 0;
        }
        MPV_R_dropdown.interactable = true;
        if (MPV_R_dropdown.value != 0)
        {
            MPV_R_dropdown.value = 0;
        }
        MPV_L_dropdown.interactable = true;
        if (MPV_L_dropdown.value != 0)
        {
            MPV_L_dropdown.value = 0;
        }
        PV_dropdown.interactable = true;
        if (PV_dropdown.value != 0)
        {
            PV_dropdown.value = 0;
        }
        CV_R_dropdown.interactable = true;
        if (CV_R_dropdown.value != 0)
        {
            CV_R_dropdown.value = 0;
        }
        CV_L_dropdown.interactable = true;
        if (CV_L_dropdown.value != 0)
        {
            CV_L_dropdown.value = 0;
        }
        NL_R_dropdown.interactable = true;
        if (NL_R_dropdown.value != 0)
        {
            NL_R_dropdown.value = 0;
        }
        NL_L_dropdown.interactable = true;
        if (NL_L_dropdown.value != 0)
        {
            NL_L_dropdown.value = 0;
        }
        CC_R_dropdown.interactable = true;
        if (CC_R_dropdown.value != 0)
        {
            CC_R_dropdown.value = 0;
        }
        CC_L_dropdown.interactable = true;
        if (CC_L_dropdown.value != 0)
        {
            CC_L_dropdown.value = 0;
        }
        Strabismus_R_dropdown.interactable = true;
        if (Strabismus_R_dropdown.value != 0)
        {
            Strabismus_R_dropdown.value = 0;
        }
        Strabismus_L_dropdown.interactable = true;
        if (Strabismus_L_dropdown.value != 0)
        {
            Strabismus_L_dropdown.value = 0;
        }
        PMS_R_dropdown.interactable = true;
        if (PMS_R_dropdown.value != 0)
        {
            PMS_R_dropdown.value = 0;
        }
        PMS_L_dropdown.interactable = true;
        if (PMS_L_dropdown.value != 0)
        {
            PMS_L_dropdown.value = 0;
        }
        RemarksInputField.interactable = true;
        if (!string.IsNullOrEmpty(RemarksInputField.text))
        {
            RemarksInputField.text = string.Empty;
        }
        RemarksInputField_onValueChanged(string.Empty);
    }

    void OnEnable()
    {
        LanguageCore.reqLanguageUpdate += reqLanguageUpdate;
        // A language switch made while disabled would be missed by the event, so the stored
        // language is compared here and texts are rebuilt if it differs.
        if (LanguageProperties.hasInstance)
        {
            if (language != LanguageCore.Instance.Language.language)
            {
                reqLanguageUpdate();
            }
        }
    }

    private void reqLanguageUpdate()
    {
        language = LanguageCore.Instance.Language.language;
        var temp_entity = MainManager.Instance.CommodityEntity as CommodityEntity_Lens;
        // Exactly one of the two panels is active only after a product has been loaded (InitPanel
        // hides both), so a cleared panel is left alone.
        if ((LimitDataPanel.activeSelf == true && LuminosityPanel.activeSelf == false) || (LimitDataPanel.activeSelf == false && LuminosityPanel.activeSelf == true))
        {
            if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
            {
                if (LuminosityPanel != null)
                {
                    LuminosityPanel.SetActive(false);
                }
                if (LimitDataPanel != null)
                {
                    if (LimitDataPanel.activeSelf == false)
                    {
                        LimitDataPanel.SetActive(true);
                    }
                }
                // Limit line format: label 101 + sphere range, label 102 + astigmatism range,
                // label 103 + axial range. Items whose customization is not "0" also get label 105
                // appended. A limit of 10000 is printed as " / ". For example, rd -8~0 with
                // astigmatism limits of 10000 gives "<101>-8~0，<102> / ~ / ，…".
                if (temp_entity != null && temp_entity.customization == "0")
                {
                    LimitDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (temp_entity.rd_lower_limit != 10000 ? temp_entity.rd_lower_limit + string.Empty : " / ") + "~" + (temp_entity.rd_upper_limit != 10000 ? temp_entity.rd_upper_limit + string.Empty : " / ")
                    + "，" + LanguageHelper.GetLanguage(102) + (temp_entity.as_lower_limit != 10000 ? temp_entity.as_lower_limit + string.Empty : " / ") + "~" + (temp_entity.as_upper_limit != 10000 ? temp_entity.as_upper_limit + string.Empty : " / ")
                    + "，" + LanguageHelper.GetLanguage(103) + (temp_entity.axial_lower_limit != 10000 ? temp_entity.axial_lower_limit + string.Empty : " / ") + "~" + (temp_entity.axial_upper_limit != 10000 ? temp_entity.axial_upper_limit + string.Empty : " / ");
                }
                else if (temp_entity != null)
                {
                    LimitDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (temp_entity.rd_lower_limit != 10000 ? temp_entity.rd_lower_limit + string.Empty : " / ") + "~" + (temp_entity.rd_upper_limit != 10000 ? temp_entity.rd_upper_limit + string.Empty : " / ")
                    + "，" + LanguageHelper.GetLanguage(102) + (temp_entity.as_lower_limit != 10000 ? temp_entity.as_lower_limit + string.Empty : " / ") + "~" + (temp_entity.as_upper_limit != 10000 ? temp_entity.as_upper_limit + string.Empty : " / ")
                    + "，" + LanguageHelper.GetLanguage(103) + (temp_entity.axial_lower_limit != 10000 ? temp_entity.axial_lower_limit + string.Empty : " / ") + "~" + (temp_entity.axial_upper_limit != 10000 ? temp_entity.axial_upper_limit + string.Empty : " / ")
                    + LanguageHelper.GetLanguage(105);
                }
            }
            else
            {
                if (LuminosityPanel != null)
                {
                    if (LuminosityPanel.activeSelf == false)
                    {
                        LuminosityPanel.SetActive(true);
                    }
                }
                // In this branch only the three lower limits are shown, each with its label. A
                // value of 10000 is again printed as " / ".
                LuminosityPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (temp_entity.rd_lower_limit != 10000 ? temp_entity.rd_lower_limit + string.Empty : " / ")
                + "，" + LanguageHelper.GetLanguage(102) + (temp_entity.as_lower_limit != 10000 ? temp_entity.as_lower_limit + string.Empty : " / ")
                + "，" + LanguageHelper.GetLanguage(103) + (temp_entity.axial_lower_limit != 10000 ? temp_entity.axial_lower_limit + string.Empty : " / ");
                if (LimitDataPanel != null)
                {
                    LimitDataPanel.SetActive(false);
                }
            }
        }
        if (temp_entity != null)
        {
            // Stock line: "<81>" + the selected color's stock, or " - " when that stock is -1,
            // when there are no colors, or when the index is out of range. With sellCountActive,
            // "<80>" + sell_count and two spaces go in front. For example, stock 12 and sell_count
            // 300 give "<80>300  <81>12".
            if (temp_entity.commodityEntityDetail.colorArray != null && temp_entity.commodityEntityDetail.colorArray.Count > 0 && select_color_index < temp_entity.commodityEntityDetail.colorArray.Count)
            {
                if (temp_entity.commodityEntityDetail.colorArray[select_color_index].stock != -1)
                {
                    if (!MainManager.Instance.sellCountActive)
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + temp_entity.commodityEntityDetail.colorArray[select_color_index].stock;
                    else
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + temp_entity.sell_count + "  " + LanguageHelper.GetLanguage(81) + temp_entity.commodityEntityDetail.colorArray[select_color_index].stock;
                }
                else
                {
                    if (!MainManager.Instance.sellCountActive)
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + " - ";
                    else
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + temp_entity.sell_count + "  " + LanguageHelper.GetLanguage(81) + " - ";
                }
            }
            else
            {
                if (!MainManager.Instance.sellCountActive)
                    StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + " - ";
                else
                    StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + temp_entity.sell_count + "  " + LanguageHelper.GetLanguage(81) + " - ";
            }
        }
        // The remarks tip has its own Chinese and English strings keyed on the language name, so
        // it has to be refreshed separately.
        RemarksInputField_onValueChanged(string.Empty);
    }

    void OnDisable()
    {
        LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
    }

    private void LoadDataForPanel()
    {
        select_color_index = 0;
        language = LanguageCore.Instance.Language.language;
        if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.Lens)
        {
            CommodityEntity_Lens CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Lens;
            if (CommodityEntity != null)
            {
                current_commodityItemForSystemType = CommodityEntity.commodityEntity_SystemType;
                if (first_title != null)
                {
                    // Spaces in titles are swapped for U+3000 (ideographic space) after trimming.
                    first_title.text = CommodityEntity.first_title.Trim().Replace(" ", "\u3000");
                }
                if (second_title != null)
                {
                    if (CommodityEntity.second_title != null && CommodityEntity.second_title.Trim() != string.Empty)
                    {
                        second_title.text = CommodityEntity.second_title.Trim().Replace(" ", "\u3000");
                    }
                    else
                    {
                        second_title.transform.parent.gameObject.SetActive(false);
                    }
                }
                // A promotion_sale_price of "-1" means the sale price is shown alone. Otherwise
                // the promotion price is the main figure, and the sale price is shown beside it
                // only when the two strings differ.
                if (CommodityEntity.promotion_sale_price != "-1")
                {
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
                else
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
                if (CommodityEntity.entityGiftArray != null && giftEntityPanel != null && giftEntity_item != null)
                {
                    giftEntityPanel.gameObject.SetActive(true);
                    // Old gift lines are removed from the last child to the first.
                    // DestroyImmediate shifts sibling indices at once, so counting upward would
                    // skip children.
                    for (int i = giftEntityPanel.childCount - 1; i >= 0; i--)
                    {
                        if (giftEntityPanel.GetChild(i).gameObject.name == "giftEntityItem")
                        {
                            DestroyImmediate(giftEntityPanel.GetChild(i).gameObject);
                        }
                    }
                    // One Text clone is made for each gift string, in array order, and the panel
                    // stays visible even when the array is empty.
                    for (int i = 0; i < CommodityEntity.entityGiftArray.Length; i++)
                    {
                        GameObject temp_obj = Instantiate(giftEntity_item);
                        temp_obj.SetActive(true);
                        temp_obj.GetComponent<Text>().text = CommodityEntity.entityGiftArray[i];
                        temp_obj.transform.SetParent(giftEntityPanel);
                        temp_obj.GetComponent<RectTransform>().localScale = Vector3.one;
                        temp_obj.name = "giftEntityItem";
                    }
                }
                DetatilColorItemManager select_DetatilColorItemManager = null;
                bool IsSelectColor = false;
                if (colorItem != null && colorItemContent != null)
                {
                    List<CommodityEntityDetailColorManager> colorItemArray = CommodityEntity.commodityEntityDetail.colorArray;
                    if (colorItemArray != null)
                    {
                        // A swatch is built for each color. Its image download starts as a
                        // coroutine with KeyIndex i, and its DetatilColorItemManager receives the
                        // shared targets and this color's data so it can switch the preview itself
                        // later.
                        for (int i = 0; i < colorItemArray.Count; i++)
                        {
                            GameObject temp_obj = Instantiate(colorItem);
                            temp_obj.SetActive(true);
                            temp_obj.transform.SetParent(colorItemContent.transform);
                            temp_obj.GetComponent<RectTransform>().localScale = Vector3.one;
                            temp_obj.name = "colorItem";
                            ReqImageDownloadManager temp_req = temp_obj.GetComponent<ReqImageDownloadManager>();
                            temp_req.KeyIndex = i + string.Empty;
                            temp_req.ImageUrl = colorItemArray[i].color_img;
                            StartCoroutine(temp_req.ReqImageDownload());

                            DetatilColorItemManager temp_DetatilColorItemManager = temp_obj.GetComponent<DetatilColorItemManager>();
                            if (temp_DetatilColorItemManager != null)
                            {
                                temp_DetatilColorItemManager.colorImgRawImage = colorImgRawImage;
                                temp_DetatilColorItemManager.colorItemContent = colorItemContent;
                                temp_DetatilColorItemManager.colorPreviewItemContent = colorPreviewItemContent;
                                temp_DetatilColorItemManager.colorItemArray = colorItemArray[i];
                                temp_DetatilColorItemManager.colorPreviewItemClone = colorPreviewItem;
                                temp_DetatilColorItemManager.first_title = CommodityEntity.first_title;
                                temp_DetatilColorItemManager.sell_count = CommodityEntity.sell_count;
                                temp_DetatilColorItemManager.try_on = CommodityEntity.try_on;
                                temp_DetatilColorItemManager.color_index = i;
                                temp_DetatilColorItemManager.classificationTypeManager = ClassificationTypeManager.Lens;
                            }
                            // The first color whose stock is neither -1 nor 0 becomes the
                            // selection. If none qualifies, index 0 stays selected. For stocks [0,
                            // -1, 5], index 2 is chosen. For [0, -1], index 0 is kept and its
                            // swatch is still highlighted.
                            if (colorItemArray[i].stock != -1 && colorItemArray[i].stock != 0)
                            {
                                if (IsSelectColor == false)
                                {
                                    select_color_index = i;
                                    select_DetatilColorItemManager = temp_DetatilColorItemManager;
                                    IsSelectColor = true;
                                }
                            }
                            else
                            {
                                if (i == 0)
                                {
                                    select_DetatilColorItemManager = temp_DetatilColorItemManager;
                                }
                            }
                            // Runs on the last color, when the selection is final. It adds a red
                            // sku_code to the title, marks the chosen swatch, and clones the
                            // selected color's preview images. Preview j = 0 is also loaded into
                            // the large colorImgRawImage.
                            if (i == colorItemArray.Count - 1 && colorPreviewItem != null && colorPreviewItemContent != null)
                            {
                                List<string> color_preview_imgArray = colorItemArray[select_color_index].color_preview_imgArray;
                                if (colorItemArray[select_color_index].sku_code != null && colorItemArray[select_color_index].sku_code.Trim() != string.Empty)
                                {
                                    if (first_title != null)
                                    {
                                        first_title.text = CommodityEntity.first_title.Trim().Replace(" ", "\u3000") + "\u3000-\u3000<color=red>" + colorItemArray[select_color_index].sku_code + "</color>";
                                    }
                                }
                                if (select_DetatilColorItemManager != null)
                                {
                                    if (select_DetatilColorItemManager.SelectTrueSprite != null)
                                    {
                                        select_DetatilColorItemManager.gameObject.GetComponentInChildren<Image>().sprite = select_DetatilColorItemManager.SelectTrueSprite;
                                    }
                                    select_DetatilColorItemManager.currentSelect = true;
                                }
                                if (color_preview_imgArray != null)
                                {
                                    for (int j = 0; j < color_preview_imgArray.Count; j++)
                                    {
                                        GameObject temp_colorPreviewImgObj = Instantiate(colorPreviewItem);
                                        temp_colorPreviewImgObj.SetActive(true);
                                        temp_colorPreviewImgObj.transform.SetParent(colorPreviewItemContent.transform);
                                        temp_colorPreviewImgObj.GetComponent<RectTransform>().localScale = Vector3.one;
                                        temp_colorPreviewImgObj.name = "colorItem";
                                        ReqImageDownloadManager temp_colorPreviewImgObj_req = temp_colorPreviewImgObj.GetComponent<ReqImageDownloadManager>();
                                        temp_colorPreviewImgObj_req.KeyIndex = j + string.Empty;
                                        temp_colorPreviewImgObj_req.ImageUrl = color_preview_imgArray[j];
                                        DetatilColorItemManager temp_colorPreviewImgObj_DetatilColorItemManager = temp_colorPreviewImgObj.GetComponent<DetatilColorItemManager>();
                                        if (temp_colorPreviewImgObj_DetatilColorItemManager != null)
                                        {
                                            temp_colorPreviewImgObj_DetatilColorItemManager.colorImgRawImage = colorImgRawImage;
                                        }
                                        StartCoroutine(temp_colorPreviewImgObj_req.ReqImageDownload());
                                        if (colorImgRawImage != null && j == 0)
                                        {
                                            if (temp_colorPreviewImgObj_DetatilColorItemManager != null && temp_colorPreviewImgObj_DetatilColorItemManager.SelectTrueSprite != null)
                                            {
                                                temp_colorPreviewImgObj.gameObject.GetComponentInChildren<Image>().sprite = temp_colorPreviewImgObj_DetatilColorItemManager.SelectTrueSprite;
                                            }
                                            ReqImageDownloadManager temp_colorImgRawImage_req = colorImgRawImage.GetComponent<ReqImageDownloadManager>();
                                            temp_colorImgRawImage_req.KeyIndex = j + string.Empty;
                                            temp_colorImgRawImage_req.ImageUrl = color_preview_imgArray[j];
                                            StartCoroutine(temp_colorImgRawImage_req.ReqImageDownload());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count > 0 && select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count)
                {
                    if (CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock != -1)
                    {
                        if (!MainManager.Instance.sellCountActive)
                            StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock;
                        else
                            StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(81) + CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock;
                    }
                    else
                    {
                        if (!MainManager.Instance.sellCountActive)
                            StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + " - ";
                        else
                            StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(81) + " - ";
                    }
                }
                else
                {
                    if (!MainManager.Instance.sellCountActive)
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + " - ";
                    else
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(81) + " - ";
                }
                // Pre-selects the sphere option that matches the lower limit on both eyes.
                // float.TryParse yields 0 for unparsable option text, and a lower limit of 0 skips
                // this block, so such options never match. If nothing matches, the index stays at
                // the 0 set by InitPanel.
                if (CommodityEntity.rd_lower_limit != 10000 && CommodityEntity.rd_upper_limit != 10000)
                {
                    if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                    {
                        if (CommodityEntity.rd_lower_limit != 0)
                        {
                            List<Dropdown.OptionData> temp_options = LeftEye_Degrees_dropdown.options;
                            if (temp_options != null)
                            {
                                for (int i = 0; i < temp_options.Count; i++)
                                {
                                    float temp = 10000;
                                    float.TryParse(temp_options[i].text.Trim(), out temp);
                                    if (temp != 10000 && temp == CommodityEntity.rd_lower_limit)
                                    {
                                        sph_dropdown_index = i;
                                        break;
                                    }
                                }
                            }
                            LeftEye_Degrees_dropdown.value = sph_dropdown_index;
                            RightEye_Degrees_dropdown.value = sph_dropdown_index;
                        }
                    }
                }
                // Uses the same matching as the sphere block, applied to astigmatism with
                // as_lower_limit and cyl_dropdown_index.
                if (CommodityEntity.as_lower_limit != 10000 && CommodityEntity.as_upper_limit != 10000)
                {
                    if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                    {
                        if (CommodityEntity.as_lower_limit != 0)
                        {
                            List<Dropdown.OptionData> temp_options = LeftEye_Astigmatism_dropdown.options;
                            if (temp_options != null)
                            {
                                for (int i = 0; i < temp_options.Count; i++)
                                {
                                    float temp = 10000;
                                    float.TryParse(temp_options[i].text.Trim(), out temp);
                                    if (temp != 10000 && temp == CommodityEntity.as_lower_limit)
                                    {
                                        cyl_dropdown_index = i;
                                        break;
                                    }
                                }
                            }
                            RightEye_Astigmatism_dropdown.value = cyl_dropdown_index;
                            LeftEye_Astigmatism_dropdown.value = cyl_dropdown_index;
                        }
                    }
                }
                // Uses the same matching for the axial dropdowns with axial_lower_limit and
                // aixs_dropdown_index.
                if (CommodityEntity.axial_lower_limit != 10000 && CommodityEntity.axial_upper_limit != 10000)
                {
                    if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                    {
                        if (CommodityEntity.axial_lower_limit != 0)
                        {
                            List<Dropdown.OptionData> temp_options = LeftEye_Axial_dropdown.options;
                            if (temp_options != null)
                            {
                                for (int i = 0; i < temp_options.Count; i++)
                                {
                                    float temp = 10000;
                                    float.TryParse(temp_options[i].text.Trim(), out temp);
                                    if (temp != 10000 && temp == CommodityEntity.axial_lower_limit)
                                    {
                                        aixs_dropdown_index = i;
                                        break;
                                    }
                                }
                            }
                            RightEye_Axial_dropdown.value = aixs_dropdown_index;
                            LeftEye_Axial_dropdown.value = aixs_dropdown_index;
                        }
                    }
                }
                // For TARSIER_TRUE and NONE items, prescription entry and the cart button are
                // shown. The purchase method panel is shown only when MainSystem is TARSIER_A or
                // TARSIER_B. The full limit line replaces the luminosity line.
                if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                {
                    if (OptometryDataPanel != null)
                    {
                        if (OptometryDataPanel.activeSelf == false)
                        {
                            OptometryDataPanel.SetActive(true);
                        }
                    }
                    if (MoreOptometryDataPanel.activeSelf == false)
                    {
                        MoreOptometryDataPanel.SetActive(true);
                    }
                    // After InitPanel the flag is false, so this runs only if the section was
                    // expanded again between the reset and this point.
                    if (IsOpenMoreOptometryData)
                    {
                        OpenMoreOptometryData();
                    }
                    ShopCartButton.gameObject.SetActive(true);
                    if (ShopCartButton.isActiveAndEnabled)
                    {
                        ShopCartButton.interactable = true;
                    }
                    bool WhetherTarsierSystem = MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B;
                    if (WhetherTarsierSystem)
                    {
                        if (PurchaseMethodPanel != null)
                        {
                            if (PurchaseMethodPanel.activeSelf == false)
                            {
                                PurchaseMethodPanel.SetActive(true);
                            }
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
                    if (LimitDataPanel != null)
                    {
                        if (LimitDataPanel.activeSelf == false)
                        {
                            LimitDataPanel.SetActive(true);
                        }
                    }
                    if (CommodityEntity.customization == "0")
                    {
                        if (LimitDataPanel != null)
                        {
                            LimitDataPanel.SetActive(true);
                            LimitDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (CommodityEntity.rd_lower_limit != 10000 ? CommodityEntity.rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.rd_upper_limit != 10000 ? CommodityEntity.rd_upper_limit + string.Empty : " / ")
                            + "，" + LanguageHelper.GetLanguage(102) + (CommodityEntity.as_lower_limit != 10000 ? CommodityEntity.as_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.as_upper_limit != 10000 ? CommodityEntity.as_upper_limit + string.Empty : " / ")
                            + "，" + LanguageHelper.GetLanguage(103) + (CommodityEntity.axial_lower_limit != 10000 ? CommodityEntity.axial_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.axial_upper_limit != 10000 ? CommodityEntity.axial_upper_limit + string.Empty : " / ");
                        }
                    }
                    else
                    {
                        if (LimitDataPanel != null)
                        {
                            LimitDataPanel.SetActive(true);
                            LimitDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (CommodityEntity.rd_lower_limit != 10000 ? CommodityEntity.rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.rd_upper_limit != 10000 ? CommodityEntity.rd_upper_limit + string.Empty : " / ")
                            + "，" + LanguageHelper.GetLanguage(102) + (CommodityEntity.as_lower_limit != 10000 ? CommodityEntity.as_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.as_upper_limit != 10000 ? CommodityEntity.as_upper_limit + string.Empty : " / ")
                            + "，" + LanguageHelper.GetLanguage(103) + (CommodityEntity.axial_lower_limit != 10000 ? CommodityEntity.axial_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.axial_upper_limit != 10000 ? CommodityEntity.axial_upper_limit + string.Empty : " / ")
                            + LanguageHelper.GetLanguage(105);
                        }
                    }
                    // The bundle section appears when there is at least one bundle item. The
                    // subject RawImage gets its default texture back before the thumbnail request,
                    // whose callback replaces it.
                    if (CommodityEntity.collocationMonomer != null && CommodityEntity.collocationMonomer.Count >= 1 && CollocationCombinationPanel != null)
                    {
                        CollocationCombinationPanel.gameObject.SetActive(true);
                        if (CollocationSubjectTexture2D != null)
                        {
                            CollocationSubjectRawImage.texture = CollocationSubjectTexture2D;
                        }
                        MainManager.Instance.resourceManager.reqDownloadImage(CommodityEntity.thumb_img,
                            (Texture2D texture) => { CollocationSubjectRawImage.texture = texture; }, true, 8);
                        if (CollocationSubjectTitle != null)
                        {
                            CollocationSubjectTitle.text = CommodityEntity.first_title.Trim().Replace(" ", "\u3000");
                        }
                        if (CommodityEntity.promotion_sale_price != "-1")
                        {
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
                        else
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
                        // Earlier bundle clones are destroyed from the last child down, for the
                        // same index-shift reason as the gift lines.
                        for (int i = CollocationMonomer_parent.childCount - 1; i >= 0; i--)
                        {
                            if (CollocationMonomer_parent.GetChild(i).gameObject.name == "collocationMonomerItem")
                            {
                                DestroyImmediate(CollocationMonomer_parent.GetChild(i).gameObject);
                            }
                        }
                        CollocationMonomer_parent.localPosition = Vector3.zero;
                        for (int i = 0; i < CommodityEntity.collocationMonomer.Count; i++)
                        {
                            // index is a fresh copy made on each pass. The click and toggle
                            // lambdas capture it, whereas the for-loop variable i is one shared
                            // variable and would hold the final count by the time any callback
                            // runs.
                            int index = i;
                            GameObject CollocationMonomer_item = Instantiate(CollocationMonomerClone);
                            CollocationMonomer_item.SetActive(true);
                            CollocationMonomer_item.transform.SetParent(CollocationMonomer_parent);
                            CollocationMonomer_item.GetComponent<RectTransform>().localScale = Vector3.one;
                            CollocationMonomer_item.name = "collocationMonomerItem";
                            MainManager.Instance.resourceManager.reqDownloadImage(CommodityEntity.collocationMonomer[i].thumb_img,
                                (Texture2D texture) => { CollocationMonomer_item.transform.FindChild("MonomerCloneClone/CollocationMonomerImage").GetComponent<RawImage>().texture = texture; }, true, 8);
                            CollocationMonomer_item.transform.FindChild("MonomerCloneClone/CollocationMonomerImage/CollocationMonomer_Details").GetComponent<Button>().onClick.AddListener(() =>
                            {
                                MainManager.Instance.dataBaseInteractiveManager.reqCollocationMonomerProductDetails(CommodityEntity.collocationMonomer[index]);
                            });
                            CollocationMonomer_item.transform.FindChild("MonomerCloneClone/CollocationMonomerMainTitleText").GetComponent<Text>().text = CommodityEntity.collocationMonomer[i].first_title.Trim().Replace(" ", "\u3000");
                            // The secondary line depends on the item type. None, Myopiaglasses and
                            // Functionalglasses items get three ranges, and only when has_data is
                            // set. Transparentglasses and Beautyglasses items get the label 201
                            // range alone. Lens items get all three. Other types keep the
                            // template's text.
                            if (CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_None || CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                            {
                                if (CommodityEntity.collocationMonomer[i].has_data)
                                {
                                    CollocationMonomer_item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                        LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[i].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[i].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_upper_limit + string.Empty : " / ") + "," +
                                        LanguageHelper.GetLanguage(202) + (CommodityEntity.collocationMonomer[i].as_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].as_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[i].as_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].as_upper_limit + string.Empty : " / ") + "," +
                                        LanguageHelper.GetLanguage(203) + (CommodityEntity.collocationMonomer[i].axial_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].axial_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[i].axial_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].axial_upper_limit + string.Empty : " / ");
                                }
                            }
                            else if (CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                            {
                                CollocationMonomer_item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                       LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[i].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[i].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_upper_limit + string.Empty : " / ");
                            }
                            else if (CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                CollocationMonomer_item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                     LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[i].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[i].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_upper_limit + string.Empty : " / ") + "," +
                                     LanguageHelper.GetLanguage(202) + (CommodityEntity.collocationMonomer[i].as_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].as_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[i].as_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].as_upper_limit + string.Empty : " / ") + "," +
                                     LanguageHelper.GetLanguage(203) + (CommodityEntity.collocationMonomer[i].axial_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].axial_lower_limit + string.Empty : " / ") + "~" + (CommodityEntity.collocationMonomer[i].axial_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].axial_upper_limit + string.Empty : " / ");
                            }
                            // The shown price is the first color's price when colors exist,
                            // otherwise promotion_sale_price.
                            // CollocationMonomerToggleOnValueChanged restores this same default on
                            // deselect.
                            Text sale_price_Text = CollocationMonomer_item.transform.FindChild("MonomerCloneClone/sale_price/sale_price_Text").GetComponent<Text>();
                            if (CommodityEntity.collocationMonomer[i].colorArray != null && CommodityEntity.collocationMonomer[i].colorArray.Count >= 1)
                            {
                                sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.collocationMonomer[i].colorArray[0].price, 24);
                            }
                            else
                            {
                                sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.collocationMonomer[i].promotion_sale_price, 24);
                            }
                            CollocationMonomer_item.transform.FindChild("MonomerCloneClone/sale_price/sale_price_Text/sale_price").GetComponent<Text>().text = CommodityEntity.collocationMonomer[i].sale_price;
                            Button collocationMonomerButton = CollocationMonomer_item.transform.FindChild("MonomerCloneClone/CollocationMonomerButton").GetComponent<Button>();
                            Toggle collocationMonomerToggle = CollocationMonomer_item.transform.FindChild("MonomerCloneClone/CollocationMonomerToggle").GetComponent<Toggle>();
                            collocationMonomerToggle.onValueChanged.AddListener((bool state) =>
                            {
                                CollocationMonomerToggleOnValueChanged(state, CommodityEntity.collocationMonomer[index], collocationMonomerToggle, collocationMonomerButton, sale_price_Text);
                            });
                            // The attribute button stays hidden until its toggle is switched on.
                            collocationMonomerButton.gameObject.SetActive(false);
                        }
                        // Totals are computed once after all items exist, so the labels show the
                        // main product alone until something is selected.
                        CollocationMonomerPriceAction();
                    }
                    if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count > 0 && select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count)
                    {
                        // A stock of exactly 0 disables both buttons, shows the sold-out key and
                        // sets MustNot. A stock of -1 does not count as sold out here.
                        if (CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
                        {
                            if (ShopCartButton.isActiveAndEnabled)
                            {
                                ShopCartButton.interactable = false;
                            }
                            PromptlyBuyItNowButton.interactable = false;
                            var stemp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                            stemp_languageTxt.Key = "Main.Detail.SoldOut";
                            stemp_languageTxt.InitializeValue = "已售罄";
                            PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄"); ;
                            PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                            BuyType = BuyTypeManager.MustNot;
                        }
                    }
                }
                else
                {
                    // For other item types, the quantity and prescription inputs are hidden and
                    // the extra section is collapsed if it was expanded.
                    if (selectNumber != null)
                    {
                        selectNumber.SetActive(false);
                    }
                    if (OptometryDataPanel != null)
                    {
                        if (OptometryDataPanel.activeSelf == true)
                        {
                            OptometryDataPanel.SetActive(false);
                        }
                    }
                    MoreOptometryDataPanel.SetActive(false);
                    if (IsOpenMoreOptometryData)
                    {
                        OpenMoreOptometryData();
                    }
                    bool WhetherTarsierSystem = MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B;
                    // Within this branch the type is neither TARSIER_TRUE nor NONE, so
                    // CurrentSystem is false. The cart can open only through the second clause: a
                    // TARSIER_FALSE item while MainSystem is TARSIER_B.
                    bool CurrentSystem = current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE;
                    if ((WhetherTarsierSystem && CurrentSystem)
                        || (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE && MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B))
                    {
                        ShopCartButton.gameObject.SetActive(true);
                        if (ShopCartButton.isActiveAndEnabled)
                        {
                            ShopCartButton.interactable = true;
                        }
                        if (PurchaseMethodPanel != null)
                        {
                            if (PurchaseMethodPanel.activeSelf == false)
                            {
                                PurchaseMethodPanel.SetActive(true);
                            }
                        }
                        if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count > 0 && select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count)
                        {
                            if (CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
                            {
                                if (ShopCartButton.isActiveAndEnabled)
                                {
                                    ShopCartButton.interactable = false;
                                }
                                PromptlyBuyItNowButton.interactable = false;
                                var stemp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                                stemp_languageTxt.Key = "Main.Detail.SoldOut";
                                stemp_languageTxt.InitializeValue = "已售罄";
                                PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄"); ;
                                PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                                BuyType = BuyTypeManager.MustNot;
                            }
                        }
                    }
                    else
                    {
                        if (PurchaseMethodPanel != null)
                        {
                            PurchaseMethodPanel.SetActive(false);
                        }
                    }
                    // A TARSIER_FALSE item under TARSIER_A is shown as sold out with MustNot,
                    // whatever its stock.
                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A && current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                    {
                        if (ShopCartButton.isActiveAndEnabled)
                        {
                            ShopCartButton.interactable = false;
                        }
                        PromptlyBuyItNowButton.interactable = false;
                        var stemp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                        stemp_languageTxt.Key = "Main.Detail.SoldOut";
                        stemp_languageTxt.InitializeValue = "已售罄";
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄"); ;
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                        BuyType = BuyTypeManager.MustNot;
                    }
                    if (LuminosityPanel != null)
                    {
                        LuminosityPanel.SetActive(true);
                        LuminosityPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (CommodityEntity.rd_lower_limit != 10000 ? CommodityEntity.rd_lower_limit + string.Empty : " / ")
                        + "，" + LanguageHelper.GetLanguage(102) + (CommodityEntity.as_lower_limit != 10000 ? CommodityEntity.as_lower_limit + string.Empty : " / ")
                        + "，" + LanguageHelper.GetLanguage(103) + (CommodityEntity.axial_lower_limit != 10000 ? CommodityEntity.axial_lower_limit + string.Empty : " / ");
                    }
                    if (LimitDataPanel != null)
                    {
                        LimitDataPanel.SetActive(false);
                    }
                }
                List<string> commodityEntityTXTArray = CommodityEntity.commodityEntityDetail.commodityEntityTXTArray;
                if (commodityEntityTXTArray != null && commodityEntityTXTArray.Count > 0)
                {
                    if (productTxtList != null && productTxt != null)
                    {
                        productTxtList.SetActive(true);
                        // Feature texts are laid out in two columns starting at the template's y.
                        // Items 215 wide or narrower alternate between x=20 and x=245. Wider ones
                        // span 440 at x=20, first starting a new row if a left half is open. A row
                        // advance is the closing item's preferredHeight plus 3.
                        float startY = productTxt.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y;
                        int type = 1;
                        for (int i = 0; i < commodityEntityTXTArray.Count; i++)
                        {
                            GameObject temp_obj = Instantiate(productTxt.gameObject);
                            temp_obj.SetActive(true);
                            temp_obj.transform.SetParent(productTxtList.transform);
                            temp_obj.GetComponent<RectTransform>().localScale = Vector3.one;
                            temp_obj.name = "productTxtItem";
                            Text temp_txt = temp_obj.GetComponent<Text>();
                            temp_txt.text = commodityEntityTXTArray[i];
                            RectTransform temp_rectTransform = temp_txt.GetComponent<RectTransform>();
                            // Worked example with start y 0: short A (h20) goes to (20,0); short B
                            // goes to (245,0) and y becomes -23; long last C (h40) goes to
                            // (20,-23); y then becomes -63 and, after the padding, -73, so
                            // minHeight is 73.
                            if (temp_txt.preferredWidth <= 215)
                            {
                                temp_rectTransform.sizeDelta = new Vector2(215, temp_txt.preferredHeight);
                                if (type == 1)
                                {
                                    temp_rectTransform.anchoredPosition3D = new Vector3(20, startY, 0);
                                    type = 2;
                                }
                                else
                                {
                                    temp_rectTransform.anchoredPosition3D = new Vector3(245, startY, 0);
                                    type = 1;
                                    if (i != commodityEntityTXTArray.Count - 1)
                                    {
                                        startY -= (temp_txt.preferredHeight + 3);
                                    }
                                }
                            }
                            else
                            {
                                temp_rectTransform.sizeDelta = new Vector2(440, temp_txt.preferredHeight);
                                if (type == 2)
                                {
                                    startY -= (temp_txt.preferredHeight + 3);
                                }
                                temp_rectTransform.anchoredPosition3D = new Vector3(20, startY, 0);
                                if (i != commodityEntityTXTArray.Count - 1)
                                {
                                    startY -= (temp_txt.preferredHeight + 3);
                                }
                                type = 1;
                            }
                            if (i == commodityEntityTXTArray.Count - 1)
                            {
                                startY -= temp_txt.preferredHeight;
                            }
                        }
                        // A padding of 10 is subtracted, and the absolute y becomes the
                        // LayoutElement's minHeight, so the parent layout reserves the space the
                        // absolutely positioned texts take up.
                        startY -= 10;
                        productTxtList.GetComponent<LayoutElement>().minHeight = Mathf.Abs(startY);
                    }
                }
                else
                {
                    if (productTxtList != null)
                    {
                        productTxtList.SetActive(false);
                    }
                }
                // Arms lazy description loading from the first image. ScrollbarValueChanged
                // consumes the array.
                describeIndex = 0;
                IsStartLoadDescribe = true;
            }
            // Sets BuyType and the buttons from the initial prescription values. It returns at
            // once for TARSIER_TRUE and TARSIER_FALSE items.
            ValueChanged_dropdown();
        }
    }

    private void OpenMoreOptometryData()
    {
        if (IsOpenMoreOptometryData == false)
        {
            MoreOptometryData.ignoreLayout = false;
            MoreOptometryData.minWidth = OptometryDataLayoutHeight.x;
            MoreOptometryData.minHeight = OptometryDataLayoutHeight.y;
            MoreOptometryData_OpenButton.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
        }
        else
        {
            MoreOptometryData.ignoreLayout = true;
            MoreOptometryData_OpenButton.transform.localRotation = Quaternion.Euler(Vector3.zero);
            RectTransform MoreOptometryData_rectTransform = MoreOptometryData.gameObject.GetComponent<RectTransform>();
            MoreOptometryData_rectTransform.anchoredPosition3D = new Vector3(MoreOptometryData_rectTransform.anchoredPosition3D.x, -1000000, MoreOptometryData_rectTransform.anchoredPosition3D.z);
        }
        IsOpenMoreOptometryData = !IsOpenMoreOptometryData;
    }

    private void RemarksInputField_onValueChanged(string strValue)
    {
        if (RemarksInputField.text == string.Empty)
        {
            if (LanguageCore.Instance.Language.language == "Chinese")
            {
                RemarksTips.text = "(可输入0~60字)";
            }
            else
            {
                RemarksTips.text = "(You can enter 0~60 characters)";
            }
        }
        else
        {
            if (LanguageCore.Instance.Language.language == "Chinese")
            {
                RemarksTips.text = "还可以输入" + (60 - RemarksInputField.text.Length) + "字";
            }
            else
            {
                RemarksTips.text = "You can still enter " + (60 - RemarksInputField.text.Length) + " characters";
            }
        }
    }

    public void setSelectColorIndex(int value)
    {
        select_color_index = value;
        if (MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray != null && MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray.Count > 0 && select_color_index < MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray.Count)
        {
            if (MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
            {
                if (ShopCartButton.isActiveAndEnabled)
                {
                    ShopCartButton.interactable = false;
                }
                PromptlyBuyItNowButton.interactable = false;
                var stemp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                stemp_languageTxt.Key = "Main.Detail.SoldOut";
                stemp_languageTxt.InitializeValue = "已售罄";
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄"); ;
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                BuyType = BuyTypeManager.MustNot;
            }
            else
            {
                if (ShopCartButton.isActiveAndEnabled)
                {
                    ShopCartButton.interactable = true;
                }
                PromptlyBuyItNowButton.interactable = true;
                var stemp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                stemp_languageTxt.Key = "Main.Detail.BuyItNow";
                stemp_languageTxt.InitializeValue = "立即购买";
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = Color.white;
                BuyType = BuyTypeManager.Purchase;
            }
        }
        else
        {
            if (ShopCartButton.isActiveAndEnabled)
            {
                ShopCartButton.interactable = true;
            }
            PromptlyBuyItNowButton.interactable = true;
            var stemp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
            stemp_languageTxt.Key = "Main.Detail.BuyItNow";
            stemp_languageTxt.InitializeValue = "立即购买";
            PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
            PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = Color.white;
            BuyType = BuyTypeManager.Purchase;
        }
    }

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

    private void CollocationMonomerToggleOnValueChanged(bool state, CommodityEntity_CollocationMonomer collocationMonomer, Toggle collocationMonomerToggle, Button collocationMonomerButton, Text sale_price_Text)
    {
        if (collocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_None)
        {
            collocationMonomer.isSelect = state;
            if (collocationMonomer.isSelect)
            {
                collocationMonomerButton.gameObject.SetActive(true);
                // Listeners are cleared first, so toggling repeatedly leaves a single handler on
                // the button. It reopens the dialog with IsLook true.
                collocationMonomerButton.onClick.RemoveAllListeners();
                collocationMonomerButton.onClick.AddListener(() =>
                {
                    CollocationMonomerCommodityAttribute(collocationMonomer, collocationMonomerToggle, true, sale_price_Text);
                });
                CollocationMonomerCommodityAttribute(collocationMonomer, collocationMonomerToggle, false, sale_price_Text);
            }
            else
            {
                collocationMonomerButton.gameObject.SetActive(false);
                collocationMonomer.collocationMonomer_OrderAttribute = null;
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
            CollocationMonomerPriceAction();
        }
    }

    private void CollocationMonomerCommodityAttribute(CommodityEntity_CollocationMonomer collocationMonomer, Toggle collocationMonomerToggle, bool IsLook, Text sale_price_Text)
    {
        if (collocationMonomer.collocationMonomer_OrderAttribute == null)
        {
            collocationMonomer.collocationMonomer_OrderAttribute = new CollocationMonomer_OrderAttribute();
            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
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
            else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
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
        }
        MainManager.Instance.mainUIManager.CollocationMonomerCommodityAttribute(collocationMonomer, collocationMonomerToggle, IsLook, sale_price_Text, CollocationMonomerPriceAction);
    }

    private void CollocationMonomerPriceAction()
    {
        float PackagePriceValue = 0;
        float OriginalPriceValue = 0;
        float myPromotion_sale_price = 0;
        float myPerfecterSave = 0;
        // A string that fails to parse leaves 0, so a missing price adds nothing rather than
        // throwing.
        float.TryParse(MainManager.Instance.CommodityEntity.promotion_sale_price, out myPromotion_sale_price);
        float.TryParse(MainManager.Instance.CommodityEntity.sale_price, out myPerfecterSave);
        if (MainManager.Instance.CommodityEntity.promotion_sale_price == "-1")
            myPromotion_sale_price = myPerfecterSave;
        int LeftEye_selectNumber_int = 0;
        int.TryParse(LeftEye_selectNumber.text.Trim(), out LeftEye_selectNumber_int);
        int RightEye_selectNumber_int = 0;
        int.TryParse(RightEye_selectNumber.text.Trim(), out RightEye_selectNumber_int);
        // Worked example: promotion 100 with one unit per eye makes the main total 200. One
        // selected Lens item matches a color priced 30, sale 40, one per eye, giving package 60
        // and original 80. The labels then show 260, 20 and 280.
        int TotalNumber = LeftEye_selectNumber_int + RightEye_selectNumber_int;
        myPromotion_sale_price *= TotalNumber;
        myPerfecterSave *= TotalNumber;
        List<CommodityEntity_CollocationMonomer> CollocationMonomerList = MainManager.Instance.CommodityEntity.collocationMonomer;
        if (CollocationMonomerList != null && CollocationMonomerList.Count >= 1)
        {
            for (int i = 0; i < CollocationMonomerList.Count; i++)
            {
                if (CollocationMonomerList[i].isSelect)
                {
                    if (CollocationMonomerList[i].colorArray != null && CollocationMonomerList[i].colorArray.Count >= 1 && CollocationMonomerList[i].collocationMonomer_OrderAttribute != null)
                    {
                        for (int j = 0; j < CollocationMonomerList[i].colorArray.Count; j++)
                        {
                            // The color chosen in the dialog is found by color_id. Its price and
                            // count fields drive the total, and break stops the search once found.
                            if (CollocationMonomerList[i].collocationMonomer_OrderAttribute.color_id == CollocationMonomerList[i].colorArray[j].id)
                            {
                                float temp_price = 0;
                                float.TryParse(CollocationMonomerList[i].colorArray[j].price, out temp_price);
                                float temp_sale_price = 0;
                                float.TryParse(CollocationMonomerList[i].sale_price, out temp_sale_price);
                                if (CollocationMonomerList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_None || CollocationMonomerList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || CollocationMonomerList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses
                                || CollocationMonomerList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Nursing)
                                {
                                    PackagePriceValue += temp_price * CollocationMonomerList[i].colorArray[j].count;
                                    OriginalPriceValue += temp_sale_price * CollocationMonomerList[i].colorArray[j].count;
                                }
                                else if (CollocationMonomerList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses
                                    || CollocationMonomerList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses
                                    || CollocationMonomerList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                {
                                    PackagePriceValue += temp_price * (CollocationMonomerList[i].colorArray[j].left_count + CollocationMonomerList[i].colorArray[j].right_count);
                                    OriginalPriceValue += temp_sale_price * (CollocationMonomerList[i].colorArray[j].left_count + CollocationMonomerList[i].colorArray[j].right_count);
                                }
                                else
                                {
                                    PackagePriceValue += temp_price;
                                    OriginalPriceValue += temp_sale_price;
                                }
                                break;
                            }
                            // Reached only when no color matched up to the last entry. The item's
                            // promotion and sale prices are used instead, doubled for the per-eye
                            // types. A match on the last entry breaks out before this point.
                            if (j == CollocationMonomerList[i].colorArray.Count - 1)
                            {
                                float temp_promotion_sale_price = 0;
                                float.TryParse(CollocationMonomerList[i].promotion_sale_price, out temp_promotion_sale_price);
                                float temp_sale_price = 0;
                                float.TryParse(CollocationMonomerList[i].sale_price, out temp_sale_price);
                                if (CollocationMonomerList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses
                                    || CollocationMonomerList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses
                                    || CollocationMonomerList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                {
                                    PackagePriceValue += temp_promotion_sale_price * 2;
                                    OriginalPriceValue += temp_sale_price * 2;
                                }
                                else
                                {
                                    PackagePriceValue += temp_promotion_sale_price;
                                    OriginalPriceValue += temp_sale_price;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Items with no colors, or not yet given attributes, use the same
                        // fallback: promotion and sale prices, doubled for per-eye types.
                        float temp_promotion_sale_price = 0;
                        float.TryParse(CollocationMonomerList[i].promotion_sale_price, out temp_promotion_sale_price);
                        float temp_sale_price = 0;
                        float.TryParse(CollocationMonomerList[i].sale_price, out temp_sale_price);
                        if (CollocationMonomerList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || CollocationMonomerList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || CollocationMonomerList[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            PackagePriceValue += temp_promotion_sale_price * 2;
                            OriginalPriceValue += temp_sale_price * 2;
                        }
                        else
                        {
                            PackagePriceValue += temp_promotion_sale_price;
                            OriginalPriceValue += temp_sale_price;
                        }
                    }
                }
            }
        }
        CollocationMonomer_PackagePrice.text = LanguageHelper.GetLanguage(301) + MainManager.Instance.PriceStyle(string.Empty + (PackagePriceValue + myPromotion_sale_price), 24);
        CollocationMonomer_SavingPrice.text = LanguageHelper.GetLanguage(302) + MainManager.Instance.PriceStyle(string.Empty + (OriginalPriceValue - PackagePriceValue), 24);
        CollocationMonomer_OriginalPrice.text = LanguageHelper.GetLanguage(303) + MainManager.Instance.PriceStyle(string.Empty + (OriginalPriceValue + myPromotion_sale_price), 24);
        // Only the bundle item totals are stored on the entity; the main product's share is left
        // out of these two fields.
        MainManager.Instance.CommodityEntity.collocationMonomer_packagePrice = PackagePriceValue;
        MainManager.Instance.CommodityEntity.collocationMonomer_originalPrice = OriginalPriceValue;
    }

    private void DescribeEventTrigger()
    {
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
        CommentButton.gameObject.GetComponentInChildren<Text>().color = new Color(50 / 255f, 50 / 255f, 50 / 255f);
        DescribeButton.gameObject.GetComponentInChildren<Text>().color = new Color(52 / 255f, 178 / 255f, 239 / 255f);
        if (DescribePanel != null)
        {
            DescribePanel.SetActive(true);
        }
        if (CommentPanel != null)
        {
            CommentPanel.SetActive(false);
        }
        this.GetComponent<ScrollRect>().vertical = true;
        describeBool = true;
    }
    private void CommentEventTrigger()
    {
        if (DescribeDownLine != null)
        {
            DescribeDownLine.SetActive(false);
        }
        if (CommentDownLine != null)
        {
            CommentDownLine.SetActive(true);
        }
        DescribeButton.gameObject.GetComponentInChildren<Text>().color = new Color(50 / 255f, 50 / 255f, 50 / 255f);
        CommentButton.gameObject.GetComponentInChildren<Text>().color = new Color(52 / 255f, 178 / 255f, 239 / 255f);
        if (DescribePanel != null)
        {
            DescribePanel.SetActive(false);
        }
        if (CommentPanel != null)
        {
            CommentPanel.SetActive(true);
            if (CommentMain != null)
            {
                CommentMain.reqCommentPanel(resetReqComment, MainManager.Instance.classification_commodityDetailType);
            }
        }
        this.GetComponent<ScrollRect>().vertical = false;
        describeBool = false;

        ScrollBarTop.SetActive(false);
        if (LensMainDetailContent != null)
        {
            float sizeDelta_y = LensMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;
            // Resetting target_height to the sentinel -10000 makes the first timer tick only
            // record the height. Later ticks compare and correct the position.
            target_height = -10000;
            LensMainDetailContent.GetComponent<RectTransform>().localPosition = new Vector3(0, sizeDelta_y - 5, 0);
            if (IsInvoking("checkCommentLocalPosition"))
            {
                CancelInvoke("checkCommentLocalPosition");
            }
            LensMainDetailContent.GetComponent<VerticalLayoutGroup>().enabled = true;
            // The check first runs after 0.12 s and then every second until
            // checkCommentLocalPosition or DescribeEventTrigger cancels it. Any earlier timer is
            // cancelled first, so only one runs.
            InvokeRepeating("checkCommentLocalPosition", 0.12f, 1f);
        }
    }

    public void FillInOrWaitForChanger_func()
    {
        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
        {
            return;
        }
        if (MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray != null && MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray.Count > 0 && select_color_index < MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray.Count)
        {
            if (MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
            {
                if (ShopCartButton.isActiveAndEnabled)
                {
                    ShopCartButton.interactable = false;
                }
                PromptlyBuyItNowButton.interactable = false;
                var stemp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                stemp_languageTxt.Key = "Main.Detail.SoldOut";
                stemp_languageTxt.InitializeValue = "已售罄";
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄"); ;
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                BuyType = BuyTypeManager.MustNot;
                return;
            }
        }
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
            BuyType = BuyTypeManager.Purchase;
            if (ShopCartButton.isActiveAndEnabled)
            {
                ShopCartButton.interactable = true;
            }
            PromptlyBuyItNowButton.interactable = true;
            var temp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
            temp_languageTxt.Key = "Main.Detail.BuyItNow";
            temp_languageTxt.InitializeValue = "立即购买";
            PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
            PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = Color.white;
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
            ValueChanged_dropdown();
        }
    }

    public void ScrollbarValueChanged()
    {
        if (IsStartLoadDescribe && LensMainDetailScrollbarVertical != null && LensMainDetailScrollbarVertical.value <= 0.001 && DescribePanel != null && DescribeItemClone != null)
        {
            CommodityEntity_Lens temp_Entity = MainManager.Instance.CommodityEntity as CommodityEntity_Lens;
            List<string> tempArray = temp_Entity.commodityEntityDetail.commodityEntityDescribeArray;
            if (tempArray != null && describeIndex < tempArray.Count)
            {
                GameObject temp_obj = Instantiate(DescribeItemClone);
                temp_obj.SetActive(true);
                temp_obj.transform.SetParent(DescribePanel.transform);
                temp_obj.GetComponent<RectTransform>().localScale = Vector3.one;
                temp_obj.name = "describeItem";
                temp_obj.GetComponent<ReqImageDownloadManager>().ImageUrl = tempArray[describeIndex];
                describeIndex++;
                // The index is advanced before the download starts, so a rapid second call loads
                // the next image rather than the same one.
                StartCoroutine(temp_obj.GetComponent<ReqImageDownloadManager>().ReqImageDownload(true));
                if (describeIndex == tempArray.Count)
                {
                    IsStartLoadDescribe = false;
                }
            }
        }
        if (DetailContent_parent_rectTransform.localPosition.y > DetailContent_rectTransform.rect.height)
        {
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

    public void ScrollBarTop_click()
    {
        if (describeBool)
        {
            LensMainDetailContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
    }
    /// <summary>
    /// Height the comment content was last pinned to. -10000 is the sentinel meaning no height has
    /// been recorded yet.
    /// </summary>
    private float target_height = -10000;
    private void checkCommentLocalPosition()
    {
        if (target_height != -10000)
        {
            target_height = LensMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;
            if (LensMainDetailContent.GetComponent<RectTransform>().localPosition.y == target_height - 5)
            {
                CancelInvoke("checkCommentLocalPosition");
                target_height = -10000;
            }
            else
            {
                LensMainDetailContent.GetComponent<RectTransform>().localPosition = new Vector3(0, target_height - 5, 0);
            }
        }
        else
        {
            target_height = LensMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;
        }
    }

    public void ValueChanged_dropdown()
    {
        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
        {
            return;
        }
        CommodityEntity_Lens temp_Entity = MainManager.Instance.CommodityEntity as CommodityEntity_Lens;
        if (temp_Entity == null)
        {
            return;
        }
        if (temp_Entity.commodityEntityDetail.colorArray != null && temp_Entity.commodityEntityDetail.colorArray.Count > 0 && select_color_index < temp_Entity.commodityEntityDetail.colorArray.Count)
        {
            if (temp_Entity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
            {
                if (ShopCartButton.isActiveAndEnabled)
                {
                    ShopCartButton.interactable = false;
                }
                PromptlyBuyItNowButton.interactable = false;
                var temp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                temp_languageTxt.Key = "Main.Detail.SoldOut";
                temp_languageTxt.InitializeValue = "已售罄";
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                BuyType = BuyTypeManager.MustNot;
                return;
            }
        }
        if (OptometryData_Myopic.isOn || OptometryData_Hyperopia.isOn)
        {
            BuyTypeManager BuyTypeValue = BuyTypeManager.Purchase;
            if (temp_Entity.rd_lower_limit != 10000 && temp_Entity.rd_upper_limit != 10000)
            {
                if (BuyTypeValue != BuyTypeManager.MustNot)
                {
                    float temp_Degree_float = 10000;
                    // TryParse writes 0 on failure, so the sentinel 10000 is put back. An
                    // unparsable caption then skips the range test instead of being compared as 0.
                    if (!float.TryParse(LeftEye_Degrees_dropdown.captionText.text, out temp_Degree_float))
                        temp_Degree_float = 10000;
                    if (temp_Degree_float != 10000)
                    {
                        // A value outside [lower, upper] gives MustNot when customization is "0"
                        // and Customized otherwise. Example: limits -10~0 with customization "1"
                        // and a left eye of -12 give Customized. Later checks stop once MustNot is
                        // reached.
                        if (temp_Degree_float < temp_Entity.rd_lower_limit || temp_Degree_float > temp_Entity.rd_upper_limit)
                        {
                            if (temp_Entity.customization == "0")
                            {
                                BuyTypeValue = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                BuyTypeValue = BuyTypeManager.Customized;
                            }
                        }
                    }
                }
                if (BuyTypeValue != BuyTypeManager.MustNot)
                {
                    float temp_Degree_float = 10000;
                    if (!float.TryParse(RightEye_Degrees_dropdown.captionText.text, out temp_Degree_float))
                        temp_Degree_float = 10000;
                    if (temp_Degree_float != 10000)
                    {
                        if (temp_Degree_float < temp_Entity.rd_lower_limit || temp_Degree_float > temp_Entity.rd_upper_limit)
                        {
                            if (temp_Entity.customization == "0")
                            {
                                BuyTypeValue = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                BuyTypeValue = BuyTypeManager.Customized;
                            }
                        }
                    }
                }
            }
            if (BuyTypeValue != BuyTypeManager.MustNot && temp_Entity.as_lower_limit != 10000 && temp_Entity.as_upper_limit != 10000)
            {
                if (BuyTypeValue != BuyTypeManager.MustNot)
                {
                    float temp_Degree_float = 10000;
                    if (!float.TryParse(LeftEye_Astigmatism_dropdown.captionText.text, out temp_Degree_float))
                        temp_Degree_float = 10000;
                    if (temp_Degree_float != 10000)
                    {
                        if (temp_Degree_float < temp_Entity.as_lower_limit || temp_Degree_float > temp_Entity.as_upper_limit)
                        {
                            if (temp_Entity.customization == "0")
                            {
                                BuyTypeValue = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                BuyTypeValue = BuyTypeManager.Customized;
                            }
                        }
                    }
                }
                if (BuyTypeValue != BuyTypeManager.MustNot)
                {
                    float temp_Degree_float = 10000;
                    if (!float.TryParse(RightEye_Astigmatism_dropdown.captionText.text, out temp_Degree_float))
                        temp_Degree_float = 10000;
                    if (temp_Degree_float != 10000)
                    {
                        if (temp_Degree_float < temp_Entity.as_lower_limit || temp_Degree_float > temp_Entity.as_upper_limit)
                        {
                            if (temp_Entity.customization == "0")
                            {
                                BuyTypeValue = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                BuyTypeValue = BuyTypeManager.Customized;
                            }
                        }
                    }
                }
            }
            // Purchase and Customized both enable the buttons, with the buy-now or custom label.
            // MustNot greys them out but keeps the buy-now label, unlike the sold-out paths, which
            // switch to the sold-out key.
            if (BuyTypeValue == BuyTypeManager.Purchase)
            {
                BuyType = BuyTypeManager.Purchase;
                if (ShopCartButton.isActiveAndEnabled)
                {
                    ShopCartButton.interactable = true;
                }
                PromptlyBuyItNowButton.interactable = true;
                var temp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                temp_languageTxt.Key = "Main.Detail.BuyItNow";
                temp_languageTxt.InitializeValue = "立即购买";
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = Color.white;
            }
            else if (BuyTypeValue == BuyTypeManager.Customized)
            {
                BuyType = BuyTypeManager.Customized;
                if (ShopCartButton.isActiveAndEnabled)
                {
                    ShopCartButton.interactable = true;
                }
                PromptlyBuyItNowButton.interactable = true;
                var temp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                temp_languageTxt.Key = "Main.Detail.BuyItNowCustom";
                temp_languageTxt.InitializeValue = "立即购买（定制）";
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNowCustom", "立即购买（定制）");
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = Color.white;
            }
            else if (BuyTypeValue == BuyTypeManager.MustNot)
            {
                BuyType = BuyTypeManager.MustNot;
                if (ShopCartButton.isActiveAndEnabled)
                {
                    ShopCartButton.interactable = false;
                }
                PromptlyBuyItNowButton.interactable = false;
                var temp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                temp_languageTxt.Key = "Main.Detail.BuyItNow";
                temp_languageTxt.InitializeValue = "立即购买";
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
            }
        }
        else
        {
            // In "wait for" mode no prescription is checked, so a plain purchase is allowed.
            BuyType = BuyTypeManager.Purchase;
            if (ShopCartButton.isActiveAndEnabled)
            {
                ShopCartButton.interactable = true;
            }
            PromptlyBuyItNowButton.interactable = true;
            var temp_languageTxt = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
            temp_languageTxt.Key = "Main.Detail.BuyItNow";
            temp_languageTxt.InitializeValue = "立即购买";
            PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
            PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = Color.white;
        }
    }
}
