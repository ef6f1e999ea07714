/*
 * Runs the side-by-side comparison mode of a product try-on view, where up to four slots each hold
 * a tried product, its spawned model objects, a preview image and a count label.
 * DoTryForContrast_func enters or leaves the mode depending on MainManager.Instance.TryTypeState.
 * It resets slot images, counters and slot data through the shared
 * MainManager.Instance.tryManager, and switches split screen through splitScreenManager. Each
 * Del_MoreTry method empties one slot, sends null through
 * EventController.Instance.reqCilckCommodityItem, then sends a list of type-code and product-id
 * pairs rebuilt from the slots still filled. Slot state lives on tryManager, not on this
 * component, so these methods and any other code that fills the slots work on the same fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TryForContrastController : MonoBehaviour
{
    /// <summary>
    /// Panel that hosts the comparison slots. When it is null, DoTryForContrast_func skips
    /// collapsing, expanding and the slot image resets, but still clears tryManager slot data and
    /// switches split screen.
    /// </summary>
    public OpenContrastPanelCtrl ContrastMainPanel;
    /// <summary>
    /// Slot containers 1 to 4, each followed by the RawImage that shows that slot's preview. Slot N
    /// here lines up with TryModel_N, TryModel_N_List, TryModel_N_Data and TryModel_N_Number on
    /// tryManager, and the Del_MoreTry_N methods rely on that pairing.
    /// </summary>
    public GameObject            MoreTry_1;
    public RawImage              MoreTry_1_RawImage;
    public GameObject            MoreTry_2;
    public RawImage              MoreTry_2_RawImage;
    public GameObject            MoreTry_3;
    public RawImage              MoreTry_3_RawImage;
    public GameObject            MoreTry_4;
    public RawImage              MoreTry_4_RawImage;
    /// <summary>
    /// Placeholder texture written into a slot's RawImage whenever that slot is reset, both when
    /// comparison is entered and in each Del_MoreTry method.
    /// </summary>
    public Texture               MoreTry_init_RawImage;
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// 执行对比试戴
    /// </summary>
    /// <param name="isDoCheck">是否执行检测</param>
    public void DoTryForContrast_func(bool isDoCheck)
    {
        // isDoCheck only decides whether the other try modes are shut off first; the
        // enter-or-leave switch below runs whether it is true or false.
        if (isDoCheck)
        {
            //关闭其他模式           
            if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
            {
                // The 2D request is sent only when 2D is the current TryTypeMode, so nothing is
                // sent while another mode is active.
                EventController.Instance.reqTryFor2D(false, false);
            }

            // This check is separate from the 2D check above, so a single call can shut off both
            // modes.
            if (MainManager.Instance.IsTryForQuarivik)
            {
                EventController.Instance.reqTryForQuarivik(false, false);
            }
        }
        // Taking the OneTry branch means comparison is being left; every other state means it is
        // being entered. The same method serves both directions, so the state must already be
        // updated by the caller before this runs.
        if (MainManager.Instance.TryTypeState == TryTypeManager.OneTry)
        {
            // Leaving comparison: the panel is collapsed before it is deactivated, and the
            // selection box and the slot 2 to 4 counters are hidden. Slot 1's counter is not
            // touched on this path.
            if (ContrastMainPanel != null)
            {
                ContrastMainPanel.CollapsePanel();
                ContrastMainPanel.gameObject.SetActive(false);
            }
            if (MainManager.Instance.tryManager.MoreTry_SelectBox != null)
            {
                MainManager.Instance.tryManager.MoreTry_SelectBox.gameObject.SetActive(false);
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
            // Split screen is turned off before any product is handed back to single try in the
            // branches below.
            MainManager.Instance.splitScreenManager.reqSplitScreenForFalse();
            //判断当前是否有正在体验的数据，有则只加载当前数据
            if (MainManager.Instance.tryManager.current_select_index == 2 && MainManager.Instance.tryManager.TryModel_2_Data != null)
            {
                // The first branch whose condition holds picks the slot whose product is kept.
                // Index 2, 3 or 4 picks that slot only when its data is set; otherwise the final
                // else uses slot 1. Example: index 3 with TryModel_3_Data null skips the slot 3
                // branch and ends up re-sending slot 1's product. Each branch resets the index to
                // 0 before sending.
                MainManager.Instance.tryManager.current_select_index = 0;
                // The product is re-sent only when the slot's own classification and MainManager's
                // classification_commodityEntityType are both one of EyeglassFrameType,
                // GlassesType1 or GlassesType2. If either is another type, nothing is sent and no
                // other slot is tried instead.
                if (MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType || MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1 || MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                {
                    if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.EyeglassFrameType|| MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1 || MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2)
                    {
                        // product_id is read through CommodityEntity, so slot data of these
                        // classifications must carry a non-null CommodityEntity, or this line
                        // throws.
                        EventController.Instance.reqContrastToOneTryCilck(MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager, MainManager.Instance.tryManager.TryModel_2_Data.CommodityEntity.product_id);
                    }
                }
            }
            else if (MainManager.Instance.tryManager.current_select_index == 3 && MainManager.Instance.tryManager.TryModel_3_Data != null)
            {
                // Same two-level classification gate as slot 2, applied to slot 3's data and
                // product.
                MainManager.Instance.tryManager.current_select_index = 0;
                if (MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType || MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1 || MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                {
                    if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.EyeglassFrameType || MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1 || MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2)
                    {
                        EventController.Instance.reqContrastToOneTryCilck(MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager, MainManager.Instance.tryManager.TryModel_3_Data.CommodityEntity.product_id);
                    }
                }
            }
            else if (MainManager.Instance.tryManager.current_select_index == 4 && MainManager.Instance.tryManager.TryModel_4_Data != null)
            {
                // Same two-level classification gate, applied to slot 4's data and product.
                MainManager.Instance.tryManager.current_select_index = 0;
                if (MainManager.Instance.tryManager.TryModel_4_Data.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType || MainManager.Instance.tryManager.TryModel_4_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1 || MainManager.Instance.tryManager.TryModel_4_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                {
                    if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.EyeglassFrameType || MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1 || MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2)
                    {
                        EventController.Instance.reqContrastToOneTryCilck(MainManager.Instance.tryManager.TryModel_4_Data.ClassificationItemTypeManager, MainManager.Instance.tryManager.TryModel_4_Data.CommodityEntity.product_id);
                    }
                }
            }
            else
            {
                // Reached for index 0 or 1, for any other index, or when the chosen slot 2 to 4
                // has no data. Slot 1's product is then re-sent if slot 1 has data and passes the
                // same classification gate.
                MainManager.Instance.tryManager.current_select_index = 0;
                if (MainManager.Instance.tryManager.TryModel_1_Data != null)
                {
                    if (MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType || MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1 || MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                    {
                        if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.EyeglassFrameType || MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1 || MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2)
                        {
                            EventController.Instance.reqContrastToOneTryCilck(MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager, MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity.product_id);
                        }
                    }
                }
            }
            MainManager.Instance.tryManager.current_select_index = 0;
            // Slots 2 to 4 are emptied from here on. Slot 1's TryModel_1 and TryModel_1_List are
            // left untouched, so slot 1's model objects stay in place after comparison ends.
            MainManager.Instance.tryManager.TryModel_2 = null;
            if (MainManager.Instance.tryManager.TryModel_2_List != null)
            {
                // DestroyImmediate removes each model object at once instead of at the end of the
                // frame. Each list entry is then nulled and the list cleared, leaving it empty but
                // still allocated. Each entry must be non-null, since .gameObject is read on it.
                for (int i = 0; i < MainManager.Instance.tryManager.TryModel_2_List.Count; i++)
                {
                    DestroyImmediate(MainManager.Instance.tryManager.TryModel_2_List[i].gameObject);
                    MainManager.Instance.tryManager.TryModel_2_List[i] = null;
                }
                MainManager.Instance.tryManager.TryModel_2_List.Clear();
            }

            MainManager.Instance.tryManager.TryModel_3 = null;
            if (MainManager.Instance.tryManager.TryModel_3_List != null)
            {
                for (int i = 0; i < MainManager.Instance.tryManager.TryModel_3_List.Count; i++)
                {
                    DestroyImmediate(MainManager.Instance.tryManager.TryModel_3_List[i].gameObject);
                    MainManager.Instance.tryManager.TryModel_3_List[i] = null;
                }
                MainManager.Instance.tryManager.TryModel_3_List.Clear();
            }

            MainManager.Instance.tryManager.TryModel_4 = null;
            if (MainManager.Instance.tryManager.TryModel_4_List != null)
            {
                for (int i = 0; i < MainManager.Instance.tryManager.TryModel_4_List.Count; i++)
                {
                    DestroyImmediate(MainManager.Instance.tryManager.TryModel_4_List[i].gameObject);
                    MainManager.Instance.tryManager.TryModel_4_List[i] = null;
                }
                MainManager.Instance.tryManager.TryModel_4_List.Clear();
            }

            // All four data fields are cleared, slot 1 included. Any product to be kept was
            // already sent above, so it is no longer tracked as slot data after this.
            MainManager.Instance.tryManager.TryModel_1_Data = null;
            MainManager.Instance.tryManager.TryModel_2_Data = null;
            MainManager.Instance.tryManager.TryModel_3_Data = null;
            MainManager.Instance.tryManager.TryModel_4_Data = null;
        }
        else
        {
            // Entering comparison: the detail panel is closed only in Main_style_true, only when
            // the panel exists, and only when its isOpen flag is set.
            if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen)
            {
                MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
            }
            if (ContrastMainPanel != null)
            {
                // The panel is activated before ExpandPanel is called on it.
                ContrastMainPanel.gameObject.SetActive(true);
                ContrastMainPanel.ExpandPanel();
                // Each slot is shown and given the placeholder texture, and all four are hidden
                // again afterwards. They start hidden, with a reset image ready for when a slot is
                // shown later.
                MoreTry_1.SetActive(true);
                MoreTry_1_RawImage.texture = MoreTry_init_RawImage;
                MoreTry_2.SetActive(true);
                MoreTry_2_RawImage.texture = MoreTry_init_RawImage;
                MoreTry_3.SetActive(true);
                MoreTry_3_RawImage.texture = MoreTry_init_RawImage;
                MoreTry_4.SetActive(true);
                MoreTry_4_RawImage.texture = MoreTry_init_RawImage;

                MoreTry_1.SetActive(false);
                MoreTry_2.SetActive(false);
                MoreTry_3.SetActive(false);
                MoreTry_4.SetActive(false);
            }
            // History is cleared through tryManager, and null is sent as the clicked-item list,
            // before the selection index, counters and slot data are reset.
            MainManager.Instance.tryManager.reqHistoryModelClear();
            EventController.Instance.reqCilckCommodityItem(null);
            MainManager.Instance.tryManager.current_select_index = 0;
            // Unlike the exit path, all four counters are handled here, slot 1 included. Each one
            // that exists is shown with 0/0.
            if (MainManager.Instance.tryManager.TryModel_1_Number != null)
            {
                MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
                MainManager.Instance.tryManager.TryModel_1_Number.text = "0/0";
            }

            if (MainManager.Instance.tryManager.TryModel_2_Number != null)
            {
                MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(true);
                MainManager.Instance.tryManager.TryModel_2_Number.text = "0/0";
            }

            if (MainManager.Instance.tryManager.TryModel_3_Number != null)
            {
                MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(true);
                MainManager.Instance.tryManager.TryModel_3_Number.text = "0/0";
            }

            if (MainManager.Instance.tryManager.TryModel_4_Number != null)
            {
                MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(true);
                MainManager.Instance.tryManager.TryModel_4_Number.text = "0/0";
            }

            // Slot data for all four slots is cleared before split screen is turned on as the last
            // step of entering.
            MainManager.Instance.tryManager.TryModel_1_Data = null;
            MainManager.Instance.tryManager.TryModel_2_Data = null;
            MainManager.Instance.tryManager.TryModel_3_Data = null;
            MainManager.Instance.tryManager.TryModel_4_Data = null;

            MainManager.Instance.splitScreenManager.reqSplitScreenForTrue();
        }
    }

    /// <summary>
    /// 删除多戴对比第一个模块的数据，并更新下一个
    /// </summary>
    public void Del_MoreTry_1()
    {
        // Empties slot 1, then re-sends the products of slots 2 to 4. The container is switched
        // on, its image reset to the placeholder, then switched off, so it ends hidden. Each of
        // the three steps is skipped on its own null check, so a missing container or image does
        // not stop the rest.
        if (MoreTry_1 != null)
        {
            MoreTry_1.SetActive(true);
        }
        if (MoreTry_1_RawImage != null && MoreTry_init_RawImage != null)
        {
            MoreTry_1_RawImage.texture = MoreTry_init_RawImage;
        }
        if (MoreTry_1 != null)
        {
            MoreTry_1.SetActive(false);
        }

        // TryModel_1 is dropped, and every object in TryModel_1_List is destroyed at once. The
        // list is emptied but kept; its entries must be non-null because .gameObject is read on
        // each.
        MainManager.Instance.tryManager.TryModel_1 = null;
        if (MainManager.Instance.tryManager.TryModel_1_List != null)
        {
            for (int i = 0; i < MainManager.Instance.tryManager.TryModel_1_List.Count; i++)
            {
                DestroyImmediate(MainManager.Instance.tryManager.TryModel_1_List[i].gameObject);
                MainManager.Instance.tryManager.TryModel_1_List[i] = null;
            }
            MainManager.Instance.tryManager.TryModel_1_List.Clear();
        }
        // Cleared before the rebuild below, so slot 1 cannot appear in the list sent at the end.
        MainManager.Instance.tryManager.TryModel_1_Data = null;
        // The counter stays visible on the empty slot and reads 0/0.
        if (MainManager.Instance.tryManager.TryModel_1_Number != null)
        {
            MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
            MainManager.Instance.tryManager.TryModel_1_Number.text = "0/0";
        }
        // null is sent first, then the rebuilt list at the end, so the receiver gets a clear
        // before the remaining products.
        EventController.Instance.reqCilckCommodityItem(null);
        // Each entry is a two-element array: index 0 holds the classification's integer value as
        // text, index 1 the product_id. Entries follow slot order 2, 3, 4. Example: slot 2 holds a
        // GlassesType1 item, slot 3 is empty and slot 4 holds an EyeglassFrameType item, so the
        // list gets two entries, slot 2's first.
        List<string[]> Try_productType_list = new List<string[]>();
        MoreDataManager Try_Model_2 = MainManager.Instance.tryManager.TryModel_2_Data;
        if (Try_Model_2 != null)
        {
            string[] Try_arr = new string[2];
            // Only the three glasses classifications add an entry. Try_arr is allocated either way
            // and dropped when no branch matches, so a slot of another classification adds
            // nothing.
            if (Try_Model_2.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType)
            {
                // Appending string.Empty leaves the ToString result unchanged.
                Try_arr[0] = ((int)ClassificationTypeManager.EyeglassFrameType).ToString()  + string.Empty;
                // CommodityEntity is dereferenced here, so it must be non-null for slot data of
                // these classifications.
                Try_arr[1] = Try_Model_2.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType1).ToString() + string.Empty;
                Try_arr[1] = Try_Model_2.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType2).ToString() + string.Empty;
                Try_arr[1] = Try_Model_2.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
        }
        MoreDataManager Try_Model_3 = MainManager.Instance.tryManager.TryModel_3_Data;
        if (Try_Model_3 != null)
        {
            string[] Try_arr = new string[2];
            if (Try_Model_3.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.EyeglassFrameType).ToString() + string.Empty;
                Try_arr[1] = Try_Model_3.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType1).ToString() + string.Empty;
                Try_arr[1] = Try_Model_3.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType2).ToString() + string.Empty;
                Try_arr[1] = Try_Model_3.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
        }
        MoreDataManager Try_Model_4 = MainManager.Instance.tryManager.TryModel_4_Data;
        if (Try_Model_4 != null)
        {
            string[] Try_arr = new string[2];
            if (Try_Model_4.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.EyeglassFrameType).ToString() + string.Empty;
                Try_arr[1] = Try_Model_4.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_4.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType1).ToString() + string.Empty;
                Try_arr[1] = Try_Model_4.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_4.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType2).ToString() + string.Empty;
                Try_arr[1] = Try_Model_4.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
        }

        // The list may be empty, for example when slot 1 was the only filled slot, and it is still
        // sent.
        EventController.Instance.reqCilckCommodityItem(Try_productType_list);
    }

    /// <summary>
    /// 删除多戴对比第二个模块的数据，并更新下一个
    /// </summary>
    public void Del_MoreTry_2()
    {
        // Same steps as Del_MoreTry_1, applied to slot 2: hide the container with a reset image,
        // destroy its models, clear its data and show 0/0.
        if (MoreTry_2 != null)
        {
            MoreTry_2.SetActive(true);
        }
        if (MoreTry_2_RawImage != null && MoreTry_init_RawImage != null)
        {
            MoreTry_2_RawImage.texture = MoreTry_init_RawImage;
        }
        if (MoreTry_2 != null)
        {
            MoreTry_2.SetActive(false);
        }

        MainManager.Instance.tryManager.TryModel_2 = null;
        if (MainManager.Instance.tryManager.TryModel_2_List != null)
        {
            for (int i = 0; i < MainManager.Instance.tryManager.TryModel_2_List.Count; i++)
            {
                DestroyImmediate(MainManager.Instance.tryManager.TryModel_2_List[i].gameObject);
                MainManager.Instance.tryManager.TryModel_2_List[i] = null;
            }
            MainManager.Instance.tryManager.TryModel_2_List.Clear();
        }
        // Cleared before the rebuild, so slot 2 is left out of the list sent at the end.
        MainManager.Instance.tryManager.TryModel_2_Data = null;
        if (MainManager.Instance.tryManager.TryModel_2_Number != null)
        {
            MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(true);
            MainManager.Instance.tryManager.TryModel_2_Number.text = "0/0";
        }
        // null is sent first, then the products that remain in slots 1, 3 and 4.
        EventController.Instance.reqCilckCommodityItem(null);
        List<string[]> Try_productType_list = new List<string[]>();

        // Entries follow slot order 1, 3, 4, using the same type-code and product-id pair as
        // Del_MoreTry_1. Example: slot 1 and slot 4 hold glasses items and slot 3 is empty, so the
        // list holds slot 1's entry, then slot 4's.
        MoreDataManager Try_Model_1 = MainManager.Instance.tryManager.TryModel_1_Data;
        if (Try_Model_1 != null)
        {
            string[] Try_arr = new string[2];
            if (Try_Model_1.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.EyeglassFrameType).ToString() + string.Empty;
                Try_arr[1] = Try_Model_1.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType1).ToString() + string.Empty;
                Try_arr[1] = Try_Model_1.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType2).ToString() + string.Empty;
                Try_arr[1] = Try_Model_1.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
        }
        MoreDataManager Try_Model_3 = MainManager.Instance.tryManager.TryModel_3_Data;
        if (Try_Model_3 != null)
        {
            string[] Try_arr = new string[2];
            if (Try_Model_3.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.EyeglassFrameType).ToString() + string.Empty;
                Try_arr[1] = Try_Model_3.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType1).ToString() + string.Empty;
                Try_arr[1] = Try_Model_3.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType2).ToString() + string.Empty;
                Try_arr[1] = Try_Model_3.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
        }
        MoreDataManager Try_Model_4 = MainManager.Instance.tryManager.TryModel_4_Data;
        if (Try_Model_4 != null)
        {
            string[] Try_arr = new string[2];
            if (Try_Model_4.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.EyeglassFrameType).ToString() + string.Empty;
                Try_arr[1] = Try_Model_4.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_4.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType1).ToString() + string.Empty;
                Try_arr[1] = Try_Model_4.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_4.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType2).ToString() + string.Empty;
                Try_arr[1] = Try_Model_4.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
        }

        // The list is sent even when it is empty, that is, when no remaining slot holds one of the
        // three glasses classifications.
        EventController.Instance.reqCilckCommodityItem(Try_productType_list);
    }

    /// <summary>
    /// 删除多戴对比第三个模块的数据，并更新下一个
    /// </summary>
    public void Del_MoreTry_3()
    {
        // Same steps as Del_MoreTry_1, applied to slot 3; each UI step is skipped on its own null
        // check.
        if (MoreTry_3 != null)
        {
            MoreTry_3.SetActive(true);
        }
        if (MoreTry_3_RawImage != null && MoreTry_init_RawImage != null)
        {
            MoreTry_3_RawImage.texture = MoreTry_init_RawImage;
        }
        if (MoreTry_3 != null)
        {
            MoreTry_3.SetActive(false);
        }

        MainManager.Instance.tryManager.TryModel_3 = null;
        if (MainManager.Instance.tryManager.TryModel_3_List != null)
        {
            for (int i = 0; i < MainManager.Instance.tryManager.TryModel_3_List.Count; i++)
            {
                DestroyImmediate(MainManager.Instance.tryManager.TryModel_3_List[i].gameObject);
                MainManager.Instance.tryManager.TryModel_3_List[i] = null;
            }
            MainManager.Instance.tryManager.TryModel_3_List.Clear();
        }
        // Cleared before the rebuild, so slot 3 is left out of the list.
        MainManager.Instance.tryManager.TryModel_3_Data = null;
        if (MainManager.Instance.tryManager.TryModel_3_Number != null)
        {
            MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(true);
            MainManager.Instance.tryManager.TryModel_3_Number.text = "0/0";
        }
        // null is sent first, then the products that remain in slots 1, 2 and 4.
        EventController.Instance.reqCilckCommodityItem(null);
        List<string[]> Try_productType_list = new List<string[]>();

        // Entries follow slot order 1, 2, 4. A slot whose data is null, or whose classification is
        // none of the three glasses types, adds nothing.
        MoreDataManager Try_Model_1 = MainManager.Instance.tryManager.TryModel_1_Data;
        if (Try_Model_1 != null)
        {
            string[] Try_arr = new string[2];
            if (Try_Model_1.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.EyeglassFrameType).ToString() + string.Empty;
                Try_arr[1] = Try_Model_1.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType1).ToString() + string.Empty;
                Try_arr[1] = Try_Model_1.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType2).ToString() + string.Empty;
                Try_arr[1] = Try_Model_1.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
        }
        MoreDataManager Try_Model_2 = MainManager.Instance.tryManager.TryModel_2_Data;
        if (Try_Model_2 != null)
        {
            string[] Try_arr = new string[2];
            if (Try_Model_2.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.EyeglassFrameType).ToString() + string.Empty;
                Try_arr[1] = Try_Model_2.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType1).ToString() + string.Empty;
                Try_arr[1] = Try_Model_2.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType2).ToString() + string.Empty;
                Try_arr[1] = Try_Model_2.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
        }
        MoreDataManager Try_Model_4 = MainManager.Instance.tryManager.TryModel_4_Data;
        if (Try_Model_4 != null)
        {
            string[] Try_arr = new string[2];
            if (Try_Model_4.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.EyeglassFrameType).ToString() + string.Empty;
                Try_arr[1] = Try_Model_4.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_4.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType1).ToString() + string.Empty;
                Try_arr[1] = Try_Model_4.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_4.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType2).ToString() + string.Empty;
                Try_arr[1] = Try_Model_4.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
        }

        // The list is sent even when it is empty.
        EventController.Instance.reqCilckCommodityItem(Try_productType_list);
    }

    /// <summary>
    /// 删除多戴对比第四个模块的数据，并更新下一个
    /// </summary>
    public void Del_MoreTry_4()
    {
        // Same steps as Del_MoreTry_1, applied to slot 4; each UI step is skipped on its own null
        // check.
        if (MoreTry_4 != null)
        {
            MoreTry_4.SetActive(true);
        }
        if (MoreTry_4_RawImage != null && MoreTry_init_RawImage != null)
        {
            MoreTry_4_RawImage.texture = MoreTry_init_RawImage;
        }
        if (MoreTry_4 != null)
        {
            MoreTry_4.SetActive(false);
        }

        MainManager.Instance.tryManager.TryModel_4 = null;
        if (MainManager.Instance.tryManager.TryModel_4_List != null)
        {
            for (int i = 0; i < MainManager.Instance.tryManager.TryModel_4_List.Count; i++)
            {
                DestroyImmediate(MainManager.Instance.tryManager.TryModel_4_List[i].gameObject);
                MainManager.Instance.tryManager.TryModel_4_List[i] = null;
            }
            MainManager.Instance.tryManager.TryModel_4_List.Clear();
        }
        // Cleared before the rebuild, so slot 4 is left out of the list.
        MainManager.Instance.tryManager.TryModel_4_Data = null;
        if (MainManager.Instance.tryManager.TryModel_4_Number != null)
        {
            MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(true);
            MainManager.Instance.tryManager.TryModel_4_Number.text = "0/0";
        }
        // null is sent first, then the products that remain in slots 1, 2 and 3.
        EventController.Instance.reqCilckCommodityItem(null);
        List<string[]> Try_productType_list = new List<string[]>();

        // Entries follow slot order 1, 2, 3. Example: only slot 3 holds a GlassesType2 item, so
        // the list has one entry, that type's integer value as text paired with slot 3's
        // product_id.
        MoreDataManager Try_Model_1 = MainManager.Instance.tryManager.TryModel_1_Data;
        if (Try_Model_1 != null)
        {
            string[] Try_arr = new string[2];
            if (Try_Model_1.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.EyeglassFrameType).ToString() + string.Empty;
                Try_arr[1] = Try_Model_1.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType1).ToString() + string.Empty;
                Try_arr[1] = Try_Model_1.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_1.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType2).ToString() + string.Empty;
                Try_arr[1] = Try_Model_1.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
        }
        MoreDataManager Try_Model_2 = MainManager.Instance.tryManager.TryModel_2_Data;
        if (Try_Model_2 != null)
        {
            string[] Try_arr = new string[2];
            if (Try_Model_2.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.EyeglassFrameType).ToString() + string.Empty;
                Try_arr[1] = Try_Model_2.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType1).ToString() + string.Empty;
                Try_arr[1] = Try_Model_2.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_2.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType2).ToString() + string.Empty;
                Try_arr[1] = Try_Model_2.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
        }
        MoreDataManager Try_Model_3 = MainManager.Instance.tryManager.TryModel_3_Data;
        if (Try_Model_3 != null)
        {
            string[] Try_arr = new string[2];
            if (Try_Model_3.ClassificationItemTypeManager == ClassificationTypeManager.EyeglassFrameType)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.EyeglassFrameType).ToString() + string.Empty;
                Try_arr[1] = Try_Model_3.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType1).ToString() + string.Empty;
                Try_arr[1] = Try_Model_3.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
            else if (Try_Model_3.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
            {
                Try_arr[0] = ((int)ClassificationTypeManager.GlassesType2).ToString() + string.Empty;
                Try_arr[1] = Try_Model_3.CommodityEntity.product_id;
                Try_productType_list.Add(Try_arr);
            }
        }

        // The list is sent even when it is empty.
        EventController.Instance.reqCilckCommodityItem(Try_productType_list);
    }

    /// <summary>
    /// 移除对比效果
    /// </summary>
    public void RemoveMoreTry()
    {
        // Only asks EventController to turn comparison off, passing both flags as false. This
        // method changes no slot state itself.
        EventController.Instance.reqTryForContrast(false, false);
    }
    
}
