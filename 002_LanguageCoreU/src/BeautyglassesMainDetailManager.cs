/*
 * Drives a detail page for products of type CommodityEntity_Beautyglasses, reading data from
 * MainManager.Instance.CommodityEntity. Awake turns each inspector template into a hidden original
 * plus one clone. reqBeautyglassesMainDetailPanel then runs InitPanel to destroy earlier clones
 * and reset widgets, LoadDataForPanel to rebuild titles, prices, gifts, colors, limits, bundle
 * items and spec lines, and DescribeEventTrigger to select the description tab. The public
 * ValueChanged_dropdown, FillInOrWaitForChanger_func and setSelectColorIndex rewrite the shared
 * BuyType and both purchase buttons from stock and prescription values. Bundle toggles feed
 * CollocationMonomerPriceAction, which totals prices and writes them back onto the shared entity.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LanguageCoreU;
/// <summary>
/// Expects to sit on an object that also carries a RectTransform and a ScrollRect, because Awake
/// and both tab handlers fetch them with GetComponent on this object itself.
/// </summary>
public class BeautyglassesMainDetailManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake from this object's own RectTransform. Its rect height is the scroll distance
    /// past which ScrollbarValueChanged shows ScrollBarTop.
    /// </summary>
    private RectTransform DetailContent_rectTransform;
    /// <summary>
    /// This is the scrolled content. InitPanel and ScrollBarTop_click set its localPosition to
    /// zero, and the comment tab moves it to its own height minus 5. Awake reads its RectTransform
    /// without a null check, so it must be assigned.
    /// </summary>
    public GameObject BeautyglassesMainDetailContent;
    /// <summary>
    /// Holds the RectTransform of BeautyglassesMainDetailContent, taken in Awake.
    /// ScrollbarValueChanged compares its localPosition.y with this object's rect height on every
    /// scroll.
    /// </summary>
    private RectTransform DetailContent_parent_rectTransform;
    /// <summary>
    /// ScrollbarValueChanged shows it only while the description tab is selected, and
    /// CommentEventTrigger hides it whenever the comment tab opens.
    /// </summary>
    public GameObject ScrollBarTop;

    public Text first_title;
    public Text second_title;
    /// <summary>
    /// Shows the effective price through MainManager.Instance.PriceStyle at size 30. That is the
    /// promotion price, unless the promotion string is exactly "-1", in which case it is
    /// sale_price.
    /// </summary>
    public Text sale_price_true;
    /// <summary>
    /// Shows "￥" followed by the raw sale_price string. It is visible only when a promotion price
    /// exists and its string differs from sale_price.
    /// </summary>
    public Text sale_price_false;

    /// <summary>
    /// Container for the color swatches. Awake overwrites any inspector value with the parent of
    /// colorItem.
    /// </summary>
    public GameObject colorItemContent;
    /// <summary>
    /// Swatch template. Awake adds a ReqImageDownloadManager before cloning, so every clone carries
    /// one, and that component is how InitPanel later finds the clones.
    /// </summary>
    public GameObject colorItem;
    public GameObject colorPreviewItemContent;
    /// <summary>
    /// Preview-image template. Its clones are also named "colorItem", which is the name InitPanel
    /// matches when it empties colorPreviewItemContent.
    /// </summary>
    public GameObject colorPreviewItem;
    /// <summary>
    /// Texture captured from colorImgRawImage in Awake. InitPanel reapplies it, so each new product
    /// starts from this image instead of the previous product's download.
    /// </summary>
    public Texture colorImgRawImageTexture;
    public GameObject colorImgRawImage;

    /// <summary>
    /// Its first Text child receives the stock and sales wording from LoadDataForPanel and
    /// reqLanguageUpdate. InitPanel clears it without a null check.
    /// </summary>
    public GameObject StatisticsDataPanel;

    public GameObject PurchaseMethodPanel;
    /// <summary>
    /// Public purchase verdict. InitPanel, setSelectColorIndex and the stock checks set Purchase or
    /// MustNot, and ValueChanged_dropdown can also set Customized when a prescription falls outside
    /// the product's ranges.
    /// </summary>
    [HideInInspector]
    public BuyTypeManager BuyType = BuyTypeManager.Purchase;

    /// <summary>
    /// Shows only the lower degree limit, used for products whose system type is not NONE.
    /// reqLanguageUpdate rebuilds its text only while exactly one of this panel and LimitDataPanel
    /// is active.
    /// </summary>
    public GameObject LuminosityPanel;
    /// <summary>
    /// Shows the lower~upper degree range, used for products whose system type is NONE.
    /// </summary>
    public GameObject LimitDataPanel;

    /// <summary>
    /// Quantity selector. InitPanel shows it, and LoadDataForPanel hides it for products whose
    /// system type is not NONE.
    /// </summary>
    public GameObject selectNumber;
    /// <summary>
    /// Together with LeftEye_selectNumber, its text is parsed as an integer eye count in
    /// CollocationMonomerPriceAction. InitPanel resets both to "1".
    /// </summary>
    public Text RightEye_selectNumber;
    public Text LeftEye_selectNumber;

    public GameObject OptometryDataPanel;
    /// <summary>
    /// With FillIn on, ValueChanged_dropdown validates the dropdown captions. With WaitFor on,
    /// FillInOrWaitForChanger_func locks the dropdowns and allows a normal purchase.
    /// </summary>
    public Toggle OptometryData_FillIn;
    public Toggle OptometryData_WaitFor;
    /// <summary>
    /// Language last applied to the language-dependent texts. OnEnable compares it with the current
    /// language to catch changes made while the handler was unsubscribed.
    /// </summary>
    string language = "Chinese";

    /// <summary>
    /// Sphere dropdowns. ValueChanged_dropdown parses their captions as floats and checks them
    /// against rd_lower_limit and rd_upper_limit.
    /// </summary>
    public Dropdown RightEye_Degrees_dropdown;
    public Dropdown LeftEye_Degrees_dropdown;
    /// <summary>
    /// True when the astigmatism and axis dropdowns take part. LoadDataForPanel sets it for a
    /// NONE-type product whose customization is not "0". It gates the astigmatism checks and the
    /// locking or unlocking of those dropdowns.
    /// </summary>
    public bool has_cyl = false;

    /// <summary>
    /// Row holding the astigmatism and axis dropdowns. Everywhere in this class it is shown or
    /// hidden together with setting has_cyl.
    /// </summary>
    public GameObject LeftEye_RightEye_Cyl_Axis;
    public Dropdown RightEye_Astigmatism_dropdown;
    public Dropdown LeftEye_Astigmatism_dropdown;
    public Dropdown RightEye_Axial_dropdown;
    public Dropdown LeftEye_Axial_dropdown;

    /// <summary>
    /// Description tab button. Awake wires its click to DescribeEventTrigger and turns its
    /// underline on.
    /// </summary>
    public Button DescribeButton;
    /// <summary>
    /// Underline of the description tab: the first Image found at or under the button's Text. It is
    /// shown while that tab is selected.
    /// </summary>
    GameObject DescribeDownLine;
    /// <summary>
    /// True while the description tab is selected. ScrollbarValueChanged and ScrollBarTop_click act
    /// only while it is set.
    /// </summary>
    bool describeBool = true;
    public GameObject DescribePanel;
    /// <summary>
    /// Template for the lazily loaded description images. Awake gives it a ReqImageDownloadManager,
    /// leaves one clone named "describeItem" in DescribePanel, and hides the template.
    /// </summary>
    public GameObject DescribeItemClone;
    /// <summary>
    /// Container for the spec lines laid out by hand in two columns. Its LayoutElement.minHeight is
    /// set to the height the layout used.
    /// </summary>
    public GameObject productTxtList;
    /// <summary>
    /// Template Text for each spec line. Its anchored y is the starting y of the layout.
    /// </summary>
    public Text productTxt;

    /// <summary>
    /// Index of the next description image to load. ScrollbarValueChanged advances it by one per
    /// load.
    /// </summary>
    int describeIndex = 0;
    /// <summary>
    /// Turned on at the end of LoadDataForPanel and off once every description image has been
    /// requested. After that, reaching the bottom adds nothing more.
    /// </summary>
    bool IsStartLoadDescribe = false;

    /// <summary>
    /// While this is -10000, checkCommentLocalPosition has not yet sampled the content height. Any
    /// other value is the height from the previous tick.
    /// </summary>
    float target_height = -10000;

    /// <summary>
    /// Receives a reqCommentPanel call each time the comment tab opens.
    /// </summary>
    public CommentMainManager CommentMain;
    public Button CommentButton;
    /// <summary>
    /// Underline of the comment tab, found the same way as DescribeDownLine and hidden after Awake.
    /// </summary>
    GameObject CommentDownLine;
    public GameObject CommentPanel;

    /// <summary>
    /// Passed to CommentMain.reqCommentPanel each time the comment tab opens. InitPanel sets it
    /// back to true for every newly shown product.
    /// </summary>
    [HideInInspector]
    public bool resetReqComment = true;

    /// <summary>
    /// Awake and InitPanel use ShopCartButton without a null check. Every stock and prescription
    /// check below switches both buttons together.
    /// </summary>
    [Header("购买按钮")]
    public Button ShopCartButton;
    public Button PromptlyBuyItNowButton;

    /// <summary>
    /// System type copied from the product in LoadDataForPanel. NONE selects the prescription path,
    /// while TARSIER_TRUE and TARSIER_FALSE make ValueChanged_dropdown and
    /// FillInOrWaitForChanger_func return at once.
    /// </summary>
    [HideInInspector]
    public CommodityEntityForSystemTypeManager current_commodityItemForSystemType = CommodityEntityForSystemTypeManager.NONE;
    /// <summary>
    /// Index of the first left-dropdown option whose parsed text equals rd_lower_limit.
    /// LoadDataForPanel applies it to both sphere dropdowns, and it stays 0 when nothing matches.
    /// </summary>
    int sph_dropdown_index = 0;

    /// <summary>
    /// The panel's first child is the gift template. Awake hides it and leaves one clone named
    /// "giftEntityItem".
    /// </summary>
    [Header("赠品")]
    public Transform giftEntityPanel;
    GameObject giftEntity_item;
    /// <summary>
    /// Bundle section. The main product is listed first, then each collocation monomer with a
    /// toggle, a detail button and an attribute button, and finally the package totals.
    /// </summary>
    [Header("自由搭配")]
    public GameObject CollocationCombinationPanel;
    public RawImage CollocationSubjectRawImage;
    /// <summary>
    /// The RawImage's texture as set at Awake. It is put back before each thumbnail download, so
    /// the previous product's image does not linger.
    /// </summary>
    Texture CollocationSubjectTexture2D;
    public Text CollocationSubjectTitle;
    public Text CollocationSubject_promotion_sale_price_Text;
    public Text CollocationSubject_sale_price_Text;
    /// <summary>
    /// Parent of CollocationMonomerClone, found in Awake. Items named "collocationMonomerItem" are
    /// destroyed and recreated under it.
    /// </summary>
    Transform CollocationMonomer_parent;
    public GameObject CollocationMonomerClone;
    public Text CollocationMonomer_PackagePrice;
    public Text CollocationMonomer_SavingPrice;
    public Text CollocationMonomer_OriginalPrice;

    /// <summary>
    /// Index into commodityEntityDetail.colorArray of the color whose stock drives the statistics
    /// text and the sold-out state. LoadDataForPanel picks the first color in stock, and
    /// setSelectColorIndex overwrites it.
    /// </summary>
    [HideInInspector]
    public int select_color_index = 0;

    /// <summary>
    /// When its value is at or below 0.001, ScrollbarValueChanged loads the next description image.
    /// </summary>
    [Space(10)]
    public Scrollbar BeautyglassesMainDetailScrollbarVertical;


    /// <summary>
    /// Runs once when the component wakes. Each template block clones while the template is still
    /// active, so the clone starts active, and only then hides the template, so that only clones
    /// are visible.
    /// </summary>
    void Awake()
    {

        if (DescribeButton != null)
        {
            DescribeButton.onClick.AddListener(() => { DescribeEventTrigger(); });
            // GetComponentInChildren searches the Text's own GameObject and its descendants. The
            // button's Text therefore needs an Image at or under it, or this line throws.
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
            // Added to the template, so Instantiate copies it into every clone. InitPanel locates
            // the clones through this component.
            colorItem.AddComponent<ReqImageDownloadManager>();
            colorItemContent = colorItem.transform.parent.gameObject;
            // SetParent keeps the world transform by default, so localScale is forced back to one
            // after reparenting into the container.
            GameObject colorItemClone = GameObject.Instantiate(colorItem) as GameObject;
            colorItemClone.transform.SetParent(colorItemContent.transform);
            colorItemClone.GetComponent<RectTransform>().localScale = Vector3.one;
            colorItemClone.name = "colorItem";
            // Inactive objects are skipped by GetComponentsInChildren's default search. InitPanel
            // therefore never destroys the hidden template, even though it matches objects by
            // name.
            colorItem.SetActive(false);
        }

        if (colorPreviewItem != null)
        {
            colorPreviewItem.AddComponent<ReqImageDownloadManager>();
            colorPreviewItemContent = colorPreviewItem.transform.parent.gameObject;
            GameObject colorPreviewItemClone = GameObject.Instantiate(colorPreviewItem) as GameObject;
            colorPreviewItemClone.transform.SetParent(colorPreviewItemContent.transform);
            colorPreviewItemClone.GetComponent<RectTransform>().localScale = Vector3.one;
            colorPreviewItemClone.name = "colorItem";
            colorPreviewItem.SetActive(false);
        }

        if (colorImgRawImage != null)
        {
            // Read before the download component is added. InitPanel restores this texture for
            // each new product.
            colorImgRawImageTexture = colorImgRawImage.GetComponent<RawImage>().texture;
            colorImgRawImage.AddComponent<ReqImageDownloadManager>();
        }

        if (DescribePanel != null && DescribeItemClone != null)
        {
            DescribeItemClone.AddComponent<ReqImageDownloadManager>();
            // This clone named "describeItem" is destroyed again by InitPanel. After that,
            // description items come only from ScrollbarValueChanged.
            GameObject DescribeItem = GameObject.Instantiate(DescribeItemClone) as GameObject;
            DescribeItem.transform.SetParent(DescribePanel.transform);
            DescribeItem.GetComponent<RectTransform>().localScale = Vector3.one;
            DescribeItem.name = "describeItem";
            DescribeItemClone.SetActive(false);
        }

        // The cart button stays hidden until LoadDataForPanel decides the product can go to the
        // cart.
        ShopCartButton.gameObject.SetActive(false);

        if (giftEntityPanel != null)
        {
            // The panel is switched on around the cloning and off afterwards. LoadDataForPanel
            // reactivates it only when the product has a gift array.
            giftEntityPanel.gameObject.SetActive(true);
            giftEntity_item = giftEntityPanel.GetChild(0).gameObject;
            GameObject giftEntityItemClone = GameObject.Instantiate(giftEntity_item) as GameObject;
            giftEntityItemClone.transform.SetParent(giftEntityPanel);
            giftEntityItemClone.GetComponent<RectTransform>().localScale = Vector3.one;
            giftEntityItemClone.name = "giftEntityItem";
            giftEntity_item.SetActive(false);
            giftEntityPanel.gameObject.SetActive(false);
        }

        if (CollocationSubjectRawImage != null)
        {
            // Keeps the texture assigned in the editor, for reuse before each thumbnail download.
            CollocationSubjectTexture2D = CollocationSubjectRawImage.texture;
        }
        if (CollocationMonomerClone != null)
        {
            CollocationMonomer_parent = CollocationMonomerClone.transform.parent;
            // The template is hidden, and LoadDataForPanel activates each instance it creates from
            // it.
            CollocationMonomerClone.gameObject.SetActive(false);
        }


        // Both RectTransforms are cached here for the comparison ScrollbarValueChanged makes on
        // every scroll.
        DetailContent_rectTransform = GetComponent<RectTransform>();
        DetailContent_parent_rectTransform = BeautyglassesMainDetailContent.GetComponent<RectTransform>();
    }

    void Start()
    {

    }

    /// <summary>
    /// 请求显示
    /// </summary>
    public void reqBeautyglassesMainDetailPanel()
    {
        // Order matters. InitPanel empties what the previous product built, LoadDataForPanel only
        // adds and shows, and DescribeEventTrigger then selects the description tab and cancels
        // any pending comment repositioning.
        InitPanel();
        LoadDataForPanel();
        DescribeEventTrigger();
    }


    /// <summary>
    /// Restores every widget to a neutral state without reading product data. LoadDataForPanel
    /// depends on this having run first, because it never removes old swatches, previews, spec
    /// lines or description images itself.
    /// </summary>
    void InitPanel()
    {
        describeBool = true;

        ShopCartButton.gameObject.SetActive(false);
        ShopCartButton.interactable = true;

        BuyType = BuyTypeManager.Purchase;
        PromptlyBuyItNowButton.interactable = true;
        {
            // The LanguageText keeps the key and default, so a later language change can relabel
            // the button. The Text is also set directly, so the label is right immediately.
            LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
            PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.BuyItNow";
            PromptlyBuyItNowButton_LanguageText.InitializeValue = "立即购买";
            Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
            PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
            PromptlyBuyItNowButton_Text.color = Color.white;
        }

        // Stays NONE until LoadDataForPanel copies the product's own system type.
        current_commodityItemForSystemType = CommodityEntityForSystemTypeManager.NONE;

        describeIndex = 0;
        // With loading switched off, scrolling during the reset adds no description images until
        // LoadDataForPanel turns loading back on.
        IsStartLoadDescribe = false;

        sph_dropdown_index = 0;

        // Scrolls the content back to the top.
        if (BeautyglassesMainDetailContent != null)
            BeautyglassesMainDetailContent.GetComponent<RectTransform>().localPosition = Vector3.zero;

        // Both titles get a fixed text until LoadDataForPanel overwrites them. The second title's
        // parent is shown again because LoadDataForPanel hides it for products without a second
        // title.
        if (first_title != null)
            first_title.text = "Aurelio";

        if (second_title != null)
        {
            second_title.transform.parent.gameObject.SetActive(true);
            second_title.text = "Aurelio";
        }

        // A zero price in rich text, with the integer part at size 30.
        if (sale_price_true != null)
            sale_price_true.text = "￥<size='30'>0</size>.00";

        if (sale_price_false != null)
        {
            sale_price_false.text = "￥0.00";
            sale_price_false.gameObject.SetActive(false);
        }

        if (giftEntityPanel != null)
            giftEntityPanel.gameObject.SetActive(false);


        if (colorItemContent != null)
        {
            // Only active clones named "colorItem" are returned and destroyed, never the hidden
            // template. DestroyImmediate removes them before LoadDataForPanel adds the new
            // swatches in the same call chain.
            ReqImageDownloadManager[] reqImageDownloadManager_array = colorItemContent.GetComponentsInChildren<ReqImageDownloadManager>();
            if (reqImageDownloadManager_array != null)
            {
                for (int i = 0; i < reqImageDownloadManager_array.Length; i++)
                {
                    if (reqImageDownloadManager_array[i].gameObject.name == "colorItem")
                        GameObject.DestroyImmediate(reqImageDownloadManager_array[i].gameObject);
                }
            }
            // Scrolls the swatch strip back to its start.
            colorItemContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
        if (colorPreviewItemContent != null)
        {
            // The same cleanup for preview images, whose clones are also named "colorItem".
            ReqImageDownloadManager[] reqImageDownloadManager_array = colorPreviewItemContent.GetComponentsInChildren<ReqImageDownloadManager>();
            if (reqImageDownloadManager_array != null)
            {
                for (int i = 0; i < reqImageDownloadManager_array.Length; i++)
                {
                    if (reqImageDownloadManager_array[i].gameObject.name == "colorItem")
                        GameObject.DestroyImmediate(reqImageDownloadManager_array[i].gameObject);
                }
            }
            colorPreviewItemContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
        if (colorImgRawImage != null)
        {
            colorImgRawImage.GetComponent<RawImage>().texture = colorImgRawImageTexture;
        }


        // Cleared here, then rebuilt from the stock and sales data by LoadDataForPanel.
        StatisticsDataPanel.GetComponentInChildren<Text>().text = string.Empty;

        // Section panels start hidden. LoadDataForPanel shows the ones that fit the product's
        // system type.
        if (PurchaseMethodPanel != null)
            PurchaseMethodPanel.SetActive(false);

        if (LuminosityPanel != null)
            LuminosityPanel.SetActive(false);
        if (LimitDataPanel != null)
            LimitDataPanel.SetActive(false);

        if (selectNumber != null)
            selectNumber.SetActive(true);

        if (OptometryDataPanel != null)
            OptometryDataPanel.SetActive(true);
        // FillIn becomes the selected mode. isOn is written only when it is off, and changing it
        // invokes the toggle's onValueChanged listeners.
        if (OptometryData_FillIn != null)
        {
            if (!OptometryData_FillIn.isOn)
                OptometryData_FillIn.isOn = true;
        }

        if (RightEye_selectNumber != null)
            RightEye_selectNumber.text = "1";

        if (LeftEye_selectNumber != null)
            LeftEye_selectNumber.text = "1";

        // Each dropdown is unlocked and returned to option 0. The value is written only when it
        // differs, since setting a new value invokes onValueChanged.
        RightEye_Degrees_dropdown.interactable = true;
        if (RightEye_Degrees_dropdown.value != 0)
            RightEye_Degrees_dropdown.value = 0;
        LeftEye_Degrees_dropdown.interactable = true;
        if (LeftEye_Degrees_dropdown.value != 0)
            LeftEye_Degrees_dropdown.value = 0;

        // has_cyl starts false. For NONE-type products, LoadDataForPanel sets it from
        // customization.
        has_cyl = false;
        RightEye_Astigmatism_dropdown.interactable = true;
        if (RightEye_Astigmatism_dropdown.value != 0)
            RightEye_Astigmatism_dropdown.value = 0;
        LeftEye_Astigmatism_dropdown.interactable = true;
        if (LeftEye_Astigmatism_dropdown.value != 0)
            LeftEye_Astigmatism_dropdown.value = 0;

        RightEye_Axial_dropdown.interactable = true;
        if (RightEye_Axial_dropdown.value != 0)
            RightEye_Axial_dropdown.value = 0;
        LeftEye_Axial_dropdown.interactable = true;
        if (LeftEye_Axial_dropdown.value != 0)
            LeftEye_Axial_dropdown.value = 0;

        if (LeftEye_RightEye_Cyl_Axis != null)
            LeftEye_RightEye_Cyl_Axis.SetActive(false);


        if (CollocationCombinationPanel != null)
            CollocationCombinationPanel.gameObject.SetActive(false);

        if (productTxtList != null)
        {
            // productTxtList is activated first, because a search without includeInactive finds
            // nothing under an inactive object. The template's text is cleared and the template
            // hidden again, so the search below returns only the "productTxtItem" clones.
            productTxtList.SetActive(true);
            productTxt.gameObject.SetActive(true);
            productTxt.text = string.Empty;
            productTxt.gameObject.SetActive(false);
            Text[] productTxt_array = productTxtList.GetComponentsInChildren<Text>();
            if (productTxt_array != null)
            {
                for (int i = 0; i < productTxt_array.Length; i++)
                {
                    if (productTxt_array[i].gameObject.name == "productTxtItem")
                        GameObject.DestroyImmediate(productTxt_array[i].gameObject);
                }
            }
            // minHeight goes back to 0 so the hidden list takes no space. LoadDataForPanel sets it
            // again from the laid-out height.
            productTxtList.GetComponent<LayoutElement>().minHeight = 0;
            productTxtList.SetActive(false);
        }

        if (DescribePanel != null)
        {
            // Activated for the same reason as productTxtList: the search below sees only active
            // children, and the describeItem clones must be found to be destroyed.
            DescribePanel.SetActive(true);
            ReqImageDownloadManager[] reqImageDownloadManager_array = DescribePanel.GetComponentsInChildren<ReqImageDownloadManager>();
            if (reqImageDownloadManager_array != null)
            {
                for (int i = 0; i < reqImageDownloadManager_array.Length; i++)
                {
                    if (reqImageDownloadManager_array[i].gameObject.name == "describeItem")
                        GameObject.DestroyImmediate(reqImageDownloadManager_array[i].gameObject);
                }
            }
        }
        // The comment panel is hidden here. DescribeEventTrigger, which runs after
        // LoadDataForPanel, shows the description panel.
        if (CommentPanel != null)
            CommentPanel.SetActive(false);
        resetReqComment = true;
    }



    /// <summary>
    /// The handler is removed in OnDisable, so a language change made while disabled is caught here
    /// by comparing with the stored language. That comparison happens only when
    /// LanguageProperties.hasInstance is true.
    /// </summary>
    void OnEnable()
    {
        LanguageCore.reqLanguageUpdate += reqLanguageUpdate;
        if (LanguageProperties.hasInstance && language != LanguageCore.Instance.Language.language)
            reqLanguageUpdate();
    }
    /// <summary>
    /// Rebuilds the two texts that join LanguageHelper strings with product numbers: the limit line
    /// and the statistics line. The purchase button labels are not touched here.
    /// </summary>
    void reqLanguageUpdate()
    {
        language = LanguageCore.Instance.Language.language;

        CommodityEntity_Beautyglasses commodityEntity_Beautyglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Beautyglasses;
        // Runs only when exactly one of LimitDataPanel and LuminosityPanel is active, which holds
        // once LoadDataForPanel has laid out a product. When both are hidden, as right after
        // InitPanel, the limit text is not rebuilt.
        if ((LimitDataPanel.activeSelf && !LuminosityPanel.activeSelf) || (!LimitDataPanel.activeSelf && LuminosityPanel.activeSelf))
        {
            // A NONE-type product gets its range in LimitDataPanel. Any other type gets only the
            // lower limit, in LuminosityPanel.
            if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE ||
            current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
            {
                if (LuminosityPanel != null)
                    LuminosityPanel.SetActive(false);
                if (LimitDataPanel != null)
                {
                    if (!LimitDataPanel.activeSelf)
                        LimitDataPanel.SetActive(true);
                }
                if (commodityEntity_Beautyglasses != null && commodityEntity_Beautyglasses.customization == "0")
                {
                    // The range text is the language prefix, the lower limit, "~" and the upper
                    // limit, where a limit equal to 10000 prints " / ". Example: limits -8 and 0
                    // give prefix + "-8~0", and a lower limit of 10000 gives prefix + " / ~0".
                    LimitDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (commodityEntity_Beautyglasses.rd_lower_limit != 10000 ? commodityEntity_Beautyglasses.rd_lower_limit + string.Empty : " / ")
                    + "~" + (commodityEntity_Beautyglasses.rd_upper_limit != 10000 ? commodityEntity_Beautyglasses.rd_upper_limit + string.Empty : " / ");
                }
                else
                {
                    // When customization is not "0", the same range gets
                    // LanguageHelper.GetLanguage(105) appended.
                    LimitDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (commodityEntity_Beautyglasses.rd_lower_limit != 10000 ? commodityEntity_Beautyglasses.rd_lower_limit + string.Empty : " / ")
                    + "~" + (commodityEntity_Beautyglasses.rd_upper_limit != 10000 ? commodityEntity_Beautyglasses.rd_upper_limit + string.Empty : " / ") + LanguageHelper.GetLanguage(105);
                }
            }
            else
            {
                if (LuminosityPanel != null)
                {
                    if (!LuminosityPanel.activeSelf)
                        LuminosityPanel.SetActive(true);
                }
                LuminosityPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (commodityEntity_Beautyglasses.rd_lower_limit != 10000 ? commodityEntity_Beautyglasses.rd_lower_limit + string.Empty : " / ");
                if (LimitDataPanel != null)
                    LimitDataPanel.SetActive(false);
            }
        }

        if (commodityEntity_Beautyglasses != null)
        {
            // Statistics line for the selected color. Stock -1 prints " - " in place of a number,
            // and with sellCountActive the sales count comes first, followed by two spaces.
            // Example: sell_count 12 and stock 5 give GetLanguage(80) + "12  " + GetLanguage(81) +
            // "5". An empty or out-of-range color list also prints " - ".
            if (commodityEntity_Beautyglasses.commodityEntityDetail.colorArray != null && commodityEntity_Beautyglasses.commodityEntityDetail.colorArray.Count != 0 &&
            select_color_index < commodityEntity_Beautyglasses.commodityEntityDetail.colorArray.Count)
            {
                if (commodityEntity_Beautyglasses.commodityEntityDetail.colorArray[select_color_index].stock != -1)
                {
                    if (!MainManager.Instance.sellCountActive)
                    {
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + commodityEntity_Beautyglasses.commodityEntityDetail.colorArray[select_color_index].stock;
                    }
                    else
                    {
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + commodityEntity_Beautyglasses.sell_count + "  " +
                        LanguageHelper.GetLanguage(81) + commodityEntity_Beautyglasses.commodityEntityDetail.colorArray[select_color_index].stock;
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
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + commodityEntity_Beautyglasses.sell_count + "  " +
                        LanguageHelper.GetLanguage(81) + " - ";
                    }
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
                    StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + commodityEntity_Beautyglasses.sell_count + "  " +
                    LanguageHelper.GetLanguage(81) + " - ";
                }
            }
        }
    }
    /// <summary>
    /// Unsubscribes, so a disabled panel receives no language updates. OnEnable catches up when the
    /// panel is enabled again.
    /// </summary>
    void OnDisable()
    {
        LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
    }
    /// <summary>
    /// Fills the panel from MainManager.Instance.CommodityEntity when the detail type is
    /// BeautyContactLenses. It ends by calling ValueChanged_dropdown, so the buttons reflect the
    /// preset dropdowns and the chosen color's stock.
    /// </summary>
    void LoadDataForPanel()
    {
        // Reset before the color loop, which moves it to the first color in stock.
        select_color_index = 0;

        // Stored so that OnEnable does not rebuild the language texts that are about to be built
        // here.
        language = LanguageCore.Instance.Language.language;
        if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.BeautyContactLenses)
        {
            CommodityEntity_Beautyglasses CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Beautyglasses;
            if (CommodityEntity != null)
            {
                // Copied first, because every later section branches on it.
                current_commodityItemForSystemType = CommodityEntity.commodityEntity_SystemType;
                // The title is trimmed, then each ASCII space becomes an ideographic space
                // (U+3000). The same treatment is used for every title on the page.
                if (first_title != null)
                    first_title.text = CommodityEntity.first_title.Trim().Replace(" ", "　");
                if (second_title != null)
                {
                    if (CommodityEntity.second_title != null && CommodityEntity.second_title.Trim() != string.Empty)
                        second_title.text = CommodityEntity.second_title.Trim().Replace(" ", "　");
                    else
                        second_title.transform.parent.gameObject.SetActive(false);
                }
                // Prices are strings. A promotion price of exactly "-1" falls back to sale_price.
                if (CommodityEntity.promotion_sale_price != "-1")
                {
                    if (sale_price_true != null)
                        sale_price_true.text = MainManager.Instance.PriceStyle(CommodityEntity.promotion_sale_price, 30);
                    // The comparison is on the raw strings, so any textual difference, even "99"
                    // against "99.0", shows sale_price beside the promotion price.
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
                        sale_price_false.gameObject.SetActive(false);
                }

                // The panel is shown whenever entityGiftArray is non-null, even when it is empty.
                // Old entries are removed from the last child backwards, since destroying a child
                // shifts the indices of the children after it.
                if (CommodityEntity.entityGiftArray != null && giftEntityPanel != null && giftEntity_item != null)
                {
                    giftEntityPanel.gameObject.SetActive(true);
                    for (int i = giftEntityPanel.childCount - 1; i >= 0; i--)
                    {
                        if (giftEntityPanel.GetChild(i).gameObject.name == "giftEntityItem")
                            GameObject.DestroyImmediate(giftEntityPanel.GetChild(i).gameObject);
                    }
                    // One Text clone per gift string, named "giftEntityItem" so the next load
                    // removes it.
                    for (int i = 0; i < CommodityEntity.entityGiftArray.Length; i++)
                    {
                        GameObject giftEntityItemClone = GameObject.Instantiate(giftEntity_item) as GameObject;
                        giftEntityItemClone.SetActive(true);
                        giftEntityItemClone.GetComponent<Text>().text = CommodityEntity.entityGiftArray[i];
                        giftEntityItemClone.transform.SetParent(giftEntityPanel);
                        giftEntityItemClone.GetComponent<RectTransform>().localScale = Vector3.one;
                        giftEntityItemClone.name = "giftEntityItem";
                    }
                }

                // Color choice: the first color whose stock is neither -1 nor 0 becomes
                // select_color_index. If there is none, select_color_index stays 0 and the first
                // swatch is still marked. Example: stocks 0, -1, 3, 7 select index 2.
                DetatilColorItemManager selectColorItemManager = null;
                bool item_hasStock = false;
                if (colorItem != null && colorItemContent != null)
                {
                    List<CommodityEntityDetailColorManager> colorArray = CommodityEntity.commodityEntityDetail.colorArray;
                    if (colorArray != null)
                    {
                        for (int i = 0; i < colorArray.Count; i++)
                        {
                            // Each swatch is activated explicitly, since the template it is cloned
                            // from is hidden.
                            GameObject colorItemClone = GameObject.Instantiate(colorItem) as GameObject;
                            colorItemClone.SetActive(true);
                            colorItemClone.transform.SetParent(colorItemContent.transform);
                            colorItemClone.GetComponent<RectTransform>().localScale = Vector3.one;
                            colorItemClone.name = "colorItem";

                            ReqImageDownloadManager colorItem_reqImageDownloadManager = colorItemClone.GetComponent<ReqImageDownloadManager>();
                            // KeyIndex is the color index as a string. The download coroutine runs
                            // on this component, not on the swatch.
                            colorItem_reqImageDownloadManager.KeyIndex = i + string.Empty;
                            colorItem_reqImageDownloadManager.ImageUrl = colorArray[i].color_img;
                            StartCoroutine(colorItem_reqImageDownloadManager.ReqImageDownload(false, false, 0, 0));

                            // The component is optional. When present, the swatch gets the shared
                            // image and containers, its own color entry, the product's title,
                            // sales count and try_on value, and its index; a prefab without it
                            // gets none of these.
                            DetatilColorItemManager colorItemManager = colorItemClone.GetComponent<DetatilColorItemManager>();
                            if (colorItemManager != null)
                            {
                                colorItemManager.colorImgRawImage = colorImgRawImage;
                                colorItemManager.colorItemContent = colorItemContent;
                                colorItemManager.colorPreviewItemContent = colorPreviewItemContent;
                                colorItemManager.colorItemArray = colorArray[i];
                                colorItemManager.colorPreviewItemClone = colorPreviewItem;

                                colorItemManager.first_title = CommodityEntity.first_title;
                                colorItemManager.sell_count = CommodityEntity.sell_count;
                                colorItemManager.try_on = CommodityEntity.try_on;

                                colorItemManager.color_index = i;
                                colorItemManager.classificationTypeManager = ClassificationTypeManager.BeautyContactLenses;
                            }

                            // Stock -1 counts as not in stock here, although the statistics text
                            // prints it as " - ".
                            if (colorArray[i].stock != -1 && colorArray[i].stock != 0)
                            {
                                if (!item_hasStock)
                                {
                                    select_color_index = i;
                                    selectColorItemManager = colorItemManager;
                                    item_hasStock = true;
                                }
                            }
                            else
                            {
                                if (i == 0)
                                {
                                    selectColorItemManager = colorItemManager;
                                }
                            }

                            // Previews are built only once, after the last swatch, when
                            // select_color_index is final, from that color's
                            // color_preview_imgArray.
                            if (i == colorArray.Count - 1)
                            {
                                if (colorPreviewItem != null && colorPreviewItemContent != null)
                                {
                                    List<string> colorPreviewImgArray = colorArray[select_color_index].color_preview_imgArray;

                                    // A non-blank sku_code is appended to the first title in red
                                    // rich text, after a spaced dash.
                                    if (colorArray[select_color_index].sku_code != null && colorArray[select_color_index].sku_code.Trim() != string.Empty)
                                    {
                                        if (first_title != null)
                                            first_title.text = CommodityEntity.first_title.Trim().Replace(" ", "　") + "　-　<color=red>" + colorArray[select_color_index].sku_code + "</color>";
                                    }

                                    // Marks the chosen swatch. SelectTrueSprite is applied only
                                    // when the swatch defines one.
                                    if (selectColorItemManager != null)
                                    {
                                        if (selectColorItemManager.SelectTrueSprite != null)
                                        {
                                            selectColorItemManager.gameObject.GetComponentInChildren<Image>().sprite = selectColorItemManager.SelectTrueSprite;
                                        }
                                        selectColorItemManager.currentSelect = true;
                                    }

                                    if (colorPreviewImgArray != null)
                                    {
                                        // Each preview is named "colorItem", the name InitPanel
                                        // removes from colorPreviewItemContent.
                                        for (int j = 0; j < colorPreviewImgArray.Count; j++)
                                        {
                                            GameObject colorPreviewItemClone = GameObject.Instantiate(colorPreviewItem) as GameObject;
                                            colorPreviewItemClone.SetActive(true);
                                            colorPreviewItemClone.transform.SetParent(colorPreviewItemContent.transform);
                                            colorPreviewItemClone.GetComponent<RectTransform>().localScale = Vector3.one;
                                            colorPreviewItemClone.name = "colorItem";
                                            ReqImageDownloadManager colorPreviewItemClone_reqImageDownloadManager = colorPreviewItemClone.GetComponent<ReqImageDownloadManager>();
                                            colorPreviewItemClone_reqImageDownloadManager.KeyIndex = j + string.Empty;
                                            colorPreviewItemClone_reqImageDownloadManager.ImageUrl = colorPreviewImgArray[j];

                                            DetatilColorItemManager colorPreviewItemClone_reqImageDownloadManager_detatilColorItemManager = colorPreviewItemClone.GetComponent<DetatilColorItemManager>();
                                            if (colorPreviewItemClone_reqImageDownloadManager_detatilColorItemManager != null)
                                            {
                                                colorPreviewItemClone_reqImageDownloadManager_detatilColorItemManager.colorImgRawImage = colorImgRawImage;
                                            }

                                            StartCoroutine(colorPreviewItemClone_reqImageDownloadManager.ReqImageDownload(false, false, 0, 0));
                                            if (colorImgRawImage != null)
                                            {
                                                // The first preview gets the selected sprite. Its
                                                // URL is also loaded into the main colorImgRawImage,
                                                // with KeyIndex "0".
                                                if (j == 0)
                                                {
                                                    if (colorPreviewItemClone_reqImageDownloadManager_detatilColorItemManager != null)
                                                    {
                                                        if (colorPreviewItemClone_reqImageDownloadManager_detatilColorItemManager.SelectTrueSprite != null)
                                                            colorPreviewItemClone.gameObject.GetComponentInChildren<Image>().sprite = colorPreviewItemClone_reqImageDownloadManager_detatilColorItemManager.SelectTrueSprite;
                                                    }

                                                    ReqImageDownloadManager colorImgRawImage_reqImageDownloadManager = colorImgRawImage.GetComponent<ReqImageDownloadManager>();
                                                    colorImgRawImage_reqImageDownloadManager.KeyIndex = j + string.Empty;
                                                    colorImgRawImage_reqImageDownloadManager.ImageUrl = colorPreviewImgArray[j];
                                                    StartCoroutine(colorImgRawImage_reqImageDownloadManager.ReqImageDownload(false, false, 0, 0));

                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                // The same statistics rules as in reqLanguageUpdate, built here for the first time
                // for the chosen color.
                if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 &&
                            select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count)
                {
                    if (CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock != -1)
                    {
                        if (!MainManager.Instance.sellCountActive)
                        {
                            StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock;
                        }
                        else
                        {
                            StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + CommodityEntity.sell_count + "  " +
                            LanguageHelper.GetLanguage(81) + CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock;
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

                // Presets both sphere dropdowns only when neither limit is 10000 and the lower
                // limit is not 0. The first option of the left dropdown whose text parses to
                // rd_lower_limit gives the index. Example: options "0.00", "-0.25", "-0.50" with a
                // lower limit of -0.5 give index 2.
                if (CommodityEntity.rd_lower_limit != 10000 && CommodityEntity.rd_upper_limit != 10000)
                {
                    if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE ||
                        current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                    {
                        if (CommodityEntity.rd_lower_limit != 0)
                        {
                            List<Dropdown.OptionData> dropdown_OptionData_array = LeftEye_Degrees_dropdown.options;
                            if (dropdown_OptionData_array != null)
                            {
                                for (int i = 0; i < dropdown_OptionData_array.Count; i++)
                                {
                                    float value = 10000;
                                    // float.TryParse writes 0 when parsing fails, so an
                                    // unparseable option reads as 0. The guard that the lower
                                    // limit is not 0 keeps such an option from matching.
                                    float.TryParse(dropdown_OptionData_array[i].text.Trim(), out value);
                                    if (value != 10000)
                                    {
                                        if (value == CommodityEntity.rd_lower_limit)
                                        {
                                            sph_dropdown_index = i;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Both eyes get the same index, and it stays 0 when nothing matched.
                            // Writing a different value invokes each dropdown's onValueChanged.
                            LeftEye_Degrees_dropdown.value = sph_dropdown_index;
                            RightEye_Degrees_dropdown.value = sph_dropdown_index;

                        }
                    }
                }

                // For a NONE-type product, the prescription input, the cart button and the range
                // panel are shown. The purchase method panel appears only when the main system is
                // TARSIER_A or TARSIER_B.
                if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE ||
                    current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                {
                    if (OptometryDataPanel != null && !OptometryDataPanel.activeSelf)
                        OptometryDataPanel.SetActive(true);

                    ShopCartButton.gameObject.SetActive(true);
                    // interactable is written only while the button is active and enabled in the
                    // hierarchy. The same guard is repeated at every cart update below.
                    if (ShopCartButton.isActiveAndEnabled)
                        ShopCartButton.interactable = true;
                    bool _system_tarsier = (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A ||
                            MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B);
                    if (_system_tarsier)
                    {
                        if (PurchaseMethodPanel != null)
                        {
                            if (!PurchaseMethodPanel.activeSelf)
                                PurchaseMethodPanel.SetActive(true);

                        }
                    }
                    else
                    {
                        if (PurchaseMethodPanel != null)
                            PurchaseMethodPanel.SetActive(false);
                    }

                    if (LuminosityPanel != null)
                        LuminosityPanel.SetActive(false);
                    if (LimitDataPanel != null)
                    {
                        if (!LimitDataPanel.activeSelf)
                            LimitDataPanel.SetActive(true);
                    }
                    // customization "0" keeps the astigmatism row hidden and has_cyl false. Any
                    // other value shows the row, sets has_cyl and appends GetLanguage(105) to the
                    // range text.
                    if (CommodityEntity.customization == "0")
                    {
                        if (LimitDataPanel != null)
                        {
                            LimitDataPanel.SetActive(true);
                            LimitDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (CommodityEntity.rd_lower_limit != 10000 ? CommodityEntity.rd_lower_limit + string.Empty : " / ")
                            + "~" + (CommodityEntity.rd_upper_limit != 10000 ? CommodityEntity.rd_upper_limit + string.Empty : " / ");
                        }
                        has_cyl = false;
                        if (LeftEye_RightEye_Cyl_Axis != null)
                            LeftEye_RightEye_Cyl_Axis.SetActive(false);
                    }
                    else
                    {
                        if (LimitDataPanel != null)
                        {
                            LimitDataPanel.SetActive(true);
                            LimitDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (CommodityEntity.rd_lower_limit != 10000 ? CommodityEntity.rd_lower_limit + string.Empty : " / ")
                            + "~" + (CommodityEntity.rd_upper_limit != 10000 ? CommodityEntity.rd_upper_limit + string.Empty : " / ") + LanguageHelper.GetLanguage(105);
                        }
                        has_cyl = true;
                        if (LeftEye_RightEye_Cyl_Axis != null)
                            LeftEye_RightEye_Cyl_Axis.SetActive(true);
                    }



                    // The bundle section appears only when there is at least one collocation
                    // monomer. The main product's thumbnail, title and price come first, and the
                    // RawImage shows the Awake texture until reqDownloadImage's callback replaces
                    // it.
                    if (CommodityEntity.collocationMonomer != null && CommodityEntity.collocationMonomer.Count >= 1 && CollocationCombinationPanel != null)
                    {
                        CollocationCombinationPanel.gameObject.SetActive(true);
                        if (CollocationSubjectTexture2D != null)
                        {
                            CollocationSubjectRawImage.texture = CollocationSubjectTexture2D;
                        }
                        MainManager.Instance.resourceManager.reqDownloadImage(CommodityEntity.thumb_img, (Texture2D texture) =>
                        {
                            CollocationSubjectRawImage.texture = texture;
                        }, true, 8);

                        if (CollocationSubjectTitle != null)
                            CollocationSubjectTitle.text = CommodityEntity.first_title.Trim().Replace(" ", "　");
                        // The same price rule as the page header, at size 32: the promotion price
                        // unless it is "-1", and the second price only when the strings differ.
                        if (CommodityEntity.promotion_sale_price != "-1")
                        {
                            if (CollocationSubject_promotion_sale_price_Text != null)
                                CollocationSubject_promotion_sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.promotion_sale_price, 32);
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
                                    CollocationSubject_sale_price_Text.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            if (CollocationSubject_promotion_sale_price_Text != null)
                                CollocationSubject_promotion_sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.sale_price, 32);
                            if (CollocationSubject_sale_price_Text != null)
                                CollocationSubject_sale_price_Text.gameObject.SetActive(false);
                        }

                        // Previous items are destroyed from the last child backwards, and the list
                        // scrolls back to its start.
                        for (int i = CollocationMonomer_parent.childCount - 1; i >= 0; i--)
                        {
                            if (CollocationMonomer_parent.GetChild(i).gameObject.name == "collocationMonomerItem")
                                GameObject.DestroyImmediate(CollocationMonomer_parent.GetChild(i).gameObject);
                        }
                        CollocationMonomer_parent.localPosition = Vector3.zero;

                        for (int i = 0; i < CommodityEntity.collocationMonomer.Count; i++)
                        {
                            // A for loop shares one variable i across all iterations, so the
                            // lambdas below capture this per-iteration copy. Capturing i directly
                            // would make every button and toggle use the final count.
                            int index = i;
                            GameObject item = GameObject.Instantiate<GameObject>(CollocationMonomerClone);
                            item.SetActive(true);
                            item.transform.SetParent(CollocationMonomer_parent);
                            item.GetComponent<RectTransform>().localScale = Vector3.one;
                            item.name = "collocationMonomerItem";
                            MainManager.Instance.resourceManager.reqDownloadImage(CommodityEntity.collocationMonomer[i].thumb_img, (Texture2D texture) =>
                            {
                                // Each Find path must exist in CollocationMonomerClone's
                                // hierarchy. Find returns null for a missing path, and the
                                // GetComponent call on it then throws.
                                item.transform.Find("MonomerCloneClone/CollocationMonomerImage").GetComponent<RawImage>().texture = texture;
                            }, true, 8);
                            // The detail button sends this item's monomer to
                            // dataBaseInteractiveManager.reqCollocationMonomerProductDetails.
                            item.transform.Find("MonomerCloneClone/CollocationMonomerImage/CollocationMonomer_Details").GetComponent<Button>().onClick.AddListener(() =>
                            {
                                MainManager.Instance.dataBaseInteractiveManager.reqCollocationMonomerProductDetails(CommodityEntity.collocationMonomer[index]);
                            });

                            item.transform.Find("MonomerCloneClone/CollocationMonomerMainTitleText").GetComponent<Text>().text = CommodityEntity.collocationMonomer[i].first_title.Trim().Replace(" ", "　");

                            // The subtitle depends on the monomer type. None, Myopiaglasses and
                            // Functionalglasses show three ranges (GetLanguage 201, 202 and 203),
                            // but only when has_data is set. Transparentglasses and Beautyglasses
                            // show one range, Lens always shows three, and other types keep the
                            // template text. Limits of 10000 print " / ".
                            if (CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_None ||
                                CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                                CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                            {
                                if (CommodityEntity.collocationMonomer[i].has_data)
                                {
                                    item.transform.Find("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text = LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[i].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_lower_limit + string.Empty : " / ")
                                     + "~" + (CommodityEntity.collocationMonomer[i].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_upper_limit + string.Empty : " / ") +
                                     "," + LanguageHelper.GetLanguage(202) + (CommodityEntity.collocationMonomer[i].as_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].as_lower_limit + string.Empty : " / ")
                                   + "~" + (CommodityEntity.collocationMonomer[i].as_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].as_upper_limit + string.Empty : " / ")
                                               + "," + LanguageHelper.GetLanguage(203) + (CommodityEntity.collocationMonomer[i].axial_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].axial_lower_limit + string.Empty : " / ")
                                   + "~" + (CommodityEntity.collocationMonomer[i].axial_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].axial_upper_limit + string.Empty : " / ");
                                }
                            }
                            else if (CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                           CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                            {
                                item.transform.Find("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text = LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[i].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_lower_limit + string.Empty : " / ")
                                + "~" + (CommodityEntity.collocationMonomer[i].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_upper_limit + string.Empty : " / ");
                            }
                            else if (CommodityEntity.collocationMonomer[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                item.transform.Find("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text = LanguageHelper.GetLanguage(201) + (CommodityEntity.collocationMonomer[i].rd_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_lower_limit + string.Empty : " / ")
                                + "~" + (CommodityEntity.collocationMonomer[i].rd_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].rd_upper_limit + string.Empty : " / ") +
                                "," + LanguageHelper.GetLanguage(202) + (CommodityEntity.collocationMonomer[i].as_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].as_lower_limit + string.Empty : " / ")
                              + "~" + (CommodityEntity.collocationMonomer[i].as_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].as_upper_limit + string.Empty : " / ")
                                          + "," + LanguageHelper.GetLanguage(203) + (CommodityEntity.collocationMonomer[i].axial_lower_limit != 10000 ? CommodityEntity.collocationMonomer[i].axial_lower_limit + string.Empty : " / ")
                              + "~" + (CommodityEntity.collocationMonomer[i].axial_upper_limit != 10000 ? CommodityEntity.collocationMonomer[i].axial_upper_limit + string.Empty : " / ");
                            }
                            else
                            {

                            }

                            // The item price is the first color's price when colors exist,
                            // otherwise the monomer's promotion price. The nested sale_price Text
                            // shows the monomer's sale_price string.
                            Text sale_price_Text = item.transform.Find("MonomerCloneClone/sale_price/sale_price_Text").GetComponent<Text>();
                            if (CommodityEntity.collocationMonomer[i].colorArray != null && CommodityEntity.collocationMonomer[i].colorArray.Count >= 1)
                            {
                                sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.collocationMonomer[i].colorArray[0].price, 24);
                            }
                            else
                            {
                                sale_price_Text.text = MainManager.Instance.PriceStyle(CommodityEntity.collocationMonomer[i].promotion_sale_price, 24);
                            }
                            item.transform.Find("MonomerCloneClone/sale_price/sale_price_Text/sale_price").GetComponent<Text>().text = CommodityEntity.collocationMonomer[i].sale_price;

                            Button collocationMonomerButton = item.transform.Find("MonomerCloneClone/CollocationMonomerButton").GetComponent<Button>();

                            // The toggle drives selection. The attribute button stays hidden until
                            // the toggle is switched on.
                            Toggle collocationMonomerToggle = item.transform.Find("MonomerCloneClone/CollocationMonomerToggle").GetComponent<Toggle>();
                            collocationMonomerToggle.onValueChanged.AddListener((bool state) =>
                            {
                                CollocationMonomerToggleOnValueChanged(state, CommodityEntity.collocationMonomer[index], collocationMonomerToggle, collocationMonomerButton, sale_price_Text);
                            });

                            collocationMonomerButton.gameObject.SetActive(false);
                        }
                        // Computes the totals once for the freshly built list.
                        CollocationMonomerPriceAction();
                    }

                    // When the chosen color's stock is exactly 0, both buttons are disabled, Buy
                    // Now is relabelled in grey with key Main.Detail.SoldOut, and BuyType becomes
                    // MustNot. Stock -1 is not blocked.
                    if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 &&
                        select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count)
                    {
                        if (CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
                        {
                            if (ShopCartButton.isActiveAndEnabled)
                                ShopCartButton.interactable = false;
                            PromptlyBuyItNowButton.interactable = false;
                            {
                                LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                                PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.SoldOut";
                                PromptlyBuyItNowButton_LanguageText.InitializeValue = "已售罄";
                                Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                                PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                                PromptlyBuyItNowButton_Text.color = new Color(0.6f, 0.6f, 0.6f);
                            }

                            BuyType = BuyTypeManager.MustNot;
                        }
                    }
                }
                else
                {
                    // Any other system type gets no quantity or prescription input, and only the
                    // lower limit is shown.
                    if (selectNumber != null)
                        selectNumber.SetActive(false);
                    if (OptometryDataPanel != null)
                        OptometryDataPanel.SetActive(false);

                    bool _system_tarsier = (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A ||
                            MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B);

                    bool _commodityItemForSystemType = (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE ||
                        current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE);

                    // The cart and purchase method appear when the main system is TARSIER_A or
                    // TARSIER_B and the product type is NONE, or when a TARSIER_FALSE product is
                    // shown under TARSIER_B. Otherwise the purchase method panel is hidden and the
                    // cart stays hidden from InitPanel.
                    if ((_system_tarsier && _commodityItemForSystemType) ||
                        (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE && MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B))
                    {
                        ShopCartButton.gameObject.SetActive(true);
                        if (ShopCartButton.isActiveAndEnabled)
                            ShopCartButton.interactable = true;

                        if (PurchaseMethodPanel != null)
                        {
                            if (!PurchaseMethodPanel.activeSelf)
                                PurchaseMethodPanel.SetActive(true);

                        }
                        if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 &&
                            select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count)
                        {
                            if (CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
                            {
                                if (ShopCartButton.isActiveAndEnabled)
                                    ShopCartButton.interactable = false;
                                PromptlyBuyItNowButton.interactable = false;
                                {
                                    LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                                    PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.SoldOut";
                                    PromptlyBuyItNowButton_LanguageText.InitializeValue = "已售罄";
                                    Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                                    PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                                    PromptlyBuyItNowButton_Text.color = new Color(0.6f, 0.6f, 0.6f);
                                }

                                BuyType = BuyTypeManager.MustNot;
                            }
                        }
                    }
                    else
                    {
                        if (PurchaseMethodPanel != null)
                            PurchaseMethodPanel.SetActive(false);
                    }

                    // A TARSIER_FALSE product under TARSIER_A is shown as sold out, with MustNot,
                    // regardless of stock.
                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A && current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                    {
                        if (ShopCartButton.isActiveAndEnabled)
                            ShopCartButton.interactable = false;
                        PromptlyBuyItNowButton.interactable = false;
                        {
                            LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                            PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.SoldOut";
                            PromptlyBuyItNowButton_LanguageText.InitializeValue = "已售罄";
                            Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                            PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                            PromptlyBuyItNowButton_Text.color = new Color(0.6f, 0.6f, 0.6f);
                        }

                        BuyType = BuyTypeManager.MustNot;
                    }
                    if (LuminosityPanel != null)
                    {
                        LuminosityPanel.SetActive(true);
                        LuminosityPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(101) + (CommodityEntity.rd_lower_limit != 10000 ? CommodityEntity.rd_lower_limit + string.Empty : " / ");
                    }
                    if (LimitDataPanel != null)
                        LimitDataPanel.SetActive(false);
                    // These products take no astigmatism input.
                    has_cyl = false;
                    if (LeftEye_RightEye_Cyl_Axis != null)
                        LeftEye_RightEye_Cyl_Axis.SetActive(false);
                }

                // Spec lines are laid out by hand in two columns. Lines whose preferredWidth fits
                // 215 take a 215-wide cell at x 20 or x 245, wider lines span 440 at x 20, and
                // each row moves y down by the line height plus 3.
                List<string> commodityEntityDetail_productTxtArray = CommodityEntity.commodityEntityDetail.commodityEntityTXTArray;
                if (commodityEntityDetail_productTxtArray != null && commodityEntityDetail_productTxtArray.Count != 0)
                {
                    if (productTxtList != null && productTxt != null)
                    {
                        productTxtList.SetActive(true);
                        float productTxtList_y = productTxt.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y;
                        int item_index = 1;

                        for (int i = 0; i < commodityEntityDetail_productTxtArray.Count; i++)
                        {
                            GameObject productTxtItem = GameObject.Instantiate(productTxt.gameObject) as GameObject;
                            productTxtItem.SetActive(true);
                            productTxtItem.transform.SetParent(productTxtList.transform);
                            productTxtItem.GetComponent<RectTransform>().localScale = Vector3.one;
                            productTxtItem.name = "productTxtItem";
                            Text item_Text = productTxtItem.GetComponent<Text>();
                            item_Text.text = commodityEntityDetail_productTxtArray[i];
                            RectTransform item_Text_RectTransform = item_Text.GetComponent<RectTransform>();
                            // Example with every height 30 and a start y of -10: short A goes to
                            // (20, -10), and short B to (245, -10), after which y becomes -43.
                            // Long C goes to (20, -43) and, being last, subtracts only 30, giving
                            // -73. The final -10 makes -83, so minHeight is 83.
                            if (item_Text.preferredWidth <= 215)
                            {
                                item_Text_RectTransform.sizeDelta = new Vector2(215, item_Text.preferredHeight);
                                // item_index 1 means the next short line opens a row on the left.
                                // 2 means the left cell is taken, so the next short line goes on
                                // the right.
                                if (item_index == 1)
                                {
                                    item_Text_RectTransform.anchoredPosition3D = new Vector3(20, productTxtList_y, 0);
                                    item_index = 2;
                                }
                                else
                                {
                                    item_Text_RectTransform.anchoredPosition3D = new Vector3(245, productTxtList_y, 0);
                                    item_index = 1;
                                    // The row step uses the right-hand line's preferredHeight. The
                                    // last line skips this step because its plain height is
                                    // subtracted once below.
                                    if (i != commodityEntityDetail_productTxtArray.Count - 1)
                                        productTxtList_y -= item_Text.preferredHeight + 3;
                                }
                            }
                            else
                            {
                                item_Text_RectTransform.sizeDelta = new Vector2(440, item_Text.preferredHeight);
                                // A wide line that follows a lone left-hand line first moves down
                                // by its own height plus 3, so it starts a new row.
                                if (item_index == 2)
                                {
                                    productTxtList_y -= item_Text.preferredHeight + 3;
                                }

                                item_Text_RectTransform.anchoredPosition3D = new Vector3(20, productTxtList_y, 0);

                                if (i != commodityEntityDetail_productTxtArray.Count - 1)
                                    productTxtList_y -= item_Text.preferredHeight + 3;
                                item_index = 1;
                            }
                            if (i == commodityEntityDetail_productTxtArray.Count - 1)
                            {
                                // Only the last line's plain height is subtracted, so the total
                                // covers that line without trailing spacing.
                                productTxtList_y -= item_Text.preferredHeight;
                            }

                        }
                        // Adds 10 more units of padding. minHeight takes the absolute value of the
                        // final y.
                        productTxtList_y -= 10;
                        productTxtList.GetComponent<LayoutElement>().minHeight = Mathf.Abs(productTxtList_y);

                    }
                }
                else
                {
                    // Without spec lines, the list stays hidden.
                    if (productTxtList != null)
                        productTxtList.SetActive(false);
                }

                // From here on, the scroll handler loads the description images one at a time,
                // starting at index 0.
                describeIndex = 0;
                IsStartLoadDescribe = true;
            }

            // Brings the buttons and BuyType in line with the preset dropdowns and the chosen
            // color's stock.
            ValueChanged_dropdown();
        }
    }

    /// <summary>
    /// 选择颜色
    /// </summary>
    public void setSelectColorIndex(int value)
    {
        // Decides on the chosen color's stock alone; the prescription dropdowns are not consulted
        // here. Stock exactly 0 gives MustNot and the sold-out label. Any other stock, or an index
        // outside the list, gives Purchase and the normal label.
        select_color_index = value;
        if (MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray != null && MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray.Count != 0 &&
            select_color_index < MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray.Count)
        {
            if (MainManager.Instance.CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
            {
                if (ShopCartButton.isActiveAndEnabled)
                    ShopCartButton.interactable = false;
                PromptlyBuyItNowButton.interactable = false;
                {
                    LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                    PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.SoldOut";
                    PromptlyBuyItNowButton_LanguageText.InitializeValue = "已售罄";
                    Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                    PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                    PromptlyBuyItNowButton_Text.color = new Color(0.6f, 0.6f, 0.6f);
                }

                BuyType = BuyTypeManager.MustNot;
            }
            else
            {
                if (ShopCartButton.isActiveAndEnabled)
                    ShopCartButton.interactable = true;
                PromptlyBuyItNowButton.interactable = true;
                {
                    LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                    PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.BuyItNow";
                    PromptlyBuyItNowButton_LanguageText.InitializeValue = "立即购买";
                    Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                    PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                    PromptlyBuyItNowButton_Text.color = Color.white;
                }

                BuyType = BuyTypeManager.Purchase;
            }
        }
        else
        {
            if (ShopCartButton.isActiveAndEnabled)
                ShopCartButton.interactable = true;
            PromptlyBuyItNowButton.interactable = true;
            {
                LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.BuyItNow";
                PromptlyBuyItNowButton_LanguageText.InitializeValue = "立即购买";
                Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                PromptlyBuyItNowButton_Text.color = Color.white;
            }

            BuyType = BuyTypeManager.Purchase;
        }
    }

    /// <summary>
    /// The totals depend on the two eye counts. This entry point reruns
    /// CollocationMonomerPriceAction through the callback it hands to resourceManager.reqDownTime,
    /// and only when the product has bundle items.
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
    /// Entity_None items ignore the toggle entirely: isSelect is not changed and the totals are not
    /// recomputed.
    /// </summary>
    void CollocationMonomerToggleOnValueChanged(bool state, CommodityEntity_CollocationMonomer collocationMonomer, Toggle collocationMonomerToggle, Button collocationMonomerButton,
    Text sale_price_Text)
    {

        if (collocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_None)
        {
            collocationMonomer.isSelect = state;
            if (collocationMonomer.isSelect)
            {
                collocationMonomerButton.gameObject.SetActive(true);
                // Listeners are cleared first because this runs on every switch-on. Without that,
                // each selection would stack another handler on the button.
                collocationMonomerButton.onClick.RemoveAllListeners();
                collocationMonomerButton.onClick.AddListener(() =>
                {
                    CollocationMonomerCommodityAttribute(collocationMonomer, collocationMonomerToggle, true, sale_price_Text);
                });

                // Opens the attribute view at once with IsLook false. The button reopens it later
                // with IsLook true.
                CollocationMonomerCommodityAttribute(collocationMonomer, collocationMonomerToggle, false, sale_price_Text);
            }
            else
            {
                collocationMonomerButton.gameObject.SetActive(false);
                // Switching off discards the chosen attributes. It also returns the price text and
                // colorArray_index to the first color, or to the promotion price when there are no
                // colors.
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
            // The totals are recomputed after either change.
            CollocationMonomerPriceAction();
        }
    }
    /// <summary>
    /// Creates the order attribute only on first use, so choices made earlier survive when the view
    /// is reopened. has_cyl comes from the type: has_data for None, Myopiaglasses and
    /// Functionalglasses; customization "1" for Transparentglasses and Beautyglasses; always for
    /// Lens; the default for any other type.
    /// </summary>
    void CollocationMonomerCommodityAttribute(CommodityEntity_CollocationMonomer collocationMonomer, Toggle collocationMonomerToggle, bool IsLook,
    Text sale_price_Text)
    {
        if (collocationMonomer.collocationMonomer_OrderAttribute == null)
        {
            collocationMonomer.collocationMonomer_OrderAttribute = new CollocationMonomer_OrderAttribute();
            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None ||
                collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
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
            else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                     collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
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
        // mainUIManager receives the monomer, its toggle, the price Text and
        // CollocationMonomerPriceAction as the callback that recomputes the totals.
        MainManager.Instance.mainUIManager.CollocationMonomerCommodityAttribute(collocationMonomer, collocationMonomerToggle, IsLook, sale_price_Text, CollocationMonomerPriceAction);
    }

    /// <summary>
    /// Totals the bundle as the main product's unit price times both eye counts, plus each selected
    /// monomer's price. A parse failure anywhere leaves that value at 0, because float.TryParse and
    /// int.TryParse output 0 on failure.
    /// </summary>
    void CollocationMonomerPriceAction()
    {
        float CollocationSubject_promotion_sale_price = 0;
        float CollocationSubject_sale_price = 0;
        float promotion_sale_price = 0;
        float sale_price = 0;

        float.TryParse(MainManager.Instance.CommodityEntity.promotion_sale_price, out promotion_sale_price);
        float.TryParse(MainManager.Instance.CommodityEntity.sale_price, out sale_price);
        // A "-1" promotion price falls back to sale_price, as in the page header.
        if (MainManager.Instance.CommodityEntity.promotion_sale_price == "-1")
            promotion_sale_price = sale_price;

        int LeftEye_selectCount = 0;
        int.TryParse(LeftEye_selectNumber.text.Trim(), out LeftEye_selectCount);
        int RightEye_selectCount = 0;
        int.TryParse(RightEye_selectNumber.text.Trim(), out RightEye_selectCount);
        // Example: promotion price "39" with counts "1" and "1" gives 78. An empty count text adds
        // 0.
        int totalCount = LeftEye_selectCount + RightEye_selectCount;
        promotion_sale_price *= totalCount;
        sale_price *= totalCount;

        List<CommodityEntity_CollocationMonomer> CollocationMonomerArray = MainManager.Instance.CommodityEntity.collocationMonomer;
        if (CollocationMonomerArray != null && CollocationMonomerArray.Count >= 1)
        {
            for (int i = 0; i < CollocationMonomerArray.Count; i++)
            {
                if (CollocationMonomerArray[i].isSelect)
                {
                    // A selected monomer with colors and an order attribute is priced from the
                    // color whose id equals color_id. break stops at the first match, so the
                    // branch at the last index runs only when no color matched.
                    if (CollocationMonomerArray[i].colorArray != null && CollocationMonomerArray[i].colorArray.Count >= 1 && CollocationMonomerArray[i].collocationMonomer_OrderAttribute != null)
                    {
                        for (int j = 0; j < CollocationMonomerArray[i].colorArray.Count; j++)
                        {
                            if (CollocationMonomerArray[i].collocationMonomer_OrderAttribute.color_id == CollocationMonomerArray[i].colorArray[j].id)
                            {
                                float price = 0f;
                                float.TryParse(CollocationMonomerArray[i].colorArray[j].price, out price);
                                float collocationMonomer_sale_price = 0f;
                                float.TryParse(CollocationMonomerArray[i].sale_price, out collocationMonomer_sale_price);

                                // Quantity per type: None, Myopiaglasses, Functionalglasses and
                                // Nursing use the color's count. Transparentglasses, Beautyglasses
                                // and Lens use left_count plus right_count. Any other type counts
                                // once.
                                if (CollocationMonomerArray[i].collocationMonomerType == CommodityEntityTypeManager.Entity_None ||
                                    CollocationMonomerArray[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                                    CollocationMonomerArray[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses ||
                                    CollocationMonomerArray[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Nursing)
                                {
                                    // Example: color price "20", monomer sale_price "30" and count
                                    // 2 add 40 to the package sum and 60 to the original sum.
                                    CollocationSubject_promotion_sale_price += price * CollocationMonomerArray[i].colorArray[j].count;
                                    CollocationSubject_sale_price += collocationMonomer_sale_price * CollocationMonomerArray[i].colorArray[j].count;
                                }
                                else if (CollocationMonomerArray[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                                   CollocationMonomerArray[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses ||
                                   CollocationMonomerArray[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                {
                                    CollocationSubject_promotion_sale_price += price * (CollocationMonomerArray[i].colorArray[j].left_count + CollocationMonomerArray[i].colorArray[j].right_count);
                                    CollocationSubject_sale_price += collocationMonomer_sale_price * (CollocationMonomerArray[i].colorArray[j].left_count + CollocationMonomerArray[i].colorArray[j].right_count);
                                }
                                else
                                {
                                    CollocationSubject_promotion_sale_price += price;
                                    CollocationSubject_sale_price += collocationMonomer_sale_price;


                                }

                                break;
                            }
                            else
                            {
                                if (j == CollocationMonomerArray[i].colorArray.Count - 1)
                                {
                                    // When no color matched, the monomer's own promotion and sale
                                    // prices are used, doubled for Transparentglasses,
                                    // Beautyglasses and Lens.
                                    float collocationMonomer_promotion_sale_price = 0f; ;
                                    float.TryParse(CollocationMonomerArray[i].promotion_sale_price, out collocationMonomer_promotion_sale_price);

                                    float collocationMonomer_sale_price = 0f;
                                    float.TryParse(CollocationMonomerArray[i].sale_price, out collocationMonomer_sale_price);

                                    if (CollocationMonomerArray[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                                      CollocationMonomerArray[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses ||
                                      CollocationMonomerArray[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                    {
                                        CollocationSubject_promotion_sale_price += collocationMonomer_promotion_sale_price * 2;
                                        CollocationSubject_sale_price += collocationMonomer_sale_price * 2;
                                    }
                                    else
                                    {
                                        CollocationSubject_promotion_sale_price += collocationMonomer_promotion_sale_price;
                                        CollocationSubject_sale_price += collocationMonomer_sale_price;


                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A selected monomer without colors or without an order attribute is
                        // priced the same way as one with no matching color.
                        float collocationMonomer_promotion_sale_price = 0f; ;
                        float.TryParse(CollocationMonomerArray[i].promotion_sale_price, out collocationMonomer_promotion_sale_price);

                        float collocationMonomer_sale_price = 0f;
                        float.TryParse(CollocationMonomerArray[i].sale_price, out collocationMonomer_sale_price);

                        if (CollocationMonomerArray[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                          CollocationMonomerArray[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses ||
                          CollocationMonomerArray[i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            CollocationSubject_promotion_sale_price += collocationMonomer_promotion_sale_price * 2;
                            CollocationSubject_sale_price += collocationMonomer_sale_price * 2;
                        }
                        else
                        {
                            CollocationSubject_promotion_sale_price += collocationMonomer_promotion_sale_price;
                            CollocationSubject_sale_price += collocationMonomer_sale_price;

                        }
                    }

                }
            }
        }
        // Package = monomer promotion sum + main price. Saving = monomer sale sum − monomer
        // promotion sum, so the main product never adds to the saving. Original = monomer sale sum
        // + main price. With the figures above, the three labels show 118, 20 and 138.
        CollocationMonomer_PackagePrice.text = LanguageHelper.GetLanguage(301) + MainManager.Instance.PriceStyle(CollocationSubject_promotion_sale_price + promotion_sale_price + "", 24);
        CollocationMonomer_SavingPrice.text = LanguageHelper.GetLanguage(302) + MainManager.Instance.PriceStyle(CollocationSubject_sale_price - CollocationSubject_promotion_sale_price + "", 24);
        CollocationMonomer_OriginalPrice.text = LanguageHelper.GetLanguage(303) + MainManager.Instance.PriceStyle(CollocationSubject_sale_price + promotion_sale_price + "", 24);

        // Only the monomer sums are written back to the entity; the main product's price is not
        // included.
        MainManager.Instance.CommodityEntity.collocationMonomer_packagePrice = CollocationSubject_promotion_sale_price;
        MainManager.Instance.CommodityEntity.collocationMonomer_originalPrice = CollocationSubject_sale_price;
    }


    /// <summary>
    /// Selects the description tab. It stops any pending comment repositioning, swaps the
    /// underlines and text colors, shows DescribePanel, re-enables vertical scrolling, and sets
    /// describeBool so the top shortcut works again.
    /// </summary>
    void DescribeEventTrigger()
    {
        if (IsInvoking("checkCommentLocalPosition"))
            CancelInvoke("checkCommentLocalPosition");

        if (DescribeDownLine != null)
            DescribeDownLine.SetActive(true);
        if (CommentDownLine != null)
            CommentDownLine.SetActive(false);

        // The inactive tab's text gets dark grey (50 of 255 per channel), and the active tab gets
        // the other color.
        CommentButton.gameObject.GetComponentInChildren<Text>().color = new Color(50.0f / 255, 50.0f / 255, 50.0f / 255);
        DescribeButton.gameObject.GetComponentInChildren<Text>().color = new Color(52.0f / 255, 178.0f / 255, 239.0f / 255);

        if (DescribePanel != null)
            DescribePanel.SetActive(true);
        if (CommentPanel != null)
            CommentPanel.SetActive(false);

        GetComponent<ScrollRect>().vertical = true;

        describeBool = true;
    }

    /// <summary>
    /// Selects the comment tab. It loads comments through CommentMain, freezes vertical scrolling,
    /// hides the top shortcut, and moves the content up by its height minus 5.
    /// </summary>
    void CommentEventTrigger()
    {
        if (DescribeDownLine != null)
            DescribeDownLine.SetActive(false);
        if (CommentDownLine != null)
            CommentDownLine.SetActive(true);

        DescribeButton.gameObject.GetComponentInChildren<Text>().color = new Color(50.0f / 255, 50.0f / 255, 50.0f / 255);
        CommentButton.gameObject.GetComponentInChildren<Text>().color = new Color(52.0f / 255, 178.0f / 255, 239.0f / 255);

        if (DescribePanel != null)
            DescribePanel.SetActive(false);

        if (CommentPanel != null)
        {
            CommentPanel.SetActive(true);
            if (CommentMain != null)
            {
                CommentMain.reqCommentPanel(resetReqComment, MainManager.Instance.classification_commodityDetailType);
            }
        }
        GetComponent<ScrollRect>().vertical = false;

        describeBool = false;
        ScrollBarTop.SetActive(false);
        if (BeautyglassesMainDetailContent != null)
        {
            float _BeautyglassesMainDetailContent_y = BeautyglassesMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;
            // Marking the height as unsampled makes the first repeating tick only record the
            // height.
            target_height = -10000;
            BeautyglassesMainDetailContent.GetComponent<RectTransform>().localPosition = new Vector3(0, _BeautyglassesMainDetailContent_y - 5, 0);
            if (IsInvoking("checkCommentLocalPosition"))
                CancelInvoke("checkCommentLocalPosition");

            // The VerticalLayoutGroup is switched on before the repeating check starts following
            // the content height.
            BeautyglassesMainDetailContent.GetComponent<VerticalLayoutGroup>().enabled = true;

            // The first check runs after 0.12 seconds, then once per second, until
            // checkCommentLocalPosition cancels itself or DescribeEventTrigger cancels it.
            InvokeRepeating("checkCommentLocalPosition", 0.12f, 1);
        }


    }

    /// <summary>
    /// Keeps the content at its height minus 5 while that height changes. The first tick only
    /// samples the height. Each later tick re-reads it and either moves the content or, when the
    /// content already sits there, stops the repeat. Example: a sample of 2400, then height 2600
    /// with y 2395 moves y to 2595, and a tick finding y 2595 with height 2600 stops.
    /// </summary>
    void checkCommentLocalPosition()
    {
        if (target_height != -10000)
        {
            target_height = BeautyglassesMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;

            // The float comparison is exact. It matches because the position was set from the same
            // height minus 5 on an earlier tick.
            if (BeautyglassesMainDetailContent.GetComponent<RectTransform>().localPosition.y == target_height - 5)
            {
                CancelInvoke("checkCommentLocalPosition");
                target_height = -10000;
            }
            else
            {
                BeautyglassesMainDetailContent.GetComponent<RectTransform>().localPosition = new Vector3(0, target_height - 5, 0);
            }
        }
        else
        {
            target_height = BeautyglassesMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;
        }

    }

    /// <summary>
    /// Handles the switch between FillIn and WaitFor for NONE-type products only. TARSIER_TRUE and
    /// TARSIER_FALSE products return at once.
    /// </summary>
    public void FillInOrWaitForChanger_func()
    {
        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE ||
            current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE) { return; }
        CommodityEntity_Beautyglasses CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Beautyglasses;
        if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 &&
            select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count)
        {
            // A sold-out chosen color overrides the toggle: the buttons stay disabled, and the
            // method returns before any dropdown is locked or unlocked.
            if (CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
            {
                if (ShopCartButton.isActiveAndEnabled)
                    ShopCartButton.interactable = false;
                PromptlyBuyItNowButton.interactable = false;
                {
                    LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                    PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.SoldOut";
                    PromptlyBuyItNowButton_LanguageText.InitializeValue = "已售罄";
                    Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                    PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                    PromptlyBuyItNowButton_Text.color = new Color(0.6f, 0.6f, 0.6f);
                }

                BuyType = BuyTypeManager.MustNot;
                return;
            }
        }

        //代发
        if (OptometryData_WaitFor.isOn)
        {
            // WaitFor locks the sphere dropdowns, and also the astigmatism and axis ones when
            // has_cyl is set. It allows a normal purchase without checking the dropdown values.
            RightEye_Degrees_dropdown.interactable = false;
            LeftEye_Degrees_dropdown.interactable = false;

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
            {
                LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.BuyItNow";
                PromptlyBuyItNowButton_LanguageText.InitializeValue = "立即购买";
                Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                PromptlyBuyItNowButton_Text.color = Color.white;
            }
        }
        //自填
        else
        {
            // FillIn unlocks the same dropdowns and lets ValueChanged_dropdown rule on the values
            // already selected.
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


    /// <summary>
    /// Loads at most one more description image per call, when the scrollbar value is 0.001 or
    /// below. It then decides whether to show ScrollBarTop.
    /// </summary>
    public void ScrollbarValueChanged()
    {
        //加载描述列表项
        if (IsStartLoadDescribe && BeautyglassesMainDetailScrollbarVertical != null && BeautyglassesMainDetailScrollbarVertical.value <= 0.001 && DescribePanel != null && DescribeItemClone != null)
        {
            CommodityEntity_Beautyglasses CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Beautyglasses;

            List<string> commodityEntityDetail_describeTxtArray = CommodityEntity.commodityEntityDetail.commodityEntityDescribeArray;

            if (commodityEntityDetail_describeTxtArray != null && describeIndex < commodityEntityDetail_describeTxtArray.Count)
            {
                GameObject DescribeItem = GameObject.Instantiate(DescribeItemClone) as GameObject;
                DescribeItem.SetActive(true);
                DescribeItem.transform.SetParent(DescribePanel.transform);
                DescribeItem.GetComponent<RectTransform>().localScale = Vector3.one;
                DescribeItem.name = "describeItem";
                // Each description entry is set as the ImageUrl of a new item. It is downloaded
                // with the first argument true, unlike the swatches and previews.
                DescribeItem.GetComponent<ReqImageDownloadManager>().ImageUrl = commodityEntityDetail_describeTxtArray[describeIndex];

                StartCoroutine(DescribeItem.GetComponent<ReqImageDownloadManager>().ReqImageDownload(true, false, 0, 0));

                describeIndex++;
                // After the last entry, loading stays off until LoadDataForPanel turns it on for
                // the next product.
                if (describeIndex == commodityEntityDetail_describeTxtArray.Count)
                {
                    IsStartLoadDescribe = false;
                }
            }
        }

        //判断是否需要显示头部Toplist
        if (DetailContent_parent_rectTransform.localPosition.y > DetailContent_rectTransform.rect.height)
        {
            // ScrollBarTop appears once the content has scrolled further than this object's
            // height, and only on the description tab. Scrolling back hides it on either tab.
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
    /// Jumps the content back to the top, but only while the description tab is selected.
    /// </summary>
    public void ScrollBarTop_click()
    {
        if (describeBool)
        {
            BeautyglassesMainDetailContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Sets BuyType and both buttons from the chosen color's stock and, in FillIn mode, from the
    /// dropdown captions. TARSIER_TRUE and TARSIER_FALSE products are left untouched.
    /// </summary>
    public void ValueChanged_dropdown()
    {
        if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE ||
                           current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
        {
            return;
        }
        CommodityEntity_Beautyglasses CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Beautyglasses;
        if (CommodityEntity.commodityEntityDetail.colorArray != null && CommodityEntity.commodityEntityDetail.colorArray.Count != 0 &&
            select_color_index < CommodityEntity.commodityEntityDetail.colorArray.Count)
        {
            // Stock exactly 0 ends the method here with MustNot and the sold-out label, before any
            // prescription check.
            if (CommodityEntity.commodityEntityDetail.colorArray[select_color_index].stock == 0)
            {
                if (ShopCartButton.isActiveAndEnabled)
                    ShopCartButton.interactable = false;
                PromptlyBuyItNowButton.interactable = false;
                {
                    LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                    PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.SoldOut";
                    PromptlyBuyItNowButton_LanguageText.InitializeValue = "已售罄";
                    Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                    PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                    PromptlyBuyItNowButton_Text.color = new Color(0.6f, 0.6f, 0.6f);
                }

                BuyType = BuyTypeManager.MustNot;
                return;
            }
        }

        //自填
        if (OptometryData_FillIn.isOn)
        {
            // The verdict starts at Purchase and can move only to Customized or MustNot. Once it
            // is MustNot, the later checks are skipped.
            BuyTypeManager Optometry = BuyTypeManager.Purchase;

            //判断是否超出限制范围
            if (CommodityEntity.rd_lower_limit != 10000 && CommodityEntity.rd_upper_limit != 10000)
            {
                // The sphere check runs only when neither limit is 10000. Otherwise any sphere
                // value is accepted.
                if (Optometry != BuyTypeManager.MustNot)
                {
                    float value = 10000;
                    // A caption that does not parse is set back to 10000 and skips the check.
                    if (!float.TryParse(LeftEye_Degrees_dropdown.captionText.text, out value))
                        value = 10000;
                    // A caption outside rd_lower_limit..rd_upper_limit gives MustNot when
                    // customization is "0", otherwise Customized. Example: with limits -8 and -1,
                    // customization "0" and a left caption of "-9.00", the result is MustNot and
                    // the right eye is not checked.
                    if (value != 10000)
                    {
                        if (value < CommodityEntity.rd_lower_limit || value > CommodityEntity.rd_upper_limit)
                        {
                            if (CommodityEntity.customization == "0")
                            {
                                Optometry = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                Optometry = BuyTypeManager.Customized;
                            }
                        }
                    }
                }

                // The right eye is checked the same way, unless the left eye has already produced
                // MustNot.
                if (Optometry != BuyTypeManager.MustNot)
                {
                    float value = 10000;
                    if (!float.TryParse(RightEye_Degrees_dropdown.captionText.text, out value))
                        value = 10000;
                    if (value != 10000)
                    {
                        if (value < CommodityEntity.rd_lower_limit || value > CommodityEntity.rd_upper_limit)
                        {
                            if (CommodityEntity.customization == "0")
                            {
                                Optometry = BuyTypeManager.MustNot;
                            }
                            else
                            {
                                Optometry = BuyTypeManager.Customized;
                            }
                        }
                    }
                }

            }
            else
            {
            }

            // Astigmatism counts only when has_cyl is set. Any parsable caption other than 0 gives
            // Customized when customization is "1" and MustNot otherwise, so it can raise a
            // Purchase verdict to Customized. Captions of "0.00" on both eyes leave the verdict
            // unchanged.
            if (has_cyl && Optometry != BuyTypeManager.MustNot)
            {
                if (Optometry != BuyTypeManager.MustNot)
                {
                    float value = 10000;
                    if (!float.TryParse(LeftEye_Astigmatism_dropdown.captionText.text, out value))
                        value = 10000;
                    if (value != 10000 && value != 0)
                    {
                        if (CommodityEntity.customization == "1")
                        {
                            Optometry = BuyTypeManager.Customized;
                        }
                        else
                        {
                            Optometry = BuyTypeManager.MustNot;
                        }
                    }
                }

                if (Optometry != BuyTypeManager.MustNot)
                {
                    float value = 10000;
                    if (!float.TryParse(RightEye_Astigmatism_dropdown.captionText.text, out value))
                        value = 10000;
                    if (value != 10000 && value != 0)
                    {
                        if (CommodityEntity.customization == "1")
                        {
                            Optometry = BuyTypeManager.Customized;
                        }
                        else
                        {
                            Optometry = BuyTypeManager.MustNot;
                        }
                    }
                }
            }

            // Purchase keeps the normal label, and Customized switches to the
            // Main.Detail.BuyItNowCustom key. MustNot disables both buttons and greys the normal
            // label rather than showing the sold-out text.
            if (Optometry == BuyTypeManager.Purchase)
            {
                BuyType = BuyTypeManager.Purchase;
                if (ShopCartButton.isActiveAndEnabled)
                    ShopCartButton.interactable = true;
                PromptlyBuyItNowButton.interactable = true;
                {
                    LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                    PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.BuyItNow";
                    PromptlyBuyItNowButton_LanguageText.InitializeValue = "立即购买";
                    Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                    PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                    PromptlyBuyItNowButton_Text.color = Color.white;
                }
            }
            else if (Optometry == BuyTypeManager.Customized)
            {
                BuyType = BuyTypeManager.Customized;
                if (ShopCartButton.isActiveAndEnabled)
                    ShopCartButton.interactable = true;
                PromptlyBuyItNowButton.interactable = true;
                {
                    LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                    PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.BuyItNowCustom";
                    PromptlyBuyItNowButton_LanguageText.InitializeValue = "立即购买（定制）";
                    Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                    PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNowCustom", "立即购买（定制）");
                    PromptlyBuyItNowButton_Text.color = Color.white;
                }
            }
            else if (Optometry == BuyTypeManager.MustNot)
            {
                BuyType = BuyTypeManager.MustNot;
                if (ShopCartButton.isActiveAndEnabled)
                    ShopCartButton.interactable = false;
                PromptlyBuyItNowButton.interactable = false;
                {
                    LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                    PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.BuyItNow";
                    PromptlyBuyItNowButton_LanguageText.InitializeValue = "立即购买";
                    Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                    PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                    PromptlyBuyItNowButton_Text.color = new Color(0.6f, 0.6f, 0.6f);
                }

            }
            else
            {

            }
        }
        //代发
        else
        {
            // WaitFor always allows a normal purchase, since no dropdown values are checked.
            BuyType = BuyTypeManager.Purchase;
            if (ShopCartButton.isActiveAndEnabled)
                ShopCartButton.interactable = true;
            PromptlyBuyItNowButton.interactable = true;
            {
                LanguageText PromptlyBuyItNowButton_LanguageText = PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>();
                PromptlyBuyItNowButton_LanguageText.Key = "Main.Detail.BuyItNow";
                PromptlyBuyItNowButton_LanguageText.InitializeValue = "立即购买";
                Text PromptlyBuyItNowButton_Text = PromptlyBuyItNowButton.GetComponentInChildren<Text>();
                PromptlyBuyItNowButton_Text.text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
                PromptlyBuyItNowButton_Text.color = Color.white;
            }
        }
    }
}
