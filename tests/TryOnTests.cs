using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// 3D try-on and its colours, the contrast of four, 2D photo try-on, one-key try-on, face-shape
// recommendation, pupil distance and the exhibition screen, through the scene as the player loads it.
public class TryOnTests
{
	static void Login(Kiosk k)
	{
		k.Login();
		k.RunUntil(() => GameObject.Find(Tile(1, 5)) != null);
	}

	static string Tile(int panel, int n)
	{
		return "MainUI/CommodityPanel_" + panel + "/Viewport/CommodityContent_" + panel + "_parent/" + n;
	}

	// A tile's product goes on (into the first free slot in the contrast); its id.
	static string Choose(Kiosk k, int n, int panel = 1)
	{
		k.RunUntil(() => GameObject.Find(Tile(panel, n) + "/CommodityItemButton") != null);
		k.Do("click " + Tile(panel, n) + "/CommodityItemButton");
		return GameObject.Find(Tile(panel, n)).GetComponent<CommodityItemComponent>().CommodityEntity.product_id;
	}

	// The More menu opened, then its button n (1: 2D/3D, 2: one-key try-on, 3: contrast).
	static void More(Kiosk k, int n)
	{
		k.Do("click MainUI/MoreFunctionPanelCtrl");
		k.Do("click MainUI/MoreFunctionPanelCtrl/MoreMenuButton" + n);
	}

	// A finger on the top-right quarter of the try area: the contrast's slot 2.
	static void PressSlot2(Kiosk k)
	{
		TryAreaManager area = GameObject.Find("MainUI/TryPanel").GetComponent<TryAreaManager>();
		PlayerHost.Tap(new Vector2(area.TryAreaRect_x + area.TryAreaRect_w * 0.75f, area.TryAreaRect_y + area.TryAreaRect_h * 0.75f));
		PlayerHost.RunFrame();
	}

	static string Loaded(GameObject model)
	{
		return model == null ? null : model.GetComponent<ModelJsonManager>().modelID;
	}

	// A value a material was given (the engine stand-in keeps them as set).
	static object Prop(Material material, string name)
	{
		var props = (Dictionary<string, object>)typeof(Material).GetField("m_Props", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(material);
		object value;
		return props.TryGetValue(name, out value) ? value : null;
	}

	static JsonData Product(string id)
	{
		JsonData data = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")));
		return data["products"].Cast<JsonData>().First(p => p["id"].ToString() == id);
	}

	// The second colour swatch of the glasses detail page pressed; the colour it stands for.
	static Color PressSecondSwatch(Kiosk k, string productId)
	{
		var page = k.Main.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>();
		page.colorItemContent.GetComponentsInChildren<DetatilColorItemManager>()[1].GetComponent<Button>().onClick.Invoke();
		Color colour;
		ColorUtility.TryParseHtmlString("#" + Product(productId)["colors"][1]["rgb"] + "FF", out colour);
		return colour;
	}

	[Fact]
	public void AFrameIsTriedIn3DItsVariantsStepRoundASwatchPutsItsColourOnAndOneWithoutAModelShowsThe3DError()
	{
		using (var k = new Kiosk())
		{
			Login(k);
			TryManager t = k.Main.tryManager;
			string id = Choose(k, 1);
			k.RunUntil(() => Loaded(t.TryModel_1) == id && t.TryModel_1_Number.text == "1/2");
			k.Do("call TryManager.TryModel_1_add_CilckEventTrigger");
			Assert.Equal("2/2", t.TryModel_1_Number.text);
			k.Do("call TryManager.TryModel_1_add_CilckEventTrigger");
			Assert.Equal("1/2", t.TryModel_1_Number.text);

			Color colour = PressSecondSwatch(k, id);
			Assert.Equal("2/2", t.TryModel_1_Number.text);
			Assert.Equal(colour, Prop(t.TryModel_1.transform.Find("frame").GetComponent<MeshRenderer>().material, "_Color"));

			// Cycle Pro, the fourth functional frame, has no 3D model
			k.Do("call ClassificationManager.GlassesType2Click");
			k.RunUntil(() => GameObject.Find(Tile(3, 3)) != null);
			Choose(k, 3, 3);
			Assert.True(k.UI.Try3DError.activeSelf);
			Assert.Equal("0/0", t.TryModel_1_Number.text);
			PlayerHost.Run(2.1f);
			Assert.False(k.UI.Try3DError.activeSelf);
		}
	}

	[Fact]
	public void AMyopiaFramesSwatchPutsItsColourOnTheModelToo()
	{
		using (var k = new Kiosk())
		{
			Login(k);
			TryManager t = k.Main.tryManager;
			k.Do("call ClassificationManager.GlassesType0Click");
			k.RunUntil(() => GameObject.Find(Tile(2, 0)) != null);
			string id = Choose(k, 0, 2);
			k.RunUntil(() => Loaded(t.TryModel_1) == id && t.TryModel_1_Number.text == "1/2");
			Color colour = PressSecondSwatch(k, id);
			Assert.Equal("2/2", t.TryModel_1_Number.text);
			Assert.Equal(colour, Prop(t.TryModel_1.transform.Find("frame").GetComponent<MeshRenderer>().material, "_Color"));
		}
	}

	[Fact]
	public void TheVariantIndexWrapsAtBothEndsIn3DAnd2DAndASingleVariantStaysPut()
	{
		using (var k = new Kiosk())
		{
			TryManager t = k.Main.tryManager;
			k.Main.TryTypeMode = TryTypeManager.Try3D;
			var model = new GameObject("model").AddComponent<ModelJsonManager>();
			model.m_Type = CommodityEntityTypeManager.Entity_Sunglasses;
			model.materialNameArray = new[] { "A", "B", "C" };
			t.TryModel_1 = model.gameObject;
			t.TryModel_1_del_CilckEventTrigger();
			Assert.Equal(2, model.materialIndex);
			Assert.Equal("3/3", t.TryModel_1_Number.text);
			t.TryModel_1_add_CilckEventTrigger();
			Assert.Equal(0, model.materialIndex);
			Assert.Equal("1/3", t.TryModel_1_Number.text);
			model.materialNameArray = new[] { "A" };
			t.TryModel_1_add_CilckEventTrigger();
			Assert.Equal(0, model.materialIndex);
			Assert.Equal("1/3", t.TryModel_1_Number.text);

			// 2D: the product's flat images
			k.Main.TryTypeMode = TryTypeManager.Try2D;
			k.Main.classification_commodityEntityType = ClassificationTypeManager.GlassesType1;
			var glasses = new CommodityEntity_Sunglasses { modelInfoManager = new ModelInfoManager { model_20d_url = new List<string> { "a", "b", "c" } } };
			k.Main.CommodityEntity = glasses;
			t.TryModel_1_del_CilckEventTrigger();
			Assert.Equal(2, glasses.modelInfoManager.try20dIndex);
			Assert.Equal("3/3", t.TryModel_1_Number.text);
			t.TryModel_1_add_CilckEventTrigger();
			Assert.Equal(0, glasses.modelInfoManager.try20dIndex);
			Assert.Equal("1/3", t.TryModel_1_Number.text);
		}
	}

	[Fact]
	public void FourFramesAreComparedAQuadrantOpensItsFrameADeletedSlotEmptiesAndLeavingTriesTheSelectedOne()
	{
		using (var k = new Kiosk())
		{
			Login(k);
			TryManager t = k.Main.tryManager;
			More(k, 3);
			Assert.Equal(TryTypeManager.MoreTry, k.Main.TryTypeState);
			Assert.True(k.Main.splitScreenManager.IsSplitScreen);
			string[] ids = new[] { 0, 1, 2, 4 }.Select(n => Choose(k, n)).ToArray();
			GameObject[] slots = null;
			k.RunUntil(() => (slots = new[] { t.TryModel_1, t.TryModel_2, t.TryModel_3, t.TryModel_4 }).Select(Loaded).SequenceEqual(ids)
				&& new[] { t.TryModel_1_Number, t.TryModel_2_Number, t.TryModel_3_Number, t.TryModel_4_Number }.All(n => n.text.StartsWith("1/")));

			// a press in the top-right quarter of the try area picks slot 2 and opens its frame's page
			PressSlot2(k);
			Assert.Equal(2, t.current_select_index);
			Assert.Equal(ids[1], k.Main.CommodityEntity.product_id);
			Assert.True(k.Main.mainDetailManager.GlassesMainDetailPanel.activeSelf);

			k.Do("call TryForContrastController.Del_MoreTry_3");
			Assert.Null(t.TryModel_3);
			Assert.Null(t.TryModel_3_Data);
			Assert.True(slots[2] == null);
			Assert.Equal("0/0", t.TryModel_3_Number.text);

			More(k, 3);
			Assert.Equal(TryTypeManager.OneTry, k.Main.TryTypeState);
			Assert.False(k.Main.splitScreenManager.IsSplitScreen);
			k.RunUntil(() => Loaded(t.TryModel_1) == ids[1] && t.TryModel_1_Number.text.StartsWith("1/"));
			Assert.True(t.TryModel_2 == null && t.TryModel_4 == null && t.TryModel_1_Data == null && t.TryModel_2_Data == null);
		}
	}

	[Fact]
	public void LeavingTheContrastAfterTheSelectedSlotWasDeletedTriesSlotOnesFrame()
	{
		using (var k = new Kiosk())
		{
			Login(k);
			TryManager t = k.Main.tryManager;
			More(k, 3);
			string[] ids = new[] { 0, 1 }.Select(n => Choose(k, n)).ToArray();
			k.RunUntil(() => Loaded(t.TryModel_2) == ids[1] && t.TryModel_2_Number.text.StartsWith("1/"));
			PressSlot2(k);
			Assert.Equal(2, t.current_select_index);
			k.Do("call TryForContrastController.Del_MoreTry_2");
			GameObject before = t.TryModel_1;
			More(k, 3);
			k.RunUntil(() => Loaded(t.TryModel_1) == ids[0] && t.TryModel_1_Number.text.StartsWith("1/"));
			Assert.True(before == null);
			Assert.Equal(0, t.current_select_index);
			Assert.Equal(TryTypeManager.OneTry, k.Main.TryTypeState);
		}
	}

	[Fact]
	public void A2DTryOnTakesAPhotoPutsTheFrameBetweenTheEyesAndStepsToTheNextImage()
	{
		using (var k = new Kiosk())
		{
			Login(k);
			TryManager t = k.Main.tryManager;
			Choose(k, 1);
			k.RunUntil(() => t.TryModel_1_Number.text == "1/2");
			More(k, 1);
			DetectionController detection = k.Main.GetComponent<DetectionController>();
			Assert.True(detection.CapturePanel.activeSelf);
			k.Do("call DetectionController.reqDownTime");
			PlayerHost.Run(3.5f);
			Assert.Equal("2<size=36>s</size>", detection.DownTimePanel.transform.Find("TimeText").GetComponent<Text>().text);

			TryFor2DController twoD = k.Main.GetComponent<TryFor2DController>();
			RawImage frame = twoD.GTry2DImage.GetComponent<RawImage>();
			k.RunUntil(() => frame.texture != null);
			Assert.False(detection.CapturePanel.activeSelf);
			Assert.True(frame.transform.parent.parent.gameObject.activeSelf);
			Assert.Same(k.Main.CaptureImgae, frame.transform.parent.GetComponent<RawImage>().texture);
			Assert.Equal("1/2", t.TryModel_1_Number.text);
			Vector3 at = frame.GetComponent<RectTransform>().anchoredPosition3D;
			float scale = frame.transform.parent.GetComponent<RectTransform>().sizeDelta.x / k.Main.CaptureScale.x;
			Assert.Equal((k.Main.left_eye_center.x + k.Main.right_eye_center.x) / 2 * scale, at.x, 2);

			Texture first = frame.texture;
			k.Do("call TryManager.TryModel_1_add_CilckEventTrigger");
			Assert.Equal("2/2", t.TryModel_1_Number.text);
			k.RunUntil(() => frame.texture != first);
		}
	}

	[Fact]
	public void TheFrameImageSitsAtTheEyesMidpointIsTwiceTheirSpanWideAndTurnsWithThem()
	{
		using (var k = new Kiosk())
		{
			TryFor2DController twoD = k.Main.GetComponent<TryFor2DController>();
			RectTransform frame = twoD.GTry2DImage.GetComponent<RectTransform>();
			RectTransform photo = frame.parent.GetComponent<RectTransform>();
			var texture = new Texture2D(200, 100);
			// a landscape capture: the photo is 1080 high, the eyes in capture pixels, the right one 20 lower
			k.Main.CaptureScale = new Vector2(240, 135);
			k.Main.left_eye_center = new Vector2(60, 50);
			k.Main.right_eye_center = new Vector2(100, 70);
			twoD.reqInstanceTry2dImage(texture);
			Near(new Vector2(1920, 1080), photo.sizeDelta);
			Near(new Vector2(640, -520), frame.anchoredPosition3D);
			Near(new Vector2(691.2f, 345.6f), frame.sizeDelta);
			Assert.Equal(333, frame.localRotation.eulerAngles.z, 2);
			// a portrait capture: the photo is 1080 wide; the left eye lower this time
			k.Main.CaptureScale = new Vector2(135, 240);
			k.Main.left_eye_center = new Vector2(45, 115);
			k.Main.right_eye_center = new Vector2(90, 100);
			twoD.reqInstanceTry2dImage(texture);
			Near(new Vector2(1080, 1920), photo.sizeDelta);
			Near(new Vector2(540, -900), frame.anchoredPosition3D);
			Near(new Vector2(777.6f, 388.8f), frame.sizeDelta);
			Assert.Equal(18, frame.localRotation.eulerAngles.z, 2);
		}
	}

	static void Near(Vector2 expected, Vector2 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
	}

	[Fact]
	public void OneKeyTryOnPutsEachListedFrameOnThePhotoAndTurningItOffTakesThemAway()
	{
		using (var k = new Kiosk())
		{
			Login(k);
			More(k, 2);
			Assert.True(k.Main.IsTryForQuarivik);
			k.Do("call DetectionController.reqDownTime");
			CommodityItemComponent[] tiles = GameObject.Find(Tile(1, 0)).transform.parent.GetComponentsInChildren<CommodityItemComponent>();
			Func<CommodityItemComponent, RawImage> frame = tile => tile.G2D.GetComponent<RawImage>();
			k.RunUntil(() => tiles.All(tile => tile.G2D.activeSelf && frame(tile).texture != null));
			foreach (CommodityItemComponent tile in tiles)
			{
				Assert.Same(k.Main.CaptureImgae, tile.Try2DImage.GetComponent<RawImage>().texture);
				float scale = tile.Try2DImage.GetComponent<RectTransform>().sizeDelta.x / k.Main.CaptureScale.x;
				Assert.Equal((k.Main.left_eye_center.x + k.Main.right_eye_center.x) / 2 * scale, frame(tile).GetComponent<RectTransform>().anchoredPosition3D.x, 2);
			}

			More(k, 2);
			Assert.False(k.Main.IsTryForQuarivik);
			Assert.True(tiles.All(tile => !tile.G2D.activeSelf && !tile.Try2DImage.activeSelf));
		}
	}

	[Fact]
	public void TheFaceShapeFromTheSearchFiltersTheGlassesToTheFramesForIt()
	{
		using (var k = new Kiosk())
		{
			Login(k);
			DetectionController detection = k.Main.GetComponent<DetectionController>();
			k.Do("call MainUIManager.RecommendSureEvent");
			Assert.True(detection.CapturePanel.activeSelf);
			k.Do("call DetectionController.reqDownTime");
			k.RunUntil(() => detection.face_id != -1);
			Assert.True(detection.FacePanel.activeSelf);
			// the server stand-in finds the blank capture square
			Assert.Equal(1, detection.face_id);
			Assert.Same(detection.face_detection_Square_ch, detection.FaceGuidePanel.sprite);

			k.Do("call DetectionController.FaceDetection_sure");
			Assert.False(detection.FacePanel.activeSelf);
			Assert.Equal(new[] { "1" }, ((CommodityFilter_Sunglasses)k.Main.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses]).face_id);
			Transform grid = GameObject.Find(Tile(1, 0)).transform.parent;
			Func<IEnumerable<string>> listed = () => grid.GetComponentsInChildren<CommodityItemComponent>().Select(c => c.CommodityEntity.product_id);
			k.RunUntil(() => listed().Count() == 6);
			Assert.All(listed(), id => Assert.Contains("1", Product(id)["f"]["face_id"].ToString().Split(',')));
		}
	}

	[Fact]
	public void ThePupilDistanceShowsEachReadingThenTheAverageOfAHundredAndHidesThreeSecondsLater()
	{
		using (var k = new Kiosk())
		{
			k.Do("call MainManager.DoMeasureNative");
			Text pd = k.Main.PDImage.transform.Find("pdText").GetComponent<Text>();
			MeasureNativeController measure = k.Main.MeasureNativeObject;
			Assert.Equal("62.0", pd.text);
			k.RunUntil(() => !measure.IsUseMeasureNative);
			Assert.Equal(100, measure.PDArr.Count);
			Assert.Equal(measure.PDArr.Average().ToString("F1"), pd.text);
			PlayerHost.Run(2.9f);
			Assert.True(k.Main.PDImage.activeSelf);
			PlayerHost.Run(0.2f);
			Assert.False(k.Main.PDImage.activeSelf);
		}
	}

	[Fact]
	public void TheExhibitionScreenRunsWithoutTrackerOrVideoTurnsAndRecoloursFourFramesAndChangesPosters()
	{
		using (var k = new Kiosk(ScreenName.Exhibition))
		{
			Assert.Null(GameObject.Find(ConstManager.PanxTracker));
			Assert.Null(GameObject.Find("Video"));
			TryManager t = k.Main.tryManager;
			Material poster = t.ExhibitionPlane1.GetComponent<MeshRenderer>().material;
			PlayerHost.Run(5.1f);
			Assert.Same(t.ExhibitionTextureArray[1], Prop(poster, "_MainTex"));
			PlayerHost.Run(5);
			Assert.Same(t.ExhibitionTextureArray[2], Prop(poster, "_MainTex"));
			Assert.Same(t.ExhibitionTextureArray[5], Prop(t.ExhibitionPlane4.GetComponent<MeshRenderer>().material, "_MainTex"));

			Login(k);
			More(k, 3);
			foreach (int n in new[] { 0, 1, 2, 4 }) Choose(k, n);
			ModelJsonManager[] models = null;
			k.RunUntil(() => (models = new[] { t.TryModel_1, t.TryModel_2, t.TryModel_3, t.TryModel_4 }.Select(m => m == null ? null : m.GetComponent<ModelJsonManager>()).ToArray())
				.All(m => m != null && m.materialNameArray.Length == 2));
			float turned = t.TryModel_1_parent.localEulerAngles.y;
			k.RunUntil(() => models.All(m => m.materialIndex == 1), 25);
			Assert.NotEqual(turned, t.TryModel_1_parent.localEulerAngles.y);
			Assert.Equal("2/2", t.TryModel_4_Number.text);
		}
	}

	[Fact]
	public void ASwipeOverTheTryAreaStepsTheColourRound()
	{
		using (var k = new Kiosk())
		{
			Login(k);
			TryManager t = k.Main.tryManager;
			string id = Choose(k, 1);
			k.RunUntil(() => Loaded(t.TryModel_1) == id && t.TryModel_1_Number.text == "1/2");
			TryAreaManager area = GameObject.Find("MainUI/TryPanel").GetComponent<TryAreaManager>();
			float y = area.TryAreaRect_y + area.TryAreaRect_h * 0.5f, x = area.TryAreaRect_x;
			string swipe = "drag " + (x + area.TryAreaRect_w * 0.8f) + " " + y + " " + (x + area.TryAreaRect_w * 0.2f) + " " + y;
			k.Do(swipe);
			Assert.Equal("2/2", t.TryModel_1_Number.text);
			k.Do(swipe);
			Assert.Equal("1/2", t.TryModel_1_Number.text);
		}
	}
}
