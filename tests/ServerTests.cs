using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using LitJson;
using UnityEngine;
using Xunit;

// The kiosk's server requests (DataBaseInteractiveManager and the login) against the shop server stand-in.
public class ServerTests
{
	const string Grid = "MainUI/CommodityPanel_1/Viewport/CommodityContent_1_parent/";

	// Logged in as the TARSIER machine, its first page of sunglasses shown.
	static Kiosk InMain()
	{
		var k = new Kiosk();
		k.Login();
		k.RunUntil(() => Shown(k).Count == 12);
		return k;
	}

	// The sunglasses the grid parser holds, in grid order.
	static List<CommodityEntity_Sunglasses> Shown(Kiosk k)
	{
		return k.UI.CommodityPanel_1.GetComponent<LoopCommodityController>().iCommodityItem.Cast<CommodityEntity_Sunglasses>().ToList();
	}

	[Fact]
	public void LoginAsAUserReachesTheMainScreenAndTheSunglassesGridShowsTheShopsProducts()
	{
		using (var k = new Kiosk())
		{
			k.Login();
			k.RunUntil(() => !k.UI.LoginPanel.activeInHierarchy && Shown(k).Count == 12);

			string shown = k.Do("show " + Grid);
			// titles without spaces; the price paid (the promotion price of P102, P107, P111)
			Assert.Contains(Grid + "0/MainTitle: RayonAviator", shown);
			Assert.Contains(Grid + "0/MainPrite: <size='30'>￥</size>399.00", shown);
			Assert.Contains(Grid + "1/MainTitle: RayonWayfarer", shown);
			Assert.Contains(Grid + "1/MainPrite: <size='30'>￥</size>399.00", shown);
			Assert.Contains(Grid + "10/MainTitle: OakfieldFlight", shown);
			Assert.Contains(Grid + "10/MainPrite: <size='30'>￥</size>849.00", shown);
			Assert.Contains(Grid + "11/MainTitle: SunvexOval", shown);
			Assert.DoesNotContain(Grid + "12/", shown);
			ICommodityFilter filter = k.Main.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses];
			Assert.Equal(14, filter.filter_count);
			Assert.Equal(CommodityFilterStateMananger.Load_true, filter.commodityFilterState);
		}
	}

	[Fact]
	public void AWrongPasswordShowsTheCodesMessageAndStaysOnTheLoginPanel()
	{
		using (var k = new Kiosk())
		{
			k.Do("type MainUI/LoginPanel/InputField_Account tarsier01");
			k.Do("type MainUI/LoginPanel/InputField_Password wrong-password");
			k.Do("call AccountManager.reqLogin");
			k.RunUntil(() => k.Do("show MainUI/LoginPanel").Contains("PromptText: 账号或密码错误！"));
			k.Do("wait 3");
			Assert.Equal(MainStateStep.InLogin, k.Main.MainState);
			Assert.True(k.UI.LoginPanel.activeInHierarchy);
			Assert.Empty(k.UI.CommodityPanel_1.GetComponent<LoopCommodityController>().iCommodityItem);
		}
	}

	[Fact]
	public void TheProductListPagesOnToItsTotalAndSortsByPrice()
	{
		using (var k = InMain())
		{
			// the scroll bar at its end (value 0) calls its handler: the second page continues the first
			k.Do("call MainUIManager.Sunglass_ScrollBarValueChangedEventTrigger");
			k.RunUntil(() => Shown(k).Count == 14);
			Assert.Equal(new[] { "P113", "P114" }, Shown(k).Skip(12).Select(s => s.product_id));
			// everything is loaded: no further request
			k.Do("call MainUIManager.Sunglass_ScrollBarValueChangedEventTrigger");
			Assert.False(k.Main.dataBaseInteractiveManager.IsReqWWW);

			Func<List<float>> prices = () => Shown(k).Select(s => float.Parse(s.promotion_sale_price)).ToList();
			k.Do("click MainUI/PriceSortButton");
			k.RunUntil(() => Shown(k).Count == 12 && Shown(k)[0].product_id == "P109");
			Assert.Equal(prices().OrderBy(p => p), prices());
			k.Do("click MainUI/PriceSortButton");
			k.RunUntil(() => Shown(k).Count == 12 && Shown(k)[0].product_id == "P111");
			Assert.Equal(prices().OrderByDescending(p => p), prices());
		}
	}

	[Fact]
	public void TheLoginFillsTheResourceTypesTheFilterOptionsAreMadeFrom()
	{
		using (var k = InMain())
		{
			// the scene starts it with empty lists
			k.RunUntil(() => k.Main.ClassificationMananger.SunglassesDatabase.brand_glass_info.Count > 0);
			GlassesDatabaseManager sunglasses = k.Main.ClassificationMananger.SunglassesDatabase;
			Assert.Equal(new[] { "1:Rayon", "2:Oakfield", "3:Polara", "4:Sunvex" }, sunglasses.brand_glass_info.Select(o => o.key + ":" + o.value));
			Assert.Equal("800-", sunglasses.priceArray.Last().key);
			Assert.NotEmpty(k.Main.ClassificationMananger.NursingSuppliesDatabase.type_nursing_supplies_info);
		}
	}

	[Fact]
	public void ARestockCodeFindsItsProductAndAnUnknownCodeGivesNull()
	{
		using (var k = InMain())
		{
			var found = new List<ReplenishmentAisleContent>();
			DataBaseInteractiveManager db = k.Main.dataBaseInteractiveManager;
			db.StartCoroutine(db.ReqReplenishmentQueryProductForCode("SKU-C1012", c => found.Add(c), 3));
			k.RunUntil(() => found.Count == 1);
			Assert.Equal("P101", found[0].productID);
			Assert.Equal("C1012", found[0].colorID);
			Assert.Equal("SKU-C1012", found[0].productCode);
			Assert.Equal(399f, found[0].productPrice);

			db.StartCoroutine(db.ReqReplenishmentQueryProductForCode("NO-SUCH-CODE", c => found.Add(c), 3));
			k.RunUntil(() => found.Count == 2);
			Assert.Null(found[1]);
		}
	}

	[Fact]
	public void ASubmittedOrderGetsAnOrderId()
	{
		using (var k = InMain())
		{
			string answer = null;
			string order = "{\"store_id\":\"S1\",\"machine_id\":\"M1\",\"order_count_price\":399.0,\"order_data\":[{\"order_code\":\"太阳镜\",\"order_key\":\"k1\",\"product_id\":\"P101\",\"aisle_id\":\"-1\","
				+ "\"color_data\":{\"has_color\":true,\"color_id\":\"C1011\",\"color_name\":\"Black\"},\"p_price\":399.0,\"p_count\":1,\"collocation_data\":[{}]}]}";
			DataBaseInteractiveManager db = k.Main.dataBaseInteractiveManager;
			db.StartCoroutine(db.reqSubmitOrder(order, QrcodeTemplateTypeMananger.SCANCODE_PAYMENT, (text, template) => answer = text));
			k.RunUntil(() => answer != null);

			JsonData jd = JsonMapper.ToObject(answer);
			Assert.Equal("get_orderId_success", (string)jd["result_code"]);
			string id = (string)jd["order_id"];
			Assert.False(string.IsNullOrEmpty(id));
			JsonData kept = JsonMapper.ToObject(k.Server.Get("/orders"));
			Assert.Equal(id, (string)kept[0]["order_id"]);
			Assert.Equal("M1", (string)kept[0]["machine_id"]);
		}
	}

	[Fact]
	public void AShipmentReportIsRecorded()
	{
		using (var k = InMain())
		{
			var answers = new List<string>();
			DataBaseInteractiveManager db = k.Main.dataBaseInteractiveManager;
			db.StartCoroutine(db.reqShipment(0, "O7", "aisle empty", a => answers.Add(a), 12));
			k.RunUntil(() => answers.Count == 1);

			JsonData reports = JsonMapper.ToObject(k.Server.Get("/shipments"));
			Assert.Equal(1, reports.Count);
			Assert.Equal("O7", (string)reports[0]["order_id"]);
			Assert.Equal(0, (int)reports[0]["status"]);
			Assert.Equal("aisle empty", (string)reports[0]["msg"]);
			Assert.Equal("M1", (string)reports[0]["machine_id"]);
		}
	}

	[Fact]
	public void AServerThatDoesNotAnswerTimesOutAfterTheCallersSeconds()
	{
		using (var k = InMain())
		{
			// a listener that lets the connection in (its backlog) and never answers
			var silent = new TcpListener(IPAddress.Loopback, 0);
			silent.Start();
			try
			{
				KioskScene.PointServersAt("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
				var found = new List<ReplenishmentAisleContent>();
				DataBaseInteractiveManager db = k.Main.dataBaseInteractiveManager;
				float start = Time.realtimeSinceStartup;
				db.StartCoroutine(db.ReqReplenishmentQueryProductForCode("SKU-C1012", c => found.Add(c), 3));
				k.RunUntil(() => found.Count == 1, 10);
				Assert.Null(found[0]);
				Assert.InRange(Time.realtimeSinceStartup - start, 3f, 3.5f);
				k.Do("wait 3");
				Assert.Single(found);
			}
			finally
			{
				silent.Stop();
			}
		}
	}
}
