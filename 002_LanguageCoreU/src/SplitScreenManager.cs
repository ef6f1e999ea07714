/*
 * Switches the scene's camera layout between one view and a two-by-two comparison grid. Awake
 * looks up four pairs of cameras by name. Each pair is a main camera and a video camera, and both
 * cameras in a pair always get the same viewport rect. Start then applies the single layout.
 * reqSplitScreenForTrue turns on pairs 2 to 4 and puts the four pairs in quadrants.
 * reqSplitScreenForFalse and its capture variant shrink the layout back to pair 1 alone. Each
 * switch records the mode in IsSplitScreen and MainManager.Instance.TryTypeState, and all but the
 * capture variant also reposition a number label and the share button.
 */
using UnityEngine;
 
 
public class SplitScreenManager : MonoBehaviour 
{
    //拆分螢幕
    //存取權為公開，IsSplitScreen 不在 Inspector 面板顯示
    [HideInInspector]
    public bool IsSplitScreen;
    /// <summary>
    /// Awake fills all eight camera fields by name, so any value assigned in the Inspector is
    /// overwritten; pair 1 stays active in both layouts.
    /// </summary>
    [HideInInspector]
    public Camera MainCamera01;
    [HideInInspector]
    public Camera VideoCamera01;
    [HideInInspector] 
    public Camera MainCamera02;
    [HideInInspector]
    public Camera VideoCamera02;
    [HideInInspector]
    public Camera MainCamera03;
    [HideInInspector]
    public Camera VideoCamera03;
    [HideInInspector]
    public Camera MainCamera04;
    [HideInInspector]
    public Camera VideoCamera04;

    //試戴模式
    private float TryViewportX = 0f;
    /// <summary>
    /// The single view covers the upper band of the screen in normalized viewport units: y 0.5625
    /// plus height 0.4375 reaches the top edge at 1.0. Its width is 1 for Main_style_true and
    /// 0.5555556 otherwise.
    /// </summary>
    private float TryViewportY = 0.5625f;
    private float TryViewportW_false = 0.5555556f;
    private float TryViewportW_true = 1f;
    private float TryViewportH = 0.4375f;

    //比較模式
    //模式1 (左上)
    private float ContrastViewportX_1;
    /// <summary>
    /// ContrastViewportX_1 and ContrastViewportX_3 are never assigned, so they stay at the default
    /// 0. The top row starts at 0.78125 and, with height 0.21875, ends at 1.0. The bottom row
    /// starts at 0.5625 and ends at 0.78125, so the two rows exactly fill the single view's band.
    /// </summary>
    private float ContrastViewportY_1 = 0.78125f;
    private float ContrastViewportW_1_false = 0.2777778f;
    private float ContrastViewportW_1_true = 0.5f;
    private float ContrastViewportH_1 = 0.21875f;
    //模式2 (右上)
    private float ContrastViewportX_2_false = 0.2777778f;
    /// <summary>
    /// The right column starts where the left one ends. With Main_style_true that is 0.5 + 0.5 = 1.
    /// Otherwise it is 0.2777778 + 0.2777778 = 0.5555556, the same width as the single view, so the
    /// grid tiles exactly the area of the single view.
    /// </summary>
    private float ContrastViewportX_2_true = 0.5f;
    private float ContrastViewportY_2 = 0.78125f;
    private float ContrastViewportW_2_false = 0.2777778f;
    private float ContrastViewportW_2_true = 0.5f;
    private float ContrastViewportH_2 = 0.21875f;
    //模式3 (左下) 
    private float ContrastViewportX_3;
    private float ContrastViewportY_3 = 0.5625f;
    private float ContrastViewportW_3_false = 0.2777778f;
    private float ContrastViewportW_3_true = 0.5f;
    private float ContrastViewportH_3 = 0.21875f;
    //模式4 (右下)
    private float ContrastViewportX_4_false = 0.2777778f;
    private float ContrastViewportX_4_true = 0.5f;
    private float ContrastViewportY_4 = 0.5625f;
    private float ContrastViewportW_4_false = 0.2777778f;
    private float ContrastViewportW_4_true = 0.5f;
    private float ContrastViewportH_4 = 0.21875f;

    //初始化
    void Awake()
    {
        //註冊相機
        MainCamera01 = GameObject.Find("MainCamera01").GetComponent<Camera>();
        // GameObject.Find only returns active objects, so all eight cameras must be active when
        // the scene loads; a missing one makes GetComponent throw on null. The references are kept
        // so that cameras deactivated here can be reactivated later.
        VideoCamera01 = GameObject.Find("VideoCamera01").GetComponent<Camera>();
        MainCamera01.gameObject.SetActive(true);
        VideoCamera01.gameObject.SetActive(true);
 
        MainCamera02 = GameObject.Find("MainCamera02").GetComponent<Camera>();
        VideoCamera02 = GameObject.Find("VideoCamera02").GetComponent<Camera>();
        // Pairs 2 to 4 start hidden, so only pair 1 renders until the split layout is requested.
        MainCamera02.gameObject.SetActive(false);
        VideoCamera02.gameObject.SetActive(false);

        MainCamera03 = GameObject.Find("MainCamera03").GetComponent<Camera>();
        VideoCamera03 = GameObject.Find("VideoCamera03").GetComponent<Camera>();
        MainCamera03.gameObject.SetActive(false);
        VideoCamera03.gameObject.SetActive(false);

        MainCamera04 = GameObject.Find("MainCamera04").GetComponent<Camera>();
        VideoCamera04 = GameObject.Find("VideoCamera04").GetComponent<Camera>();
        MainCamera04.gameObject.SetActive(false);
        VideoCamera04.gameObject.SetActive(false);
    }

    void Start()
    {
        // Applying the layout in Start lets Awake finish the camera lookup first. This call reads
        // MainManager.Instance, so that instance must exist by then.
        reqSplitScreenForFalse();
    }

    public void reqSplitScreenForTrue()
    {
        //拆分螢幕 (比較模式)
        MainManager.Instance.tryManager.TryModel_1_Number.gameObject.GetComponent<RectTransform>().anchoredPosition3D
            = new Vector3(-230f, 12f, 0f); 


        // The share button is hidden only when sharing is allowed. Otherwise it is left untouched,
        // and reqSplitScreenForFalse already hides it in that case.
        if (MainManager.Instance.is_can_share_photo)
        {
            MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(false);
        }  

        IsSplitScreen = true;
        //相機1區域位置與大小
        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
        {
            // Pair 1 takes the top-left quadrant: half the screen width for Main_style_true, or
            // 0.2777778 otherwise.
            MainCamera01.rect = new Rect(ContrastViewportX_1, ContrastViewportY_1 , ContrastViewportW_1_true, ContrastViewportH_1);
            VideoCamera01.rect = new Rect(ContrastViewportX_1, ContrastViewportY_1, ContrastViewportW_1_true, ContrastViewportH_1);
        }
        else
        {
            MainCamera01.rect = new Rect(ContrastViewportX_1, ContrastViewportY_1, ContrastViewportW_1_false, ContrastViewportH_1);
            VideoCamera01.rect = new Rect(ContrastViewportX_1, ContrastViewportY_1, ContrastViewportW_1_false, ContrastViewportH_1);

        }
         
        // Pairs 2 to 4 are reactivated here because reqSplitScreenForFalse and the capture variant
        // deactivate them.
        MainCamera02.gameObject.SetActive(true);
        VideoCamera02.gameObject.SetActive(true);
        //相機2區域位置與大小
        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
        { 
            MainCamera02.rect = new Rect(ContrastViewportX_2_true, ContrastViewportY_2, ContrastViewportW_2_true, ContrastViewportH_2);
            VideoCamera02.rect = new Rect(ContrastViewportX_2_true , ContrastViewportY_2, ContrastViewportW_2_true , ContrastViewportH_2);
        }
        else
        {
            MainCamera02.rect = new Rect(ContrastViewportX_2_false, ContrastViewportY_2, ContrastViewportW_2_false, ContrastViewportH_2);
            VideoCamera02.rect = new Rect(ContrastViewportX_2_false, ContrastViewportY_2, ContrastViewportW_2_false, ContrastViewportH_2);

        }

        // The extra main cameras copy MainCamera01's field of view as it stands at this call, so
        // all four views share the same zoom. Later changes to MainCamera01 are not copied, and
        // the video cameras' fields of view are not touched.
        MainCamera02.fieldOfView = MainCamera01.fieldOfView;

        MainCamera03.gameObject.SetActive(true);
        VideoCamera03.gameObject.SetActive(true);
        //相機3區域位置與大小
        
        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
        { 
            MainCamera03.rect = new Rect(ContrastViewportX_3, ContrastViewportY_3, ContrastViewportW_3_true, ContrastViewportH_3);
            VideoCamera03.rect = new Rect(ContrastViewportX_3, ContrastViewportY_3, ContrastViewportW_3_true, ContrastViewportH_3);
        }
        else
        {
            MainCamera03.rect = new Rect(ContrastViewportX_3, ContrastViewportY_3, ContrastViewportW_3_false, ContrastViewportH_3);
            VideoCamera03.rect = new Rect(ContrastViewportX_3, ContrastViewportY_3, ContrastViewportW_3_false, ContrastViewportH_3);

        }

        MainCamera03.fieldOfView = MainCamera01.fieldOfView;

        MainCamera04.gameObject.SetActive(true);
        VideoCamera04.gameObject.SetActive(true);
        //相機4區域位置與大小
        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
        {
            MainCamera04.rect = new Rect(ContrastViewportX_4_true, ContrastViewportY_4, ContrastViewportW_4_true, ContrastViewportH_4);
            VideoCamera04.rect = new Rect(ContrastViewportX_4_true, ContrastViewportY_4, ContrastViewportW_4_true, ContrastViewportH_4);
        }
        else
        {
            MainCamera04.rect = new Rect(ContrastViewportX_4_false, ContrastViewportY_4, ContrastViewportW_4_false, ContrastViewportH_4);
            VideoCamera04.rect = new Rect(ContrastViewportX_4_false, ContrastViewportY_4, ContrastViewportW_4_false, ContrastViewportH_4);

        }

        MainCamera04.fieldOfView = MainCamera01.fieldOfView;


        // Unlike the single-view methods, this one records the mode only after all rects are set.
        MainManager.Instance.TryTypeState = TryTypeManager.MoreTry;  //拆分模式



    }
    public void reqSplitScreenForFalse()
    {
        //單背景模式 (試戴模式) 這邊會和對應分享按鈕有絕對關係
        if (MainManager.Instance.is_can_share_photo)
        {
            // The label's x depends on whether the share button is shown: -64 leaves room for the
            // button, 52 is used when it is hidden.
            MainManager.Instance.tryManager.TryModel_1_Number.gameObject.GetComponent<RectTransform>().anchoredPosition3D
          = new Vector3(-64f, -410f, 0f);
        }
        else
        {
            MainManager.Instance.tryManager.TryModel_1_Number.gameObject.GetComponent<RectTransform>().anchoredPosition3D
           = new Vector3(52, -410f, 0f);
        }


        if (MainManager.Instance.is_can_share_photo)
        {
            MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(true);
        }
        else
        {
            MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(false);
        } 

        // The mode is recorded before the cameras are rearranged.
        MainManager.Instance.TryTypeState = TryTypeManager.OneTry;  //試戴模式

        IsSplitScreen = false;
        //相機1區域位置與大小
        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
        {
            // Pair 1 returns to the full single-view band, with its width chosen by MainStyle just
            // as in the split layout.
            MainCamera01.rect = new Rect(TryViewportX, TryViewportY, TryViewportW_true, TryViewportH);
            VideoCamera01.rect = new Rect(TryViewportX, TryViewportY, TryViewportW_true, TryViewportH);
        }
        else
        {
            MainCamera01.rect = new Rect(TryViewportX, TryViewportY, TryViewportW_false, TryViewportH);
            VideoCamera01.rect = new Rect(TryViewportX, TryViewportY, TryViewportW_false, TryViewportH);
        }

        // Hidden pairs keep their quadrant rects; reqSplitScreenForTrue rewrites them on the next
        // split.
        MainCamera02.gameObject.SetActive(false);
        VideoCamera02.gameObject.SetActive(false);

        MainCamera03.gameObject.SetActive(false);
        VideoCamera03.gameObject.SetActive(false);

        MainCamera04.gameObject.SetActive(false);
        VideoCamera04.gameObject.SetActive(false);
    }
    /// <summary>
    /// This variant forces the single view for a screenshot. It always uses width 1 whatever
    /// MainStyle is, and it leaves the number label and the share button as they were.
    /// </summary>
    public void reqSplitScreenForFalse_Capture()
    {
        //在截圖時 強制改變成單視畫面
          

        MainManager.Instance.TryTypeState = TryTypeManager.OneTry;  //試戴模式

        IsSplitScreen = false;

        MainCamera01.rect = new Rect(TryViewportX, TryViewportY, TryViewportW_true, TryViewportH);
        VideoCamera01.rect = new Rect(TryViewportX, TryViewportY, TryViewportW_true, TryViewportH);


        MainCamera02.gameObject.SetActive(false);
        VideoCamera02.gameObject.SetActive(false);

        MainCamera03.gameObject.SetActive(false);
        VideoCamera03.gameObject.SetActive(false);

        MainCamera04.gameObject.SetActive(false);
        VideoCamera04.gameObject.SetActive(false);
    }
}
