using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the kiosk's Unity scene gives the scripts: its objects by the names the code looks up, with
/// their components. The engine stand-in fills the serialized fields and runs Awake/Start.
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
		// the receipt printer's stand-in (stubs/Printer) appends what it is sent to PRINTER_OUT: the data folder's unless set
		if (Environment.GetEnvironmentVariable("PRINTER_OUT") == null) Environment.SetEnvironmentVariable("PRINTER_OUT", Path.Combine(dataFolder, "printer.out"));

		PlayerHost.CreateSceneObject("EventSystem", null, typeof(UnityEngine.EventSystems.EventSystem));
		PlayerHost.CreateSceneObject(ConstManager.PanxTracker, null, typeof(Tracker));
		PlayerHost.CreateSceneObject("Video", null, typeof(VideoController));
		foreach (string camera in new[] { "MainCamera", "VideoCamera" })
			for (int i = 1; i <= 4; i++) PlayerHost.CreateSceneObject(camera + "0" + i, null, typeof(Camera));
		Camera capture = PlayerHost.CreateSceneObject(ConstManager.CaptureScreenshotCamera, null, typeof(Camera)).GetComponent<Camera>();
		capture.targetTexture = new RenderTexture(1080, 1920, 24);

		GameObject hub = PlayerHost.CreateSceneObject(ConstManager.CSharpManager, null, HubComponents);
		hub.GetComponent<MainManager>().MainScreen = screen;
		// the exhibition posters the four planes take turns at (art: blank textures)
		hub.GetComponent<TryManager>().ExhibitionTextureArray = Enumerable.Range(1, 6).Select(i => (Texture)new Texture2D(4, 4) { name = "Poster" + i }).ToArray();

		GameObject ui = PlayerHost.CreateScenePlaceholder(ConstManager.MainUIManager, null, typeof(MainUIManager));
		MainUIManager mainUI = ui.GetComponent<MainUIManager>();
		foreach (Type controller in UIControllers) PlayerHost.CreateScenePlaceholder(controller.Name, ui.transform, controller);
		Panel(ui, "TryPanel", typeof(TryAreaManager));
		Panel(ui, "DetailPanelCtrl", typeof(OpenDetailPanelCtrl));
		Panel(ui, "CaptureController", typeof(CaptureController)).GetComponent<CaptureController>().CaptureScreenshotRenderTexture = capture;
		Panel(ui, "ContrastMainPanel", typeof(OpenContrastPanelCtrl)).SetActive(false);

		// the login panel: AccountManager hides its own object, and the logout shows LoginPanel again
		GameObject login = Panel(ui, "LoginPanel", typeof(AccountManager), typeof(InputInactiveManager));
		mainUI.LoginPanel = login;
		AccountManager account = login.GetComponent<AccountManager>();
		account.AccountInputField = Panel(login, ConstManager.InputField_Account, typeof(Image), typeof(InputField)).GetComponent<InputField>();
		account.PasswordField = Panel(login, ConstManager.InputField_Password, typeof(Image), typeof(InputField)).GetComponent<InputField>();
		// the keyboard's Tab steps from one field to the next
		login.GetComponent<InputInactiveManager>().InputInactiveArray = new[] { account.AccountInputField, account.PasswordField };
		// laid out apart from the rest: a tap there hits the field itself (AccountManager opens the keyboard by its name)
		account.AccountInputField.transform.localPosition = new Vector3(540, 1160, 0);
		account.PasswordField.transform.localPosition = new Vector3(540, 1040, 0);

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
		// each tab's list sits in the scroll view the tab shows
		foreach (string tab in new[] { "All", "Good", "Poor", "Img" })
		{
			GameObject view = Panel(comments, "CommentAreaScrollView_" + tab);
			Set(comments.GetComponent<CommentMainManager>(), "CommentAreaScrollView_" + tab, view);
			GameObject list = Panel(view, "CommentContent_" + tab.ToLower());
			if (tab == "All") comments.GetComponent<CommentMainManager>().CommentItemClone = Panel(list, "CommentItemClone", typeof(CommentItemCtrl));
			else Set(comments.GetComponent<CommentMainManager>(), "CommentContent_" + tab.ToLower(), list);
		}
		// a comment's pictures sit in its picture row; a tap on one opens it large in its comment (CommentClickItemtoBigImage)
		CommentItemCtrl comment = comments.GetComponent<CommentMainManager>().CommentItemClone.GetComponent<CommentItemCtrl>();
		comment.CommentImage = Panel(comment.gameObject, "CommentImage");
		for (int n = 1; n <= 5; n++)
		{
			GameObject picture = Panel(comment.CommentImage, "CommentImage_RawImage" + n, typeof(RawImage), typeof(Button), typeof(CommentClickItemtoBigImage));
			picture.GetComponent<CommentClickItemtoBigImage>().ItemCtrl = comment;
			Set(comment, "CommentImage_RawImage" + n, picture.GetComponent<RawImage>());
		}

		// the COM port picker shows only when the saved port does not open; the update panel only for an update
		// (the quit button and panel read it: hidden, a TARSIER kiosk offers the restock login)
		mainUI.COMSelectPanel = Panel(ui, "COMSelectPanel");
		mainUI.COMSelectPanel.SetActive(false);
		mainUI.UpdatePanel = Panel(ui, "UpdatePanel");
		mainUI.UpdatePanel.SetActive(false);

		// the guide pages show their built-in picture per language until the downloaded one takes its place
		HelpFunctionPanelCtrl help = ui.GetComponentInChildren<HelpFunctionPanelCtrl>();
		foreach (string page in new[] { "GuideContent1", "GuideContent2" })
		{
			GameObject content = Panel(help.gameObject, page);
			Panel(content, "RawImage", typeof(RawImage), typeof(LayoutElement), typeof(GuideContentLanguageRawImage)).GetComponent<GuideContentLanguageRawImage>().EnableMin = true;
			Set(help, page, content);
		}

		// the restock toasts: their loading animations hold their frames (blank art)
		GameObject toast = Panel(ui, "ReplenishmentToastPanel");
		mainUI.ReplenishmentToastPanel = toast;
		foreach (string target in new[] { "ReplenishmentToastTarget1Panel", "ReplenishmentToastTarget2Panel", "ReplenishmentToastTarget3Panel" })
		{
			GameObject panel = Panel(toast, target);
			Panel(panel, "Loading", typeof(RawImage), typeof(RawImageFrameAnimation)).GetComponent<RawImageFrameAnimation>().ImageArr = new System.Collections.Generic.List<Texture> { new Texture2D(4, 4) };
			Set(mainUI, target, panel);
		}

		// the payment and dispensing toast: its one-shot animations hold their frames (blank art)
		GameObject info = Panel(ui, "InformationToastPanel");
		GameObject info1 = Panel(info, "InformationToastTarget1");
		mainUI.InformationToastPanel = info;
		mainUI.InformationToastTarget1 = info1;
		mainUI.InformationToastTarget1_Content = Panel(info1, "InformationToastTarget1_Content", typeof(Text)).GetComponent<Text>();
		for (int n = 1; n <= 3; n++)
		{
			GameObject image = Panel(info1, "InformationToastTarget1_RawImage" + n, typeof(RawImage), typeof(RawImageFrameAnimation));
			image.GetComponent<RawImageFrameAnimation>().ImageArr = new System.Collections.Generic.List<Texture> { new Texture2D(4, 4) };
			Set(mainUI, "InformationToastTarget1_RawImage" + n, image);
		}
		// the payment, receipt and refund panels are hidden until the code shows them
		foreach (string name in new[] { "VoucherToastPanel", "PrintFailureToastPanel", "RefundNoticeToastPanel" })
		{
			GameObject panel = Panel(ui, name);
			Set(mainUI, name, panel);
			panel.SetActive(false);
		}
		hub.GetComponent<OrderManager>().ScanPanel = Panel(ui, "ScanPanel");
		hub.GetComponent<OrderManager>().ScanPanel.SetActive(false);
		// the cart row's edit panel holds its dropdowns, hidden until a row is edited
		ShopCartAttributeParameters attribute = hub.GetComponent<ShopCartManager>().m_ShopCartAttributeParameters;
		attribute.ShopCartAttributePanel = Panel(ui, "ShopCartAttributePanel");
		foreach (FieldInfo f in typeof(ShopCartAttributeParameters).GetFields().Where(f => f.FieldType == typeof(Dropdown)))
			f.SetValue(attribute, Panel(attribute.ShopCartAttributePanel, f.Name, typeof(Dropdown)).GetComponent<Dropdown>());
		attribute.ShopCartAttributePanel.SetActive(false);

		// the detection's message shows in its capture panel
		DetectionController detection = hub.GetComponent<DetectionController>();
		detection.CapturePanel = Panel(hub, "CapturePanel");
		detection.DetectionErrorText = Panel(detection.CapturePanel, "DetectionErrorText", typeof(Text)).GetComponent<Text>();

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
			DetailParts(panel.GetComponent(detail));
			panel.SetActive(false);
		}

		// the filter panel holds each category's option groups: a group lists one kind of the loaded options (its
		// OpenClassificationItemCtrl) under its ItemObject, whose ClassificationItemButtonState names the filter list they edit
		ClassificationManager classification = hub.GetComponent<ClassificationManager>();
		classification.FilterPanel = Panel(hub, "FilterPanel");
		foreach (string[] groups in FilterGroups)
		{
			GameObject panel = Panel(classification.FilterPanel, groups[0] + "Panel");
			Set(classification, groups[0] + "Panel", panel);
			foreach (string group in new[] { "price price" }.Concat(groups.Skip(3)))
			{
				string[] kinds = group.Split(' ');
				GameObject item = Panel(panel, groups[2] + kinds[1], typeof(Image), typeof(Button), typeof(ClassificationItemEventTrigger), typeof(OpenClassificationItemCtrl));
				Panel(item, "Text", typeof(Text));
				GameObject options = Panel(item, "ItemObject", typeof(ClassificationItemButtonState));
				options.GetComponent<ClassificationItemButtonState>().FilterIDManager = (ClassificationFilterIDManager)Enum.Parse(typeof(ClassificationFilterIDManager), groups[2] + kinds[1]);
				item.GetComponent<ClassificationItemEventTrigger>().ItemObject = options;
				OpenClassificationItemCtrl list = item.GetComponent<OpenClassificationItemCtrl>();
				list.ClassificationType = (ClassificationTypeManager)Enum.Parse(typeof(ClassificationTypeManager), groups[0]);
				list.ClassificationItem = (ClassificationItemManager)Enum.Parse(typeof(ClassificationItemManager), kinds[0] == "price" ? "Database_price" : groups[1] + kinds[0]);
			}
		}

		// the bundle item's attribute panel holds its parts; it shows when an item is ticked
		CollocationMonomerCommodityAttributeParameters bundle = mainUI.m_CollocationMonomerCommodityAttribute;
		bundle.CMCAttribute_Panel = Panel(ui, "CMCAttribute_Panel");
		foreach (FieldInfo f in bundle.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)))
		{
			if (f.GetValue(bundle) != null) continue;
			GameObject part = Panel(bundle.CMCAttribute_Panel, f.Name, f.FieldType == typeof(GameObject) ? Type.EmptyTypes : new[] { f.FieldType });
			f.SetValue(bundle, f.FieldType == typeof(GameObject) ? (object)part : part.GetComponent(f.FieldType));
		}
		bundle.CMCAttribute_Panel.SetActive(false);

		PlayerHost.LoadScene(typeof(MainManager), typeof(LanguageCoreU.LanguageBehaviour));
		// the cart edit panel's dropdowns too (woken when the panel first opens); its handlers read the chosen option
		foreach (FieldInfo f in typeof(ShopCartAttributeParameters).GetFields().Where(f => f.FieldType == typeof(Dropdown)))
		{
			Dropdown dropdown = (Dropdown)f.GetValue(attribute);
			dropdown.options.Add(new Dropdown.OptionData { text = " " });
			dropdown.gameObject.AddComponent<DropdownOptionValueManager>().DropdownManager =
				DropdownKind(f.Name.Replace("ShopCartAttribute_", "").Replace("Right", "").Replace("Left", "").Replace("Degress", "Degrees"));
		}
		// the bundle item panel's dropdowns too; the code reads their chosen option, so each holds a blank one (not given) until
		// a list of its kind replaces it
		foreach (FieldInfo f in typeof(CollocationMonomerCommodityAttributeParameters).GetFields().Where(f => f.FieldType == typeof(Dropdown)))
		{
			Dropdown dropdown = (Dropdown)f.GetValue(mainUI.m_CollocationMonomerCommodityAttribute);
			dropdown.options.Add(new Dropdown.OptionData { text = " " });
			dropdown.gameObject.AddComponent<DropdownOptionValueManager>().DropdownManager = DropdownKind(f.Name);
		}
		// the filter panel's buttons: confirm the choices, or reset them
		classification.OkayButton.onClick.AddListener(classification.sureQueryClassificationContent);
		classification.ResetButton.onClick.AddListener(classification.resetQueryTempClassificationContent);
		// each prescription dropdown of a detail page lists the values of its kind, named in its field's name (the hidden pages
		// wake it when first shown, after the login has loaded the lists); the eyes' dropdowns run the page's prescription check
		foreach (Type detail in DetailManagers)
		{
			Component page = ((GameObject)typeof(MainDetailManager).GetField(detail.Name.Replace("Manager", "Panel")).GetValue(details)).GetComponent(detail);
			MethodInfo check = detail.GetMethod("ValueChanged_dropdown");
			foreach (FieldInfo f in detail.GetFields().Where(f => f.FieldType == typeof(Dropdown)))
			{
				Dropdown dropdown = (Dropdown)f.GetValue(page);
				DropdownValueManager kind = DropdownKind(f.Name);
				dropdown.gameObject.AddComponent<DropdownOptionValueManager>().DropdownManager = kind;
				if (kind >= DropdownValueManager.Degrees && kind <= DropdownValueManager.Axial) dropdown.onValueChanged.AddListener(v => check.Invoke(page, null));
			}
		}
		// the login fields' labels let a tap through to their field
		foreach (InputField field in new[] { account.AccountInputField, account.PasswordField })
			field.transform.Find("m_TextComponent").GetComponent<Text>().raycastTarget = false;
	}

	// What a detail page reads from its prefab's nesting: a label's bar is its parent, a template's list is its parent, the
	// gift list's template is its first child, the frame size text sits two levels down, the tab labels hold their underline.
	static void DetailParts(Component page)
	{
		Part(page, "second_title", "second_title_bar/second_title", typeof(Text));
		Part(page, "colorItemContent", "colorItemContent");
		GameObject swatch = Part(page, "colorItem", "colorItemContent/colorItem", typeof(DetatilColorItemManager));
		if (swatch != null) swatch.GetComponent<DetatilColorItemManager>().ColorType = DetatilColorTypeManager.ColorItem;
		Part(page, "colorPreviewItemContent", "colorPreviewItemContent");
		Part(page, "colorPreviewItem", "colorPreviewItemContent/colorPreviewItem", typeof(DetatilColorItemManager))
			.GetComponent<DetatilColorItemManager>().ColorType = DetatilColorTypeManager.ColorPreviewItem;
		Part(page, null, "giftEntityPanel/giftEntity", typeof(Text));
		Part(page, "giftEntityPanel", "giftEntityPanel");
		Part(page, null, "ADBLDataPanel/ADBLData/ADBLDataText", typeof(Text));
		Part(page, "ADBLDataPanel", "ADBLDataPanel");
		Part(page, "CollocationCombinationPanel", "CollocationCombinationPanel");
		Part(page, "CollocationMonomerClone", "CollocationCombinationPanel/CollocationMonomerList/CollocationMonomerClone");
		// the bundle's product and totals show in the bundle panel, hidden for a product without add-ons
		foreach (FieldInfo f in page.GetType().GetFields().Where(f => f.Name.StartsWith("CollocationSubject") || f.Name.StartsWith("CollocationMonomer_")))
			Part(page, f.Name, "CollocationCombinationPanel/" + f.Name, f.FieldType);
		foreach (string tab in new[] { "DescribeButton", "CommentButton" })
		{
			Part(page, null, tab + "/Text", typeof(Text));
			Part(page, null, tab + "/Text/DownLine", typeof(Image));
			Part(page, tab, tab, typeof(Button));
		}
	}

	// A dropdown's kind is a word of its field's name (RightEye_Degrees_dropdown, MPD_R_dropdown, FaceWidthDropdown; the bundle
	// panel spells Degrees "Degress").
	static DropdownValueManager DropdownKind(string field)
	{
		string[] words = field.Replace("Degress", "Degrees").Split('_')
			.Select(w => System.Text.RegularExpressions.Regex.Replace(w, "^(Right|Left)|(dropdownItem|Dropdown|dropdown)$", "")).ToArray();
		return Enum.GetValues(typeof(DropdownValueManager)).Cast<DropdownValueManager>().FirstOrDefault(kind => words.Contains(kind.ToString()));
	}

	// The object at a path under a page (made where missing), with components, set in the page's field of that name; none
	// when the page has no such field.
	static GameObject Part(Component page, string field, string path, params Type[] components)
	{
		FieldInfo f = field == null ? null : page.GetType().GetField(field);
		if (field != null && f == null) return null;
		GameObject go = page.transform.Find(path).gameObject;
		foreach (Type c in components) go.AddComponent(c);
		if (f != null) f.SetValue(page, f.FieldType == typeof(GameObject) ? (object)go : go.GetComponent(f.FieldType));
		return go;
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

	// Each category's filter option groups: the category, its options' prefix (ClassificationItemManager), its filter lists'
	// prefix (ClassificationFilterIDManager), then "options filter" per group besides the price (inspector data). Option
	// lists with no filter list of the category (sunglasses' frame_style, the glasses' function types) have no group.
	static readonly string[][] FilterGroups =
	{
		new[] { "GlassesType0", "GlassesDatabase_", "Myopicglasses_", "brand_glass_info brand_id", "frame_style style_id", "frame_types type_id", "frame_mat mat_id" },
		new[] { "GlassesType1", "GlassesDatabase_", "Sunglass_", "brand_glass_info brand_id", "frame_types type_id", "frame_mat mat_id" },
		new[] { "GlassesType2", "GlassesDatabase_", "Functionglasses_", "function_type_glass_info func_type_id" },
		new[] { "TransparentContactLenses", "TransparentContactLensesDatabase_", "Transparentglasses_", "brand_transparent_info brand_id",
			"water_percent water", "period_transparent_info period_id", "function_transparent_info func_id", "mat_transparent_info mat_id",
			"diameter diameter", "base_curve curve" },
		new[] { "BeautyContactLenses", "BeautyContactLensesDatabase_", "Beautyglasses_", "brand_beauty_info brand_id", "color_beauty_info color_id",
			"water_percent water", "period_beauty_info period_id", "function_beauty_info func_id", "mat_beauty_info mat_id",
			"diameter diameter", "base_curve curve" },
		new[] { "Lens", "LensDatabase_", "Lens_", "brand_lens_info brand_id", "type_lens_info coated_id", "refractive_lens_info refractive_id", "mat_lens_info mat_id" },
		new[] { "NursingSupplies", "NursingSuppliesDatabase_", "Nursing_", "brand_nusing_supplies_info brand_id", "type_nursing_supplies_info type_id" },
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
