/*
 * Drives the commodity category bar, where seven category buttons each select one commodity type,
 * and the filter panel edits a working copy of that type's filter before it is applied. Each
 * button's Click method ignores a click on the type already stored, resets sorting and that type's
 * filter in MainManager.Instance.CommodityFilter, then calls the matching _do method. The _do
 * method records the type, leaves try-on modes, rewinds the other categories' paging, moves the
 * highlight and panels, and starts RequestProductResources when a customer is set. The filter
 * panel works on the Filter_Temp entry: opening copies the committed filter in,
 * sureQueryClassificationContent copies it back and reloads, and the reset methods replace Temp,
 * or Temp and the committed filter, with new filters.
 */
using UnityEngine;
using LanguageCoreU;
using UnityEngine.UI;
using ScriptCoreU;

/// <summary>
/// Every category has a Button and Panel pair, and each may be left unassigned, because the button
/// and panel code checks each reference for null. The exception is InitializeCommodityFilter_Temp,
/// which reads the current category's panel without a check. All shared state lives on the
/// MainManager and EventController singletons. This component keeps only its serialized references
/// and two label colours.
/// </summary>
public class ClassificationManager : MonoBehaviour {
	/// <summary>
	/// Start sets this object active, and reqFilterPanel reads its RectTransform without a null
	/// check, so it must be assigned. reqFilterPanel shows and hides it by moving it along x, not
	/// by deactivating it.
	/// </summary>
	public GameObject FilterPanel;
	[Tooltip("Shortsighted glass")]
	public Button GlassesType0Button;
	/// <summary>
	/// A category panel is visible only while its category is selected.
	/// InitializeCommodityFilter_Temp gathers the ClassificationItemEventTrigger components under
	/// it when the filter panel opens.
	/// </summary>
	public GameObject GlassesType0Panel;
	[Tooltip("Sunglasses")]
	public Button GlassesType1Button;
	public GameObject GlassesType1Panel;
	[Tooltip("Function mirror")]
	public Button GlassesType2Button;
	public GameObject GlassesType2Panel;
	[Tooltip("Transparent contact lenses")]
	public Button TransparentContactLensesButton;
	public GameObject TransparentContactLensesPanel;
	[Tooltip("Color contact lenses")]
	public Button BeautyContactLensesButton;
	public GameObject BeautyContactLensesPanel;
	[Tooltip("Lens")]
	public Button LensButton;
	public GameObject LensPanel;
	[Tooltip("Nursing products")]
	public Button NursingSuppliesButton;
	public GameObject NursingSuppliesPanel;
	[Tooltip("Button")]
	public Button OkayButton;
	[Tooltip("Button")]
	public Button ResetButton;
	/// <summary>
	/// Label colour for unselected category buttons: 100/255 ≈ 0.392 on each RGB channel, a mid
	/// grey, with alpha left at the constructor default of 1.
	/// </summary>
	private Color ClassificationNormalColor = new Color(100f / 255f, 100f / 255f, 100f / 255f);
	/// <summary>
	/// Label colour for the selected category: (52, 178, 239)/255 ≈ (0.204, 0.698, 0.937), a light
	/// blue. NormalButton and the _do methods together keep it on one button at a time.
	/// </summary>
	private Color ClassificationPressedColor = new Color(52f / 255f, 178f / 255f, 239f / 255f);
	/// <summary>
	/// Wires each assigned category button to its Click handler, then clears every highlight and
	/// panel and marks GlassesType1 as the shown category. This changes only the visuals.
	/// classification_commodityEntityType on MainManager is not set here and keeps whatever value
	/// it had. So a first tap on GlassesType1 runs its handler only if that stored value differs.
	/// </summary>
	void Start() {
		FilterPanel.gameObject.SetActive(true);
		// A button left unassigned gets no listener. Its category can still be selected through
		// the public _do methods, which skip the guard in the Click handlers.
		if(GlassesType0Button != null) {
			GlassesType0Button.onClick.AddListener(delegate() {
				GlassesType0Click();
			});
		}
		if(GlassesType1Button != null) {
			GlassesType1Button.onClick.AddListener(delegate() {
				GlassesType1Click();
			});
		}
		if(GlassesType2Button != null) {
			GlassesType2Button.onClick.AddListener(delegate() {
				GlassesType2Click();
			});
		}
		if(TransparentContactLensesButton != null) {
			TransparentContactLensesButton.onClick.AddListener(delegate() {
				TransparentContactLensesClick();
			});
		}
		if(BeautyContactLensesButton != null) {
			BeautyContactLensesButton.onClick.AddListener(delegate() {
				BeautyContactLensesClick();
			});
		}
		if(LensButton != null) {
			LensButton.onClick.AddListener(delegate() {
				LensClick();
			});
		}
		if(NursingSuppliesButton != null) {
			NursingSuppliesButton.onClick.AddListener(delegate() {
				NursingSuppliesClick();
			});
		}
		// NormalButton then HidePanel turns every label grey and hides all category panels, plus
		// CommodityPanel_1 to _3 on mainUIManager. The lines after then turn on exactly one label
		// and one panel.
		NormalButton();
		HidePanel();
		// Only the GlassesType1 button and panel are turned on here. No commodity list panel is
		// shown until a _do method runs.
		if(GlassesType1Button != null) {
			GlassesType1Button.GetComponentInChildren<Text>().color = ClassificationPressedColor;
		}
		if(GlassesType1Panel != null) {
			GlassesType1Panel.SetActive(true);
		}
		// Subscribes to the static language event. OnDestroy removes the handler, and without that
		// the event would keep calling into this destroyed component. Subscribing does not run the
		// handler, so the OK and Reset labels keep their scene text until the event first fires.
		LanguageCoreU.LanguageCore.reqLanguageUpdate += reqLanguageUpdate;
		// Closes the detail panel only when MainStyle is Main_style_true, DetailPanelCtrl exists,
		// and it reports isOpen. The glasses and contact lens _do methods repeat this same test.
		if(MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen) {
			MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
		}
	}
	/// <summary>
	/// Pairs with the subscription in Start. Each enabled instance adds one handler and removes it
	/// here.
	/// </summary>
	void OnDestroy() {
		LanguageCoreU.LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
	}
	/// <summary>
	/// Picks the label set from LanguageCore.Instance.Language.language. Only the exact string
	/// "Chinese" selects the Chinese labels, split over two lines by the embedded newline, at font
	/// size 42. Any other value, including another casing, falls through to "OK" and "Reset" at
	/// size 27.
	/// </summary>
	private void reqLanguageUpdate() {
		if(LanguageCore.Instance.Language.language == "Chinese") {
			if(OkayButton != null) {
				// Each write looks up the first Text on the button or its children. A button
				// without a Text under it would throw a NullReferenceException here, even though
				// the button itself passed the null check.
				OkayButton.GetComponentInChildren<Text>().text = "确\n认";
				OkayButton.GetComponentInChildren<Text>().fontSize = 42;
			}
			if(ResetButton != null) {
				ResetButton.GetComponentInChildren<Text>().text = "重\n置";
				ResetButton.GetComponentInChildren<Text>().fontSize = 42;
			}
		}
		else {
			if(OkayButton != null) {
				OkayButton.GetComponentInChildren<Text>().text = "OK";
				OkayButton.GetComponentInChildren<Text>().fontSize = 27;
			}
			if(ResetButton != null) {
				ResetButton.GetComponentInChildren<Text>().text = "Reset";
				ResetButton.GetComponentInChildren<Text>().fontSize = 27;
			}
		}
	}
	/// <summary>
	/// Handler for the first glasses button. A click on the category already stored in
	/// classification_commodityEntityType does nothing, so repeated taps keep the current filter
	/// and paging. Otherwise it shows the recommend image and button, which the non-glasses
	/// handlers hide, and replaces the Filter_Myopiaglasses entry with a new filter, so choices
	/// made earlier for this category are dropped. It then calls GlassesType0_do.
	/// </summary>
	public void GlassesType0Click() {
		if(MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.GlassesType0) {
			MainManager.Instance.mainUIManager.RecommendImage4.gameObject.SetActive(true);
			MainManager.Instance.mainUIManager.RecommendButton.gameObject.SetActive(true);
			// A click-driven switch resets CommodityFilter_Sort to {0, 1} and applies sort index 0
			// without its second flag. All seven Click handlers do the same, so sort order does
			// not carry over from the previous category.
			MainManager.Instance.CommodityFilter_Sort = new int[]{ 0,1 };
			MainManager.Instance.mainUIManager.Sort_eventTrigger(0,false);
			// The ContainsKey test keeps Add from throwing on a key that is already present.
			// Either branch leaves a new CommodityFilter_Myopiaglasses under the key.
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
			}
			// Runs before GlassesType0_do, so classification_commodityEntityType still holds the
			// previous category. Comparison is closed only in MoreTry when arriving from a
			// category outside the three glasses types. For example, moving from
			// BeautyContactLenses closes it, while moving from GlassesType1 keeps it open.
			if(MainManager.Instance.TryTypeState == TryTypeManager.MoreTry && MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.GlassesType0
				&& MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.GlassesType1
				&& MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.GlassesType2) {
				EventController.Instance.reqTryForContrast(false,false);
			}
			// The shared work is in the public GlassesType0_do. Calling it directly skips both the
			// same-category guard and the filter replacement above.
			GlassesType0_do();
		}
	}
	/// <summary>
	/// Makes GlassesType0 the current category and rebuilds the screen for it. The type is stored
	/// first because reqUpdateClassificationType and the request check below read it. NormalButton
	/// and HidePanel must run before this category's highlight and panels are turned on, or two
	/// categories would stay lit. The product request at the end starts only with a non-null
	/// CustomerID and a Filter_Myopiaglasses filter at start_index 0.
	/// </summary>
	public void GlassesType0_do() {
		MainManager.Instance.classification_commodityEntityType = ClassificationTypeManager.GlassesType0;
		// Cleared on every category selection, before RequestProductResources may be started
		// further down.
		MainManager.Instance.dataBaseInteractiveManager.IsReqWWW = false;
		// Leaves 2D try-on and the Quarivik mode by raising their requests with false, false. Each
		// request is raised only while that mode is active.
		if(MainManager.Instance.TryTypeMode == TryTypeManager.Try2D) {
			EventController.Instance.reqTryFor2D(false,false);
		}
		if(MainManager.Instance.IsTryForQuarivik) {
			EventController.Instance.reqTryForQuarivik(false,false);
		}
		// For the three glasses categories and BeautyContactLenses, the share button follows
		// is_can_share_photo. TransparentContactLenses, Lens and NursingSupplies hide it
		// regardless.
		if(MainManager.Instance.is_can_share_photo) {
			MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(true);
		}
		else {
			MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(false);
		}
		// Rewinds paging of the four non-glasses categories, so returning to one of them loads
		// from its first page. These lookups use the indexer, so each of the four keys must
		// already be in CommodityFilter, or a KeyNotFoundException stops the switch halfway. The
		// other two glasses filters keep their start_index.
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index = 0;
		// Clears the default-loaded flags of the same four categories, matching the start_index
		// resets above. The flags of the three glasses categories are left as they are.
		MainManager.Instance.IsInitDefaultLoaded_Transparentglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Beautyglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Lens = false;
		MainManager.Instance.IsInitDefaultLoaded_Nursing = false;
		// Same detail panel close as in Start, repeated because a switch can happen while the
		// panel is open.
		if(MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen) {
			MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
		}
		NormalButton();
		HidePanel();
		// Broadcasts the new type after all panels are hidden and before this category's button
		// and panel are turned back on.
		EventController.Instance.reqUpdateClassificationType(MainManager.Instance.classification_commodityEntityType);
		if(GlassesType0Button != null) {
			GlassesType0Button.GetComponentInChildren<Text>().color = ClassificationPressedColor;
		}
		if(GlassesType0Panel != null) {
			GlassesType0Panel.SetActive(true);
		}
		// Filter_eventTirigger is called only while mainUIManager reports IsOpenFilter, so with
		// the filter UI closed a switch leaves it untouched.
		if(MainManager.Instance.mainUIManager.IsOpenFilter) {
			MainManager.Instance.mainUIManager.Filter_eventTirigger();
		}
		// GlassesType0 lists its products in CommodityPanel_2, which HidePanel has just hidden
		// along with panels 1 and 3.
		if(MainManager.Instance.mainUIManager != null && MainManager.Instance.mainUIManager.CommodityPanel_2 != null) {
			MainManager.Instance.mainUIManager.CommodityPanel_2.gameObject.SetActive(true);
		}
		// With no customer set, the list panel is shown but no request starts. Otherwise the
		// Filter_Myopiaglasses entry is created when missing or null, and products are requested
		// only when its start_index is 0. A filter already paged past 0 does not trigger a new
		// request here.
		if(MainManager.Instance.CustomerID != null) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
				}
			}
			if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].start_index == 0) {
				// The coroutine runs on this MonoBehaviour, so Unity stops it if this GameObject
				// is deactivated or destroyed before it finishes.
				StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
			}
		}
	}
	/// <summary>
	/// Handler for the second glasses button, keyed on Filter_Sunglasses. It follows the same steps
	/// as GlassesType0Click. Start highlights this category, but this handler still runs only when
	/// the stored type differs from GlassesType1.
	/// </summary>
	public void GlassesType1Click() {
		if(MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.GlassesType1) {
			MainManager.Instance.mainUIManager.RecommendImage4.gameObject.SetActive(true);
			MainManager.Instance.mainUIManager.RecommendButton.gameObject.SetActive(true);
			MainManager.Instance.CommodityFilter_Sort = new int[]{ 0,1 };
			MainManager.Instance.mainUIManager.Sort_eventTrigger(0,false);
			// Replaces the sunglasses filter with a new one on each switch into this category,
			// discarding earlier choices.
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
			}
			// Same previous-type test as the other glasses handlers. Leaving a non-glasses
			// category for GlassesType1 in MoreTry closes comparison, while arriving from
			// GlassesType0 or GlassesType2 does not.
			if(MainManager.Instance.TryTypeState == TryTypeManager.MoreTry && MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.GlassesType0
				&& MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.GlassesType1
				&& MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.GlassesType2) {
				EventController.Instance.reqTryForContrast(false,false);
			}
			GlassesType1_do();
		}
	}
	/// <summary>
	/// Same order of steps as GlassesType0_do. It differs only in the stored type, the highlighted
	/// button and panel, the Filter_Sunglasses key, and the list panel, CommodityPanel_1.
	/// </summary>
	public void GlassesType1_do() {
		MainManager.Instance.classification_commodityEntityType = ClassificationTypeManager.GlassesType1;
		MainManager.Instance.dataBaseInteractiveManager.IsReqWWW = false;
		if(MainManager.Instance.TryTypeMode == TryTypeManager.Try2D) {
			EventController.Instance.reqTryFor2D(false,false);
		}
		if(MainManager.Instance.IsTryForQuarivik) {
			EventController.Instance.reqTryForQuarivik(false,false);
		}
		if(MainManager.Instance.is_can_share_photo) {
			MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(true);
		}
		else {
			MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(false);
		}
		// Rewinds only the non-glasses filters. Filter_Myopiaglasses and Filter_Functionalglasses
		// keep their start_index, so switching among glasses types does not rewind the other
		// glasses lists.
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index = 0;
		MainManager.Instance.IsInitDefaultLoaded_Transparentglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Beautyglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Lens = false;
		MainManager.Instance.IsInitDefaultLoaded_Nursing = false;
		if(MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen) {
			MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
		}
		NormalButton();
		HidePanel();
		// Raised after HidePanel and before GlassesType1Panel is shown again, as in the other _do
		// methods.
		EventController.Instance.reqUpdateClassificationType(MainManager.Instance.classification_commodityEntityType);
		if(GlassesType1Button != null) {
			GlassesType1Button.GetComponentInChildren<Text>().color = ClassificationPressedColor;
		}
		if(GlassesType1Panel != null) {
			GlassesType1Panel.SetActive(true);
		}
		if(MainManager.Instance.mainUIManager.IsOpenFilter) {
			MainManager.Instance.mainUIManager.Filter_eventTirigger();
		}
		// Sunglasses share CommodityPanel_1 with the contact lens, lens and nursing categories.
		// The three glasses types each use a different list panel.
		if(MainManager.Instance.mainUIManager != null && MainManager.Instance.mainUIManager.CommodityPanel_1 != null) {
			MainManager.Instance.mainUIManager.CommodityPanel_1.gameObject.SetActive(true);
		}
		// Same customer gate as in GlassesType0_do. A null CustomerID shows the list panel without
		// requesting products.
		if(MainManager.Instance.CustomerID != null) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
				}
			}
			// A Filter_Sunglasses already paged past 0 skips the request. A zero start_index
			// starts RequestProductResources on this component.
			if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].start_index == 0) {
				StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
			}
		}
	}
	/// <summary>
	/// Handler for the third glasses button, keyed on Filter_Functionalglasses, with the same
	/// guard, sort reset and filter replacement as GlassesType0Click.
	/// </summary>
	public void GlassesType2Click() {
		if(MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.GlassesType2) {
			MainManager.Instance.mainUIManager.RecommendImage4.gameObject.SetActive(true);
			MainManager.Instance.mainUIManager.RecommendButton.gameObject.SetActive(true);
			MainManager.Instance.CommodityFilter_Sort = new int[]{ 0,1 };
			MainManager.Instance.mainUIManager.Sort_eventTrigger(0,false);
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Functionalglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Functionalglasses, new CommodityFilter_Functionalglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] = new CommodityFilter_Functionalglasses();
			}
			// In MoreTry, comparison closes only when the previous type was not one of the three
			// glasses types.
			if(MainManager.Instance.TryTypeState == TryTypeManager.MoreTry && MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.GlassesType0
				&& MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.GlassesType1
				&& MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.GlassesType2) {
				EventController.Instance.reqTryForContrast(false,false);
			}
			GlassesType2_do();
		}
	}
	/// <summary>
	/// Same sequence as the other glasses _do methods. Its products go to CommodityPanel_3.
	/// </summary>
	public void GlassesType2_do() {
		MainManager.Instance.classification_commodityEntityType = ClassificationTypeManager.GlassesType2;
		MainManager.Instance.dataBaseInteractiveManager.IsReqWWW = false;
		if(MainManager.Instance.TryTypeMode == TryTypeManager.Try2D) {
			EventController.Instance.reqTryFor2D(false,false);
		}
		if(MainManager.Instance.IsTryForQuarivik) {
			EventController.Instance.reqTryForQuarivik(false,false);
		}
		if(MainManager.Instance.is_can_share_photo) {
			MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(true);
		}
		else {
			MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(false);
		}
		// As in the other glasses _do methods, only the four non-glasses keys are indexed, and
		// they must exist.
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index = 0;
		MainManager.Instance.IsInitDefaultLoaded_Transparentglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Beautyglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Lens = false;
		MainManager.Instance.IsInitDefaultLoaded_Nursing = false;
		if(MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen) {
			MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
		}
		NormalButton();
		HidePanel();
		EventController.Instance.reqUpdateClassificationType(MainManager.Instance.classification_commodityEntityType);
		if(GlassesType2Button != null) {
			GlassesType2Button.GetComponentInChildren<Text>().color = ClassificationPressedColor;
		}
		if(GlassesType2Panel != null) {
			GlassesType2Panel.SetActive(true);
		}
		if(MainManager.Instance.mainUIManager.IsOpenFilter) {
			MainManager.Instance.mainUIManager.Filter_eventTirigger();
		}
		// In this class, CommodityPanel_3 is shown only for GlassesType2.
		if(MainManager.Instance.mainUIManager != null && MainManager.Instance.mainUIManager.CommodityPanel_3 != null) {
			MainManager.Instance.mainUIManager.CommodityPanel_3.gameObject.SetActive(true);
		}
		// Same customer gate and start_index test as the other _do methods, applied to
		// Filter_Functionalglasses.
		if(MainManager.Instance.CustomerID != null) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Functionalglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Functionalglasses, new CommodityFilter_Functionalglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] = new CommodityFilter_Functionalglasses();
				}
			}
			if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].start_index == 0) {
				StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
			}
		}
	}
	/// <summary>
	/// Private handler for the transparent contact lens button. Unlike the glasses handlers it
	/// hides the recommend image and button. It has no previous-type test of its own, because
	/// TransparentContactLenses_do closes comparison whenever MoreTry is active.
	/// </summary>
	private void TransparentContactLensesClick() {
		if(MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.TransparentContactLenses) {
			MainManager.Instance.mainUIManager.RecommendImage4.gameObject.SetActive(false);
			MainManager.Instance.mainUIManager.RecommendButton.gameObject.SetActive(false);
			MainManager.Instance.CommodityFilter_Sort = new int[]{ 0,1 };
			MainManager.Instance.mainUIManager.Sort_eventTrigger(0,false);
			// Replaces Filter_Transparentglasses with a new filter, dropping earlier choices for
			// this category.
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
			}
			TransparentContactLenses_do();
		}
	}
	/// <summary>
	/// Switches to TransparentContactLenses and clears the try-on state kept for glasses.
	/// reqTry3DError is raised, the try history is cleared, and the four TryModel number badges and
	/// the share button are hidden. It then rewinds paging of all six other categories, shows
	/// CommodityPanel_1, and requests products when a customer is set. Finally it clicks the first
	/// listed item if that item already belongs to this category.
	/// </summary>
	public void TransparentContactLenses_do() {
		MainManager.Instance.classification_commodityEntityType = ClassificationTypeManager.TransparentContactLenses;
		MainManager.Instance.dataBaseInteractiveManager.IsReqWWW = false;
		if(MainManager.Instance.TryTypeMode == TryTypeManager.Try2D) {
			EventController.Instance.reqTryFor2D(false,false);
		}
		if(MainManager.Instance.IsTryForQuarivik) {
			EventController.Instance.reqTryForQuarivik(false,false);
		}
		// Closes any MoreTry comparison on entry. Only moves between the three glasses types keep
		// it open.
		if(MainManager.Instance.TryTypeState == TryTypeManager.MoreTry) {
			EventController.Instance.reqTryForContrast(false,false);
		}
		// All six other filters are indexed directly, so each key must be present, or a
		// KeyNotFoundException stops the switch. This set includes the three glasses keys that the
		// glasses _do methods leave alone.
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index = 0;
		// Clears the default-loaded flags of all six other categories, matching the start_index
		// resets above.
		MainManager.Instance.IsInitDefaultLoaded_Sunglass = false;
		MainManager.Instance.IsInitDefaultLoaded_Myopicglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Functionglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Beautyglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Lens = false;
		MainManager.Instance.IsInitDefaultLoaded_Nursing = false;
		// reqTry3DError and reqHistoryModelClear run before the badges are hidden.
		// BeautyContactLenses_do clears the history but does not raise reqTry3DError.
		MainManager.Instance.mainUIManager.reqTry3DError();
		MainManager.Instance.tryManager.reqHistoryModelClear();
		// Each of the four number badges is checked for null separately, so any of them may be
		// missing from tryManager.
		if(MainManager.Instance.tryManager.TryModel_1_Number != null) {
			MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(false);
		}
		// Hidden without consulting is_can_share_photo.
		MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(false);
		if(MainManager.Instance.tryManager.TryModel_2_Number != null) {
			MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
		}
		if(MainManager.Instance.tryManager.TryModel_3_Number != null) {
			MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
		}
		if(MainManager.Instance.tryManager.TryModel_4_Number != null) {
			MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
		}
		if(MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen) {
			MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
		}
		NormalButton();
		HidePanel();
		// Broadcast with TransparentContactLenses already stored, so listeners read the new type.
		EventController.Instance.reqUpdateClassificationType(MainManager.Instance.classification_commodityEntityType);
		if(TransparentContactLensesButton != null) {
			TransparentContactLensesButton.GetComponentInChildren<Text>().color = ClassificationPressedColor;
		}
		if(TransparentContactLensesPanel != null) {
			TransparentContactLensesPanel.SetActive(true);
		}
		if(MainManager.Instance.mainUIManager.IsOpenFilter) {
			MainManager.Instance.mainUIManager.Filter_eventTirigger();
		}
		// The non-glasses categories all list into CommodityPanel_1.
		if(MainManager.Instance.mainUIManager != null && MainManager.Instance.mainUIManager.CommodityPanel_1 != null) {
			MainManager.Instance.mainUIManager.CommodityPanel_1.gameObject.SetActive(true);
		}
		// Same gate as elsewhere: with no CustomerID no request starts, and with a CustomerID the
		// request starts only when Filter_Transparentglasses is at start_index 0.
		if(MainManager.Instance.CustomerID != null) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
				}
			}
			if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].start_index == 0) {
				StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
			}
		}
		// Scrolls the product content back to its origin by zeroing the RectTransform's
		// localPosition, then collects the item components under it. GetComponentsInChildren
		// without arguments skips inactive children and returns an empty array, not null, when
		// none match.
		if(MainManager.Instance.mainUIManager.CommodityContent_1_parent != null) {
			MainManager.Instance.mainUIManager.CommodityContent_1_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
			CommodityItemComponent[] arrs = MainManager.Instance.mainUIManager.CommodityContent_1_parent.GetComponentsInChildren<CommodityItemComponent>();
			// Clicks the first item only when its ClassificationItemTypeManager equals the new
			// type. Right after a switch the list may still hold the previous category's items,
			// and those are left alone. For example, coming from Lens with lens items still
			// listed, nothing is clicked here. The second GetComponentsInChildren call is expected
			// to return the same first item as arrs.
			if(arrs != null && arrs.Length > 0 && arrs[0].ClassificationItemTypeManager == MainManager.Instance.classification_commodityEntityType) {
				MainManager.Instance.mainUIManager.CommodityContent_1_parent.GetComponentsInChildren<CommodityItemComponent>()[0].CilckItemEventTrigger();
			}
		}
	}
	/// <summary>
	/// Handler for the colour contact lens button, keyed on Filter_Beautyglasses. It has the same
	/// guard, hidden recommend controls, sort reset and filter replacement as
	/// TransparentContactLensesClick.
	/// </summary>
	private void BeautyContactLensesClick() {
		if(MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.BeautyContactLenses) {
			MainManager.Instance.mainUIManager.RecommendImage4.gameObject.SetActive(false);
			MainManager.Instance.mainUIManager.RecommendButton.gameObject.SetActive(false);
			MainManager.Instance.CommodityFilter_Sort = new int[]{ 0,1 };
			MainManager.Instance.mainUIManager.Sort_eventTrigger(0,false);
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
			}
			BeautyContactLenses_do();
		}
	}
	/// <summary>
	/// Mirrors TransparentContactLenses_do for BeautyContactLenses, with two differences.
	/// reqTry3DError is not raised, and the share button follows is_can_share_photo instead of
	/// always being hidden.
	/// </summary>
	public void BeautyContactLenses_do() {
		MainManager.Instance.classification_commodityEntityType = ClassificationTypeManager.BeautyContactLenses;
		MainManager.Instance.dataBaseInteractiveManager.IsReqWWW = false;
		if(MainManager.Instance.TryTypeMode == TryTypeManager.Try2D) {
			EventController.Instance.reqTryFor2D(false,false);
		}
		if(MainManager.Instance.IsTryForQuarivik) {
			EventController.Instance.reqTryForQuarivik(false,false);
		}
		// Any MoreTry comparison is closed, as for the other non-glasses categories.
		if(MainManager.Instance.TryTypeState == TryTypeManager.MoreTry) {
			EventController.Instance.reqTryForContrast(false,false);
		}
		// Rewinds the six other categories, Filter_Transparentglasses among them. All six keys
		// must exist in CommodityFilter.
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index = 0;
		MainManager.Instance.IsInitDefaultLoaded_Sunglass = false;
		MainManager.Instance.IsInitDefaultLoaded_Myopicglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Functionglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Transparentglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Lens = false;
		MainManager.Instance.IsInitDefaultLoaded_Nursing = false;
		// Clears try history and hides the four badges as the other non-glasses _do methods do,
		// but without reqTry3DError.
		MainManager.Instance.tryManager.reqHistoryModelClear();
		if(MainManager.Instance.tryManager.TryModel_1_Number != null) {
			MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(false);
		}
		// BeautyContactLenses is the only non-glasses category in this class that can keep the
		// share button visible.
		if(MainManager.Instance.is_can_share_photo) {
			MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(true);
		}
		else {
			MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(false);
		}
		if(MainManager.Instance.tryManager.TryModel_2_Number != null) {
			MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
		}
		if(MainManager.Instance.tryManager.TryModel_3_Number != null) {
			MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
		}
		if(MainManager.Instance.tryManager.TryModel_4_Number != null) {
			MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
		}
		if(MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen) {
			MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
		}
		NormalButton();
		HidePanel();
		EventController.Instance.reqUpdateClassificationType(MainManager.Instance.classification_commodityEntityType);
		if(BeautyContactLensesButton != null) {
			BeautyContactLensesButton.GetComponentInChildren<Text>().color = ClassificationPressedColor;
		}
		if(BeautyContactLensesPanel != null) {
			BeautyContactLensesPanel.SetActive(true);
		}
		if(MainManager.Instance.mainUIManager.IsOpenFilter) {
			MainManager.Instance.mainUIManager.Filter_eventTirigger();
		}
		if(MainManager.Instance.mainUIManager != null && MainManager.Instance.mainUIManager.CommodityPanel_1 != null) {
			MainManager.Instance.mainUIManager.CommodityPanel_1.gameObject.SetActive(true);
		}
		// Customer gate and start_index test for Filter_Beautyglasses.
		if(MainManager.Instance.CustomerID != null) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
				}
			}
			if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index == 0) {
				StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
			}
		}
		// Same scroll reset and first-item check as the transparent lens case. Here an item is
		// clicked only if it is tagged BeautyContactLenses.
		if(MainManager.Instance.mainUIManager.CommodityContent_1_parent != null) {
			MainManager.Instance.mainUIManager.CommodityContent_1_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
			CommodityItemComponent[] arrs = MainManager.Instance.mainUIManager.CommodityContent_1_parent.GetComponentsInChildren<CommodityItemComponent>();
			if(arrs != null && arrs.Length > 0 && arrs[0].ClassificationItemTypeManager == MainManager.Instance.classification_commodityEntityType) {
				MainManager.Instance.mainUIManager.CommodityContent_1_parent.GetComponentsInChildren<CommodityItemComponent>()[0].CilckItemEventTrigger();
			}
		}
	}
	/// <summary>
	/// Handler for the lens button, keyed on Filter_Lens, with the same steps as the contact lens
	/// handlers.
	/// </summary>
	private void LensClick() {
		if(MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.Lens) {
			MainManager.Instance.mainUIManager.RecommendImage4.gameObject.SetActive(false);
			MainManager.Instance.mainUIManager.RecommendButton.gameObject.SetActive(false);
			MainManager.Instance.CommodityFilter_Sort = new int[]{ 0,1 };
			MainManager.Instance.mainUIManager.Sort_eventTrigger(0,false);
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
			}
			Lens_do();
		}
	}
	/// <summary>
	/// Switches to Lens with the same steps as TransparentContactLenses_do: it raises
	/// reqTry3DError, clears history, hides the badges and share button, rewinds the six other
	/// categories, shows CommodityPanel_1, makes a gated request, and runs the first-item check.
	/// </summary>
	public void Lens_do() {
		MainManager.Instance.classification_commodityEntityType = ClassificationTypeManager.Lens;
		MainManager.Instance.dataBaseInteractiveManager.IsReqWWW = false;
		if(MainManager.Instance.TryTypeMode == TryTypeManager.Try2D) {
			EventController.Instance.reqTryFor2D(false,false);
		}
		if(MainManager.Instance.IsTryForQuarivik) {
			EventController.Instance.reqTryForQuarivik(false,false);
		}
		// Closes comparison whenever MoreTry is active.
		if(MainManager.Instance.TryTypeState == TryTypeManager.MoreTry) {
			EventController.Instance.reqTryForContrast(false,false);
		}
		// Rewinds all six other categories. Filter_Lens itself was just replaced by LensClick, or
		// keeps its paging when this method is called directly.
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index = 0;
		MainManager.Instance.IsInitDefaultLoaded_Sunglass = false;
		MainManager.Instance.IsInitDefaultLoaded_Myopicglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Functionglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Transparentglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Beautyglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Nursing = false;
		// Lens leaves 3D try-on through reqTry3DError, as the transparent lens and nursing
		// categories do.
		MainManager.Instance.mainUIManager.reqTry3DError();
		MainManager.Instance.tryManager.reqHistoryModelClear();
		if(MainManager.Instance.tryManager.TryModel_1_Number != null) {
			MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(false);
		}
		MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(false);
		if(MainManager.Instance.tryManager.TryModel_2_Number != null) {
			MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
		}
		if(MainManager.Instance.tryManager.TryModel_3_Number != null) {
			MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
		}
		if(MainManager.Instance.tryManager.TryModel_4_Number != null) {
			MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
		}
		if(MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen==false) {
			MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
		}
		NormalButton();
		HidePanel();
		// Raised after the highlight reset, with Lens already stored.
		EventController.Instance.reqUpdateClassificationType(MainManager.Instance.classification_commodityEntityType);
		if(LensButton != null) {
			LensButton.GetComponentInChildren<Text>().color = ClassificationPressedColor;
		}
		if(LensPanel != null) {
			LensPanel.SetActive(true);
		}
		if(MainManager.Instance.mainUIManager.IsOpenFilter) {
			MainManager.Instance.mainUIManager.Filter_eventTirigger();
		}
		if(MainManager.Instance.mainUIManager != null && MainManager.Instance.mainUIManager.CommodityPanel_1 != null) {
			MainManager.Instance.mainUIManager.CommodityPanel_1.gameObject.SetActive(true);
		}
		// Creates Filter_Lens if it is missing or null, then requests products only at start_index
		// 0 and only with a CustomerID.
		if(MainManager.Instance.CustomerID != null) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
				}
			}
			if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index == 0) {
				StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
			}
		}
		// An item is clicked only when the first listed item is already tagged Lens.
		if(MainManager.Instance.mainUIManager.CommodityContent_1_parent != null) {
			MainManager.Instance.mainUIManager.CommodityContent_1_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
			CommodityItemComponent[] arrs = MainManager.Instance.mainUIManager.CommodityContent_1_parent.GetComponentsInChildren<CommodityItemComponent>();
			if(arrs != null && arrs.Length > 0 && arrs[0].ClassificationItemTypeManager == MainManager.Instance.classification_commodityEntityType) {
				MainManager.Instance.mainUIManager.CommodityContent_1_parent.GetComponentsInChildren<CommodityItemComponent>()[0].CilckItemEventTrigger();
			}
		}
	}
	/// <summary>
	/// Handler for the nursing supplies button, keyed on Filter_Nursing. It hides the recommend
	/// controls and replaces the filter like the other non-glasses handlers.
	/// </summary>
	private void NursingSuppliesClick() {
		if(MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.NursingSupplies) {
			MainManager.Instance.mainUIManager.RecommendImage4.gameObject.SetActive(false);
			MainManager.Instance.mainUIManager.RecommendButton.gameObject.SetActive(false);
			MainManager.Instance.CommodityFilter_Sort = new int[]{ 0,1 };
			MainManager.Instance.mainUIManager.Sort_eventTrigger(0,false);
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Nursing) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Nursing, new CommodityFilter_Nursing());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] = new CommodityFilter_Nursing();
			}
			NursingSupplies_do();
		}
	}
	/// <summary>
	/// Switches to NursingSupplies with the same steps as Lens_do, including reqTry3DError, history
	/// clearing and the hidden share button. It rewinds the other six filters, Filter_Lens among
	/// them.
	/// </summary>
	public void NursingSupplies_do() {
		MainManager.Instance.classification_commodityEntityType = ClassificationTypeManager.NursingSupplies;
		MainManager.Instance.dataBaseInteractiveManager.IsReqWWW = false;
		if(MainManager.Instance.TryTypeMode == TryTypeManager.Try2D) {
			EventController.Instance.reqTryFor2D(false,false);
		}
		if(MainManager.Instance.IsTryForQuarivik) {
			EventController.Instance.reqTryForQuarivik(false,false);
		}
		if(MainManager.Instance.TryTypeState == TryTypeManager.MoreTry) {
			EventController.Instance.reqTryForContrast(false,false);
		}
		// These six keys must be present in CommodityFilter before this runs.
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index = 0;
		MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index = 0;
		MainManager.Instance.IsInitDefaultLoaded_Sunglass = false;
		MainManager.Instance.IsInitDefaultLoaded_Myopicglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Functionglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Transparentglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Beautyglasses = false;
		MainManager.Instance.IsInitDefaultLoaded_Lens = false;
		// Raises reqTry3DError and clears the try history before the badges are hidden.
		MainManager.Instance.mainUIManager.reqTry3DError();
		MainManager.Instance.tryManager.reqHistoryModelClear();
		if(MainManager.Instance.tryManager.TryModel_1_Number != null) {
			MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(false);
		}
		MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive(false);
		if(MainManager.Instance.tryManager.TryModel_2_Number != null) {
			MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
		}
		if(MainManager.Instance.tryManager.TryModel_3_Number != null) {
			MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
		}
		if(MainManager.Instance.tryManager.TryModel_4_Number != null) {
			MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
		}
		if(MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen==false) {
			MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
		}
		NormalButton();
		HidePanel();
		// Broadcast with NursingSupplies already stored.
		EventController.Instance.reqUpdateClassificationType(MainManager.Instance.classification_commodityEntityType);
		if(NursingSuppliesButton != null) {
			NursingSuppliesButton.GetComponentInChildren<Text>().color = ClassificationPressedColor;
		}
		if(NursingSuppliesPanel != null) {
			NursingSuppliesPanel.SetActive(true);
		}
		if(MainManager.Instance.mainUIManager.IsOpenFilter) {
			MainManager.Instance.mainUIManager.Filter_eventTirigger();
		}
		if(MainManager.Instance.mainUIManager != null && MainManager.Instance.mainUIManager.CommodityPanel_1 != null) {
			MainManager.Instance.mainUIManager.CommodityPanel_1.gameObject.SetActive(true);
		}
		// Customer gate and start_index test for Filter_Nursing.
		if(MainManager.Instance.CustomerID != null) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Nursing) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Nursing, new CommodityFilter_Nursing());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] = new CommodityFilter_Nursing();
				}
			}
			if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index == 0) {
				StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
			}
		}
		// Resets the scroll and clicks the first item only if it is tagged NursingSupplies.
		if(MainManager.Instance.mainUIManager.CommodityContent_1_parent != null) {
			MainManager.Instance.mainUIManager.CommodityContent_1_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
			CommodityItemComponent[] arrs = MainManager.Instance.mainUIManager.CommodityContent_1_parent.GetComponentsInChildren<CommodityItemComponent>();
			if(arrs != null && arrs.Length > 0 && arrs[0].ClassificationItemTypeManager == MainManager.Instance.classification_commodityEntityType) {
				MainManager.Instance.mainUIManager.CommodityContent_1_parent.GetComponentsInChildren<CommodityItemComponent>()[0].CilckItemEventTrigger();
			}
		}
	}
	/// <summary>
	/// Turns every assigned category label grey. Callers then recolour the selected one, so
	/// NormalButton followed by one highlight leaves a single blue label. Only the first Text under
	/// each button is changed.
	/// </summary>
	private void NormalButton() {
		if(GlassesType0Button != null) {
			GlassesType0Button.GetComponentInChildren<Text>().color = ClassificationNormalColor;
		}
		if(GlassesType1Button != null) {
			GlassesType1Button.GetComponentInChildren<Text>().color = ClassificationNormalColor;
		}
		if(GlassesType2Button != null) {
			GlassesType2Button.GetComponentInChildren<Text>().color = ClassificationNormalColor;
		}
		if(TransparentContactLensesButton != null) {
			TransparentContactLensesButton.GetComponentInChildren<Text>().color = ClassificationNormalColor;
		}
		if(BeautyContactLensesButton != null) {
			BeautyContactLensesButton.GetComponentInChildren<Text>().color = ClassificationNormalColor;
		}
		if(LensButton != null) {
			LensButton.GetComponentInChildren<Text>().color = ClassificationNormalColor;
		}
		if(NursingSuppliesButton != null) {
			NursingSuppliesButton.GetComponentInChildren<Text>().color = ClassificationNormalColor;
		}
	}
	/// <summary>
	/// Public. It hides more than the seven category panels: CommodityPanel_1, _2 and _3 on
	/// mainUIManager are also deactivated when mainUIManager is set. Every _do method calls it
	/// before showing its own category panel and list panel, and Start calls it before showing
	/// GlassesType1Panel.
	/// </summary>
	public void HidePanel() {
		if(GlassesType0Panel != null) {
			GlassesType0Panel.SetActive(false);
		}
		if(GlassesType1Panel != null) {
			GlassesType1Panel.SetActive(false);
		}
		if(GlassesType2Panel != null) {
			GlassesType2Panel.SetActive(false);
		}
		if(TransparentContactLensesPanel != null) {
			TransparentContactLensesPanel.SetActive(false);
		}
		if(BeautyContactLensesPanel != null) {
			BeautyContactLensesPanel.SetActive(false);
		}
		if(LensPanel != null) {
			LensPanel.SetActive(false);
		}
		if(NursingSuppliesPanel != null) {
			NursingSuppliesPanel.SetActive(false);
		}
		// mainUIManager is checked for null here, so HidePanel itself does not fail when it is
		// missing.
		if(MainManager.Instance.mainUIManager != null) {
			if(MainManager.Instance.mainUIManager.CommodityPanel_1 != null) {
				MainManager.Instance.mainUIManager.CommodityPanel_1.gameObject.SetActive(false);
			}
			if(MainManager.Instance.mainUIManager.CommodityPanel_2 != null) {
				MainManager.Instance.mainUIManager.CommodityPanel_2.gameObject.SetActive(false);
			}
			if(MainManager.Instance.mainUIManager.CommodityPanel_3 != null) {
				MainManager.Instance.mainUIManager.CommodityPanel_3.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Discards the current category's filter completely. Both its own key and Filter_Temp receive
	/// new filters of that category's type, and then products are requested again. Unlike the _do
	/// methods, this request checks neither CustomerID nor start_index. If the stored type matches
	/// none of the seven branches, nothing happens.
	/// </summary>
	public void resetQueryClassificationContent() {
		if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
			}
			// Filter_Temp is reset together with the committed filter, so the filter panel's
			// working copy matches the cleared state.
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Myopiaglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Myopiaglasses();
			}
			// Started on this component. If this GameObject is inactive, Unity does not start the
			// coroutine.
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
			}
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Sunglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Sunglasses();
			}
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Functionalglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Functionalglasses, new CommodityFilter_Functionalglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] = new CommodityFilter_Functionalglasses();
			}
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Functionalglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Functionalglasses();
			}
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.TransparentContactLenses) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
			}
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Transparentglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Transparentglasses();
			}
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.BeautyContactLenses) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
			}
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Beautyglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Beautyglasses();
			}
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.Lens) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
			}
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Lens());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Lens();
			}
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.NursingSupplies) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Nursing) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Nursing, new CommodityFilter_Nursing());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] = new CommodityFilter_Nursing();
			}
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Nursing());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Nursing();
			}
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
	}
	/// <summary>
	/// Applies the filter panel's edits. Filter_Temp is the working copy, and the value its Clone
	/// returns becomes the committed filter of the current category. The filter UI is then toggled
	/// if open, and products are requested without a CustomerID or start_index check. A Temp entry
	/// that is missing, null or built for another category is first replaced by a new filter, so
	/// applying then leaves the category with a new, unedited filter.
	/// </summary>
	public void sureQueryClassificationContent() {
		if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Myopiaglasses());
			}
			else {
				// commodityFilterType is compared with the category key. For example, a
				// Filter_Temp built for Filter_Sunglasses while the type is GlassesType0 fails the
				// test, so a new Myopiaglasses filter takes its place before the copy.
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Myopiaglasses)) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Myopiaglasses();
				}
			}
			// Filter_Temp stays in the dictionary after the copy, so the panel can go on editing
			// it and apply again.
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].Clone();
			// Filter_eventTirigger runs only while IsOpenFilter is set. It runs before the
			// request, as in the _do methods.
			if(MainManager.Instance.mainUIManager.IsOpenFilter) {
				MainManager.Instance.mainUIManager.Filter_eventTirigger();
			}
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Sunglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Sunglasses)) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Sunglasses();
				}
			}
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].Clone();
			if(MainManager.Instance.mainUIManager.IsOpenFilter) {
				MainManager.Instance.mainUIManager.Filter_eventTirigger();
			}
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Functionalglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Functionalglasses)) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Functionalglasses();
				}
			}
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].Clone();
			if(MainManager.Instance.mainUIManager.IsOpenFilter) {
				MainManager.Instance.mainUIManager.Filter_eventTirigger();
			}
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.TransparentContactLenses) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Transparentglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Transparentglasses)) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Transparentglasses();
				}
			}
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].Clone();
			if(MainManager.Instance.mainUIManager.IsOpenFilter) {
				MainManager.Instance.mainUIManager.Filter_eventTirigger();
			}
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.BeautyContactLenses) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Beautyglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Beautyglasses)) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Beautyglasses();
				}
			}
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].Clone();
			if(MainManager.Instance.mainUIManager.IsOpenFilter) {
				MainManager.Instance.mainUIManager.Filter_eventTirigger();
			}
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.Lens) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Lens());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Lens)) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Lens();
				}
			}
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].Clone();
			if(MainManager.Instance.mainUIManager.IsOpenFilter) {
				MainManager.Instance.mainUIManager.Filter_eventTirigger();
			}
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.NursingSupplies) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Nursing());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Nursing)) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Nursing();
				}
			}
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].Clone();
			if(MainManager.Instance.mainUIManager.IsOpenFilter) {
				MainManager.Instance.mainUIManager.Filter_eventTirigger();
			}
			StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());
		}
	}
	/// <summary>
	/// Clears only the working copy. Filter_Temp receives a new filter of the current category's
	/// type, and reqUpdateTempClassificationItem is raised with that type. The committed filter and
	/// the product list stay unchanged until sureQueryClassificationContent applies Temp.
	/// </summary>
	public void resetQueryTempClassificationContent() {
		if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Myopiaglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Myopiaglasses();
			}
			// Raised after the new Temp is stored, so listeners see the cleared working copy.
			EventController.Instance.reqUpdateTempClassificationItem(MainManager.Instance.classification_commodityEntityType);
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Sunglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Sunglasses();
			}
			EventController.Instance.reqUpdateTempClassificationItem(MainManager.Instance.classification_commodityEntityType);
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Functionalglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Functionalglasses();
			}
			EventController.Instance.reqUpdateTempClassificationItem(MainManager.Instance.classification_commodityEntityType);
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.TransparentContactLenses) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Transparentglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Transparentglasses();
			}
			EventController.Instance.reqUpdateTempClassificationItem(MainManager.Instance.classification_commodityEntityType);
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.BeautyContactLenses) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Beautyglasses());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Beautyglasses();
			}
			EventController.Instance.reqUpdateTempClassificationItem(MainManager.Instance.classification_commodityEntityType);
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.Lens) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Lens());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Lens();
			}
			EventController.Instance.reqUpdateTempClassificationItem(MainManager.Instance.classification_commodityEntityType);
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.NursingSupplies) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Nursing());
			}
			else {
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Nursing();
			}
			EventController.Instance.reqUpdateTempClassificationItem(MainManager.Instance.classification_commodityEntityType);
		}
	}
	/// <summary>
	/// Shows the filter panel by setting its anchored x to 0 and hides it by setting x to 10000.
	/// Both keep the current y and set z to 0. The panel stays active in both states, since
	/// SetActive is not called. Closing leaves Filter_Temp as it is.
	/// </summary>
	public void reqFilterPanel(bool open) {
		RectTransform rectTrans = FilterPanel.GetComponent<RectTransform>();
		if(open) {
			rectTrans.anchoredPosition3D = new Vector3(0f,rectTrans.anchoredPosition3D.y,0f);
			// Each open reloads Filter_Temp from the committed filter, so opening twice without
			// applying drops the unapplied edits.
			InitializeCommodityFilter_Temp();
		}
		else {
			rectTrans.anchoredPosition3D = new Vector3(10000f,rectTrans.anchoredPosition3D.y,0f);
		}
	}
	/// <summary>
	/// Prepares the filter panel for the current category. It raises reqUpdateClassificationItem
	/// first, ensures the committed filter exists and is not null, and copies it into Filter_Temp
	/// with start_index 0 and state Load_start. It then calls OpenClassificationPanel on each
	/// active ClassificationItemEventTrigger under that category's panel. The panel field is used
	/// without a null check here, so the current category's panel must be assigned.
	/// </summary>
	public void InitializeCommodityFilter_Temp() {
		EventController.Instance.reqUpdateClassificationItem();
		if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
				}
			}
			// Temp is rebuilt from the committed filter on every call, replacing whatever it held
			// before.
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].Clone();
			// Paging and load state are reset on the copy only. The committed filter keeps its own
			// start_index and commodityFilterState.
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
			// Inactive triggers are not returned by GetComponentsInChildren. An empty result runs
			// the loop zero times.
			ClassificationItemEventTrigger[] classificationItemEventTriggers = GlassesType0Panel.GetComponentsInChildren<ClassificationItemEventTrigger>();
			for(int i = 0;i < classificationItemEventTriggers.Length;i++) {
				classificationItemEventTriggers[i].OpenClassificationPanel();
			}
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
				}
			}
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].Clone();
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
			ClassificationItemEventTrigger[] classificationItemEventTriggers = GlassesType1Panel.GetComponentsInChildren<ClassificationItemEventTrigger>();
			for(int i = 0;i < classificationItemEventTriggers.Length;i++) {
				classificationItemEventTriggers[i].OpenClassificationPanel();
			}
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Functionalglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Functionalglasses, new CommodityFilter_Functionalglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] = new CommodityFilter_Functionalglasses();
				}
			}
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].Clone();
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
			ClassificationItemEventTrigger[] classificationItemEventTriggers = GlassesType2Panel.GetComponentsInChildren<ClassificationItemEventTrigger>();
			for(int i = 0;i < classificationItemEventTriggers.Length;i++) {
				classificationItemEventTriggers[i].OpenClassificationPanel();
			}
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.TransparentContactLenses) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
				}
			}
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].Clone();
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
			ClassificationItemEventTrigger[] classificationItemEventTriggers = TransparentContactLensesPanel.GetComponentsInChildren<ClassificationItemEventTrigger>();
			for(int i = 0;i < classificationItemEventTriggers.Length;i++) {
				classificationItemEventTriggers[i].OpenClassificationPanel();
			}
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.BeautyContactLenses) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
				}
			}
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].Clone();
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
			ClassificationItemEventTrigger[] classificationItemEventTriggers = BeautyContactLensesPanel.GetComponentsInChildren<ClassificationItemEventTrigger>();
			for(int i = 0;i < classificationItemEventTriggers.Length;i++) {
				classificationItemEventTriggers[i].OpenClassificationPanel();
			}
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.Lens) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
				}
			}
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].Clone();
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
			ClassificationItemEventTrigger[] classificationItemEventTriggers = LensPanel.GetComponentsInChildren<ClassificationItemEventTrigger>();
			for(int i = 0;i < classificationItemEventTriggers.Length;i++) {
				classificationItemEventTriggers[i].OpenClassificationPanel();
			}
		}
		else if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.NursingSupplies) {
			if(MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Nursing) == false) {
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Nursing, new CommodityFilter_Nursing());
			}
			else {
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] == null) {
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] = new CommodityFilter_Nursing();
				}
			}
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].Clone();
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].start_index = 0;
			MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterState = CommodityFilterStateMananger.Load_start;
			ClassificationItemEventTrigger[] classificationItemEventTriggers = NursingSuppliesPanel.GetComponentsInChildren<ClassificationItemEventTrigger>();
			for(int i = 0;i < classificationItemEventTriggers.Length;i++) {
				classificationItemEventTriggers[i].OpenClassificationPanel();
			}
		}
	}
}
