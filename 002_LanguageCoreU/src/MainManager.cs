/*
 * A single scene-wide MainManager (reached through the static Instance) holds the kiosk's session
 * state: store and customer identity, screen and system type, try-on mode, per-category commodity
 * filters, and references to sibling manager components. Awake wires these references, and on the
 * Exhibition screen it shuts down the tracker and video objects; Start then forces a portrait
 * resolution and resets try-on and filter state. reqStartMain moves the app into the main state,
 * clears the per-category "default loaded" flags and starts the resource-request coroutines on
 * DataBaseInteractiveManager; RefreshMainResources replaces the filters and requests products
 * again. A pupil-distance session starts with DoMeasureNative, counts down from 100 across
 * SetMeasureData calls, shows the mean of PDArr and closes through a delayed RemoveMeasureNative.
 * CollocationMonomerCommodityAttributeParameters is a serializable bundle of UI references for a
 * commodity attribute panel and contains no logic.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.UI;
using LitJson;
using WebSocketSharp;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Instance is a static field assigned at the start of Awake, so until this component's Awake has
/// run, any read of MainManager.Instance sees null.
/// </summary>
public class MainManager : MonoBehaviour
{

    #region 数据相关
    [HideInInspector]
    public string StoreID;                      //门店ID
    [HideInInspector]
    public string StoreName = "ZALNOTRO";       //门店名称
    [HideInInspector]
    public string CustomerID;                   //客户ID
    [HideInInspector]
    public string MachineID;                    //机器唯一ID
    [HideInInspector]
    public string machine_md5_token;            //门店签名设备唯一token检验码
    [HideInInspector]
    public string machine_verify_token;         //门店签名设备唯一token
    [HideInInspector]
    public string optometry_guide = string.Empty;           //验光指引
    [HideInInspector]
    public string after_sale_protection = string.Empty;     //售后保障
    [HideInInspector]
    public string customer_telphone;            //服务电话
    [HideInInspector]
    public bool is_can_share_photo;             //是否打开分享功能
    [HideInInspector]
    public string customer_wechat_appid = "YOUR_WECHAT_APPID";    //微信开放平台的appid
    #endregion
    //单元
    public  static MainManager Instance;
    #region 试戴映射数据
    /// <summary>
    /// When this is still empty at Start, it is set to "82"; a value set in the inspector is kept.
    /// </summary>
    public string TrackerVersion = string.Empty;               //试戴映射版本
    #endregion
    [SerializeField]
    public string MainVersion = string.Empty;                  //客户端版本
    [HideInInspector]
    public MainStateStep MainState;           //当前状态
    /// <summary>
    /// reqStartMain reads this to decide whether to attach the PCCOMM hardware component (only for
    /// TARSIER_A and TARSIER_B).
    /// </summary>
    public SystemTypeManager MainSystem;       //当前系统类型
    [HideInInspector]
    public string PrinterState;
    [HideInInspector]
    public int ShipmentTime = 1;                                        //发货时间后缀，为了区分
    [HideInInspector]
    public bool MainLogout;
    public MainStyleType MainStyle = MainStyleType.Main_style_true;     //运行样式
    /// <summary>
    /// Awake reads this, so the Exhibition choice must come from the inspector or the scene, not
    /// from later code, for the tracker and video shutdown to happen.
    /// </summary>
    public ScreenName MainScreen = ScreenName.Main;           //当前屏幕
    [HideInInspector]
    public Tracker DalravexTracker;
    [HideInInspector]
    public GameObject VideoController;
    [HideInInspector]
    public MainUIManager mainUIManager;
    [HideInInspector]
    public MainDetailManager mainDetailManager;
    [HideInInspector]
    public ResourceManager resourceManager;
    [HideInInspector]
    public OrderManager orderManager;
    [HideInInspector]
    public ShopCartManager shopCartManager;
    [HideInInspector]
    public DataBaseInteractiveManager dataBaseInteractiveManager;
    [HideInInspector]
    public bool autoToLogin = true;      //自动跳转开关
    [HideInInspector]
    public TryManager tryManager;
    [HideInInspector]
    public PCCOMM pccomm;                 //TARSIER硬件
    [HideInInspector]
    public OnScreenKeyboardController ScreenKeyboardController;
    [HideInInspector]
    public ShareScreenshotManager shareScreenshotManager;
    [HideInInspector]
    public SplitScreenManager splitScreenManager;
    [HideInInspector]
    public Texture2D CaptureImgae;
    public Vector2 CaptureScale= Vector2.one;
    [HideInInspector]
    public bool sellCountActive = false;
    [HideInInspector]
    public bool IsOnTransaction = false;
    [HideInInspector]
    public TryTypeManager TryTypeState = TryTypeManager.OneTry;    //当前眼镜试戴状态
    [HideInInspector]
    public TryTypeManager TryTypeMode = TryTypeManager.Try3D;      //当前眼镜试戴模式
    [HideInInspector]
    public bool IsTryForQuarivik = false;                              //是否处于一键试戴状态
    [HideInInspector]
    public Vector2 left_eye_center = Vector2.zero;
    [HideInInspector]
    public Vector2 right_eye_center = Vector2.zero;
    [HideInInspector]
    public ClassificationTypeManager classification_commodityEntityType = ClassificationTypeManager.GlassesType1;        //当前商品模型类型
    [HideInInspector]
    public ClassificationTypeManager classification_commodityDetailType = ClassificationTypeManager.GlassesType1;    //当前商品详情类型
    #region 筛选数据
    /// <summary>
    /// Each category key maps to its own filter instance, and Filter_Temp maps to null, so indexing
    /// with Filter_Temp returns null instead of throwing. Start rebuilds this dictionary, and
    /// RefreshMainResources replaces the seven category entries but leaves Filter_Temp as it is.
    /// </summary>
    public Dictionary<CommodityFilterTypeMananger, ICommodityFilter> CommodityFilter = new Dictionary<CommodityFilterTypeMananger, ICommodityFilter>()
    {
        {CommodityFilterTypeMananger.Filter_Sunglasses,new CommodityFilter_Sunglasses()},
        {CommodityFilterTypeMananger.Filter_Myopiaglasses,new CommodityFilter_Myopiaglasses()},
        {CommodityFilterTypeMananger.Filter_Functionalglasses,new CommodityFilter_Functionalglasses()},
        {CommodityFilterTypeMananger.Filter_Transparentglasses,new CommodityFilter_Transparentglasses()},
        {CommodityFilterTypeMananger.Filter_Beautyglasses,new CommodityFilter_Beautyglasses()},
        {CommodityFilterTypeMananger.Filter_Lens,new CommodityFilter_Lens()},
        {CommodityFilterTypeMananger.Filter_Nursing,new CommodityFilter_Nursing()},
        {CommodityFilterTypeMananger.Filter_Temp,null}
    };        //筛选集合
    [HideInInspector]
    public int[] CommodityFilter_Sort = { 0, 1 };                                           //筛选范围偏移值第一位是左下标，第二位是右
    [HideInInspector]
    public ResourcesClassificationManager ClassificationMananger;     //资源分类数据类
            
    #endregion
    public ICommodityEntity CommodityEntity;
    public ICommodityEntity CommodityEntity_CollocationMonomer;
    #region 补货数据
    [HideInInspector]
    public string ReplenishmentID;
    [HideInInspector]
    public ReplenishmentAisleListData replenishmentAisleListData;
    #endregion
    #region 初始加载配置
    /// <summary>
    /// All seven IsInitDefaultLoaded flags are cleared together in reqStartMain, so every category
    /// counts as not yet loaded at the start of each main session.
    /// </summary>
    [HideInInspector]
    public bool IsInitDefaultLoaded_Sunglass = false;//默认太阳眼镜是否加载
    [HideInInspector]
    public bool IsInitDefaultLoaded_Myopicglasses = false;//默认近视眼镜是否加载
    [HideInInspector]
    public bool IsInitDefaultLoaded_Functionglasses = false;//默认功能眼镜是否加载
    [HideInInspector]
    public bool IsInitDefaultLoaded_Transparentglasses = false;//默认潮流眼镜是否加载
    [HideInInspector]
    public bool IsInitDefaultLoaded_Beautyglasses = false;//默认美妆眼镜是否加载
    [HideInInspector]
    public bool IsInitDefaultLoaded_Lens = false;//默认功能眼镜是否加载
    [HideInInspector]
    public bool IsInitDefaultLoaded_Nursing = false;//默认护理用品是否加载
    #endregion
    [HideInInspector]
    public MeasureNativeController MeasureNativeObject;
    public GameObject PDImage;
    /// <summary>
    /// This is true only between DoMeasureNative and the following RemoveMeasureNative, which makes
    /// the teardown run once per measuring session even if RemoveMeasureNative is called several
    /// times.
    /// </summary>
    bool IsRunningForMeasureNative;
    /// <summary>
    /// This is resolved lazily from PDImage's child named "pdText", in both DoMeasureNative and
    /// SetMeasureData, and then cached.
    /// </summary>
    Text PDText;
    #region 函数
    #region 生命周期函数
    /// <summary>
    /// Instance is assigned first so that code running later can reach this manager. Most manager
    /// references are sibling components on this same GameObject; a sibling that is missing leaves
    /// its field null.
    /// </summary>
    void Awake()
    {
        Instance = this;
        MainState = MainStateStep.InLogin;
        DalravexTracker = GameObject.Find(ConstManager.PanxTracker).GetComponent<Tracker>();
        VideoController = GameObject.Find("Video");
        // On the exhibition screen the face tracker and video player are not used, so both are
        // turned off before they begin updating.
        if (MainScreen == ScreenName.Exhibition)
        {
            var obj = DalravexTracker.gameObject;
			// The component is disabled before its GameObject is deactivated, so it stays disabled
			// if the object is reactivated later.
			DalravexTracker.enabled = false;
            obj.SetActive(false);
            if (VideoController != null)
            {
                VideoController.GetComponent<VideoController>().enabled = false;
                VideoController.SetActive(false);
            }
        }
        mainUIManager = GameObject.Find(ConstManager.MainUIManager).GetComponent<MainUIManager>();
        mainDetailManager = gameObject.GetComponent<MainDetailManager>();
        resourceManager = gameObject.GetComponent<ResourceManager>();
        orderManager = gameObject.GetComponent<OrderManager>();
        shopCartManager = gameObject.GetComponent<ShopCartManager>();
        dataBaseInteractiveManager = gameObject.GetComponent<DataBaseInteractiveManager>();
        tryManager = gameObject.GetComponent<TryManager>();
        // An EventController is added on every Awake, without checking whether one already exists.
        gameObject.AddComponent<EventController>();
        classification_commodityEntityType = ClassificationTypeManager.GlassesType1;
        classification_commodityDetailType = ClassificationTypeManager.GlassesType1;
        PusherController pusherController = gameObject.GetComponent<PusherController>();
        // A PusherController already set up on the object is reused, and one is created only when
        // none exists.
        if (pusherController == null)
        {
            pusherController = gameObject.AddComponent<PusherController>();
        }
        MeasureNativeObject = gameObject.GetComponent<MeasureNativeController>();
        ScreenKeyboardController = gameObject.GetComponent<OnScreenKeyboardController>();
        splitScreenManager = gameObject.GetComponent<SplitScreenManager>();
        shareScreenshotManager = gameObject.GetComponent<ShareScreenshotManager>();
        CommodityFilter_Sort = new int[] { 0, 1 };
    }

    /// <summary>
    /// Forces a 1080x1920 full-screen portrait resolution, then returns the try-on mode, eye
    /// centres and filters to their defaults. Because the filter dictionary is rebuilt here, any
    /// filter instances from the field initializer or from Awake-time code are discarded.
    /// </summary>
    void Start()
    {
        sellCountActive = false;
        Screen.SetResolution(1080, 1920, true);
        TryTypeState = TryTypeManager.OneTry;
        TryTypeMode = TryTypeManager.Try3D;
        IsTryForQuarivik = false;
        left_eye_center = Vector2.zero;
        right_eye_center = Vector2.zero;
        CommodityFilter = new Dictionary<CommodityFilterTypeMananger, ICommodityFilter>()
            {
                {CommodityFilterTypeMananger.Filter_Sunglasses,new CommodityFilter_Sunglasses()},
                {CommodityFilterTypeMananger.Filter_Myopiaglasses,new CommodityFilter_Myopiaglasses()},
                {CommodityFilterTypeMananger.Filter_Functionalglasses,new CommodityFilter_Functionalglasses()},
                {CommodityFilterTypeMananger.Filter_Transparentglasses,new CommodityFilter_Transparentglasses()},
                {CommodityFilterTypeMananger.Filter_Beautyglasses,new CommodityFilter_Beautyglasses()},
                {CommodityFilterTypeMananger.Filter_Lens,new CommodityFilter_Lens()},
                {CommodityFilterTypeMananger.Filter_Nursing,new CommodityFilter_Nursing()},
                {CommodityFilterTypeMananger.Filter_Temp,null}
            };
        // Only an empty version is replaced, so a version set in the inspector before Start
        // survives.
        if (TrackerVersion == string.Empty)
        {
            TrackerVersion = "82";
        }
        Debug.Log("当前TrackerVersion是" + TrackerVersion);
    }

    #endregion
    #region 逻辑函数
    /// <summary>
    /// 检查网络
    /// </summary>
    /// <returns></returns>
    public bool IsNotReachable()
    {
        // Returns true only when Unity reports no connection type at all; reaching a carrier or
        // local network counts as reachable even if a server cannot be contacted.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 请求开始主要逻辑，初始化的时候准备
    /// </summary>
    public void reqStartMain()
    {
        // The hardware link is needed only on the two TARSIER systems; checking for null first
        // means repeated calls reuse the same PCCOMM.
        if (Instance.MainSystem == SystemTypeManager.TARSIER_A || Instance.MainSystem == SystemTypeManager.TARSIER_B)
        {
            if (pccomm == null)
            {
                pccomm = gameObject.AddComponent<PCCOMM>();
            }
        }
        // The state and flags are reset before the requests start, so the coroutines begin a
        // session in which nothing has been loaded yet.
        MainState = MainStateStep.InMain;
        MainLogout = false;
        IsInitDefaultLoaded_Sunglass = false;
        IsInitDefaultLoaded_Myopicglasses = false;
        IsInitDefaultLoaded_Functionglasses = false;
        IsInitDefaultLoaded_Transparentglasses = false;
        IsInitDefaultLoaded_Beautyglasses = false;
        IsInitDefaultLoaded_Lens = false;
        IsInitDefaultLoaded_Nursing = false;
        // The store name is shown only if the UI manager was found in Awake.
        if (mainUIManager != null)
        {
            mainUIManager.EvaluationStoreName();
        }
        // Both coroutines run on this MonoBehaviour and interleave at their yields, so
        // deactivating or destroying this object stops them; RequestGetResourcesType is passed 3
        // unchanged.
        StartCoroutine(Instance.dataBaseInteractiveManager.RequestGetResourcesType(3));
        StartCoroutine(Instance.dataBaseInteractiveManager.RequestProductResources());
    }
    #region 一些字符串转换
    /// <summary>
    /// Builds a rich-text price in which only the integer part is wrapped in a size tag. For
    /// "12.5": num is 12.5, the integer part is 12, and the fraction 0.5 formats as "0.50", which
    /// becomes "50" after removing its first two characters; the result is
    /// "￥&lt;size='48'&gt;12&lt;/size&gt;.50".
    /// </summary>
    public string PriceStyle(string str, int font_size = 48)
    {
        try
        {
            float num = float.Parse(str);
            return "￥<size='" + font_size + "'>" + (int)num + "</size>." + (num - (int)num).ToString("F2").Remove(0, 2);
        }
        catch
        {
            // Reached when float.Parse throws. A string with exactly one dot, such as "abc.d",
            // gives "￥<size='48'>abc</size>.d"; any other string is wrapped whole inside the size
            // tag.
            string[] sArray = str.Split('.');
            if (sArray.Length == 2)
            {
                return "￥<size='" + font_size + "'>" + sArray[0] + "</size>." + sArray[1];
            }
            else
            {
                return "￥<size='" + font_size + "'>" + str + "</size>";
            }
        }

    }
    #endregion


    #region 瞳距测量仪
    /// <summary>
    /// Cancels any pending delayed RemoveMeasureNative left from an earlier session, so that it
    /// cannot close this new one. Then it sets the countdown to 100 readings, clears PDArr, shows
    /// the panel, and turns on measuring only after all of this.
    /// </summary>
    public void DoMeasureNative()
    {
        CancelInvoke("RemoveMeasureNative");
        IsRunningForMeasureNative = true;
        MeasureNativeObject.MeasureCount = 100;
        MeasureNativeObject.PDArr.Clear();
        PDImage.gameObject.SetActive(true);
        if (PDText == null)
        {
            PDText = PDImage.transform.FindChild("pdText").GetComponent<Text>();
        }
        PDText.text = string.Empty;
        MeasureNativeObject.IsUseMeasureNative = true;
    }
    /// <summary>
    /// Does nothing unless a session is running. Otherwise it stops measuring, hides the panel and
    /// cancels any further scheduled call to itself.
    /// </summary>
    public void RemoveMeasureNative()
    {
        if (IsRunningForMeasureNative)
        {
            MeasureNativeObject.IsUseMeasureNative = false;
            PDImage.gameObject.SetActive(false);
            if (IsInvoking("RemoveMeasureNative"))
            {
                CancelInvoke("RemoveMeasureNative");
            }
            IsRunningForMeasureNative = false;
        }
    }
    /// <summary>
    /// Each call shows the latest reading with one decimal and lowers the countdown by one.
    /// SetMeasureData itself does not add pd to PDArr, so the final figure is the mean of whatever
    /// PDArr holds. For example, {62.0, 63.0} shows "62.5"; an empty PDArr gives 0.0/0, which is
    /// NaN, and that is what is shown.
    /// </summary>
    public void SetMeasureData(double pd)
    {
        if(PDText==null)
        {
            PDText = PDImage.transform.FindChild("pdText").GetComponent<Text>();
        }
        PDText.text = pd.ToString("F1");
        MeasureNativeObject.MeasureCount--;
        // Calls that arrive after the countdown reaches zero also land here, so each one
        // recomputes the mean and schedules another removal.
        if (MeasureNativeObject.MeasureCount <= 0)
        {
            double _pdnum = 0;
            
            for (int i = 0; i < MeasureNativeObject.PDArr.Count; i++)
            {
                _pdnum += MeasureNativeObject.PDArr[i];
            }
            PDText.text = (_pdnum / MeasureNativeObject.PDArr.Count).ToString("F1");
            MeasureNativeObject.IsUseMeasureNative = false;
            // Measuring stops at once, but the panel stays visible for 3 seconds so the final
            // value can be read before RemoveMeasureNative hides it.
            Invoke("RemoveMeasureNative", 3);
        }
    }
    #endregion

    #region 刷新资源
    /// <summary>
    /// Gives each of the seven categories a new, empty filter instance and then requests products
    /// again. Adding a missing key and setting an existing one both leave exactly one fresh filter
    /// per category; Filter_Temp is not touched.
    /// </summary>
    public void RefreshMainResources()
    {
        if (!Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses))
        {
            Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
        }
        else
        {
            Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
        }
        if (!Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses))
        {
            Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses()); 
        }
        else
        {
            Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
        }
        if (!Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Functionalglasses))
        {
            Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Functionalglasses, new CommodityFilter_Functionalglasses()); 
        }
        else
        {
            Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] = new CommodityFilter_Functionalglasses();
        }
        if (!Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses))
        {
            Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses()); 
        }
        else
        {
            Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
        }
        if (!Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses))
        {
            Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
        }
        else
        {
            Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
        }
        if (!Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens))
        {
            Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
        }
        else
        {
            Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
        }
        if (!Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Nursing))
        {
            Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Nursing, new CommodityFilter_Nursing());
        }
        else
        {
            Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] = new CommodityFilter_Nursing();
        }
        StartCoroutine(Instance.dataBaseInteractiveManager.RequestProductResources());
    }
    #endregion



    #endregion
    #endregion
}
/// <summary>
/// Marked Serializable so that a component holding it can show these references as a nested group
/// in the inspector and assign them there. The fields marked HideInInspector are not shown, so
/// their values come from code.
/// </summary>
[Serializable]
public class CollocationMonomerCommodityAttributeParameters
{
    public GameObject CMCAttribute_Panel;
    public RawImage CMCAttribute_Head_image;
    [HideInInspector]
    public Texture Head_image;
    public Text CMCAttribute_first_title;
    public Text CMCAttribute_second_title;
    public Text CMCAttribute_price_true;
    public Text CMCAttribute_price_false;
    public GameObject CMCAttribute_color_preview;
    public Transform CMCAttribute_colorItemClone_parent;
    public GameObject CMCAttribute_colorItemClone;
    [HideInInspector]
    public Texture CMCAttribute_colorItemClone_colorItem_select1;
    [HideInInspector]
    public Texture CMCAttribute_colorItemClone_colorItem_select2;
    public GameObject CMCAttribute_number_data;
    public GameObject CMCAttribute_StatisticsDataPanel;
    public GameObject CMCAttribute_limit_data;
    public GameObject CMCAttribute_face_data;
    /// <summary>
    /// Face-width, temple-length and nose-spacing choices are grouped under the
    /// CMCAttribute_face_data object.
    /// </summary>
    public Dropdown CMCAttribute_FaceWidthDropdown;
    public Dropdown CMCAttribute_GlassesLegsLengthDropdown;
    public Dropdown CMCAttribute_NasalSpacingDropdown;
    public GameObject CMCAttribute_optometry_data;
    /// <summary>
    /// The myopia, hyperopia and wait-for-optometry choices are separate Toggle references; this
    /// class does not link them into a group.
    /// </summary>
    public Toggle CMCAttribute_optometry_data_Myopic;
    public Toggle CMCAttribute_optometry_data_Hyperopia;
    public Toggle CMCAttribute_optometry_data_WaitforOptometry;
    #region  度数数据
    public Dropdown CMCAttribute_optometry_data_RightDegressDropdown;
    public Dropdown CMCAttribute_optometry_data_LeftDegressDropdown;
    #endregion
    #region 散光度数数据
    public GameObject CMCAttribute_CylOptometry;
    public Dropdown CMCAttribute_optometry_data_RightAstigmatismDropdown;
    public Dropdown CMCAttribute_optometry_data_LeftAstigmatismDropdown;
    #endregion
    #region 散光轴向度数数据
    public GameObject CMCAttribute_OptometryData2;
    public GameObject CMCAttribute_AxisOptometry;
    public Dropdown CMCAttribute_optometry_data_RightAxialDropdown;
    public Dropdown CMCAttribute_optometry_data_LeftAxialDropdown;
    #endregion
    #region 瞳距度数数据
    public GameObject CMCAttribute_PDOptometry;
    public Dropdown CMCAttribute_optometry_data_PDDropdown;
    #endregion
    #region 多元验光数据
    /// <summary>
    /// The paired right/left dropdowns under this object hold the multi-parameter optometry values,
    /// and PV is the only one in the group without a right/left pair.
    /// </summary>
    public GameObject CMCAttribute_MoreOptometryData;
    public Dropdown CMCAttribute_optometry_data_MPD_R_dropdown;
    public Dropdown CMCAttribute_optometry_data_MPD_L_dropdown;
    public Dropdown CMCAttribute_optometry_data_MPV_R_dropdown;
    public Dropdown CMCAttribute_optometry_data_MPV_L_dropdown;
    public Dropdown CMCAttribute_optometry_data_PV_dropdown;
    public Dropdown CMCAttribute_optometry_data_CV_R_dropdown;
    public Dropdown CMCAttribute_optometry_data_CV_L_dropdown;
    public Dropdown CMCAttribute_optometry_data_NL_R_dropdown;
    public Dropdown CMCAttribute_optometry_data_NL_L_dropdown;
    public Dropdown CMCAttribute_optometry_data_CC_R_dropdown;
    public Dropdown CMCAttribute_optometry_data_CC_L_dropdown;
    public Dropdown CMCAttribute_optometry_data_Strabismus_R_dropdown;
    public Dropdown CMCAttribute_optometry_data_Strabismus_L_dropdown;
    public Dropdown CMCAttribute_optometry_data_PMS_R_dropdown;
    public Dropdown CMCAttribute_optometry_data_PMS_L_dropdown;
    #endregion
    #region 备注
    /// <summary>
    /// The remarks input and its tip text are kept together so the tip can be shown next to the
    /// input.
    /// </summary>
    public InputField CMCAttribute_optometry_data_RemarksInputField;
    public Text CMCAttribute_optometry_data_RemarksTips;
    #endregion
    public Button CMCAttribute_button;
}
