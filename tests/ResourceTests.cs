using System;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Images and their cache, countdowns on the player loop's clock, try-on models; through the
// first commit's callers in the scene as the player loads it.
public class ResourceTests
{
	// The colours of a product in the server stand-in's data: one material each in its model.
	static int Colours(string productId)
	{
		JsonData data = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")));
		return data["products"].Cast<JsonData>().First(p => p["id"].ToString() == productId)["colors"].Count;
	}

	static string Tile(int n)
	{
		return "MainUI/CommodityPanel_1/Viewport/CommodityContent_1_parent/" + n;
	}

	static string ProductOf(int n)
	{
		return GameObject.Find(Tile(n)).GetComponent<CommodityItemComponent>().CommodityEntity.product_id;
	}

	[Fact]
	public void TheListedProductsModelGoesIntoSlotOneWithItsColourCountAndComesBackFromTheCacheWithTheServerStopped()
	{
		using (var k = new Kiosk())
		{
			TryManager t = k.Main.tryManager;
			k.Login();
			// the list opens with its first product on the face
			k.RunUntil(() => GameObject.Find(Tile(3)) != null);
			string first = ProductOf(0);
			k.RunUntil(() => t.TryModel_1 != null && t.TryModel_1_Number.text == "1/" + Colours(first));
			Assert.Equal(first, t.TryModel_1.GetComponent<ModelJsonManager>().modelID);

			string other = ProductOf(3);
			k.Do("click " + Tile(3) + "/CommodityItemButton");
			k.RunUntil(() => t.TryModel_1 != null && t.TryModel_1.GetComponent<ModelJsonManager>().modelID == other && t.TryModel_1_Number.text.StartsWith("1/"));
			Assert.Equal("1/" + Colours(other), t.TryModel_1_Number.text);
			Assert.Equal(new[] { t.TryModel_1 }, t.TryModel_1_List);

			k.Server.Dispose();
			k.Do("click " + Tile(0) + "/CommodityItemButton");
			k.RunUntil(() => t.TryModel_1 != null && t.TryModel_1.GetComponent<ModelJsonManager>().modelID == first && t.TryModel_1_Number.text.StartsWith("1/"));
			Assert.Equal("1/" + Colours(first), t.TryModel_1_Number.text);
		}
	}

	[Fact]
	public void AModelThatCannotBeHadLeavesSlotOneEmptyAndShows0Of0()
	{
		using (var k = new Kiosk())
		{
			TryManager t = k.Main.tryManager;
			Func<string, int, bool> load = (url, version) =>
			{
				t.TryModel_1_Number.text = "loading";
				t.reqLoadTryModel(CommodityEntityTypeManager.Entity_Sunglasses, "P101", url, version, 50, 18, ModeltoActiveStateManager.TryModel_1_Active, true);
				PlayerHost.RunUntil(() => t.TryModel_1_Number.text != "loading", 30);
				return t.TryModel_1 != null && t.TryModel_1_List.Count == 1 && t.TryModel_1_Number.text == "1/" + Colours("P101");
			};
			string url = k.Server.Url + "/model/M101.zip";
			Assert.True(load(url, 1));
			t.reqHistoryModelClear();

			Action empty = () =>
			{
				Assert.Equal("0/0", t.TryModel_1_Number.text);
				Assert.Null(t.TryModel_1);
				Assert.Empty(t.TryModel_1_List);
			};
			// no such package; not a package at all; the cached package does not stand for another version
			Assert.False(load(k.Server.Url + "/model/NOPE.zip", 1));
			empty();
			Assert.False(load(k.Server.Url + "/img/P101.png", 1));
			empty();
			k.Server.Dispose();
			Assert.False(load(url, 2));
			empty();
		}
	}

	[Fact]
	public void AnImageTakesItsFitSizeIsCachedAndComesFromTheCacheWithTheServerStopped()
	{
		using (var k = new Kiosk())
		{
			ResourceManager r = k.Main.resourceManager;
			// a 2D try-on picture: 256 x 96
			string url = k.Server.Url + "/img/P101_2d_0.png";
			Func<string, bool, ReqImageDownloadManager> show = (imageUrl, layout) =>
			{
				var go = new GameObject("CommentImage", typeof(RectTransform), typeof(RawImage), typeof(LayoutElement));
				go.transform.SetParent(k.UI.transform, false);
				var m = go.AddComponent<ReqImageDownloadManager>();
				m.ImageUrl = imageUrl;
				m.StartCoroutine(m.ReqImageDownload(layout, !layout, 300, 300));
				k.RunUntil(() => go.GetComponent<RawImage>().texture != null);
				return m;
			};

			var first = show(url, false);
			Assert.Equal(new Vector2(300, 112.5f), first.GetComponent<RectTransform>().sizeDelta);
			string cached = r.CacheDataPath + r.EncryptForMD5(url);
			Assert.True(File.Exists(cached));

			k.Server.Dispose();
			var second = show(url + "?v=2", true);
			Assert.Equal(256, second.GetComponent<RawImage>().texture.width);
			Assert.Equal(180, second.GetComponent<LayoutElement>().minHeight);

			// the manager's downloads share that cache; one that keeps nothing asks the stopped server and gets null
			Texture2D fromCache = null, uncached = new Texture2D(1, 1);
			r.reqDownloadImage(url + "?v=3", t => fromCache = t, true);
			r.reqDownloadImage(url, t => uncached = t, false, 2);
			k.RunUntil(() => fromCache != null && uncached == null);
			Assert.Equal(96, fromCache.height);
		}
	}

	[Fact]
	public void TheShareCountdownsTickOnThePlayersClockAndASecondShareReplacesTheFirstCodesCountdown()
	{
		using (var k = new Kiosk())
		{
			ShareScreenshotManager s = k.Main.shareScreenshotManager;
			k.Login();
			Action share = () =>
			{
				k.Do("click CSharpManager/ShareClickButton");
				Assert.StartsWith("<size=150>5</size>", s.DownTimeContent.text);
				PlayerHost.Run(1.05f);
				Assert.StartsWith("<size=150>4</size>", s.DownTimeContent.text);
				PlayerHost.Run(3.8f);
				Assert.True(s.ScreenshotDownTime.activeSelf);
				k.RunUntil(() => !s.ScreenshotDownTime.activeSelf, 0.5f);
				k.Do("call ShareScreenshotManager.SureLookScreenshotImage");
				k.RunUntil(() => s.Content.text.Contains("(30s)"));
			};

			share();
			float firstShown = Time.time;
			PlayerHost.Run(20.05f);
			Assert.Contains("(10s)", s.Content.text);
			share();
			float secondShown = Time.time;
			PlayerHost.Run(firstShown + 30.5f - Time.time);
			Assert.True(s.ShareQrcode.activeSelf);
			PlayerHost.Run(secondShown + 30.1f - Time.time);
			Assert.False(s.ShareQrcode.activeSelf);
		}
	}

	[Fact]
	public void AFailedDetectionRearmsAfterTwoSecondsAndAClearedKeyedCountdownStops()
	{
		using (var k = new Kiosk())
		{
			DetectionController d = k.Main.GetComponent<DetectionController>();
			k.Do("call DetectionController.DetectionError");
			Assert.Equal("识别失败，请重新识别", d.DetectionErrorText.text);
			PlayerHost.Run(1.9f);
			Assert.Equal("识别失败，请重新识别", d.DetectionErrorText.text);
			PlayerHost.Run(0.2f);
			Assert.Equal(string.Empty, d.DetectionErrorText.text);

			// the vendor notice's 10 s countdown, closed by hand after 3 s: no more ticks, and its end does not come
			OrderManager o = k.Main.orderManager;
			k.Do("call OrderManager.showVendorNotice");
			PlayerHost.Run(3.5f);
			Assert.Equal("关闭 (7s)", o.cancelVendorNoticeText.text);
			k.Do("call OrderManager.cancelVendorNotice");
			o.ToastVendorNoticePanel.SetActive(true);
			PlayerHost.Run(10);
			Assert.Equal("关闭 (7s)", o.cancelVendorNoticeText.text);
			Assert.True(o.ToastVendorNoticePanel.activeSelf);
		}
	}
}
