using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using ImplementMonoUnity;
using LitJson;
using Microsoft.Win32;
using ScriptCoreU;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Restocking, the COM port choice, sharing, language, the help and more menus, the session, and the
// public calls nothing in the kiosk calls; through the scene as the player loads it.
public class SessionTests
{
	// The text of the active object at path ("" when it shows none), or null when there is none.
	static string Text(string path)
	{
		GameObject go = GameObject.Find(path);
		return go == null ? null : go.GetComponents<Text>().Select(t => t.text).FirstOrDefault();
	}

	// A web server on a free local port that answers every request with body, or never answers (body null).
	static string Serve(byte[] body)
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		var listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		var unanswered = new List<HttpListenerContext>();
		new Thread(() =>
		{
			for (HttpListenerContext c = listener.GetContext(); ; c = listener.GetContext())
				if (body == null) unanswered.Add(c);
				else using (c.Response) c.Response.OutputStream.Write(body, 0, body.Length);
		}) { IsBackground = true }.Start();
		return url;
	}

	#region restocking
	const string Row1 = "MainUI/ReplenishmentPanel/Content/ReplenishmentItem (1)";

	// What the stand-in holds in an aisle of machine M1: product and count.
	static string Aisle(Kiosk k, string aisleId)
	{
		JsonData aisles = JsonMapper.ToObject(k.Server.Post("/api/v1/vendor/aisleinfo", "replenishment_id=R1&machine_id=M1&start_index=0&end_index=99"))["aisle"];
		JsonData before = aisles.Cast<JsonData>().First(a => a["aisle_id"].ToString() == aisleId)["before"];
		return before == null ? "empty" : before["code"] + " x" + before["count"];
	}

	[Fact]
	public void RestockStaffRefillAnAisleAndTheStandInKeepsIt()
	{
		using (var k = new Kiosk())
		{
			k.Login();
			k.RunUntil(() => !k.UI.LoginPanel.activeSelf);
			k.Do("call MainUIManager.AB_ReplenishmentLogin");
			k.Do("type MainUI/ReplenishmentLoginPanel/AccountInputField restock01");
			k.Do("type MainUI/ReplenishmentLoginPanel/PasswordField restock12");
			k.Do("call ReplenishmentAccountManager.reqLogin");
			k.RunUntil(() => Text("MainUI/ReplenishmentLoginPanel/PromptText") == "账号或密码错误！");
			k.Do("type MainUI/ReplenishmentLoginPanel/PasswordField restock123");
			k.Do("call ReplenishmentAccountManager.reqLogin");
			// twelve aisles, eight to a page
			k.RunUntil(() => Text("MainUI/ReplenishmentPanel/PageNumber") == "1/2");
			Assert.Equal("11", Text(Row1 + "/AisleName/Text"));
			Assert.Equal("SKU-C1011", Text(Row1 + "/ProductCode/Before/Text"));
			Assert.Equal("5", Text(Row1 + "/ReplenishmentNumber/Before/Text"));
			k.Do("click MainUI/ReplenishmentPanel/NextPage");
			Assert.Equal("2/2", Text("MainUI/ReplenishmentPanel/PageNumber"));
			Assert.Equal("9", Text(Row1 + "/SortNumber/Text"));
			Assert.Equal("", Text("MainUI/ReplenishmentPanel/Content/ReplenishmentItem (5)/SortNumber/Text"));
			k.Do("click MainUI/ReplenishmentPanel/PreviousPage");

			// the same product: up to ten less the five in the aisle
			k.Do("type " + Row1 + "/ProductCode/After/InputField SKU-C1011");
			k.RunUntil(() => Text(Row1 + "/ReplenishmentNumber/After/Text") == "5");
			k.Do("click " + Row1 + "/ReplenishmentNumber/After/AddButton");
			k.Do("click " + Row1 + "/ReplenishmentNumber/After/SubButton");
			Assert.Equal("4", Text(Row1 + "/ReplenishmentNumber/After/Text"));
			Assert.Equal("9", Text(Row1 + "/ReplenishmentCount/Text"));
			k.Do("click MainUI/ReplenishmentPanel/ReqReplenishment");
			Assert.Equal("尚有货道11的商品未补货，是否完成补货？", k.UI.ReplenishmentSureToastContent.text);
			k.Do("click " + Row1 + "/ReplenishmentSure/Toggle");
			ICommodityFilter catalogue = k.Main.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses];
			k.Do("click MainUI/ReplenishmentPanel/ReqReplenishment");
			k.RunUntil(() => !k.UI.ReplenishmentPanel.activeSelf);
			Assert.Equal("SKU-C1011 x9", Aisle(k, "A11"));
			Assert.NotSame(catalogue, k.Main.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses]);
		}
	}

	[Fact]
	public void TheProductCodeDecidesTheRefillAndEmptyingItAsksBeforeDroppingThatAislesProduct()
	{
		const string Row3 = "MainUI/ReplenishmentPanel/Content/ReplenishmentItem (3)";
		Func<string, string> code = row => GameObject.Find(row + "/ProductCode/After/InputField").GetComponent<InputField>().text;
		using (var k = new Kiosk())
		{
			k.Login();
			k.RunUntil(() => !k.UI.LoginPanel.activeSelf);
			k.Do("call MainUIManager.AB_ReplenishmentLogin");
			k.Do("type MainUI/ReplenishmentLoginPanel/AccountInputField restock01");
			k.Do("type MainUI/ReplenishmentLoginPanel/PasswordField restock123");
			k.Do("call ReplenishmentAccountManager.reqLogin");
			k.RunUntil(() => Text("MainUI/ReplenishmentPanel/PageNumber") == "1/2");
			GameObject marker = k.UI.ReplenishmentPanel.GetComponent<ReplenishmentManager>().ReplenishmentError;
			// another product than the aisle holds: the whole aisle
			k.Do("type " + Row3 + "/ProductCode/After/InputField SKU-C2011");
			k.RunUntil(() => Text(Row3 + "/ReplenishmentNumber/After/Text") == "10");
			k.Do("click " + Row3 + "/ReplenishmentNumber/After/AddButton");
			Assert.Equal("10", Text(Row3 + "/ReplenishmentCount/Text"));
			// a code the shop does not know: marked for five seconds, nothing pending
			k.Do("type " + Row1 + "/ProductCode/After/InputField SKU-NONE");
			k.RunUntil(() => marker.activeSelf);
			Assert.Equal("", code(Row1));
			k.Do("wait 5");
			Assert.False(marker.activeSelf);

			k.Do("type " + Row1 + "/ProductCode/After/InputField SKU-C1011");
			k.RunUntil(() => Text(Row1 + "/ReplenishmentNumber/After/Text") == "5");
			k.Do("type " + Row1 + "/ProductCode/After/InputField");
			Assert.Equal("清空货道11的商品，将不可还原", k.UI.ReplenishmentErrorPanel_del_content.text);
			k.Do("click MainUI/ReplenishmentErrorPanel_del_cancel");
			Assert.Equal("SKU-C1011", code(Row1));
			k.Do("type " + Row3 + "/ProductCode/After/InputField");
			Assert.Equal("清空货道13的商品，将不可还原", k.UI.ReplenishmentErrorPanel_del_content.text);
			k.Do("click MainUI/ReplenishmentErrorPanel_del_sure");
			Assert.False(k.UI.ReplenishmentErrorPanel.activeSelf);
			Assert.Equal("", code(Row3));
			Assert.Equal("0", Text(Row3 + "/ReplenishmentCount/Text"));
			Assert.Equal("SKU-C1011", code(Row1));
		}
	}

	[Fact]
	public void TheRestockSignInClosesItselfAfterTwoMinutes()
	{
		using (var k = new Kiosk())
		{
			k.Login();
			k.RunUntil(() => !k.UI.LoginPanel.activeSelf);
			k.Do("call MainUIManager.AB_ReplenishmentLogin");
			k.Do("wait 118.5");
			Assert.Equal("我不想补货了（2s）", Text("MainUI/ReplenishmentLoginPanel/ReplenishmentCancel"));
			k.Do("wait 1.5");
			Assert.False(k.UI.ReplenishmentLoginPanel.activeSelf);
		}
	}
	#endregion

	#region COM port choice
	// The port number of a port's name: COM3 (Windows) and /dev/ttyS3 (Mono on Linux) are port 3.
	static string PortNumber(string name)
	{
		return new string(name.Reverse().TakeWhile(char.IsDigit).Reverse().ToArray());
	}

	[Fact]
	public void WhenTheSavedPortDoesNotOpenTheKioskListsThePortsAndKeepsTheOneChosen()
	{
		// the ports the system lists open at the controller stand-in; COM.txt names another
		string[] names = System.IO.Ports.SerialPort.GetPortNames();
		string before = Environment.GetEnvironmentVariable("PCOMM_PORTS");
		Environment.SetEnvironmentVariable("PCOMM_PORTS", string.Join(",", names.Select(PortNumber)));
		try
		{
			using (var k = new Kiosk())
			{
				string comTxt = Path.Combine(Application.streamingAssetsPath, "COM.txt");
				File.WriteAllText(comTxt, "electricMachineCom:99");
				k.Login();
				k.RunUntil(() => k.UI.COMSelectPanel.activeSelf);
				Assert.Equal(names, k.UI.COMDropdown.options.Select(o => o.text));
				k.Do("pick MainUI/COMDropdown " + Math.Max(0, names.Length - 1));
				k.Do("call MainUIManager.OkeyCOMSelectPanel");
				k.Do("wait 1");
				if (names.Length == 0)
				{
					Assert.Equal("electricMachineCom:99", File.ReadAllText(comTxt));
					return;
				}
				Assert.False(k.UI.COMSelectPanel.activeSelf);
				Assert.Equal(PortNumber(names.Last()), k.Main.pccomm.electricMachineCom.ToString());
				Assert.Equal("electricMachineCom:" + PortNumber(names.Last()), File.ReadAllText(comTxt));
			}
		}
		finally { Environment.SetEnvironmentVariable("PCOMM_PORTS", before); }
	}

	[Fact]
	public void TheChosenPortIsTheNumberAtTheEndOfItsNameAndAPortThatDoesNotOpenAsksAgain()
	{
		string before = Environment.GetEnvironmentVariable("PCOMM_PORTS");
		Environment.SetEnvironmentVariable("PCOMM_PORTS", "12");
		try
		{
			using (var k = new Kiosk())
			{
				string comTxt = Path.Combine(Application.streamingAssetsPath, "COM.txt");
				k.Login();
				k.RunUntil(() => k.UI.COMSelectPanel.activeSelf);
				// Windows names a port COM3, Mono on Linux /dev/ttyS12; the saved port is chosen first
				string[] names = { "COM3", "/dev/ttyS12" };
				k.UI.OpenCOMSelectPanel(names, 12);
				Assert.Equal("/dev/ttyS12", k.UI.COMDropdown.captionText.text);
				k.Do("pick MainUI/COMDropdown 0");
				k.Do("call MainUIManager.OkeyCOMSelectPanel");
				Assert.True(k.UI.COMSelectPanel.activeSelf);
				Assert.Equal("electricMachineCom:3", File.ReadAllText(comTxt));
				k.UI.OpenCOMSelectPanel(names, 3);
				k.Do("pick MainUI/COMDropdown 1");
				k.Do("call MainUIManager.OkeyCOMSelectPanel");
				Assert.False(k.UI.COMSelectPanel.activeSelf);
				Assert.Equal(12, k.Main.pccomm.electricMachineCom);
				Assert.Equal("electricMachineCom:12", File.ReadAllText(comTxt));
				// port 1 is not port 10, listed first
				k.UI.OpenCOMSelectPanel(new[] { "/dev/ttyS10", "/dev/ttyS1" }, 1);
				Assert.Equal("/dev/ttyS1", k.UI.COMDropdown.captionText.text);
			}
		}
		finally { Environment.SetEnvironmentVariable("PCOMM_PORTS", before); }
	}
	#endregion

	#region sharing
	// What a QR code picture says.
	static string Decode(Texture texture)
	{
		var picture = (Texture2D)texture;
		int w = picture.width, h = picture.height;
		Color32[] pixels = picture.GetPixels32();
		var grey = new byte[w * h];
		for (int y = 0; y < h; y++)
			for (int x = 0; x < w; x++) grey[(h - 1 - y) * w + x] = pixels[y * w + x].g;
		return new ZXing.BarcodeReaderGeneric().Decode(new ZXing.RGBLuminanceSource(grey, w, h, ZXing.RGBLuminanceSource.BitmapFormat.Gray8)).Text;
	}

	[Fact]
	public void AShareUploadsTheTryOnPictureAndShowsTheStandInsCodeForThirtySeconds()
	{
		using (var k = new Kiosk())
		{
			ShareScreenshotManager share = k.Main.shareScreenshotManager;
			k.Login();
			k.Do("click CSharpManager/GlassesType1Button");
			Assert.True(share.ShareClickButton.gameObject.activeSelf);
			k.Do("click CSharpManager/ShareClickButton");
			k.Do("wait 1");
			Assert.Equal("<size=150>4</size><size=100>s</size>\n系统即将拍照", share.DownTimeContent.text);
			k.RunUntil(() => share.ScreenshotRawImage.texture != null);
			var picture = (Texture2D)share.ScreenshotRawImage.texture;
			Assert.True(share.ScreenshotImage.activeSelf);
			Assert.Equal(share.ShareScreenshotRenderTexture.width, picture.width);
			k.Do("call ShareScreenshotManager.SureLookScreenshotImage");
			k.RunUntil(() => share.QrcodeImage.texture != null);
			Assert.True(share.ShareQrcode.activeSelf);
			string url = Decode(share.QrcodeImage.texture);
			Assert.Equal(k.Server.Url + "/share/S1.png", url);
			Assert.Equal(picture.EncodeToPNG(), new WebClient().DownloadData(url));
			Assert.Equal("扫码关注获取照片<color=#fd2626>(30s)</color>", share.Content.text);
			k.Do("wait 29");
			Assert.Equal("扫码关注获取照片<color=#fd2626>(1s)</color>", share.Content.text);
			k.Do("wait 1");
			Assert.False(share.ShareQrcode.activeSelf);
			Assert.True(share.ShareClickButton.interactable);
		}
	}

	[Fact]
	public void In2DTheScreenBelowTheTryOnSquareIsUploadedAtOnceAndAFailedUploadFreesTheButton()
	{
		using (var k = new Kiosk())
		{
			ShareScreenshotManager share = k.Main.shareScreenshotManager;
			k.Login();
			k.Do("click CSharpManager/GlassesType1Button");
			k.Do("click MainUI/MoreFunctionPanelCtrl");
			k.Do("click MainUI/MoreFunctionPanelCtrl/MoreMenuButton1");
			Assert.Equal(TryTypeManager.Try2D, k.Main.TryTypeMode);
			// 2D tries on a photo: the kiosk takes it first
			k.Do("call DetectionController.reqDownTime");
			k.RunUntil(() => share.ShareClickButton.gameObject.activeSelf);
			k.Do("click CSharpManager/ShareClickButton");
			k.RunUntil(() => share.QrcodeImage.texture != null);
			Assert.Null(share.ScreenshotRawImage.texture);
			var uploaded = new Texture2D(2, 2);
			uploaded.LoadImage(new WebClient().DownloadData(Decode(share.QrcodeImage.texture)));
			Assert.Equal(Screen.width, uploaded.width);
			Assert.Equal(Screen.height - Screen.width, uploaded.height);

			k.Server.Dispose();
			k.Do("click CSharpManager/ShareClickButton");
			k.RunUntil(() => share.LoadFailState.activeSelf);
			Assert.True(share.ShareClickButton.interactable);
			k.Do("wait 3");
			Assert.False(share.LoadFailState.activeSelf);
		}
	}
	#endregion

	#region language, help and more menus
	[Fact]
	public void TheHelpMenusLanguageButtonSwitchesTheKioskBetweenChineseAndEnglish()
	{
		using (var k = new Kiosk())
		{
			k.Login();
			// what the editor puts on the screen: a label by its key and a picture per language
			var label = new GameObject("ClearDataLabel", typeof(RectTransform));
			label.transform.SetParent(k.UI.transform, false);
			label.AddComponent<Text>().text = "清除数据";
			label.AddComponent<LanguageCoreU.LanguageText>().Key = "Main.Home.DataCleaning";
			Image image = label.AddComponent<Image>();
			var pictures = label.AddComponent<LanguageCoreU.LanguageImage>();
			pictures.CH_Image = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
			pictures.EN_Image = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
			RawImage guide = k.UI.helpFunctionPanelCtrl.GuideContent1.GetComponentInChildren<RawImage>();
			GameObject more = GameObject.Find("MainUI/MoreFunctionPanelCtrl");

			k.Do("click MainUI/HelpFunctionPanelCtrl");
			k.Do("click MainUI/HelpFunctionPanelCtrl/HelpMenuButton4");
			Assert.Equal("English", LanguageCoreU.LanguageCore.Instance.Language.language);
			Assert.Equal("Clear Data", label.GetComponent<Text>().text);
			Assert.Same(pictures.EN_Image, image.sprite);
			Assert.Equal("TARSIER_EN_Image", guide.texture.name);
			Assert.Equal("Buy Glasses Guide", Text("MainUI/HelpFunctionPanelCtrl/HelpMenuButton2"));
			Assert.Equal("Clear Data", Text("MainUI/HelpFunctionPanelCtrl/HelpMenuButton3"));
			Assert.Equal("2D Try-on", Text("MainUI/MoreFunctionPanelCtrl/MoreMenuButton1"));
			k.Do("call MainUIManager.AB_ReplenishmentLogin");
			Assert.Equal("I don't want to replenish the goods（120s）", Text("MainUI/ReplenishmentLoginPanel/ReplenishmentCancel"));

			k.Do("click MainUI/HelpFunctionPanelCtrl/HelpMenuButton4");
			Assert.Equal("清除数据", label.GetComponent<Text>().text);
			Assert.Same(pictures.CH_Image, image.sprite);
			Assert.Equal("TARSIER_CH_Image", guide.texture.name);
			Assert.Equal("购镜指南", Text("MainUI/HelpFunctionPanelCtrl/HelpMenuButton2"));
			Assert.Equal("2D试戴", Text("MainUI/MoreFunctionPanelCtrl/MoreMenuButton1"));
		}
	}

	[Fact]
	public void TheGuidesAreFetchedOnceAndAtTheNextStartComeFromTheCache()
	{
		using (var k = new Kiosk())
		{
			var expected = new Texture2D(2, 2);
			expected.LoadImage(new WebClient().DownloadData(k.Server.Url + "/img/optometry_guide.png"));
			k.Login();
			k.RunUntil(() => !k.UI.LoginPanel.activeSelf);
			for (int start = 0; start < 2; start++)
			{
				HelpFunctionPanelCtrl help = k.UI.helpFunctionPanelCtrl;
				RawImage guide = help.GuideContent1.GetComponentInChildren<RawImage>(), afterSale = help.GuideContent2.GetComponentInChildren<RawImage>();
				k.Do("click MainUI/HelpFunctionPanelCtrl");
				k.Do("click MainUI/HelpFunctionPanelCtrl/HelpMenuButton2");
				k.Do("call HelpFunctionPanelCtrl.OpenGuideContent2_func");
				k.RunUntil(() => guide.texture != null && guide.texture.width == expected.width && afterSale.GetComponents<GuideContentLanguageRawImage>().Length == 0);
				Assert.Equal(880f * expected.height / expected.width, guide.GetComponent<LayoutElement>().minHeight);
				Assert.Empty(guide.GetComponents<GuideContentLanguageRawImage>());
				Assert.True(File.Exists(k.Main.resourceManager.CacheDataPath + k.Main.resourceManager.EncryptForMD5(k.Main.optometry_guide)));
				Assert.True(File.Exists(k.Main.resourceManager.CacheDataPath + k.Main.resourceManager.EncryptForMD5(k.Main.after_sale_protection)));
				if (start == 1) break;
				// the next start: the saved account signs in, then the shop goes off line
				KioskScene.Load(k.DataFolder, k.Server.Url);
				k.RunUntil(() => k.Main.MainState == MainStateStep.InMain && !k.UI.LoginPanel.activeSelf);
				k.Server.Dispose();
			}
		}
	}

	[Fact]
	public void ClearingDataEmptiesTheCacheAndTheCartAndReloadsTheCatalogue()
	{
		using (var k = new Kiosk())
		{
			k.Login();
			const string tile = "MainUI/CommodityPanel_1/Viewport/CommodityContent_1_parent/0";
			k.RunUntil(() => GameObject.Find(tile + "/CommodityItemButton") != null);
			k.Do("click " + tile + "/CommodityItemButton");
			k.Do("call ShopCartManager.GoShopCart_MainDetail");
			Assert.Equal("1", k.Main.shopCartManager.ShopCartCount.text);
			k.Do("click MainUI/HelpFunctionPanelCtrl");
			k.Do("click MainUI/HelpFunctionPanelCtrl/HelpMenuButton2");
			string guide = k.Main.resourceManager.CacheDataPath + k.Main.resourceManager.EncryptForMD5(k.Main.optometry_guide);
			k.RunUntil(() => File.Exists(guide));
			string[] cached = Directory.GetFiles(k.Main.resourceManager.CacheDataPath);
			ICommodityFilter catalogue = k.Main.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses];

			k.Do("click MainUI/HelpFunctionPanelCtrl");
			k.Do("click MainUI/HelpFunctionPanelCtrl/HelpMenuButton3");
			Assert.True(k.UI.helpFunctionPanelCtrl.ClearDataPanel.activeSelf);
			k.Do("call HelpFunctionPanelCtrl.ClearData_sure");
			Assert.Empty(cached.Where(File.Exists));
			Assert.Equal("0", k.Main.shopCartManager.ShopCartCount.text);
			Assert.Null(k.Main.shopCartManager.OrderMonomer);
			Assert.False(k.UI.helpFunctionPanelCtrl.ClearDataPanel.activeSelf);
			ICommodityFilter reloaded = k.Main.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses];
			Assert.NotSame(catalogue, reloaded);
			k.RunUntil(() => reloaded.commodityFilterState == CommodityFilterStateMananger.Load_true);
		}
	}

	[Fact]
	public void TheMoreMenuSwitchesTheTryOnModesForGlassesAndContrastForColouredLensesAndClosesAfterThreeSeconds()
	{
		using (var k = new Kiosk())
		{
			k.Login();
			k.Do("click CSharpManager/GlassesType1Button");
			GameObject menu = k.UI.GetComponentInChildren<MoreFunctionPanelCtrl>().MoreMenuPanel;
			k.Do("click MainUI/MoreFunctionPanelCtrl");
			Assert.True(menu.activeSelf);
			Assert.Equal("试戴对比", Text("MainUI/MoreFunctionPanelCtrl/MoreMenuButton3"));
			k.Do("click MainUI/MoreFunctionPanelCtrl/MoreMenuButton3");
			Assert.Equal(TryTypeManager.MoreTry, k.Main.TryTypeState);
			Assert.False(menu.activeSelf);
			k.Do("click MainUI/MoreFunctionPanelCtrl");
			Assert.Equal("退出对比", Text("MainUI/MoreFunctionPanelCtrl/MoreMenuButton3"));
			k.Do("click MainUI/MoreFunctionPanelCtrl/MoreMenuButton3");
			Assert.Equal(TryTypeManager.OneTry, k.Main.TryTypeState);
			k.Do("click MainUI/MoreFunctionPanelCtrl");
			k.Do("click MainUI/MoreFunctionPanelCtrl/MoreMenuButton2");
			Assert.True(k.Main.IsTryForQuarivik);
			k.Do("click MainUI/MoreFunctionPanelCtrl");
			k.Do("click MainUI/MoreFunctionPanelCtrl/MoreMenuButton1");
			Assert.Equal(TryTypeManager.Try2D, k.Main.TryTypeMode);
			Assert.False(k.Main.IsTryForQuarivik);
			Assert.Equal("3D试戴", Text("MainUI/MoreFunctionPanelCtrl/MoreMenuButton1"));

			// lenses: the menu opens greyed and its buttons do nothing; it closes by itself
			k.Do("click CSharpManager/LensButton");
			k.Do("click MainUI/MoreFunctionPanelCtrl");
			Assert.Equal(Color.gray, GameObject.Find("MainUI/MoreFunctionPanelCtrl/MoreMenuButton3").GetComponent<Text>().color);
			k.Do("click MainUI/MoreFunctionPanelCtrl/MoreMenuButton3");
			Assert.Equal(TryTypeManager.OneTry, k.Main.TryTypeState);
			Assert.True(menu.activeSelf);
			k.Do("wait 3");
			Assert.False(menu.activeSelf);

			// coloured contact lenses: only the contrast button works
			k.Do("click CSharpManager/BeautyContactLensesButton");
			k.Do("click MainUI/MoreFunctionPanelCtrl");
			Assert.Equal(Color.gray, GameObject.Find("MainUI/MoreFunctionPanelCtrl/MoreMenuButton1").GetComponent<Text>().color);
			k.Do("click MainUI/MoreFunctionPanelCtrl/MoreMenuButton3");
			Assert.Equal(TryTypeManager.MoreTry, k.Main.TryTypeState);
		}
	}
	#endregion

	#region session
	[Fact]
	public void ALoginElsewhereEndsTheSessionAQuitSignsTheMachineOutAndTheNextStartSignsInByItself()
	{
		using (var k = new Kiosk())
		{
			k.Login();
			k.RunUntil(() => !k.UI.LoginPanel.activeSelf);
			// the account signs in on another machine; the kiosk hears it with its next product request
			k.Server.Post("/api/v1/machinelogin", "account=tarsier01&password=tarsier123");
			k.Do("click CSharpManager/GlassesType0Button");
			k.RunUntil(() => k.UI.LoginoutContent.text != string.Empty);
			Assert.Matches("^你的账号于 <color=red>\\d\\d:\\d\\d</color> 在其他机器登录$", k.UI.LoginoutContent.text);
			k.Do("call MainUIManager.SignInAgain");
			Assert.Equal(MainStateStep.InLogin, k.Main.MainState);
			Assert.True(k.UI.LoginPanel.activeSelf);
			Assert.Equal(string.Empty, k.Main.MachineID);
			k.Do("call AccountManager.reqLogin");
			k.RunUntil(() => k.Main.MainState == MainStateStep.InMain && !k.UI.LoginPanel.activeSelf);

			k.Do("call MainUIManager.QuitEventTrigger");
			Assert.False(k.UI.MTX_QuitPanel.activeSelf);
			k.Do("call MainUIManager.Main_ApplicationQuit");
			k.RunUntil(() => k.Logged.Contains("Application.Quit"));
			Assert.True(k.Main.MainLogout);
			Assert.False(k.UI.QuitPanel.activeSelf);
			// the next start signs the saved account in by itself
			KioskScene.Load(k.DataFolder, k.Server.Url);
			k.RunUntil(() => k.Main.MainState == MainStateStep.InMain);
			Assert.Equal("M1", k.Main.MachineID);
		}
	}

	[Fact]
	public void AQuitAfterALoginElsewhereIsRefusedByTheStandInAndASwitchedAccountQuitsWithoutIt()
	{
		using (var k = new Kiosk())
		{
			k.Login();
			k.RunUntil(() => !k.UI.LoginPanel.activeSelf);
			k.Server.Post("/api/v1/machinelogin", "account=tarsier01&password=tarsier123");
			k.Do("call MainUIManager.Loginout_QuitApplication");
			k.RunUntil(() => k.Logged.Contains("Application.Quit"));
			Assert.False(k.Main.MainLogout);

			k.Logged.Clear();
			k.Do("call MainUIManager.SwitchAccount");
			k.Login("mtx01", "mtx12345");
			Assert.Equal(SystemTypeManager.MTX, k.Main.MainSystem);
			k.Do("call MainUIManager.Main_ApplicationQuit");
			Assert.Contains("Application.Quit", k.Logged);
			Assert.False(k.Main.MainLogout);
		}
	}

	[Fact]
	public void TheOnScreenKeyboardTypesIntoTheLoginFieldItWasOpenedFor()
	{
		using (var k = new Kiosk())
		{
			k.Do("click MainUI/LoginPanel/InputField_Account");
			foreach (string key in new[] { "Row1/t", "Row1/y", "Row0/Backspace", "Row2/a", "Row1/r", "Row2/s", "Row1/i", "Row1/e", "Row1/r", "Row0/0", "Row0/1" })
				k.Do("click CSharpManager/osk/" + key);
			Assert.Equal("tarsier01", k.Main.ScreenKeyboardController.osk.gameObject.activeSelf ? Text("MainUI/LoginPanel/InputField_Account/m_TextComponent") : null);
			// its Tab steps to the password field, as does a tap on that field
			foreach (string key in new[] { "Row1/Tab", "Row1/t", "Row2/a", "Row1/r" })
				k.Do("click CSharpManager/osk/" + key);
			Assert.Equal("tar", GameObject.Find("MainUI/LoginPanel/InputField_Password").GetComponent<InputField>().text);
			k.Do("click MainUI/LoginPanel/InputField_Password");
			foreach (string key in new[] { "Row2/s", "Row1/i", "Row1/e", "Row1/r", "Row0/1", "Row0/2", "Row0/3" })
				k.Do("click CSharpManager/osk/" + key);
			Assert.Equal("tarsier123", k.Main.ScreenKeyboardController.inputField.text);
			Assert.Equal("tarsier01", GameObject.Find("MainUI/LoginPanel/InputField_Account").GetComponent<InputField>().text);
			k.Do("click CSharpManager/osk/Row2/Enter");
			k.RunUntil(() => k.Main.MainState == MainStateStep.InMain);
			Assert.False(k.Main.ScreenKeyboardController.osk.gameObject.activeSelf);
		}
	}
	#endregion

	#region public calls with no caller in the kiosk
	[Fact]
	public void InstallHelperDownloadsTheUpdateUnzipsItAndReportsTheProgramItFound()
	{
		using (var k = new Kiosk())
		{
			var zip = new MemoryStream();
			using (var writer = new ZipOutputStream(zip))
				foreach (string entry in new[] { "readme.txt", "bin/ZallaVex.exe" })
				{
					writer.PutNextEntry(new ZipEntry(entry));
					writer.Write(new byte[100000], 0, 100000);
				}
			string save = Path.Combine(k.DataFolder, "update");
			Directory.CreateDirectory(save);
			bool? installed = null;
			string program = null;
			InstallHelper.fire(Serve(zip.ToArray()) + "ZallaVex_2.zip", save, null, null, (ok, path) => { installed = ok; program = path; });
			k.RunUntil(() => installed != null);
			Assert.Equal(true, installed);
			Assert.Equal(Path.Combine(save, "ZallaVex", "bin", "ZallaVex.exe"), program);
			Assert.False(File.Exists(Path.Combine(save, "ZallaVex_2.zip")));
			Assert.Null(GameObject.Find("InstallHelper_ZallaVex"));
		}
	}

	[Fact]
	public void ResourceDownloadCoreUKeepsTheImageInItsCacheAndGivesNullAfterItsRetries()
	{
		using (var k = new Kiosk())
		{
			var loader = new GameObject("Loader").AddComponent<ResourceDownloadCoreU>();
			string cache = Directory.CreateDirectory(Path.Combine(k.DataFolder, "images")).FullName;
			string url = k.Server.Url + "/img/logo_C1.png";
			Texture2D got = null;
			loader.ReqDownloadImage(url + "?v=2", t => got = t, true, cache, 3, 1);
			k.RunUntil(() => got != null);
			Assert.True(File.Exists(Path.Combine(cache, k.Main.resourceManager.EncryptForMD5(url))));
			int width = got.width;

			k.Server.Dispose();
			got = null;
			loader.ReqDownloadImage(url, t => got = t, true, cache + "/", 3, 1);
			k.RunUntil(() => got != null);
			Assert.Equal(width, got.width);

			bool failed = false;
			float start = Time.time;
			loader.ReqDownloadImage(url, t => failed = t == null, false, null, 3, 1);
			k.RunUntil(() => failed);
			Assert.InRange(Time.time - start, 2f, 3f);
		}
	}

	[Fact]
	public void SystemHelpersRegisterTheKioskForLoginWriteItsShortcutAndFindFiles()
	{
		const string name = "ZallaVexTest";
		Func<object> run = () =>
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"))
				return key == null ? null : key.GetValue(name);
		};
		SystemCoreU.ApplicationRegistry(name, false);
		Assert.Null(run());
		SystemCoreU.ApplicationRegistry(name, true);
		Assert.Equal(Process.GetCurrentProcess().MainModule.FileName, run());
		SystemCoreU.ApplicationRegistry(name, false);
		Assert.Null(run());

		string dir = Path.Combine(Path.GetTempPath(), "shortcut-" + Guid.NewGuid().ToString("N"));
		try
		{
			SystemCoreU.fireShortcut(Path.Combine(dir, "Desktop"), "ZallaVex", "/opt/kiosk/ZallaVex.exe");
			string[] lines = File.ReadAllLines(Path.Combine(dir, "Desktop", "ZallaVex.lnk"));
			Assert.Contains("TargetPath=/opt/kiosk/ZallaVex.exe", lines);
			Assert.Contains("WorkingDirectory=/opt/kiosk", lines);
			Assert.Contains("IconLocation=/opt/kiosk/ZallaVex.exe", lines);

			foreach (string file in new[] { "a/ZallaVex.exe", "a/ZallaVex.dll", "b/c/ZallaVex.log", "b/readme.txt", "zallavex.txt" })
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, "tree", file)));
				File.WriteAllText(Path.Combine(dir, "tree", file), "");
			}
			var found = new List<string>();
			SystemCoreU.FindFile(new DirectoryInfo(Path.Combine(dir, "tree")), "ZallaVex", found.Add);
			Assert.Equal(2, found.Count);
			Assert.Contains(Path.Combine(dir, "tree", "b", "c", "ZallaVex.log"), found);
			Assert.Contains(found, f => Path.GetDirectoryName(f) == Path.Combine(dir, "tree", "a"));
		}
		finally { Directory.Delete(dir, true); }
	}

	[Fact]
	public void ImplementMonoShootsTheCamerasIntoAPictureAndHandsThemBack()
	{
		using (var k = new Kiosk())
		{
			Camera[] cameras = { k.Main.splitScreenManager.MainCamera01, k.Main.splitScreenManager.VideoCamera01 };
			Texture2D shot = null;
			ImplementMono.Initialize().ScreenshotScript.Screenshot(cameras, new Rect(0, 0, 64, 32), t => shot = t);
			Assert.Equal(64, shot.width);
			Assert.Equal(32, shot.height);
			Assert.All(cameras, c => Assert.Null(c.targetTexture));
			Assert.Same(ImplementMono.Initialize(), ImplementMono.Initialize());
		}
	}

	[Fact]
	public void AWWWWithoutAnAnswerInTimeRunsItsTimeOutAndAnAnswerInTimeDropsIt()
	{
		using (var k = new Kiosk())
		{
			MonoBehaviour owner = k.Main.dataBaseInteractiveManager;
			bool late = false, quick = false;
			float start = Time.time;
			WWW silent = new WWW(Serve(null));
			WWW_timeout silentTimeout = silent.Timeout(owner, 3, () => late = true);
			WWW answered = new WWW(k.Server.Url + "/img/logo_C1.png");
			WWW_timeout answeredTimeout = answered.Timeout(owner, 3, () => quick = true);
			k.RunUntil(() => answered.isDone);
			Assert.False(answered.GetState(owner, answeredTimeout));
			PlayerHost.Run(start + 2.8f - Time.time);
			Assert.False(late);
			PlayerHost.Run(0.4f);
			Assert.True(late);
			Assert.True(silent.GetState(owner, silentTimeout));
			Assert.False(silent.isDone);
			Assert.False(quick);
		}
	}
	#endregion
}
