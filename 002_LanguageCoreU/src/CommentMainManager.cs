/*
 * Drives a product comment panel with a rating summary (score, five star images, comment count,
 * five percentage bars) and four paged comment lists: all, good, poor and with images.
 * reqCommentPanel can reset everything through InitPanel. LoadDataForPanel then takes the product
 * id from MainManager, and reqLoadData starts doLoadData for the tab CommentState names.
 * doLoadData posts a form, fills the summary, advances that tab's start index by the comments
 * received and clones one item per comment. Tab buttons switch CommentState and views, scrollbar
 * handlers fetch the next page when a bar rests near zero, and language events rewrite labels.
 */
using LanguageCoreU;
using LitJson;
using ScriptCoreU;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One component holds all four tabs, with each tab's state (view, container, hint, top button,
/// item list, start index, scrollbar) kept in parallel fields. Most per-tab steps therefore appear
/// four times, once per tab, in the same order.
/// </summary>
public class CommentMainManager : MonoBehaviour
{
    #region 评分

    /// <summary>
    /// Reset to "0.0" by InitPanel and set from score_info's comprehensive_score with one decimal
    /// place on each successful response, later pages included.
    /// </summary>
    public Text Comprehensive_score;//综合评分

    /// <summary>
    /// InitPanel sets all five images to Star_hollow, and doLoadData picks full, half or hollow per
    /// image from the parsed score. Each assignment is skipped when the sprite it needs is
    /// unassigned, which leaves that image as it was.
    /// </summary>
    public Sprite Star_full;//星-实心
    public Sprite Star_half;//星-半星
    public Sprite Star_hollow;//星-空心

    /// <summary>
    /// Filled in order from Star1 to Star5: a score earns full stars first, then at most one half
    /// star, then hollow ones.
    /// </summary>
    public Image Star1_Image;//星1
    public Image Star2_Image;//星2
    public Image Star3_Image;//星3
    public Image Star4_Image;//星4
    public Image Star5_Image;//星5

    /// <summary>
    /// Shows reviewsInt in one of two formats: the Chinese pattern 共N条评论 when language is exactly
    /// "Chinese", otherwise "N reviews ". InitPanel, reqLanguageUpdate and each successful response
    /// rewrite it.
    /// </summary>
    public Text Comment_count;//评论数量


    /// <summary>
    /// The five bar-and-text pairs are filled in reverse key order. Slider1 and ScoreText1 take
    /// score_info key5, Slider2 takes key4, Slider3 key3, Slider4 key2 and Slider5 key1. Each text
    /// shows the received string unchanged, and each slider gets that string's number divided by
    /// 100.
    /// </summary>
    public Slider Slider1;//㿗Ʒ<=2
    public Text ScoreText1;//㿗Ʒ<=2
    public Slider Slider2;//㿗Ʒ<=3
    public Text ScoreText2;//㿗Ʒ<=3
    public Slider Slider3;//㿗Ʒ<=4
    public Text ScoreText3;//㿗Ʒ<=4
    public Slider Slider4;//㿗Ʒ<=4.5
    public Text ScoreText4;//㿗Ʒ<=4.5
    public Slider Slider5;//㿗Ʒ<=5
    public Text ScoreText5;//㿗Ʒ<=5

    #endregion

    #region 评论列表

    /// <summary>
    /// The selected tab's button image is tinted white (1,1,1) and the other three light grey
    /// (240/255 per channel). InitPanel and each tab handler apply this scheme.
    /// </summary>
    public Button CommentAllButton;//全部评论
    public Button CommentGoodButton;//好评
    public Button CommentPoorButton;//差评
    public Button CommentImgButton;//图评

    /// <summary>
    /// Template for list entries. Awake uses its parent as the all-tab container and then
    /// deactivates it. Every later copy is activated, reparented into a tab container and renamed
    /// "commentItem", the name the clearing loops look for, so the template keeps its own name and
    /// is never removed by them.
    /// </summary>
    public GameObject CommentItemClone;//评论列表项

    /// <summary>
    /// Viewport for the all tab; only its RectTransform height is read, as the threshold for
    /// showing ScrollBarTop_all.
    /// </summary>
    public GameObject CommentAreaScrollView_All;//全部评论列表容器
    /// <summary>
    /// Cached in Awake so the scroll handler, which can run on every scrollbar change, avoids a
    /// GetComponent call each time.
    /// </summary>
    private RectTransform CommentAreaScrollView_All_rectTransform;
    public Text NoCommentContent_All;//全部评论数据为空时对应的提示语
    /// <summary>
    /// Not set in the inspector: Awake takes it from CommentItemClone's parent, so whichever object
    /// holds the template becomes the all-tab container. Awake reads its RectTransform without a
    /// null check, so the template has to be assigned.
    /// </summary>
    private GameObject CommentContent_all;
    /// <summary>
    /// Despite "parent" in its name, this caches the container's own RectTransform. Its
    /// localPosition.y is read as the scroll offset and compared against the viewport height.
    /// </summary>
    private RectTransform CommentContent_all_parent_rectTransform;
    /// <summary>
    /// Scroll-to-top button for the all tab. It is shown only while the content offset exceeds one
    /// viewport height, and it is hidden by InitPanel and when the tab is selected.
    /// </summary>
    public GameObject ScrollBarTop_all;

    public GameObject CommentAreaScrollView_Good;//好评列表容器
    private RectTransform CommentAreaScrollView_Good_rectTransform;
    public Text NoCommentContent_Good;//好评数据为空时对应的提示语
    /// <summary>
    /// Unlike the all tab, the good, poor and image containers are public fields assigned directly.
    /// Their field groups mirror the all-tab fields one to one.
    /// </summary>
    public GameObject CommentContent_good;
    private RectTransform CommentContent_good_parent_rectTransform;
    public GameObject ScrollBarTop_good;

    /// <summary>
    /// Poor-tab group, used in the same way as the all-tab fields above.
    /// </summary>
    public GameObject CommentAreaScrollView_Poor;//差评列表容器
    private RectTransform CommentAreaScrollView_Poor_rectTransform;
    public Text NoCommentContent_Poor;//差评数据为空时对应的提示语
    public GameObject CommentContent_poor;
    private RectTransform CommentContent_poor_parent_rectTransform;
    public GameObject ScrollBarTop_poor;

    /// <summary>
    /// Image-tab group, used in the same way as the all-tab fields above.
    /// </summary>
    public GameObject CommentAreaScrollView_Img;//图评列表容器
    private RectTransform CommentAreaScrollView_Img_rectTransform;
    public Text NoCommentContent_Img;//图评数据为空时对应的提示语
    public GameObject CommentContent_img;
    private RectTransform CommentContent_img_parent_rectTransform;
    public GameObject ScrollBarTop_img;

    /// <summary>
    /// The tab currently shown. It decides which tab reqLoadData and LoadDataForPanel fetch for and
    /// which hint reqLanguageUpdate rewrites. doLoadData instead uses the state passed in when the
    /// request started.
    /// </summary>
    private CommentCurrentStateManager CommentState = CommentCurrentStateManager.CommentAll;
    /// <summary>
    /// Parsed comments per tab, in arrival order. A tab's list is cleared when that tab loads from
    /// start index 0, and doLoadData appends to it.
    /// </summary>
    private List<ProductCommentManager> CommentAll_product = new List<ProductCommentManager>();
    private List<ProductCommentManager> CommentGood_product = new List<ProductCommentManager>();
    private List<ProductCommentManager> CommentPoor_product = new List<ProductCommentManager>();
    private List<ProductCommentManager> CommentImg_product = new List<ProductCommentManager>();
    /// <summary>
    /// Number of comments each tab has received since its last reset, sent as start_index. Zero
    /// means the next load is a first page that clears the tab. After two responses carrying 10 and
    /// 4 comments the value is 14, so the following request starts there. These fields are public,
    /// but Awake overwrites any inspector values with zero.
    /// </summary>
    public int commentAll_startIndex = 0;
    public int commentGood_startIndex = 0;
    public int commentPoor_startIndex = 0;
    public int commentImg_startIndex = 0;

    /// <summary>
    /// Read only by the two-second waits: a value at or below 0.0001 after the wait triggers the
    /// next page for the shown tab.
    /// </summary>
    [Header("Scrollbar")]
    public Scrollbar CommentAll_ScrollBar;
    public Scrollbar CommentGood_ScrollBar;
    public Scrollbar CommentPoor_ScrollBar;
    public Scrollbar CommentImg_ScrollBar;


    #endregion

    /// <summary>
    /// Copied from MainManager.Instance.CommodityEntity by LoadDataForPanel. reqLoadData does
    /// nothing while it is null or empty, so no request goes out before LoadDataForPanel has stored
    /// an id.
    /// </summary>
    private string product_id = string.Empty;//产品id

    #region 本地化

    /// <summary>
    /// 当前语言
    /// </summary>
    private string language = "Chinese";

    #endregion

    #region 产品分类区分

    /// <summary>
    /// The product category passed to reqCommentPanel. None blocks LoadDataForPanel, and doLoadData
    /// uses the value to pick which detail manager's resetReqComment flag to set.
    /// </summary>
    private ClassificationTypeManager ClassificationTypeMgr = ClassificationTypeManager.None;

    #endregion

    /// <summary>
    /// Comment count kept as the raw string from count_comment, so reqLanguageUpdate can rebuild
    /// the label in the other language without refetching.
    /// </summary>
    private string reviewsInt = "0";

    #region 防止单击事件冲突-监听

    /// <summary>
    /// Runs before OnEnable, so the lists, indices and cached RectTransforms exist before the first
    /// language update or load can use them.
    /// </summary>
    private void Awake()
    {

        #region 事件

        // Each button gets one listener here; Awake runs once per component, so re-enabling the
        // panel does not stack listeners. Unassigned buttons are skipped.
        if (CommentAllButton != null)
            CommentAllButton.onClick.AddListener(() => CommentAllEventTrigger());
        if (CommentGoodButton != null)
            CommentGoodButton.onClick.AddListener(() => CommentGoodEventTrigger());
        if (CommentPoorButton != null)
            CommentPoorButton.onClick.AddListener(() => CommentPoorEventTrigger());
        if (CommentImgButton != null)
            CommentImgButton.onClick.AddListener(() => CommentImgEventTrigger());
        #endregion

        // Same reset as in InitPanel, so a panel that is loaded without a reset still starts on
        // the all tab at page one.
        CommentState = CommentCurrentStateManager.CommentAll;
        CommentAll_product = new List<ProductCommentManager>();
        commentAll_startIndex = 0;
        CommentGood_product = new List<ProductCommentManager>();
        commentGood_startIndex = 0;
        CommentPoor_product = new List<ProductCommentManager>();
        commentPoor_startIndex = 0;
        CommentImg_product = new List<ProductCommentManager>();
        commentImg_startIndex = 0;

        #region 创建评论项对象(评论item对象为clone)

        // Builds one extra copy of the template in the all container. The copy is named
        // "commentItem", so the next clear of that tab removes it.
        if (CommentItemClone != null)
        {
            CommentContent_all = CommentItemClone.transform.parent.gameObject;

            // Instantiate copies the template's current active state, and the template is
            // deactivated only after this copy is made. SetParent keeps world scale, so localScale
            // is forced back to one.
            GameObject item = Instantiate(CommentItemClone);
            item.transform.SetParent(CommentContent_all.transform);
            item.GetComponent<RectTransform>().localScale = Vector3.one;
            item.name = "commentItem";

            // From here on the template is inactive. Every copy made later starts inactive and is
            // activated explicitly.
            CommentItemClone.SetActive(false);
        }

        #endregion

        // Cached once for the scroll handlers. Every scroll view and content object has to be
        // assigned, because these calls have no null checks and a missing one throws here, leaving
        // the rest of Awake undone.
        CommentAreaScrollView_All_rectTransform = CommentAreaScrollView_All.GetComponent<RectTransform>();
        CommentContent_all_parent_rectTransform = CommentContent_all.GetComponent<RectTransform>();
        CommentAreaScrollView_Good_rectTransform = CommentAreaScrollView_Good.GetComponent<RectTransform>();
        CommentContent_good_parent_rectTransform = CommentContent_good.GetComponent<RectTransform>();
        CommentAreaScrollView_Poor_rectTransform = CommentAreaScrollView_Poor.GetComponent<RectTransform>();
        CommentContent_poor_parent_rectTransform = CommentContent_poor.GetComponent<RectTransform>();
        CommentAreaScrollView_Img_rectTransform = CommentAreaScrollView_Img.GetComponent<RectTransform>();
        CommentContent_img_parent_rectTransform = CommentContent_img.GetComponent<RectTransform>();
    }

    // Use this for initialization
    void Start()
    {

    }

    #endregion

    #region 本地化

    /// <summary>
    /// 监听-事件中心
    /// </summary>
    void OnEnable()
    {
        // Subscribing on enable and unsubscribing on disable means a hidden panel receives no
        // language events. The check below catches a language change made while the panel was
        // disabled.
        LanguageCore.reqLanguageUpdate += reqLanguageUpdate;
        // Skipped while LanguageProperties reports no instance. The field starts as "Chinese", so
        // a first enable under another language relabels the panel at once.
        if (LanguageProperties.hasInstance && this.language != LanguageCore.Instance.Language.language)
        {
            reqLanguageUpdate();
        }
    }

    void OnDisable()
    {
        // Removes the handler added in OnEnable, so no language update is sent to a disabled or
        // destroyed panel.
        LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
    }

    /// <summary>
    /// Rebuilds labels in the current language without fetching data: the count from reviewsInt
    /// and, for the shown tab only, the empty-list hint. Hidden tabs' hints get the language
    /// current at the time whenever doLoadData shows them again.
    /// </summary>
    private void reqLanguageUpdate()
    {
        language = LanguageCore.Instance.Language.language;

        if (Comment_count != null)
        {
            // Any language other than exactly "Chinese" gets the English form. For reviewsInt "12"
            // the label is 共12条评论 or "12 reviews ".
            if (language == "Chinese")
            {
                Comment_count.text = "共" + reviewsInt + "条评论";
            }
            else
            {
                Comment_count.text = reviewsInt + " reviews ";
            }
        }

        if (CommentState == CommentCurrentStateManager.CommentAll)
        {
            // Only a hint that is both visible and non-blank is relabelled, so a hint cleared by
            // InitPanel or by a successful load stays empty and hidden.
            if (NoCommentContent_All.gameObject.activeSelf && NoCommentContent_All.text.Trim() != string.Empty)
            {
                if (language == "Chinese")
                {
                    NoCommentContent_All.text = "暂无评论";
                }
                else
                {
                    NoCommentContent_All.text = "Be the first to post a review ";
                }
            }
        }
        else if (CommentState == CommentCurrentStateManager.CommentGood)
        {
            if (NoCommentContent_Good.gameObject.activeSelf && NoCommentContent_Good.text.Trim() != string.Empty)
            {
                if (language == "Chinese")
                {
                    NoCommentContent_Good.text = "暂无评论";
                }
                else
                {
                    NoCommentContent_Good.text = "Be the first to post a review ";

                }
            }
        }
        else if (CommentState == CommentCurrentStateManager.CommentPoor)
        {
            if (NoCommentContent_Poor.gameObject.activeSelf && NoCommentContent_Poor.text.Trim() != string.Empty)
            {
                if (language == "Chinese")
                {
                    NoCommentContent_Poor.text = "暂无评论";
                }
                else
                {
                    NoCommentContent_Poor.text = "Be the first to post a review ";
                }
            }
        }
        else if (CommentState == CommentCurrentStateManager.CommentImg)
        {
            if (NoCommentContent_Img.gameObject.activeSelf && NoCommentContent_Img.text.Trim() != string.Empty)
            {
                if (language == "Chinese")
                {
                    NoCommentContent_Img.text = "暂无评论";
                }
                else
                {
                    NoCommentContent_Img.text = "Be the first to post a review ";
                }
            }
        }
        else
        {

        }

    }

    #endregion

    #region 初始化面板-详情评论面板

    /// <summary>
    /// 请求加载评论面板
    /// </summary>
    /// <param name="resetReqComment">是否初始化面板</param>
    /// <param name="classificationTypeMgr">产品分类区分</param>
    public void reqCommentPanel(bool resetReqComment, ClassificationTypeManager classificationTypeMgr)
    {
        // Stored before any load, because LoadDataForPanel refuses to fetch while this is None and
        // doLoadData reads it when the response arrives.
        ClassificationTypeMgr = classificationTypeMgr;

        // Passing false keeps every tab's items and start index. The following load then continues
        // the shown tab from where its last response ended instead of reloading page one.
        if (resetReqComment)
        {
            InitPanel();
        }
        // Runs whether or not the panel was reset. It fetches nothing while the category is None
        // or no product is set.
        LoadDataForPanel();

    }

    /// <summary>
    /// 初始化面板
    /// </summary>
    private void InitPanel()
    {
        /// 本地化
        language = LanguageCore.Instance.Language.language;

        // Returns to the all tab. Only ScrollBarTop_all is hidden here; the other tabs' top
        // buttons are hidden when their tab is next selected.
        CommentState = CommentCurrentStateManager.CommentAll;

        ScrollBarTop_all.SetActive(false);
        // Fresh lists and zero indices make the next reqLoadData for every tab a first-page load.
        CommentAll_product = new List<ProductCommentManager>();
        commentAll_startIndex = 0;
        CommentGood_product = new List<ProductCommentManager>();
        commentGood_startIndex = 0;
        CommentPoor_product = new List<ProductCommentManager>();
        commentPoor_startIndex = 0;
        CommentImg_product = new List<ProductCommentManager>();
        commentImg_startIndex = 0;

        // The summary returns to empty values: score "0.0", five hollow stars, a zero count, and
        // all bars at 0 with "0%".
        if (Comprehensive_score != null)
        {
            Comprehensive_score.text = "0.0";
        }

        if (Star1_Image != null && Star_hollow != null)
        {
            Star1_Image.sprite = Star_hollow;
        }
        if (Star2_Image != null && Star_hollow != null)
        {
            Star2_Image.sprite = Star_hollow;
        }
        if (Star3_Image != null && Star_hollow != null)
        {
            Star3_Image.sprite = Star_hollow;
        }
        if (Star4_Image != null && Star_hollow != null)
        {
            Star4_Image.sprite = Star_hollow;
        }
        if (Star5_Image != null && Star_hollow != null)
        {
            Star5_Image.sprite = Star_hollow;
        }

        // Reset together with the label, so a later language switch rebuilds the zero count rather
        // than an older one.
        reviewsInt = "0";
        if (Comment_count != null)
        {
            if (language == "Chinese")
            {
                Comment_count.text = "共" + reviewsInt + "条评论";
            }
            else
            {
                Comment_count.text = reviewsInt + " reviews ";
            }
        }

        // Bars and their texts are reset one by one; an unassigned bar or text is skipped.
        if (Slider1 != null)
        {
            Slider1.value = 0;
        }
        if (ScoreText1 != null)
        {
            ScoreText1.text = "0%";
        }
        if (Slider2 != null)
        {
            Slider2.value = 0;
        }
        if (ScoreText2 != null)
        {
            ScoreText2.text = "0%";
        }
        if (Slider3 != null)
        {
            Slider3.value = 0;
        }
        if (ScoreText3 != null)
        {
            ScoreText3.text = "0%";
        }
        if (Slider4 != null)
        {
            Slider4.value = 0;
        }
        if (ScoreText4 != null)
        {
            ScoreText4.text = "0%";
        }
        if (Slider5 != null)
        {
            Slider5.value = 0;
        }
        if (ScoreText5 != null)
        {
            ScoreText5.text = "0%";
        }

        // Same tint scheme as CommentAllEventTrigger, but without its guard, so it applies even
        // when the all tab is already current.
        if (CommentAllButton != null)
        {
            CommentAllButton.GetComponent<Image>().color = new Color(1f, 1f, 1f);
        }
        if (CommentGoodButton != null)
        {
            CommentGoodButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
        }
        if (CommentPoorButton != null)
        {
            CommentPoorButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
        }
        if (CommentImgButton != null)
        {
            CommentImgButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
        }


        // The all view stays active because it is the tab being shown.
        if (CommentAreaScrollView_All != null)
        {
            CommentAreaScrollView_All.SetActive(true);

            if (CommentContent_all != null)
            {
                // Zeroing the content position scrolls the list back to its start.
                CommentContent_all.GetComponent<RectTransform>().localPosition = Vector3.zero;

                // GetComponentsInChildren without includeInactive skips inactive objects, which
                // also excludes the inactive template. The name test below removes only copies.
                CommentItemCtrl[] t1 = CommentContent_all.GetComponentsInChildren<CommentItemCtrl>();
                if (t1 != null)
                {
                    for (int i = 0; i < t1.Length; i++)
                    {
                        if (t1[i].gameObject.name == "commentItem")
                        {
                            // DestroyImmediate removes the items at once rather than at the end of
                            // the frame, so the container is already empty when this loop
                            // finishes.
                            DestroyImmediate(t1[i].gameObject);
                        }
                    }
                }

            }
        }
        if (CommentAreaScrollView_Good != null)
        {
            // Activated briefly because children of an inactive view count as inactive, and
            // GetComponentsInChildren would then find none of the items to destroy.
            CommentAreaScrollView_Good.SetActive(true);
            if (CommentContent_good != null)
            {
                CommentContent_good.GetComponent<RectTransform>().localPosition = Vector3.zero;
                CommentItemCtrl[] t2 = CommentContent_good.GetComponentsInChildren<CommentItemCtrl>();
                if (t2 != null)
                {
                    for (int i = 0; i < t2.Length; i++)
                    {
                        if (t2[i].gameObject.name == "commentItem")
                        {
                            DestroyImmediate(t2[i].gameObject);
                        }
                    }
                }
            }

            // Hidden again once cleared, leaving only the all view visible.
            CommentAreaScrollView_Good.SetActive(false);
        }
        if (CommentAreaScrollView_Poor != null)
        {
            CommentAreaScrollView_Poor.SetActive(true);
            if (CommentContent_poor != null)
            {
                CommentContent_poor.GetComponent<RectTransform>().localPosition = Vector3.zero;
                CommentItemCtrl[] t3 = CommentContent_poor.GetComponentsInChildren<CommentItemCtrl>();
                if (t3 != null)
                {
                    for (int i = 0; i < t3.Length; i++)
                    {
                        if (t3[i].gameObject.name == "commentItem")
                        {
                            DestroyImmediate(t3[i].gameObject);
                        }
                    }
                }

            }

            CommentAreaScrollView_Poor.SetActive(false);
        }
        if (CommentAreaScrollView_Img != null)
        {
            CommentAreaScrollView_Img.SetActive(true);
            if (CommentContent_img != null)
            {
                CommentContent_img.GetComponent<RectTransform>().localPosition = Vector3.zero;
                CommentItemCtrl[] t4 = CommentContent_img.GetComponentsInChildren<CommentItemCtrl>();
                if (t4 != null)
                {
                    for (int i = 0; i < t4.Length; i++)
                    {
                        if (t4[i].gameObject.name == "commentItem")
                        {
                            DestroyImmediate(t4[i].gameObject);
                        }
                    }
                }
            }

            CommentAreaScrollView_Img.SetActive(false);
        }

        // All four hints are cleared and hidden. A response with no comments shows the relevant
        // one again.
        if (NoCommentContent_All != null)
        {
            NoCommentContent_All.text = string.Empty;
            NoCommentContent_All.gameObject.SetActive(false);
        }
        if (NoCommentContent_Good != null)
        {
            NoCommentContent_Good.text = string.Empty;
            NoCommentContent_Good.gameObject.SetActive(false);
        }
        if (NoCommentContent_Poor != null)
        {
            NoCommentContent_Poor.text = string.Empty;
            NoCommentContent_Poor.gameObject.SetActive(false);
        }
        if (NoCommentContent_Img != null)
        {
            NoCommentContent_Img.text = string.Empty;
            NoCommentContent_Img.gameObject.SetActive(false);
        }
    }

    #endregion

    #region 评论加载数据

    /// <summary>
    /// 加载数据
    /// </summary>
    private void LoadDataForPanel()
    {
        // Loads only once a category is set and MainManager has a current product; otherwise
        // nothing happens. No index is reset here, so a call from the scroll waits fetches the
        // page that follows what the shown tab already holds.
        if (ClassificationTypeMgr != ClassificationTypeManager.None)
        {
            if (MainManager.Instance.CommodityEntity != null)
            {
                // Refreshed on every call, so a change of product in MainManager is picked up. Old
                // tab contents are cleared only when that tab's start index is zero.
                product_id = MainManager.Instance.CommodityEntity.product_id;
                reqLoadData();
            }
        }
    }
    #endregion

    #region 评论-按钮点击事件

    /// <summary>
    /// 全部评论
    /// </summary>
    private void CommentAllEventTrigger()
    {
        // Clicking the tab already shown does nothing: it neither refetches nor scrolls.
        if (CommentState != CommentCurrentStateManager.CommentAll)
        {
            CommentState = CommentCurrentStateManager.CommentAll;

            if (CommentAllButton != null)
            {
                CommentAllButton.GetComponent<Image>().color = new Color(1f, 1f, 1f);
            }
            if (CommentGoodButton != null)
            {
                CommentGoodButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
            }
            if (CommentPoorButton != null)
            {
                CommentPoorButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
            }
            if (CommentImgButton != null)
            {
                CommentImgButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
            }

            // Exactly one view is left active and the other three are hidden.
            if (CommentAreaScrollView_All != null)
            {
                CommentAreaScrollView_All.SetActive(true);
            }
            if (CommentAreaScrollView_Good != null)
            {
                CommentAreaScrollView_Good.SetActive(false);
            }
            if (CommentAreaScrollView_Poor != null)
            {
                CommentAreaScrollView_Poor.SetActive(false);
            }
            if (CommentAreaScrollView_Img != null)
            {
                CommentAreaScrollView_Img.SetActive(false);
            }

            // The start index is not reset when switching tabs. Coming back to a tab that already
            // holds items fetches and appends its next page, while a tab at index 0 loads its
            // first page.
            reqLoadData();


            // The top button is hidden directly and the content is moved to its start, so the tab
            // always opens scrolled to the top.
            ScrollBarTop_all.SetActive(false);
            ScrollBarTop_click_all();
        }

    }

    /// <summary>
    /// 好评
    /// </summary>
    private void CommentGoodEventTrigger()
    {
        // Mirrors CommentAllEventTrigger for the good tab: the same tint scheme, only its view
        // active, a load from its current start index, then a scroll to the top.
        if (CommentState != CommentCurrentStateManager.CommentGood)
        {
            CommentState = CommentCurrentStateManager.CommentGood;

            if (CommentAllButton != null)
            {
                CommentAllButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
            }
            if (CommentGoodButton != null)
            {
                CommentGoodButton.GetComponent<Image>().color = new Color(1f, 1f, 1f);
            }
            if (CommentPoorButton != null)
            {
                CommentPoorButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
            }
            if (CommentImgButton != null)
            {
                CommentImgButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
            }

            if (CommentAreaScrollView_All != null)
            {
                CommentAreaScrollView_All.SetActive(false);
            }
            if (CommentAreaScrollView_Good != null)
            {
                CommentAreaScrollView_Good.SetActive(true);
            }
            if (CommentAreaScrollView_Poor != null)
            {
                CommentAreaScrollView_Poor.SetActive(false);
            }
            if (CommentAreaScrollView_Img != null)
            {
                CommentAreaScrollView_Img.SetActive(false);
            }

            reqLoadData();


            ScrollBarTop_good.SetActive(false);
            ScrollBarTop_click_good();
        }

    }

    /// <summary>
    /// 差评
    /// </summary>
    private void CommentPoorEventTrigger()
    {
        // Poor-tab version of the same switch, with the same guard and steps.
        if (CommentState != CommentCurrentStateManager.CommentPoor)
        {
            CommentState = CommentCurrentStateManager.CommentPoor;
            if (CommentAllButton != null)
            {
                CommentAllButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
            }
            if (CommentGoodButton != null)
            {
                CommentGoodButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
            }
            if (CommentPoorButton != null)
            {
                CommentPoorButton.GetComponent<Image>().color = new Color(1f, 1f, 1f);
            }
            if (CommentImgButton != null)
            {
                CommentImgButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
            }

            if (CommentAreaScrollView_All != null)
            {
                CommentAreaScrollView_All.SetActive(false);
            }
            if (CommentAreaScrollView_Good != null)
            {
                CommentAreaScrollView_Good.SetActive(false);
            }
            if (CommentAreaScrollView_Poor != null)
            {
                CommentAreaScrollView_Poor.SetActive(true);
            }
            if (CommentAreaScrollView_Img != null)
            {
                CommentAreaScrollView_Img.SetActive(false);
            }

            reqLoadData();


            ScrollBarTop_poor.SetActive(false);
            ScrollBarTop_click_poor();
        }

    }

    /// <summary>
    /// 图评
    /// </summary>
    private void CommentImgEventTrigger()
    {
        // Image-tab version of the same switch, with the same guard and steps.
        if (CommentState != CommentCurrentStateManager.CommentImg)
        {
            CommentState = CommentCurrentStateManager.CommentImg;

            if (CommentAllButton != null)
            {
                CommentAllButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
            }
            if (CommentGoodButton != null)
            {
                CommentGoodButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
            }
            if (CommentPoorButton != null)
            {
                CommentPoorButton.GetComponent<Image>().color = new Color(240f / 255f, 240f / 255f, 240f / 255f);
            }
            if (CommentImgButton != null)
            {
                CommentImgButton.GetComponent<Image>().color = new Color(1f, 1f, 1f);
            }

            if (CommentAreaScrollView_All != null)
            {
                CommentAreaScrollView_All.SetActive(false);
            }
            if (CommentAreaScrollView_Good != null)
            {
                CommentAreaScrollView_Good.SetActive(false);
            }
            if (CommentAreaScrollView_Poor != null)
            {
                CommentAreaScrollView_Poor.SetActive(false);
            }
            if (CommentAreaScrollView_Img != null)
            {
                CommentAreaScrollView_Img.SetActive(true);
            }

            reqLoadData();


            ScrollBarTop_img.SetActive(false);
            ScrollBarTop_click_img();
        }
    }

    #endregion

    #region 评论业务处理

    /// <summary>
    /// 加载数据
    /// </summary>
    public void reqLoadData()
    {
        // Nothing is fetched until LoadDataForPanel has stored a product id, and only the tab
        // named by CommentState is loaded.
        if (product_id != null && product_id != string.Empty)
        {
            if (CommentState == CommentCurrentStateManager.CommentAll)
            {
                // A zero start index means a first page. Before the request, the stored list and
                // the copies in the container are removed and the list is scrolled to the top, so
                // the results replace the old ones rather than being appended.
                if (commentAll_startIndex == 0)
                {
                    CommentAll_product.Clear();
                    if (CommentContent_all != null)
                    {
                        CommentContent_all.GetComponent<RectTransform>().localPosition = Vector3.zero;

                        CommentItemCtrl[] t1 = CommentContent_all.GetComponentsInChildren<CommentItemCtrl>();
                        if (t1 != null)
                        {
                            for (int i = 0; i < t1.Length; i++)
                            {
                                if (t1[i].gameObject.name == "commentItem")
                                {
                                    DestroyImmediate(t1[i].gameObject);
                                }
                            }
                        }

                    }
                }

                if (product_id != null && product_id != string.Empty)
                {
                    // The state is passed by value. If the user switches tabs while the request is
                    // in flight, the response still lands in the tab that asked for it.
                    StartCoroutine(doLoadData(CommentCurrentStateManager.CommentAll));
                }

            }
            else if (CommentState == CommentCurrentStateManager.CommentGood)
            {
                if (commentGood_startIndex == 0)
                {
                    // Good-tab first-page clear, identical to the all tab's.
                    CommentGood_product.Clear();
                    if (CommentContent_good != null)
                    {
                        CommentContent_good.GetComponent<RectTransform>().localPosition = Vector3.zero;
                        CommentItemCtrl[] t2 = CommentContent_good.GetComponentsInChildren<CommentItemCtrl>();
                        if (t2 != null)
                        {
                            for (int i = 0; i < t2.Length; i++)
                            {
                                if (t2[i].gameObject.name == "commentItem")
                                {
                                    DestroyImmediate(t2[i].gameObject);
                                }
                            }
                        }
                    }
                }

                if (product_id != null && product_id != string.Empty)
                {
                    StartCoroutine(doLoadData(CommentCurrentStateManager.CommentGood));
                }

            }
            else if (CommentState == CommentCurrentStateManager.CommentPoor)
            {
                if (commentPoor_startIndex == 0)
                {
                    // Poor-tab first-page clear, identical to the all tab's.
                    CommentPoor_product.Clear();

                    if (CommentContent_poor != null)
                    {
                        CommentContent_poor.GetComponent<RectTransform>().localPosition = Vector3.zero;
                        CommentItemCtrl[] t3 = CommentContent_poor.GetComponentsInChildren<CommentItemCtrl>();
                        if (t3 != null)
                        {
                            for (int i = 0; i < t3.Length; i++)
                            {
                                if (t3[i].gameObject.name == "commentItem")
                                {
                                    DestroyImmediate(t3[i].gameObject);
                                }
                            }
                        }

                    }
                }

                if (product_id != null && product_id != string.Empty)
                {
                    StartCoroutine(doLoadData(CommentCurrentStateManager.CommentPoor));
                }

            }
            else if (CommentState == CommentCurrentStateManager.CommentImg)
            {
                if (commentImg_startIndex == 0)
                {
                    // Image-tab first-page clear, identical to the all tab's.
                    CommentImg_product.Clear();
                    if (CommentContent_img != null)
                    {
                        CommentContent_img.GetComponent<RectTransform>().localPosition = Vector3.zero;
                        CommentItemCtrl[] t4 = CommentContent_img.GetComponentsInChildren<CommentItemCtrl>();
                        if (t4 != null)
                        {
                            for (int i = 0; i < t4.Length; i++)
                            {
                                if (t4[i].gameObject.name == "commentItem")
                                {
                                    DestroyImmediate(t4[i].gameObject);
                                }
                            }
                        }
                    }
                }

                if (product_id != null && product_id != string.Empty)
                {
                    StartCoroutine(doLoadData(CommentCurrentStateManager.CommentImg));
                }

            }
            else
            {

            }
        }
    }

    /// <summary>
    /// Sends one page request for the given tab and applies the response. A coroutine runs up to
    /// its first yield when started, so the form captures the tab's start index at call time.
    /// "no_comments" shows the hint and stops, and "getComments_success" refreshes the summary and
    /// appends comments. Any other result, non-JSON text or a transport error leaves the panel as
    /// it was.
    /// </summary>
    IEnumerator doLoadData(CommentCurrentStateManager state)
    {
        WWWForm form = new WWWForm();

        // product_id comes from the field set by LoadDataForPanel, and machine_id is sent with
        // every request.
        form.AddField("product_id", product_id);
        form.AddField("machine_id", MainManager.Instance.MachineID);

        // The unique field selects the list kind with a fixed string per tab: "-1" for all, then
        // "good", "poor" and "img". A state outside these four ends the coroutine before anything
        // is sent.
        if (state == CommentCurrentStateManager.CommentAll)
        {
            form.AddField("unique", "-1");
            form.AddField("start_index", commentAll_startIndex);
        }
        else if (state == CommentCurrentStateManager.CommentGood)
        {
            form.AddField("unique", "good");
            form.AddField("start_index", commentGood_startIndex);
        }
        else if (state == CommentCurrentStateManager.CommentPoor)
        {
            form.AddField("unique", "poor");
            form.AddField("start_index", commentPoor_startIndex);
        }
        else if (state == CommentCurrentStateManager.CommentImg)
        {
            form.AddField("unique", "img");
            form.AddField("start_index", commentImg_startIndex);
        }
        else
        {
            yield break;
        }
        // end_index is always 10, whatever start_index is.
        form.AddField("end_index", 10);

        // Posts the form to ConstManager.Url_query_getproductcomment; supplying a WWWForm makes
        // the request a POST.
        WWW www = new WWW(ConstManager.Url_query_getproductcomment, form);

        // Suspends the coroutine until the request finishes or fails.
        yield return www;

        if (www.isDone)
        {
            // A non-null error goes to the else branch, which logs the error and disposes the
            // request; the panel keeps whatever it showed.
            if (www.error == null)
            {
                // Logs the full response body before any parsing.
                Debug.Log(www.text);

                string resultStr = www.text;

                // Text that JsonSplit does not accept as JSON, or an object without result_code,
                // leaves the panel unchanged.
                if (JsonSplit.IsJson(resultStr))
                {
                    JsonData jd = JsonMapper.ToObject(resultStr);

                    // The IDictionary cast lets Contains test for the key without indexing it.
                    if (((IDictionary)jd).Contains("result_code"))
                    {
                        //无评论
                        if (jd["result_code"].ToString() == "no_comments")
                        {
                            #region 框架

                            // Marks the detail panel for the current category with resetReqComment
                            // = true. GlassesType1, GlassesType2 and the enum's default value all
                            // go to GlassesMainDetailPanel, while each other category listed has
                            // its own panel. A category outside these branches sets no flag.
                            if (ClassificationTypeMgr == ClassificationTypeManager.GlassesType1)
                            {
                                if (MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>().resetReqComment = true;
                            }
                            else if (ClassificationTypeMgr == default(ClassificationTypeManager))
                            {
                                if (MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>().resetReqComment = true;
                            }
                            else if (ClassificationTypeMgr == ClassificationTypeManager.GlassesType2)
                            {
                                if (MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>().resetReqComment = true;
                            }
                            else if (ClassificationTypeMgr == ClassificationTypeManager.TransparentContactLenses)
                            {
                                if (MainManager.Instance.mainDetailManager.TransparentglassesMainDetailPanel.GetComponent<TransparentglassesMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.TransparentglassesMainDetailPanel.GetComponent<TransparentglassesMainDetailManager>().resetReqComment = true;
                            }
                            else if (ClassificationTypeMgr == ClassificationTypeManager.BeautyContactLenses)
                            {
                                if (MainManager.Instance.mainDetailManager.BeautyglassesMainDetailPanel.GetComponent<BeautyglassesMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.BeautyglassesMainDetailPanel.GetComponent<BeautyglassesMainDetailManager>().resetReqComment = true;
                            }
                            else if (ClassificationTypeMgr == ClassificationTypeManager.Lens)
                            {
                                if (MainManager.Instance.mainDetailManager.LensMainDetailPanel.GetComponent<LensMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.LensMainDetailPanel.GetComponent<LensMainDetailManager>().resetReqComment = true;
                            }
                            else if (ClassificationTypeMgr == ClassificationTypeManager.NursingSupplies)
                            {
                                if (MainManager.Instance.mainDetailManager.NursingMainDetailPanel.GetComponent<NursingMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.NursingMainDetailPanel.GetComponent<NursingMainDetailManager>().resetReqComment = true;
                            }

                            #endregion

                            // Shows the hint for the tab that made the request, in the cached
                            // language. The summary is not touched here, so it keeps its previous
                            // values.
                            if (state == CommentCurrentStateManager.CommentAll)
                            {
                                if (NoCommentContent_All != null)
                                {
                                    NoCommentContent_All.gameObject.SetActive(true);
                                    if (language == "Chinese")
                                    {
                                        NoCommentContent_All.text = "暂无评论";
                                    }
                                    else
                                    {
                                        NoCommentContent_All.text = "Be the first to post a review ";
                                    }
                                }
                            }
                            else if (state == CommentCurrentStateManager.CommentGood)
                            {
                                if (NoCommentContent_Good != null)
                                {
                                    NoCommentContent_Good.gameObject.SetActive(true);

                                    if (language == "Chinese")
                                    {
                                        NoCommentContent_Good.text = "暂无评论";
                                    }
                                    else
                                    {
                                        NoCommentContent_Good.text = "Be the first to post a review ";
                                    }
                                }
                            }
                            else if (state == CommentCurrentStateManager.CommentPoor)
                            {
                                if (NoCommentContent_Poor != null)
                                {
                                    NoCommentContent_Poor.gameObject.SetActive(true);

                                    if (language == "Chinese")
                                    {
                                        NoCommentContent_Poor.text = "暂无评论";
                                    }
                                    else
                                    {
                                        NoCommentContent_Poor.text = "Be the first to post a review ";
                                    }
                                }
                            }
                            else if (state == CommentCurrentStateManager.CommentImg)
                            {
                                if (NoCommentContent_Img != null)
                                {
                                    NoCommentContent_Img.gameObject.SetActive(true);

                                    if (language == "Chinese")
                                    {
                                        NoCommentContent_Img.text = "暂无评论";
                                    }
                                    else
                                    {
                                        NoCommentContent_Img.text = "Be the first to post a review ";
                                    }
                                }
                            }

                            // Disposed here because the yield break skips the Dispose at the end
                            // of the success path.
                            www.Dispose();
                            yield break;

                        }
                        //有评论
                        else if (jd["result_code"].ToString() == "getComments_success")
                        {

                            // When the response carries a machine_verify_token that differs from
                            // MainManager's, MachineVerifyToken is called with the response's
                            // machine_login_time.
                            if (((IDictionary)jd).Contains("machine_verify_token") && jd["machine_verify_token"] != null && jd["machine_verify_token"].ToString() != MainManager.Instance.machine_verify_token)
                            {
                                MainManager.Instance.mainUIManager.MachineVerifyToken(jd["machine_login_time"].ToString());
                            }

                            // A successful response empties and hides the requesting tab's hint,
                            // so reqLanguageUpdate leaves it alone. The hint returns only if the
                            // first page turns out empty.
                            if (state == CommentCurrentStateManager.CommentAll)
                            {
                                if (NoCommentContent_All != null)
                                {
                                    NoCommentContent_All.text = string.Empty;
                                    NoCommentContent_All.gameObject.SetActive(false);
                                }
                            }
                            else if (state == CommentCurrentStateManager.CommentGood)
                            {
                                if (NoCommentContent_Good != null)
                                {
                                    NoCommentContent_Good.text = string.Empty;
                                    NoCommentContent_Good.gameObject.SetActive(false);
                                }
                            }
                            else if (state == CommentCurrentStateManager.CommentPoor)
                            {
                                if (NoCommentContent_Poor != null)
                                {
                                    NoCommentContent_Poor.text = string.Empty;
                                    NoCommentContent_Poor.gameObject.SetActive(false);
                                }
                            }
                            else if (state == CommentCurrentStateManager.CommentImg)
                            {
                                if (NoCommentContent_Img != null)
                                {
                                    NoCommentContent_Img.text = string.Empty;
                                    NoCommentContent_Img.gameObject.SetActive(false);
                                }
                            }

                            #region 框架

                            // Mirrors the no_comments branch, setting resetReqComment = false with
                            // the same category-to-panel mapping.
                            if (ClassificationTypeMgr == ClassificationTypeManager.GlassesType1)
                            {
                                if (MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>().resetReqComment = false;
                            }
                            else if (ClassificationTypeMgr == default(ClassificationTypeManager))
                            {
                                if (MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>().resetReqComment = false;
                            }
                            else if (ClassificationTypeMgr == ClassificationTypeManager.GlassesType2)
                            {
                                if (MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>().resetReqComment = false;
                            }
                            else if (ClassificationTypeMgr == ClassificationTypeManager.TransparentContactLenses)
                            {
                                if (MainManager.Instance.mainDetailManager.TransparentglassesMainDetailPanel.GetComponent<TransparentglassesMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.TransparentglassesMainDetailPanel.GetComponent<TransparentglassesMainDetailManager>().resetReqComment = false;
                            }
                            else if (ClassificationTypeMgr == ClassificationTypeManager.BeautyContactLenses)
                            {
                                if (MainManager.Instance.mainDetailManager.BeautyglassesMainDetailPanel.GetComponent<BeautyglassesMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.BeautyglassesMainDetailPanel.GetComponent<BeautyglassesMainDetailManager>().resetReqComment = false;
                            }
                            else if (ClassificationTypeMgr == ClassificationTypeManager.Lens)
                            {
                                if (MainManager.Instance.mainDetailManager.LensMainDetailPanel.GetComponent<LensMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.LensMainDetailPanel.GetComponent<LensMainDetailManager>().resetReqComment = false;
                            }
                            else if (ClassificationTypeMgr == ClassificationTypeManager.NursingSupplies)
                            {
                                if (MainManager.Instance.mainDetailManager.NursingMainDetailPanel.GetComponent<NursingMainDetailManager>() != null)
                                    MainManager.Instance.mainDetailManager.NursingMainDetailPanel.GetComponent<NursingMainDetailManager>().resetReqComment = false;
                            }

                            #endregion
                            // Summary data; only its first element is read.
                            JsonData score_info = jd["score_info"];

                            #region 评分

                            // The summary is rewritten on every successful response, later pages
                            // included, but only when score_info is an array with at least one
                            // element.
                            if (score_info != null && score_info.IsArray && score_info.Count >= 1)
                            {
                                #region 综合评分

                                if (score_info[0]["comprehensive_score"] != null)
                                {

                                    // ToString yields the value's text, which is parsed below so
                                    // it can be reformatted and compared with the star thresholds.
                                    string comprehensive_score = score_info[0]["comprehensive_score"].ToString();
                                    float _comprehensive_score = float.Parse(comprehensive_score);
                                    if (Comprehensive_score != null)
                                    {
                                        // F1 gives one decimal place: 4 shows as "4.0" and 4.56 as
                                        // "4.6".
                                        Comprehensive_score.text = _comprehensive_score.ToString("F1");
                                    }

                                    #region 
                                    // For each whole step n from 1 to 4, an exact integer n gives
                                    // n full stars and the rest hollow. A value strictly between n
                                    // and n+1 gives n full stars, one half star and the rest
                                    // hollow. For example, 5 gives five full, 4.1 and 4.9 both
                                    // give four full and a half, 3 gives three full and two
                                    // hollow, and 1.5 gives one full and a half.
                                    if (_comprehensive_score == 5)
                                    {
                                        if (Star1_Image != null && Star_full != null)
                                        {
                                            Star1_Image.sprite = Star_full;
                                        }
                                        if (Star2_Image != null && Star_full != null)
                                        {
                                            Star2_Image.sprite = Star_full;
                                        }
                                        if (Star3_Image != null && Star_full != null)
                                        {
                                            Star3_Image.sprite = Star_full;
                                        }
                                        if (Star4_Image != null && Star_full != null)
                                        {
                                            Star4_Image.sprite = Star_full;
                                        }
                                        if (Star5_Image != null && Star_full != null)
                                        {
                                            Star5_Image.sprite = Star_full;
                                        }
                                    }
                                    else
                                    {
                                        // This branch also catches scores above 5, which show as
                                        // four full stars and one half star.
                                        if (_comprehensive_score > 4)
                                        {
                                            if (Star1_Image != null && Star_full != null)
                                            {
                                                Star1_Image.sprite = Star_full;
                                            }
                                            if (Star2_Image != null && Star_full != null)
                                            {
                                                Star2_Image.sprite = Star_full;
                                            }
                                            if (Star3_Image != null && Star_full != null)
                                            {
                                                Star3_Image.sprite = Star_full;
                                            }
                                            if (Star4_Image != null && Star_full != null)
                                            {
                                                Star4_Image.sprite = Star_full;
                                            }
                                            if (Star5_Image != null && Star_half != null)
                                            {
                                                Star5_Image.sprite = Star_half;
                                            }
                                        }
                                        else if (_comprehensive_score == 4)
                                        {
                                            // Exactly 4: four full stars, and the fifth is hollow.
                                            if (Star1_Image != null && Star_full != null)
                                            {
                                                Star1_Image.sprite = Star_full;
                                            }
                                            if (Star2_Image != null && Star_full != null)
                                            {
                                                Star2_Image.sprite = Star_full;
                                            }
                                            if (Star3_Image != null && Star_full != null)
                                            {
                                                Star3_Image.sprite = Star_full;
                                            }
                                            if (Star4_Image != null && Star_full != null)
                                            {
                                                Star4_Image.sprite = Star_full;
                                            }
                                            if (Star5_Image != null && Star_hollow != null)
                                            {
                                                Star5_Image.sprite = Star_hollow;
                                            }
                                        }
                                        else if (_comprehensive_score > 3)
                                        {
                                            // Between 3 and 4: three full stars, the fourth half,
                                            // the fifth hollow.
                                            if (Star1_Image != null && Star_full != null)
                                            {
                                                Star1_Image.sprite = Star_full;
                                            }
                                            if (Star2_Image != null && Star_full != null)
                                            {
                                                Star2_Image.sprite = Star_full;
                                            }
                                            if (Star3_Image != null && Star_full != null)
                                            {
                                                Star3_Image.sprite = Star_full;
                                            }
                                            if (Star4_Image != null && Star_half != null)
                                            {
                                                Star4_Image.sprite = Star_half;
                                            }
                                            if (Star5_Image != null && Star_hollow != null)
                                            {
                                                Star5_Image.sprite = Star_hollow;
                                            }
                                        }
                                        else if (_comprehensive_score == 3)
                                        {
                                            if (Star1_Image != null && Star_full != null)
                                            {
                                                Star1_Image.sprite = Star_full;
                                            }
                                            if (Star2_Image != null && Star_full != null)
                                            {
                                                Star2_Image.sprite = Star_full;
                                            }
                                            if (Star3_Image != null && Star_full != null)
                                            {
                                                Star3_Image.sprite = Star_full;
                                            }
                                            if (Star4_Image != null && Star_hollow != null)
                                            {
                                                Star4_Image.sprite = Star_hollow;
                                            }
                                            if (Star5_Image != null && Star_hollow != null)
                                            {
                                                Star5_Image.sprite = Star_hollow;
                                            }
                                        }
                                        else if (_comprehensive_score > 2)
                                        {
                                            // Between 2 and 3: two full stars, the third half, the
                                            // last two hollow.
                                            if (Star1_Image != null && Star_full != null)
                                            {
                                                Star1_Image.sprite = Star_full;
                                            }
                                            if (Star2_Image != null && Star_full != null)
                                            {
                                                Star2_Image.sprite = Star_full;
                                            }
                                            if (Star3_Image != null && Star_half != null)
                                            {
                                                Star3_Image.sprite = Star_half;
                                            }
                                            if (Star4_Image != null && Star_hollow != null)
                                            {
                                                Star4_Image.sprite = Star_hollow;
                                            }
                                            if (Star5_Image != null && Star_hollow != null)
                                            {
                                                Star5_Image.sprite = Star_hollow;
                                            }
                                        }
                                        else if (_comprehensive_score == 2)
                                        {
                                            if (Star1_Image != null && Star_full != null)
                                            {
                                                Star1_Image.sprite = Star_full;
                                            }
                                            if (Star2_Image != null && Star_full != null)
                                            {
                                                Star2_Image.sprite = Star_full;
                                            }
                                            if (Star3_Image != null && Star_hollow != null)
                                            {
                                                Star3_Image.sprite = Star_hollow;
                                            }
                                            if (Star4_Image != null && Star_hollow != null)
                                            {
                                                Star4_Image.sprite = Star_hollow;
                                            }
                                            if (Star5_Image != null && Star_hollow != null)
                                            {
                                                Star5_Image.sprite = Star_hollow;
                                            }
                                        }
                                        else if (_comprehensive_score > 1)
                                        {
                                            // Between 1 and 2: the first star full, the second
                                            // half, the rest hollow.
                                            if (Star1_Image != null && Star_full != null)
                                            {
                                                Star1_Image.sprite = Star_full;
                                            }
                                            if (Star2_Image != null && Star_half != null)
                                            {
                                                Star2_Image.sprite = Star_half;
                                            }
                                            if (Star3_Image != null && Star_hollow != null)
                                            {
                                                Star3_Image.sprite = Star_hollow;
                                            }
                                            if (Star4_Image != null && Star_hollow != null)
                                            {
                                                Star4_Image.sprite = Star_hollow;
                                            }
                                            if (Star5_Image != null && Star_hollow != null)
                                            {
                                                Star5_Image.sprite = Star_hollow;
                                            }
                                        }
                                        else
                                        {
                                            // Covers every score of 1 or less, including 0. The
                                            // first star is full here, so a received 0 shows one
                                            // full star, unlike the five hollow stars InitPanel
                                            // sets.
                                            if (Star1_Image != null && Star_full != null)
                                            {
                                                Star1_Image.sprite = Star_full;
                                            }
                                            if (Star2_Image != null && Star_hollow != null)
                                            {
                                                Star2_Image.sprite = Star_hollow;
                                            }
                                            if (Star3_Image != null && Star_hollow != null)
                                            {
                                                Star3_Image.sprite = Star_hollow;
                                            }
                                            if (Star4_Image != null && Star_hollow != null)
                                            {
                                                Star4_Image.sprite = Star_hollow;
                                            }
                                            if (Star5_Image != null && Star_hollow != null)
                                            {
                                                Star5_Image.sprite = Star_hollow;
                                            }
                                        }
                                    }
                                    #endregion

                                }
                                #endregion

                                #region 评论数量
                                // Stored as received and displayed in the cached language's
                                // format.
                                if (score_info[0]["count_comment"] != null)
                                {
                                    reviewsInt = score_info[0]["count_comment"].ToString();
                                    if (Comment_count != null)
                                    {
                                        if (language == "Chinese")
                                        {
                                            Comment_count.text = "共" + reviewsInt + "条评论";
                                        }
                                        else
                                        {
                                            Comment_count.text = reviewsInt + " reviews ";
                                        }
                                    }
                                }
                                #endregion

                                #region Slider
                                // Example: key5 "35%" gives Slider1 the value 0.35 and ScoreText1
                                // the text "35%". The percent sign is stripped before parsing, so
                                // a bare "35" gives the same slider value.
                                if (score_info[0]["key5"] != null)
                                {
                                    string key5 = score_info[0]["key5"].ToString();
                                    if (Slider1 != null)
                                    {
                                        Slider1.value = float.Parse(key5.Replace("%", string.Empty)) / 100f;
                                    }
                                    if (ScoreText1 != null)
                                    {
                                        ScoreText1.text = key5;
                                    }
                                }
                                if (score_info[0]["key4"] != null)
                                {
                                    string key4 = score_info[0]["key4"].ToString();
                                    if (Slider2 != null)
                                    {
                                        Slider2.value = float.Parse(key4.Replace("%", string.Empty)) / 100f;
                                    }
                                    if (ScoreText2 != null)
                                    {
                                        ScoreText2.text = key4;
                                    }
                                }
                                if (score_info[0]["key3"] != null)
                                {
                                    string key3 = score_info[0]["key3"].ToString();
                                    if (Slider3 != null)
                                    {
                                        Slider3.value = float.Parse(key3.Replace("%", string.Empty)) / 100f;
                                    }
                                    if (ScoreText3 != null)
                                    {
                                        ScoreText3.text = key3;
                                    }
                                }
                                if (score_info[0]["key2"] != null)
                                {
                                    string key2 = score_info[0]["key2"].ToString();
                                    if (Slider4 != null)
                                    {
                                        Slider4.value = float.Parse(key2.Replace("%", string.Empty)) / 100f;
                                    }
                                    if (ScoreText4 != null)
                                    {
                                        ScoreText4.text = key2;
                                    }
                                }
                                if (score_info[0]["key1"] != null)
                                {
                                    string key1 = score_info[0]["key1"].ToString();
                                    if (Slider5 != null)
                                    {
                                        Slider5.value = float.Parse(key1.Replace("%", string.Empty)) / 100f;
                                    }
                                    if (ScoreText5 != null)
                                    {
                                        ScoreText5.text = key1;
                                    }
                                }

                                #endregion
                            }

                            #endregion

                            #region 评论

                            // The page of comments. A null or non-array value skips both the
                            // empty-page hint and item creation.
                            JsonData comment_info = jd["comment_info"];

                            if (comment_info != null && comment_info.IsArray)
                            {
                                if (state == CommentCurrentStateManager.CommentAll)
                                {
                                    // Keeps an existing list, so new comments are appended to
                                    // those already loaded.
                                    CommentAll_product = CommentAll_product == null ? new List<ProductCommentManager>() : CommentAll_product;
                                    // An empty array counts as "no comments" only on a first page.
                                    // An empty later page changes nothing and leaves the start
                                    // index where it was.
                                    if (comment_info.Count == 0)
                                    {
                                        if (commentAll_startIndex == 0)
                                        {
                                            if (NoCommentContent_All != null)
                                            {
                                                NoCommentContent_All.gameObject.SetActive(true);

                                                // Unlike the no_comments branch, this reads the
                                                // language from LanguageCore at this moment instead
                                                // of the cached field.
                                                if (LanguageCore.Instance.Language.language == "Chinese")
                                                {
                                                    NoCommentContent_All.text = "暂无评论";
                                                }
                                                else
                                                {
                                                    NoCommentContent_All.text = "Be the first to post a review ";
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (state == CommentCurrentStateManager.CommentGood)
                                {
                                    // Same empty-page rule for the good tab.
                                    CommentGood_product = CommentGood_product == null ? new List<ProductCommentManager>() : CommentGood_product;
                                    if (comment_info.Count == 0)
                                    {
                                        if (commentGood_startIndex == 0)
                                        {
                                            if (NoCommentContent_Good != null)
                                            {
                                                NoCommentContent_Good.gameObject.SetActive(true);

                                                if (LanguageCore.Instance.Language.language == "Chinese")
                                                {
                                                    NoCommentContent_Good.text = "暂无评论";
                                                }
                                                else
                                                {
                                                    NoCommentContent_Good.text = "Be the first to post a review ";
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (state == CommentCurrentStateManager.CommentPoor)
                                {
                                    // Same empty-page rule for the poor tab.
                                    CommentPoor_product = CommentPoor_product == null ? new List<ProductCommentManager>() : CommentPoor_product;
                                    if (comment_info.Count == 0)
                                    {
                                        if (commentPoor_startIndex == 0)
                                        {
                                            if (NoCommentContent_Poor != null)
                                            {
                                                NoCommentContent_Poor.gameObject.SetActive(true);

                                                if (LanguageCore.Instance.Language.language == "Chinese")
                                                {
                                                    NoCommentContent_Poor.text = "暂无评论";
                                                }
                                                else
                                                {
                                                    NoCommentContent_Poor.text = "Be the first to post a review ";
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (state == CommentCurrentStateManager.CommentImg)
                                {
                                    // Same empty-page rule for the image tab.
                                    CommentImg_product = CommentImg_product == null ? new List<ProductCommentManager>() : CommentImg_product;
                                    if (comment_info.Count == 0)
                                    {
                                        if (commentImg_startIndex == 0)
                                        {
                                            if (NoCommentContent_Img != null)
                                            {
                                                NoCommentContent_Img.gameObject.SetActive(true);

                                                if (LanguageCore.Instance.Language.language == "Chinese")
                                                {
                                                    NoCommentContent_Img.text = "暂无评论";
                                                }
                                                else
                                                {
                                                    NoCommentContent_Img.text = "Be the first to post a review ";
                                                }
                                            }
                                        }
                                    }
                                }


                                // Each entry advances the requesting tab's start index by one
                                // before its item is built. After the loop, the index equals the
                                // total number of comments received since the tab's last reset.
                                for (int i = 0; i < comment_info.Count; i++)
                                {
                                    if (state == CommentCurrentStateManager.CommentAll)
                                    {
                                        commentAll_startIndex++;
                                    }
                                    else if (state == CommentCurrentStateManager.CommentGood)
                                    {
                                        commentGood_startIndex++;
                                    }
                                    else if (state == CommentCurrentStateManager.CommentPoor)
                                    {
                                        commentPoor_startIndex++;
                                    }
                                    else if (state == CommentCurrentStateManager.CommentImg)
                                    {
                                        commentImg_startIndex++;
                                    }

                                    // Fields whose JSON value is null keep whatever
                                    // ProductCommentManager defaults to.
                                    ProductCommentManager comment_class = new ProductCommentManager();
                                    if (comment_info[i]["nickname"] != null)
                                    {
                                        comment_class.nickname = comment_info[i]["nickname"].ToString();
                                    }
                                    if (comment_info[i]["headimgurl"] != null)
                                    {
                                        comment_class.headimgurl = comment_info[i]["headimgurl"].ToString();
                                    }
                                    if (comment_info[i]["commentable_type"] != null)
                                    {
                                        comment_class.commentable_type = comment_info[i]["commentable_type"].ToString();
                                    }
                                    if (comment_info[i]["comment_score"] != null)
                                    {
                                        comment_class.comment_score = comment_info[i]["comment_score"].ToString();
                                    }
                                    if (comment_info[i]["comment_text"] != null)
                                    {
                                        comment_class.comment_text = comment_info[i]["comment_text"].ToString();
                                    }
                                    // Image URLs are kept as strings in array order. A null or
                                    // non-array value leaves comment_imgs untouched.
                                    if (comment_info[i]["comment_imgs"] != null)
                                    {
                                        JsonData comment_imgs = comment_info[i]["comment_imgs"];

                                        if (comment_imgs != null && comment_imgs.IsArray)
                                        {
                                            comment_class.comment_imgs = comment_class.comment_imgs == null ? new List<string>() : comment_class.comment_imgs;
                                            for (int j = 0; j < comment_imgs.Count; j++)
                                            {
                                                comment_class.comment_imgs.Add(comment_imgs[j].ToString());
                                            }
                                        }
                                    }
                                    if (comment_info[i]["created_at"] != null)
                                    {
                                        comment_class.created_at = comment_info[i]["created_at"].ToString();
                                    }
                                    // Only the first reply is kept: reply_info[0] holds its time
                                    // and reply_info[1] its text, and each is left unset if its
                                    // value is null.
                                    if (comment_info[i]["reply_info"] != null)
                                    {
                                        JsonData reply_info = comment_info[i]["reply_info"];
                                        if (reply_info != null && reply_info.IsArray && reply_info.Count >= 1)
                                        {
                                            // Sized 2 to match the time and text slots written
                                            // below.
                                            comment_class.reply_info = comment_class.reply_info == null ? new string[2] : comment_class.reply_info;

                                            if (reply_info[0]["comment_reply_time"] != null)
                                            {
                                                comment_class.reply_info[0] = reply_info[0]["comment_reply_time"].ToString();
                                            }

                                            if (reply_info[0]["comment_reply"] != null)
                                            {
                                                comment_class.reply_info[1] = reply_info[0]["comment_reply"].ToString();
                                            }
                                        }
                                    }

                                    // The visual item is created only when the container and
                                    // template exist; the parsed comment is added to the list
                                    // either way.
                                    if (state == CommentCurrentStateManager.CommentAll)
                                    {
                                        if (CommentContent_all != null && CommentItemClone != null)
                                        {
                                            GameObject item = Instantiate(CommentItemClone) as GameObject;
                                            // The template is inactive after Awake and Instantiate
                                            // copies that state, so each copy has to be activated.
                                            item.SetActive(true);
                                            item.transform.SetParent(CommentContent_all.transform);
                                            // SetParent keeps world scale by default, which can
                                            // leave the copy scaled by the container's transform.
                                            // Setting localScale to one undoes that.
                                            item.GetComponent<RectTransform>().localScale = Vector3.one;

                                            // reqLoadData and InitPanel look for the "commentItem"
                                            // name to find and destroy copies when a tab restarts.
                                            item.name = "commentItem";
                                            // Hands the parsed comment to the item's
                                            // CommentItemCtrl through reqLoadDataForPanel, so the
                                            // template has to carry that component.
                                            item.GetComponent<CommentItemCtrl>().reqLoadDataForPanel(comment_class);
                                        }
                                        CommentAll_product.Add(comment_class);
                                    }
                                    else if (state == CommentCurrentStateManager.CommentGood)
                                    {
                                        // Same item creation for the good tab, placed in its own
                                        // container.
                                        if (CommentContent_good != null && CommentItemClone != null)
                                        {
                                            GameObject item = Instantiate(CommentItemClone) as GameObject;
                                            item.SetActive(true);
                                            item.transform.SetParent(CommentContent_good.transform);
                                            item.GetComponent<RectTransform>().localScale = Vector3.one;
                                            item.name = "commentItem";
                                            item.GetComponent<CommentItemCtrl>().reqLoadDataForPanel(comment_class);
                                        }
                                        CommentGood_product.Add(comment_class);
                                    }
                                    else if (state == CommentCurrentStateManager.CommentPoor)
                                    {
                                        // Same item creation for the poor tab, placed in its own
                                        // container.
                                        if (CommentContent_poor != null && CommentItemClone != null)
                                        {
                                            GameObject item = Instantiate(CommentItemClone) as GameObject;
                                            item.SetActive(true);
                                            item.transform.SetParent(CommentContent_poor.transform);
                                            item.GetComponent<RectTransform>().localScale = Vector3.one;
                                            item.name = "commentItem";
                                            item.GetComponent<CommentItemCtrl>().reqLoadDataForPanel(comment_class);
                                        }
                                        CommentPoor_product.Add(comment_class);
                                    }
                                    else if (state == CommentCurrentStateManager.CommentImg)
                                    {
                                        // Same item creation for the image tab, placed in its own
                                        // container.
                                        if (CommentContent_img != null && CommentItemClone != null)
                                        {
                                            GameObject item = Instantiate(CommentItemClone) as GameObject;
                                            item.SetActive(true);
                                            item.transform.SetParent(CommentContent_img.transform);
                                            item.GetComponent<RectTransform>().localScale = Vector3.one;

                                            item.name = "commentItem";
                                            item.GetComponent<CommentItemCtrl>().reqLoadDataForPanel(comment_class);
                                        }
                                        CommentImg_product.Add(comment_class);
                                    }

                                }
                            }

                            #endregion
                        }
                    }
                }
                // Releases the request after the JSON handling, whether or not the response
                // changed anything.
                www.Dispose();
            }
            else
            {
                // Transport errors are only logged; no hint or retry follows.
                Debug.Log(www.error);
                www.Dispose();
            }
        }
    }
    #endregion

    #region 评论ScrollBar控制相关代码

    #region 全部评论

    /// <summary>
    /// One handle shared by all four tabs, so a scroll on any tab cancels a wait another tab had
    /// pending.
    /// </summary>
    private Coroutine comment_scrollWait;

    /// <summary>
    /// Starts a tab's load-more wait in place of any wait still running, so a burst of scroll
    /// events loads the next page once.
    /// </summary>
    private void RestartScrollWait(IEnumerator wait)
    {
        if (comment_scrollWait != null)
        {
            StopCoroutine(comment_scrollWait);
        }
        comment_scrollWait = StartCoroutine(wait);
    }

    /// <summary>
    /// 全部评论向上滚动触发
    /// </summary>
    public void CommentAll_ScrollBarValueChangedEventTrigger()
    {
        // The wait restarts on every value change, and the top button is updated immediately.
        RestartScrollWait(CommentAll_ScrollBarValueChangedIEnumerator());

        // The top button toggles at once, independent of the wait. It is skipped if unassigned,
        // but the cached RectTransforms are required.
        if (ScrollBarTop_all != null)
        {
            // Shown once the content has moved further than one viewport height. With a 600-unit
            // view, an offset of 650 shows the button and 500 hides it. The activeSelf checks
            // avoid redundant SetActive calls.
            if (CommentContent_all_parent_rectTransform.localPosition.y > CommentAreaScrollView_All_rectTransform.rect.height)
            {
                if (ScrollBarTop_all.activeSelf == false)
                {
                    ScrollBarTop_all.SetActive(true);
                }
            }
            else
            {
                if (ScrollBarTop_all.activeSelf == true)
                {
                    ScrollBarTop_all.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Runs two seconds after the latest value change, since each change restarts it. A value at or
    /// below 0.0001 means the bar rests at its zero end, and the next page is then requested.
    /// </summary>
    IEnumerator CommentAll_ScrollBarValueChangedIEnumerator()
    {
        yield return new WaitForSeconds(2.0f);

        if (CommentAll_ScrollBar != null && CommentAll_ScrollBar.value <= 0.0001f)
        {
            // LoadDataForPanel loads for whichever tab CommentState names at that moment, from
            // that tab's current start index. If the last page came back empty, the index has not
            // moved, so the same request is repeated.
            LoadDataForPanel();
        }
    }

    /// <summary>
    /// 全部评论向上按钮点击触发
    /// </summary>
    public void ScrollBarTop_click_all()
    {
        // Moves the content back to the origin, the list's start, zeroing the x and z offsets as
        // well. The tab handlers also call this.
        CommentContent_all.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }

    #endregion

    #region 好评评论

    /// <summary>
    /// 好评评论向上滚动触发
    /// </summary>
    public void CommentGood_ScrollBarValueChangedEventTrigger()
    {
        // Same flow as the all tab, using the good tab's cached RectTransforms and top button.
        RestartScrollWait(CommentGood_ScrollBarValueChangedIEnumerator());

        if (ScrollBarTop_good != null)
        {
            if (CommentContent_good_parent_rectTransform.localPosition.y > CommentAreaScrollView_Good_rectTransform.rect.height)
            {
                if (ScrollBarTop_good.activeSelf == false)
                {
                    ScrollBarTop_good.SetActive(true);
                }
            }
            else
            {
                if (ScrollBarTop_good.activeSelf == true)
                {
                    ScrollBarTop_good.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Good-tab wait: the same two-second delay and 0.0001 threshold, read on
    /// CommentGood_ScrollBar.
    /// </summary>
    IEnumerator CommentGood_ScrollBarValueChangedIEnumerator()
    {
        yield return new WaitForSeconds(2.0f);

        if (CommentGood_ScrollBar != null && CommentGood_ScrollBar.value <= 0.0001f)
        {
            LoadDataForPanel();
        }
    }

    /// <summary>
    /// 好评评论向上按钮点击触发
    /// </summary>
    public void ScrollBarTop_click_good()
    {
        // Good-tab scroll to top; CommentGoodEventTrigger also calls it.
        CommentContent_good.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }

    #endregion

    #region 差评评论

    /// <summary>
    /// 差评评论向上滚动触发
    /// </summary>
    public void CommentPoor_ScrollBarValueChangedEventTrigger()
    {
        // Same flow as the all tab, using the poor tab's cached RectTransforms and top button.
        RestartScrollWait(CommentPoor_ScrollBarValueChangedIEnumerator());

        if (ScrollBarTop_poor != null)
        {
            if (CommentContent_poor_parent_rectTransform.localPosition.y > CommentAreaScrollView_Poor_rectTransform.rect.height)
            {
                if (ScrollBarTop_poor.activeSelf == false)
                {
                    ScrollBarTop_poor.SetActive(true);
                }
            }
            else
            {
                if (ScrollBarTop_poor.activeSelf == true)
                {
                    ScrollBarTop_poor.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Poor-tab wait: the same two-second delay and 0.0001 threshold, read on
    /// CommentPoor_ScrollBar.
    /// </summary>
    IEnumerator CommentPoor_ScrollBarValueChangedIEnumerator()
    {
        yield return new WaitForSeconds(2.0f);

        if (CommentPoor_ScrollBar != null && CommentPoor_ScrollBar.value <= 0.0001f)
        {
            LoadDataForPanel();
        }
    }

    /// <summary>
    /// 差评评论向上按钮点击触发
    /// </summary>
    public void ScrollBarTop_click_poor()
    {
        // Poor-tab scroll to top; CommentPoorEventTrigger also calls it.
        CommentContent_poor.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }

    #endregion

    #region 图评评论

    /// <summary>
    /// 图评评论向上滚动触发
    /// </summary>
    public void CommentImg_ScrollBarValueChangedEventTrigger()
    {
        // Same flow as the all tab, using the image tab's cached RectTransforms and top button.
        RestartScrollWait(CommentImg_ScrollBarValueChangedIEnumerator());

        if (ScrollBarTop_img != null)
        {
            if (CommentContent_img_parent_rectTransform.localPosition.y > CommentAreaScrollView_Img_rectTransform.rect.height)
            {
                if (ScrollBarTop_img.activeSelf == false)
                {
                    ScrollBarTop_img.SetActive(true);
                }
            }
            else
            {
                if (ScrollBarTop_img.activeSelf == true)
                {
                    ScrollBarTop_img.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Image-tab wait: the same two-second delay and 0.0001 threshold, read on
    /// CommentImg_ScrollBar.
    /// </summary>
    IEnumerator CommentImg_ScrollBarValueChangedIEnumerator()
    {
        yield return new WaitForSeconds(2.0f);

        if (CommentImg_ScrollBar != null && CommentImg_ScrollBar.value <= 0.0001f)
        {
            LoadDataForPanel();
        }
    }

    /// <summary>
    /// 图评评论向上按钮点击触发
    /// </summary>
    public void ScrollBarTop_click_img()
    {
        // Image-tab scroll to top; CommentImgEventTrigger also calls it.
        CommentContent_img.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }

    #endregion

    #endregion
}
