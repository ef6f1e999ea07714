using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Browsing the catalogue at the TARSIER kiosk: categories, paging, sorting, filters, the detail pages, comments and
/// bundle items, as a customer goes through them.
/// </summary>
public class CatalogueTests
{
	const string Grid = "MainUI/CommodityPanel_1/Viewport/CommodityContent_1_parent/";
	const string Bundle = "MainUI/GlassesMainDetailPanel/CollocationCombinationPanel/CollocationMonomerList/collocationMonomerItem/MonomerCloneClone/";

	// Logs in; the sunglasses list loads and its first product opens.
	static Kiosk Open()
	{
		var k = new Kiosk();
		k.Login();
		k.RunUntil(() => Page(k).isActiveAndEnabled && Page(k).first_title.text.Contains("Aviator"));
		PlayerHost.Run(0.5f);
		return k;
	}

	static GlassesMainDetailManager Page(Kiosk k) { return k.Main.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>(); }
	static LoopCommodityController Loop(Kiosk k) { return k.UI.CommodityPanel_1.GetComponent<LoopCommodityController>(); }
	static ICommodityFilter Filter(Kiosk k, CommodityFilterTypeMananger type) { return k.Main.CommodityFilter[type]; }

	// The prices the grid's tiles show, in the grid's order.
	static string[] Prices(Kiosk k)
	{
		return Loop(k).gameObjectCommodityItemComponent.Select(c => c.MainPrite.text.Replace("<size='30'>￥</size>", "")).ToArray();
	}

	// The product list of a category as the server holds it once a request is done.
	static void Settle(Kiosk k, CommodityFilterTypeMananger type)
	{
		k.RunUntil(() => Filter(k, type).commodityFilterState == CommodityFilterStateMananger.Load_true && !k.Main.dataBaseInteractiveManager.IsReqWWW);
		PlayerHost.Run(0.5f);
	}

	[Fact]
	public void EachCategoryFillsItsGridAndCountsShownOfAll()
	{
		using (Kiosk k = Open())
		{
			Assert.Equal("8/14", k.UI.Filter_count_Text_1.text);
			var categories = new[]
			{
				Tuple.Create("GlassesType0Button", CommodityFilterTypeMananger.Filter_Myopiaglasses, k.UI.Filter_count_Text_2, "6/6", k.UI.CommodityPanel_2, "Rayon Office"),
				Tuple.Create("GlassesType2Button", CommodityFilterTypeMananger.Filter_Functionalglasses, k.UI.Filter_count_Text_3, "4/4", k.UI.CommodityPanel_3, "Screen Guard"),
				Tuple.Create("TransparentContactLensesButton", CommodityFilterTypeMananger.Filter_Transparentglasses, k.UI.Filter_count_Text_1, "4/4", k.UI.CommodityPanel_1, "Clearsight Daily"),
				Tuple.Create("BeautyContactLensesButton", CommodityFilterTypeMananger.Filter_Beautyglasses, k.UI.Filter_count_Text_1, "4/4", k.UI.CommodityPanel_1, "Irisa Hazel"),
				Tuple.Create("LensButton", CommodityFilterTypeMananger.Filter_Lens, k.UI.Filter_count_Text_1, "4/4", k.UI.CommodityPanel_1, "Zenith 1.56 AR"),
				Tuple.Create("NursingSuppliesButton", CommodityFilterTypeMananger.Filter_Nursing, k.UI.Filter_count_Text_1, "3/3", k.UI.CommodityPanel_1, "PureCare Solution 360ml"),
			};
			foreach (var c in categories)
			{
				k.Do("click CSharpManager/" + c.Item1);
				Settle(k, c.Item2);
				Assert.Equal(c.Item4, c.Item3.text);
				Assert.True(c.Item5.activeInHierarchy);
				Assert.Equal(c.Item6, c.Item5.GetComponent<LoopCommodityController>().iCommodityItem[0].first_title);
			}
			k.Do("click CSharpManager/GlassesType1Button");
			Settle(k, CommodityFilterTypeMananger.Filter_Sunglasses);
			Assert.Equal(12, Loop(k).iCommodityItem.Count);
		}
	}

	[Fact]
	public void ScrollingToTheEndLoadsTheNextPageAndTheTilesFollowTheScroll()
	{
		using (Kiosk k = Open())
		{
			k.Do("call MainUIManager.Sunglass_ScrollBarValueChangedEventTrigger");
			k.RunUntil(() => Loop(k).iCommodityItem.Count == 14);
			Assert.Equal(14, Filter(k, CommodityFilterTypeMananger.Filter_Sunglasses).start_index);
			Assert.Equal(14, Loop(k).iCommodityItem[13].entity_index);

			// dragged down two and a half rows (cells 100 high): the twelve tiles show products 9 to 14, the rest hide
			k.UI.CommodityContent_1_parent_rectTransform.anchoredPosition = new Vector2(0, 250);
			k.UI.CommodityPanel_1.GetComponent<ScrollRect>().onValueChanged.Invoke(Vector2.zero);
			List<CommodityItemComponent> tiles = Loop(k).gameObjectCommodityItemComponent;
			for (int i = 0; i < 6; i++) Assert.Same(Loop(k).iCommodityItem[8 + i], tiles[i].CommodityEntity);
			Assert.Equal(Loop(k).iCommodityItem[13].first_title.Replace(" ", ""), tiles[5].MainTitle.text);
			Assert.All(tiles.Skip(6), t => Assert.False(t.gameObject.activeSelf));

			// the end is reached: no further request, and the counter follows the scroll
			k.Do("call MainUIManager.Sunglass_ScrollBarValueChangedEventTrigger");
			Assert.False(k.Main.dataBaseInteractiveManager.IsReqWWW);
			Assert.Equal("14/14", k.UI.Filter_count_Text_1.text);
		}
	}

	[Fact]
	public void PriceSortCyclesAscendingAndDescendingAndOtherSortsStartOver()
	{
		using (Kiosk k = Open())
		{
			k.Do("click MainUI/PriceSortButton");
			Settle(k, CommodityFilterTypeMananger.Filter_Sunglasses);
			Assert.Equal(new[] { "159.00", "189.00", "219.00" }, Prices(k).Take(3));
			k.Do("click MainUI/PriceSortButton");
			Settle(k, CommodityFilterTypeMananger.Filter_Sunglasses);
			Assert.Equal(new[] { "849.00", "829.00", "599.00" }, Prices(k).Take(3));
			Assert.Equal(new[] { 2, 1 }, k.Main.CommodityFilter_Sort);

			// sales starts ascending again, and the comprehensive order is always descending
			k.Do("click MainUI/SalesVolumeSortButton");
			Assert.Equal(new[] { 1, 0 }, k.Main.CommodityFilter_Sort);
			k.Do("click MainUI/ComprehensiveSortButton");
			k.Do("click MainUI/ComprehensiveSortButton");
			Assert.Equal(new[] { 0, 1 }, k.Main.CommodityFilter_Sort);
			Settle(k, CommodityFilterTypeMananger.Filter_Sunglasses);
			Assert.Equal("399.00", Prices(k)[0]);
		}
	}

	const string Brands = "CSharpManager/FilterPanel/GlassesType1Panel/Sunglass_brand_id/ItemObject/";

	[Fact]
	public void AChosenBrandConfirmedShowsOnlyItsProductsAndResetShowsAllAgain()
	{
		using (Kiosk k = Open())
		{
			k.Do("click MainUI/FilterButton");
			Assert.Equal(new[] { "Rayon", "Oakfield", "Polara", "Sunvex" }, GameObject.Find(Brands).GetComponentsInChildren<Text>().Select(t => t.text));
			k.Do("click " + Brands + "ClassificationItem");
			k.Do("click CSharpManager/OkayButton");
			Settle(k, CommodityFilterTypeMananger.Filter_Sunglasses);
			Assert.Equal(4, Loop(k).iCommodityItem.Count);
			Assert.All(Loop(k).iCommodityItem, p => Assert.StartsWith("Rayon", p.first_title));
			Assert.Equal("4/4", k.UI.Filter_count_Text_1.text);

			k.Do("click MainUI/FilterButton");
			k.Do("click CSharpManager/ResetButton");
			k.Do("click CSharpManager/OkayButton");
			Settle(k, CommodityFilterTypeMananger.Filter_Sunglasses);
			Assert.Equal("8/14", k.UI.Filter_count_Text_1.text);
		}
	}

	[Fact]
	public void OptionsToggleInTheUnconfirmedFilterAndReopeningDropsWhatWasNotConfirmed()
	{
		using (Kiosk k = Open())
		{
			k.Do("click MainUI/FilterButton");
			Button[] brands = GameObject.Find(Brands).GetComponentsInChildren<ClassificationItemComponent>().Select(c => c.GetComponent<Button>()).ToArray();
			Func<List<string>> chosen = () => ((CommodityFilter_Sunglasses)Filter(k, CommodityFilterTypeMananger.Filter_Temp)).brand_id;
			brands[0].onClick.Invoke();
			brands[2].onClick.Invoke();
			Assert.Equal(new[] { "1", "3" }, chosen());
			brands[0].onClick.Invoke();
			brands[2].onClick.Invoke();
			Assert.Equal(new[] { "-1" }, chosen());

			brands[1].onClick.Invoke();
			k.Do("click CSharpManager/ResetButton");
			Assert.Equal(new[] { "-1" }, chosen());
			brands[3].onClick.Invoke();
			k.Do("click MainUI/FilterButton");
			k.Do("click MainUI/FilterButton");
			Assert.Equal(new[] { "-1" }, chosen());
			Assert.Equal(new[] { "-1" }, ((CommodityFilter_Sunglasses)Filter(k, CommodityFilterTypeMananger.Filter_Sunglasses)).brand_id);
		}
	}

	[Fact]
	public void TheDetailPageShowsTheProductAndAColourSwitchesItsSkuPicturesAndStock()
	{
		using (Kiosk k = Open())
		{
			GlassesMainDetailManager page = Page(k);
			Assert.Equal("Rayon　Aviator　-　<color=red>SKU-C1011</color>", page.first_title.text);
			Assert.Equal("￥<size='30'>399</size>.00", page.sale_price_true.text);
			Assert.Equal(new[] { "Cleaning cloth", "Case" }, page.giftEntityPanel.GetComponentsInChildren<Text>().Select(t => t.text));
			Assert.Equal("50 口 16 - 135", page.ADBLDataPanel.GetComponentInChildren<Text>().text);
			Assert.Equal("试戴次数:120  库存:5", page.StatisticsDataPanel.GetComponentInChildren<Text>().text);
			Assert.Equal("球镜：-6~0，柱镜：-2~0，轴位：0~180", page.LimitDataPanel.GetComponentInChildren<Text>().text);

			// Sunvex Square (no aisle here): a colour shows its own SKU, stock and pictures
			k.Do("click " + Grid + "6/CommodityItemButton");
			PlayerHost.Run(0.5f);
			Assert.EndsWith("SKU-C1071</color>", page.first_title.text);
			Assert.EndsWith("库存:9", page.StatisticsDataPanel.GetComponentInChildren<Text>().text);
			DetatilColorItemManager[] colours = page.colorItemContent.GetComponentsInChildren<DetatilColorItemManager>();
			Assert.Equal(2, colours.Length);
			string picture = page.colorImgRawImage.GetComponent<ReqImageDownloadManager>().ImageUrl;
			k.Do("click MainUI/GlassesMainDetailPanel/colorItemContent/colorItem[2]");
			Assert.EndsWith("SKU-C1072</color>", page.first_title.text);
			Assert.EndsWith("库存:2", page.StatisticsDataPanel.GetComponentInChildren<Text>().text);
			ReqImageDownloadManager[] previews = page.colorPreviewItemContent.GetComponentsInChildren<ReqImageDownloadManager>();
			Assert.NotEmpty(previews);
			Assert.All(previews, p => Assert.NotEqual(picture, p.ImageUrl));

			// the description pictures come one by one as the page is scrolled to its end
			Assert.Empty(page.DescribePanel.GetComponentsInChildren<ReqImageDownloadManager>());
			k.Do("call GlassesMainDetailManager.ScrollbarValueChanged");
			k.Do("call GlassesMainDetailManager.ScrollbarValueChanged");
			Assert.Equal(2, page.DescribePanel.GetComponentsInChildren<ReqImageDownloadManager>().Length);

			// the other kinds open their own page
			k.Do("click CSharpManager/BeautyContactLensesButton");
			Settle(k, CommodityFilterTypeMananger.Filter_Beautyglasses);
			var beauty = k.Main.mainDetailManager.BeautyglassesMainDetailPanel.GetComponent<BeautyglassesMainDetailManager>();
			Assert.True(beauty.isActiveAndEnabled);
			Assert.Equal("Irisa　Hazel　-　<color=red>SKU-C5011</color>", beauty.first_title.text);
			Assert.False(page.isActiveAndEnabled);
		}
	}

	[Fact]
	public void APrescriptionOutOfTheLimitsMakesTheBuyButtonCustomOrCannotBuy()
	{
		using (Kiosk k = Open())
		{
			// a product out of stock in its aisle (TARSIER_A) cannot be bought
			k.Do("click " + Grid + "1/CommodityItemButton");
			Assert.Equal(BuyTypeManager.MustNot, Page(k).BuyType);
			Assert.Equal("已售罄", Page(k).PromptlyBuyItNowButton.GetComponentInChildren<Text>().text);

			k.Do("click CSharpManager/LensButton");
			Settle(k, CommodityFilterTypeMananger.Filter_Lens);
			var lens = k.Main.mainDetailManager.LensMainDetailPanel.GetComponent<LensMainDetailManager>();
			const string Left = "pick MainUI/LensMainDetailPanel/LeftEye_Degrees_dropdown ";
			Assert.Equal("+0.25", lens.LeftEye_Degrees_dropdown.options[41].text);
			k.Do(Left + "41");   // Zenith 1.56 AR fits -6 to 0 and is not made to order
			Assert.Equal(BuyTypeManager.MustNot, lens.BuyType);
			Assert.False(lens.PromptlyBuyItNowButton.interactable);
			k.Do(Left + "8");
			Assert.Equal(BuyTypeManager.Purchase, lens.BuyType);
			Assert.True(lens.PromptlyBuyItNowButton.interactable);

			k.Do("click " + Grid + "2/CommodityItemButton");   // Clarex 1.67 Thin is made to order
			k.Do(Left + "41");
			Assert.Equal(BuyTypeManager.Customized, lens.BuyType);
			Assert.Equal("立即购买（定制）", lens.PromptlyBuyItNowButton.GetComponentInChildren<Text>().text);
		}
	}

	[Fact]
	public void TheCommentsListPagesFilterByTabAndOpenAPictureLarge()
	{
		using (Kiosk k = Open())
		{
			CommentMainManager comments = Page(k).CommentMain;
			Func<GameObject, CommentItemCtrl[]> items = list => list.GetComponentsInChildren<CommentItemCtrl>();
			GameObject all = comments.CommentItemClone.transform.parent.gameObject;
			k.Do("click MainUI/GlassesMainDetailPanel/CommentButton");
			k.RunUntil(() => items(all).Length == 10);
			Assert.Equal("共13条评论", comments.Comment_count.text);
			Assert.Equal("Li Wei", items(all)[0].Nickname.text);
			Assert.True(items(all)[0].ReplyInfo.activeSelf);

			k.Do("call CommentMainManager.CommentAll_ScrollBarValueChangedEventTrigger");
			k.RunUntil(() => items(all).Length == 13);

			k.Do("click MainUI/CommentMain/CommentPoorButton");
			k.RunUntil(() => items(comments.CommentContent_poor).Length == 2);
			Assert.Equal(new[] { "Zhao Xin", "Wu Fan" }, items(comments.CommentContent_poor).Select(c => c.Nickname.text));
			Assert.Empty(items(all));

			k.Do("click MainUI/CommentMain/CommentAllButton");
			k.RunUntil(() => items(all).Length > 0 && items(all)[0].CommentImage_RawImage1.texture != null);
			CommentItemCtrl first = items(all)[0];
			k.Do("click MainUI/CommentMain/CommentAreaScrollView_All/CommentContent_all/commentItem/CommentImage/CommentImage_RawImage1");
			Assert.True(first.BigImage.activeSelf);
			Assert.Same(first.CommentImage_RawImage1.texture, first.BigImage.transform.Find("BigImage").GetComponent<RawImage>().texture);
		}
	}

	[Fact]
	public void TickingABundleItemAddsItToTheTotalsAndItsPageLeadsBack()
	{
		using (Kiosk k = Open())
		{
			GlassesMainDetailManager page = Page(k);
			k.Do("click " + Bundle + "CollocationMonomerToggle");
			Assert.True(k.UI.m_CollocationMonomerCommodityAttribute.CMCAttribute_Panel.activeSelf);
			Assert.Equal("Zenith　1.56　AR　-　<color=red>SKU-C6011</color>", k.UI.m_CollocationMonomerCommodityAttribute.CMCAttribute_first_title.text);
			k.Do("click MainUI/CMCAttribute_Panel/CMCAttribute_button");
			Assert.False(k.UI.m_CollocationMonomerCommodityAttribute.CMCAttribute_Panel.activeSelf);
			Assert.Equal("套餐价：￥<size='24'>639</size>.00", page.CollocationMonomer_PackagePrice.text);
			Assert.Equal("劲省：￥<size='24'>60</size>.00", page.CollocationMonomer_SavingPrice.text);
			Assert.Equal("原价：￥<size='24'>699</size>.00", page.CollocationMonomer_OriginalPrice.text);

			k.Do("click " + Bundle + "CollocationMonomerImage/CollocationMonomer_Details");
			var lens = k.Main.mainDetailManager.LensMainDetailPanel.GetComponent<LensMainDetailManager>();
			k.RunUntil(() => lens.isActiveAndEnabled);
			Assert.Contains("Zenith", lens.first_title.text);
			k.Do("click CSharpManager/CommodityEntityBackButton");
			Assert.True(page.isActiveAndEnabled);
			Assert.Contains("Rayon", page.first_title.text);
		}
	}

	[Fact]
	public void BundleTotalsCountTheMainItemPerPieceAndEachTickedItemPerItsCounts()
	{
		using (Kiosk k = Open())
		{
			GlassesMainDetailManager page = Page(k);
			Toggle[] ticks = page.CollocationCombinationPanel.GetComponentsInChildren<Toggle>();
			ticks[0].isOn = true;   // the lenses: 120 a piece (150 without the bundle), one for each eye
			k.Do("click MainUI/CMCAttribute_Panel/CMCAttribute_button");
			ticks[1].isOn = true;   // the lens case: 25, no discount
			k.Do("click MainUI/CMCAttribute_Panel/CMCAttribute_button");
			page.Buy_selectNumber.text = "2";
			k.Do("call GlassesMainDetailManager.ReducePlusCtrl_CollocationMonomerPriceAction");
			PlayerHost.Run(1);
			Assert.Equal("套餐价：￥<size='24'>1063</size>.00", page.CollocationMonomer_PackagePrice.text);   // 2 × 399 + 2 × 120 + 25
			Assert.Equal("劲省：￥<size='24'>60</size>.00", page.CollocationMonomer_SavingPrice.text);
			Assert.Equal("原价：￥<size='24'>1123</size>.00", page.CollocationMonomer_OriginalPrice.text);
			Assert.Equal(265f, k.Main.CommodityEntity.collocationMonomer_packagePrice);

			ticks[0].isOn = false;
			Assert.Equal("套餐价：￥<size='24'>823</size>.00", page.CollocationMonomer_PackagePrice.text);
			Assert.Equal("劲省：￥<size='24'>0</size>.00", page.CollocationMonomer_SavingPrice.text);
		}
	}
}
