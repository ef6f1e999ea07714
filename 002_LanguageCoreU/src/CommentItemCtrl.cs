/*
 * Fills one row of a product comment list from a ProductCommentManager record and keeps its
 * language-dependent labels in step with the app language. A caller passes the record to
 * reqLoadDataForPanel, which stores it and then writes the nickname, time, type, content and reply
 * text. It also picks star sprites from commentMain and starts avatar and photo downloads as
 * coroutines on this component. reqLanguageUpdate reuses the stored record to rewrite only the
 * content and reply prefixes; it is attached to LanguageCore.reqLanguageUpdate while the object is
 * enabled, and OnEnable catches up on a language change missed while disabled.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using LanguageCoreU;

/// <summary>
/// Every Inspector reference here may be left unassigned: each section checks its own references
/// and skips itself when one is null. The star section needs all five star images plus commentMain,
/// and the photo section needs all five RawImage slots.
/// </summary>
public class CommentItemCtrl : MonoBehaviour
{
    //评论页面总管理器
    public CommentMainManager commentMain;

    //用户头像
    public GameObject HeadImg;

    //用户名称
    public Text Nickname;

    //五角星
    public Image Star1_Image;
    /// <summary>
    /// Star1_Image to Star5_Image are filled left to right; if any one of them is missing, the
    /// stars keep whatever sprites they had.
    /// </summary>
    public Image Star2_Image;
    public Image Star3_Image;
    public Image Star4_Image;
    public Image Star5_Image;

    //评论时间
    public Text CommentTime;

    //评论购买类型
    public Text BuyContent;

    //评论内容
    public Text CommentContent;

    //评论图片
    public GameObject CommentImage;

    //评论图片大小
    public RawImage CommentImage_RawImage1;
    /// <summary>
    /// Slots 1 to 5 show comment_imgs[0] to comment_imgs[4] in order; each slot needs a Button
    /// somewhere beneath it, which carries the downloader.
    /// </summary>
    public RawImage CommentImage_RawImage2;
    public RawImage CommentImage_RawImage3;
    public RawImage CommentImage_RawImage4;
    public RawImage CommentImage_RawImage5;

    //Item大看图
    public GameObject BigImage;

    //回复信息信息
    public GameObject ReplyInfo;

    /// <summary>
    /// ItemManager
    /// </summary>
    private ProductCommentManager commentData;

    //语言
    private string language = "Chinese";

    /// <summary>
    /// Starts the row with the photo strip, enlarged view and reply panel hidden;
    /// reqLoadDataForPanel shows the strip and reply panel again only when the record has content
    /// for them.
    /// </summary>
    void Awake()
    {
        if (CommentImage != null)
        {
            CommentImage.SetActive(false);
        }

        if (BigImage != null)
        {
            // BigImage is switched on only for the lookup below: GetComponentInChildren without
            // arguments skips inactive objects, so on a hidden BigImage it would find no RawImage.
            BigImage.SetActive(true);
            // The close button must sit on a child named BigImage under the first active RawImage
            // beneath BigImage; if that child or its Button is absent the chain throws, and the
            // rest of Awake, including hiding ReplyInfo, does not run.
            BigImage.GetComponentInChildren<RawImage>().transform.FindChild("BigImage").gameObject.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                BigImageButtonEventTrigger();
            });
            // Turned back off so the enlarged view starts closed; the click listener stays
            // registered while the object is inactive.
            BigImage.SetActive(false);
        }

        if (ReplyInfo != null)
        {
            ReplyInfo.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Subscribes on each enable and unsubscribes in OnDisable, so the handler is registered once
    /// per enabled period and never runs while the row is hidden.
    /// </summary>
    void OnEnable()
    {
        LanguageCore.reqLanguageUpdate += reqLanguageUpdate;

        //依据语言刷新界面
        if (commentData != null && LanguageProperties.hasInstance && language != LanguageCore.Instance.Language.language)
        {
            reqLanguageUpdate();
        }
    }

    private void OnDisable()
    {
        // Pairs with OnEnable; without it the event would keep calling this row after it is
        // disabled or destroyed.
        LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
    }

    private void reqLanguageUpdate()
    {
        // The language is recorded even when nothing is loaded, so the OnEnable comparison always
        // starts from the value last seen; only the content and reply text depend on language, so
        // only those are rewritten below.
        language = LanguageCore.Instance.Language.language;

        if (commentData == null)
        {
            return;
        }

        #region content
        // Same rule as in reqLoadDataForPanel: empty comment text leaves the label untouched. Only
        // the exact value "Chinese" selects the Chinese prefix; any other language gets the
        // English one. The color tag is Unity rich text.
        if (CommentContent != null && commentData.comment_text != null && commentData.comment_text != string.Empty)
        {
            if (language == "Chinese")
            {
                CommentContent.text = "<color=#323232>评论内容：</color>" + commentData.comment_text;
            }
            else
            {
                CommentContent.text = "<color=#323232>Buyer：</color>" + commentData.comment_text;
            }
        }
        #endregion

        #region reply
        // Rewritten only while ReplyInfo is shown, which reqLoadDataForPanel does only for a
        // two-element reply_info; a hidden reply panel keeps its old text until the next load.
        if (ReplyInfo != null && ReplyInfo.activeSelf && commentData.reply_info != null && commentData.reply_info.Length == 2)
        {
            if (language == "Chinese")
            {
                ReplyInfo.transform.FindChild("ReplyItem").gameObject.GetComponentInChildren<Text>().text = "<color=#b93b3d>[店家回复]</color> (" + commentData.reply_info[0] + ")\n" + commentData.reply_info[1];
            }
            else
            {
                ReplyInfo.transform.FindChild("ReplyItem").gameObject.GetComponentInChildren<Text>().text = "<color=#b93b3d>[Shop Owner]</color> (" + commentData.reply_info[0] + ")\n" + commentData.reply_info[1];
            }
        }
        #endregion
    }

    /// <summary>
    /// 评论图片大图按钮出发，隐藏图片
    /// </summary>
    private void BigImageButtonEventTrigger()
    {
        // Closes the enlarged view; a click while it is already hidden does nothing.
        if (BigImage.activeSelf)
        {
            BigImage.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新Item页面
    /// </summary>
    public void reqLoadDataForPanel(ProductCommentManager data)
    {
        // A null record returns before anything is stored, so the row keeps showing its previous
        // record and reqLanguageUpdate keeps using it.
        if (data == null)
        {
            return;
        }

        //保存物件，供update使用
        commentData = data;

        //获取语言
        language = LanguageCore.Instance.Language.language;

        //Nickname
        if (Nickname != null)
        {
            // Copied without an empty check, unlike the time and type labels below, which keep
            // their previous text when the record has none.
            Nickname.text = data.nickname;
        }

        #region 用户头像下载
        // The downloader is added to HeadImg on first use and reused on later loads, with its
        // ImageUrl overwritten each time. The coroutine is started on this component, so it stops
        // if this row's GameObject is deactivated or destroyed.
        if (HeadImg != null && data.headimgurl != null && data.headimgurl != string.Empty)
        {
            //存在
            if (HeadImg.GetComponent<ReqImageDownloadManager>() == null)
            {
                HeadImg.AddComponent<ReqImageDownloadManager>();
            }
            HeadImg.GetComponent<ReqImageDownloadManager>().ImageUrl = data.headimgurl;
            StartCoroutine(HeadImg.GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, false, 0, 0));
        }
        #endregion

        #region 星级评分
        // commentMain supplies the Star_full, Star_half and Star_hollow sprites; a missing or
        // blank comment_score leaves the stars as they were.
        if (commentMain != null && Star1_Image != null && Star2_Image != null && Star3_Image != null && Star4_Image != null && Star5_Image != null && data.comment_score != null && data.comment_score.Trim() != string.Empty)
        {
            // score starts at 1, but float.TryParse writes 0 to it when parsing fails, so text
            // like "abc" falls through to the last branch and shows one full star. Parsing follows
            // the current culture's number format.
            float score = 1f;
            float.TryParse(data.comment_score.Trim(), out score);
            // Branches run from high to low: an exact whole number n from 2 to 5 gives n full
            // stars, and a value strictly between n and n+1 gives n full stars and a half.
            // Example: "3.5" fails ==5, >4 and ==4, then matches >3, giving full, full, full,
            // half, hollow. A value above 5 matches >4 and shows four and a half; any value at or
            // below 1 shows one full star.
            if (score == 5)
            {
                Star1_Image.sprite = commentMain.Star_full;
                Star2_Image.sprite = commentMain.Star_full;
                Star3_Image.sprite = commentMain.Star_full;
                Star4_Image.sprite = commentMain.Star_full;
                Star5_Image.sprite = commentMain.Star_full;
            }
            else if (score > 4)
            {
                Star1_Image.sprite = commentMain.Star_full;
                Star2_Image.sprite = commentMain.Star_full;
                Star3_Image.sprite = commentMain.Star_full;
                Star4_Image.sprite = commentMain.Star_full;
                Star5_Image.sprite = commentMain.Star_half;
            }
            else if (score == 4)
            {
                Star1_Image.sprite = commentMain.Star_full;
                Star2_Image.sprite = commentMain.Star_full;
                Star3_Image.sprite = commentMain.Star_full;
                Star4_Image.sprite = commentMain.Star_full;
                Star5_Image.sprite = commentMain.Star_hollow;
            }
            else if (score > 3)
            {
                Star1_Image.sprite = commentMain.Star_full;
                Star2_Image.sprite = commentMain.Star_full;
                Star3_Image.sprite = commentMain.Star_full;
                Star4_Image.sprite = commentMain.Star_half;
                Star5_Image.sprite = commentMain.Star_hollow;
            }
            else if (score == 3)
            {
                Star1_Image.sprite = commentMain.Star_full;
                Star2_Image.sprite = commentMain.Star_full;
                Star3_Image.sprite = commentMain.Star_full;
                Star4_Image.sprite = commentMain.Star_hollow;
                Star5_Image.sprite = commentMain.Star_hollow;
            }
            else if (score > 2)
            {
                Star1_Image.sprite = commentMain.Star_full;
                Star2_Image.sprite = commentMain.Star_full;
                Star3_Image.sprite = commentMain.Star_half;
                Star4_Image.sprite = commentMain.Star_hollow;
                Star5_Image.sprite = commentMain.Star_hollow;
            }
            else if (score == 2)
            {
                Star1_Image.sprite = commentMain.Star_full;
                Star2_Image.sprite = commentMain.Star_full;
                Star3_Image.sprite = commentMain.Star_hollow;
                Star4_Image.sprite = commentMain.Star_hollow;
                Star5_Image.sprite = commentMain.Star_hollow;
            }
            else if (score > 1)
            {
                Star1_Image.sprite = commentMain.Star_full;
                Star2_Image.sprite = commentMain.Star_half;
                Star3_Image.sprite = commentMain.Star_hollow;
                Star4_Image.sprite = commentMain.Star_hollow;
                Star5_Image.sprite = commentMain.Star_hollow;
            }
            else
            {
                Star1_Image.sprite = commentMain.Star_full;
                Star2_Image.sprite = commentMain.Star_hollow;
                Star3_Image.sprite = commentMain.Star_hollow;
                Star4_Image.sprite = commentMain.Star_hollow;
                Star5_Image.sprite = commentMain.Star_hollow;
            }
        }
        #endregion

        #region 评论时间
        // Time and type are shown exactly as received, with no formatting; when missing, the label
        // keeps its previous text.
        if (CommentTime != null && data.created_at != null && data.created_at != string.Empty)
        {
            CommentTime.text = data.created_at;
        }
        #endregion

        #region 评论购买类型
        if (BuyContent != null && data.commentable_type != null && data.commentable_type != string.Empty)
        {
            BuyContent.text = data.commentable_type;
        }
        #endregion

        #region 商品评论
        // Same prefix logic as reqLanguageUpdate; it reads commentData, which was set to data
        // above.
        if (CommentContent != null && data.comment_text != null && data.comment_text != string.Empty)
        {
            if (language == "Chinese")
            {
                CommentContent.text = "<color=#323232>评论内容：</color>" + commentData.comment_text;
            }
            else
            {
                CommentContent.text = "<color=#323232>Buyer：</color>" + commentData.comment_text;
            }
        }
        #endregion

        #region 评论图片
        // Runs only when the strip and all five RawImage slots are assigned and the record has at
        // least one URL; otherwise the else-if at the end hides the strip. Each count shows the
        // first n slots and hides the rest, and with more than five URLs only the first five are
        // shown.
        if (CommentImage != null && CommentImage_RawImage1 != null && CommentImage_RawImage2 != null && CommentImage_RawImage3 != null && CommentImage_RawImage4 != null && CommentImage_RawImage5 != null && data.comment_imgs != null && data.comment_imgs.Count != 0)
        {
            if (data.comment_imgs.Count >= 5)
            {
                CommentImage.SetActive(true);
                // Slots are switched on before their Buttons are looked up, because
                // GetComponentInChildren without arguments finds nothing under an inactive slot.
                CommentImage_RawImage1.gameObject.SetActive(true);
                CommentImage_RawImage2.gameObject.SetActive(true);
                CommentImage_RawImage3.gameObject.SetActive(true);
                CommentImage_RawImage4.gameObject.SetActive(true);
                CommentImage_RawImage5.gameObject.SetActive(true);

                //第一张图片
                if (CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                // Each slot's downloader lives on the first active Button under that RawImage; it
                // is added on first use and reused on later loads, with only ImageUrl replaced.
                CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[0];
                // The Button's RectTransform width is passed as both of the last two arguments, so
                // the slot is sized as a square; for example, a button 120 units wide passes 120
                // and 120. Like the avatar, the download runs as a coroutine on this row.
                StartCoroutine(CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));

                //第二张图片
                if (CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[1];
                StartCoroutine(CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));

                //第三张图片
                if (CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[2];
                StartCoroutine(CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));

                //第四张图片
                if (CommentImage_RawImage4.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage4.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage4.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[3];
                StartCoroutine(CommentImage_RawImage4.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage4.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage4.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));

                //第五张图片
                if (CommentImage_RawImage5.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage5.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage5.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[4];
                StartCoroutine(CommentImage_RawImage5.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage5.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage5.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));
            }
            else if (data.comment_imgs.Count == 4)
            {
                CommentImage.SetActive(true);
                CommentImage_RawImage1.gameObject.SetActive(true);
                CommentImage_RawImage2.gameObject.SetActive(true);
                CommentImage_RawImage3.gameObject.SetActive(true);
                CommentImage_RawImage4.gameObject.SetActive(true);
                // With four URLs, slot five is hidden so a photo left from an earlier, larger
                // record does not stay visible.
                CommentImage_RawImage5.gameObject.SetActive(false);

                //第一张图片
                if (CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[0];
                StartCoroutine(CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));

                //第二张图片
                if (CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[1];
                StartCoroutine(CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));

                //第三张图片
                if (CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[2];
                StartCoroutine(CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));

                //第四张图片
                if (CommentImage_RawImage4.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage4.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage4.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[3];
                StartCoroutine(CommentImage_RawImage4.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage4.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage4.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));
            }
            else if (data.comment_imgs.Count == 3)
            {
                CommentImage.SetActive(true);
                CommentImage_RawImage1.gameObject.SetActive(true);
                CommentImage_RawImage2.gameObject.SetActive(true);
                CommentImage_RawImage3.gameObject.SetActive(true);
                CommentImage_RawImage4.gameObject.SetActive(false);
                // With three URLs, slots four and five are hidden for the same reason.
                CommentImage_RawImage5.gameObject.SetActive(false);

                //第一张图片
                if (CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[0];
                StartCoroutine(CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));

                //第二张图片
                if (CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[1];
                StartCoroutine(CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));

                //第三张图片
                if (CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[2];
                StartCoroutine(CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage3.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));
            }
            else if (data.comment_imgs.Count == 2)
            {
                CommentImage.SetActive(true);
                CommentImage_RawImage1.gameObject.SetActive(true);
                CommentImage_RawImage2.gameObject.SetActive(true);
                CommentImage_RawImage3.gameObject.SetActive(false);
                CommentImage_RawImage4.gameObject.SetActive(false);
                // With two URLs, only the first two slots stay visible.
                CommentImage_RawImage5.gameObject.SetActive(false);

                //第一张图片
                if (CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[0];
                StartCoroutine(CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));

                //第二张图片
                if (CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[1];
                StartCoroutine(CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage2.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));
            }
            else if (data.comment_imgs.Count == 1)
            {
                CommentImage.SetActive(true);
                CommentImage_RawImage1.gameObject.SetActive(true);
                CommentImage_RawImage2.gameObject.SetActive(false);
                CommentImage_RawImage3.gameObject.SetActive(false);
                CommentImage_RawImage4.gameObject.SetActive(false);
                // With a single URL, only the first slot stays visible.
                CommentImage_RawImage5.gameObject.SetActive(false);

                //第一张图片
                if (CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>() == null)
                {
                    CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().gameObject.AddComponent<ReqImageDownloadManager>();
                }
                CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ImageUrl = data.comment_imgs[0];
                StartCoroutine(CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<ReqImageDownloadManager>().ReqImageDownload(false, true, CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x, CommentImage_RawImage1.gameObject.GetComponentInChildren<Button>().GetComponent<RectTransform>().sizeDelta.x));
            }
            else
            {
                CommentImage.SetActive(false);
            }
        }
        else if (CommentImage != null)
        {
            // No URLs, or a missing slot reference: the whole strip is hidden, which also clears
            // photos from a record loaded earlier.
            CommentImage.SetActive(false);
        }
        #endregion

        #region 店家回复信息
        // reply_info must have exactly two entries: the first is shown in parentheses after the
        // red shop label, and the second on the next line. Example: ["a", "b"] in English gives
        // "[Shop Owner] (a)", a line break, then "b". Any other length, or null, hides the panel.
        if (ReplyInfo != null && data.reply_info != null && data.reply_info.Length == 2)
        {
            ReplyInfo.SetActive(true);
            if (language == "Chinese")
            {
                // The reply goes into the first active Text under the child named ReplyItem;
                // ReplyInfo is activated just above so that lookup can find it, and a missing
                // ReplyItem child would throw here.
                ReplyInfo.transform.FindChild("ReplyItem").gameObject.GetComponentInChildren<Text>().text = "<color=#b93b3d>[店家回复]</color> (" + commentData.reply_info[0] + ")\n" + commentData.reply_info[1];
            }
            else
            {
                ReplyInfo.transform.FindChild("ReplyItem").gameObject.GetComponentInChildren<Text>().text = "<color=#b93b3d>[Shop Owner]</color> (" + commentData.reply_info[0] + ")\n" + commentData.reply_info[1];
            }
        }
        else if (ReplyInfo != null)
        {
            ReplyInfo.SetActive(false);
        }
        #endregion
    }
}
