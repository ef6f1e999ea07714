/*
 * A partial MonoBehaviour that holds the inspector references for a shop's main screen: three
 * commodity panels, plus help, quit, update, replenishment, toast, sort and filter controls. It
 * also declares a native entry point in a library named Printer. Start sets the opening visibility
 * (the login panel and the first commodity panel shown, the other two hidden) and binds the quit,
 * sort, recommend and filter buttons to their handler methods. EvaluationStoreName copies
 * MainManager.Instance.StoreName into the header text and lowers the font size until the text fits
 * within 500 units.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine.Events;
using LitJson;

public partial class MainUIManager : MonoBehaviour
{
	public HelpFunctionPanelCtrl helpFunctionPanelCtrl;//按钮文字描述集合脚本

    /// <summary>
    /// Native call resolved from the Printer library's unitysendmessage export; it takes the
    /// message as a raw byte array and returns an int.
    /// </summary>
    [DllImport("Printer", EntryPoint = "unitysendmessage")]
    static extern int unitysendmessage(byte[] message);
    public Text StoreNameText;//门店名
	public GameObject CommodityItem;//单个子商品预设体
	public GameObject CommodityItem_parent;//单个子商品预设体父物体
	public Texture2D CommodityItemDefaultTexture;//单个子商品预设体默认子图片
	[Header("CommodityPanel_1")]
	public GameObject CommodityPanel_1;//眼镜商品UI根节点
	public RectTransform CommodityPanel_1_rectTransform;
	public GameObject CommodityContent_1_parent;//显示商品内容根节点
	public RectTransform CommodityContent_1_parent_rectTransform;
	public GameObject NoCommodity_1_Panel;
	public GameObject ReqLoadState_1;
	public GameObject ScrollBarTop_1;
	public Text Filter_count_Text_1;
	[Header("CommodityPanel_2")]
	public GameObject CommodityPanel_2;//镜片商品UI根节点
	public RectTransform CommodityPanel_2_rectTransform;
	public GameObject CommodityContent_2_parent;//显示商品内容根节点
	public RectTransform CommodityContent_2_parent_rectTransform;
	public GameObject NoCommodity_2_Panel;
	public GameObject ReqLoadState_2;
	public GameObject ScrollBarTop_2;
	public Text Filter_count_Text_2;
	[Header("CommodityPanel_3")]
	public GameObject CommodityPanel_3;//隐形商品UI根节点
	public RectTransform CommodityPanel_3_rectTransform;
	public GameObject CommodityContent_3_parent;//显示商品内容根节点
	public RectTransform CommodityContent_3_parent_rectTransform;
	public GameObject NoCommodity_3_Panel;
	public GameObject ReqLoadState_3;
	public GameObject ScrollBarTop_3;
	public Text Filter_count_Text_3;

	[Header("Help Explain")]//验光单帮助说明
	public GameObject OptometryHelpPanel;
	public GameObject OptometryHelpContent;//验光单帮助说明内容（模拟实操展示）
	public GameObject LensandRefractiveHelpPanel;//晶体与屈光介质渲染

	[Header("Try3DError")]//试戴错误原因
	public GameObject Try3DError;

	[Header("NoticeData")]//通告
	public GameObject NoticeBox;

	[Header("Quit")]//退出
	public Button MTX_QuitButton;//退出按钮
	public Button AB_QuitButton;//退出按钮
	public GameObject QuitPanel;//退出说明界面
	public GameObject MTX_QuitPanel;//退出说明界面
	public GameObject AB_QuitPanel;//退出说明界面

	[Header("ReplenishmentLogin")]//补单
	public GameObject ReplenishmentLoginPanel;

	[Header("SigninPanel")]//验证商品添加UI自定义面板集合
	public GameObject LoginPanel;
	public GameObject LoginoutPanel;
	public Text LoginoutContent;

	[Header("ScrollBar to Loading")]//Loading条
	public Scrollbar ScrollBar_Sunglass;
	public Scrollbar ScrollBar_Myopicglasses;
	public Scrollbar ScrollBar_Functionglasses;//功能镜

	[Header("UpdatePanelContent")]//更新说明
	public GameObject UpdatePanel;
	public Button DownloadButton;//下载按钮
	private string download_url;
	public GameObject SelectableUpdatePanel;//可选择更新面板
	public Button SelectableUpdate_SkipButton;//可选择跳过按钮
	public Button SelectableUpdate_DownloadButton;//可选择下载按钮
	public GameObject InstallUpdatePanel;//自动安装面板
	public Text InstallText;//自动安装内容

	[Header("Replenishment")]//补单
	public GameObject ReplenishmentPanel;
	public GameObject ReplenishmentErrorPanel;//错误page_panel集合
	public GameObject ReplenishmentErrorPanel_req;//page1
	public GameObject ReplenishmentErrorPanel_resource;//page2
	public GameObject ReplenishmentErrorPanel_del;//page3
	public Text ReplenishmentErrorPanel_del_content;//删除对象名称消息
	public Button ReplenishmentErrorPanel_del_sure;//确认删除按钮
	public Button ReplenishmentErrorPanel_del_cancel;
	public GameObject ReplenishmentToastPanel;
	public GameObject ReplenishmentToastTarget1Panel;
	public GameObject ReplenishmentToastTarget2Panel;
	public GameObject ReplenishmentToastTarget3Panel;
	public GameObject ReplenishmentSureToastPanel;//确认消息box
	public Text ReplenishmentSureToastContent;//选择的补单消息
	public Button ReplenishmentSureToastPanel_Button_sure;//确认按钮
	public Button ReplenishmentSureToastPanel_Button_cancel;//取消按钮
	private bool IsCOMMTimeOut;
	private bool IsCOMMTrue;

	//收货区小功能说明
	public GameObject InformationToastPanel;
	public GameObject InformationToastTarget1;
	public Text InformationToastTarget1_Content;
	public GameObject InformationToastTarget1_RawImage1;
	public GameObject InformationToastTarget1_RawImage2;
	public GameObject InformationToastTarget1_RawImage3;
	public GameObject InformationToastTarget2;
	public GameObject InformationToastTarget2_RawImage;
	public GameObject InformationToastTarget3;
	public GameObject InformationToastTarget3_RawImage;

	//购物清单二维码小票打印机超时说明
	public GameObject VoucherToastPanel;

	//打印机是否正常接入pc
    public GameObject PrintFailureToastPanel;

	//退款流水号提示
	public GameObject RefundNoticeToastPanel;
	public Text RefundNotice_log;
	public Text RefundNoticeContent;
	public RawImage RefundNoticeRawImage;
	/// <summary>
	/// Keeps the texture that RefundNoticeRawImage has when Start runs; it stays null when that
	/// RawImage is not assigned.
	/// </summary>
	Texture RefundNoticeTexture;

	public Button Button_error_again;
	public Button Button_error_sure;
	public Button Button_ok_sure;
	
	//商品筛选事件
	public Button ComprehensiveSortButton;//综合
	public Button SalesVolumeSortButton;//销量
	public Button PriceSortButton;//价格（建议零售价）
	public Texture Sort_iconArrow; //商品筛选icon
	public Texture Sort_iconSort; //商品筛选箭头
	public GameObject RecommendImage4;//图标4
	public Button RecommendButton;//排序更多按钮
	public Button FilterButton;//商品筛选按钮
	public GameObject RecommendToastPanel;//更多根节点
	public bool IsOpenFilter;//Ture 开启 False关闭

    public GameObject UpdateLogPanel; //更新日志界面
	public GameObject COMSelectPanel;//选择通讯com口界面
	public Dropdown COMDropdown;//COM口下拉列表
	[Header("CollocationMonomerCommodityAttributePanel")]//验证商品添加UI自定义面板集合
	public CollocationMonomerCommodityAttributeParameters m_CollocationMonomerCommodityAttribute = new CollocationMonomerCommodityAttributeParameters ();

	/// <summary>
	/// Fixed positions in UI units; they share y = -48 and differ only in x (320 and 540).
	/// </summary>
	Vector3 HyperopiaVector3 = new Vector3 (320, -48, 0);
	Vector3 WaitforOptometryVector3 = new Vector3(540, -48, 0);//等待验光

	void Start()
	{
		// LoginPanel is used with no null check, unlike the optional panels below, so it must be
		// assigned in the inspector.
		LoginPanel.gameObject.SetActive(true);
		// Only the first commodity panel starts visible; each panel is touched only when it is
		// assigned, so a missing one is skipped silently.
		if (CommodityPanel_1 != null)
		{
			CommodityPanel_1.gameObject.SetActive(true);
		}
		if (CommodityPanel_2 != null)
		{
			CommodityPanel_2.gameObject.SetActive(false);
		}
		if (CommodityPanel_3 != null) 
		{
			CommodityPanel_3.gameObject.SetActive (false);
		}
		if (MTX_QuitButton != null)
		{
			// Both quit buttons run the same QuitEventTrigger handler, so pressing either one
			// leads to the same quit flow.
			MTX_QuitButton.GetComponent<Button>().onClick.AddListener(() =>
			{
				QuitEventTrigger();
			});
		}
		if (AB_QuitButton != null)
		{
			AB_QuitButton.GetComponent<Button>().onClick.AddListener(() =>
			{
				QuitEventTrigger();
			});
		}
		if (RefundNoticeRawImage != null)
		{
			RefundNoticeTexture = RefundNoticeRawImage.texture;	
		}
		if (ComprehensiveSortButton != null)
		{
			//综合降序事件
			ComprehensiveSortButton.onClick.AddListener(() => {	
				// The first argument picks the sort kind (0 comprehensive, 1 sales volume, 2
				// price), and all three buttons pass true as the second argument.
				Sort_eventTrigger(0, true);
			});
		}
		if (SalesVolumeSortButton != null)
		{
			//销量降序事件
			SalesVolumeSortButton.onClick.AddListener(() => {
				Sort_eventTrigger(1, true);
			});
		}
		if (PriceSortButton != null)
		{
			//价格降序事件
			PriceSortButton.onClick.AddListener(() => {
				Sort_eventTrigger(2, true);
			});
		}
		//商品筛选 更多按钮
		EventTriggerListener.Get(RecommendButton.gameObject).reqOnPointerClick = RecommendButtonPointerClick;
		// The click, down and up handlers are all attached to the listener that
		// EventTriggerListener.Get returns for the same GameObject. RecommendButton is
		// dereferenced without a null check, so it must be assigned, or Start throws before the
		// filter button is wired.
		EventTriggerListener.Get(RecommendButton.gameObject).reqOnPointerDown = RecommendButtonPointerDown;
		EventTriggerListener.Get(RecommendButton.gameObject).reqOnPointerUp = RecommendButtonPointerUp;
		if (FilterButton != null)
		{
			//商品筛选按钮
			FilterButton.onClick.AddListener(() => {
				Filter_eventTirigger();
			});
		}
	}

	/// <summary>
	/// Fills the store-name label and shrinks its font to fit. It does nothing when StoreNameText
	/// is unassigned.
	/// </summary>
	public void EvaluationStoreName()
	{
		if (StoreNameText != null)
		{
			// The text is set before measuring, because preferredWidth is computed from the
			// current text and font size.
			StoreNameText.text = MainManager.Instance.StoreName;
			RectTransform textRt = StoreNameText.GetComponent<RectTransform>();
			// Each pass re-reads preferredWidth after lowering fontSize by one, and stops once the
			// width is 500 or less. For example, a name measuring 560 at size 30 steps down
			// through 29, 28 and so on until its width drops to 500. The size is never raised
			// again, so a later call with a shorter name keeps the smaller font.
			while (true) {
				//设置文本框字体自动缩放
				if (StoreNameText.preferredWidth > 500) {
					StoreNameText.fontSize--;
				} else {
					break;
				}
			}
		}
	}
}
