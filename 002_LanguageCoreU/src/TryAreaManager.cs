using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
/// <summary>
/// Every handler reads and writes shared state on MainManager.Instance (TryTypeState, MainScreen,
/// MainStyle, tryManager and its four model slots), so that singleton and the managers it holds
/// must already exist when Start and the per-frame methods run.
/// </summary>
public class TryAreaManager : MonoBehaviour
{
    /// <summary>
    /// Tracker whose TrackerStatus decides in ResetModelSize whether the models are reset; a status
    /// of 1 leaves them alone. Start clears it in the Exhibition screen, and a null tracker is
    /// handled the same way as a status other than 1.
    /// </summary>
    public Tracker dalravexTracker;
    /// <summary>
    /// Left edge of the try area in screen pixels, set in Start from a RectTransform offset scaled
    /// by Screen.width / 1080; with the width it also gives the vertical split line (TryAreaRect_x
    /// + TryAreaRect_w) / 2.
    /// </summary>
    public float TryAreaRect_x;
    /// <summary>
    /// Bottom edge of the try area in screen pixels, where Unity's screen y grows upward, scaled by
    /// Screen.height / 1920; the split between the upper and lower quadrants lies at this value
    /// plus half the height.
    /// </summary>
    public float TryAreaRect_y;
    /// <summary>
    /// Width in screen pixels, truncated to a whole number by Start. It also sets the drag distance
    /// needed for a material change (a quarter of it in OneTry, an eighth otherwise) and the x
    /// bound of the corner test in Update.
    /// </summary>
    public float TryAreaRect_w;
    /// <summary>
    /// Height in screen pixels, truncated to a whole number; half of it, added to TryAreaRect_y,
    /// separates the upper slots (1 and 2) from the lower slots (3 and 4).
    /// </summary>
    public float TryAreaRect_h;
    /// <summary>
    /// The reference layout size in which the RectTransform offsets are given; dividing the screen
    /// size by these values gives the pixel scale, so on a 540 by 960 screen every offset is
    /// halved.
    /// </summary>
    float Real_width = 1080;
    float Real_height = 1920;
    /// <summary>
    /// One result list is reused for all raycasts. Each raycast clears it first, so hits from an
    /// earlier frame never reach the name check on the frontmost hit.
    /// </summary>
    List<RaycastResult> pointerRaycast = new List<RaycastResult>();
    /// <summary>
    /// Pointer data for UI raycasts, built in Start for the current EventSystem; it only gets a new
    /// position before each RaycastAll.
    /// </summary>
    PointerEventData pointerEvent;
    /// <summary>
    /// Set by a press in a handled frame and cleared when mouse button 0 is released; pinch scaling
    /// and drag handling both require it.
    /// </summary>
    private bool IsUseInput = false;
    /// <summary>
    /// Allows at most one material request per press. A press sets it, and the first drag that
    /// crosses the distance threshold clears it, as does the release.
    /// </summary>
    private bool IsInputDoOnce = false;
    /// <summary>
    /// Screen position where the press happened; all drag distances are measured from this point.
    /// </summary>
    Vector3 OnGetBeginVector = Vector3.zero;
    /// <summary>
    /// Latest pointer position that the drag branch recorded at the end of a frame; on a press it
    /// starts equal to OnGetBeginVector. The pinch and drag quadrant choices and the drag distance
    /// all read it, so they see the position from the previous handled frame, not the current one.
    /// </summary>
    Vector3 OnGetVector=Vector3.zero;
    /// <summary>
    /// Copied into OnGetBeginVector on release; nothing in this class assigns it, so the begin
    /// point goes back to Vector3.zero.
    /// </summary>
    Vector3 OnGetEndVector = Vector3.zero;
    /// <summary>
    /// Touches from the previous pinch frame; the distance between them is the baseline that the
    /// current finger distance is compared with.
    /// </summary>
    private Touch oldTouch1;
    private Touch oldTouch2;
    /// <summary>
    /// Seconds of lost tracking left before ResetModelSize restores the models. It is refilled to 2
    /// whenever the tracker reports status 1 and stays at 0 once it has run out.
    /// </summary>
    float TrackOffTime = 2;
    // Use this for initialization
    void Start()
    {
        // The offsets are used as they are: offsetMin.x feeds TryAreaRect_x and the width,
        // offsetMax.x and offsetMax.y are negated so that inset edges give positive sizes, and
        // offsetMin.y feeds TryAreaRect_y and the height.
        float TryArea_top = GetComponent<RectTransform>().offsetMin.x;
        float TryArea_right = GetComponent<RectTransform>().offsetMax.x * -1;
        float TryArea_left = GetComponent<RectTransform>().offsetMax.y * -1;
        float TryArea_bottom = GetComponent<RectTransform>().offsetMin.y;
        // Reference units become pixels by multiplying by Screen.width / 1080: an offset of 100 on
        // a screen 540 pixels wide gives TryAreaRect_x = 50.
        TryAreaRect_x = TryArea_top * Screen.width / Real_width;
        TryAreaRect_y = TryArea_bottom * Screen.height / Real_height;
        // The width is the screen width minus both horizontal insets in pixels, cast to int. On a
        // 1080-wide screen with offsetMin.x 60 and offsetMax.x -60 this is 1080 - 120 = 960.
        TryAreaRect_w = (int)(Screen.width-((TryArea_top + TryArea_right) * Screen.width / Real_width));
        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_false)
        {
            // In the Main_style_false layout a further 480 reference units come off the width,
            // scaled the same way, so on a 1080-wide screen an area of 1080 shrinks to 600. This
            // subtraction is not truncated, so on other widths it can leave a fraction.
            TryAreaRect_w = TryAreaRect_w - 480 * Screen.width / Real_width;
        }
        // The height follows the same rule vertically, using the negated offsetMax.y and
        // offsetMin.y scaled by Screen.height / 1920; on a 1920-high screen with both insets 0 it
        // is 1920.
        TryAreaRect_h = (int)(Screen.height - ((TryArea_left + TryArea_bottom) * Screen.height / Real_height));
        // Update and LateUpdate both use pointerEvent, and Unity runs Start on an enabled
        // component before either of them. The list is also replaced here by a fresh empty one.
        pointerEvent = new PointerEventData(EventSystem.current);
        pointerRaycast = new List<RaycastResult>();
        // The tracker reference is dropped in the Exhibition screen; ResetModelSize does nothing
        // outside the Main screen, so the tracker has no part there.
        if (MainManager.Instance.MainScreen == ScreenName.Exhibition)
        {
            dalravexTracker=null;
        }
    }
   
    // Update is called once per frame
    void Update()
    {
        // Detects a quick second press. Each press time is stored; when two presses come less than
        // 0.32 seconds apart and the second lands on the TryPanel in the upper corner strip, the
        // quit button is shown.
        if (Input.GetMouseButtonDown(0))
        {
            
                // realtimeSinceStartup ignores Time.timeScale, so the double-press window stays at
                // 0.32 real seconds even while the game is slowed or paused.
                t2 = Time.realtimeSinceStartup;
                // t1 starts at 0, so the very first press only counts as a second press if it
                // comes within 0.32 seconds of startup. Presses at 10.00 and 10.25 give 0.25 and
                // pass; presses at 10.00 and 10.40 give 0.40 and do not.
                if (t2 - t1 < 0.32)
                {
                    // A finger id of -1 asks about the mouse pointer when there are no touches.
                    // The corner action is considered only when some UI element is under the
                    // pointer.
                    if(EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
                    { //点击到UI界面
                        pointerEvent.position = Input.mousePosition;
                        pointerRaycast.Clear();
                        // RaycastAll fills the list sorted with the frontmost hit first, so index
                        // 0 is the element directly under the pointer.
                        EventSystem.current.RaycastAll(pointerEvent, pointerRaycast);
                        if (pointerRaycast != null && pointerRaycast.Count >= 1)
                        {
                            if (pointerRaycast[0].gameObject.name == "TryPanel")
                            {
                                Vector3 touch = Input.mousePosition;
                                // Screen y is measured from the bottom, so this is the upper
                                // 100-pixel strip. The x bound uses the width value itself: with
                                // TryAreaRect_w 1080 on a 1920-high screen, a press at (1000,
                                // 1850) passes and one at (900, 1850) does not.
                                if (touch.x >= TryAreaRect_w - 100 && touch.y >= Screen.height - 100)
                                {
                                    MainManager.Instance.mainUIManager.showQuitButton();
                                }
                            }
                        }
                    }    
                }
                // The press time is stored whether or not it qualified, so with three quick
                // presses both the second and the third are tested against the press just before
                // them.
                t1 = t2;
        }
    }
    /// <summary>
    /// Times of the previous press and the current press in Update, in seconds since startup.
    /// </summary>
    float t1;
    float t2;
    /// <summary>
    /// Selection, pinch scaling, swipe material changes and the tracking-loss reset all run here once
    /// per rendered frame, after Update, so each press and release is seen exactly once.
    /// </summary>
    void LateUpdate()
    {
        // Nothing is handled while the main state is InLogin, including the tracking-loss reset.
        if (MainManager.Instance.MainState == MainStateStep.InLogin)
        {
            return;
        }
        // When the pointer is over UI whose frontmost hit is not the TryPanel, the whole frame is
        // skipped, including ResetModelSize and the release handling at the end. A release made
        // over such UI is therefore not seen here, and IsUseInput stays set until a later release
        // outside that UI.
        if (EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
        { //点击到UI界面
            pointerEvent.position = Input.mousePosition;
            pointerRaycast.Clear();
            EventSystem.current.RaycastAll(pointerEvent, pointerRaycast);
            if (pointerRaycast != null && pointerRaycast.Count >= 1)
            {
                // Because of this name check, UI drawn in front of the TryPanel blocks input,
                // while presses on the TryPanel itself go on to the handlers below.
                if(pointerRaycast[0].gameObject.name != "TryPanel")
                {
                    return;
                }
            }    
        }
        // The tracking reset runs before any input handling, so in a restoring frame the scale is
        // restored first and a pinch in the same frame then changes the restored scale.
        ResetModelSize();
              
        //只针对于安卓手机做单点事件操作
        if (Input.GetMouseButtonDown(0) || Input.touchCount > 0 && Input.touchCount < 5 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
          
            // A new press arms both flags and restarts the drag reference points at the press
            // position. It is taken from mouse button 0 going down, or from one to four touches
            // whose first touch has just begun.
            IsUseInput = true;
            IsInputDoOnce = true;
            OnGetBeginVector = Input.mousePosition;
            OnGetVector = OnGetBeginVector;
            // In the MoreTry state a press selects the model in the quadrant it lands in: left or
            // right of (TryAreaRect_x + TryAreaRect_w) / 2, and above or below TryAreaRect_y +
            // TryAreaRect_h / 2. Upper left is slot 1, upper right slot 2, lower left slot 3 and
            // lower right slot 4.
            if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
            {
                // With TryAreaRect_x 0 and TryAreaRect_w 1080 the split is at x = 540; a press
                // exactly on it matches neither side and selects nothing.
                if (OnGetVector.x < (TryAreaRect_x + TryAreaRect_w) / 2)
                {

                    // The upper row has no top bound, while the lower row must also lie above
                    // TryAreaRect_y. With y 0 and height 1920 the split is at 960, so a press at y
                    // 1200 targets the upper row.
                    if (OnGetVector.y > TryAreaRect_y + TryAreaRect_h / 2)
                    {
                        // A selection needs both the model and its data, and it skips a slot that
                        // is already selected, so pressing the selected quadrant again does
                        // nothing.
                        if (MainManager.Instance.tryManager.TryModel_1 != null && MainManager.Instance.tryManager.TryModel_1_Data != null && MainManager.Instance.tryManager.current_select_index != 1)
                        {
                            // Each of the three glasses types runs the same steps with its own
                            // ClassificationManager click handler. Any other type leaves the
                            // selection unchanged, including current_select_index.
                            if (MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                            {
                                MainManager.Instance.gameObject.GetComponent<ClassificationManager>().GlassesType1Click();
                                // The slot's commodity is cloned into MainManager.CommodityEntity
                                // through AnonymousCoreU.Clone before the detail type is set and
                                // reqGlassesMainDetail is called; every slot and type uses this
                                // same order.
                                MainManager.Instance.CommodityEntity= ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity);
                                MainManager.Instance.classification_commodityDetailType = MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager;
                                MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                // The guard above compares against current_select_index, so
                                // setting it here blocks a second selection of slot 1 on the next
                                // press.
                                MainManager.Instance.tryManager.current_select_index = 1;
                           

                            // The highlight box moves over the chosen quadrant in reference units.
                            // Slot 1 sits at (0, 0), and the box width is 540 in the
                            // Main_style_true layout and 300 in the other layout, always 420 high.
                            if (MainManager.Instance.tryManager.MoreTry_SelectBox != null)
                                {
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.gameObject.SetActive(true);
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(0, 0, 0);
                                    if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(540, 420);
                                    }
                                    else {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(300, 420);
                                    }
                                }
                                
                            }
                            else if (MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                            {
                                // Same steps as the GlassesType1 branch; only the
                                // ClassificationManager handler differs.
                                MainManager.Instance.gameObject.GetComponent<ClassificationManager>().GlassesType0Click();
                                MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity);
                                MainManager.Instance.classification_commodityDetailType = MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager;
                                MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                MainManager.Instance.tryManager.current_select_index = 1;
                                if (MainManager.Instance.tryManager.MoreTry_SelectBox != null)
                                {
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.gameObject.SetActive(true);
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(0, 0, 0);
                                    if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(540, 420);
                                    }
                                    else
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(300, 420);
                                    }
                                }
                            }
                            else if (MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                            {
                                // Third glasses type for slot 1; the box again goes to (0, 0) with
                                // a size of 540 or 300 by 420.
                                MainManager.Instance.gameObject.GetComponent<ClassificationManager>().GlassesType2Click();
                                MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(MainManager.Instance.tryManager.TryModel_1_Data.CommodityEntity);
                                MainManager.Instance.classification_commodityDetailType = MainManager.Instance.tryManager.TryModel_1_Data.ClassificationItemTypeManager;
                                MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                MainManager.Instance.tryManager.current_select_index = 1;
                                if (MainManager.Instance.tryManager.MoreTry_SelectBox != null)
                                {
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.gameObject.SetActive(true);
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(0, 0, 0);
                                    if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(540, 420);
                                    }
                                    else
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(300, 420);
                                    }
                                }
                            }
                            else
                            {
                                //服装
                            }
                            
                        }
                    }
                    else if (OnGetVector.y < TryAreaRect_y + TryAreaRect_h / 2 && OnGetVector.y > TryAreaRect_y)
                    {
                        // Lower-left quadrant: slot 3 is selected only when its model and data
                        // exist and it is not the selected slot already.
                        if (MainManager.Instance.tryManager.TryModel_3 != null && MainManager.Instance.tryManager.TryModel_3_Data != null && MainManager.Instance.tryManager.current_select_index != 3)
                        {
                            if (MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                            {
                                MainManager.Instance.gameObject.GetComponent<ClassificationManager>().GlassesType1Click();
                                MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(MainManager.Instance.tryManager.TryModel_3_Data.CommodityEntity);
                                MainManager.Instance.classification_commodityDetailType = MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager;
                                MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                MainManager.Instance.tryManager.current_select_index = 3;
                                if (MainManager.Instance.tryManager.MoreTry_SelectBox != null)
                                {
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.gameObject.SetActive(true);
                                    // Slot 3 sits one box height below slot 1, so y is -420 while
                                    // x stays 0 in both layouts.
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(0, -420, 0);
                                    if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(540, 420);
                                    }
                                    else
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(300, 420);
                                    }
                                }
                            }
                            else if (MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                            {
                                MainManager.Instance.gameObject.GetComponent<ClassificationManager>().GlassesType0Click();
                                MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(MainManager.Instance.tryManager.TryModel_3_Data.CommodityEntity);
                                MainManager.Instance.classification_commodityDetailType = MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager;
                                MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                MainManager.Instance.tryManager.current_select_index = 3;
                                if (MainManager.Instance.tryManager.MoreTry_SelectBox != null)
                                {
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.gameObject.SetActive(true);
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(0, -420, 0);
                                    if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(540, 420);
                                    }
                                    else
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(300, 420);
                                    }
                                }
                            }
                            else if (MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                            {
                                MainManager.Instance.gameObject.GetComponent<ClassificationManager>().GlassesType2Click();
                                MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(MainManager.Instance.tryManager.TryModel_3_Data.CommodityEntity);
                                MainManager.Instance.classification_commodityDetailType = MainManager.Instance.tryManager.TryModel_3_Data.ClassificationItemTypeManager;
                                MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                MainManager.Instance.tryManager.current_select_index = 3;
                                if (MainManager.Instance.tryManager.MoreTry_SelectBox != null)
                                {
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.gameObject.SetActive(true);
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(0, -420, 0);
                                    if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(540, 420);
                                    }
                                    else
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(300, 420);
                                    }
                                }
                            }
                            else
                            {
                                //服装
                            }
                        }
                    }
                    else
                    {
                    }
                }
                else if (OnGetVector.x > (TryAreaRect_x + TryAreaRect_w) / 2)
                {

                    // Right half of the area: the upper row maps to slot 2 and the lower row to
                    // slot 4, with the same split lines as on the left.
                    if (OnGetVector.y > TryAreaRect_y + TryAreaRect_h / 2)
                    {
                        // Slot 2 follows the rule used for slot 1: model and data present and not
                        // already selected.
                        if (MainManager.Instance.tryManager.TryModel_2 != null && MainManager.Instance.tryManager.TryModel_2_Data != null && MainManager.Instance.tryManager.current_select_index != 2)
                        {
                            if (MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                            {
                                MainManager.Instance.gameObject.GetComponent<ClassificationManager>().GlassesType1Click();
                                MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(MainManager.Instance.tryManager.TryModel_2_Data.CommodityEntity);
                                MainManager.Instance.classification_commodityDetailType = MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager;
                                MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                MainManager.Instance.tryManager.current_select_index = 2;
                                if (MainManager.Instance.tryManager.MoreTry_SelectBox != null)
                                {
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.gameObject.SetActive(true);
                                    if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
                                    {
                                        // On the right the box x equals the box width, so the box
                                        // starts where a left-hand box ends: 540 in
                                        // Main_style_true, 300 in the narrower layout.
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(540, 0, 0);
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(540, 420);
                                    }
                                    else
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(300, 0, 0);
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(300, 420);
                                    }
                                }
                            }
                            else if (MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                            {
                                MainManager.Instance.gameObject.GetComponent<ClassificationManager>().GlassesType0Click();
                                MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(MainManager.Instance.tryManager.TryModel_2_Data.CommodityEntity);
                                MainManager.Instance.classification_commodityDetailType = MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager;
                                MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                MainManager.Instance.tryManager.current_select_index = 2;
                                if (MainManager.Instance.tryManager.MoreTry_SelectBox != null)
                                {
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.gameObject.SetActive(true);
                                    if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(540, 0, 0);
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(540, 420);
                                    }
                                    else
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(300, 0, 0);
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(300, 420);
                                    }
                                }
                            }
                            else if (MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                            {
                                MainManager.Instance.gameObject.GetComponent<ClassificationManager>().GlassesType2Click();
                                MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(MainManager.Instance.tryManager.TryModel_2_Data.CommodityEntity);
                                MainManager.Instance.classification_commodityDetailType = MainManager.Instance.tryManager.TryModel_2_Data.ClassificationItemTypeManager;
                                MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                MainManager.Instance.tryManager.current_select_index = 2;
                                if (MainManager.Instance.tryManager.MoreTry_SelectBox != null)
                                {
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.gameObject.SetActive(true);
                                    if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(540, 0, 0);
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(540, 420);
                                    }
                                    else
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(300, 0, 0);
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(300, 420);
                                    }
                                }
                            }
                            else
                            {
                                //服装
                            }
                        }
                    }
                    else if (OnGetVector.y < TryAreaRect_y + TryAreaRect_h / 2 && OnGetVector.y > TryAreaRect_y)
                    {
                        // The lower-right quadrant selects slot 4 under the same guard.
                        if (MainManager.Instance.tryManager.TryModel_4 != null && MainManager.Instance.tryManager.TryModel_4_Data != null && MainManager.Instance.tryManager.current_select_index != 4)
                        {
                            if (MainManager.Instance.tryManager.TryModel_4_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType1)
                            {
                                MainManager.Instance.gameObject.GetComponent<ClassificationManager>().GlassesType1Click();
                                MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(MainManager.Instance.tryManager.TryModel_4_Data.CommodityEntity);
                                MainManager.Instance.classification_commodityDetailType = MainManager.Instance.tryManager.TryModel_4_Data.ClassificationItemTypeManager;
                                MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                MainManager.Instance.tryManager.current_select_index = 4;
                                if (MainManager.Instance.tryManager.MoreTry_SelectBox != null)
                                {
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.gameObject.SetActive(true);
                                    if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
                                    {
                                        // Slot 4 combines both offsets: (540, -420) or (300,
                                        // -420), depending on the layout.
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(540, -420, 0);
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(540, 420);
                                    }
                                    else
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(300, -420, 0);
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(300, 420);
                                    }
                                }
                            }
                            else if (MainManager.Instance.tryManager.TryModel_4_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType0)
                            {
                                MainManager.Instance.gameObject.GetComponent<ClassificationManager>().GlassesType0Click();
                                MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(MainManager.Instance.tryManager.TryModel_4_Data.CommodityEntity);
                                MainManager.Instance.classification_commodityDetailType = MainManager.Instance.tryManager.TryModel_4_Data.ClassificationItemTypeManager;
                                MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                MainManager.Instance.tryManager.current_select_index = 4;
                                if (MainManager.Instance.tryManager.MoreTry_SelectBox != null)
                                {
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.gameObject.SetActive(true);
                                    if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(540, -420, 0);
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(540, 420);
                                    }
                                    else
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(300, -420, 0);
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(300, 420);
                                    }
                                }
                            }
                            else if (MainManager.Instance.tryManager.TryModel_4_Data.ClassificationItemTypeManager == ClassificationTypeManager.GlassesType2)
                            {
                                MainManager.Instance.gameObject.GetComponent<ClassificationManager>().GlassesType2Click();
                                MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone<ICommodityEntity>(MainManager.Instance.tryManager.TryModel_4_Data.CommodityEntity);
                                MainManager.Instance.classification_commodityDetailType = MainManager.Instance.tryManager.TryModel_4_Data.ClassificationItemTypeManager;
                                MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                MainManager.Instance.tryManager.current_select_index = 4;
                                if (MainManager.Instance.tryManager.MoreTry_SelectBox != null)
                                {
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.gameObject.SetActive(true);
                                    // Screen.width cancels out here, so this is (540, -540, 0) on
                                    // any screen; the layout branch below then sets the position
                                    // again to the slot 4 values.
                                    MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(Screen.width / 2f * Real_width / Screen.width, -1 * (Screen.width / 2f * Real_width) / Screen.width, 0);
                                    if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(540, -420, 0);
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(540, 420);
                                    }
                                    else
                                    {
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.anchoredPosition3D = new Vector3(300, -420, 0);
                                        MainManager.Instance.tryManager.MoreTry_SelectBox.sizeDelta = new Vector2(300, 420);
                                    }
                                }
                            }
                            else
                            {
                                //服装
                            }
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
        }





        //多点单点
        if (IsUseInput && Input.touchCount >= 2 && Input.touchCount < 5 && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
                // Pinch scaling applies only in the Main screen, and only while a press is active,
                // two to four fingers are down and the first finger is moving.
                if (MainManager.Instance.MainScreen == ScreenName.Main)
                {
                    var TouchZero = Input.GetTouch(0);
                    var TouchOne = Input.GetTouch(1);

                    // When the second finger has just landed there is no earlier distance to
                    // compare with, so both touches are stored as the baseline and the rest of
                    // LateUpdate is skipped for this frame.
                    if (TouchOne.phase == TouchPhase.Began)
                    {
                        oldTouch2 = TouchOne;
                        oldTouch1 = TouchZero;
                        return;
                    }

                    // Compares the current finger distance with the one stored on the previous
                    // frame. The baseline is refreshed at the end of every pinch frame, so
                    // touchDelta is the change over one frame, not the change since the pinch
                    // began.
                    float oldTouchDistance = Vector2.Distance(oldTouch1.position, oldTouch2.position);
                    float currentTouchDistance = Vector2.Distance(TouchZero.position, TouchOne.position);
                    float touchDelta = currentTouchDistance - oldTouchDistance;
                    // Per-frame threshold in pixels: 12 by default and 6 in MoreTry. Fingers
                    // moving 8 pixels apart in one frame scale a model in MoreTry but not in
                    // OneTry, and a pinch that stays under the threshold on every frame never
                    // scales anything.
                    float distanceX = 12;
                    if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                    {
                        distanceX = 6;
                    }
                    // Each frame over the threshold grows the target by exactly 1 on every axis;
                    // smaller changes between such frames only move the baseline.
                    if (touchDelta >= distanceX)
                    {
                        //变大
                        if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                        {
                            // The target quadrant comes from OnGetVector, the position of the
                            // press or of the last single-finger drag, not from where the fingers
                            // are now.
                            UpdateMaterialMoveAreaManager EasyTry_MoreTry_X = UpdateMaterialMoveAreaManager.None;
                            UpdateMaterialMoveAreaManager EasyTry_MoreTry_Y = UpdateMaterialMoveAreaManager.None;
                            if (OnGetVector.x < (TryAreaRect_x + TryAreaRect_w) / 2)
                            {
                                EasyTry_MoreTry_X = UpdateMaterialMoveAreaManager.MoveLeft;
                            }
                            else if (OnGetVector.x > (TryAreaRect_x + TryAreaRect_w) / 2)
                            {
                                EasyTry_MoreTry_X = UpdateMaterialMoveAreaManager.MoveRight;
                            }
                            else
                            {
                                EasyTry_MoreTry_X = UpdateMaterialMoveAreaManager.None;
                            }
                            if (OnGetVector.y > TryAreaRect_y + TryAreaRect_h / 2)
                            {
                                EasyTry_MoreTry_Y = UpdateMaterialMoveAreaManager.MoveUpper;
                            }
                            else if (OnGetVector.y < TryAreaRect_y + TryAreaRect_h / 2 && OnGetVector.y > TryAreaRect_y)
                            {
                                EasyTry_MoreTry_Y = UpdateMaterialMoveAreaManager.MoveLower;
                            }
                            else
                            {
                                EasyTry_MoreTry_Y = UpdateMaterialMoveAreaManager.None;
                            }
                            // A position on either split line, or below the try area, leaves one
                            // axis at None, and then nothing is scaled.
                            if (EasyTry_MoreTry_X != UpdateMaterialMoveAreaManager.None && EasyTry_MoreTry_Y != UpdateMaterialMoveAreaManager.None)
                            {

                                if (EasyTry_MoreTry_X == UpdateMaterialMoveAreaManager.MoveLeft && EasyTry_MoreTry_Y == UpdateMaterialMoveAreaManager.MoveUpper)
                                {
                                    if (MainManager.Instance.tryManager.TryModel_1 != null)
                                    {
                                        // Growth stops at the stored modelVector.x plus 20, and
                                        // only the x component is checked while all three axes
                                        // grow. With modelVector.x 100 and a starting scale of
                                        // 100, x rises by one step per qualifying frame up to 120,
                                        // where the check fails.
                                        if (MainManager.Instance.tryManager.TryModel_1.gameObject.transform.localScale.x < MainManager.Instance.tryManager.TryModel_1.GetComponent<ModelJsonManager>().modelVector.x + 20)
                                        {
                                            MainManager.Instance.tryManager.TryModel_1.gameObject.transform.localScale += Vector3.one;
                                        }
                                    }
                                }
                                else if (EasyTry_MoreTry_X == UpdateMaterialMoveAreaManager.MoveLeft && EasyTry_MoreTry_Y == UpdateMaterialMoveAreaManager.MoveLower)
                                {
                                    if (MainManager.Instance.tryManager.TryModel_3 != null)
                                    {
                                        if (MainManager.Instance.tryManager.TryModel_3.gameObject.transform.localScale.x < MainManager.Instance.tryManager.TryModel_3.GetComponent<ModelJsonManager>().modelVector.x + 20)
                                        {
                                            MainManager.Instance.tryManager.TryModel_3.gameObject.transform.localScale += Vector3.one;
                                        }
                                    }
                                }
                                else if (EasyTry_MoreTry_X == UpdateMaterialMoveAreaManager.MoveRight && EasyTry_MoreTry_Y == UpdateMaterialMoveAreaManager.MoveUpper)
                                {
                                    if (MainManager.Instance.tryManager.TryModel_2 != null)
                                    {
                                        if (MainManager.Instance.tryManager.TryModel_2.gameObject.transform.localScale.x < MainManager.Instance.tryManager.TryModel_2.GetComponent<ModelJsonManager>().modelVector.x + 20)
                                        {
                                            MainManager.Instance.tryManager.TryModel_2.gameObject.transform.localScale += Vector3.one;
                                        }
                                    }
                                }
                                else if (EasyTry_MoreTry_X == UpdateMaterialMoveAreaManager.MoveRight && EasyTry_MoreTry_Y == UpdateMaterialMoveAreaManager.MoveLower)
                                {
                                    if (MainManager.Instance.tryManager.TryModel_4 != null)
                                    {
                                        if (MainManager.Instance.tryManager.TryModel_4.gameObject.transform.localScale.x < MainManager.Instance.tryManager.TryModel_4.GetComponent<ModelJsonManager>().modelVector.x + 20)
                                        {
                                            MainManager.Instance.tryManager.TryModel_4.gameObject.transform.localScale += Vector3.one;
                                        }
                                    }
                                }
                                else
                                {
                                    //无
                                }
                            }
                        }
                        else if (MainManager.Instance.TryTypeState == TryTypeManager.OneTry)
                        {
                            // In OneTry a pinch always acts on slot 1, wherever the press was.
                            if (MainManager.Instance.tryManager.TryModel_1 != null)
                            {
                                if (MainManager.Instance.tryManager.TryModel_1.gameObject.transform.localScale.x < MainManager.Instance.tryManager.TryModel_1.GetComponent<ModelJsonManager>().modelVector.x + 20)
                                {
                                    MainManager.Instance.tryManager.TryModel_1.gameObject.transform.localScale += Vector3.one;
                                }
                            }
                        }
                        else
                        {
                            //服装
                        }
                    }
                    else if (touchDelta <= distanceX * (-1))
                    {

                        //变小
                        if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                        {
                            // Shrinking picks the quadrant the same way as growing does.
                            UpdateMaterialMoveAreaManager EasyTry_MoreTry_X = UpdateMaterialMoveAreaManager.None;
                            UpdateMaterialMoveAreaManager EasyTry_MoreTry_Y = UpdateMaterialMoveAreaManager.None;
                            if (OnGetVector.x < (TryAreaRect_x + TryAreaRect_w) / 2)
                            {
                                EasyTry_MoreTry_X = UpdateMaterialMoveAreaManager.MoveLeft;
                            }
                            else if (OnGetVector.x > (TryAreaRect_x + TryAreaRect_w) / 2)
                            {
                                EasyTry_MoreTry_X = UpdateMaterialMoveAreaManager.MoveRight;
                            }
                            else
                            {
                                EasyTry_MoreTry_X = UpdateMaterialMoveAreaManager.None;
                            }
                            if (OnGetVector.y > TryAreaRect_y + TryAreaRect_h / 2)
                            {
                                EasyTry_MoreTry_Y = UpdateMaterialMoveAreaManager.MoveUpper;
                            }
                            else if (OnGetVector.y < TryAreaRect_y + TryAreaRect_h / 2 && OnGetVector.y > TryAreaRect_y)
                            {
                                EasyTry_MoreTry_Y = UpdateMaterialMoveAreaManager.MoveLower;
                            }
                            else
                            {
                                EasyTry_MoreTry_Y = UpdateMaterialMoveAreaManager.None;
                            }
                            if (EasyTry_MoreTry_X != UpdateMaterialMoveAreaManager.None && EasyTry_MoreTry_Y != UpdateMaterialMoveAreaManager.None)
                            {

                                if (EasyTry_MoreTry_X == UpdateMaterialMoveAreaManager.MoveLeft && EasyTry_MoreTry_Y == UpdateMaterialMoveAreaManager.MoveUpper)
                                {
                                    if (MainManager.Instance.tryManager.TryModel_1 != null)
                                    {
                                        // Shrinking stops at modelVector.x minus 20: from 100 the
                                        // scale can fall in steps of 1 to 80.
                                        if (MainManager.Instance.tryManager.TryModel_1.gameObject.transform.localScale.x > MainManager.Instance.tryManager.TryModel_1.GetComponent<ModelJsonManager>().modelVector.x - 20)
                                        {
                                            MainManager.Instance.tryManager.TryModel_1.gameObject.transform.localScale -= Vector3.one;
                                        }
                                    }
                                }
                                else if (EasyTry_MoreTry_X == UpdateMaterialMoveAreaManager.MoveLeft && EasyTry_MoreTry_Y == UpdateMaterialMoveAreaManager.MoveLower)
                                {
                                    if (MainManager.Instance.tryManager.TryModel_3 != null)
                                    {
                                        if (MainManager.Instance.tryManager.TryModel_3.gameObject.transform.localScale.x > MainManager.Instance.tryManager.TryModel_3.GetComponent<ModelJsonManager>().modelVector.x - 20)
                                        {
                                            MainManager.Instance.tryManager.TryModel_3.gameObject.transform.localScale -= Vector3.one;
                                        }
                                    }
                                }
                                else if (EasyTry_MoreTry_X == UpdateMaterialMoveAreaManager.MoveRight && EasyTry_MoreTry_Y == UpdateMaterialMoveAreaManager.MoveUpper)
                                {
                                    if (MainManager.Instance.tryManager.TryModel_2 != null)
                                    {
                                        if (MainManager.Instance.tryManager.TryModel_2.gameObject.transform.localScale.x > MainManager.Instance.tryManager.TryModel_2.GetComponent<ModelJsonManager>().modelVector.x - 20)
                                        {
                                            MainManager.Instance.tryManager.TryModel_2.gameObject.transform.localScale -= Vector3.one;
                                        }
                                    }
                                }
                                else if (EasyTry_MoreTry_X == UpdateMaterialMoveAreaManager.MoveRight && EasyTry_MoreTry_Y == UpdateMaterialMoveAreaManager.MoveLower)
                                {
                                    if (MainManager.Instance.tryManager.TryModel_4 != null)
                                    {
                                        if (MainManager.Instance.tryManager.TryModel_4.gameObject.transform.localScale.x > MainManager.Instance.tryManager.TryModel_4.GetComponent<ModelJsonManager>().modelVector.x - 20)
                                        {
                                            MainManager.Instance.tryManager.TryModel_4.gameObject.transform.localScale -= Vector3.one;
                                        }
                                    }
                                }
                                else
                                {
                                    //无
                                }
                            }
                        }
                        else if (MainManager.Instance.TryTypeState == TryTypeManager.OneTry)
                        {
                            // OneTry shrinks slot 1 only, with the same lower limit.
                            if (MainManager.Instance.tryManager.TryModel_1 != null)
                            {
                                if (MainManager.Instance.tryManager.TryModel_1.gameObject.transform.localScale.x > MainManager.Instance.tryManager.TryModel_1.GetComponent<ModelJsonManager>().modelVector.x - 20)
                                {
                                    MainManager.Instance.tryManager.TryModel_1.gameObject.transform.localScale -= Vector3.one;
                                }
                            }
                        }
                        else
                        {
                            //服装
                        }
                    }
                    // The current touches become the baseline for the next frame whether or not a
                    // threshold was crossed.
                    oldTouch1 = TouchZero;
                    oldTouch2 = TouchOne;
                }
        }
        else
        {
            // Single-pointer drag: this runs while button 0 is held or exactly one finger is
            // moving, including on the press frame itself, where OnGetVector still equals the
            // press point and no action follows.
            if (IsUseInput)
            {
                if (Input.GetMouseButton(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved))
                {
                    // Equality with the press point means no movement has been recorded yet, so
                    // the first frame of a drag only records a position.
                    if (OnGetVector != OnGetBeginVector)
                    {
                        // The recorded position must lie strictly inside the try rectangle; a drag
                        // that leaves the area stops triggering but keeps updating OnGetVector.
                        if (OnGetVector.x > TryAreaRect_x && OnGetVector.x < TryAreaRect_x + TryAreaRect_w && OnGetVector.y > TryAreaRect_y && OnGetVector.y < TryAreaRect_y + TryAreaRect_h)
                        {
                            if (MainManager.Instance.TryTypeState == TryTypeManager.OneTry)
                            {
                                // OneTry needs a horizontal move of a quarter of the width from
                                // the press point. With TryAreaRect_w 1080 that is 270 pixels: a
                                // drag from x 300 to 580 requests delIndex, and a drag from 600 to
                                // 320 requests addIndex.
                                if (OnGetVector.x > OnGetBeginVector.x && OnGetVector.x >= OnGetBeginVector.x + TryAreaRect_w * 0.25f)
                                {
                                    if (IsInputDoOnce)
                                    {
                                        IsInputDoOnce = false;
                                        // Rightward drags ask for delIndex on slot 1 and leftward
                                        // drags for addIndex. IsInputDoOnce is cleared first, so
                                        // later frames of the same drag send no further request.
                                        MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_1, UpdateMaterialIndexManager.delIndex);
                                    }
                                }
                                else if (OnGetVector.x < OnGetBeginVector.x && OnGetBeginVector.x >= OnGetVector.x + TryAreaRect_w * 0.25f)
                                {
                                    if (IsInputDoOnce)
                                    {
                                        IsInputDoOnce = false;
                                        MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_1, UpdateMaterialIndexManager.addIndex);
                                    }
                                }
                            }
                            else
                            {
                                // Only the y test sets the final value of isBoolIF, but the check
                                // below also requires both axes to be set, so a position on either
                                // split line still does nothing.
                                bool isBoolIF = false;
                                UpdateMaterialMoveAreaManager EasyTry_MoreTry_X = UpdateMaterialMoveAreaManager.None;
                                UpdateMaterialMoveAreaManager EasyTry_MoreTry_Y = UpdateMaterialMoveAreaManager.None;
                                if (OnGetVector.x < (TryAreaRect_x + TryAreaRect_w) / 2)
                                {
                                    isBoolIF = true;
                                    EasyTry_MoreTry_X = UpdateMaterialMoveAreaManager.MoveLeft;
                                }
                                else if (OnGetVector.x > (TryAreaRect_x + TryAreaRect_w) / 2)
                                {
                                    isBoolIF = true;
                                    EasyTry_MoreTry_X = UpdateMaterialMoveAreaManager.MoveRight;
                                }
                                else
                                {
                                    isBoolIF = false;
                                    EasyTry_MoreTry_X = UpdateMaterialMoveAreaManager.None;
                                }
                                if (OnGetVector.y > TryAreaRect_y + TryAreaRect_h / 2)
                                {
                                    isBoolIF = true;
                                    EasyTry_MoreTry_Y = UpdateMaterialMoveAreaManager.MoveUpper;
                                }
                                else if (OnGetVector.y < TryAreaRect_y + TryAreaRect_h / 2 && OnGetVector.y > TryAreaRect_y)
                                {
                                    isBoolIF = true;
                                    EasyTry_MoreTry_Y = UpdateMaterialMoveAreaManager.MoveLower;
                                }
                                else
                                {
                                    isBoolIF = false;
                                    EasyTry_MoreTry_Y = UpdateMaterialMoveAreaManager.None;
                                }


                                // The quadrant comes from the latest recorded position, not from
                                // the press point, so the chosen model can change when the finger
                                // crosses a split line during the drag.
                                if (isBoolIF && EasyTry_MoreTry_X != UpdateMaterialMoveAreaManager.None && EasyTry_MoreTry_Y != UpdateMaterialMoveAreaManager.None)
                                {
                                    if (EasyTry_MoreTry_X == UpdateMaterialMoveAreaManager.MoveLeft && EasyTry_MoreTry_Y == UpdateMaterialMoveAreaManager.MoveUpper)
                                    {
                                        // Outside OneTry the distance drops to an eighth of the
                                        // width: with TryAreaRect_w 1080, a move of 135 pixels is
                                        // enough.
                                        if (OnGetVector.x > OnGetBeginVector.x && OnGetVector.x >= OnGetBeginVector.x + TryAreaRect_w * 0.125f)
                                        {
                                            if (IsInputDoOnce)
                                            {
                                                IsInputDoOnce = false;
                                                // Upper-left drags change the material of slot 1:
                                                // rightward for delIndex, leftward for addIndex.
                                                MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_1, UpdateMaterialIndexManager.delIndex);
                                            }
                                        }
                                        else if (OnGetVector.x < OnGetBeginVector.x && OnGetBeginVector.x >= OnGetVector.x + TryAreaRect_w * 0.125f)
                                        {
                                            if (IsInputDoOnce)
                                            {
                                                IsInputDoOnce = false;
                                                MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_1, UpdateMaterialIndexManager.addIndex);
                                            }
                                        }
                                    }
                                    else if (EasyTry_MoreTry_X == UpdateMaterialMoveAreaManager.MoveLeft && EasyTry_MoreTry_Y == UpdateMaterialMoveAreaManager.MoveLower)
                                    {
                                        if (OnGetVector.x > OnGetBeginVector.x && OnGetVector.x >= OnGetBeginVector.x + TryAreaRect_w * 0.125f)
                                        {
                                            if (IsInputDoOnce)
                                            {
                                                IsInputDoOnce = false;
                                                // Lower-left drags act on slot 3 with the same
                                                // direction rule.
                                                MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_3, UpdateMaterialIndexManager.delIndex);
                                            }
                                        }
                                        else if (OnGetVector.x < OnGetBeginVector.x && OnGetBeginVector.x >= OnGetVector.x + TryAreaRect_w * 0.125f)
                                        {
                                            if (IsInputDoOnce)
                                            {
                                                IsInputDoOnce = false;
                                                MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_3, UpdateMaterialIndexManager.addIndex);
                                            }
                                        }
                                    }
                                    else if (EasyTry_MoreTry_X == UpdateMaterialMoveAreaManager.MoveRight && EasyTry_MoreTry_Y == UpdateMaterialMoveAreaManager.MoveUpper)
                                    {
                                        if (OnGetVector.x > OnGetBeginVector.x && OnGetVector.x >= OnGetBeginVector.x + TryAreaRect_w * 0.125f)
                                        {
                                            if (IsInputDoOnce)
                                            {
                                                IsInputDoOnce = false;
                                                // Upper-right drags act on slot 2.
                                                MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_2, UpdateMaterialIndexManager.delIndex);
                                            }
                                        }
                                        else if (OnGetVector.x < OnGetBeginVector.x && OnGetBeginVector.x >= OnGetVector.x + TryAreaRect_w * 0.125f)
                                        {
                                            if (IsInputDoOnce)
                                            {
                                                IsInputDoOnce = false;
                                                MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_2, UpdateMaterialIndexManager.addIndex);
                                            }
                                        }
                                    }
                                    else if (EasyTry_MoreTry_X == UpdateMaterialMoveAreaManager.MoveRight && EasyTry_MoreTry_Y == UpdateMaterialMoveAreaManager.MoveLower)
                                    {
                                        if (OnGetVector.x > OnGetBeginVector.x && OnGetVector.x >= OnGetBeginVector.x + TryAreaRect_w * 0.125f)
                                        {
                                            if (IsInputDoOnce)
                                            {
                                                IsInputDoOnce = false;
                                                // Lower-right drags act on slot 4.
                                                MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_4, UpdateMaterialIndexManager.delIndex);
                                            }
                                        }
                                        else if (OnGetVector.x < OnGetBeginVector.x && OnGetBeginVector.x >= OnGetVector.x + TryAreaRect_w * 0.125f)
                                        {
                                            if (IsInputDoOnce)
                                            {
                                                IsInputDoOnce = false;
                                                MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_4, UpdateMaterialIndexManager.addIndex);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //无
                                    }
                                }
                            }
                        }
                    }
                    // The position is recorded after the checks, so the next frame compares
                    // against it; on the press frame this writes the press point again.
                    OnGetVector = Input.mousePosition;
                }
            }
        }
        // A release clears the press state and resets the begin point, so pinch and drag handling
        // stop until the next press. Only mouse button 0 is checked here.
        if (Input.GetMouseButtonUp(0))
        {
            IsUseInput = false;
            IsInputDoOnce = false;
            OnGetBeginVector = OnGetEndVector;
        }
    }
    /// <summary>
    /// Called at the start of each handled LateUpdate. With frames of 0.02 seconds, the restore
    /// begins after about 100 frames without tracking and then repeats every frame until tracking
    /// returns, so any pinch made in that time is undone at once.
    /// </summary>
    void ResetModelSize()
    {
        // Only the Main screen is handled; in any other screen the models are not reset and
        // TrackOffTime keeps its value.
        if (MainManager.Instance.MainScreen == ScreenName.Main)
        {
            // A missing tracker counts as lost tracking, so in the Main screen with no tracker
            // assigned the models are restored two seconds after start and on every frame after
            // that.
            if (dalravexTracker != null && dalravexTracker.TrackerStatus == 1)
            {
                if (TrackOffTime != 2)
                {
                    TrackOffTime = 2;
                }
                
            }
            else
            {
                // The countdown and the restore never happen in the same frame: the frame that
                // takes TrackOffTime to 0 or below only counts down, and the restore begins on the
                // next handled frame.
                if (TrackOffTime > 0)
                {
                    // Called once a frame, so the 2 seconds are counted in frame times.
                    TrackOffTime -= Time.deltaTime;
                }
                else {
                    // Clamping to 0 stops the value from going further negative; when tracking
                    // returns it is refilled to 2, so another two seconds of loss are needed
                    // before the next restore.
                    TrackOffTime = 0;
                    if (MainManager.Instance.tryManager.TryModel_1 != null)
                    {
                        // The scale goes back to the stored modelVector, which is also the centre
                        // of the ±20 pinch range, and the position goes back to the parent's
                        // origin; each of the four slots that holds a model is handled the same
                        // way.
                        MainManager.Instance.tryManager.TryModel_1.gameObject.transform.localScale = MainManager.Instance.tryManager.TryModel_1.GetComponent<ModelJsonManager>().modelVector;
                        MainManager.Instance.tryManager.TryModel_1.gameObject.transform.localPosition = Vector3.zero;
                    }
                    if (MainManager.Instance.tryManager.TryModel_2 != null)
                    {
                        MainManager.Instance.tryManager.TryModel_2.gameObject.transform.localScale = MainManager.Instance.tryManager.TryModel_2.GetComponent<ModelJsonManager>().modelVector;
                        MainManager.Instance.tryManager.TryModel_2.gameObject.transform.localPosition = Vector3.zero;
                    }
                    if (MainManager.Instance.tryManager.TryModel_3 != null)
                    {
                        MainManager.Instance.tryManager.TryModel_3.gameObject.transform.localScale = MainManager.Instance.tryManager.TryModel_3.GetComponent<ModelJsonManager>().modelVector;
                        MainManager.Instance.tryManager.TryModel_3.gameObject.transform.localPosition = Vector3.zero;
                    }
                    if (MainManager.Instance.tryManager.TryModel_4 != null)
                    {
                        MainManager.Instance.tryManager.TryModel_4.gameObject.transform.localScale = MainManager.Instance.tryManager.TryModel_4.GetComponent<ModelJsonManager>().modelVector;
                        MainManager.Instance.tryManager.TryModel_4.gameObject.transform.localPosition = Vector3.zero;
                    }
                }
            }
        }

    }

}
