using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanguageCoreU;
using ScriptCoreU;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The small rules the jobs rest on, through the kiosk's own code, without a server.
public class RuleTests : IDisposable
{
	// LanguageProperties keeps the data folder it first meets for the whole process, as in the player: the same
	// folder as the kiosk tests', filled with the shipped files.
	readonly string data = Kiosk.SharedDataFolder;

	public RuleTests()
	{
		if (Directory.Exists(data)) Directory.Delete(data, true);
		string from = KioskScene.ShippedAssets;
		foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
		{
			string to = data + f.Substring(from.Length);
			Directory.CreateDirectory(Path.GetDirectoryName(to));
			File.Copy(f, to, true);
		}
		PlayerHost.Reset(data);
	}

	public void Dispose()
	{
		PlayerHost.Reset(data);
	}

	[Fact]
	public void PriceStyleTagsTheIntegerPartAndKeepsTwoDecimals()
	{
		var go = new GameObject("CSharpManager");
		go.SetActive(false);
		MainManager main = go.AddComponent<MainManager>();
		Assert.Equal("￥<size='48'>12</size>.50", main.PriceStyle("12.5"));
		Assert.Equal("￥<size='30'>12</size>.50", main.PriceStyle("12.5", 30));
		Assert.Equal("￥<size='48'>199</size>.99", main.PriceStyle("199.99"));
		Assert.Equal("￥<size='48'>99</size>.00", main.PriceStyle("99"));
		// Not a number: one dot splits as it stands, otherwise the whole string goes in the tag.
		Assert.Equal("￥<size='48'>12</size>.5元", main.PriceStyle("12.5元"));
		Assert.Equal("￥<size='36'>1.2.3</size>", main.PriceStyle("1.2.3", 36));
		Assert.Equal("￥<size='48'>abc</size>", main.PriceStyle("abc"));
	}

	[Theory]
	[InlineData(typeof(CommodityFilter_Sunglasses), CommodityFilterTypeMananger.Filter_Sunglasses, 6)]
	[InlineData(typeof(CommodityFilter_Myopiaglasses), CommodityFilterTypeMananger.Filter_Myopiaglasses, 7)]
	[InlineData(typeof(CommodityFilter_Functionalglasses), CommodityFilterTypeMananger.Filter_Functionalglasses, 3)]
	[InlineData(typeof(CommodityFilter_Transparentglasses), CommodityFilterTypeMananger.Filter_Transparentglasses, 8)]
	[InlineData(typeof(CommodityFilter_Beautyglasses), CommodityFilterTypeMananger.Filter_Beautyglasses, 9)]
	[InlineData(typeof(CommodityFilter_Lens), CommodityFilterTypeMananger.Filter_Lens, 5)]
	[InlineData(typeof(CommodityFilter_Nursing), CommodityFilterTypeMananger.Filter_Nursing, 3)]
	public void AFreshFilterAsksForEverythingFromTheStart(Type type, CommodityFilterTypeMananger kind, int criteria)
	{
		var filter = (ICommodityFilter)Activator.CreateInstance(type);
		Assert.Equal(kind, filter.commodityFilterType);
		Assert.Equal(0, filter.start_index);
		Assert.Equal(0, filter.filter_count);
		Assert.Equal(CommodityFilterStateMananger.Load_start, filter.commodityFilterState);
		var lists = type.GetProperties().Where(p => p.PropertyType == typeof(List<string>)).ToList();
		Assert.Equal(criteria, lists.Count);
		foreach (var list in lists) Assert.Equal(new[] { "-1" }, (List<string>)list.GetValue(filter));
	}

	[Fact]
	public void MadeKeyIsTheTimeToATenThousandthThenRandomDigits()
	{
		string before = DateTime.Now.ToString("yyyyMMddHHmmssffff");
		string plain = SystemCoreU.madeKey(), small = SystemCoreU.madeKey(5);
		var keys = Enumerable.Range(0, 20).Select(i => SystemCoreU.madeKey(24)).ToList();
		string after = DateTime.Now.ToString("yyyyMMddHHmmssffff");
		Assert.Equal(18, plain.Length);
		Assert.Equal(18, small.Length);
		foreach (string key in keys.Concat(new[] { plain, small }))
		{
			Assert.True(key.All(char.IsDigit), key);
			Assert.InRange(string.CompareOrdinal(key.Substring(0, 18), before), 0, int.MaxValue);
			Assert.InRange(string.CompareOrdinal(key.Substring(0, 18), after), int.MinValue, 0);
		}
		Assert.All(keys, k => Assert.Equal(24, k.Length));
		Assert.Equal(keys.Count, keys.Distinct().Count());
	}

	[Fact]
	public void CloneCopiesDeeply()
	{
		var frame = new CommodityOrder_Frame { relationKeyArr = new List<string> { "lens" } };
		var order = new Commodity_OrderMonomer { key = "k1", CommodityEntity = new CommodityEntity_Sunglasses(), CommodityOrder = frame };
		order.CommodityEntity.first_title = "Aviator";
		Commodity_OrderMonomer copy = AnonymousCoreU.Clone(order);
		copy.key = "k2";
		copy.CommodityEntity.first_title = "Round";
		((CommodityOrder_Frame)copy.CommodityOrder).relationKeyArr.Add("gift");
		Assert.Equal("k1", order.key);
		Assert.Equal("Aviator", order.CommodityEntity.first_title);
		Assert.Equal(new[] { "lens" }, frame.relationKeyArr);
		Assert.Equal(new[] { "lens", "gift" }, ((CommodityOrder_Frame)copy.CommodityOrder).relationKeyArr);

		var filter = new CommodityFilter_Lens { start_index = 20 };
		var filterCopy = AnonymousCoreU.Clone(filter);
		filterCopy.brand_id.Add("3");
		filterCopy.start_index = 40;
		Assert.Equal(new[] { "-1" }, filter.brand_id);
		Assert.Equal(20, filter.start_index);
		Assert.Equal(new[] { "-1", "3" }, filterCopy.brand_id);
	}

	[Fact]
	public void GetLanguageFollowsTheCurrentLanguage()
	{
		LanguageCore.Instance.Language = new LanguageFactor("English");
		Assert.Equal("stock:", LanguageHelper.GetLanguage(81));
		Assert.Equal("Total:", LanguageHelper.GetLanguage(401));
		LanguageCore.Instance.Language = new LanguageFactor("Chinese");
		Assert.Equal("库存:", LanguageHelper.GetLanguage(81));
		Assert.Equal("合计：", LanguageHelper.GetLanguage(401));
		Assert.Equal(string.Empty, LanguageHelper.GetLanguage(27));
	}

	[Fact]
	public void LanguageTextShowsTheFilesValueAfterASwitch()
	{
		var go = new GameObject("PromptlyBuyItNowButton");
		Text text = go.AddComponent<Text>();
		LanguageText languageText = go.AddComponent<LanguageText>();
		languageText.Key = "Main.Detail.BuyItNow";
		languageText.InitializeValue = "立即购买";
		LanguageCore.Instance.Language = new LanguageFactor("English");
		PlayerHost.RunFrame();
		Assert.Equal("Buy Now", text.text);
		LanguageCore.Instance.Language = new LanguageFactor("Chinese");
		PlayerHost.RunFrame();
		Assert.Equal("立即购买", text.text);
	}
}
