/*
 * Builds a product detail page for nursing-supply items in a Unity UI. It fills titles, prices,
 * gift lines, colour previews, spec text, purchase controls and an optional bundle section from
 * MainManager.Instance.CommodityEntity, and it switches between a description tab and a comment
 * tab. Awake prepares hidden templates once. reqNursingMainDetailPanel then runs InitPanel,
 * LoadDataForPanel and DescribeEventTrigger in that order, so every rebuild starts from a cleared
 * page. Description images are added one at a time by ScrollbarValueChanged as the scrollbar
 * reaches its low end. CollocationMonomerPriceAction recomputes the bundle totals after toggles
 * and quantity changes and writes them back onto the shared commodity entity.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using LitJson;
using LanguageCoreU;


/// <summary>
/// Component whose public entry point is reqNursingMainDetailPanel.
/// ReducePlusCtrl_CollocationMonomerPriceAction, ScrollbarValueChanged and ScrollBarTop_click are
/// never called from inside this class, so they run from UI event bindings or from other scripts.
/// </summary>
public class NursingMainDetailManager : MonoBehaviour {

    /// <summary>
    /// InitPanel resets this to Purchase. LoadDataForPanel sets it to MustNot when the item has
    /// zero stock, or when a TARSIER_FALSE commodity is shown on a TARSIER_A system. It is public,
    /// so other scripts can read the result.
    /// </summary>
    [HideInInspector]
    public BuyTypeManager BuyType = BuyTypeManager.Purchase;

    /// <summary>
    /// NONE after InitPanel; LoadDataForPanel copies it from the loaded commodity. It decides which
    /// purchase-control branch runs.
    /// </summary>
    [HideInInspector]
    public CommodityEntityForSystemTypeManager current_commodityItemForSystemType;

    /// <summary>
    /// Cached in Awake from this object's own RectTransform. ScrollbarValueChanged compares the
    /// content offset against its rect height to decide whether to show the back-to-top button.
    /// </summary>
    private RectTransform DetailContent_rectTransform;
    public GameObject NursingMainDetailContent;
    /// <summary>
    /// RectTransform of NursingMainDetailContent. Its local y is the scroll offset read in
    /// ScrollbarValueChanged.
    /// </summary>
    private RectTransform DetailContent_parent_rectTransform;
    public GameObject ScrollBarTop;

    [HideInInspector]
    public bool resetReqComment = true;

    public Text first_title;
    public Text second_title;
    public Text sale_price_true;
    public Text sale_price_false;
    /// <summary>
    /// Parent of colorPreviewItem. It holds the inactive template and the "colorItem" clones made
    /// from it.
    /// </summary>
    GameObject colorPreviewItemContent;
    public GameObject colorPreviewItem;
    /// <summary>
    /// Texture the large colour image carries in the scene at Awake. InitPanel puts it back before
    /// a new commodity's images are requested.
    /// </summary>
    Texture colorImgRawImageTexture;
    public GameObject colorImgRawImage;
    public GameObject StatisticsDataPanel;
    public GameObject PurchaseMethodPanel;
    public GameObject selectNumber;
    public Text Buy_selectNumber;
    public Button DescribeButton;
    GameObject DescribeDownLine;
    /// <summary>
    /// Language last applied to the statistics text. OnEnable compares it with the current language
    /// to catch a change made while this object was disabled.
    /// </summary>
    string language = "Chinese";
    public GameObject DescribePanel;
    public GameObject DescribeItemClone;
    public GameObject productTxtList;
    public Text productTxt;
    public CommentMainManager CommentMain;
    public Button CommentButton;
    GameObject CommentDownLine;
    public GameObject CommentPanel;

    [Header("购买按钮")]
    public Button ShopCartButton;
    public Button PromptlyBuyItNowButton;

    [Header("赠品")]
    public Transform giftEntityPanel;
    /// <summary>
    /// First child of giftEntityPanel at Awake. It stays inactive and serves as the template for
    /// gift lines.
    /// </summary>
    GameObject giftEntity_item;

    [Header("自由搭配")]
    public GameObject CollocationCombinationPanel;
    public RawImage CollocationSubjectRawImage;
    /// <summary>
    /// Scene texture of the bundle's main image. It is restored before each new thumbnail request
    /// so the previous commodity's thumbnail is replaced straight away.
    /// </summary>
    Texture CollocationSubjectTexture2D;
    public Text CollocationSubjectTitle;
    public Text CollocationSubject_promotion_sale_price_Text;
    public Text CollocationSubject_sale_price_Text;
    /// <summary>
    /// Parent of the bundle row template. Rows named "collocationMonomerItem" are added here and
    /// removed here by name.
    /// </summary>
    Transform CollocationMonomer_parent;
    public GameObject CollocationMonomerClone;
    public Text CollocationMonomer_PackagePrice;
    public Text CollocationMonomer_SavingPrice;
    public Text CollocationMonomer_OriginalPrice;


    /// <summary>
    /// Index of the next entry in commodityEntityDescribeArray that ScrollbarValueChanged will turn
    /// into an image. It is reset to 0 for every commodity.
    /// </summary>
    int describeIndex = 0;
    /// <summary>
    /// True from the end of LoadDataForPanel until the last description image has been requested.
    /// While it is false, scrolling adds no images.
    /// </summary>
    bool IsStartLoadDescribe = false;

    /// <summary>
    /// True while the description tab is selected. The back-to-top button only appears, and
    /// ScrollBarTop_click only moves the content, while this is true.
    /// </summary>
    bool describeBool = true;

    [Space(10f)]
    public Scrollbar NursingMainDetailScrollbarVertical;

    /// <summary>
    /// Runs once to prepare the templates. Each template first gets a ReqImageDownloadManager where
    /// needed, then one clone is made and given the name the cleanup loops search for, and then the
    /// template is deactivated. The template keeps its own name and is inactive, so the name-based
    /// cleanup in InitPanel and LoadDataForPanel never removes it. ShopCartButton and
    /// NursingMainDetailContent are used here without null checks, so both must be assigned.
    /// </summary>
    void Awake()
    {
        if (DescribeButton != null)
        {
            DescribeButton.onClick.AddListener(() => { DescribeEventTrigger(); });
            // The tab underline is the GameObject of the first Image found under the button's
            // first Text. The description tab starts underlined, matching the tab that
            // reqNursingMainDetailPanel selects.
            DescribeDownLine = DescribeButton.GetComponentInChildren<Text>().GetComponentInChildren<Image>().gameObject;
            DescribeDownLine.SetActive(true);
        }
        if (CommentButton != null)
        {
            CommentButton.onClick.AddListener(() => { CommentEventTrigger(); });
            // The comment tab's underline starts hidden.
            CommentDownLine = CommentButton.GetComponentInChildren<Text>().GetComponentInChildren<Image>().gameObject;
            CommentDownLine.SetActive(false);
        }
        if (colorPreviewItem != null)
        {
            // Added before cloning so that this clone, and every clone made in LoadDataForPanel,
            // already carries the component that GetComponent looks up.
            colorPreviewItem.AddComponent<ReqImageDownloadManager>();
            colorPreviewItemContent = colorPreviewItem.transform.parent.gameObject;
            GameObject item = (GameObject)Instantiate(colorPreviewItem);
            item.transform.SetParent(colorPreviewItemContent.transform);
            item.GetComponent<RectTransform>().localScale = Vector3.one;
            item.name = "colorItem";
            colorPreviewItem.SetActive(false);
        }
        if (colorImgRawImage != null)
        {
            // Captured before any download changes it, so InitPanel has the original texture to
            // restore.
            colorImgRawImageTexture = colorImgRawImage.GetComponent<RawImage>().texture;
            colorImgRawImage.AddComponent<ReqImageDownloadManager>();
        }
        if (DescribePanel != null && DescribeItemClone != null)
        {
            DescribeItemClone.AddComponent<ReqImageDownloadManager>();
            GameObject item = (GameObject)Instantiate(DescribeItemClone);
            item.transform.SetParent(DescribePanel.transform);
            item.GetComponent<RectTransform>().localScale = Vector3.one;
            item.name = "describeItem";
            DescribeItemClone.SetActive(false);
        }

        ShopCartButton.gameObject.SetActive(false);

        if (giftEntityPanel != null)
        {
            // The panel is switched on while its first child is taken as the template and cloned,
            // then hidden until a commodity with gifts is loaded.
            giftEntityPanel.gameObject.SetActive(true);
            giftEntity_item = giftEntityPanel.GetChild(0).gameObject;
            GameObject item = (GameObject)Instantiate(giftEntity_item);
            item.transform.SetParent(giftEntityPanel);
            item.GetComponent<RectTransform>().localScale = Vector3.one;
            item.name = "giftEntityItem";
            giftEntity_item.SetActive(false);
            giftEntityPanel.gameObject.SetActive(false);
        }

        if (CollocationSubjectRawImage != null)
        {
            CollocationSubjectTexture2D = CollocationSubjectRawImage.texture;
        }
        if (CollocationMonomerClone != null)
        {
            // Cache the parent before hiding the template, because bundle rows are created under
            // this parent.
            CollocationMonomer_parent = CollocationMonomerClone.transform.parent;
            CollocationMonomerClone.gameObject.SetActive(false);
        }

        // Both RectTransforms are cached once for the per-event checks in ScrollbarValueChanged.
        DetailContent_rectTransform = GetComponent<RectTransform>();
        DetailContent_parent_rectTransform = NursingMainDetailContent.GetComponent<RectTransform>();
    }

    void Start () {
    }

    /// <summary>
    /// Shows the current MainManager commodity. The order matters. InitPanel removes the previous
    /// commodity's clones and labels, LoadDataForPanel builds the new ones on the cleared page, and
    /// DescribeEventTrigger selects the description tab and cancels any comment-tab position
    /// polling.
    /// </summary>
    public void reqNursingMainDetailPanel()
    {
        InitPanel();
        LoadDataForPanel();
        DescribeEventTrigger();
    }

    /// <summary>
    /// Returns every part of the page to its empty state. Clones are found by name ("colorItem",
    /// "productTxtItem", "describeItem") and removed with DestroyImmediate, so they are gone before
    /// LoadDataForPanel adds replacements in the same frame. GetComponentsInChildren skips inactive
    /// objects by default. For that reason productTxtList and DescribePanel are switched on before
    /// searching, and the inactive templates are never returned.
    /// </summary>
    void InitPanel()
    {
        // Description is the selected tab after a reset.
        describeBool = true;

        // Undo any purchase state left by a sold-out or blocked commodity. The cart is hidden,
        // both buttons become interactable, the label goes back to the BuyItNow key and fallback
        // text, and its colour changes from grey back to white.
        ShopCartButton.gameObject.SetActive(false);
        ShopCartButton.interactable = true;
        BuyType = BuyTypeManager.Purchase;
        PromptlyBuyItNowButton.interactable = true;
        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.BuyItNow";
        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "立即购买";
        PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.BuyItNow", "立即购买");
        PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = Color.white;
        // Stays NONE until LoadDataForPanel reads the new commodity's type.
        current_commodityItemForSystemType = CommodityEntityForSystemTypeManager.NONE;

        // Lazy description loading is disarmed here. LoadDataForPanel turns it back on only after
        // the new commodity is in place.
        describeIndex = 0;
        IsStartLoadDescribe = false;

        if (NursingMainDetailContent != null)
        {
            // Scroll the page back to its top for the new commodity.
            NursingMainDetailContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
        if (first_title != null)
        {
            // Placeholder text shown until LoadDataForPanel writes the real titles.
            first_title.text = "Jordan";
        }
        if (second_title != null)
        {
            // The row is reshown because LoadDataForPanel hides the second title's parent when a
            // commodity has no second title.
            second_title.transform.parent.gameObject.SetActive(true);
            second_title.text = "Jordan";
        }
        if (sale_price_true != null)
        {
            // The Unity rich-text size tag enlarges the whole-number part of the price. The
            // secondary price is hidden until a commodity with a differing promotion price is
            // loaded.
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

        if (colorPreviewItemContent != null)
        {
            ReqImageDownloadManager[] m_preViewArray = colorPreviewItemContent.GetComponentsInChildren<ReqImageDownloadManager>();
            if (m_preViewArray != null)
            {
                for (int i = 0; i < m_preViewArray.Length; i++)
                {
                    if (m_preViewArray[i].gameObject.name == "colorItem")
                    {
                        // Remove the previous commodity's colour previews. Only objects named
                        // "colorItem" go, so the template under the same parent is kept.
                        DestroyImmediate(m_preViewArray[i].gameObject);
                    }
                }
            }
            // Reset the preview strip's scroll position after its items are removed.
            colorPreviewItemContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
        if (colorImgRawImage != null)
        {
            colorImgRawImage.GetComponent<RawImage>().texture = colorImgRawImageTexture;
        }

        // Cleared here, then written again by LoadDataForPanel and reqLanguageUpdate.
        // StatisticsDataPanel is used without a null check, so it must be assigned.
        StatisticsDataPanel.GetComponentInChildren<Text>().text = string.Empty;
        if (PurchaseMethodPanel != null)
        {
            PurchaseMethodPanel.SetActive(false);
        }
        if (selectNumber != null)
        {
            selectNumber.SetActive(true);
        }
        if(Buy_selectNumber != null)
        {
            // Quantity restarts at 1. CollocationMonomerPriceAction multiplies the main price by
            // the integer parsed from this text.
            Buy_selectNumber.text = "1";
        }
        if(CollocationCombinationPanel != null)
        {
            CollocationCombinationPanel.gameObject.SetActive(false);
        }

        if (productTxtList != null)
        {
            // productTxt is switched on while its text is cleared and ends inactive.
            // GetComponentsInChildren below therefore does not return it, and it survives as the
            // template.
            productTxtList.SetActive(true);
            productTxt.gameObject.SetActive(true);
            productTxt.text = string.Empty;
            productTxt.gameObject.SetActive(false);
            Text[] m_preViewArray = productTxtList.GetComponentsInChildren<Text>();
            if (m_preViewArray != null)
            {
                for (int i = 0; i < m_preViewArray.Length; i++)
                {
                    if (m_preViewArray[i].gameObject.name == "productTxtItem")
                    {
                        DestroyImmediate(m_preViewArray[i].gameObject);
                    }
                }
            }
            // Reserved height is set back to zero. LoadDataForPanel computes a new value from the
            // laid-out text rows.
            productTxtList.GetComponent<LayoutElement>().minHeight = 0f;
            productTxtList.SetActive(false);
        }

        if (DescribePanel != null)
        {
            // Activated so that GetComponentsInChildren can see the description clones inside it.
            DescribePanel.SetActive(true);
            ReqImageDownloadManager[] describeImgArray = DescribePanel.GetComponentsInChildren<ReqImageDownloadManager>();
            if (describeImgArray != null)
            {
                for (int i = 0; i < describeImgArray.Length; i++)
                {
                    if (describeImgArray[i].gameObject.name == "describeItem")
                    {
                        DestroyImmediate(describeImgArray[i].gameObject);
                    }
                }
            }
        }

        if (CommentPanel != null)
        {
            CommentPanel.SetActive(false);
        }
        // Makes the next opening of the comment tab pass true to CommentMain.reqCommentPanel for
        // this commodity.
        resetReqComment = true;
    }

    /// <summary>
    /// Subscribes to language-change events while enabled. If LanguageProperties has an instance
    /// and the current language differs from the one last applied, the statistics text is rebuilt
    /// at once. This covers a language switch that happened while this object was disabled and
    /// missed the event.
    /// </summary>
    void OnEnable()
    {
        LanguageCore.reqLanguageUpdate += reqLanguageUpdate;
        if (LanguageProperties.hasInstance && language != LanguageCore.Instance.Language.language)
        {
            reqLanguageUpdate();
        }
    }

    /// <summary>
    /// Rebuilds the stock and sales line in the current language, using the same branches as
    /// LoadDataForPanel. A stock of -1 shows " - " in place of a number. The sales part is
    /// prepended only when MainManager.Instance.sellCountActive is true. For example, stock 12 with
    /// sellCountActive false gives GetLanguage(81) followed by "12". Nothing happens when no
    /// commodity is loaded.
    /// </summary>
    private void reqLanguageUpdate()
    {
        language = LanguageCore.Instance.Language.language;
        if (MainManager.Instance.CommodityEntity != null)
        {
            if (MainManager.Instance.CommodityEntity.stock != -1)
            {
                if (!MainManager.Instance.sellCountActive)
                {
                    StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + MainManager.Instance.CommodityEntity.stock;
                }
                else
                {
                    StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + MainManager.Instance.CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(81) + MainManager.Instance.CommodityEntity.stock;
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
                    StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + MainManager.Instance.CommodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(81) + " - ";
                }
            }
        }
    }

    /// <summary>
    /// Unsubscribes so a disabled panel gets no language updates, and so re-enabling does not add
    /// the handler a second time.
    /// </summary>
    void OnDisable()
    {
        LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
    }

    /// <summary>
    /// Fills the cleared page from MainManager.Instance.CommodityEntity. It only acts when the
    /// detail type is NursingSupplies and the entity is a CommodityEntity_Nursing; otherwise the
    /// page stays as InitPanel left it. The steps run in order: titles, prices, gifts, colour
    /// previews, stock text, purchase controls by system type (including the bundle section), spec
    /// text layout, and finally arming lazy description loading. commodityEntityDetail is read
    /// without a null check.
    /// </summary>
    void LoadDataForPanel()
    {
        // Record the language used for this build so OnEnable can detect a later change.
        language = LanguageCore.Instance.Language.language;

        if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.NursingSupplies)
        {
            CommodityEntity_Nursing commodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Nursing;
            if (commodityEntity != null)
            {
                current_commodityItemForSystemType = commodityEntity.commodityEntity_SystemType;
                if (first_title != null)
                {
                    // Titles are trimmed, and each ASCII space is replaced with a full-width
                    // space.
                    first_title.text = commodityEntity.first_title.Trim().Replace(" ", "　");
                }
                if (second_title != null)
                {
                    // An empty or whitespace-only second title hides its whole row instead of
                    // leaving a blank line.
                    if (commodityEntity.second_title != null && commodityEntity.second_title.Trim() != string.Empty)
                    {
                        second_title.text = commodityEntity.second_title.Trim().Replace(" ", "　");
                    }
                    else
                    {
                        second_title.transform.parent.gameObject.SetActive(false);
                    }
                }
                // The string "-1" marks the absence of a promotion price. With a promotion, the
                // promotion price is the large price, and the regular price appears in the
                // secondary text only if the two strings differ. For example, "79" and "99" show
                // 79 large and "￥99" below, while "99" and "99" leave the secondary text hidden as
                // InitPanel set it.
                if (commodityEntity.promotion_sale_price != "-1")
                {
                    if (sale_price_true != null)
                    {
                        sale_price_true.text = MainManager.Instance.PriceStyle(commodityEntity.promotion_sale_price, 30);
                    }
                    if (commodityEntity.promotion_sale_price != commodityEntity.sale_price)
                    {
                        if (sale_price_false != null)
                        {
                            sale_price_false.gameObject.SetActive(true);
                            sale_price_false.text = "￥" + commodityEntity.sale_price;
                        }
                    }
                }
                else
                {
                    if (sale_price_true != null)
                    {
                        sale_price_true.text = MainManager.Instance.PriceStyle(commodityEntity.sale_price, 30);
                    }
                    if (sale_price_false != null)
                    {
                        sale_price_false.gameObject.SetActive(false);
                    }
                }

                // Gift lines are rebuilt only when the commodity has a gift array; otherwise the
                // panel stays hidden from InitPanel. The removal loop runs backwards because
                // DestroyImmediate removes a child at once and shifts the indices of later
                // children.
                if (commodityEntity.entityGiftArray != null && giftEntityPanel != null && giftEntity_item != null)
                {
                    giftEntityPanel.gameObject.SetActive(true);
                    for (int i = giftEntityPanel.childCount - 1; i >= 0; i--)
                    {
                        if (giftEntityPanel.GetChild(i).gameObject.name == "giftEntityItem")
                        {
                            DestroyImmediate(giftEntityPanel.GetChild(i).gameObject);
                        }
                    }

                    // One active clone of the gift template per gift string, named so that the
                    // next rebuild can find and remove it.
                    for (int m_index = 0; m_index < commodityEntity.entityGiftArray.Length; ++m_index)
                    {
                        GameObject item = (GameObject)Instantiate(giftEntity_item);
                        item.SetActive(true);
                        Text itemTxt = item.GetComponent<Text>();
                        itemTxt.text = commodityEntity.entityGiftArray[m_index];
                        item.transform.SetParent(giftEntityPanel);
                        item.GetComponent<RectTransform>().localScale = Vector3.one;
                        item.name = "giftEntityItem";
                    }
                }

                

                List<CommodityEntityDetailColorManager> colorArray = commodityEntity.commodityEntityDetail.colorArray;
                if (colorArray != null)
                {
                    for (int m_index = 0; m_index < colorArray.Count; ++m_index)
                    {
                        if (colorPreviewItem != null && colorPreviewItemContent != null)
                        {
                            List<string> color_preview_imgArray = colorArray[m_index].color_preview_imgArray;
                            if (color_preview_imgArray != null)
                            {
                                // Every preview URL of every colour gets its own item. KeyIndex is
                                // the index within that colour's own list, so it restarts at 0 for
                                // each colour. Two colours with two images each produce KeyIndex
                                // values 0, 1, 0, 1.
                                for (int m_colorPreviewImgArrayIndex = 0; m_colorPreviewImgArrayIndex < color_preview_imgArray.Count; ++m_colorPreviewImgArrayIndex)
                                {
                                    GameObject item = (GameObject)Instantiate(colorPreviewItem);
                                    item.SetActive(true);
                                    item.transform.SetParent(colorPreviewItemContent.transform);
                                    item.GetComponent<RectTransform>().localScale = Vector3.one;
                                    item.name = "colorItem";
                                    ReqImageDownloadManager itemReqImage = item.GetComponent<ReqImageDownloadManager>();
                                    itemReqImage.KeyIndex = m_colorPreviewImgArrayIndex + string.Empty;
                                    itemReqImage.ImageUrl = color_preview_imgArray[m_colorPreviewImgArrayIndex];
                                    DetatilColorItemManager colorItemManager = item.GetComponent<DetatilColorItemManager>();
                                    if (colorItemManager != null)
                                    {
                                        // Gives the preview item a reference to the shared large
                                        // colour image.
                                        colorItemManager.colorImgRawImage = colorImgRawImage;
                                    }
                                    StartCoroutine(itemReqImage.ReqImageDownload(false));

                                    // Only the first image of the first colour is preselected. Its
                                    // item receives SelectTrueSprite, and the same URL and
                                    // KeyIndex are also loaded into the large colour image.
                                    if (colorImgRawImage != null && m_index == 0 && m_colorPreviewImgArrayIndex == 0)
                                    {
                                        if (colorItemManager != null && colorItemManager.SelectTrueSprite != null)
                                        {
                                            item.gameObject.GetComponentInChildren<Image>().sprite = colorItemManager.SelectTrueSprite;
                                        }

                                        ReqImageDownloadManager colorImg_itemReqImage = colorImgRawImage.GetComponent<ReqImageDownloadManager>();
                                        colorImg_itemReqImage.KeyIndex = m_colorPreviewImgArrayIndex + string.Empty;
                                        colorImg_itemReqImage.ImageUrl = color_preview_imgArray[m_colorPreviewImgArrayIndex];
                                        StartCoroutine(colorImg_itemReqImage.ReqImageDownload(false));
                                    }
                                }
                            }
                        }                      
                    }
                }

                // Same stock and sales text rules as reqLanguageUpdate, read here from the freshly
                // cast entity.
                if (commodityEntity.stock != -1)
                {
                    if (!MainManager.Instance.sellCountActive)
                    {
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(81) + commodityEntity.stock;
                    }
                    else
                    {
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + commodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(81) + commodityEntity.stock;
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
                        StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + commodityEntity.sell_count + "  " + LanguageHelper.GetLanguage(81) + " - ";
                    }
                }

                // Branch for NONE and TARSIER_TRUE commodities. The cart is shown. The
                // purchase-method panel appears only when the running system is TARSIER_A or
                // TARSIER_B. The quantity selector is shown, the bundle section is built if there
                // are bundle items, and zero stock turns into the sold-out state.
                if (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE)
                {
                    ShopCartButton.gameObject.SetActive(true);
                    // isActiveAndEnabled stays false while a parent is inactive. In that case
                    // interactable is left unchanged.
                    if (ShopCartButton.isActiveAndEnabled)
                    {
                        ShopCartButton.interactable = true;
                    }

                    bool isTarsier_AB = (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B);

                    if (isTarsier_AB)
                    {
                        if (PurchaseMethodPanel != null && !PurchaseMethodPanel.activeSelf)
                        {
                            PurchaseMethodPanel.SetActive(true);
                        }
                    }
                    else
                    {
                        if (PurchaseMethodPanel!=null)
                        {
                            PurchaseMethodPanel.SetActive(false);
                        }
                    }

                    if (selectNumber != null && !selectNumber.activeSelf)
                    {
                        selectNumber.SetActive(true);
                    }

                    // The bundle section needs at least one bundle item and an assigned panel;
                    // otherwise it stays hidden from InitPanel.
                    if (commodityEntity.collocationMonomer != null && commodityEntity.collocationMonomer.Count >= 1 && CollocationCombinationPanel != null)
                    {
                        CollocationCombinationPanel.gameObject.SetActive(true);

                        //自由搭配主
                        if (CollocationSubjectTexture2D != null)
                        {
                            // Put the placeholder back first, so the previous commodity's
                            // thumbnail does not stay in place until the download callback sets
                            // the new texture.
                            CollocationSubjectRawImage.texture = CollocationSubjectTexture2D;
                        }
                        MainManager.Instance.resourceManager.reqDownloadImage(commodityEntity.thumb_img, texture =>
                        {
                            CollocationSubjectRawImage.texture = texture;
                        }, true);
                        if (CollocationSubjectTitle != null)
                        {
                            CollocationSubjectTitle.text = commodityEntity.first_title.Trim().Replace(" ", "　");
                        }
                        // Same promotion rule as the main price, at size 32. Here the secondary
                        // text is also hidden explicitly when both prices match.
                        if (commodityEntity.promotion_sale_price != "-1")
                        {
                            if (CollocationSubject_promotion_sale_price_Text != null)
                            {
                                CollocationSubject_promotion_sale_price_Text.text = MainManager.Instance.PriceStyle(commodityEntity.promotion_sale_price, 32);
                            }
                            if (commodityEntity.promotion_sale_price != commodityEntity.sale_price)
                            {
                                if (CollocationSubject_sale_price_Text != null)
                                {
                                    CollocationSubject_sale_price_Text.gameObject.SetActive(true);
                                    CollocationSubject_sale_price_Text.text = "￥" + commodityEntity.sale_price;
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
                                CollocationSubject_promotion_sale_price_Text.text = MainManager.Instance.PriceStyle(commodityEntity.sale_price, 32);
                            }
                            if (CollocationSubject_sale_price_Text != null)
                            {
                                CollocationSubject_sale_price_Text.gameObject.SetActive(false);
                            }
                        }

                        // Remove the previous bundle rows backwards by name, then reset the row
                        // container's position before the new rows are added.
                        for (int i = CollocationMonomer_parent.childCount - 1; i >= 0; i--)
                        {
                            if (CollocationMonomer_parent.GetChild(i).gameObject.name == "collocationMonomerItem")
                            {
                                DestroyImmediate(CollocationMonomer_parent.GetChild(i).gameObject);
                            }
                        }
                        CollocationMonomer_parent.localPosition = Vector3.zero;

                        for (int m_index = 0; m_index < commodityEntity.collocationMonomer.Count; m_index++)
                        {
                            // Per-iteration copy used by the details and toggle lambdas. The for
                            // variable m_index is one variable shared by the whole loop, so
                            // capturing it directly would give every lambda its final value, which
                            // equals the list count.
                            int index = m_index;
                            GameObject item = (GameObject)Instantiate(CollocationMonomerClone);
                            item.SetActive(true);
                            item.transform.SetParent(CollocationMonomer_parent);
                            item.GetComponent<RectTransform>().localScale = Vector3.one;
                            item.name = "collocationMonomerItem";

                            // The callback captures item, which is declared inside the loop, so
                            // each downloaded texture goes to its own row.
                            MainManager.Instance.resourceManager.reqDownloadImage(commodityEntity.collocationMonomer[m_index].thumb_img, texture =>
                            {
                                item.transform.FindChild("MonomerCloneClone/CollocationMonomerImage").GetComponent<RawImage>().texture = texture;
                            }, true);
                            // The details button passes this row's bundle item to the database
                            // interaction manager.
                            item.transform.FindChild("MonomerCloneClone/CollocationMonomerImage/CollocationMonomer_Details").GetComponent<Button>().onClick.AddListener(() => { MainManager.Instance.dataBaseInteractiveManager.reqCollocationMonomerProductDetails(commodityEntity.collocationMonomer[index]); });
                            item.transform.FindChild("MonomerCloneClone/CollocationMonomerMainTitleText").GetComponent<Text>().text = commodityEntity.collocationMonomer[m_index].first_title.Trim().Replace(" ", "　");

                            // Builds the specification line. Sunglasses, myopia and functional
                            // glasses show all three ranges, but only when has_data is true.
                            // Transparent and beauty glasses show only the rd range. Lens shows
                            // all three ranges. Other types keep the template text. A limit equal
                            // to 10000 is written as " / "; for example, rd_lower_limit -200 with
                            // rd_upper_limit 10000 gives GetLanguage(201) + "-200~ / ".
                            if (commodityEntity.collocationMonomer[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses ||
                                commodityEntity.collocationMonomer[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                                commodityEntity.collocationMonomer[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                            {
                                if (commodityEntity.collocationMonomer[m_index].has_data)
                                {
                                    item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                        LanguageHelper.GetLanguage(201) +
                                        (commodityEntity.collocationMonomer[m_index].rd_lower_limit != 10000 ? commodityEntity.collocationMonomer[m_index].rd_lower_limit + string.Empty : " / ")
                                        + "~" + (commodityEntity.collocationMonomer[m_index].rd_upper_limit != 10000 ? commodityEntity.collocationMonomer[m_index].rd_upper_limit + string.Empty : " / ") + ","
                                        + LanguageHelper.GetLanguage(202) +
                                        (commodityEntity.collocationMonomer[m_index].as_lower_limit != 10000 ? commodityEntity.collocationMonomer[m_index].as_lower_limit + string.Empty : " / ")
                                        + "~" + (commodityEntity.collocationMonomer[m_index].as_upper_limit != 10000 ? commodityEntity.collocationMonomer[m_index].as_upper_limit + string.Empty : " / ") + ","
                                        + LanguageHelper.GetLanguage(203) +
                                        (commodityEntity.collocationMonomer[m_index].axial_lower_limit != 10000 ? commodityEntity.collocationMonomer[m_index].axial_lower_limit + string.Empty : " / ")
                                        + "~" + (commodityEntity.collocationMonomer[m_index].axial_upper_limit != 10000 ? commodityEntity.collocationMonomer[m_index].axial_upper_limit + string.Empty : " / ");
                                }
                            }
                            else if (commodityEntity.collocationMonomer[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                                commodityEntity.collocationMonomer[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                            {
                                item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                    LanguageHelper.GetLanguage(201) +
                                    (commodityEntity.collocationMonomer[m_index].rd_lower_limit != 10000 ? commodityEntity.collocationMonomer[m_index].rd_lower_limit + string.Empty : " / ")
                                    + "~" + (commodityEntity.collocationMonomer[m_index].rd_upper_limit != 10000 ? commodityEntity.collocationMonomer[m_index].rd_upper_limit + string.Empty : " / ");
                            }
                            else if (commodityEntity.collocationMonomer[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                item.transform.FindChild("MonomerCloneClone/CollocationMonomerAdditionalTitleText").GetComponent<Text>().text =
                                    LanguageHelper.GetLanguage(201) +
                                    (commodityEntity.collocationMonomer[m_index].rd_lower_limit != 10000 ? commodityEntity.collocationMonomer[m_index].rd_lower_limit + string.Empty : " / ")
                                    + "~" + (commodityEntity.collocationMonomer[m_index].rd_upper_limit != 10000 ? commodityEntity.collocationMonomer[m_index].rd_upper_limit + string.Empty : " / ") + ","
                                    + LanguageHelper.GetLanguage(202) +
                                    (commodityEntity.collocationMonomer[m_index].as_lower_limit != 10000 ? commodityEntity.collocationMonomer[m_index].as_lower_limit + string.Empty : " / ")
                                    + "~" + (commodityEntity.collocationMonomer[m_index].as_upper_limit != 10000 ? commodityEntity.collocationMonomer[m_index].as_upper_limit + string.Empty : " / ") + ","
                                    + LanguageHelper.GetLanguage(203) +
                                    (commodityEntity.collocationMonomer[m_index].axial_lower_limit != 10000 ? commodityEntity.collocationMonomer[m_index].axial_lower_limit + string.Empty : " / ")
                                    + "~" + (commodityEntity.collocationMonomer[m_index].axial_upper_limit != 10000 ? commodityEntity.collocationMonomer[m_index].axial_upper_limit + string.Empty : " / ");
                            }

                            // Row price is the first colour's price when the item has colours,
                            // otherwise promotion_sale_price. The child named "sale_price"
                            // receives the raw sale_price string.
                            Text sale_price_Text = item.transform.FindChild("MonomerCloneClone/sale_price/sale_price_Text").GetComponent<Text>();
                            if (commodityEntity.collocationMonomer[m_index].colorArray != null && commodityEntity.collocationMonomer[m_index].colorArray.Count >= 1)
                            {
                                sale_price_Text.text = MainManager.Instance.PriceStyle(commodityEntity.collocationMonomer[m_index].colorArray[0].price, 24);
                            }
                            else
                            {
                                sale_price_Text.text = MainManager.Instance.PriceStyle(commodityEntity.collocationMonomer[m_index].promotion_sale_price, 24);
                            }
                            sale_price_Text.transform.FindChild("sale_price").GetComponent<Text>().text = commodityEntity.collocationMonomer[m_index].sale_price;

                            // The attribute button starts hidden. The toggle handler shows it when
                            // the row is selected.
                            Button collocationMonomerButton = item.transform.FindChild("MonomerCloneClone/CollocationMonomerButton").GetComponent<Button>();
                            Toggle collocationMonomerToggle = item.transform.FindChild("MonomerCloneClone/CollocationMonomerToggle").GetComponent<Toggle>();
                            // The handler receives this row's bundle item through the copied
                            // index, together with the row's own toggle, button and price text.
                            collocationMonomerToggle.onValueChanged.AddListener((state) =>
                            {
                                CollocationMonomerToggleOnValueChanged(state, commodityEntity.collocationMonomer[index], collocationMonomerToggle, collocationMonomerButton, sale_price_Text);
                            });
                            collocationMonomerButton.gameObject.SetActive(false);                          
                        }

                        // Write the bundle totals once for the freshly built rows.
                        CollocationMonomerPriceAction();
                    }

                    // Exactly zero stock gives the sold-out state: the cart (if active) and the
                    // buy button are disabled, the label uses the SoldOut key and fallback in
                    // grey, and BuyType becomes MustNot. A stock of -1 is not treated as sold out.
                    if (commodityEntity.stock == 0)
                    {
                        if (ShopCartButton.isActiveAndEnabled)
                        {
                            ShopCartButton.interactable = false;
                        }
                        PromptlyBuyItNowButton.interactable = false;
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                        BuyType = BuyTypeManager.MustNot;
                    }
                }
                else
                {
                    // Commodity types other than NONE and TARSIER_TRUE. In this branch the cart
                    // and purchase-method panel are shown for a TARSIER_FALSE commodity on a
                    // TARSIER_B system. For other combinations the panel is hidden and the cart
                    // stays hidden from InitPanel.
                    bool isTarsier_AB = (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B);
                    bool isFalse_TarsierA = (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.NONE || current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE);
                    if (isTarsier_AB && isFalse_TarsierA || 
                        (current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE && MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B))
                    {
                        ShopCartButton.gameObject.SetActive(true);
                        if (ShopCartButton.isActiveAndEnabled)
                        {
                            ShopCartButton.interactable = true;
                        }
                        if (PurchaseMethodPanel != null && !PurchaseMethodPanel.activeSelf)
                        {
                            PurchaseMethodPanel.SetActive(true);
                        }

                        // Same sold-out handling as in the branch above.
                        if (commodityEntity.stock == 0)
                        {
                            if (ShopCartButton.isActiveAndEnabled)
                            {
                                ShopCartButton.interactable = false;
                            }
                            PromptlyBuyItNowButton.interactable = false;
                            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
                            PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
                            PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                            PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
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

                    // A TARSIER_FALSE commodity on a TARSIER_A system is always shown as sold out
                    // and cannot be bought, whatever its stock. The cart is hidden in this case,
                    // so its isActiveAndEnabled guard skips it.
                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A && current_commodityItemForSystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                    {
                        //购物车灰
                        //立即购买灰
                        if (ShopCartButton.isActiveAndEnabled)
                        {
                            ShopCartButton.interactable = false;
                        }
                        PromptlyBuyItNowButton.interactable = false;
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().Key = "Main.Detail.SoldOut";
                        PromptlyBuyItNowButton.GetComponentInChildren<LanguageText>().InitializeValue = "已售罄";
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.SoldOut", "已售罄");
                        PromptlyBuyItNowButton.GetComponentInChildren<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                        BuyType = BuyTypeManager.MustNot;
                    }

                    // The quantity selector is hidden for every commodity that reaches this
                    // branch.
                    if (selectNumber != null)
                    {
                        selectNumber.SetActive(false);
                    }
                }

                // Spec strings are placed by hand in two columns of width 215 at x 20 and x 245. A
                // string wider than 215 takes a full 440-wide row. Rows move down by the item's
                // preferred height plus 3.
                List<string> commodityEntityTXTArray = commodityEntity.commodityEntityDetail.commodityEntityTXTArray;
                if (commodityEntityTXTArray != null && commodityEntityTXTArray.Count != 0)
                {
                    if (productTxtList != null && productTxt != null)
                    {
                        productTxtList.SetActive(true);
                        // Layout starts at the template's anchored y and moves downward, so height
                        // becomes more negative as rows are added.
                        float height = productTxt.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y;

                        int columnCount = 1;
                        for (int m_index = 0; m_index < commodityEntityTXTArray.Count; ++m_index)
                        {
                            GameObject item = (GameObject)Instantiate(productTxt.gameObject);
                            item.SetActive(true);
                            item.transform.SetParent(productTxtList.transform);
                            item.GetComponent<RectTransform>().localScale = Vector3.one;
                            item.name = "productTxtItem";
                            Text itemTxt = item.GetComponent<Text>();
                            itemTxt.text = commodityEntityTXTArray[m_index];
                            RectTransform itemTxt_rectTransform = itemTxt.GetComponent<RectTransform>();
                            // Narrow strings alternate between columns, and the row advances after
                            // the right-hand column is filled. Example, starting at y -10 with
                            // every preferred height 20, for narrow, narrow, wide: item 0 goes to
                            // (20, -10); item 1 goes to (245, -10) and y becomes -33; item 2 is
                            // wide, goes to (20, -33), and as the last item subtracts 20 to give
                            // -53.
                            if (itemTxt.preferredWidth <= 215f)
                            {
                                itemTxt_rectTransform.sizeDelta = new Vector2(215f, itemTxt.preferredHeight);
                                if (columnCount == 1)
                                {
                                    itemTxt_rectTransform.anchoredPosition3D = new Vector3(20f, height, 0f);
                                    columnCount = 2;
                                }
                                else
                                {
                                    itemTxt_rectTransform.anchoredPosition3D = new Vector3(245f, height, 0f);
                                    columnCount = 1;
                                    if (m_index != commodityEntityTXTArray.Count - 1)
                                    {
                                        height -= (itemTxt.preferredHeight + 3f);
                                    }
                                }
                            }
                            else
                            {
                                itemTxt_rectTransform.sizeDelta = new Vector2(440f, itemTxt.preferredHeight);
                                // A wide string after a lone left-column string first drops a row,
                                // using the wide string's own height, so it does not overlap that
                                // entry.
                                if (columnCount == 2)
                                {
                                    height -= (itemTxt.preferredHeight + 3f);
                                }
                                itemTxt_rectTransform.anchoredPosition3D = new Vector3(20f, height, 0f);
                                if (m_index != commodityEntityTXTArray.Count - 1)
                                {
                                    height -= (itemTxt.preferredHeight + 3f);
                                }
                                columnCount = 1;
                            }
                            // The last string subtracts its own height so the reserved area covers
                            // it.
                            if (m_index == commodityEntityTXTArray.Count - 1)
                            {//最后
                                height -= itemTxt.preferredHeight;
                            }                           
                        }
                        // A further 10 units of margin are added. With the example above, -53
                        // becomes -63, and minHeight becomes 63.
                        height -= 10f;
                        productTxtList.GetComponent<LayoutElement>().minHeight = Mathf.Abs(height);
                    }
                }
                else
                {
                    if (productTxtList != null)
                    {
                        productTxtList.SetActive(false);
                    }
                }

                // Arm lazy description loading from the first image. ScrollbarValueChanged takes
                // over from here.
                describeIndex = 0;
                IsStartLoadDescribe = true;
            }
        }
    }

    #region 自由搭配
    /// <summary>
    /// Public hook for quantity changes. It schedules, through the resource manager's reqDownTime,
    /// a callback that recomputes the bundle totals when the commodity has bundle items.
    /// CollocationMonomerPriceAction reads the quantity from Buy_selectNumber's text.
    /// </summary>
    public void ReducePlusCtrl_CollocationMonomerPriceAction()
    {
        //减少/增加件数
        MainManager.Instance.resourceManager.reqDownTime(1, null, () =>
        {
            if (MainManager.Instance.CommodityEntity.collocationMonomer != null && MainManager.Instance.CommodityEntity.collocationMonomer.Count >= 1)
            {
                CollocationMonomerPriceAction();
            }
        }, 0.5f);
    }

    /// <summary>
    /// Handles a bundle row's toggle. Items of type Entity_None are ignored completely. Selecting
    /// shows the attribute button, rewires it to open the attribute view with IsLook true, and
    /// opens the view once with IsLook false. Deselecting hides the button, clears the order
    /// attribute, restores the default row price and resets colorArray_index to 0. The totals are
    /// recomputed in both cases.
    /// </summary>
    void CollocationMonomerToggleOnValueChanged(bool state, CommodityEntity_CollocationMonomer collocationMonomer, Toggle collocationMonomerToggle, Button collocationMonomerButton, Text sale_price_Text)
    {
        if (collocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_None)
        {
            collocationMonomer.isSelect = state;
            if (collocationMonomer.isSelect)
            {
                collocationMonomerButton.gameObject.SetActive(true);
                // Listeners are cleared first so repeated selection does not stack several click
                // handlers on the same button.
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

    /// <summary>
    /// Creates the item's order attribute only on its first use, so choices already made survive
    /// reopening. has_cyl follows has_data for the three glasses types, customization == "1" for
    /// transparent and beauty glasses, and is always true for lens; for other types the new
    /// attribute keeps its default. The main UI manager then receives the item, its controls and
    /// CollocationMonomerPriceAction as the final argument.
    /// </summary>
    void CollocationMonomerCommodityAttribute(CommodityEntity_CollocationMonomer collocationMonomer, Toggle collocationMonomerToggle, bool IsLook, Text sale_price_Text)
    {
        if (collocationMonomer.collocationMonomer_OrderAttribute == null)
        {
            collocationMonomer.collocationMonomer_OrderAttribute = new CollocationMonomer_OrderAttribute();
            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses ||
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
        }
        MainManager.Instance.mainUIManager.CollocationMonomerCommodityAttribute(collocationMonomer, collocationMonomerToggle, IsLook, sale_price_Text, CollocationMonomerPriceAction);
    }

    /// <summary>
    /// Recomputes the bundle totals. The main price is the promotion price, or the sale price when
    /// the promotion is "-1", times the quantity. Each selected bundle item adds to a package sum
    /// and an original sum, weighted by its colour counts. Example: main promotion 100 and quantity
    /// 2 give 200. A lens whose selected colour costs 30 with left and right counts of 1 each, and
    /// sale price 40, adds 60 to the package sum and 80 to the original sum. The package text then
    /// shows 260, and the saving shows 20.
    /// </summary>
    void CollocationMonomerPriceAction()
    {
        float collocationMonomer_packagePrice = 0f;
        float collocationMonomer_originalPrice = 0f;

        float commodityEntityMainPrice = 0f; //promotion_sale_price
        float commodityEntityMainOriginalPrice = 0f; //sale_price
        // float.TryParse sets its output to 0 when parsing fails, so a missing or non-numeric
        // price counts as 0.
        float.TryParse(MainManager.Instance.CommodityEntity.promotion_sale_price, out commodityEntityMainPrice);
        float.TryParse(MainManager.Instance.CommodityEntity.sale_price, out commodityEntityMainOriginalPrice);
        if (MainManager.Instance.CommodityEntity.promotion_sale_price == "-1")
            commodityEntityMainPrice = commodityEntityMainOriginalPrice;
        int selectNumberValue = 0;
        // The quantity comes from the displayed text. Unparsable text gives 0, which makes the
        // main price 0.
        int.TryParse(Buy_selectNumber.text.Trim(), out selectNumberValue);

        commodityEntityMainPrice *= selectNumberValue;
        commodityEntityMainOriginalPrice *= selectNumberValue;

        List<CommodityEntity_CollocationMonomer> collocationMonomerArray = MainManager.Instance.CommodityEntity.collocationMonomer;
        if (collocationMonomerArray != null && collocationMonomerArray.Count >= 1)
        {
            for (int m_index = 0; m_index < collocationMonomerArray.Count; m_index++)
            {
                if (collocationMonomerArray[m_index].isSelect)
                {
                    // A colour-based price needs both a colour list and an order attribute;
                    // otherwise the item falls back to its promotion price further down.
                    if (collocationMonomerArray[m_index].colorArray != null && collocationMonomerArray[m_index].colorArray.Count >= 1 && collocationMonomerArray[m_index].collocationMonomer_OrderAttribute != null)
                    {
                        for (int m_customizeIndex = 0; m_customizeIndex < collocationMonomerArray[m_index].colorArray.Count; m_customizeIndex++)
                        {
                            // The order attribute's color_id selects which colour entry supplies
                            // the unit price and the counts.
                            if (collocationMonomerArray[m_index].collocationMonomer_OrderAttribute.color_id == collocationMonomerArray[m_index].colorArray[m_customizeIndex].id)
                            {
                                float currentCollocationMonomerPrice = 0f;
                                float.TryParse(collocationMonomerArray[m_index].colorArray[m_customizeIndex].price, out currentCollocationMonomerPrice);
                                float currentCollocationMonomerOriginalPrice = 0f;
                                float.TryParse(collocationMonomerArray[m_index].sale_price, out currentCollocationMonomerOriginalPrice);

                                // Sunglasses, myopia, functional glasses and nursing items
                                // multiply by count. Transparent glasses, beauty glasses and lens
                                // multiply by left_count plus right_count. Any other type adds a
                                // single unit.
                                if (collocationMonomerArray[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses ||
                                    collocationMonomerArray[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses ||
                                    collocationMonomerArray[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses ||
                                    collocationMonomerArray[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Nursing)
                                {
                                    collocationMonomer_packagePrice += currentCollocationMonomerPrice * collocationMonomerArray[m_index].colorArray[m_customizeIndex].count;
                                    collocationMonomer_originalPrice += currentCollocationMonomerOriginalPrice * collocationMonomerArray[m_index].colorArray[m_customizeIndex].count;
                                }
                                else if (collocationMonomerArray[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                                    collocationMonomerArray[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses ||
                                    collocationMonomerArray[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                {
                                    collocationMonomer_packagePrice += currentCollocationMonomerPrice * (collocationMonomerArray[m_index].colorArray[m_customizeIndex].left_count + collocationMonomerArray[m_index].colorArray[m_customizeIndex].right_count);
                                    collocationMonomer_originalPrice += currentCollocationMonomerOriginalPrice * (collocationMonomerArray[m_index].colorArray[m_customizeIndex].left_count + collocationMonomerArray[m_index].colorArray[m_customizeIndex].right_count);
                                }
                                else
                                {
                                    collocationMonomer_packagePrice += currentCollocationMonomerPrice;
                                    collocationMonomer_originalPrice += currentCollocationMonomerOriginalPrice;
                                }

                                // The break stops at the first matching colour, so the fallback
                                // below never runs for a matched item, even when the match is the
                                // last colour.
                                break;
                            }
                            // Reached only at the last colour when no entry matched. The item's
                            // promotion price then counts twice for transparent glasses, beauty
                            // glasses and lens, and once otherwise.
                            if (m_customizeIndex == collocationMonomerArray[m_index].colorArray.Count - 1)
                            {
                                float currentCollocationMonomerPrice = 0f;
                                float.TryParse(collocationMonomerArray[m_index].promotion_sale_price, out currentCollocationMonomerPrice);
                                float currentCollocationMonomerOriginalPrice = 0f;
                                float.TryParse(collocationMonomerArray[m_index].sale_price, out currentCollocationMonomerOriginalPrice);

                                if (collocationMonomerArray[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                                    collocationMonomerArray[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses ||
                                    collocationMonomerArray[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                {
                                    collocationMonomer_packagePrice += (currentCollocationMonomerPrice * 2);
                                    collocationMonomer_originalPrice += (currentCollocationMonomerOriginalPrice * 2);
                                }
                                else
                                {
                                    collocationMonomer_packagePrice += currentCollocationMonomerPrice;
                                    collocationMonomer_originalPrice += currentCollocationMonomerOriginalPrice;
                                }
                            }

                        }
                    }
                    else
                    {
                        // Same fallback for an item that has no colours or no order attribute yet.
                        float currentCollocationMonomerPrice = 0f;
                        float.TryParse(collocationMonomerArray[m_index].promotion_sale_price, out currentCollocationMonomerPrice);
                        float currentCollocationMonomerOriginalPrice = 0f;
                        float.TryParse(collocationMonomerArray[m_index].sale_price, out currentCollocationMonomerOriginalPrice);

                        if (collocationMonomerArray[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses ||
                                    collocationMonomerArray[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses ||
                                    collocationMonomerArray[m_index].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            collocationMonomer_packagePrice += (currentCollocationMonomerPrice * 2);
                            collocationMonomer_originalPrice += (currentCollocationMonomerOriginalPrice * 2);
                        }
                        else
                        {
                            collocationMonomer_packagePrice += currentCollocationMonomerPrice;
                            collocationMonomer_originalPrice += currentCollocationMonomerOriginalPrice;
                        }
                    }
                }
            }
        }

        // The package text includes the main price. The saving is taken from the bundle items
        // alone.
        CollocationMonomer_PackagePrice.text = LanguageHelper.GetLanguage(301) + MainManager.Instance.PriceStyle((collocationMonomer_packagePrice + commodityEntityMainPrice) + string.Empty, 24);
        CollocationMonomer_SavingPrice.text = LanguageHelper.GetLanguage(302) + MainManager.Instance.PriceStyle((collocationMonomer_originalPrice - collocationMonomer_packagePrice) + string.Empty, 24);
        CollocationMonomer_OriginalPrice.text = LanguageHelper.GetLanguage(303) + MainManager.Instance.PriceStyle((collocationMonomer_originalPrice + commodityEntityMainPrice) + string.Empty, 24);


        // Stored on the shared entity without the main price, so readers get the bundle-only sums.
        MainManager.Instance.CommodityEntity.collocationMonomer_packagePrice = collocationMonomer_packagePrice;
        MainManager.Instance.CommodityEntity.collocationMonomer_originalPrice = collocationMonomer_originalPrice;
    }
    #endregion

    /// <summary>
    /// Selects the description tab. It cancels comment-tab position polling, swaps the underlines
    /// and label colours, shows the description panel, hides the comment panel, turns vertical
    /// scrolling of this ScrollRect back on and sets describeBool. A ScrollRect component on this
    /// object is required.
    /// </summary>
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
        CommentButton.gameObject.GetComponentInChildren<Text>().color = new Color32(50, 50, 50, 255);
        DescribeButton.gameObject.GetComponentInChildren<Text>().color = new Color32(52, 178, 239, 255);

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
    /// Selects the comment tab. It asks CommentMain to load comments with resetReqComment, turns
    /// off vertical scrolling, hides the back-to-top button, and moves the content to its height
    /// minus 5. Polling then follows the content height as it changes.
    /// </summary>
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
        DescribeButton.gameObject.GetComponentInChildren<Text>().color = new Color32(50, 50, 50, 255);
        CommentButton.gameObject.GetComponentInChildren<Text>().color = new Color32(52, 178, 239, 255);

        if (DescribePanel != null)
        {
            DescribePanel.SetActive(false);
        }
        if (CommentPanel != null)
        {
            CommentPanel.SetActive(true);
            if (CommentMain != null)
            {
                // The current detail type is passed along with the reset flag.
                CommentMain.reqCommentPanel(resetReqComment, MainManager.Instance.classification_commodityDetailType);
            }
        }
        GetComponent<ScrollRect>().vertical = false;
        describeBool = false;

        ScrollBarTop.SetActive(false);


        //放到底部
        if (NursingMainDetailContent != null)
        {
            float rectHeight = NursingMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;
            // Resetting the sentinel makes the first polling tick only record the height.
            target_height = -10000f;
            NursingMainDetailContent.GetComponent<RectTransform>().localPosition = new Vector3(0, rectHeight - 5f, 0);
            if (IsInvoking("checkCommentLocalPosition"))
            {
                CancelInvoke("checkCommentLocalPosition");
            }
            // The layout group is switched on before polling starts reading the content's
            // sizeDelta.
            NursingMainDetailContent.GetComponent<VerticalLayoutGroup>().enabled = true;
            // The first check runs after 0.12 seconds, and later checks run every second until
            // checkCommentLocalPosition cancels itself or DescribeEventTrigger cancels it.
            InvokeRepeating("checkCommentLocalPosition", 0.12f, 1f);
        }
    }

    /// <summary>
    /// -10000 is the sentinel for no recorded height yet.
    /// </summary>
    float target_height = -10000f;
    /// <summary>
    /// Keeps the content pinned at its height minus 5 while that height changes. Example: the first
    /// tick records 1800. The next tick reads 2400; the position is not 2395, so it moves there.
    /// The following tick reads 2400 again, finds the position already at 2395, and stops polling.
    /// It therefore stops once a full interval passes without a change in height.
    /// </summary>
    void checkCommentLocalPosition()
    {
        if (target_height != -10000f)
        {
            target_height = NursingMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;
            if (NursingMainDetailContent.GetComponent<RectTransform>().localPosition.y == target_height - 5f)
            {
                CancelInvoke("checkCommentLocalPosition");
                target_height = -10000f;
            }
            else
            {
                NursingMainDetailContent.GetComponent<RectTransform>().localPosition = new Vector3(0, target_height - 5f, 0);
            }
        }
        else
        {
            target_height = NursingMainDetailContent.GetComponent<RectTransform>().sizeDelta.y;
        }
    }

    //Scrollbar值
    public void ScrollbarValueChanged()
    {
        // Runs on each scrollbar change. When lazy loading is armed and the value is at or below
        // 0.001, at most one description image is added per call, from describeIndex. After the
        // last image has been requested, loading is disarmed. The back-to-top button is then shown
        // or hidden from the content offset.
        if (IsStartLoadDescribe && NursingMainDetailScrollbarVertical != null && NursingMainDetailScrollbarVertical.value <= 0.001)
        {
            if (DescribePanel != null && DescribeItemClone != null)
            {
                List<string> commodityEntityDescribeArray = MainManager.Instance.CommodityEntity.commodityEntityDetail.commodityEntityDescribeArray;
                // The bound check also covers an empty list and a commodity with no description
                // array.
                if (commodityEntityDescribeArray != null && describeIndex < commodityEntityDescribeArray.Count)
                {
                    GameObject item = (GameObject)Instantiate(DescribeItemClone);
                    item.SetActive(true);
                    item.transform.SetParent(DescribePanel.transform);
                    item.GetComponent<RectTransform>().localScale = Vector3.one;
                    item.name = "describeItem";
                    item.GetComponent<ReqImageDownloadManager>().ImageUrl = commodityEntityDescribeArray[describeIndex];
                    describeIndex += 1;
                    // The true argument to ReqImageDownload differs from the false used for the
                    // colour images.
                    StartCoroutine(item.GetComponent<ReqImageDownloadManager>().ReqImageDownload(true));

                    if (describeIndex == commodityEntityDescribeArray.Count)
                    {
                        IsStartLoadDescribe = false;
                    }
                }
            }
        }

        // Content scrolled further than this object's rect height shows the back-to-top button,
        // but only on the description tab. Otherwise the button is hidden.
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
    /// <summary>
    /// Jumps to the top on the description tab. On the comment tab it does nothing, because the
    /// content position there is managed by checkCommentLocalPosition.
    /// </summary>
    public void ScrollBarTop_click()
    {
        if (describeBool)
        {
            NursingMainDetailContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
    }
}
