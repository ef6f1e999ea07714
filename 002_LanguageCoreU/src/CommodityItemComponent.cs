/*
 * Drives one product cell in a scrolling commodity list. CommodityItemVoid fills the title, price
 * and status badges from CommodityEntity and starts a coroutine that loads the thumbnail from a
 * disk cache or the network. A click, from the child button or a contrast event, runs
 * CilckItemEventTrigger, which branches on the cell's classification to load a try-on model, fill
 * comparison slots, open a detail view and broadcast the selection. Each cell subscribes in Awake
 * and Start to shared EventController and LanguageCore events and unsubscribes in OnDestroy, so
 * one broadcast reaches all subscribed cells. The selection broadcast carries string triples of
 * type code, product id and list index, and each cell's doCilckCommodityEvent compares them with
 * its own data to switch its mask sprite. Try-on state lives on MainManager's tryManager (four
 * model slots with matching data records) and on the contrast controller, and this cell reads and
 * writes both directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.IO;

/// <summary>
/// Public fields are wired in the Unity inspector, while the classification and entity are assigned
/// from outside before CommodityItemVoid runs. CommodityItemVoid can run again on the same cell, so
/// before filling anything it hides the status icons, restores the title's recorded font size and
/// stops the previous image coroutine, rather than relying on fresh state. The private fields hold
/// the cached contrast controller, the image retry budget and coroutine handle, the last loaded
/// thumbnail and whether the 2D overlay has been shown.
/// </summary>
public class CommodityItemComponent : MonoBehaviour
{
    /// <summary>
    /// Hidden from the inspector and set in code. While it is None, CommodityItemVoid,
    /// LoadItemImage and CilckItemEventTrigger return without doing anything. Its integer value is
    /// what doCilckCommodityEvent compares against the first element of each broadcast triple.
    /// </summary>
    [HideInInspector]
    public ClassificationTypeManager ClassificationItemTypeManager = ClassificationTypeManager.None;
    /// <summary>
    /// The glasses and beauty click paths cast this with "as" to the entity class that matches the
    /// classification. When the cast gives null, the path skips its try-on work and only updates
    /// the scroll marker, which still reads entity_index from this field.
    /// </summary>
    public ICommodityEntity CommodityEntity;
    /// <summary>
    /// Receives the downloaded or cached thumbnail, or the default texture once the retries run
    /// out. A click in comparison mode copies whatever texture it holds at that moment into the
    /// matching slot preview.
    /// </summary>
    public RawImage ItemImage;
    public Text MainTitle;
    /// <summary>
    /// Price label. It may be left unassigned, because every write to it is behind a null check.
    /// The text wraps the currency sign in a rich-text size tag.
    /// </summary>
    public Text MainPrite;
    /// <summary>
    /// Unlike MainTitle and MainPrite, this icon and the next are used without null checks whenever
    /// a title is shown, so both must be assigned on any cell that has a title.
    /// </summary>
    public GameObject remai_icon;
    public GameObject xunicangku_icon;
    /// <summary>
    /// Status badge. CommodityItemVoid decides whether it is visible and which of the six textures
    /// below it shows. reqLanguageUpdate later swaps the texture but keeps the visibility.
    /// </summary>
    public RawImage Maraer_icon_rt;
    /// <summary>
    /// Each pair is chosen by the language check. The "_ch" texture is used when LanguageCore
    /// reports exactly "Chinese", and the "_en" texture for any other language string.
    /// </summary>
    public Texture instock_ch;
    public Texture instock_en;
    public Texture soldout_ch;
    public Texture soldout_en;
    public Texture mailgoods_ch;
    public Texture mailgoods_en;

    /// <summary>
    /// Try2DImage shows MainManager's captured photo, and G2D is the frame image that
    /// reqInstanceTry2dImage lays over it. The 2D show and remove handlers do nothing unless both
    /// are assigned.
    /// </summary>
    public GameObject Try2DImage;
    public GameObject G2D;

    //选中遮罩
    public Image SelectMaskImage;
    /// <summary>
    /// The normal and selected sprites for SelectMaskImage. Either setter leaves the current sprite
    /// in place if the sprite it needs is unassigned.
    /// </summary>
    public Sprite SelectMaskSprite_Normal;
    public Sprite SelectMaskSprite_Select;

    /// <summary>
    /// Looked up on MainManager in Awake, and again at the start of each click if still null. The
    /// comparison branches use its contrast panel and four slot previews without checking the
    /// controller itself for null.
    /// </summary>
    private TryForContrastController tryForContrastController;
    /// <summary>
    /// Retry budget for LoadItemImage, reset to 3 on every CommodityItemVoid. A failed attempt with
    /// the budget above zero starts a new attempt and then lowers the budget by one. A cell
    /// therefore makes at most four attempts per fill before the default texture is shown.
    /// </summary>
    private int LoadItemImageInt = 3;

    /// <summary>
    /// Set to true after a thumbnail loads. This class only ever sets it to true, so it stays true
    /// if the cell is filled again and the next load fails.
    /// </summary>
    public bool HasItemImage = false;

    /// <summary>
    /// Set when the 2D overlay is shown. doRemove2DImageOfTryForQuarivik hides the overlay only
    /// once this is set, and this class has no assignment that sets it back to false.
    /// </summary>
    private bool show2DImage = false;

    /// <summary>
    /// Handle of the newest load attempt. A retry overwrites it with its own coroutine, so
    /// StopCoroutine in CommodityItemVoid targets whichever attempt is currently waiting.
    /// </summary>
    private Coroutine loadItemImageCoroutine;
    /// <summary>
    /// The texture this cell last took from a successful load, kept so the next successful load can
    /// destroy it. The default texture is never stored here, so this class never destroys it.
    /// </summary>
    private Texture2D loadedItemTexture;
    /// <summary>
    /// Zero means the title's original font size has not been recorded yet. After the first fit it
    /// holds that size, and every later fit starts from it.
    /// </summary>
    private int mainTitleFontSize = 0;

    /// <summary>
    /// Each subscription added here is removed one for one in OnDestroy. Awake needs
    /// MainManager.Instance and EventController.Instance to exist already when the cell is created.
    /// </summary>
    void Awake()
    {
        if (tryForContrastController == null)
        {
            // Cached in the field so the click paths can reach the contrast panel without another
            // lookup.
            tryForContrastController = MainManager.Instance.GetComponent<TryForContrastController>();
        }

        // Each subscribed cell receives every selection broadcast, including the ones it raises
        // itself from CilckItemEventTrigger, and uses it to update its own mask.
        EventController.Instance.doCilckCommodityItem += doCilckCommodityEvent;

        // Show and hide of the 2D overlay are broadcast to all cells. Each glasses cell that has a
        // 2D image URL draws its own overlay when the show event arrives.
        EventController.Instance.doDownload2DImageOfTryForQuarivik += doDownload2DImageOfTryForQuarivik;
        EventController.Instance.doRemove2DImageOfTryForQuarivik += doRemove2DImageOfTryForQuarivik;

        // Lets another component ask for a click by product id. The matching cell replays its own
        // click through doContrastToOneTryCilck.
        EventController.Instance.doContrastToOneTryCilck += doContrastToOneTryCilck;
    }

    void Start()
    {
        // The button must be a direct child named "CommodityItemButton". If it is missing,
        // FindChild returns null, the chained GetComponent call throws, and the language
        // subscription below is not made.
        transform.FindChild("CommodityItemButton").GetComponent<Button>().onClick.AddListener(
            () =>
            {
                // Button clicks and contrast-event replays both go through CilckItemEventTrigger,
                // so they share the same guards and side effects.
                CilckItemEventTrigger();
            }
        );

        // OnDestroy removes this handler even if Start never ran. Removing a delegate that was
        // never added to a C# event leaves the event unchanged.
        LanguageCoreU.LanguageCore.reqLanguageUpdate += reqLanguageUpdate;
    }

    /// <summary>
    /// Reapplies the badge texture after a language change, using the same rules as
    /// CommodityItemVoid. LEGACY entities get a mail-goods texture and TARSIER_TRUE entities an
    /// in-stock texture. TARSIER_FALSE entities get a sold-out texture under TARSIER_A and a
    /// mail-goods texture under TARSIER_B. This method never changes whether the badge is shown.
    /// </summary>
    private void reqLanguageUpdate()
    {
        // A cell that has not been filled yet has nothing to relabel.
        if (ClassificationItemTypeManager != ClassificationTypeManager.None && CommodityEntity != null)
        {
            // The single bar is a non-short-circuit OR on two bools: both sides are evaluated and
            // the result matches "||". Other systems never show the badge, so there is nothing to
            // swap.
            if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A | MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
            {
                if (CommodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.LEGACY)
                {
                    // The activeSelf check keeps a hidden badge hidden; only its texture changes.
                    if (Maraer_icon_rt.gameObject.activeSelf)
                    {
                        // Any language string other than exactly "Chinese", including a different
                        // letter case, selects the English texture.
                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                        {
                            //寄件商品
                            Maraer_icon_rt.texture = mailgoods_ch;
                        }
                        else
                        {
                            //寄件商品
                            Maraer_icon_rt.texture = mailgoods_en;
                        }
                    }
                }
                else if (CommodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                {
                    // TARSIER_TRUE entities show the in-stock texture in both TARSIER systems.
                    if (Maraer_icon_rt.gameObject.activeSelf)
                    {
                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                        {
                            //价格-仅现货-有色标
                            Maraer_icon_rt.texture = instock_ch;
                        }
                        else
                        {
                            //价格-仅现货-有色标
                            Maraer_icon_rt.texture = instock_en;
                        }
                    }
                }
                else if (CommodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                {
                    // Same visibility check as above. Here the texture depends on the running
                    // system as well as the language.
                    if (Maraer_icon_rt.gameObject.activeSelf)
                    {
                        // Example: a TARSIER_FALSE entity under TARSIER_A with language "Chinese"
                        // gets soldout_ch, while the same entity under TARSIER_B gets
                        // mailgoods_ch.
                        if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A)
                        {
                            if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                            {
                                //缺货补货
                                Maraer_icon_rt.texture = soldout_ch;
                            }
                            else
                            {
                                //缺货补货
                                Maraer_icon_rt.texture = soldout_en;
                            }
                        }
                        else
                        {
                            if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                            {
                                //寄件商品
                                Maraer_icon_rt.texture = mailgoods_ch;
                            }
                            else
                            {
                                //寄件商品
                                Maraer_icon_rt.texture = mailgoods_en;
                            }
                        }
                    }
                }
            }
        }
    }

    //执行清理委托
    void OnDestroy()
    {
        // Every handler added in Awake and Start is removed here, so a destroyed cell no longer
        // reacts to broadcasts meant for the remaining cells.
        EventController.Instance.doCilckCommodityItem -= doCilckCommodityEvent;

        EventController.Instance.doDownload2DImageOfTryForQuarivik -= doDownload2DImageOfTryForQuarivik;
        EventController.Instance.doRemove2DImageOfTryForQuarivik -= doRemove2DImageOfTryForQuarivik;

        EventController.Instance.doContrastToOneTryCilck -= doContrastToOneTryCilck;

        // This is a static event, so without this removal LanguageCore would keep a reference to
        // the destroyed component.
        LanguageCoreU.LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
    }

    /// <summary>
    /// 触发选择方法
    /// </summary>
    public void CilckItemEventTrigger()
    {
        // Handles a click on this cell. The classification picks one of five paths. Three glasses
        // paths load a 3D try-on model into slot 1 or into the first free comparison slot. A
        // BeautyContactLenses path loads a contact-lens model, and a fallback for other
        // classifications only opens their detail view. Each path sets the current entity on
        // MainManager, marks this cell selected, broadcasts the selection so other cells update
        // their masks, and moves the list's scroll marker.
        if (ClassificationItemTypeManager != ClassificationTypeManager.None)
        {
            // Cleared before any branch runs, so clicks that later stop early with a notice, or
            // throw, still leave it false.
            MainManager.Instance.IsOnTransaction = false;
            // The catch below logs any exception from the branches and ends the click there. Later
            // steps such as the broadcast or the scroll marker update are then skipped, and the
            // error never reaches the button's event.
            try
            {
                // If the lookup in Awake returned null, it is retried here, because the comparison
                // code below reads this controller without a null check.
                if (tryForContrastController == null)
                {
                    // Stored in the field, so later clicks on this cell reuse it.
                    tryForContrastController = MainManager.Instance.GetComponent<TryForContrastController>();
                }

                // GlassesType0 path. In comparison mode a slot is chosen and duplicates are
                // rejected first. The 2D request and the selection broadcast follow. The detail
                // view opens for single try-on, for a missing model URL, or when the new slot is
                // the currently selected one.
                if (ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                {
                    // "as" returns null when the entity is not this class, and the check below
                    // then skips the whole path.
                    CommodityEntity_Myopiaglasses commodityEntity_Myopiaglasses = (CommodityEntity as CommodityEntity_Myopiaglasses);
                    // All three must be present; otherwise only the scroll marker after this block
                    // is updated.
                    if (MainManager.Instance.tryManager != null && commodityEntity_Myopiaglasses != null && commodityEntity_Myopiaglasses.modelInfoManager != null)
                    {
                        //检查委托详情界面开关状态
                        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen)
                        {
                            //关闭详情界面
                            MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
                        }

                        // Assigned before the duplicate and full-list checks below, so even a
                        // comparison click that is refused with a notice has already replaced
                        // MainManager's current entity.
                        MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Myopiaglasses);

                        //是否是单个试戴
                        if (MainManager.Instance.TryTypeState == TryTypeManager.SingleTry)
                        {
                            // Only single try-on clears the history. In comparison mode this code
                            // leaves earlier models in their slots, and the free-slot search below
                            // depends on that.
                            MainManager.Instance.tryManager.reqHistoryModelClear();
                        }

                        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                        {
                            // In 3D single try-on only slot 1's counter label is shown, reset to
                            // "0/0". The other three are hidden, because a single try-on loads
                            // into slot 1 alone.
                            if (MainManager.Instance.TryTypeState == TryTypeManager.SingleTry)
                            {
                                if (MainManager.Instance.tryManager.TryModel_1_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
                                    MainManager.Instance.tryManager.TryModel_1_Number.text = "0/0";
                                }
                                if (MainManager.Instance.tryManager.TryModel_2_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
                                }
                                if (MainManager.Instance.tryManager.TryModel_3_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
                                }
                                if (MainManager.Instance.tryManager.TryModel_4_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
                                }
                            }
                        }

                        //加载眼镜
                        int id = 0;
                        // A URL that is null, empty or only whitespace counts as missing. For
                        // example, "  " fails this test and leads to the error handling further
                        // down.
                        if (commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url != null && commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url.Trim().Length != 0)
                        {
                            // Hides an error left by an earlier click before a new model is
                            // requested.
                            if (MainManager.Instance.mainUIManager.Try3DError != null)
                            {
                                MainManager.Instance.mainUIManager.Try3DError.SetActive(false);
                            }

                            // Comparison mode fills the first of TryModel_1 to TryModel_4 whose
                            // model object is still null. Slot n first rejects the item if any of
                            // slots 1 to n-1 holds the same classification and product_id. It then
                            // stores a record in TryModel_n_Data and loads with TryModel_n_Active.
                            // The slot number goes into id for the broadcast and the detail check
                            // below; when all four slots are taken, the click ends with a notice.
                            if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                            {
                                /// TryTypeManager
                                ///     Try3D                   试戴 3D 类
                                ///     Try2D                   试戴 2D 类
                                /// 
                                /// ClassificationTypeManager
                                ///     GlassesType0            近视镜
                                ///     GlassesType1            太阳镜
                                ///    GlassesType2            功能镜
                                /// 
                                /// TryTypeState
                                ///     SingleTry               单眼镜试戴
                                ///     MoreTry               多眼镜对比试戴

                                //加载多个眼镜模型并且形成对比在这里
                                if (MainManager.Instance.tryManager.TryModel_1 == null)
                                {
                                    //1
                                    id = 1;
                                    // A new record replaces any data record already stored for
                                    // this slot.
                                    MainManager.Instance.tryManager.TryModel_1_Data = new MoreDataManager();
                                    // The classification stored with the slot is what later
                                    // duplicate tests and broadcast lists read back, so it must
                                    // match the path that filled the slot.
                                    MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType0;
                                    // The record gets the result of its own Clone call, not the
                                    // value stored on MainManager above.
                                    MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Myopiaglasses);
                                    // Passes the entity type, product id, model URL, model version
                                    // and the eye and bridge sizes, plus the active-slot value
                                    // naming slot 1. Every reqLoadTryModel call here passes true
                                    // as the last argument.
                                    MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Myopiaglasses.commodityEntityType, commodityEntity_Myopiaglasses.product_id, commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url, commodityEntity_Myopiaglasses.modelInfoManager.version, commodityEntity_Myopiaglasses.eye_size, commodityEntity_Myopiaglasses.bridge_size, ModeltoActiveStateManager.TryModel_1_Active, true);

                                    // The contrast panel is shown whenever a slot is filled. A
                                    // slot preview is updated only when both its container and its
                                    // RawImage are assigned.
                                    if (tryForContrastController.ContrastMainPanel != null)
                                    {
                                        tryForContrastController.ContrastMainPanel.gameObject.SetActive(true);

                                        if (tryForContrastController.MoreTry_1 != null && tryForContrastController.MoreTry_1_RawImage != null)
                                        {
                                            tryForContrastController.MoreTry_1.SetActive(true);
                                            // The preview gets a copy made with Instantiate. When
                                            // a later load on this cell destroys its old
                                            // thumbnail, the preview keeps its own texture.
                                            tryForContrastController.MoreTry_1_RawImage.texture = (Texture)Instantiate(ItemImage.texture);
                                        }
                                    }
                                }
                                else if (MainManager.Instance.tryManager.TryModel_2 == null)
                                {
                                    //check
                                    if (MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0
                                        && MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity.product_id == commodityEntity_Myopiaglasses.product_id)
                                    {
                                        // Duplicate test against slot 1's record. A match needs
                                        // both the same classification and the same product_id, so
                                        // the same product id under a different glasses
                                        // classification is accepted.
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        // Returning here skips the 2D request, the mask update,
                                        // the broadcast, the detail view and the scroll marker,
                                        // and the comparison records stay as they were.
                                        return;
                                    }

                                    //2
                                    id = 2;
                                    // Same fill as slot 1, using slot 2's record and
                                    // TryModel_2_Active.
                                    MainManager.Instance.tryManager.TryModel_2_Data = new MoreDataManager();
                                    MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType0;
                                    MainManager.Instance.tryManager.TryModel_2_Data.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Myopiaglasses);
                                    MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Myopiaglasses.commodityEntityType, commodityEntity_Myopiaglasses.product_id, commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url, commodityEntity_Myopiaglasses.modelInfoManager.version, commodityEntity_Myopiaglasses.eye_size, commodityEntity_Myopiaglasses.bridge_size, ModeltoActiveStateManager.TryModel_2_Active, true);

                                    if (tryForContrastController.ContrastMainPanel != null)
                                    {
                                        tryForContrastController.ContrastMainPanel.gameObject.SetActive(true);

                                        if (tryForContrastController.MoreTry_2 != null && tryForContrastController.MoreTry_2_RawImage != null)
                                        {
                                            tryForContrastController.MoreTry_2.SetActive(true);
                                            // Slot 2's preview holds its own copy of the thumbnail
                                            // shown at this moment.
                                            tryForContrastController.MoreTry_2_RawImage.texture = (Texture)Instantiate(ItemImage.texture);
                                        }
                                    }
                                }
                                else if (MainManager.Instance.tryManager.TryModel_3 == null)
                                {
                                    //check
                                    if (MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0
                                        && MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity.product_id == commodityEntity_Myopiaglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }
                                    // Slot 3 also tests slot 2's record; each later slot tests
                                    // every slot before it.
                                    if (MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0
                                        && MainManager.Instance.tryManager.TryModel_2_Data.CommodityEntity.product_id == commodityEntity_Myopiaglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }

                                    //3
                                    id = 3;
                                    // Slot 3 fill after both duplicate tests pass.
                                    MainManager.Instance.tryManager.TryModel_3_Data = new MoreDataManager();
                                    MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType0;
                                    MainManager.Instance.tryManager.TryModel_3_Data.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Myopiaglasses);
                                    MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Myopiaglasses.commodityEntityType, commodityEntity_Myopiaglasses.product_id, commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url, commodityEntity_Myopiaglasses.modelInfoManager.version, commodityEntity_Myopiaglasses.eye_size, commodityEntity_Myopiaglasses.bridge_size, ModeltoActiveStateManager.TryModel_3_Active, true);

                                    if (tryForContrastController.ContrastMainPanel != null)
                                    {
                                        tryForContrastController.ContrastMainPanel.gameObject.SetActive(true);

                                        if (tryForContrastController.MoreTry_3 != null && tryForContrastController.MoreTry_3_RawImage != null)
                                        {
                                            tryForContrastController.MoreTry_3.SetActive(true);
                                            tryForContrastController.MoreTry_3_RawImage.texture = (Texture)Instantiate(ItemImage.texture);
                                        }
                                    }
                                }
                                else if (MainManager.Instance.tryManager.TryModel_4 == null)
                                {
                                    //check
                                    if (MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0
                                        && MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity.product_id == commodityEntity_Myopiaglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }
                                    if (MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0
                                        && MainManager.Instance.tryManager.TryModel_2_Data.CommodityEntity.product_id == commodityEntity_Myopiaglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }
                                    // Slot 4 tests all three earlier records before it is used.
                                    if (MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0
                                        && MainManager.Instance.tryManager.TryModel_3_Data.CommodityEntity.product_id == commodityEntity_Myopiaglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }

                                    //4
                                    id = 4;
                                    // Slot 4 fill, the last slot comparison mode offers.
                                    MainManager.Instance.tryManager.TryModel_4_Data = new MoreDataManager();
                                    MainManager.Instance.tryManager.TryModel_4_Data.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType0;
                                    MainManager.Instance.tryManager.TryModel_4_Data.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Myopiaglasses);
                                    MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Myopiaglasses.commodityEntityType, commodityEntity_Myopiaglasses.product_id, commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url, commodityEntity_Myopiaglasses.modelInfoManager.version, commodityEntity_Myopiaglasses.eye_size, commodityEntity_Myopiaglasses.bridge_size, ModeltoActiveStateManager.TryModel_4_Active, true);

                                    if (tryForContrastController.ContrastMainPanel != null)
                                    {
                                        tryForContrastController.ContrastMainPanel.gameObject.SetActive(true);

                                        if (tryForContrastController.MoreTry_4 != null && tryForContrastController.MoreTry_4_RawImage != null)
                                        {
                                            tryForContrastController.MoreTry_4.SetActive(true);
                                            // Each of the four previews ends up with its own copy
                                            // of the thumbnail that was showing when its slot was
                                            // filled.
                                            tryForContrastController.MoreTry_4_RawImage.texture = (Texture)Instantiate(ItemImage.texture);
                                        }
                                    }
                                }
                                else
                                {
                                    // All four model slots are occupied. A slot must be freed from
                                    // the comparison list before another item can be added.
                                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                    {
                                        MainManager.Instance.mainUIManager.reqNoticeBox("最多仅对比4副眼镜，如果想更换眼镜，请在对比列表中进行删除", 3);
                                    }
                                    else
                                    {
                                        MainManager.Instance.mainUIManager.reqNoticeBox("Up to only 4 pairs of glasses, if you want to replace the glasses, please delete the comparison list", 3);
                                    }
                                    return;
                                }
                            }
                            else
                            {
                                // Single try-on loads into slot 1 and does not touch the
                                // comparison records or previews; id stays 0.
                                MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Myopiaglasses.commodityEntityType, commodityEntity_Myopiaglasses.product_id, commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url, commodityEntity_Myopiaglasses.modelInfoManager.version, commodityEntity_Myopiaglasses.eye_size, commodityEntity_Myopiaglasses.bridge_size, ModeltoActiveStateManager.TryModel_1_Active, true);
                            }
                        }
                        else
                        {
                            // No model URL: the error view is requested only in 3D single try-on.
                            // In 2D or comparison mode any earlier error is hidden and nothing is
                            // loaded, and id stays 0.
                            if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D && MainManager.Instance.TryTypeState == TryTypeManager.SingleTry)
                            {
                                MainManager.Instance.mainUIManager.reqTry3DError();
                            }
                            else
                            {
                                if (MainManager.Instance.mainUIManager.Try3DError != null)
                                {
                                    MainManager.Instance.mainUIManager.Try3DError.SetActive(false);
                                }
                            }
                        }

                        //获取试戴的2D图
                        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
                        {
                            // The 2D request depends only on the try-on mode, so it runs whether
                            // or not a 3D URL exists.
                            MainManager.Instance.tryManager.reqTry2D(ClassificationItemTypeManager);
                        }

                        // Both the selected sprite and the broadcast depend on SelectMaskImage. A
                        // cell without a mask still reaches the detail step below but tells no
                        // other cell about the selection.
                        if (SelectMaskImage != null)
                        {
                            if (SelectMaskSprite_Select != null)
                            {
                                // Set directly here. The broadcast below sets it again when this
                                // cell finds itself in the list.
                                SelectMaskImage.sprite = SelectMaskSprite_Select;
                            }

                            //点击委托+
                            if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                            {
                                // Triples are {type code, product_id, entity_index}, all as
                                // strings. For id n the list holds the records of slots 1 to n-1
                                // and then this item; with id 0 or 1 it holds this item alone.
                                // Example for id 3: slot 1 has GlassesType1 product "X" at index
                                // 4, slot 2 has GlassesType0 product "Y" at index 9, and this cell
                                // is product "Z" at index 2. The list is ["1","X","4"],
                                // ["0","Y","9"], ["0","Z","2"].
                                List<string[]> ListStrArray = new List<string[]>();
                                if (id == 2)
                                {
                                    MoreDataManager moreDataManager_1 = MainManager.Instance.tryManager.TryModel_1_Data;
                                    if (moreDataManager_1 != null)
                                    {
                                        // A record whose classification is none of the three
                                        // glasses types adds no entry, because the array is added
                                        // only inside a matching branch.
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            // The codes 0, 1 and 2 are literals. A receiving cell
                                            // matches an entry only when its own classification
                                            // casts to the same number.
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }

                                    // This item goes last. Receivers whose classification casts to
                                    // 0 and that find no exact match turn back to normal, so
                                    // listed cells are selected and other cells of this type lose
                                    // their selected look.
                                    string[] strArrayTwo = new string[3];
                                    strArrayTwo[0] = (0).ToString();
                                    strArrayTwo[1] = commodityEntity_Myopiaglasses.product_id;
                                    strArrayTwo[2] = commodityEntity_Myopiaglasses.entity_index.ToString();
                                    ListStrArray.Add(strArrayTwo);
                                }
                                else if (id == 3)
                                {
                                    // For id 3, the records of slots 1 and 2 come before this
                                    // item.
                                    MoreDataManager moreDataManager_1 = MainManager.Instance.tryManager.TryModel_1_Data;
                                    if (moreDataManager_1 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }

                                    // Each record is checked for null on its own; a missing record
                                    // only leaves out its entry.
                                    MoreDataManager moreDataManager_2 = MainManager.Instance.tryManager.TryModel_2_Data;
                                    if (moreDataManager_2 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }

                                    string[] strArrayTwo = new string[3];
                                    strArrayTwo[0] = (0).ToString();
                                    strArrayTwo[1] = commodityEntity_Myopiaglasses.product_id;
                                    strArrayTwo[2] = commodityEntity_Myopiaglasses.entity_index.ToString();
                                    ListStrArray.Add(strArrayTwo);
                                }
                                else if (id == 4)
                                {
                                    // For id 4, the records of slots 1, 2 and 3 come before this
                                    // item.
                                    MoreDataManager moreDataManager_1 = MainManager.Instance.tryManager.TryModel_1_Data;
                                    if (moreDataManager_1 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }

                                    MoreDataManager moreDataManager_2 = MainManager.Instance.tryManager.TryModel_2_Data;
                                    if (moreDataManager_2 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }

                                    MoreDataManager moreDataManager_3 = MainManager.Instance.tryManager.TryModel_3_Data;
                                    if (moreDataManager_3 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_3.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_3.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_3.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_3.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_3.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_3.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }

                                    string[] strArrayTwo = new string[3];
                                    strArrayTwo[0] = (0).ToString();
                                    strArrayTwo[1] = commodityEntity_Myopiaglasses.product_id;
                                    strArrayTwo[2] = commodityEntity_Myopiaglasses.entity_index.ToString();
                                    ListStrArray.Add(strArrayTwo);
                                }
                                else
                                {
                                    // For id 0 or 1 only this item is sent, so other cells of this
                                    // type turn back to normal.
                                    string[] strArrayTwo = new string[3];
                                    strArrayTwo[0] = (0).ToString();
                                    strArrayTwo[1] = commodityEntity_Myopiaglasses.product_id;
                                    strArrayTwo[2] = commodityEntity_Myopiaglasses.entity_index.ToString();
                                    ListStrArray.Add(strArrayTwo);
                                }
                                // Raised once per click. doCilckCommodityEvent on every subscribed
                                // cell reads this list, including on this cell.
                                EventController.Instance.reqCilckCommodityItem(ListStrArray);
                            }
                            else
                            {
                                // The null broadcast first resets every cell to normal, and the
                                // one-item list then selects only this cell. Without the null
                                // pass, the list pass resets only cells whose type code equals the
                                // last entry's, so a selected cell of another classification would
                                // stay selected.
                                EventController.Instance.reqCilckCommodityItem(null);
                                List<string[]> ListStrArray = new List<string[]>();
                                string[] strArray = new string[3];
                                strArray[0] = (0).ToString();
                                strArray[1] = commodityEntity_Myopiaglasses.product_id;
                                strArray[2] = commodityEntity_Myopiaglasses.entity_index.ToString();
                                ListStrArray.Add(strArray);
                                // One-item list: only this cell matches exactly, and other cells
                                // of code 0 turn normal.
                                EventController.Instance.reqCilckCommodityItem(ListStrArray);
                            }
                        }

                        //执行抽屉打开方法
                        if (id == 0 || id == MainManager.Instance.tryManager.current_select_index)
                        {
                            // id 0 covers single try-on and the missing-URL case, so the detail
                            // opens there. In comparison mode the detail request is made only when
                            // the new slot equals tryManager.current_select_index.
                            MainManager.Instance.classification_commodityDetailType = ClassificationItemTypeManager;
                            // classification_commodityDetailType is set immediately before the
                            // detail request in every path that makes one.
                            MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                        }
                    }
                    //设置滚动条的标记位置
                    MainManager.Instance.mainUIManager.CommodityPanel_2.GetComponent<LoopCommodityController>().selectIndex = CommodityEntity.entity_index;
                }
                else if (ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                {
                    // GlassesType1 path, the same as GlassesType0 with three differences. The URL
                    // test does not trim. The comparison broadcast is built from every occupied
                    // model slot instead of from id. The scroll marker is set on CommodityPanel_1.
                    CommodityEntity_Sunglasses commodityEntity_Sunglasses = (CommodityEntity as CommodityEntity_Sunglasses);
                    if (MainManager.Instance.tryManager != null && commodityEntity_Sunglasses != null && commodityEntity_Sunglasses.modelInfoManager != null)
                    {
                        //检查委托详情界面开关状态
                        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen)
                        {
                            //关闭详情界面
                            MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
                        }

                        // As in the GlassesType0 path, replaced before the comparison checks, so a
                        // refused comparison click still changes it.
                        MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Sunglasses);
                        //是否是单个试戴
                        if (MainManager.Instance.TryTypeState == TryTypeManager.SingleTry)
                        {
                            // Single try-on clears the history before the load below.
                            MainManager.Instance.tryManager.reqHistoryModelClear();
                        }
                        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                        {
                            // Counter labels follow the same rule as in the GlassesType0 path:
                            // slot 1 shown with "0/0", the others hidden.
                            if (MainManager.Instance.TryTypeState == TryTypeManager.SingleTry)
                            {
                                if (MainManager.Instance.tryManager.TryModel_1_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
                                    MainManager.Instance.tryManager.TryModel_1_Number.text = "0/0";
                                }
                                if (MainManager.Instance.tryManager.TryModel_2_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
                                }
                                if (MainManager.Instance.tryManager.TryModel_3_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
                                }
                                if (MainManager.Instance.tryManager.TryModel_4_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
                                }
                            }
                        }

                        //加载眼镜
                        int id = 0;
                        // Compared with string.Empty only, so a whitespace-only URL such as "  "
                        // counts as present and is passed to reqLoadTryModel, unlike the trimmed
                        // test in the GlassesType0 path.
                        if (commodityEntity_Sunglasses.modelInfoManager.model_30d_url != null && commodityEntity_Sunglasses.modelInfoManager.model_30d_url != string.Empty)
                        {
                            if (MainManager.Instance.mainUIManager.Try3DError != null)
                            {
                                MainManager.Instance.mainUIManager.Try3DError.SetActive(false);
                            }

                            // Same first-free-slot search as the GlassesType0 path, with
                            // duplicates matched against GlassesType1 records.
                            if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                            {
                                /// TryTypeManager
                                ///     Try3D                   试戴 3D 类
                                ///     Try2D                   试戴 2D 类
                                /// 
                                /// ClassificationTypeManager
                                ///     GlassesType0            近视镜
                                ///     GlassesType1            太阳镜
                                ///    GlassesType2            功能镜
                                /// 
                                /// TryTypeState
                                ///     SingleTry               单眼镜试戴
                                ///     MoreTry               多眼镜对比试戴

                                //加载多个眼镜模型并且形成对比在这里
                                if (MainManager.Instance.tryManager.TryModel_1 == null)
                                {
                                    //1
                                    id = 1;
                                    MainManager.Instance.tryManager.TryModel_1_Data = new MoreDataManager();
                                    MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType1;
                                    MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Sunglasses);
                                    // Slot 1 load with this entity's model URL, version and sizes.
                                    MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Sunglasses.commodityEntityType, commodityEntity_Sunglasses.product_id, commodityEntity_Sunglasses.modelInfoManager.model_30d_url, commodityEntity_Sunglasses.modelInfoManager.version, commodityEntity_Sunglasses.eye_size, commodityEntity_Sunglasses.bridge_size, ModeltoActiveStateManager.TryModel_1_Active, true);

                                    if (tryForContrastController.ContrastMainPanel != null)
                                    {
                                        tryForContrastController.ContrastMainPanel.gameObject.SetActive(true);

                                        if (tryForContrastController.MoreTry_1 != null && tryForContrastController.MoreTry_1_RawImage != null)
                                        {
                                            tryForContrastController.MoreTry_1.SetActive(true);
                                            // Slot 1 preview gets its own copy of the current
                                            // thumbnail.
                                            tryForContrastController.MoreTry_1_RawImage.texture = (Texture)Instantiate(ItemImage.texture);
                                        }
                                    }
                                }
                                else if (MainManager.Instance.tryManager.TryModel_2 == null)
                                {
                                    //check
                                    if (MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1
                                        && MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity.product_id == commodityEntity_Sunglasses.product_id)
                                    {
                                        // Slot 1's record has the same GlassesType1 classification
                                        // and product_id, so the click ends with a notice.
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }

                                    // id records the slot for the detail check; this path's
                                    // broadcast list does not read it.
                                    id = 2;
                                    MainManager.Instance.tryManager.TryModel_2_Data = new MoreDataManager();
                                    MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType1;
                                    MainManager.Instance.tryManager.TryModel_2_Data.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Sunglasses);
                                    MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Sunglasses.commodityEntityType, commodityEntity_Sunglasses.product_id, commodityEntity_Sunglasses.modelInfoManager.model_30d_url, commodityEntity_Sunglasses.modelInfoManager.version, commodityEntity_Sunglasses.eye_size, commodityEntity_Sunglasses.bridge_size, ModeltoActiveStateManager.TryModel_2_Active, true);

                                    if (tryForContrastController.ContrastMainPanel != null)
                                    {
                                        tryForContrastController.ContrastMainPanel.gameObject.SetActive(true);

                                        if (tryForContrastController.MoreTry_2 != null && tryForContrastController.MoreTry_2_RawImage != null)
                                        {
                                            tryForContrastController.MoreTry_2.SetActive(true);
                                            // Slot 2 preview copy.
                                            tryForContrastController.MoreTry_2_RawImage.texture = (Texture)Instantiate(ItemImage.texture);
                                        }
                                    }
                                }
                                else if (MainManager.Instance.tryManager.TryModel_3 == null)
                                {
                                    //check
                                    if (MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1
                                        && MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity.product_id == commodityEntity_Sunglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }
                                    // Slot 3 also requires slot 2's record to differ.
                                    if (MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1
                                        && MainManager.Instance.tryManager.TryModel_2_Data.CommodityEntity.product_id == commodityEntity_Sunglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }

                                    // Slot 3 is chosen after slots 1 and 2 both pass the duplicate
                                    // test.
                                    id = 3;
                                    MainManager.Instance.tryManager.TryModel_3_Data = new MoreDataManager();
                                    MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType1;
                                    MainManager.Instance.tryManager.TryModel_3_Data.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Sunglasses);
                                    MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Sunglasses.commodityEntityType, commodityEntity_Sunglasses.product_id, commodityEntity_Sunglasses.modelInfoManager.model_30d_url, commodityEntity_Sunglasses.modelInfoManager.version, commodityEntity_Sunglasses.eye_size, commodityEntity_Sunglasses.bridge_size, ModeltoActiveStateManager.TryModel_3_Active, true);

                                    if (tryForContrastController.ContrastMainPanel != null)
                                    {
                                        tryForContrastController.ContrastMainPanel.gameObject.SetActive(true);

                                        if (tryForContrastController.MoreTry_3 != null && tryForContrastController.MoreTry_3_RawImage != null)
                                        {
                                            tryForContrastController.MoreTry_3.SetActive(true);
                                            tryForContrastController.MoreTry_3_RawImage.texture = (Texture)Instantiate(ItemImage.texture);
                                        }
                                    }
                                }
                                else if (MainManager.Instance.tryManager.TryModel_4 == null)
                                {
                                    //check
                                    if (MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1
                                        && MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity.product_id == commodityEntity_Sunglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }
                                    // Slot 4 tests slot 2 after slot 1, then slot 3 below.
                                    if (MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1
                                        && MainManager.Instance.tryManager.TryModel_2_Data.CommodityEntity.product_id == commodityEntity_Sunglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }
                                    if (MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1
                                        && MainManager.Instance.tryManager.TryModel_3_Data.CommodityEntity.product_id == commodityEntity_Sunglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }

                                    // Slot 4 is chosen after all three earlier records pass.
                                    id = 4;
                                    MainManager.Instance.tryManager.TryModel_4_Data = new MoreDataManager();
                                    MainManager.Instance.tryManager.TryModel_4_Data.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType1;
                                    MainManager.Instance.tryManager.TryModel_4_Data.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Sunglasses);
                                    MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Sunglasses.commodityEntityType, commodityEntity_Sunglasses.product_id, commodityEntity_Sunglasses.modelInfoManager.model_30d_url, commodityEntity_Sunglasses.modelInfoManager.version, commodityEntity_Sunglasses.eye_size, commodityEntity_Sunglasses.bridge_size, ModeltoActiveStateManager.TryModel_4_Active, true);

                                    if (tryForContrastController.ContrastMainPanel != null)
                                    {
                                        tryForContrastController.ContrastMainPanel.gameObject.SetActive(true);

                                        if (tryForContrastController.MoreTry_4 != null && tryForContrastController.MoreTry_4_RawImage != null)
                                        {
                                            tryForContrastController.MoreTry_4.SetActive(true);
                                            // Slot 4 preview copy.
                                            tryForContrastController.MoreTry_4_RawImage.texture = (Texture)Instantiate(ItemImage.texture);
                                        }
                                    }
                                }
                                else
                                {
                                    // All four slots are occupied, so nothing is loaded and the
                                    // click ends here.
                                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                    {
                                        MainManager.Instance.mainUIManager.reqNoticeBox("最多仅对比4副眼镜，如果想更换眼镜，请在对比列表中进行删除", 3);
                                    }
                                    else
                                    {
                                        MainManager.Instance.mainUIManager.reqNoticeBox("Up to only 4 pairs of glasses, if you want to replace the glasses, please delete the comparison list", 3);
                                    }
                                    return;
                                }
                            }
                            else
                            {
                                // Single try-on loads into slot 1 only.
                                MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Sunglasses.commodityEntityType, commodityEntity_Sunglasses.product_id, commodityEntity_Sunglasses.modelInfoManager.model_30d_url, commodityEntity_Sunglasses.modelInfoManager.version, commodityEntity_Sunglasses.eye_size, commodityEntity_Sunglasses.bridge_size, ModeltoActiveStateManager.TryModel_1_Active, true);
                            }
                        }
                        else
                        {
                            // Missing-URL handling is the same as in the GlassesType0 path.
                            if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D && MainManager.Instance.TryTypeState == TryTypeManager.SingleTry)
                            {
                                MainManager.Instance.mainUIManager.reqTry3DError();
                            }
                            else
                            {
                                if (MainManager.Instance.mainUIManager.Try3DError != null)
                                {
                                    MainManager.Instance.mainUIManager.Try3DError.SetActive(false);
                                }
                            }
                        }

                        //获取试戴的2D图
                        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
                        {
                            // The 2D request runs whether or not a 3D URL exists.
                            MainManager.Instance.tryManager.reqTry2D(ClassificationItemTypeManager);
                        }

                        if (SelectMaskImage != null)
                        {
                            if (SelectMaskSprite_Select != null)
                            {
                                // Selected sprite set before the broadcast, as in the other
                                // glasses paths.
                                SelectMaskImage.sprite = SelectMaskSprite_Select;
                            }

                            //点击委托+
                            if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                            {
                                // Lists every slot whose TryModel_n object is non-null at this
                                // point, in slot order, then this item with code "1". If the slot
                                // just requested is already non-null, this item appears twice.
                                // Receivers select on any exact match, so the result is the same.
                                List<string[]> ListStrArray = new List<string[]>();
                                if (MainManager.Instance.tryManager.TryModel_1 != null)
                                {
                                    // A slot's record is read only when its model object exists,
                                    // and a null record is skipped.
                                    MoreDataManager moreDataManager_1 = MainManager.Instance.tryManager.TryModel_1_Data;
                                    if (moreDataManager_1 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }
                                }
                                // Slot 2 is listed only if its model object exists, independent of
                                // slot 1.
                                if (MainManager.Instance.tryManager.TryModel_2 != null)
                                {
                                    MoreDataManager moreDataManager_2 = MainManager.Instance.tryManager.TryModel_2_Data;
                                    if (moreDataManager_2 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }
                                }
                                // Slot 3, same rule.
                                if (MainManager.Instance.tryManager.TryModel_3 != null)
                                {
                                    MoreDataManager moreDataManager_3 = MainManager.Instance.tryManager.TryModel_3_Data;
                                    if (moreDataManager_3 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_3.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_3.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_3.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_3.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_3.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_3.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }
                                }
                                // Slot 4, same rule.
                                if (MainManager.Instance.tryManager.TryModel_4 != null)
                                {
                                    MoreDataManager moreDataManager_4 = MainManager.Instance.tryManager.TryModel_4_Data;
                                    if (moreDataManager_4 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_4.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_4.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_4.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_4.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_4.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_4.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_4.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_4.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_4.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }
                                }
                                // This item goes last, so unlisted cells whose classification
                                // casts to 1 return to normal.
                                string[] strArrayTwo = new string[3];
                                strArrayTwo[0] = (1).ToString();
                                strArrayTwo[1] = commodityEntity_Sunglasses.product_id;
                                strArrayTwo[2] = commodityEntity_Sunglasses.entity_index.ToString();
                                ListStrArray.Add(strArrayTwo);
                                // Sent once per click to every subscribed cell.
                                EventController.Instance.reqCilckCommodityItem(ListStrArray);
                            }
                            else
                            {
                                // Same null-then-list pattern as the GlassesType0 path, with code
                                // "1".
                                EventController.Instance.reqCilckCommodityItem(null);
                                List<string[]> ListStrArray = new List<string[]>();
                                string[] strArray = new string[3];
                                strArray[0] = (1).ToString();
                                strArray[1] = commodityEntity_Sunglasses.product_id;
                                strArray[2] = commodityEntity_Sunglasses.entity_index.ToString();
                                ListStrArray.Add(strArray);
                                EventController.Instance.reqCilckCommodityItem(ListStrArray);
                            }
                        }

                        //抽屉打开方法
                        if (id == 0 || id == MainManager.Instance.tryManager.current_select_index)
                        {
                            // Same detail rule as the GlassesType0 path: id 0, or the new slot
                            // equals the currently selected one.
                            MainManager.Instance.classification_commodityDetailType = ClassificationItemTypeManager;
                            //引用详情界面加载委托
                            MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                        }
                    }
                    //设置滚动条的标记位置
                    MainManager.Instance.mainUIManager.CommodityPanel_1.GetComponent<LoopCommodityController>().selectIndex = CommodityEntity.entity_index;
                }
                else if (ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                {
                    // GlassesType2 path, structured like GlassesType0: same slot search, duplicate
                    // test and id-based broadcast list. It uses type code 2, an untrimmed URL test
                    // like GlassesType1, and sets the scroll marker on CommodityPanel_3.
                    CommodityEntity_Functionalglasses commodityEntity_Functionalglasses = (CommodityEntity as CommodityEntity_Functionalglasses);
                    if (MainManager.Instance.tryManager != null && commodityEntity_Functionalglasses != null && commodityEntity_Functionalglasses.modelInfoManager != null)
                    {
                        //检查委托详情界面开关状态
                        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen)
                        {
                            //关闭详情界面
                            MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
                        }

                        // Replaced before any comparison check.
                        MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Functionalglasses);
                        //是否是单个试戴
                        if (MainManager.Instance.TryTypeState == TryTypeManager.SingleTry)
                        {
                            // Only single try-on clears the history.
                            MainManager.Instance.tryManager.reqHistoryModelClear();
                        }
                        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                        {
                            if (MainManager.Instance.TryTypeState == TryTypeManager.SingleTry)
                            {
                                // Slot 1 label shown with "0/0"; the others are hidden below.
                                if (MainManager.Instance.tryManager.TryModel_1_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
                                    MainManager.Instance.tryManager.TryModel_1_Number.text = "0/0";
                                }
                                if (MainManager.Instance.tryManager.TryModel_2_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
                                }
                                if (MainManager.Instance.tryManager.TryModel_3_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
                                }
                                if (MainManager.Instance.tryManager.TryModel_4_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
                                }
                            }
                        }

                        //加载眼镜模型
                        int id = 0;
                        // Untrimmed test: only null or exactly empty counts as missing.
                        if (commodityEntity_Functionalglasses.modelInfoManager.model_30d_url != null && commodityEntity_Functionalglasses.modelInfoManager.model_30d_url != string.Empty)
                        {
                            if (MainManager.Instance.mainUIManager.Try3DError != null)
                            {
                                MainManager.Instance.mainUIManager.Try3DError.SetActive(false);
                            }

                            // First free comparison slot, rejecting duplicates among GlassesType2
                            // records.
                            if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                            {
                                /// TryTypeManager
                                ///     Try3D                   试戴 3D 类
                                ///     Try2D                   试戴 2D 类
                                /// 
                                /// ClassificationTypeManager
                                ///     GlassesType0            近视镜
                                ///     GlassesType1            太阳镜
                                ///    GlassesType2            功能镜
                                /// 
                                /// TryTypeState
                                ///     SingleTry               单眼镜试戴
                                ///     MoreTry               多眼镜对比试戴

                                //加载多个眼镜模型并且形成对比在这里
                                if (MainManager.Instance.tryManager.TryModel_1 == null)
                                {
                                    //1
                                    id = 1;
                                    MainManager.Instance.tryManager.TryModel_1_Data = new MoreDataManager();
                                    MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType2;
                                    MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Functionalglasses);
                                    // Slot 1 load for this classification.
                                    MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Functionalglasses.commodityEntityType, commodityEntity_Functionalglasses.product_id, commodityEntity_Functionalglasses.modelInfoManager.model_30d_url, commodityEntity_Functionalglasses.modelInfoManager.version, commodityEntity_Functionalglasses.eye_size, commodityEntity_Functionalglasses.bridge_size, ModeltoActiveStateManager.TryModel_1_Active, true);

                                    if (tryForContrastController.ContrastMainPanel != null)
                                    {
                                        tryForContrastController.ContrastMainPanel.gameObject.SetActive(true);

                                        if (tryForContrastController.MoreTry_1 != null && tryForContrastController.MoreTry_1_RawImage != null)
                                        {
                                            tryForContrastController.MoreTry_1.SetActive(true);
                                            // Slot 1 preview copy.
                                            tryForContrastController.MoreTry_1_RawImage.texture = (Texture)Instantiate(ItemImage.texture);
                                        }
                                    }
                                }
                                else if (MainManager.Instance.tryManager.TryModel_2 == null)
                                {
                                    //check
                                    if (MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2
                                        && MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity.product_id == commodityEntity_Functionalglasses.product_id)
                                    {
                                        // Slot 1 holds this GlassesType2 product already, so the
                                        // click ends with a notice.
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }

                                    //2
                                    id = 2;
                                    MainManager.Instance.tryManager.TryModel_2_Data = new MoreDataManager();
                                    MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType2;
                                    MainManager.Instance.tryManager.TryModel_2_Data.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Functionalglasses);
                                    // Slot 2 load.
                                    MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Functionalglasses.commodityEntityType, commodityEntity_Functionalglasses.product_id, commodityEntity_Functionalglasses.modelInfoManager.model_30d_url, commodityEntity_Functionalglasses.modelInfoManager.version, commodityEntity_Functionalglasses.eye_size, commodityEntity_Functionalglasses.bridge_size, ModeltoActiveStateManager.TryModel_2_Active, true);

                                    if (tryForContrastController.ContrastMainPanel != null)
                                    {
                                        tryForContrastController.ContrastMainPanel.gameObject.SetActive(true);

                                        if (tryForContrastController.MoreTry_2 != null && tryForContrastController.MoreTry_2_RawImage != null)
                                        {
                                            tryForContrastController.MoreTry_2.SetActive(true);
                                            tryForContrastController.MoreTry_2_RawImage.texture = (Texture)Instantiate(ItemImage.texture);
                                        }
                                    }
                                }
                                else if (MainManager.Instance.tryManager.TryModel_3 == null)
                                {
                                    //check
                                    if (MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2
                                        && MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity.product_id == commodityEntity_Functionalglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }
                                    // Slot 3 also tests slot 2's record.
                                    if (MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2
                                        && MainManager.Instance.tryManager.TryModel_2_Data.CommodityEntity.product_id == commodityEntity_Functionalglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }

                                    //3
                                    id = 3;
                                    MainManager.Instance.tryManager.TryModel_3_Data = new MoreDataManager();
                                    MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType2;
                                    MainManager.Instance.tryManager.TryModel_3_Data.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Functionalglasses);
                                    // Slot 3 load.
                                    MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Functionalglasses.commodityEntityType, commodityEntity_Functionalglasses.product_id, commodityEntity_Functionalglasses.modelInfoManager.model_30d_url, commodityEntity_Functionalglasses.modelInfoManager.version, commodityEntity_Functionalglasses.eye_size, commodityEntity_Functionalglasses.bridge_size, ModeltoActiveStateManager.TryModel_3_Active, true);

                                    if (tryForContrastController.ContrastMainPanel != null)
                                    {
                                        tryForContrastController.ContrastMainPanel.gameObject.SetActive(true);

                                        if (tryForContrastController.MoreTry_3 != null && tryForContrastController.MoreTry_3_RawImage != null)
                                        {
                                            tryForContrastController.MoreTry_3.SetActive(true);
                                            tryForContrastController.MoreTry_3_RawImage.texture = (Texture)Instantiate(ItemImage.texture);
                                        }
                                    }
                                }
                                else if (MainManager.Instance.tryManager.TryModel_4 == null)
                                {
                                    //check
                                    if (MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2
                                        && MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity.product_id == commodityEntity_Functionalglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }
                                    if (MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2
                                        && MainManager.Instance.tryManager.TryModel_2_Data.CommodityEntity.product_id == commodityEntity_Functionalglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }
                                    // Slot 4 tests slot 3 as well as slots 1 and 2.
                                    if (MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2
                                        && MainManager.Instance.tryManager.TryModel_3_Data.CommodityEntity.product_id == commodityEntity_Functionalglasses.product_id)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("该商品已存在对比列表中", 3);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqNoticeBox("The item already exists in the comparison list", 3);
                                        }
                                        return;
                                    }

                                    //4
                                    id = 4;
                                    MainManager.Instance.tryManager.TryModel_4_Data = new MoreDataManager();
                                    MainManager.Instance.tryManager.TryModel_4_Data.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType2;
                                    MainManager.Instance.tryManager.TryModel_4_Data.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Functionalglasses);
                                    // Slot 4 load.
                                    MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Functionalglasses.commodityEntityType, commodityEntity_Functionalglasses.product_id, commodityEntity_Functionalglasses.modelInfoManager.model_30d_url, commodityEntity_Functionalglasses.modelInfoManager.version, commodityEntity_Functionalglasses.eye_size, commodityEntity_Functionalglasses.bridge_size, ModeltoActiveStateManager.TryModel_4_Active, true);

                                    if (tryForContrastController.ContrastMainPanel != null)
                                    {
                                        tryForContrastController.ContrastMainPanel.gameObject.SetActive(true);

                                        if (tryForContrastController.MoreTry_4 != null && tryForContrastController.MoreTry_4_RawImage != null)
                                        {
                                            tryForContrastController.MoreTry_4.SetActive(true);
                                            tryForContrastController.MoreTry_4_RawImage.texture = (Texture)Instantiate(ItemImage.texture);
                                        }
                                    }
                                }
                                else
                                {
                                    // All four slots are occupied, so nothing is loaded.
                                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                    {
                                        MainManager.Instance.mainUIManager.reqNoticeBox("最多仅对比4副眼镜，如果想更换眼镜，请在对比列表中进行删除", 3);
                                    }
                                    else
                                    {
                                        MainManager.Instance.mainUIManager.reqNoticeBox("Up to only 4 pairs of glasses, if you want to replace the glasses, please delete the comparison list", 3);
                                    }
                                    return;
                                }
                            }
                            else
                            {
                                // Single try-on loads into slot 1.
                                MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Functionalglasses.commodityEntityType, commodityEntity_Functionalglasses.product_id, commodityEntity_Functionalglasses.modelInfoManager.model_30d_url, commodityEntity_Functionalglasses.modelInfoManager.version, commodityEntity_Functionalglasses.eye_size, commodityEntity_Functionalglasses.bridge_size, ModeltoActiveStateManager.TryModel_1_Active, true);
                            }
                        }
                        else
                        {
                            // Missing URL: error only in 3D single try-on, otherwise hidden.
                            if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D && MainManager.Instance.TryTypeState == TryTypeManager.SingleTry)
                            {
                                MainManager.Instance.mainUIManager.reqTry3DError();
                            }
                            else
                            {
                                if (MainManager.Instance.mainUIManager.Try3DError != null)
                                {
                                    MainManager.Instance.mainUIManager.Try3DError.SetActive(false);
                                }
                            }
                        }

                        //获取试戴的2D图
                        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
                        {
                            // The 2D request depends only on the mode.
                            MainManager.Instance.tryManager.reqTry2D(ClassificationItemTypeManager);
                        }

                        if (SelectMaskImage != null)
                        {
                            if (SelectMaskSprite_Select != null)
                            {
                                SelectMaskImage.sprite = SelectMaskSprite_Select;
                            }
                            //点击委托+
                            if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                            {
                                // Built like the GlassesType0 list, with this item appended under
                                // code "2". Example for id 2: slot 1 holds GlassesType0 product
                                // "P" at index 1 and this cell is product "Q" at index 6, giving
                                // ["0","P","1"], ["2","Q","6"].
                                List<string[]> ListStrArray = new List<string[]>();
                                if (id == 2)
                                {
                                    MoreDataManager moreDataManager_1 = MainManager.Instance.tryManager.TryModel_1_Data;
                                    if (moreDataManager_1 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }

                                    // This item goes last with code "2", so unlisted cells of that
                                    // code turn back to normal.
                                    string[] strArrayTwo = new string[3];
                                    strArrayTwo[0] = (2).ToString();
                                    strArrayTwo[1] = commodityEntity_Functionalglasses.product_id;
                                    strArrayTwo[2] = commodityEntity_Functionalglasses.entity_index.ToString();
                                    ListStrArray.Add(strArrayTwo);
                                }
                                else if (id == 3)
                                {
                                    MoreDataManager moreDataManager_1 = MainManager.Instance.tryManager.TryModel_1_Data;
                                    if (moreDataManager_1 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }

                                    MoreDataManager moreDataManager_2 = MainManager.Instance.tryManager.TryModel_2_Data;
                                    if (moreDataManager_2 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }

                                    string[] strArrayTwo = new string[3];
                                    strArrayTwo[0] = (2).ToString();
                                    strArrayTwo[1] = commodityEntity_Functionalglasses.product_id;
                                    strArrayTwo[2] = commodityEntity_Functionalglasses.entity_index.ToString();
                                    ListStrArray.Add(strArrayTwo);
                                }
                                else if (id == 4)
                                {
                                    MoreDataManager moreDataManager_1 = MainManager.Instance.tryManager.TryModel_1_Data;
                                    if (moreDataManager_1 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_1.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_1.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }

                                    MoreDataManager moreDataManager_2 = MainManager.Instance.tryManager.TryModel_2_Data;
                                    if (moreDataManager_2 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_2.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_2.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }

                                    MoreDataManager moreDataManager_3 = MainManager.Instance.tryManager.TryModel_3_Data;
                                    if (moreDataManager_3 != null)
                                    {
                                        string[] strArrayOne = new string[3];
                                        if (moreDataManager_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                                        {
                                            strArrayOne[0] = (0).ToString();
                                            strArrayOne[1] = moreDataManager_3.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_3.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                                        {
                                            strArrayOne[0] = (1).ToString();
                                            strArrayOne[1] = moreDataManager_3.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_3.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                        else if (moreDataManager_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                                        {
                                            strArrayOne[0] = (2).ToString();
                                            strArrayOne[1] = moreDataManager_3.CommodityEntity.product_id;
                                            strArrayOne[2] = moreDataManager_3.CommodityEntity.entity_index.ToString();
                                            ListStrArray.Add(strArrayOne);
                                        }
                                    }

                                    string[] strArrayTwo = new string[3];
                                    strArrayTwo[0] = (2).ToString();
                                    strArrayTwo[1] = commodityEntity_Functionalglasses.product_id;
                                    strArrayTwo[2] = commodityEntity_Functionalglasses.entity_index.ToString();
                                    ListStrArray.Add(strArrayTwo);
                                }
                                else
                                {
                                    string[] strArrayTwo = new string[3];
                                    strArrayTwo[0] = (2).ToString();
                                    strArrayTwo[1] = commodityEntity_Functionalglasses.product_id;
                                    strArrayTwo[2] = commodityEntity_Functionalglasses.entity_index.ToString();
                                    ListStrArray.Add(strArrayTwo);
                                }
                                // One broadcast per click.
                                EventController.Instance.reqCilckCommodityItem(ListStrArray);
                            }
                            else
                            {
                                // Null resets all cells, then the one-item list selects this cell.
                                EventController.Instance.reqCilckCommodityItem(null);
                                List<string[]> ListStrArray = new List<string[]>();
                                string[] strArray = new string[3];
                                strArray[0] = (2).ToString();
                                strArray[1] = commodityEntity_Functionalglasses.product_id;
                                strArray[2] = commodityEntity_Functionalglasses.entity_index.ToString();
                                ListStrArray.Add(strArray);
                                EventController.Instance.reqCilckCommodityItem(ListStrArray);
                            }
                        }

                        //执行抽屉打开方法
                        if (id == 0 || id == MainManager.Instance.tryManager.current_select_index)
                        {
                            // Same detail rule as the other glasses paths.
                            MainManager.Instance.classification_commodityDetailType = ClassificationItemTypeManager;
                            MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                        }
                    }
                    //设置滚动条的标记位置
                    MainManager.Instance.mainUIManager.CommodityPanel_3.GetComponent<LoopCommodityController>().selectIndex = CommodityEntity.entity_index;
                }
                else if (ClassificationItemTypeManager == ClassificationTypeManager.BeautyContactLenses)
                {
                    // BeautyContactLenses path: no comparison slots and no model-info requirement.
                    // It loads a contact-lens model into slot 1 when URLs exist, makes the beauty
                    // detail request on every click that passes its guard, and moves the marker on
                    // CommodityPanel_1.
                    CommodityEntity_Beautyglasses commodityEntity_Beautyglasses = (CommodityEntity as CommodityEntity_Beautyglasses);
                    // Needs tryManager and an entity of the beauty class; modelInfoManager is not
                    // read in this path.
                    if (MainManager.Instance.tryManager != null && commodityEntity_Beautyglasses != null)
                    {
                        //检查委托详情界面开关状态
                        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen)
                        {
                            //关闭详情界面
                            MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
                        }

                        // Current entity is replaced before the model request.
                        MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(commodityEntity_Beautyglasses);
                        //是否是单个试戴
                        if (MainManager.Instance.TryTypeState == TryTypeManager.SingleTry)
                        {
                            // Single try-on clears the history here as in the glasses paths.
                            MainManager.Instance.tryManager.reqHistoryModelClear();
                        }
                        // Counter labels change only in 3D single try-on.
                        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                        {
                            if (MainManager.Instance.TryTypeState == TryTypeManager.SingleTry)
                            {
                                if (MainManager.Instance.tryManager.TryModel_1_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
                                    MainManager.Instance.tryManager.TryModel_1_Number.text = "0/0";
                                }
                                if (MainManager.Instance.tryManager.TryModel_2_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
                                }
                                if (MainManager.Instance.tryManager.TryModel_3_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
                                }
                                if (MainManager.Instance.tryManager.TryModel_4_Number != null)
                                {
                                    MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
                                }
                            }
                        }

                        //加载眼镜模型

                        int id = 0;
                        // Loads only when meitongInfoManager holds at least one URL, taking the
                        // first URL and the first material_shader entry. The slot is
                        // TryModel_1_Active even in comparison mode. There is no duplicate test,
                        // no slot limit and no missing-URL error here.
                        if (commodityEntity_Beautyglasses.meitongInfoManager != null && commodityEntity_Beautyglasses.meitongInfoManager.model_30d_url != null && commodityEntity_Beautyglasses.meitongInfoManager.model_30d_url.Count != 0)
                        {
                            // reqLoadTryMeitong also receives the whole meitongInfoManager along
                            // with the selected URL and shader.
                            MainManager.Instance.tryManager.reqLoadTryMeitong(commodityEntity_Beautyglasses.commodityEntityType, commodityEntity_Beautyglasses.meitongInfoManager, commodityEntity_Beautyglasses.product_id, commodityEntity_Beautyglasses.meitongInfoManager.model_30d_url[0], commodityEntity_Beautyglasses.meitongInfoManager.material_shader[0], ModeltoActiveStateManager.TryModel_1_Active, true);
                        }

                        //获取试戴的2D图
                        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
                        {
                            // 2D request in Try2D mode.
                            MainManager.Instance.tryManager.reqTry2D(ClassificationItemTypeManager);
                        }

                        if (SelectMaskImage != null)
                        {
                            if (SelectMaskSprite_Select != null)
                            {
                                SelectMaskImage.sprite = SelectMaskSprite_Select;
                            }

                            //点击委托+
                            if (MainManager.Instance.TryTypeState != TryTypeManager.MoreTry)
                            {
                                // The broadcast runs only outside comparison mode: null first,
                                // then a one-item list whose code is the integer value of this
                                // cell's classification. In comparison mode the mask is set, but
                                // other cells are not told.
                                EventController.Instance.reqCilckCommodityItem(null);
                                List<string[]> ListStrArray = new List<string[]>();
                                string[] strArray = new string[3];
                                strArray[0] = ((int)ClassificationItemTypeManager).ToString();
                                strArray[1] = CommodityEntity.product_id;
                                strArray[2] = CommodityEntity.entity_index.ToString();
                                ListStrArray.Add(strArray);
                                EventController.Instance.reqCilckCommodityItem(ListStrArray);
                            }
                        }

                        //抽屉打开方法
                        if (id == 0 || id == MainManager.Instance.tryManager.current_select_index)
                        {
                            // id is never changed in this path, so this condition holds and the
                            // beauty detail request runs on every click that reaches here.
                            MainManager.Instance.classification_commodityDetailType = ClassificationItemTypeManager;
                            //引用详情界面加载委托
                            MainManager.Instance.mainDetailManager.reqBeautyglassesMainDetail();
                        }
                    }
                    //设置滚动条的标记位置
                    MainManager.Instance.mainUIManager.CommodityPanel_1.GetComponent<LoopCommodityController>().selectIndex = CommodityEntity.entity_index;
                }
                else
                {
                    // Every other classification, including TransparentContactLenses, Lens and
                    // NursingSupplies. No model is loaded, and only a non-null entity is required.
                    if (CommodityEntity != null)
                    {
                        //检查委托详情界面开关状态
                        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && !MainManager.Instance.tryManager.DetailPanelCtrl.isOpen)
                        {
                            // Unlike the glasses and beauty paths, this call runs when the detail
                            // panel reports that it is not open.
                            MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
                        }
                        // Current entity set from a Clone of this cell's entity.
                        MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(CommodityEntity);
                        // All four counter labels are hidden, because no try-on model is loaded
                        // for these classifications.
                        if (MainManager.Instance.tryManager.TryModel_1_Number != null)
                        {
                            MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(false);
                        }
                        if (MainManager.Instance.tryManager.TryModel_2_Number != null)
                        {
                            MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
                        }
                        if (MainManager.Instance.tryManager.TryModel_3_Number != null)
                        {
                            MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
                        }
                        if (MainManager.Instance.tryManager.TryModel_4_Number != null)
                        {
                            MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
                        }
                        if (SelectMaskImage != null)
                        {
                            if (SelectMaskSprite_Select != null)
                            {
                                SelectMaskImage.sprite = SelectMaskSprite_Select;
                            }

                            // Broadcast in every try-on mode: null first to reset all cells, then
                            // this item with its integer classification code.
                            EventController.Instance.reqCilckCommodityItem(null);
                            List<string[]> ListStrArray = new List<string[]>();
                            string[] strArray = new string[3];
                            strArray[0] = ((int)ClassificationItemTypeManager).ToString();
                            strArray[1] = CommodityEntity.product_id;
                            strArray[2] = CommodityEntity.entity_index.ToString();
                            ListStrArray.Add(strArray);
                            EventController.Instance.reqCilckCommodityItem(ListStrArray);
                        }
                        // Set even when none of the three requests below matches, in which case no
                        // detail request is made.
                        MainManager.Instance.classification_commodityDetailType = ClassificationItemTypeManager;
                        // Only these three classifications have a detail request; any other falls
                        // through with nothing opened.
                        if (ClassificationItemTypeManager == ClassificationTypeManager.TransparentContactLenses)
                        {
                            //引用详情界面加载委托
                            MainManager.Instance.mainDetailManager.reqTransparentglassesMainDetail();
                        }
                        else if (ClassificationItemTypeManager == ClassificationTypeManager.Lens)
                        {
                            //引用详情界面加载委托
                            MainManager.Instance.mainDetailManager.reqLensMainDetail();
                        }
                        else if (ClassificationItemTypeManager == ClassificationTypeManager.NursingSupplies)
                        {
                            //引用详情界面加载委托
                            MainManager.Instance.mainDetailManager.reqNursingSuppliesMainDetail();
                        }
                    }
                    //设置滚动条的标记位置
                    MainManager.Instance.mainUIManager.CommodityPanel_1.GetComponent<LoopCommodityController>().selectIndex = CommodityEntity.entity_index;

                }
            }
            catch (Exception e)
            {
                // Logs the full exception text, which includes its stack trace. The click is
                // abandoned from the failing step on.
                Debug.Log("报错了：" + e.ToString());
            }
        }
    }


    /* .../////////////////////////////////////////////......委托载入图像方法....../////////////////////////////////////////////.../* */
    public void CommodityItemVoid()
    {
        // Fills the cell from CommodityEntity. It starts the thumbnail load, sets the status icons
        // and badge, writes the title and shrinks its font until it fits, then writes the price.
        // Call it after assigning the classification and entity; with the classification None
        // nothing happens.
        if (ClassificationItemTypeManager != ClassificationTypeManager.None)
        {
            // Each fill gets a fresh retry budget, whatever failures a previous fill had.
            LoadItemImageInt = 3;
            // Stops the earlier load so it cannot finish later and overwrite the texture.
            if (loadItemImageCoroutine != null)
            {
                StopCoroutine(loadItemImageCoroutine);
            }
            // The new handle replaces the old one, so the next fill can stop this attempt or any
            // retry it starts.
            loadItemImageCoroutine = StartCoroutine(LoadItemImage());

            // The coroutine was started above and ends at once if the entity is null. In that case
            // the title and price are left unchanged.
            if (CommodityEntity != null)
            {
                // Icons and title are updated only when both the title string and the title label
                // exist; the price block below runs either way.
                if (CommodityEntity.first_title != null && MainTitle != null)
                {
                    // All three icons are hidden first, so a refill starts clean before the
                    // conditions below turn some of them back on.
                    if (Maraer_icon_rt.gameObject.activeSelf)
                    {
                        Maraer_icon_rt.gameObject.SetActive(false);
                    }
                    if (remai_icon.activeSelf)
                    {
                        remai_icon.SetActive(false);
                    }
                    if (xunicangku_icon.activeSelf)
                    {
                        xunicangku_icon.SetActive(false);
                    }
                    // The hot icon depends only on is_hot, in every system.
                    if (CommodityEntity.is_hot)
                    {
                        remai_icon.SetActive(true);
                    }
                    // In the two TARSIER systems the badge is shown for LEGACY, TARSIER_TRUE and
                    // TARSIER_FALSE entities. Other entity system types fall to the last else,
                    // which can show only the virtual icon.
                    if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A | MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
                    {
                        // LEGACY entities can show both the virtual icon and the mail-goods badge.
                        if (CommodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.LEGACY)
                        {
                            if (CommodityEntity.is_virtual)
                            {
                                xunicangku_icon.SetActive(true);
                            }
                            // Badge shown before its texture is chosen by language.
                            Maraer_icon_rt.gameObject.SetActive(true);
                            if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                            {
                                //寄件商品
                                Maraer_icon_rt.texture = mailgoods_ch;
                            }
                            else
                            {
                                //寄件商品
                                Maraer_icon_rt.texture = mailgoods_en;
                            }
                            // Trim removes leading and trailing whitespace, and Replace deletes
                            // every remaining space character. For example, " Round  Frame 01 "
                            // becomes "RoundFrame01". Other whitespace inside the title, such as
                            // tabs, is kept.
                            MainTitle.text = CommodityEntity.first_title.Trim().Replace(" ", string.Empty);
                        }
                        else if (CommodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE)
                        {
                            // TARSIER_TRUE entities get the in-stock badge and never the virtual
                            // icon.
                            Maraer_icon_rt.gameObject.SetActive(true);
                            if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                            {
                                //价格-仅现货-有色标
                                Maraer_icon_rt.texture = instock_ch;
                            }
                            else
                            {
                                //价格-仅现货-有色标
                                Maraer_icon_rt.texture = instock_en;
                            }
                            MainTitle.text = CommodityEntity.first_title.Trim().Replace(" ", string.Empty);
                        }
                        else if (CommodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_FALSE)
                        {
                            // TARSIER_FALSE entities get the sold-out badge under TARSIER_A and
                            // the mail-goods badge under TARSIER_B, also without the virtual icon.
                            Maraer_icon_rt.gameObject.SetActive(true);
                            if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A)
                            {
                                if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                {
                                    //缺货补货
                                    Maraer_icon_rt.texture = soldout_ch;
                                }
                                else
                                {
                                    //缺货补货
                                    Maraer_icon_rt.texture = soldout_en;
                                }
                                // Each branch writes the same normalized title, so every path
                                // through this block sets it.
                                MainTitle.text = CommodityEntity.first_title.Trim().Replace(" ", string.Empty);
                            }
                            else
                            {
                                if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                {
                                    //寄件商品
                                    Maraer_icon_rt.texture = mailgoods_ch;
                                }
                                else
                                {
                                    //寄件商品
                                    Maraer_icon_rt.texture = mailgoods_en;
                                }
                                MainTitle.text = CommodityEntity.first_title.Trim().Replace(" ", string.Empty);
                            }
                        }
                        else
                        {
                            // Entity system types outside the three handled ones show no badge,
                            // only the virtual icon when is_virtual is set.
                            if (CommodityEntity.is_virtual)
                            {
                                xunicangku_icon.SetActive(true);
                            }
                            MainTitle.text = CommodityEntity.first_title.Trim().Replace(" ", string.Empty);
                        }
                    }
                    else
                    {
                        // Outside the TARSIER systems no badge is shown; only the hot and virtual
                        // icons apply.
                        if (CommodityEntity.is_virtual)
                        {
                            xunicangku_icon.SetActive(true);
                        }
                        MainTitle.text = CommodityEntity.first_title.Trim().Replace(" ", string.Empty);
                    }
                    // Shrinks the font one step at a time from its original size until the
                    // preferred height fits under the rect height, stopping at size 1.
                    if (mainTitleFontSize == 0)
                    {
                        // Read once, before any shrinking, so it keeps the size the label had
                        // before the first fit.
                        mainTitleFontSize = MainTitle.fontSize;
                    }
                    // Every fill starts from the recorded size; without this, a cell whose last
                    // title was long would keep a smaller font for a short one. Example: with 28
                    // recorded and a title that first fits at 24, the loop steps 28, 27, 26, 25
                    // and stops at 24.
                    MainTitle.fontSize = mainTitleFontSize;
                    while (true)
                    {
                        // The limit is sizeDelta.y, which equals the label's height only when its
                        // vertical anchors coincide. preferredHeight is measured again after each
                        // font change.
                        if (MainTitle.preferredHeight < MainTitle.GetComponent<RectTransform>().sizeDelta.y || MainTitle.fontSize <= 1)
                        {
                            break;
                        }
                        // One point smaller per pass.
                        MainTitle.fontSize -= 1;
                    }
                }

                // Prices are strings, and "-1" marks a missing value. The comparison is exact, so
                // "-1.00" would be shown as a price. Example: promotion "-1" with sale "259.00"
                // shows 259.00, while promotion "199.00" shows 199.00 whatever the sale price.
                if (CommodityEntity.promotion_sale_price == "-1")
                {
                    if (CommodityEntity.sale_price != "-1")
                    {
                        if (MainPrite != null)
                        {
                            // Rich text sets only the currency sign to size 30; the number uses
                            // the label's own size.
                            MainPrite.text = "<size='30'>￥</size>" + CommodityEntity.sale_price;
                        }
                    }
                    else
                    {
                        if (MainPrite != null)
                        {
                            // Both prices are "-1", so a fixed placeholder amount is shown.
                            MainPrite.text = "<size='30'>￥</size>100000.00";
                        }
                    }
                }
                else
                {
                    if (MainPrite != null)
                    {
                        // A promotion price other than "-1" is shown instead of the sale price.
                        MainPrite.text = "<size='30'>￥</size>" + CommodityEntity.promotion_sale_price;
                    }
                }
            }
        }
    }


    /// <summary>
    /// 加载委托图片
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadItemImage()
    {
        // Loads the thumbnail for ItemImage. It reads from the local cache when a file for the URL
        // exists; otherwise it downloads the image and saves it to the cache as PNG. A failed
        // attempt starts a new run of this coroutine while the retry budget lasts, then falls back
        // to MainManager's default item texture.
        string www_url = string.Empty;
        if (ClassificationItemTypeManager != ClassificationTypeManager.None)
        {
            if (CommodityEntity != null)
            {
                // thumb_img is the only image source read here.
                www_url = CommodityEntity.thumb_img;
            }
            else
            {
                // No entity: the coroutine ends without touching the image or the retry budget.
                yield break;
            }
        }
        else
        {
            yield break;
        }
        // Rejects null, empty, whitespace-only and the literal text "null" in any letter case,
        // compared after trimming. For example, " NULL " ends the coroutine with ItemImage
        // unchanged and no retry.
        if (www_url == null || (www_url != null && (www_url.Trim() == string.Empty || string.Equals(www_url.Trim(), "null", StringComparison.CurrentCultureIgnoreCase))))
        {
            yield break;
        }

        bool IsCache = false;
        WWW www = null;

        // The cache file name is EncryptForMD5 of the URL with everything from the first '?'
        // removed, so two URLs that differ only in their query string share one file. The check is
        // repeated on every attempt, including retries.
        if (!File.Exists(MainManager.Instance.resourceManager.CacheDataPath + MainManager.Instance.resourceManager.EncryptForMD5(www_url.Split('?')[0])))
        {
            IsCache = false;
            // Not cached: the full URL, query string included, is requested from the network.
            www = new WWW(www_url);
        }
        else
        {
            IsCache = true;
            // An existing cache file is read through WWW with a file URL, so both sources go
            // through the same code after the yield.
            www = new WWW("file:///" + MainManager.Instance.resourceManager.CacheDataPath + MainManager.Instance.resourceManager.EncryptForMD5(www_url.Split('?')[0]));
        }

        // Suspends until the request finishes; CommodityItemVoid can stop the coroutine during
        // this wait.
        yield return www;
        if (www.isDone)
        {
            // A null error string means the request succeeded.
            if (www.error == null)
            {
                Texture2D texture = www.texture;
                ItemImage.texture = null;
                ItemImage.texture = (Texture)texture;
                // The previous thumbnail is destroyed only after ItemImage points at the new one,
                // and only if it is a different object, so repeated fills do not keep earlier
                // textures alive. Comparison previews hold their own copies and are not affected.
                if (loadedItemTexture != null && loadedItemTexture != texture)
                {
                    Destroy(loadedItemTexture);
                }
                loadedItemTexture = texture;
                // Only network results are written. The file holds PNG bytes re-encoded from the
                // decoded texture, whatever format the server sent.
                if (!IsCache)
                {
                    byte[] pngData = texture.EncodeToPNG();
                    // Written under the same path the existence check uses, so the next load of
                    // this URL reads the file.
                    File.WriteAllBytes(MainManager.Instance.resourceManager.CacheDataPath + MainManager.Instance.resourceManager.EncryptForMD5(www_url.Split('?')[0]), pngData);
                }
                HasItemImage = true;
                // Releases the request; the texture stays referenced by ItemImage and
                // loadedItemTexture.
                www.Dispose();
                texture = null;
            }
            else
            {
                // Retry trace: budget 3, failure, retry, budget 2; failure, retry, 1; failure,
                // retry, 0; failure, default texture, budget -1. That makes four attempts, and
                // each retry's handle replaces the stored one.
                if (LoadItemImageInt > 0)
                {
                    loadItemImageCoroutine = StartCoroutine(LoadItemImage());
                }
                else
                {
                    // Budget exhausted: the shared default texture is shown, and loadedItemTexture
                    // keeps the last thumbnail this cell loaded.
                    ItemImage.texture = (Texture)MainManager.Instance.mainUIManager.CommodityItemDefaultTexture;
                }
                // StartCoroutine runs the new attempt only up to its yield on the request, so this
                // decrement happens before that attempt checks the budget.
                LoadItemImageInt--;
            }
        }
    }


    /// <summary>
    /// 点击委托委托+
    /// </summary>
    /// <param name="itemList"></param>
    private void doCilckCommodityEvent(List<string[]> itemList)
    {
        // Applies a selection broadcast to this cell. A null list resets the mask to normal.
        // Otherwise the first entry that exactly matches this cell's type code, product_id and
        // entity_index selects it and stops the scan. If nothing matches and the last entry
        // carries this cell's type code, the mask returns to normal; if the last entry has another
        // code, the mask stays as it was.
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                string[] strArray = itemList[i];
                // An entry without exactly three fields sets normal, but the scan goes on, so a
                // later exact match can still select this cell.
                if (strArray.Length == 3)
                {
                    if (ClassificationItemTypeManager != ClassificationTypeManager.None)
                    {
                        // Compares strings: this cell's classification as an integer in text, the
                        // product id, and the list index in text. Example: a cell whose
                        // classification casts to 0, with product "Y" at index 9, matches
                        // ["0","Y","9"].
                        if (strArray[0] == ((int)ClassificationItemTypeManager).ToString() && strArray[1] == CommodityEntity.product_id && strArray[2] == CommodityEntity.entity_index.ToString())
                        {
                            set_SelectMaskSprite_Select();
                            // The first exact match ends the scan, so later entries cannot reset
                            // the mask.
                            break;
                        }
                        else if (i == itemList.Count - 1 && strArray[0] == ((int)ClassificationItemTypeManager).ToString())
                        {
                            // Example list ["0","A","5"], ["0","B","7"]: a code-0 cell with
                            // product "C" finds no match, reaches the last entry with its own code
                            // and turns normal. A code-1 cell is left as it was.
                            set_SelectMaskSprite_Normal();
                        }
                    }
                    else
                    {
                        // A cell with classification None has no entity to compare and turns
                        // normal only on an entry carrying None's integer code.
                        if (strArray[0] == ((int)ClassificationItemTypeManager).ToString())
                        {
                            set_SelectMaskSprite_Normal();
                        }
                    }
                }
                else
                {
                    // A malformed entry turns this cell normal.
                    set_SelectMaskSprite_Normal();
                }
            }
        }
        else
        {
            // In this class a null broadcast is always followed at once by a list, so every cell
            // is reset before the new selection applies.
            set_SelectMaskSprite_Normal();
        }
    }

    /// <summary>
    /// 设置遮罩为Normal
    /// </summary>
    public void set_SelectMaskSprite_Normal()
    {
        // Both references must be assigned; otherwise the sprite is left unchanged.
        if (SelectMaskImage != null && SelectMaskSprite_Normal != null)
        {
            SelectMaskImage.sprite = SelectMaskSprite_Normal;
        }
    }

    /// <summary>
    /// 设置遮罩为Select
    /// </summary>
    public void set_SelectMaskSprite_Select()
    {
        // Same guard for the selected sprite.
        if (SelectMaskImage != null && SelectMaskSprite_Select != null)
        {
            SelectMaskImage.sprite = SelectMaskSprite_Select;
        }
    }

    /// <summary>
    /// 通过Get2DImagePath载入2D_Image
    /// </summary>
    private void doDownload2DImageOfTryForQuarivik()
    {
        // Shows the 2D try-on overlay on a glasses cell whose model info has at least one 2D image
        // URL. The captured photo is shown at once; the frame image is downloaded and placed by
        // reqInstanceTry2dImage when it arrives. Other classifications ignore the event.
        if (ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
        {
            CommodityEntity_Myopiaglasses commodityEntity_Myopiaglasses = (CommodityEntity as CommodityEntity_Myopiaglasses);
            // modelInfoManager is checked for null here, as in the click path.
            if (commodityEntity_Myopiaglasses != null && commodityEntity_Myopiaglasses.modelInfoManager != null && commodityEntity_Myopiaglasses.modelInfoManager.model_20d_url != null && commodityEntity_Myopiaglasses.modelInfoManager.model_20d_url.Count > 0)
            {
                // Both overlay objects are required; without them nothing is shown or downloaded.
                if (Try2DImage != null && G2D != null)
                {
                    Try2DImage.SetActive(true);
                    // The photo appears before the download completes, and the frame is laid on
                    // top later.
                    Try2DImage.GetComponent<RawImage>().texture = MainManager.Instance.CaptureImgae;
                    G2D.SetActive(true);
                    // Recorded so the remove event hides this overlay.
                    show2DImage = true;
                    // Only the first 2D URL is used; the last two arguments are passed to
                    // reqDownloadImage as they stand.
                    MainManager.Instance.resourceManager.reqDownloadImage(commodityEntity_Myopiaglasses.modelInfoManager.model_20d_url[0], (texture) => {  reqInstanceTry2dImage(texture); }, false, 8);
                }
            }
        }
        else if (ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
        {
            // GlassesType1 uses the same steps with its own entity class.
            CommodityEntity_Sunglasses commodityEntity_Sunglasses = (CommodityEntity as CommodityEntity_Sunglasses);
            if (commodityEntity_Sunglasses != null && commodityEntity_Sunglasses.modelInfoManager != null && commodityEntity_Sunglasses.modelInfoManager.model_20d_url != null && commodityEntity_Sunglasses.modelInfoManager.model_20d_url.Count > 0)
            {
                if (Try2DImage != null && G2D != null)
                {
                    Try2DImage.SetActive(true);
                    Try2DImage.GetComponent<RawImage>().texture = MainManager.Instance.CaptureImgae;
                    G2D.SetActive(true);
                    show2DImage = true;
                    MainManager.Instance.resourceManager.reqDownloadImage(commodityEntity_Sunglasses.modelInfoManager.model_20d_url[0], (texture) => { reqInstanceTry2dImage(texture); }, false, 8);
                }
            }
        }

        // A separate if, but it tests the same field against a different value, so at most one of
        // the three blocks runs.
        if (ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
        {
            CommodityEntity_Functionalglasses commodityEntity_Functionalglasses = (CommodityEntity as CommodityEntity_Functionalglasses);
            if (commodityEntity_Functionalglasses != null && commodityEntity_Functionalglasses.modelInfoManager != null && commodityEntity_Functionalglasses.modelInfoManager.model_20d_url != null && commodityEntity_Functionalglasses.modelInfoManager.model_20d_url.Count > 0)
            {
                if (Try2DImage != null && G2D != null)
                {
                    Try2DImage.SetActive(true);
                    Try2DImage.GetComponent<RawImage>().texture = MainManager.Instance.CaptureImgae;
                    G2D.SetActive(true);
                    show2DImage = true;
                    MainManager.Instance.resourceManager.reqDownloadImage(commodityEntity_Functionalglasses.modelInfoManager.model_20d_url[0], (texture) => { reqInstanceTry2dImage(texture); }, false, 8);
                }
            }
        }
    }


    /// <summary>
    /// Sizes the overlay and places the frame image over the eyes. The overlay's short side is 220
    /// units and its long side follows the capture's aspect ratio. Eye centres from the capture are
    /// scaled into it, and the frame is centred between them, sized from their distance and rotated
    /// to their slope.
    /// </summary>
    private void reqInstanceTry2dImage(Texture texture)
    {
        // A null texture, such as from a failed download, leaves only the photo showing.
        if (texture != null)
        {
            float screenWidth = MainManager.Instance.CaptureScale.x;
            float screenHeigh = MainManager.Instance.CaptureScale.y;

            float outputDtdWidth = 220;
            float outputDtdHeigh = 220;

            // Example: a 720 by 1280 capture is taller than wide, so the overlay becomes 220 by
            // 220 × 1280 / 720, about 391.1. A 1280 by 720 capture gives about 391.1 by 220.
            if (screenWidth <= screenHeigh)
            {
                outputDtdWidth = 220;
                outputDtdHeigh = 220 * (screenHeigh / screenWidth);
                Try2DImage.GetComponent<RectTransform>().sizeDelta = new Vector2(outputDtdWidth, outputDtdHeigh);
            }
            else
            {
                outputDtdWidth = 220 * (screenWidth / screenHeigh);
                outputDtdHeigh = 220;
                Try2DImage.GetComponent<RectTransform>().sizeDelta = new Vector2(outputDtdWidth, outputDtdHeigh);
            }

            // Each eye coordinate is scaled by overlay size over capture size. Continuing the 720
            // by 1280 example with the left eye at (300, 600): x becomes 300 × 220 / 720 ≈ 91.7.
            float ps_lx = MainManager.Instance.left_eye_center.x;
            ps_lx = (ps_lx * outputDtdWidth) / screenWidth;
            // The 5 is added in capture units before scaling and moves both eye points equally
            // along y. For the example, (600 + 5) × 391.1 / 1280 ≈ 184.9.
            float ps_ly = MainManager.Instance.left_eye_center.y + 5;
            ps_ly = (ps_ly * outputDtdHeigh) / screenHeigh;

            // With the right eye at (420, 600), the example gives x ≈ 128.3 and y ≈ 184.9.
            float ps_rx = MainManager.Instance.right_eye_center.x;
            ps_rx = (ps_rx * outputDtdWidth) / screenWidth;
            float ps_ry = MainManager.Instance.right_eye_center.y + 5;
            ps_ry = (ps_ry * outputDtdHeigh) / screenHeigh;

            // Centre between the eyes: x ≈ 110.0 in the example.
            float control_x = (ps_rx + ps_lx) / 2;
            // Negated, so larger capture y values give more negative anchored y; the example gives
            // about -184.9.
            float control_y = -1 * (ps_ry + ps_ly) / 2;


            // Frame width is twice the horizontal eye distance in overlay units: (128.3 − 91.7) ×
            // 2 ≈ 73.3 in the example. It is the right eye's x minus the left eye's, so its sign
            // follows which eye has the larger x.
            float rateWidth = (ps_rx - ps_lx) * 2;
            G2D.GetComponent<RawImage>().texture = texture;
            G2D.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(control_x, control_y, 0);
            // Height keeps the texture's aspect ratio. A 400 by 160 frame image gives 73.3 × 160 /
            // 400 ≈ 29.3.
            float rateHeigh = (rateWidth * texture.height) / texture.width;

            // Both sides are enlarged by 8 percent, about 79.2 by 31.7 in the example.
            G2D.GetComponent<RectTransform>().sizeDelta = new Vector2(rateWidth * 1.08f, rateHeigh * 1.08f);

            // The angle uses the raw capture coordinates. The overlay keeps the capture's aspect
            // ratio, so both axes scale by the same factor and the slope matches the scaled
            // points.
            G2D.GetComponent<RectTransform>().localRotation = Quaternion.Euler(
                new Vector3(0, 0,
                getAngle(MainManager.Instance.left_eye_center.x, MainManager.Instance.left_eye_center.y, MainManager.Instance.right_eye_center.x, MainManager.Instance.right_eye_center.y)
                )); //绕z轴旋转
        }
    }

    /// <summary>
    /// Returns the slope between two points in whole degrees, from -90 to 90. It is positive when
    /// the first point's y is larger, negative when smaller, and zero when the y values are equal.
    /// </summary>
    private float getAngle(float x1, float y1, float x2, float y2)
    {
        // Only magnitudes are used here; the sign comes back at the end from y1 − y2.
        float dx = Mathf.Abs(x1 - x2);
        float dy = Mathf.Abs(y1 - y2);
        double angle;
        // This holds the distance between the points, which is the hypotenuse for the arcsine
        // below.
        angle = Mathf.Sqrt(dx * dx + dy * dy);
        // Arcsine of dy over distance, converted from radians with 180 / 3.1415926, then rounded.
        // Example: (300, 600) and (420, 610) give dx 120, dy 10, distance ≈ 120.42 and
        // asin(0.0830) ≈ 4.76 degrees. Since y1 − y2 is negative, the result is -5.
        return Mathf.Round(((y1 - y2 > 0 ? 1 : -1) * (Mathf.Asin(dy / ((float)angle)) / 3.1415926f * 180))); 
    }

    /// <summary>
    /// 执行清除方法
    /// </summary>
    private void doRemove2DImageOfTryForQuarivik()
    {
        // Hides the overlay on the remove event, but only on cells that have shown it at some
        // point.
        if (show2DImage)
        {
            if (Try2DImage != null && G2D != null)
            {
                // G2D is hidden before the photo behind it.
                G2D.SetActive(false);
                Try2DImage.SetActive(false);
            }
        }
    }

    /// <summary>
    /// doContrastToOneTryCilck
    /// </summary>
    private void doContrastToOneTryCilck(ClassificationTypeManager type, string str)
    {
        // Replays a click when asked by product id. The type argument only has to be one of the
        // three glasses classifications and is not compared with this cell's own. Any cell whose
        // entity has that product id replays, and CilckItemEventTrigger then follows the cell's
        // own classification.
        if (type == ClassificationTypeManager.GlassesType0 || type == ClassificationTypeManager.GlassesType1 || type == ClassificationTypeManager.GlassesType2)
        {
            // A cell without an entity is skipped.
            if (CommodityEntity != null && CommodityEntity.product_id == str)
            {
                // The replay passes the same guards as a button click, including the duplicate and
                // full-list checks in comparison mode.
                CilckItemEventTrigger();
            }
        }
    }
}
