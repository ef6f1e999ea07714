using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the kiosk's Unity scene gives the scripts: its objects by the names the code looks up, with
/// their components. The engine stand-in fills the serialized fields and runs Awake/Start (PLAN.md "The scene").
/// The player and the tests load the scene only through here.
/// </summary>
public static class KioskScene
{
	// The shipped data (language files, luminosity.xml, COM.txt), copied beside the player by its build.
	public static string ShippedAssets
	{
		get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets"); }
	}

	/// <summary>
	/// Points every outside address of the code at one server (scheme, host and port; paths stay).
	/// </summary>
	public static void PointServersAt(string server)
	{
		Uri to = new Uri(server);
		foreach (Type type in new[] { typeof(ConstManager), typeof(FaceppSDK.FaceppConstantManager) })
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				string url = f.FieldType == typeof(string) && !f.IsLiteral ? (string)f.GetValue(null) : null;
				if (url == null || !url.StartsWith("http")) continue;
				Uri from = new Uri(url);
				f.SetValue(null, to.GetLeftPart(UriPartial.Authority) + from.PathAndQuery);
			}
		}
		PusherClient.Pusher.Host = to.Authority;
	}

	/// <summary>
	/// Loads the scene into a data folder (made from the shipped assets when it has none).
	/// </summary>
	public static void Load(string dataFolder, string server, ScreenName screen = ScreenName.Main)
	{
		dataFolder = Path.GetFullPath(dataFolder);
		if (!Directory.Exists(Path.Combine(dataFolder, "StreamingAssets"))) CopyTree(ShippedAssets, dataFolder);
		PlayerHost.Reset(dataFolder);
		PointServersAt(server);

		PlayerHost.CreateSceneObject("EventSystem", null, typeof(UnityEngine.EventSystems.EventSystem));
		PlayerHost.CreateSceneObject(ConstManager.PanxTracker, null, typeof(Tracker));
		PlayerHost.CreateSceneObject("Video", null, typeof(VideoController));
		foreach (string camera in new[] { "MainCamera", "VideoCamera" })
			for (int i = 1; i <= 4; i++) PlayerHost.CreateSceneObject(camera + "0" + i, null, typeof(Camera));
		Camera capture = PlayerHost.CreateSceneObject(ConstManager.CaptureScreenshotCamera, null, typeof(Camera)).GetComponent<Camera>();
		capture.targetTexture = new RenderTexture(1080, 1920, 24);

		GameObject hub = PlayerHost.CreateSceneObject(ConstManager.CSharpManager, null, HubComponents);
		hub.GetComponent<MainManager>().MainScreen = screen;

		GameObject ui = PlayerHost.CreateScenePlaceholder(ConstManager.MainUIManager, null, typeof(MainUIManager));
		MainUIManager mainUI = ui.GetComponent<MainUIManager>();
		foreach (Type controller in UIControllers) PlayerHost.CreateScenePlaceholder(controller.Name, ui.transform, controller);
		Panel(ui, "TryPanel", typeof(TryAreaManager));
		Panel(ui, "DetailPanelCtrl", typeof(OpenDetailPanelCtrl));
		Panel(ui, "CaptureController", typeof(CaptureController)).GetComponent<CaptureController>().CaptureScreenshotRenderTexture = capture;
		Panel(ui, "ContrastMainPanel", typeof(OpenContrastPanelCtrl)).SetActive(false);

		// the login panel: AccountManager hides its own object, and the logout shows LoginPanel again
		GameObject login = Panel(ui, "LoginPanel", typeof(AccountManager));
		mainUI.LoginPanel = login;
		AccountManager account = login.GetComponent<AccountManager>();
		account.AccountInputField = Panel(login, ConstManager.InputField_Account, typeof(InputField)).GetComponent<InputField>();
		account.PasswordField = Panel(login, ConstManager.InputField_Password, typeof(InputField)).GetComponent<InputField>();

		// the three product grids: the ScrollRect is read two levels above the content
		for (int n = 1; n <= 3; n++)
		{
			GameObject panel = Panel(ui, "CommodityPanel_" + n, typeof(ScrollRect), typeof(LoopCommodityController));
			GameObject content = Panel(Panel(panel, "Viewport"), "CommodityContent_" + n + "_parent");
			Set(mainUI, "CommodityPanel_" + n, panel);
			Set(mainUI, "CommodityPanel_" + n + "_rectTransform", panel.GetComponent<RectTransform>());
			Set(mainUI, "CommodityContent_" + n + "_parent", content);
			Set(mainUI, "CommodityContent_" + n + "_parent_rectTransform", content.GetComponent<RectTransform>());
		}

		// the comment list takes its item's parent as the list of all comments
		GameObject comments = Panel(ui, "CommentMain", typeof(CommentMainManager));
		comments.GetComponent<CommentMainManager>().CommentItemClone = Panel(Panel(comments, "CommentContent_all"), "CommentItemClone", typeof(CommentItemCtrl));

		// the 2D try-on picture sits two levels under its background
		GameObject try2D = Panel(ui, "Try2DImageBG");
		hub.GetComponent<TryFor2DController>().GTry2DImage = Panel(Panel(try2D, "Try2DImage", typeof(RawImage)), "GTry2DImage", typeof(RawImage));
		try2D.SetActive(false);

		MainDetailManager details = hub.GetComponent<MainDetailManager>();
		foreach (Type detail in DetailManagers)
		{
			string name = detail.Name.Replace("Manager", "Panel");
			GameObject panel = Panel(ui, name, typeof(ScrollRect), detail);
			Set(details, name, panel);
			panel.SetActive(false);
		}

		PlayerHost.LoadScene(typeof(MainManager), typeof(LanguageCoreU.LanguageBehaviour));
	}

	static GameObject Panel(GameObject parent, string name, params Type[] components)
	{
		return PlayerHost.CreateScenePlaceholder(name, parent.transform, components);
	}

	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}

	// The hub object: MainManager and the managers it and the others get from it.
	static readonly Type[] HubComponents =
	{
		typeof(MainManager), typeof(MainDetailManager), typeof(ResourceManager), typeof(OrderManager),
		typeof(ShopCartManager), typeof(DataBaseInteractiveManager), typeof(TryManager), typeof(PusherController),
		typeof(MeasureNativeController), typeof(OnScreenKeyboardController), typeof(SplitScreenManager),
		typeof(ShareScreenshotManager), typeof(ClassificationManager), typeof(TryForContrastController),
		typeof(TryFor2DController), typeof(TryForQuarivikController), typeof(DetectionController), typeof(TrackerDataManager),
	};

	// The UI controllers that the editor wires to buttons, each on its own object under MainUI.
	static readonly Type[] UIControllers =
	{
		typeof(HelpFunctionPanelCtrl), typeof(MoreFunctionPanelCtrl), typeof(OpenClassificationPanelCtrl),
		typeof(OpenFoldPanelCtrl), typeof(SearchManager), typeof(LanguageCoreU.LanguageBehaviour),
	};

	// The five detail pages, hidden until a product is opened.
	static readonly Type[] DetailManagers =
	{
		typeof(GlassesMainDetailManager), typeof(TransparentglassesMainDetailManager), typeof(BeautyglassesMainDetailManager),
		typeof(LensMainDetailManager), typeof(NursingMainDetailManager),
	};

	static void CopyTree(string from, string to)
	{
		foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
			Directory.CreateDirectory(dir.Replace(from, to));
		Directory.CreateDirectory(to);
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			File.Copy(file, file.Replace(from, to), true);
	}
}
