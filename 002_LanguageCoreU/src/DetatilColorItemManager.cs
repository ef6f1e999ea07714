/*
 * Runs the colour picker on a product detail view: a click on an item runs one of two branches,
 * chosen by ColorType. A ColorItem click refreshes the matching detail panel's title and
 * statistics and rebuilds the preview strip under colorPreviewItemContent from colorItemArray's
 * image URLs. It also moves the selection sprite and currentSelect to the clicked item and, for
 * glasses or beauty lenses, asks MainManager's tryManager to switch the try-on material to that
 * item's index. Each preview clone it creates is handed colorImgRawImage, which a ColorPreviewItem
 * click needs in order to copy its thumbnail into the big image. Both branches find items by the
 * name "colorItem".
 */
using UnityEngine;

using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Needs a Button, since Start hooks its click. The preview branch also needs a RawImage on the
/// object itself. The selection marker is whatever Image is found first on the object or its
/// children.
/// </summary>
public class DetatilColorItemManager : MonoBehaviour
{

    /// <summary>
    /// 颜色item枚举
    /// </summary>
    public DetatilColorTypeManager ColorType;
    /// <summary>
    /// 非选中标记Sprite
    /// </summary>
    public Sprite SelectFalseSprite;
    /// <summary>
    /// 选中标记Sprite
    /// </summary>
    public Sprite SelectTrueSprite;
    /// <summary>
    /// 颜色大图【RawImage】
    /// </summary>
    public GameObject colorImgRawImage;
    /// <summary>
    /// 颜色列表
    /// </summary>
    public GameObject colorItemContent;

    //colorPreviewMaterial
    public GameObject colorPreviewItemContent;
    /// <summary>
    /// 用于选中状态，当前item是否判断
    /// </summary>
    public bool currentSelect = false;
    /// <summary>
    /// Template that the ColorItem branch copies once per URL in color_preview_imgArray. It must
    /// carry a ReqImageDownloadManager, because each clone's manager is used without a null check.
    /// </summary>
    public GameObject colorPreviewItemClone;

    /// <summary>
    /// Supplies the preview URLs, sku_code and stock for this colour. A stock of -1 makes the
    /// statistics line show " - " instead of a number.
    /// </summary>
    public CommodityEntityDetailColorManager colorItemArray = null;

    /// <summary>
    /// Picks which detail panel the ColorItem branch writes to. With None, the title and statistics
    /// step is skipped, but the previews and the selection are still refreshed.
    /// </summary>
    public ClassificationTypeManager classificationTypeManager = ClassificationTypeManager.None;
    /// <summary>
    /// first_title is the product title that the ColorItem branch puts in front of the SKU. Null or
    /// empty skips the panel update, just as None does.
    /// </summary>
    [HideInInspector]
    public string first_title = string.Empty;

    /// <summary>
    /// 销量（眼镜、美瞳）
    /// </summary>
    [HideInInspector]
    public int sell_count;
    /// <summary>
    /// 试戴次数（眼镜）
    /// </summary>
    [HideInInspector]
    public int try_on;
    /// <summary>
    /// 方便动态加载颜色大图边框颜色
    /// </summary>
    [HideInInspector]
    public int color_index;
                                                                                      
    // Use this for initialization
    void Start()
    {
        //点击预览大图
        GetComponent<Button>().onClick.AddListener(() =>
        {
            // Every click re-enters the full branch logic. Repeat clicks are filtered inside it:
            // by KeyIndex for previews and by currentSelect for colours.
            ItemEventTrigger();
        });
    }

    /// <summary>
    /// Two independent branches keyed on ColorType. Any other ColorType value makes a click do
    /// nothing.
    /// </summary>
    private void ItemEventTrigger()
    {
        //---------------------------------------------------------
        if (this.ColorType == DetatilColorTypeManager.ColorPreviewItem)
        {
            // Preview branch. Without colorImgRawImage, which the ColorItem branch assigns to
            // every clone it builds, a click changes nothing.
            if (colorImgRawImage != null)
            {
                // Both the big image and this thumbnail need a ReqImageDownloadManager. A
                // differing KeyIndex means another preview is currently shown. Example: right
                // after a colour switch the big image holds "0", so clicking the first clone is
                // ignored while clicking the clone with "2" proceeds.
                ReqImageDownloadManager _colorImgRawImage = colorImgRawImage.GetComponent<ReqImageDownloadManager>();
                ReqImageDownloadManager currentRm = gameObject.GetComponent<ReqImageDownloadManager>();
                //索引下标不一样，再来请求图片
                if (_colorImgRawImage != null && currentRm != null && _colorImgRawImage.KeyIndex != currentRm.KeyIndex)
                {
                    // Copying KeyIndex keeps the guard above correct for the next click, so a
                    // second click on this same thumbnail is skipped.
                    _colorImgRawImage.KeyIndex = currentRm.KeyIndex;
                    // The texture set on the line after this is taken from the thumbnail's
                    // RawImage as it stands now, so the big image changes at once to whatever the
                    // thumbnail already holds.
                    _colorImgRawImage.ImageUrl = currentRm.ImageUrl;
                    //小图载入大图
                    colorImgRawImage.GetComponent<RawImage>().texture = gameObject.GetComponent<RawImage>().texture;
                    // The deselect pass gives every sibling this item's SelectFalseSprite, not the
                    // sibling's own sprite.
                    if (SelectFalseSprite != null)
                    {
                        // GetComponentsInChildren on the parent returns this item, its siblings,
                        // anything nested below them, and the parent itself if it carries the
                        // component. The name check below narrows the set to "colorItem" entries.
                        DetatilColorItemManager[] detatilColorItemManagerArray = transform.parent.GetComponentsInChildren<DetatilColorItemManager>();
                        if (detatilColorItemManagerArray != null)
                        {
                            for (int i = 0; i < detatilColorItemManagerArray.Length; i++)
                            {
                                // Only objects named "colorItem" are touched. Every clone created
                                // by the ColorItem branch gets that name.
                                if (detatilColorItemManagerArray[i].gameObject.name == "colorItem")
                                {
                                    // GetComponentInChildren<Image> takes the first Image on the
                                    // object or its children, so that Image must be the selection
                                    // marker.
                                    detatilColorItemManagerArray[i].gameObject.GetComponentInChildren<Image>().sprite = SelectFalseSprite;
                                }
                            }
                        }
                    }
                    // Runs after the deselect pass, so this item ends as the only one in the group
                    // showing the selected sprite.
                    if (SelectTrueSprite != null)
                    {
                        // If SelectTrueSprite is unset, this item keeps the SelectFalseSprite it
                        // was just given, and no item appears selected.
                        gameObject.GetComponentInChildren<Image>().sprite = SelectTrueSprite;
                    }
                }
            }
        }
        //---------------------------------------------------------
        else if (this.ColorType == DetatilColorTypeManager.ColorItem)
        {
            // Colour branch. A click on the colour already selected does nothing. Every
            // "colorItem" sibling has currentSelect cleared before this item sets it, so among
            // those items only the last one clicked stays guarded.
            if (!currentSelect)
            {
                // All three references are required. If any is missing, the click is ignored and
                // currentSelect stays false, so a later click tries again.
                if (colorPreviewItemContent != null && colorItemArray != null && colorPreviewItemClone != null)
                {
                    // This item's own ReqImageDownloadManager is only checked for presence and is
                    // not otherwise used here. Without it, the whole selection is cancelled.
                    if (gameObject.GetComponent<ReqImageDownloadManager>() != null)
                    {
                        //颜色大图列表
                        List<string> color_preview_imgArray = colorItemArray.color_preview_imgArray;

                        // Panel text is refreshed only when both the classification and
                        // first_title are known. The preview rebuild, the selection change and the
                        // material switch further down depend only on color_preview_imgArray.
                        if (classificationTypeManager != ClassificationTypeManager.None
                            && first_title != null
                            && first_title != string.Empty)
                        {
                            // The three glasses types share one panel, and beauty lenses and
                            // lenses each have their own. Transparent lenses, nursing supplies and
                            // any other value leave every panel untouched.
                            switch (classificationTypeManager)
                            {
                                case ClassificationTypeManager.GlassesType0:
                                case ClassificationTypeManager.GlassesType1:
                                case ClassificationTypeManager.GlassesType2:
                                    // Looked up through MainManager's singleton on every click, so
                                    // it reflects whichever glasses panel is assigned at that
                                    // moment.
                                    GlassesMainDetailManager glassesMainDetailManager = MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>();
                                    // The title is rewritten only when this colour has a non-blank
                                    // sku_code. Otherwise the panel keeps its previous title,
                                    // which may still show the SKU of a colour picked earlier.
                                    if (colorItemArray.sku_code != null && colorItemArray.sku_code.Trim() != string.Empty && glassesMainDetailManager.first_title != null)
                                    {
                                        glassesMainDetailManager.first_title.text = first_title.Trim().Replace(" ", "　") + "　" + "-" + "　" + "<color=red>" + colorItemArray.sku_code + "</color>";
                                    }
                                    //校正功能
                                    if (colorItemArray.stock != -1)
                                    {
                                        // The glasses statistics line joins three localized labels
                                        // with sell_count, try_on and stock, each figure followed
                                        // by two spaces. The label wording comes from
                                        // LanguageHelper.
                                        glassesMainDetailManager.StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + sell_count + "  " + LanguageHelper.GetLanguage(82) + try_on + "  " + LanguageHelper.GetLanguage(81) + colorItemArray.stock;
                                    }
                                    else
                                    {
                                        // A stock of exactly -1 prints " - ". Any other value,
                                        // including 0 or another negative, is printed as it is.
                                        glassesMainDetailManager.StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + sell_count + "  " + LanguageHelper.GetLanguage(82) + try_on + "  " + LanguageHelper.GetLanguage(81) + " - ";
                                    }
                                    // Takes this item's color_index field. The material switch
                                    // below instead uses the item's position among its siblings,
                                    // so the two indices can differ.
                                    glassesMainDetailManager.setSelectColorIndex(color_index);
                                    break;
                                // Transparent lenses get no panel update, but their previews and
                                // selection below are still refreshed.
                                case ClassificationTypeManager.TransparentContactLenses:
                                    //暂时无索引商品-详情
                                    break;
                                // Beauty lenses use the same title format as glasses, but a
                                // two-figure statistics line that leaves out try_on.
                                case ClassificationTypeManager.BeautyContactLenses:
                                    //自动美瞳
                                    BeautyglassesMainDetailManager MtBeautyglassesMainDetailManager = MainManager.Instance.mainDetailManager.BeautyglassesMainDetailPanel.GetComponent<BeautyglassesMainDetailManager>();
                                    if (colorItemArray.sku_code != null && colorItemArray.sku_code.Trim() != string.Empty && MtBeautyglassesMainDetailManager.first_title != null)
                                    {
                                        MtBeautyglassesMainDetailManager.first_title.text = first_title.Trim().Replace(" ", "　") + "　" + "-" + "　" + "<color=red>" + colorItemArray.sku_code + "</color>";
                                    }
                                    //校正功能
                                    if (colorItemArray.stock != -1)
                                    {
                                        // Example: with sell_count 12 and stock 5, the line reads
                                        // first label, "12", two spaces, second label, "5".
                                        MtBeautyglassesMainDetailManager.StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + sell_count + "  " + LanguageHelper.GetLanguage(81) + colorItemArray.stock;
                                    }
                                    else
                                    {
                                        MtBeautyglassesMainDetailManager.StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + sell_count + "  " + LanguageHelper.GetLanguage(81) + " - ";
                                    }
                                    MtBeautyglassesMainDetailManager.setSelectColorIndex(color_index);
                                    break;
                                case ClassificationTypeManager.Lens:
                                    // Lenses repeat the beauty-lens formatting exactly, but write
                                    // into LensMainDetailPanel.
                                    LensMainDetailManager lensMainDetailManager = MainManager.Instance.mainDetailManager.LensMainDetailPanel.GetComponent<LensMainDetailManager>();
                                    if (colorItemArray.sku_code != null && colorItemArray.sku_code.Trim() != string.Empty && lensMainDetailManager.first_title != null)
                                    {
                                        lensMainDetailManager.first_title.text = first_title.Trim().Replace(" ", "　") + "　" + "-" + "　" + "<color=red>" + colorItemArray.sku_code + "</color>";
                                    }
                                    //校正功能
                                    if (colorItemArray.stock != -1)
                                    {
                                        lensMainDetailManager.StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + sell_count + "  " + LanguageHelper.GetLanguage(81) + colorItemArray.stock;
                                    }
                                    else
                                    {
                                        lensMainDetailManager.StatisticsDataPanel.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(80) + sell_count + "  " + LanguageHelper.GetLanguage(81) + " - ";
                                    }
                                    lensMainDetailManager.setSelectColorIndex(color_index);
                                    break;
                                // Nursing supplies, like transparent lenses, get no panel text
                                // update.
                                case ClassificationTypeManager.NursingSupplies:
                                    //暂时无索引商品-详情
                                    break;
                                default:
                                    break;
                            }
                        }
                        //---在业务描述之后再切换的方式---这里计算当前加载的颜色大图动态加载颜色数
                        if (color_preview_imgArray != null && color_preview_imgArray.Count > 0)
                        {
                            // Reached only when color_preview_imgArray has at least one URL. An
                            // empty or missing list leaves the old previews, the old selection and
                            // currentSelect unchanged, so the same item can be clicked again.
                            if (colorPreviewItemContent != null)
                            {
                                //恢复初始位置
                                colorPreviewItemContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
                                // Clones from the previous selection are found by their
                                // ReqImageDownloadManager and the "colorItem" name given at
                                // creation below. Children with any other name are kept.
                                ReqImageDownloadManager[] ReqArray = colorPreviewItemContent.GetComponentsInChildren<ReqImageDownloadManager>();
                                if (ReqArray != null)
                                {
                                    for (int i = 0; i < ReqArray.Length; i++)
                                    {
                                        if (ReqArray[i].gameObject.name == "colorItem")
                                        {
                                            // DestroyImmediate removes them within this call, so
                                            // the new clones never share the strip with old ones.
                                            // Iterating is still fine, because ReqArray was filled
                                            // before any removal.
                                            GameObject.DestroyImmediate( ReqArray[i].gameObject);
                                        }
                                    }
                                }
                            }
                            //---
                            DetatilColorItemManager[] detatilColorItemManagerArray = transform.parent.GetComponentsInChildren<DetatilColorItemManager>();
                            // Second pass over the colour items. Each one is deselected, and the
                            // entry that is this item also has its try-on material switched, using
                            // its loop position i.
                            if (detatilColorItemManagerArray != null)
                            {
                                for (int i = 0; i < detatilColorItemManagerArray.Length; i++)
                                {
                                    if (detatilColorItemManagerArray[i].gameObject.name == "colorItem")
                                    {
                                        // Clearing currentSelect on every "colorItem", this item
                                        // included, is what lets a previously selected colour be
                                        // clicked again.
                                        detatilColorItemManagerArray[i].currentSelect = false;
                                        if (SelectFalseSprite != null)
                                        {
                                            // Uses this item's SelectFalseSprite for all entries,
                                            // the same way the preview branch does.
                                            detatilColorItemManagerArray[i].gameObject.GetComponentInChildren<Image>().sprite = SelectFalseSprite;
                                        }
                                        //防止多余的替换3D模型操作-切换模型材质
                                        if (detatilColorItemManagerArray[i].gameObject == gameObject)
                                        {
                                            // Only glasses (GlassesType0, GlassesType1, GlassesType2) and
                                            // beauty lenses have a try-on model to recolour.
                                            if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType0
                                                || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType1
                                                || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType2
                                                || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.BeautyContactLenses)
                                            {
                                                // 3D try-on. The other mode handled is Try2D, and
                                                // any other TryTypeMode switches no material.
                                                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                                                {
                                                    // SingleTry recolours TryModel_1 only. MoreTry,
                                                    // below, picks the model from
                                                    // tryManager.current_select_index.
                                                    if (MainManager.Instance.TryTypeState == TryTypeManager.SingleTry)
                                                    {
                                                        // With no TryModel_1, the material step is skipped;
                                                        // panel text and selection still change.
                                                        if (MainManager.Instance.tryManager.TryModel_1 != null)
                                                        {
                                                            // Glasses count their materials in
                                                            // ModelJsonManager.materialNameArray, while beauty
                                                            // lenses below count model URLs instead.
                                                            if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType0
                                                                || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType1
                                                                || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType2)
                                                            {
                                                                //眼镜
                                                                int materialNameArrayLen = MainManager.Instance.tryManager.TryModel_1.GetComponent<ModelJsonManager>().materialNameArray.Length;
                                                                //不存在or越界（跳过：不是本商品）
                                                                if (materialNameArrayLen == 1 || materialNameArrayLen <= i)
                                                                {
                                                                    // continue only ends this iteration early: the item
                                                                    // was already deselected above and is marked
                                                                    // selected again after the loop. Skip rule: a length
                                                                    // of 1 is never switched, and a length of 3 accepts
                                                                    // i of 0, 1 or 2 but skips 3 and above.
                                                                    continue;
                                                                }
                                                                else
                                                                {
                                                                    // The index passed is i itself, this item's position
                                                                    // in detatilColorItemManagerArray, counted across
                                                                    // every entry whatever its name.
                                                                    MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_1, i);
                                                                }
                                                            }
                                                            //美瞳
                                                            else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.BeautyContactLenses)
                                                            {
                                                                // Beauty lenses take their count from
                                                                // MeitongData.model_30d_url. If MeitongData or that
                                                                // list is null, nothing is switched.
                                                                ModelJsonManager _modelJsonManager = MainManager.Instance.tryManager.TryModel_1.GetComponent<ModelJsonManager>();
                                                                //例：只有MeitongData.model_30d_url.Count > 0的，其他的基本无效
                                                                if (_modelJsonManager.MeitongData != null && _modelJsonManager.MeitongData.model_30d_url != null)
                                                                {
                                                                    int materialNameArrayLen = _modelJsonManager.MeitongData.model_30d_url.Count;
                                                                    //不存在or越界（跳过：不是本商品）
                                                                    if (materialNameArrayLen == 1 || materialNameArrayLen <= i)
                                                                    {
                                                                        // Same rule on URL counts. A single URL is never
                                                                        // switched, and four URLs allow i from 0 to 3.
                                                                        continue;
                                                                    }
                                                                    else
                                                                    {
                                                                        MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_1, i);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                                                    {
                                                        // Multi-try: current_select_index 0 and 1 both map
                                                        // to TryModel_1, 2 to TryModel_2, 3 to TryModel_3,
                                                        // and 4 to TryModel_4. Any other index recolours
                                                        // nothing.
                                                        if (MainManager.Instance.tryManager.current_select_index == 0 || MainManager.Instance.tryManager.current_select_index == 1)
                                                        {
                                                            if (MainManager.Instance.tryManager.TryModel_1 != null)
                                                            {
                                                                //眼镜（公司搜有的需求：在之前的基础上进行修改：眼镜，隐形，美瞳）
                                                                if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType0 //眼镜
                                                                    || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType1
                                                                    || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType2)
                                                                {
                                                                    // Slot 0 or 1 applies the same materialNameArray
                                                                    // length rule as the single-try case.
                                                                    int materialNameArrayLen = MainManager.Instance.tryManager.TryModel_1.GetComponent<ModelJsonManager>().materialNameArray.Length;
                                                                    //不存在or越界（跳过：不是本商品）
                                                                    if (materialNameArrayLen == 1 || materialNameArrayLen <= i)
                                                                    {
                                                                        continue;
                                                                    }
                                                                    else
                                                                    {
                                                                        MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_1, i);
                                                                    }
                                                                }
                                                                //美瞳
                                                                else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.BeautyContactLenses)
                                                                {
                                                                    // Beauty lenses in slot 0 or 1 read model_30d_url
                                                                    // from TryModel_1, as in single try.
                                                                    ModelJsonManager _modelJsonManager = MainManager.Instance.tryManager.TryModel_1.GetComponent<ModelJsonManager>();
                                                                    //例：只有MeitongData.model_30d_url.Count > 0的，其他的基本无效
                                                                    if (_modelJsonManager.MeitongData != null && _modelJsonManager.MeitongData.model_30d_url != null)
                                                                    {
                                                                        int materialNameArrayLen = _modelJsonManager.MeitongData.model_30d_url.Count;
                                                                        //不存在or越界（跳过：不是本商品）
                                                                        if (materialNameArrayLen == 1 || materialNameArrayLen <= i)
                                                                        {
                                                                            continue;
                                                                        }
                                                                        else
                                                                        {
                                                                            MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_1, i);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else if (MainManager.Instance.tryManager.current_select_index == 2)
                                                        {
                                                            // Slot 2 repeats the same checks against TryModel_2.
                                                            // A missing TryModel_2 switches nothing.
                                                            if (MainManager.Instance.tryManager.TryModel_2 != null)
                                                            {
                                                                //眼镜（公司搜有的需求：在之前的基础上进行修改：眼镜，隐形，美瞳）
                                                                if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType0 //眼镜
                                                                    || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType1
                                                                    || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType2)
                                                                {
                                                                    // The length is read from TryModel_2's own
                                                                    // ModelJsonManager, so the limit can differ from the
                                                                    // one for slot 1.
                                                                    int materialNameArrayLen = MainManager.Instance.tryManager.TryModel_2.GetComponent<ModelJsonManager>().materialNameArray.Length;
                                                                    //不存在or越界（跳过：不是本商品）
                                                                    if (materialNameArrayLen == 1 || materialNameArrayLen <= i)
                                                                    {
                                                                        continue;
                                                                    }
                                                                    else
                                                                    {
                                                                        MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_2, i);
                                                                    }
                                                                }
                                                                //美瞳
                                                                else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.BeautyContactLenses)
                                                                {
                                                                    // Beauty-lens count for slot 2 comes from
                                                                    // TryModel_2's MeitongData.
                                                                    ModelJsonManager _modelJsonManager = MainManager.Instance.tryManager.TryModel_2.GetComponent<ModelJsonManager>();
                                                                    //例：只有MeitongData.model_30d_url.Count > 0的，其他的基本无效
                                                                    if (_modelJsonManager.MeitongData != null && _modelJsonManager.MeitongData.model_30d_url != null)
                                                                    {
                                                                        int materialNameArrayLen = _modelJsonManager.MeitongData.model_30d_url.Count;
                                                                        //不存在or越界（跳过：不是本商品）
                                                                        if (materialNameArrayLen == 1 || materialNameArrayLen <= i)
                                                                        {
                                                                            continue;
                                                                        }
                                                                        else
                                                                        {
                                                                            MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_2, i);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else if (MainManager.Instance.tryManager.current_select_index == 3)
                                                        {
                                                            // Slot 3 repeats the same checks against TryModel_3.
                                                            if (MainManager.Instance.tryManager.TryModel_3 != null)
                                                            {
                                                                //眼镜（公司搜有的需求：在之前的基础上进行修改：眼镜，隐形，美瞳）
                                                                if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType0 //眼镜
                                                                    || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType1
                                                                    || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType2)
                                                                {
                                                                    int materialNameArrayLen = MainManager.Instance.tryManager.TryModel_3.GetComponent<ModelJsonManager>().materialNameArray.Length;
                                                                    //不存在or越界（跳过：不是本商品）
                                                                    if (materialNameArrayLen == 1 || materialNameArrayLen <= i)
                                                                    {
                                                                        continue;
                                                                    }
                                                                    else
                                                                    {
                                                                        MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_3, i);
                                                                    }
                                                                }
                                                                //美瞳
                                                                else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.BeautyContactLenses)
                                                                {
                                                                    // Beauty-lens count for slot 3 comes from
                                                                    // TryModel_3's MeitongData.
                                                                    ModelJsonManager _modelJsonManager = MainManager.Instance.tryManager.TryModel_3.GetComponent<ModelJsonManager>();
                                                                    //例：只有MeitongData.model_30d_url.Count > 0的，其他的基本无效
                                                                    if (_modelJsonManager.MeitongData != null && _modelJsonManager.MeitongData.model_30d_url != null)
                                                                    {
                                                                        int materialNameArrayLen = _modelJsonManager.MeitongData.model_30d_url.Count;
                                                                        //不存在or越界（跳过：不是本商品）
                                                                        if (materialNameArrayLen == 1 || materialNameArrayLen <= i)
                                                                        {
                                                                            continue;
                                                                        }
                                                                        else
                                                                        {
                                                                            MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_3, i);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else if (MainManager.Instance.tryManager.current_select_index == 4)
                                                        {
                                                            // Slot 4 repeats the same checks against TryModel_4.
                                                            // It is the highest slot handled.
                                                            if (MainManager.Instance.tryManager.TryModel_4 != null)
                                                            {
                                                                //眼镜（公司搜有的需求：在之前的基础上进行修改：眼镜，隐形，美瞳）
                                                                if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType0 //眼镜
                                                                    || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType1
                                                                    || MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType2)
                                                                {
                                                                    int materialNameArrayLen = MainManager.Instance.tryManager.TryModel_4.GetComponent<ModelJsonManager>().materialNameArray.Length;
                                                                    //不存在or越界（跳过：不是本商品）
                                                                    if (materialNameArrayLen == 1 || materialNameArrayLen <= i)
                                                                    {
                                                                        continue;
                                                                    }
                                                                    else
                                                                    {
                                                                        MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_4, i);
                                                                    }
                                                                }
                                                                //美瞳
                                                                else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.BeautyContactLenses)
                                                                {
                                                                    // Beauty-lens count for slot 4 comes from
                                                                    // TryModel_4's MeitongData.
                                                                    ModelJsonManager _modelJsonManager = MainManager.Instance.tryManager.TryModel_4.GetComponent<ModelJsonManager>();
                                                                    //例：只有MeitongData.model_30d_url.Count > 0的，其他的基本无效
                                                                    if (_modelJsonManager.MeitongData != null && _modelJsonManager.MeitongData.model_30d_url != null)
                                                                    {
                                                                        int materialNameArrayLen = _modelJsonManager.MeitongData.model_30d_url.Count;
                                                                        //不存在or越界（跳过：不是本商品）
                                                                        if (materialNameArrayLen == 1 || materialNameArrayLen <= i)
                                                                        {
                                                                            continue;
                                                                        }
                                                                        else
                                                                        {
                                                                            MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_4, i);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
                                                {
                                                    //眼镜
                                                    if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType1)
                                                    {
                                                        // 2D try-on reads model_20d_url from MainManager's
                                                        // current CommodityEntity, cast to the type paired
                                                        // with GlassesType1. If a different entity type is
                                                        // held, the cast yields null and nothing is
                                                        // switched.
                                                        CommodityEntity_Sunglasses _CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Sunglasses;
                                                        // The URL list must exist and be non-empty. Its
                                                        // length then drives the same skip rule as in the 3D
                                                        // cases.
                                                        if (_CommodityEntity != null && _CommodityEntity.modelInfoManager != null && _CommodityEntity.modelInfoManager.model_20d_url != null && _CommodityEntity.modelInfoManager.model_20d_url.Count > 0)
                                                        {
                                                            int materialNameArrayLen = _CommodityEntity.modelInfoManager.model_20d_url.Count;
                                                            //不存在or越界（跳过：不是本商品）
                                                            if (materialNameArrayLen == 1 || materialNameArrayLen <= i)
                                                            {
                                                                continue;
                                                            }
                                                            else
                                                            {
                                                                // 2D switches pass null for the model and supply
                                                                // only the index i.
                                                                MainManager.Instance.tryManager.reqUpdateMaterial(null, i);
                                                            }
                                                        }
                                                    }
                                                    else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType0)
                                                    {
                                                        // GlassesType0 is paired with
                                                        // CommodityEntity_Myopiaglasses.
                                                        CommodityEntity_Myopiaglasses _CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Myopiaglasses;
                                                        if (_CommodityEntity != null && _CommodityEntity.modelInfoManager != null && _CommodityEntity.modelInfoManager.model_20d_url != null && _CommodityEntity.modelInfoManager.model_20d_url.Count > 0)
                                                        {
                                                            int materialNameArrayLen = _CommodityEntity.modelInfoManager.model_20d_url.Count;
                                                            //不存在or越界（跳过：不是本商品）
                                                            if (materialNameArrayLen == 1 || materialNameArrayLen <= i)
                                                            {
                                                                // Example: two model_20d_url entries allow i of 0 or
                                                                // 1; i of 2 or more is skipped.
                                                                continue;
                                                            }
                                                            else
                                                            {
                                                                MainManager.Instance.tryManager.reqUpdateMaterial(null, i);
                                                            }
                                                        }
                                                    }
                                                    else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType2)
                                                    {
                                                        // GlassesType2 is paired with
                                                        // CommodityEntity_Functionalglasses.
                                                        CommodityEntity_Functionalglasses _CommodityEntity = MainManager.Instance.CommodityEntity as CommodityEntity_Functionalglasses;
                                                        if (_CommodityEntity != null && _CommodityEntity.modelInfoManager != null && _CommodityEntity.modelInfoManager.model_20d_url != null && _CommodityEntity.modelInfoManager.model_20d_url.Count > 0)
                                                        {
                                                            int materialNameArrayLen = _CommodityEntity.modelInfoManager.model_20d_url.Count;
                                                            //不存在or越界（跳过：不是本商品）
                                                            if (materialNameArrayLen == 1 || materialNameArrayLen <= i)
                                                            {
                                                                continue;
                                                            }
                                                            else
                                                            {
                                                                MainManager.Instance.tryManager.reqUpdateMaterial(null, i);
                                                            }
                                                        }
                                                    }
                                                    //美瞳
                                                    else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.BeautyContactLenses)
                                                    {
                                                        Debug.Log("未实现美瞳的2D试戴");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Runs after the loop, so this item ends with its SelectTrueSprite
                                // in place of the SelectFalseSprite it received in the pass above.
                                if (SelectTrueSprite != null)
                                {
                                    gameObject.GetComponentInChildren<Image>().sprite = SelectTrueSprite;
                                }
                                // Guards this item against repeat clicks until another colour item
                                // clears the flag in its own deselect pass.
                                currentSelect = true;
                                // One preview clone per URL, in list order. Example: three URLs
                                // give clones with KeyIndex "0", "1" and "2".
                                for (int i = 0; i < color_preview_imgArray.Count; i++)
                                {
                                    //克隆
                                    GameObject cloneColor = GameObject.Instantiate(this.colorPreviewItemClone);
                                    cloneColor.SetActive(true);//避免开启克隆分身者隐藏的bug
                                    // SetParent keeps the world transform by default, so the local
                                    // scale is reset on the next line to fit the strip.
                                    cloneColor.transform.SetParent(colorPreviewItemContent.transform);
                                    cloneColor.GetComponent<RectTransform>().localScale = Vector3.one;
                                    // This name lets the next selection's cleanup find and destroy
                                    // the clone, and lets preview clicks include it in their
                                    // deselect pass.
                                    cloneColor.name = "colorItem";
                                    ReqImageDownloadManager reqImgDwldMgr = cloneColor.GetComponent<ReqImageDownloadManager>();
                                    // KeyIndex is the URL's position as a string. The preview
                                    // branch compares it to decide whether the big image must
                                    // change.
                                    reqImgDwldMgr.KeyIndex = i + string.Empty;
                                    reqImgDwldMgr.ImageUrl = color_preview_imgArray[i];

                                    //用于点击预览大图
                                    var cloneColorItemManager = cloneColor.GetComponent<DetatilColorItemManager>();
                                    // A clone without a DetatilColorItemManager is still shown,
                                    // but it never receives the big image, so its clicks cannot
                                    // change it.
                                    if (cloneColorItemManager != null)
                                    {
                                        // Sharing the big image lets this clone's clicks, through
                                        // the ColorPreviewItem branch, load its thumbnail there.
                                        cloneColorItemManager.colorImgRawImage = colorImgRawImage;
                                    }

                                    // The coroutine is started on this component, not on the
                                    // clone, so disabling or destroying this colour item's
                                    // GameObject stops the download.
                                    StartCoroutine(reqImgDwldMgr.ReqImageDownload(false, false, 0, 0));

                                    //初始化的时候，开始预加载大图左下方的图片、避免第一次未进行图片的切换（看不到大图之前的样图）
                                    if (colorImgRawImage != null && i == 0)
                                    {
                                        // The first clone starts out marked selected, matching the
                                        // big image, which is loaded with the same URL just below.
                                        if (cloneColorItemManager != null)
                                        {
                                            if (cloneColorItemManager.SelectTrueSprite != null)
                                            {
                                                cloneColor.gameObject.GetComponentInChildren<Image>().sprite = cloneColorItemManager.SelectTrueSprite;
                                            }
                                        }
                                        // The big image gets KeyIndex "0", so a later click on the
                                        // first clone is ignored by the preview branch until
                                        // another preview has been chosen.
                                        ReqImageDownloadManager Preview_reqImgDwldMgr = colorImgRawImage.GetComponent<ReqImageDownloadManager>();
                                        Preview_reqImgDwldMgr.KeyIndex = i + string.Empty;
                                        Preview_reqImgDwldMgr.ImageUrl = color_preview_imgArray[i];
                                        // Also started on this component, with the same arguments
                                        // as the thumbnail downloads.
                                        StartCoroutine(Preview_reqImgDwldMgr.ReqImageDownload(false, false, 0, 0));

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
