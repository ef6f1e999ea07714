using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>
/// Shop cart, buy now and checkout, payment, dispensing on the TARSIER machine and the receipt,
/// as a customer goes through them at the kiosk.
/// </summary>
public class OrderTests
{
	const string Grid = "MainUI/CommodityPanel_1/Viewport/CommodityContent_1_parent/";
	const string Row = "CSharpManager/ShopCartContent/orderEntity/orderMonomer/Image/";

	static void LogIn(Kiosk k, string account = "tarsier01", string password = "tarsier123")
	{
		k.Login(account, password);
		PlayerHost.Run(1);   // the list settles
	}

	// Opens the N-th product of the list (logged in on the TARSIER machine unless logged in already).
	static void Open(Kiosk k, int item)
	{
		if (k.Main.MainState != MainStateStep.InMain) LogIn(k);
		k.RunUntil(() => GameObject.Find(Grid + item + "/CommodityItemButton") != null);
		k.Do("click " + Grid + item + "/CommodityItemButton");
	}

	// Pusher and the vending controller work in real time: frames at about the real pace.
	static void RunReal(Func<bool> condition, float seconds)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!condition())
		{
			Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
			PlayerHost.RunFrame();
			Thread.Sleep(20);
		}
	}

	// Buy now on the N-th product and submit: the kiosk connects to Pusher and orders.
	static OrderManager BuyNow(Kiosk k, int item)
	{
		Open(k, item);
		k.Do("call OrderManager.GoOrder_MainDetail");
		k.Do("call OrderManager.SubmitOrder");
		OrderManager orders = k.Main.orderManager;
		RunReal(() => !string.IsNullOrEmpty(orders.OrderID) || Notice(k).Contains("】"), 10);
		return orders;
	}

	static string Decode(Texture texture)
	{
		var t = (Texture2D)texture;   // its rows run bottom to top
		byte[] rgba = Enumerable.Range(0, t.height).Reverse().SelectMany(y => t.GetPixels(0, y, t.width, 1))
			.SelectMany(c => new[] { (byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255), (byte)255 }).ToArray();
		var bitmap = new ZXing.BinaryBitmap(new ZXing.Common.HybridBinarizer(new ZXing.RGBLuminanceSource(rgba, t.width, t.height, ZXing.RGBLuminanceSource.BitmapFormat.RGBA32)));
		return new ZXing.QrCode.QRCodeReader().decode(bitmap).Text;
	}

	static string Notice(Kiosk k)
	{
		return k.UI.NoticeBox.GetComponentInChildren<UnityEngine.UI.Text>().text;
	}

	static int[] Shipments(Kiosk k)
	{
		return JsonMapper.ToObject(k.Server.Get("/shipments")).Cast<JsonData>().Select(s => (int)s["status"]).ToArray();
	}

	[Fact]
	public void BuyNowOrdersFromTheAisleAndShowsTheStandInsPayCodes()
	{
		using (var k = new Kiosk())
		{
			OrderManager orders = BuyNow(k, 0);   // Rayon Aviator, 399.00, in aisle 11

			Assert.Contains("399.00", orders.Submit_TotalText.text);
			Assert.True(orders.ImmediatePayScanPanel.activeInHierarchy);
			RunReal(() => orders.ImmediatealipayQrcodeRawImage.texture != orders.QrcodeTexture && orders.ImmediatewxpayQrcodeRawImage.texture != orders.QrcodeTexture, 10);
			Assert.Equal(k.Server.Url + "/pay/" + orders.OrderID + "?method=alipay", Decode(orders.ImmediatealipayQrcodeRawImage.texture));
			Assert.Equal(k.Server.Url + "/pay/" + orders.OrderID + "?method=wxpay", Decode(orders.ImmediatewxpayQrcodeRawImage.texture));
			JsonData line = JsonMapper.ToObject(k.Server.Get("/orders"))[0]["lines"][0];
			Assert.Equal("A11", (string)line["aisle_id"]);
			Assert.Equal("399.00", (string)line["price"]);
		}
	}

	[Fact]
	public void AnAisleEmptiedSinceTheListLoadedGetsTheOutOfStockNoticeAndNoOrder()
	{
		using (var k = new Kiosk())
		{
			Open(k, 0);
			// a restocker takes the goods out of aisle 11 (Rayon Aviator) after the kiosk loaded its list
			string task = (string)JsonMapper.ToObject(k.Server.Post("/api/v1/vendor/aisleinfo", "replenishment_id=R1&machine_id=M1"))["task_id"];
			k.Server.Post("/api/v1/vendor/saveaisleinfo", "data=" + Uri.EscapeDataString("{\"machine_id\":\"M1\",\"replenishment_id\":\"R1\",\"task_id\":\"" + task + "\",\"aisle\":[{\"aisle_id\":\"A11\",\"product_id\":\"null\"}]}"));
			OrderManager orders = BuyNow(k, 0);

			Assert.Equal("【暂无库存】Rayon Aviator Black", Notice(k));
			Assert.Null(orders.OrderID);
			Assert.False(orders.ScanPanel.activeSelf);

			// a second try 2 s later shows the notice again, for its own 3 s
			k.Do("wait 2");
			k.Do("call OrderManager.GoOrder_MainDetail");
			k.Do("call OrderManager.SubmitOrder");
			RunReal(() => !orders.ReqLoadState.activeSelf, 10);
			k.Do("wait 1.5");
			Assert.True(k.UI.NoticeBox.activeSelf);
		}
	}

	const string Bundle = "MainUI/GlassesMainDetailPanel/CollocationCombinationPanel/CollocationMonomerList/collocationMonomerItem/MonomerCloneClone/CollocationMonomerToggle";

	// Rayon Aviator with its first bundle part (a pair of Zenith 1.56 AR lenses, 2 x 120.00) and
	// Polara Cat-eye (329.00) into the cart, which is then opened.
	static ShopCartManager FillCart(Kiosk k)
	{
		Open(k, 0);
		k.Do("click " + Bundle);
		k.Do("call ShopCartManager.GoShopCart_MainDetail");
		Open(k, 4);
		k.Do("call ShopCartManager.GoShopCart_MainDetail");
		k.Do("call ShopCartManager.OpenShopCart");
		return k.Main.shopCartManager;
	}

	// A tap on the N-th cart row's button of that name, or on its selection toggle (the rows repeat the names Find goes by).
	static void Press(Kiosk k, int row, string button)
	{
		OrderMonomerController r = k.Main.shopCartManager.ShopCartContent.GetComponentsInChildren<OrderMonomerController>()[row];
		if (button == null) r.GetComponentInChildren<UnityEngine.UI.Toggle>().isOn ^= true;
		else r.GetComponentsInChildren<UnityEngine.UI.Button>().First(b => b.name == button).onClick.Invoke();
		PlayerHost.RunFrame();
	}

	[Fact]
	public void TheCartShowsWhatWasAddedAndEmptiesOnDeleteAndClear()
	{
		using (var k = new Kiosk())
		{
			ShopCartManager cart = FillCart(k);
			Assert.Equal("2", cart.ShopCartCount.text);
			Assert.Equal(2, cart.ShopCartContent.GetComponentsInChildren<OrderMonomerController>().Length);
			Assert.False(cart.NoContentPanel.activeSelf);

			Press(k, 0, "DelButton");   // the bundle's row asks first
			Assert.True(cart.DelectPackagePanel.activeSelf);
			Assert.Equal(2, CartTitles(k).Length);
			k.Do("click CSharpManager/Button_sure");
			Assert.Equal(new[] { "Polara Cat-eye" }, CartTitles(k));
			Assert.Single(cart.ShopCartContent.GetComponentsInChildren<OrderMonomerController>());

			k.Do("call ShopCartManager.ClearShopCartAllOrderItem");   // the clear button's handler
			Assert.Equal("0", cart.ShopCartCount.text);
			Assert.True(cart.NoContentPanel.activeSelf);
			Assert.Empty(cart.ShopCartContent.GetComponentsInChildren<OrderMonomerController>());
		}
	}

	[Fact]
	public void TheCartTotalAddsEachTickedRowWithItsBundleOnce()
	{
		using (var k = new Kiosk())
		{
			ShopCartManager cart = FillCart(k);
			Func<string> total = () => cart.TotalText.text.Replace("<size='30'>", "").Replace("</size>", "");

			k.Do("click CSharpManager/AllSelectToggle");
			k.Do("call ShopCartManager.SelectAllShopCartOrderItem");   // the toggle's handler
			Assert.Contains("￥968.00<", total());   // 399 + 2 x 120 + 329
			Press(k, 0, null);   // untick the bundle's row
			Assert.Contains("￥329.00<", total());
		}
	}

	[Fact]
	public void TheBuyStateComesFromTheProductsLimits()
	{
		using (var k = new Kiosk())
		{
			ShopCartManager cart = k.Main.shopCartManager;
			LogIn(k, "mtx01", "mtx12345");
			Action<string, int> add = (page, sphere) =>
			{
				k.Do("pick MainUI/" + page + "/RightEye_Degrees_dropdown " + sphere);   // 24: -6.00, 26: -6.50, 41: +0.25
				k.Do("call ShopCartManager.GoShopCart_MainDetail");
			};

			Open(k, 3);   // Oakfield Shield, a frame for -6 to 0: out of range is refused, the limit itself is fine
			add("GlassesMainDetailPanel", 26);
			Assert.Null(cart.OrderMonomer_Temp);
			add("GlassesMainDetailPanel", 24);
			Assert.Equal(BuyTypeManager.Purchase, cart.OrderMonomer_Temp.Last().BuyState);

			k.Do("call ClassificationManager.TransparentContactLenses_do");
			k.RunUntil(() => GameObject.Find(Grid + "0/MainTitle").GetComponent<UnityEngine.UI.Text>().text == "ClearsightDaily");
			Open(k, 0);   // Clearsight Daily, -10 to 0, can be customised
			add("TransparentglassesMainDetailPanel", 41);
			Assert.Equal(BuyTypeManager.Customized, cart.OrderMonomer_Temp.Last().BuyState);
			Open(k, 2);   // Lumina Bi-weekly, -6 to 0, cannot
			add("TransparentglassesMainDetailPanel", 26);
			Assert.Equal(new[] { "Oakfield Shield", "Clearsight Daily" }, cart.OrderMonomer_Temp.Select(o => o.CommodityEntity.first_title));
			Assert.Equal("2", cart.ShopCartCount.text);
		}
	}

	[Fact]
	public void TheOrderCarriesEachLinesPriceAndCount()
	{
		using (var k = new Kiosk())
		{
			Open(k, 0);
			k.Do("call ClassificationManager.GlassesType0Click");
			k.RunUntil(() => GameObject.Find("MainUI/CommodityPanel_2/Viewport/CommodityContent_2_parent/2/CommodityItemButton") != null);
			k.Do("click MainUI/CommodityPanel_2/Viewport/CommodityContent_2_parent/2/CommodityItemButton");   // Polara Muse: 219.00, not 259.00
			k.Do("click " + Bundle);   // with a pair of Zenith 1.56 AR at 150.00
			k.Do("call OrderManager.GoOrder_MainDetail");
			k.Do("call OrderManager.SubmitOrder");
			RunReal(() => !string.IsNullOrEmpty(k.Main.orderManager.OrderID), 10);

			JsonData order = JsonMapper.ToObject(k.Server.Get("/orders"))[0];
			Assert.Equal(new[] { "P203 219.00 1", "P601 150.00 2" }, order["lines"].Cast<JsonData>().Select(l => l["product_id"] + " " + l["price"] + " " + l["count"]));
			Assert.Equal("519.00", (string)order["total"]);
			Assert.Equal(519f, float.Parse((string)order["order_count_price"]));
		}
	}

	// Cart checkout on the TARSIER machine: WeChat Pay with its 60 s countdown.
	static OrderManager CheckOut(Kiosk k)
	{
		Open(k, 0);
		k.Do("call ShopCartManager.GoShopCart_MainDetail");
		Open(k, 4);
		k.Do("call ShopCartManager.GoShopCart_MainDetail");
		k.Do("call ShopCartManager.OpenShopCart");
		k.Do("click " + Row + "Panel1/Image/Toggle");   // the first row only
		k.Do("call OrderManager.GoOrder_ShopCart");
		k.Do("call OrderManager.SubmitOrder");
		OrderManager orders = k.Main.orderManager;
		RunReal(() => orders.cancelWechatPayQrcodeText.text.StartsWith("关闭 ("), 10);
		return orders;
	}

	static string[] CartTitles(Kiosk k)
	{
		return k.Main.shopCartManager.OrderMonomer.Select(o => o.CommodityEntity.first_title).ToArray();
	}

	[Fact]
	public void PayingACartOrderClosesTheScanPanelAndTakesTheBoughtRowOutOfTheCart()
	{
		using (var k = new Kiosk())
		{
			OrderManager orders = CheckOut(k);
			Assert.Equal(k.Server.Url + "/pay/" + orders.OrderID + "?method=wechat", Decode(orders.WechatPayQrcodeRawImage.texture));

			k.Server.Post("/pay/" + orders.OrderID, "method=wechat");
			RunReal(() => !orders.ScanPanel.activeSelf, 5);
			Assert.Equal(new[] { "Polara Cat-eye" }, CartTitles(k));
			Assert.Equal("1", k.Main.shopCartManager.ShopCartCount.text);
		}
	}

	[Fact]
	public void NobodyPayingForSixtySecondsClosesTheScanPanelAndKeepsTheCart()
	{
		using (var k = new Kiosk())
		{
			OrderManager orders = CheckOut(k);

			PlayerHost.Run(58);
			Assert.True(orders.ScanPanel.activeSelf);
			PlayerHost.Run(3);
			Assert.False(orders.ScanPanel.activeSelf);
			Assert.Equal(2, CartTitles(k).Length);
		}
	}

	// Buy now, pay, and the kiosk dispenses from aisle 11 through the controller stand-in.
	static OrderManager BuyAndPay(Kiosk k)
	{
		OrderManager orders = BuyNow(k, 0);
		k.Server.Post("/pay/" + orders.OrderID, "method=wechat");
		return orders;
	}

	[Fact]
	public void APaidOrderIsDispensedReportedShippedAndTheReceiptOffered()
	{
		using (var k = new Kiosk())
		{
			BuyAndPay(k);
			RunReal(() => k.UI.VoucherToastPanel.activeSelf, 20);

			Assert.Equal(new[] { 1 }, Shipments(k));
			Assert.Equal("shipped", (string)JsonMapper.ToObject(k.Server.Get("/orders"))[0]["status"]);
		}
	}

	[Fact]
	public void AFailingAisleIsTriedAsOftenAsTheMachineAllowsThenRefunded()
	{
		Environment.SetEnvironmentVariable("PCOMM_FAIL_AISLES", "11");
		try
		{
			using (var k = new Kiosk())
			{
				BuyAndPay(k);
				RunReal(() => k.UI.RefundNoticeToastPanel.activeSelf && k.UI.RefundNoticeContent.text.Contains("400-800-1234"), 30);

				// max_shipment_count 2: one retry (15), then the failure (0) and the refund (10), sent together
				RunReal(() => Shipments(k).Length >= 3, 5);
				Assert.Equal(new[] { 15, 0, 10 }, Shipments(k).OrderBy(s => s == 15 ? -1 : s));
				Assert.Contains("退款金额：<color=red>￥399.00</color>", k.UI.RefundNoticeContent.text);
				Assert.Equal("refunded", (string)JsonMapper.ToObject(k.Server.Get("/orders"))[0]["status"]);

				// a reply that is an error page, or a refund without its details, shows the failure view
				foreach (string reply in new[] { "<html>502 Bad Gateway</html>", "{\"result_code\":\"refund_success\"}" })
				{
					k.UI.RefundNoticeToast_open(reply);
					k.Do("wait 4");
					Assert.True(k.UI.Button_error_again.gameObject.activeSelf);
					Assert.False(k.UI.RefundNoticeContent.gameObject.activeSelf);
				}
			}
		}
		finally { Environment.SetEnvironmentVariable("PCOMM_FAIL_AISLES", null); }
	}

	[Fact]
	public void TheReceiptIsPrintedAfterShippingAndAPrinterOutOfPaperIsReported()
	{
		using (var k = new Kiosk())
		{
			OrderManager orders = BuyAndPay(k);
			RunReal(() => k.UI.VoucherToastPanel.activeSelf, 20);
			string printed = Environment.GetEnvironmentVariable("PRINTER_OUT");
			File.Delete(printed);

			k.Do("call MainUIManager.VoucherToastPanel_write");
			k.RunUntil(() => k.UI.InformationToastTarget1_Content.text == "欢迎再次光临");
			Assert.Contains("Order: " + orders.OrderID + "\nTrade no: " + orders.TradeNo + "\n", File.ReadAllText(printed));
			Assert.Contains("Rayon Aviator Black x1  399.00\n", File.ReadAllText(printed));

			Environment.SetEnvironmentVariable("PRINTER_RESULT", "54");
			try
			{
				k.Do("call MainUIManager.VoucherToastPanel_write");
				k.RunUntil(() => k.UI.PrintFailureToastPanel.activeSelf);
			}
			finally { Environment.SetEnvironmentVariable("PRINTER_RESULT", null); }
			PlayerHost.Run(1);
			Assert.Equal("打印机缺纸或者盖子打开了", (string)JsonMapper.ToObject(k.Server.Get("/orders"))[0]["pos"][0]);

			// a receipt reply that is not JSON is reported as a failed print, not left printing
			k.Do("call MainUIManager.PrintFailure_sure");
			string voucher = ConstManager.Url_pay_result_data;
			ConstManager.Url_pay_result_data = k.Server.Url + "/img/receipt.png";
			try
			{
				k.Do("call MainUIManager.VoucherToastPanel_write");
				k.RunUntil(() => k.UI.PrintFailureToastPanel.activeSelf);
			}
			finally { ConstManager.Url_pay_result_data = voucher; }
		}
	}
}
