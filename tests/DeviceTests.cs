using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The outside services and devices through the project's own classes: the Pusher push of a paid
/// order, Face++ detect, the vending controller (PCCOMM) and the receipt printer.
/// </summary>
public class DeviceTests
{
	// The push, the controller's timers and the printer run in real time: frames wait a little each.
	static void RunUntilReal(Kiosk k, Func<bool> condition, float seconds)
	{
		k.RunUntil(() => { Thread.Sleep(10); return condition(); }, seconds);
	}

	// The customer opens the first product, buys it now and submits: the kiosk connects to Pusher and orders.
	static OrderManager SubmitOrder(Kiosk k)
	{
		k.Login();
		k.RunUntil(() => GameObject.Find("MainUI/CommodityPanel_1/Viewport/CommodityContent_1_parent/0") != null);
		k.Do("click MainUI/CommodityPanel_1/Viewport/CommodityContent_1_parent/0");
		k.Do("call OrderManager.GoOrder_MainDetail");
		k.Do("call OrderManager.SubmitOrder");
		OrderManager orders = k.Main.orderManager;
		RunUntilReal(k, () => !string.IsNullOrEmpty(orders.OrderID), 10);
		Assert.True(orders.ScanPanel.activeSelf);
		return orders;
	}

	[Fact]
	public void ThePaymentPushedForTheOrderClosesTheScanPanel()
	{
		using (var k = new Kiosk())
		{
			OrderManager orders = SubmitOrder(k);

			Assert.Contains("\"delivered\":1", k.Server.Post("/pay/" + orders.OrderID, "method=wechat"));
			// well before the scan panel's own 60 s countdown
			RunUntilReal(k, () => !orders.ScanPanel.activeSelf, 5);
		}
	}

	[Fact]
	public void APushForAnotherOrderLeavesTheScanPanelOpen()
	{
		using (var k = new Kiosk())
		{
			OrderManager orders = SubmitOrder(k);
			orders.pusher_event = "TARSIER_TRUEpaid-O1";   // as the answer for another order sets it

			Assert.Contains("\"delivered\":1", k.Server.Post("/pay/" + orders.OrderID, "method=wechat"));
			PlayerHost.Run(0.5f);
			Thread.Sleep(1000);
			PlayerHost.Run(0.5f);
			Assert.True(orders.ScanPanel.activeSelf);
		}
	}

	[Fact]
	public void AFaceppDetectOfTheCaptureSetsTheEyeCentres()
	{
		using (var k = new Kiosk())
		{
			k.Login();
			k.Do("call CaptureController.CaptureScreenshot DetectionPoint_2d");
			k.RunUntil(() => k.Main.left_eye_center != Vector2.zero);

			Vector2 left = k.Main.left_eye_center, right = k.Main.right_eye_center;
			Assert.Equal(left.y, right.y);
			Assert.True(left.x < right.x);
			Assert.InRange(right.x, 1, k.Main.CaptureScale.x);
			Assert.InRange(right.y, 1, k.Main.CaptureScale.y);
		}
	}

	// The controller's answers to one vend, up to the drop sensor's (PCCOMM calls back on its own threads).
	static List<ReceiveMessType> Vend(Kiosk k, string aisle)
	{
		var answers = new List<ReceiveMessType>();
		var done = new ManualResetEvent(false);
		k.Main.pccomm.checkControllPlane(aisle, (status, type) =>
		{
			lock (answers) answers.Add(type);
			if (type == ReceiveMessType.outGoods || type == ReceiveMessType.notOutGoods) done.Set();
		});
		Assert.True(done.WaitOne(15000), "no answer from the drop sensor");
		lock (answers) return new List<ReceiveMessType>(answers);
	}

	[Fact]
	public void TheControllerDropsTheGoodsOfAStockedAisle()
	{
		using (var k = new Kiosk())
		{
			k.Login();
			k.Do("wait 0.1");   // PCCOMM, added at login, starts: it opens COM.txt's port and its reader
			k.Main.pccomm.comSendMessge(0x14, 0x30, 0x30);   // a frame before any vend: the drop sensor's "nothing dropped"
			Thread.Sleep(200);

			Assert.Equal(ReceiveMessType.outGoods, Vend(k, "11").Last());
		}
	}

	[Fact]
	public void AfterADropTheNextVendChecksTheBoardFirstAndAFailingAisleDropsNothing()
	{
		using (var k = new Kiosk())
		{
			k.Login();
			k.Do("wait 0.1");
			Assert.Equal(ReceiveMessType.outGoods, Vend(k, "12").Last());

			List<ReceiveMessType> next = Vend(k, "12");
			Assert.Equal(ReceiveMessType.outGoodsPlaneStatusNormal, next.First());
			Assert.Equal(ReceiveMessType.outGoods, next.Last());

			Environment.SetEnvironmentVariable("PCOMM_FAIL_AISLES", "12");
			try
			{
				Assert.Equal(ReceiveMessType.notOutGoods, Vend(k, "12").Last());
			}
			finally { Environment.SetEnvironmentVariable("PCOMM_FAIL_AISLES", null); }
		}
	}

	[Fact]
	public void TheReceiptTextReachesThePrinter()
	{
		using (var k = new Kiosk())
		{
			OrderManager orders = SubmitOrder(k);
			string printed = Environment.GetEnvironmentVariable("PRINTER_OUT");
			string receipt = LitJson.JsonMapper.ToObject(k.Server.Post("/api/v1/vendor/pay-result-data", "trade_no=" + orders.TradeNo))["result_data"].ToString();

			k.Do("call MainUIManager.VoucherToastPanel_write");
			RunUntilReal(k, () => File.Exists(printed), 10);
			Assert.Equal(receipt, File.ReadAllText(printed));
		}
	}
}
