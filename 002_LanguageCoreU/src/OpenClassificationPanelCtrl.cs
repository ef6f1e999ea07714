/*
 * A side panel whose width switches between a closed width (OpenFromVector3.x) and an open width
 * (OpenToVector3.x), driven by clicks and drags on OpenButton. Opening shows ClassificationPanel2
 * and the objects in OpenStatetoHideObjectArray. It also calls
 * EventController.Instance.reqUpdateClassificationItem and rebuilds the Filter_Temp entry of
 * MainManager.Instance.CommodityFilter from the filter that matches
 * classification_commodityEntityType. Closing hides those objects and restores the closed width. A
 * drag first hides the extras and brings up the category panel of ClassificationManager, then
 * makes the width follow the pointer, and on release snaps open or closed at a one-third
 * threshold. The isOpen flag is the shared state; only the click handler, the drag-end handler and
 * CloseClassificationPanel write it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 商品分类栏的管理类
/// </summary>
public class OpenClassificationPanelCtrl : MonoBehaviour 
{

    /// <summary>
    /// The button whose begin-drag, drag, end-drag and click callbacks are set in Start; it must be
    /// assigned before Start runs, because Start uses it without a null check.
    /// </summary>
    public GameObject OpenButton;
    /// <summary>
    /// Objects shown when the panel ends up open and hidden when it closes or when a drag begins;
    /// the array itself may be null, but every element must be non-null because the loops call
    /// SetActive on each one.
    /// </summary>
    public GameObject[] OpenStatetoHideObjectArray;
    /// <summary>
    /// Second panel that is shown while open and hidden while closed; every access is guarded, so
    /// leaving it unassigned is allowed.
    /// </summary>
    public GameObject ClassificationPanel2;
    /// <summary>
    /// Starts false, matching Start hiding ClassificationPanel2; the drag-begin and drag handlers
    /// leave it unchanged, so during a drag it still holds the state from before the drag.
    /// </summary>
    private bool isOpen;
    /// <summary>
    /// Reference resolution; only x is read, in FoldPanelDragFunc, to turn a pointer distance in
    /// screen pixels into the units of sizeDelta.
    /// </summary>
    public Vector2 ScreenSize = new Vector2(1080f, 1920f);
    /// <summary>
    /// Only x is read: it is the closed width written into sizeDelta.x; y and z are never used.
    /// </summary>
    public Vector3 OpenFromVector3 = Vector3.zero;
    /// <summary>
    /// Only x is read: it is the open width, and one third of it is the snap threshold in
    /// FoldPanelEndDragFunc (for example, 900 gives a threshold of 300).
    /// </summary>
    public Vector3 OpenToVector3 = Vector3.zero;


    // Use this for initialization
    void Start()
    {
        // Each callback is stored on the listener of OpenButton, so drags that start on the button
        // move the panel, and a click toggles it.
        EventTriggerListener.Get(OpenButton.gameObject).reqOnBeginDrag = FoldPanelBeginDragFunc;
        EventTriggerListener.Get(OpenButton.gameObject).reqOnDrag = FoldPanelDragFunc;
        EventTriggerListener.Get(OpenButton.gameObject).reqOnEndDrag = FoldPanelEndDragFunc;
        EventTriggerListener.Get(OpenButton.gameObject).reqOnPointerClick = OpenButtonPointerClickFunc;

        // Hidden at start so the second panel agrees with isOpen being false.
        if (ClassificationPanel2 != null)
        {
            ClassificationPanel2.SetActive(false);
        }

    }
    /// <summary>
    /// 弹出关闭商品分类栏
    /// </summary>
    /// <param name="go"></param>
    /// <param name="eventData"></param>
    private void OpenButtonPointerClickFunc(GameObject go, PointerEventData eventData)
    {
        // A click toggles: the branch taken depends only on isOpen, not on the current width.
        if (isOpen)
        {
            //商品分类栏第二个底面板的关闭
            if (ClassificationPanel2 != null)
            {
                // Closing hides the second panel before the width is changed.
                ClassificationPanel2.SetActive(false);
            }

            // The height is read first and written back, so only the width changes; for example,
            // with a height of 1600 and OpenFromVector3.x of 120, sizeDelta becomes (120, 1600).
            float _height = GetComponent<RectTransform>().sizeDelta.y;
            GetComponent<RectTransform>().sizeDelta = new Vector2(OpenFromVector3.x, _height);
            // The flag is cleared here, so the next click takes the opening branch.
            isOpen = false;
            if (OpenStatetoHideObjectArray != null)
            {
                for (int i = 0; i < OpenStatetoHideObjectArray.Length; i++)
                {
                    // Each listed object is hidden in the closed state.
                    OpenStatetoHideObjectArray[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {

            // Opening mirrors the closing branch, then also prepares the filter for the current
            // category.
            if (ClassificationPanel2 != null)
            {
                ClassificationPanel2.SetActive(true);
            }

            // Width jumps straight to OpenToVector3.x with the height kept, for example (900,
            // 1600).
            float _height = GetComponent<RectTransform>().sizeDelta.y;
            GetComponent<RectTransform>().sizeDelta = new Vector2(OpenToVector3.x, _height);
            isOpen = true;


            // The update request is sent before Filter_Temp is rebuilt within this same call.
            EventController.Instance.reqUpdateClassificationItem();
            // One branch per category, seven in total; each one maps a category to its filter key,
            // makes sure that filter exists, and copies it into Filter_Temp. If the category
            // matches none of them, Filter_Temp is left as it was.
            if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0)
            {
                // A missing key is added with a fresh filter, and a key stored with null is
                // replaced, so the Clone call below always receives a non-null filter.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
                }

                // Filter_Temp is set to the result of Clone on the category filter, and the
                // following two lines edit the Filter_Temp entry only.
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses]);

                // Resetting start_index to 0 and the state to Load_start makes Filter_Temp begin
                // from its starting position in the Load_start state, whatever values the category
                // filter held.
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1)
            {
                // GlassesType1 uses the Filter_Sunglasses key, with the same
                // ensure-then-clone-then-reset steps as above.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
                }

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses]);

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2)
            {
                // GlassesType2 uses the Filter_Functionalglasses key.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Functionalglasses))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Functionalglasses, new CommodityFilter_Functionalglasses());
                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] = new CommodityFilter_Functionalglasses();
                }

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses]);

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.TransparentContactLenses)
            {
                // TransparentContactLenses uses the Filter_Transparentglasses key.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
                }

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses]);

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.BeautyContactLenses)
            {
                // BeautyContactLenses uses the Filter_Beautyglasses key.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
                }

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses]);

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.Lens)
            {
                // Lens uses the Filter_Lens key.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
                }

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens]);

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.NursingSupplies)
            {
                // NursingSupplies uses the Filter_Nursing key.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Nursing))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Nursing, new CommodityFilter_Nursing());

                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] = new CommodityFilter_Nursing();
                }

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing]);

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }
            // The extra objects are shown only after the filter has been prepared.
            if (OpenStatetoHideObjectArray != null)
            {
                for (int i = 0; i < OpenStatetoHideObjectArray.Length; i++)
                {
                    OpenStatetoHideObjectArray[i].gameObject.SetActive(true);
                }
            }
        }
    }



    /// <summary>
    /// 拖动开始事件
    /// </summary>
    /// <param name="go"></param>
    /// <param name="eventData"></param>
    private void FoldPanelBeginDragFunc(GameObject go, PointerEventData eventData)
    {
        // A drag start hides the extras and shows the second panel whatever the current state is,
        // so the panel looks the same during every drag; isOpen is not changed here.
        if (OpenStatetoHideObjectArray != null)
        {
            for (int i = 0; i < OpenStatetoHideObjectArray.Length; i++)
            {
                OpenStatetoHideObjectArray[i].gameObject.SetActive(false);
            }
        }

        if (ClassificationPanel2 != null)
        {
            ClassificationPanel2.SetActive(true);
        }
        // Makes sure the ClassificationManager panel for the current category is active. When it
        // is already active nothing happens; otherwise HidePanel runs first and then that
        // category's panel is activated. ClassificationManager is looked up on the same GameObject
        // as MainManager.
        if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0)
        {
            ClassificationManager _classificationManager = MainManager.Instance.gameObject.GetComponent<ClassificationManager>();
            if (!_classificationManager.GlassesType0Panel.activeSelf)
            {
                _classificationManager.HidePanel();
                if (_classificationManager.GlassesType0Panel != null)
                {
                    _classificationManager.GlassesType0Panel.SetActive(true);
                }
            }
        }
        else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1)
        {
            // GlassesType1 switches to GlassesType1Panel in the same way.
            ClassificationManager _classificationManager = MainManager.Instance.gameObject.GetComponent<ClassificationManager>();
            if (!_classificationManager.GlassesType1Panel.activeSelf)
            {
                _classificationManager.HidePanel();
                if (_classificationManager.GlassesType1Panel != null)
                {
                    _classificationManager.GlassesType1Panel.SetActive(true);
                }
            }
        }
        else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2)
        {
            // GlassesType2 switches to GlassesType2Panel.
            ClassificationManager _classificationManager = MainManager.Instance.gameObject.GetComponent<ClassificationManager>();
            if (!_classificationManager.GlassesType2Panel.activeSelf)
            {
                _classificationManager.HidePanel();
                if (_classificationManager.GlassesType2Panel != null)
                {
                    _classificationManager.GlassesType2Panel.SetActive(true);
                }
            }
        }
        else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.TransparentContactLenses)
        {
            // TransparentContactLenses switches to TransparentContactLensesPanel.
            ClassificationManager _classificationManager = MainManager.Instance.gameObject.GetComponent<ClassificationManager>();
            if (!_classificationManager.TransparentContactLensesPanel.activeSelf)
            {
                _classificationManager.HidePanel();
                if (_classificationManager.TransparentContactLensesPanel != null)
                {
                    _classificationManager.TransparentContactLensesPanel.SetActive(true);
                }
            }
        }
        else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.BeautyContactLenses)
        {
            // BeautyContactLenses switches to BeautyContactLensesPanel.
            ClassificationManager _classificationManager = MainManager.Instance.gameObject.GetComponent<ClassificationManager>();
            if (!_classificationManager.BeautyContactLensesPanel.activeSelf)
            {
                _classificationManager.HidePanel();
                if (_classificationManager.BeautyContactLensesPanel != null)
                {
                    _classificationManager.BeautyContactLensesPanel.SetActive(true);
                }
            }
        }
        else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.Lens)
        {
            // Lens switches to LensPanel.
            ClassificationManager _classificationManager = MainManager.Instance.gameObject.GetComponent<ClassificationManager>();
            if (!_classificationManager.LensPanel.activeSelf)
            {
                _classificationManager.HidePanel();
                if (_classificationManager.LensPanel != null)
                {
                    _classificationManager.LensPanel.SetActive(true);
                }
            }
        }
        else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.NursingSupplies)
        {
            // NursingSupplies switches to NursingSuppliesPanel.
            ClassificationManager _classificationManager = MainManager.Instance.gameObject.GetComponent<ClassificationManager>();
            if (!_classificationManager.NursingSuppliesPanel.activeSelf)
            {
                _classificationManager.HidePanel();
                if (_classificationManager.NursingSuppliesPanel != null)
                {
                    _classificationManager.NursingSuppliesPanel.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 拖动过程事件
    /// </summary>
    /// <param name="go"></param>
    /// <param name="eventData"></param>
    private void FoldPanelDragFunc(GameObject go, PointerEventData eventData)
    {
        // The width is the distance from the pointer to the right screen edge, scaled from pixels
        // to ScreenSize.x units. For example, with Screen.width 540, ScreenSize.x 1080 and pointer
        // x 270: (540 − 270) × 1080 / 540 = 540. A pointer at the right edge gives 0, and one at
        // the left edge gives 1080. The height is kept.
        GetComponent<RectTransform>().sizeDelta = new Vector2((Screen.width - eventData.position.x) * ScreenSize.x * 1f / Screen.width, GetComponent<RectTransform>().sizeDelta.y);
    }
    /// <summary>
    /// 拖动结束
    /// </summary>
    /// <param name="go"></param>
    /// <param name="eventData"></param>
    private void FoldPanelEndDragFunc(GameObject go, PointerEventData eventData)
    {
        // The drop width decides the final state, not the earlier isOpen. With OpenToVector3.x
        // 900, a width of 300 or more opens the panel (the test is >=), and 299 closes it.
        if (GetComponent<RectTransform>().sizeDelta.x >= OpenToVector3.x / 3)
        {
            isOpen = true;
        }
        else
        {
            isOpen = false;
        }
        // The open result repeats the click-open work, but the filter is rebuilt before the second
        // panel is shown and the width snapped.
        if (isOpen)
        {
            // Same update request as on click, again sent before Filter_Temp is rebuilt.
            EventController.Instance.reqUpdateClassificationItem();
            // Same seven-way mapping from category to filter key as in the click handler; an
            // unmatched category leaves Filter_Temp untouched.
            if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0)
            {
                // Add the filter when the key is missing, or replace it when it is null, so the
                // clone below has a source.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
                }

                // Filter_Temp gets the result of Clone, then its start_index and state are reset
                // to 0 and Load_start.
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses]);

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1)
            {
                // GlassesType1 uses Filter_Sunglasses.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
                }

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses]);

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2)
            {
                // GlassesType2 uses Filter_Functionalglasses.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Functionalglasses))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Functionalglasses, new CommodityFilter_Functionalglasses());
                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] = new CommodityFilter_Functionalglasses();
                }

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses]);

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.TransparentContactLenses)
            {
                // TransparentContactLenses uses Filter_Transparentglasses.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
                }

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses]);

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.BeautyContactLenses)
            {
                // BeautyContactLenses uses Filter_Beautyglasses.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
                }

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses]);

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.Lens)
            {
                // Lens uses Filter_Lens.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
                }

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens]);

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.NursingSupplies)
            {
                // NursingSupplies uses Filter_Nursing.
                if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Nursing))
                {
                    MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Nursing, new CommodityFilter_Nursing());

                }
                else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] == null)
                {
                    MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] = new CommodityFilter_Nursing();
                }

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing]);

                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
                MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
            }

            // The drag start already showed this panel; it is set again here so the open state
            // does not depend on that.
            if (ClassificationPanel2 != null)
            {
                ClassificationPanel2.SetActive(true);
            }

            // Snaps from wherever the drag left the width, for example 540, to the full open
            // width, keeping the height.
            float _height = GetComponent<RectTransform>().sizeDelta.y;
            GetComponent<RectTransform>().sizeDelta = new Vector2(OpenToVector3.x, _height);

            if (OpenStatetoHideObjectArray != null)
            {
                // The extras hidden at drag start come back once the panel settles open.
                for (int i = 0; i < OpenStatetoHideObjectArray.Length; i++)
                {
                    OpenStatetoHideObjectArray[i].gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // The closed result undoes the drag start: the second panel is hidden again. The
            // category panel activated at drag start is left as it is.
            if (ClassificationPanel2 != null)
            {
                ClassificationPanel2.SetActive(false);
            }

            // Snaps back to the closed width, keeping the height.
            float _height = GetComponent<RectTransform>().sizeDelta.y;
            GetComponent<RectTransform>().sizeDelta = new Vector2(OpenFromVector3.x, _height);
            if (OpenStatetoHideObjectArray != null)
            {
                // The extras stay hidden in the closed state.
                for (int i = 0; i < OpenStatetoHideObjectArray.Length; i++)
                {
                    OpenStatetoHideObjectArray[i].gameObject.SetActive(false);
                }
            }
        }
    }


    /// <summary>
    /// 关闭商品分类栏
    /// </summary>
    public void CloseClassificationPanel()
    {
        // A public way to close the panel, doing the same steps as the click-close branch. It does
        // nothing while isOpen is false, and it never touches the filters or the
        // ClassificationManager panels.
        if (isOpen)
        {
            //商品分类栏第二个底面板的关闭
            if (ClassificationPanel2 != null)
            {
                ClassificationPanel2.SetActive(false);
            }
            // Height is preserved; only the width returns to OpenFromVector3.x.
            float _height = GetComponent<RectTransform>().sizeDelta.y;
            GetComponent<RectTransform>().sizeDelta = new Vector2(OpenFromVector3.x, _height);
            // Clearing the flag here means the next click on OpenButton opens the panel.
            isOpen = false;
            if (OpenStatetoHideObjectArray != null)
            {
                for (int i = 0; i < OpenStatetoHideObjectArray.Length; i++)
                {
                    // Each listed object is hidden again, as in the other closing paths.
                    OpenStatetoHideObjectArray[i].gameObject.SetActive(false);
                }
            }
        }
    }

}
