/*
 * Drives one option button in a product filter panel. The button derives its key from its label,
 * and on click it edits the matching id list in the shared working filter kept under Filter_Temp
 * in MainManager.Instance.CommodityFilter, then repaints itself and its siblings. A list holding
 * only "-1" means the dimension is unfiltered, and the click path never leaves "-1" in a list
 * beside a real key. Two EventController events let every button repaint from stored state: one
 * reads the category's own filter entry, the other reads Filter_Temp for a given
 * ClassificationTypeManager. All painting swaps between the parent's NormalSprite and
 * PressedSprite and turns the label grey or white.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// One instance sits on each option Button. Its parent object carries the
/// ClassificationItemButtonState that names the filter dimension (FilterIDManager) and holds the
/// two sprites. Every repaint that touches siblings works through that parent, so the buttons of
/// one dimension must share a parent and nothing else should sit under it.
/// </summary>
public class ClassificationItemComponent : MonoBehaviour {

	/// <summary>
	/// Key written into and looked up in the filter lists; "-1" marks the all option. Start
	/// overwrites it only when the label matches a known gender or face-shape text. Other options
	/// keep the value serialized on the component, and one left at "-1" behaves as an all button.
	/// </summary>
	public string ItemKey = "-1";

	/// <summary>
	/// Subscribes both repaint handlers as soon as the object wakes, which is before Start has read
	/// the label. An event raised in between would compare the lists against the serialized ItemKey
	/// rather than the label-derived one. OnDestroy removes the same two handlers; without that the
	/// singleton EventController would keep invoking the handlers of a destroyed button.
	/// </summary>
	private void Awake () {
		EventController.Instance.doUpdateClassificationItem += doUpdateClassificationItem;
		EventController.Instance.doUpdateTempClassificationItem += doUpdateTempClassificationItem;
	}
	
	/// <summary>
	/// Derives ItemKey from the trimmed label text and then hooks the click. Gender and face-shape
	/// labels exist in Chinese and in English, and each pair maps to the same key, so either
	/// language writes identical ids. Gender and face keys overlap ("1" to "3" appear in both
	/// tables) without clashing, because each dimension has its own list in the filter.
	/// </summary>
	private void Start () {

		// GetComponentInChildren also searches this object itself, so a Text on the button or on
		// any active child counts. Without one, ItemKey stays as set on the component.
		if (GetComponentInChildren<Text> () != null) {
			// Trim strips surrounding whitespace, so a label such as " Male " still matches its
			// case below.
			string itemValue = GetComponentInChildren<Text> ().text.Trim ();
			switch (itemValue) {
			// Chinese gender labels: male gives "1", female "2", neutral "3".
			case "中性":
				ItemKey = "3";
				break;
			case "男款":
				ItemKey = "1";
				break;
			case "女款":
				ItemKey = "2";
				break;
				
			// Chinese face-shape labels: square gives "1", heart "2", pear "3", oval "4", round
			// "5". The English cases further down repeat this table.
			case "睿智方形脸":
				ItemKey = "1";
				break;
			case "甜美圆形脸":
				ItemKey = "5";
				break;
			case "标准鹅蛋脸":
				ItemKey = "4";
				break;
			case "亲切洋梨脸":
				ItemKey = "3";
				break;
			case "妩媚心形脸":
				ItemKey = "2";
				break;
				
			// English gender labels share the keys of their Chinese counterparts; for example
			// "Male" and its Chinese label both give "1".
			case "Neutral"://中性
				ItemKey = "3";
				break;
			case "Male"://男款
				ItemKey = "1";
				break;
			case "Female"://女款
				ItemKey = "2";
				break;
				
			// English face labels follow the same table; "Oval" gives "4" exactly as its Chinese
			// label does.
			case "Square"://睿智方形脸
				ItemKey = "1";
				break;
			case "Round"://甜美圆形脸
				ItemKey = "5";
				break;
			case "Oval"://标准鹅蛋脸
				ItemKey = "4";
				break;
			case "Pear"://亲切洋梨脸
				ItemKey = "3";
				break;
			case "Heart"://妩媚心形脸
				ItemKey = "2";
				break;
				
			// Any other text falls through and leaves ItemKey untouched. An all button therefore
			// relies on the "-1" default, and brand, price and similar options rely on the value
			// set on the component.
			default:
				break;
			}
		}

		// The listener is added here rather than in Awake, after ItemKey is final, so even the
		// first click uses the label-derived key. Requires a Button on this same object.
		GetComponent<Button> ().onClick.AddListener (() => {
			CilckItemEventTrigger();
		});
	}
	
	/// <summary>
	/// Unsubscribes exactly the two handlers added in Awake, so each subscription is balanced by
	/// one removal.
	/// </summary>
	private void OnDestroy () {
		EventController.Instance.doUpdateClassificationItem -= doUpdateClassificationItem;
		EventController.Instance.doUpdateTempClassificationItem -= doUpdateTempClassificationItem;
	}

	/// <summary>
	/// Handles one click. The parent's FilterIDManager selects one of seven category groups
	/// (sunglasses, myopia, functional, transparent lenses, coloured lenses, spectacle lenses, care
	/// products), then the dimension inside that group. That branch makes sure Filter_Temp holds a
	/// filter of the matching category class, edits one id list, and repaints. The groups are
	/// separate if chains tested one after another, so an id matching none of them changes nothing.
	/// Edits go only to the Filter_Temp working filter, never to a category's own entry.
	/// </summary>
	private void CilckItemEventTrigger(){

		// Without a parent there is no ClassificationItemButtonState to read and there are no
		// siblings to repaint, so the click is ignored.
		if (transform.parent != null) {//选择expand list 里的user sex level 
			// The parent component supplies both the dimension id compared in every branch and the
			// sprites used by the repaint helpers.
			ClassificationItemButtonState itemButtonState = transform.parent.GetComponent<ClassificationItemButtonState> ();

			//太阳镜
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_brand_id) {//品牌
				// Make sure Filter_Temp exists. A missing key gets a new
				// CommodityFilter_Sunglasses added. An existing entry is replaced when it is null
				// or when its commodityFilterType is not Filter_Sunglasses, which drops whatever
				// another category's buttons had selected there.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Sunglasses());
				}else{
					// The right side of the OR only runs for a non-null entry, so
					// commodityFilterType is never read from a null value.
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Sunglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Sunglasses();
					}
				}

				// Typed view of the shared working filter; the list is edited in place, so every
				// reader of that dictionary entry sees the change at once.
				CommodityFilter_Sunglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Sunglasses;

				// The all button resets the dimension: brand_id becomes exactly ["-1"]. It is
				// created if null, or cleared and refilled otherwise, so earlier picks such as
				// ["4","9"] are discarded.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.brand_id == null){
						filter_cooky.brand_id = new List<string>{ItemKey};
					}else{
						filter_cooky.brand_id.Clear();
						filter_cooky.brand_id.Add(ItemKey);
					}
					
					// Repaint the whole group: every non-all sibling goes to normal and the all
					// button to pressed.
					selectAll_true();
				} else {//点击item，不是全部
					// A real key toggles. Example: with ["4","9"], clicking "4" leaves ["9"], so
					// only this button returns to normal and the all button stays normal.
					if(filter_cooky.brand_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.brand_id.Remove(ItemKey);
						// Removing the last pick would leave an empty list. It is stored as ["-1"]
						// instead, so the dimension reads as unfiltered; for example ["9"] minus
						// "9" becomes ["-1"] and the all button lights up.
						if(filter_cooky.brand_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.brand_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Picking a key ends the all state: ["-1"] plus a click on "4" becomes
						// ["4"], not ["-1","4"]. A second pick appends, giving ["4","9"].
						if(filter_cooky.brand_id.Contains("-1")){
							filter_cooky.brand_id.Remove("-1");
						}
						
						filter_cooky.brand_id.Add(ItemKey);
						// selectAll_false only unpresses the all button, so siblings that were
						// already picked keep their pressed look.
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_gender_id) {//性别
				// Same Filter_Temp preparation as for brand. Brand and gender share one
				// CommodityFilter_Sunglasses, so brand picks survive a gender click as long as the
				// working filter's category does not change.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Sunglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Sunglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Sunglasses();
					}
				}
				// Typed access to gender_id inside the shared sunglasses working filter.
				CommodityFilter_Sunglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Sunglasses;
				
				// Choosing the all gender resets gender_id to ["-1"] and leaves every other list
				// of the working filter as it was.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.gender_id == null){
						filter_cooky.gender_id = new List<string>{ItemKey};
					}else{
						filter_cooky.gender_id.Clear();
						filter_cooky.gender_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// With the label keys from Start, clicking Male then Female gives ["1","2"].
					// Clicking Male again removes "1" and leaves ["2"], repainting only the Male
					// button.
					if(filter_cooky.gender_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.gender_id.Remove(ItemKey);
						// Deselecting the only chosen gender, for example ["3"] minus "3", falls
						// back to ["-1"] and the full-group repaint.
						if(filter_cooky.gender_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.gender_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// The marker is dropped before adding, so gender_id never holds "-1"
						// beside a real gender; for example ["-1"] and a Neutral click yields
						// ["3"].
						if(filter_cooky.gender_id.Contains("-1")){
							filter_cooky.gender_id.Remove("-1");
						}
						
						filter_cooky.gender_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_type_id) {//类型
				// Type branch: the working filter is swapped for a new sunglasses filter only if
				// it is null or currently belongs to another category.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Sunglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Sunglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Sunglasses();
					}
				}
				// Same object as the brand and gender branches use; only type_id is touched below.
				CommodityFilter_Sunglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Sunglasses;
				
				// Resets type_id to the single all marker, creating the list on first use.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.type_id == null){
						filter_cooky.type_id = new List<string>{ItemKey};
					}else{
						filter_cooky.type_id.Clear();
						filter_cooky.type_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Toggle-off path for type: the clicked key is removed, and the remaining
					// count decides whether the whole group or only this button is repainted.
					if(filter_cooky.type_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.type_id.Remove(ItemKey);
						// Count is read after the removal, so only removing the last real key
						// triggers the reset to ["-1"].
						if(filter_cooky.type_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.type_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Toggle-on path: afterwards type_id holds real keys only, in the order
						// they were clicked.
						if(filter_cooky.type_id.Contains("-1")){
							filter_cooky.type_id.Remove("-1");
						}
						
						filter_cooky.type_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_mat_id) {//材质
				// Material branch. If Filter_Temp has never been stored, Add creates it here, and
				// later clicks reuse that same object.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Sunglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Sunglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Sunglasses();
					}
				}
				// Typed view for the material list of the sunglasses working filter.
				CommodityFilter_Sunglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Sunglasses;
				
				// mat_id becomes ["-1"] whatever it held, so the all click is idempotent: a second
				// all click leaves the same one-element list.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.mat_id == null){
						filter_cooky.mat_id = new List<string>{ItemKey};
					}else{
						filter_cooky.mat_id.Clear();
						filter_cooky.mat_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A material already in the list is unselected on this click.
					if(filter_cooky.mat_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.mat_id.Remove(ItemKey);
						// An empty material list is never kept; it is refilled with "-1" and the
						// group is repainted in the all state.
						if(filter_cooky.mat_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.mat_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// This path only runs when the key was absent, so appending below cannot
						// create a duplicate entry.
						if(filter_cooky.mat_id.Contains("-1")){
							filter_cooky.mat_id.Remove("-1");
						}
						
						filter_cooky.mat_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_face_id) {//脸型
				// Face-shape branch. Its option keys come from the face label table in Start; for
				// example Oval is "4" and Round is "5".
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Sunglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Sunglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Sunglasses();
					}
				}
				// Typed view of the sunglasses working filter for face_id.
				CommodityFilter_Sunglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Sunglasses;
				
				// Clicking the all face option collapses any picks to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.face_id == null){
						filter_cooky.face_id = new List<string>{ItemKey};
					}else{
						filter_cooky.face_id.Clear();
						filter_cooky.face_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Example: face_id is ["4","5"]; clicking Round removes "5", leaving ["4"]
					// with Oval still pressed.
					if(filter_cooky.face_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.face_id.Remove(ItemKey);
						// Unselecting the last face shape restores ["-1"] so the dimension does
						// not end up empty.
						if(filter_cooky.face_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.face_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Clicking Square while face_id is ["-1"] swaps it for ["1"] and unpresses
						// the all button.
						if(filter_cooky.face_id.Contains("-1")){
							filter_cooky.face_id.Remove("-1");
						}
						
						filter_cooky.face_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_price) {//价格
				// Price branch. Price labels are not matched in Start, so their keys come from the
				// component's serialized ItemKey.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Sunglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Sunglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Sunglasses();
					}
				}
				// Typed view used to edit the price list of the sunglasses working filter.
				CommodityFilter_Sunglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Sunglasses;
				
				// An all click makes price unfiltered again by leaving only "-1".
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.price == null){
						filter_cooky.price = new List<string>{ItemKey};
					}else{
						filter_cooky.price.Clear();
						filter_cooky.price.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A second click on a chosen price option removes it from the list.
					if(filter_cooky.price.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.price.Remove(ItemKey);
						// Unselecting the final price option restores ["-1"] rather than leaving
						// price empty.
						if(filter_cooky.price.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.price.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// After "-1" is dropped, each new price pick is appended, so several price
						// options can be active together.
						if(filter_cooky.price.Contains("-1")){
							filter_cooky.price.Remove("-1");
						}
						
						filter_cooky.price.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else{
				
			}
			
			//近视眼镜
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_brand_id) {//品牌
				// Myopia group. Same toggle rules, but Filter_Temp must hold a filter whose
				// commodityFilterType is Filter_Myopiaglasses. A sunglasses working filter left
				// from earlier clicks is discarded and replaced by a new
				// CommodityFilter_Myopiaglasses.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Myopiaglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Myopiaglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Myopiaglasses();
					}
				}
				// Typed view that exposes the myopia-specific lists such as style_id.
				CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Myopiaglasses;
				// This brand_id belongs to the myopia working filter and is separate from the
				// sunglasses brand_id; the all reset touches only this one.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.brand_id == null){
						filter_cooky.brand_id = new List<string>{ItemKey};
					}else{
						filter_cooky.brand_id.Clear();
						filter_cooky.brand_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A second click on a chosen brand unselects it.
					if(filter_cooky.brand_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.brand_id.Remove(ItemKey);
						// Removing the last brand switches the group back to the all state.
						if(filter_cooky.brand_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.brand_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// First pick after all: the marker is dropped, then the brand is appended.
						if(filter_cooky.brand_id.Contains("-1")){
							filter_cooky.brand_id.Remove("-1");
						}
						
						filter_cooky.brand_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_gender_id) {//性别
				// Gender for myopia glasses, keyed by the same label table as the sunglasses
				// gender buttons.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Myopiaglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Myopiaglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Myopiaglasses();
					}
				}
				// Typed view of the myopia working filter for gender_id.
				CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Myopiaglasses;
				
				// Reset to ["-1"], creating the list if it was never set.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.gender_id == null){
						filter_cooky.gender_id = new List<string>{ItemKey};
					}else{
						filter_cooky.gender_id.Clear();
						filter_cooky.gender_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Example: gender_id ["1","3"]; clicking Male leaves ["3"] and repaints only
					// the Male button.
					if(filter_cooky.gender_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.gender_id.Remove(ItemKey);
						// An empty result becomes ["-1"] again with the full-group repaint.
						if(filter_cooky.gender_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.gender_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// For example ["-1"] and a Female click yields ["2"].
						if(filter_cooky.gender_id.Contains("-1")){
							filter_cooky.gender_id.Remove("-1");
						}
						
						filter_cooky.gender_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_style_id) {//款式
				// Style dimension, found only in the myopia group; its keys come from the
				// serialized field.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Myopiaglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Myopiaglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Myopiaglasses();
					}
				}
				// Typed access to style_id inside the myopia working filter.
				CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Myopiaglasses;
				
				// The all style option clears any chosen styles down to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.style_id == null){
						filter_cooky.style_id = new List<string>{ItemKey};
					}else{
						filter_cooky.style_id.Clear();
						filter_cooky.style_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// An already chosen style is removed on this click.
					if(filter_cooky.style_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.style_id.Remove(ItemKey);
						// No style left means all styles; the marker returns and the all button is
						// pressed again.
						if(filter_cooky.style_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.style_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Choosing a style while all is active replaces the marker with that
						// style's key.
						if(filter_cooky.style_id.Contains("-1")){
							filter_cooky.style_id.Remove("-1");
						}
						
						filter_cooky.style_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_type_id) {//类型
				// Type branch for the myopia group; the working filter is rebuilt only when it is
				// null or of another category.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Myopiaglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Myopiaglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Myopiaglasses();
					}
				}
				// Typed view of the myopia working filter for type_id.
				CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Myopiaglasses;
				
				// type_id becomes ["-1"] whatever it held.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.type_id == null){
						filter_cooky.type_id = new List<string>{ItemKey};
					}else{
						filter_cooky.type_id.Clear();
						filter_cooky.type_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Toggle-off: the clicked type is removed and only this button is unpressed,
					// unless the list empties.
					if(filter_cooky.type_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.type_id.Remove(ItemKey);
						// Removal of the last type restores the all marker.
						if(filter_cooky.type_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.type_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Toggle-on: drop the marker if present, then append this type.
						if(filter_cooky.type_id.Contains("-1")){
							filter_cooky.type_id.Remove("-1");
						}
						
						filter_cooky.type_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_mat_id) {//材质
				// Material branch of the myopia group, with the same Filter_Temp preparation as
				// its siblings.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Myopiaglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Myopiaglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Myopiaglasses();
					}
				}
				// Typed view of the myopia working filter for mat_id.
				CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Myopiaglasses;
				
				// Clicking all discards every chosen material.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.mat_id == null){
						filter_cooky.mat_id = new List<string>{ItemKey};
					}else{
						filter_cooky.mat_id.Clear();
						filter_cooky.mat_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Example: mat_id ["2","6"]; clicking "6" leaves ["2"].
					if(filter_cooky.mat_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.mat_id.Remove(ItemKey);
						// An emptied material list is refilled with "-1" and painted as all.
						if(filter_cooky.mat_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.mat_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Adding a material while all is active yields a one-element list holding
						// that key.
						if(filter_cooky.mat_id.Contains("-1")){
							filter_cooky.mat_id.Remove("-1");
						}
						
						filter_cooky.mat_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_face_id) {//脸型
				// Face branch of the myopia group; keys follow Start's face label table (Square
				// "1" to Round "5").
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Myopiaglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Myopiaglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Myopiaglasses();
					}
				}
				// Typed view for face_id of the myopia working filter.
				CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Myopiaglasses;
				
				// The all face option resets face_id to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.face_id == null){
						filter_cooky.face_id = new List<string>{ItemKey};
					}else{
						filter_cooky.face_id.Clear();
						filter_cooky.face_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Example: face_id ["1","2"]; clicking Heart removes "2", leaving Square
					// selected.
					if(filter_cooky.face_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.face_id.Remove(ItemKey);
						// Removing the last face shape falls back to the all state.
						if(filter_cooky.face_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.face_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Picking Pear while all is active gives ["3"].
						if(filter_cooky.face_id.Contains("-1")){
							filter_cooky.face_id.Remove("-1");
						}
						
						filter_cooky.face_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_price) {//价格
				// Price branch of the myopia group; its keys come from the serialized ItemKey.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Myopiaglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Myopiaglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Myopiaglasses();
					}
				}
				// Typed view for the myopia working filter's price list.
				CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Myopiaglasses;
				
				// An all click leaves only "-1" in price.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.price == null){
						filter_cooky.price = new List<string>{ItemKey};
					}else{
						filter_cooky.price.Clear();
						filter_cooky.price.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A chosen price option is removed on a second click.
					if(filter_cooky.price.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.price.Remove(ItemKey);
						// An emptied price list is restored to ["-1"].
						if(filter_cooky.price.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.price.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// The marker is dropped before a real price key is added.
						if(filter_cooky.price.Contains("-1")){
							filter_cooky.price.Remove("-1");
						}
						
						filter_cooky.price.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else{
				
			}
			
			//功能眼镜
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Functionglasses_func_type_id) {//功效类型
				// Functional glasses group. Filter_Temp is rebuilt as a
				// CommodityFilter_Functionalglasses when it is null or its commodityFilterType is
				// not Filter_Functionalglasses, discarding picks made for another category.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Functionalglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Functionalglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Functionalglasses();
					}
				}
				// Typed view exposing func_type_id of the functional working filter.
				CommodityFilter_Functionalglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Functionalglasses;
				
				// The all option resets func_type_id to ["-1"], creating it on first use.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.func_type_id == null){
						filter_cooky.func_type_id = new List<string>{ItemKey};
					}else{
						filter_cooky.func_type_id.Clear();
						filter_cooky.func_type_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A chosen function type is unselected on the next click.
					if(filter_cooky.func_type_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.func_type_id.Remove(ItemKey);
						// With no function type left, the list returns to ["-1"] and the group
						// shows all.
						if(filter_cooky.func_type_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.func_type_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// First pick after all replaces the marker with the picked key.
						if(filter_cooky.func_type_id.Contains("-1")){
							filter_cooky.func_type_id.Remove("-1");
						}
						
						filter_cooky.func_type_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Functionglasses_face_id) {//脸型
				// Face branch of the functional group; keys come from Start's face label table.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Functionalglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Functionalglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Functionalglasses();
					}
				}
				// Typed view for face_id of the functional working filter.
				CommodityFilter_Functionalglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Functionalglasses;
				
				// The all face option resets this list only; func_type_id and price keep their
				// picks.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.face_id == null){
						filter_cooky.face_id = new List<string>{ItemKey};
					}else{
						filter_cooky.face_id.Clear();
						filter_cooky.face_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Example: face_id ["4"]; clicking Oval again empties it, and the check below
					// turns that into ["-1"].
					if(filter_cooky.face_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.face_id.Remove(ItemKey);
						// An empty face list is stored as ["-1"] and painted as all.
						if(filter_cooky.face_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.face_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Adding a face shape after all yields that shape's key alone.
						if(filter_cooky.face_id.Contains("-1")){
							filter_cooky.face_id.Remove("-1");
						}
						
						filter_cooky.face_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Functionglasses_price) {//价格
				// Price branch of the functional group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Functionalglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Functionalglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Functionalglasses();
					}
				}
				// Typed view for the functional working filter's price list.
				CommodityFilter_Functionalglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Functionalglasses;
				
				// An all click restores the unfiltered price state.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.price == null){
						filter_cooky.price = new List<string>{ItemKey};
					}else{
						filter_cooky.price.Clear();
						filter_cooky.price.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A price option already in the list is removed.
					if(filter_cooky.price.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.price.Remove(ItemKey);
						// The last removed price option brings back the all marker.
						if(filter_cooky.price.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.price.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A price pick replaces the all marker, then further picks append.
						if(filter_cooky.price.Contains("-1")){
							filter_cooky.price.Remove("-1");
						}
						
						filter_cooky.price.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else{
				
			}

			//透明隐形眼镜
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_brand_id) {//品牌
				// Transparent contact lens group; Filter_Temp must be a
				// CommodityFilter_Transparentglasses with matching commodityFilterType, otherwise
				// a fresh one replaces it.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Transparentglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Transparentglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Transparentglasses();
					}
				}
				// Typed view of the transparent-lens working filter for brand_id.
				CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Transparentglasses;
				
				// The all brand option resets brand_id to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.brand_id == null){
						filter_cooky.brand_id = new List<string>{ItemKey};
					}else{
						filter_cooky.brand_id.Clear();
						filter_cooky.brand_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A selected brand is toggled off.
					if(filter_cooky.brand_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.brand_id.Remove(ItemKey);
						// Emptying brand_id falls back to ["-1"] and the full-group repaint.
						if(filter_cooky.brand_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.brand_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Picking a brand while all is active replaces the marker.
						if(filter_cooky.brand_id.Contains("-1")){
							filter_cooky.brand_id.Remove("-1");
						}
						
						filter_cooky.brand_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_water) {//含水量
				// Water-content dimension of the transparent-lens group; keys come from the
				// serialized ItemKey.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Transparentglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Transparentglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Transparentglasses();
					}
				}
				// Typed access to the water list.
				CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Transparentglasses;
				
				// Clicking all water options leaves water as ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.water == null){
						filter_cooky.water = new List<string>{ItemKey};
					}else{
						filter_cooky.water.Clear();
						filter_cooky.water.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Example: water ["1","3"]; clicking "3" leaves ["1"] and unpresses only this
					// button.
					if(filter_cooky.water.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.water.Remove(ItemKey);
						// The last water option removed means all water options again.
						if(filter_cooky.water.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.water.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// The marker is dropped so water holds only real keys after this pick.
						if(filter_cooky.water.Contains("-1")){
							filter_cooky.water.Remove("-1");
						}
						
						filter_cooky.water.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_period_id) {//更换周期
				// Replacement-period dimension of the transparent-lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Transparentglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Transparentglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Transparentglasses();
					}
				}
				// Typed view for period_id.
				CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Transparentglasses;
				
				// The all period option resets period_id, creating the list if needed.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.period_id == null){
						filter_cooky.period_id = new List<string>{ItemKey};
					}else{
						filter_cooky.period_id.Clear();
						filter_cooky.period_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A chosen period is unselected on this click.
					if(filter_cooky.period_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.period_id.Remove(ItemKey);
						// When no period remains, period_id becomes ["-1"].
						if(filter_cooky.period_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.period_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// First period pick after all: the marker goes, the key is appended.
						if(filter_cooky.period_id.Contains("-1")){
							filter_cooky.period_id.Remove("-1");
						}
						
						filter_cooky.period_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_func_id) {//功效
				// Function dimension of the transparent-lens group, stored in func_id.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Transparentglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Transparentglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Transparentglasses();
					}
				}
				// Typed view for func_id of the transparent-lens working filter.
				CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Transparentglasses;
				
				// An all click collapses func_id to the single marker.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.func_id == null){
						filter_cooky.func_id = new List<string>{ItemKey};
					}else{
						filter_cooky.func_id.Clear();
						filter_cooky.func_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A chosen function is removed on this click.
					if(filter_cooky.func_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.func_id.Remove(ItemKey);
						// An emptied func_id is refilled with "-1".
						if(filter_cooky.func_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.func_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Choosing a function while all is active leaves just that function's key.
						if(filter_cooky.func_id.Contains("-1")){
							filter_cooky.func_id.Remove("-1");
						}
						
						filter_cooky.func_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_mat_id) {//材质
				// Material dimension of the transparent-lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Transparentglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Transparentglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Transparentglasses();
					}
				}
				// Typed view for mat_id.
				CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Transparentglasses;
				
				// The all material option resets mat_id to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.mat_id == null){
						filter_cooky.mat_id = new List<string>{ItemKey};
					}else{
						filter_cooky.mat_id.Clear();
						filter_cooky.mat_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Toggle-off of a chosen material.
					if(filter_cooky.mat_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.mat_id.Remove(ItemKey);
						// No material left means the all state is restored.
						if(filter_cooky.mat_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.mat_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A new material pick drops "-1" first.
						if(filter_cooky.mat_id.Contains("-1")){
							filter_cooky.mat_id.Remove("-1");
						}
						
						filter_cooky.mat_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_diameter) {//直径
				// Diameter dimension of the transparent-lens group; keys are the serialized
				// ItemKey values.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Transparentglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Transparentglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Transparentglasses();
					}
				}
				// Typed view for the diameter list.
				CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Transparentglasses;
				
				// Clicking all diameters leaves only "-1".
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.diameter == null){
						filter_cooky.diameter = new List<string>{ItemKey};
					}else{
						filter_cooky.diameter.Clear();
						filter_cooky.diameter.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Example: diameter ["2","5"]; clicking "2" leaves ["5"].
					if(filter_cooky.diameter.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.diameter.Remove(ItemKey);
						// Removing the final diameter restores ["-1"].
						if(filter_cooky.diameter.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.diameter.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Adding a diameter while all is active gives a list with that key only.
						if(filter_cooky.diameter.Contains("-1")){
							filter_cooky.diameter.Remove("-1");
						}
						
						filter_cooky.diameter.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_curve) {//孤度
				// Curve dimension of the transparent-lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Transparentglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Transparentglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Transparentglasses();
					}
				}
				// Typed view for the curve list.
				CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Transparentglasses;
				
				// The all curve option resets curve to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.curve == null){
						filter_cooky.curve = new List<string>{ItemKey};
					}else{
						filter_cooky.curve.Clear();
						filter_cooky.curve.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A chosen curve is toggled off.
					if(filter_cooky.curve.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.curve.Remove(ItemKey);
						// Empty curve becomes ["-1"] again, with the all button pressed.
						if(filter_cooky.curve.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.curve.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// First curve pick after all replaces the marker.
						if(filter_cooky.curve.Contains("-1")){
							filter_cooky.curve.Remove("-1");
						}
						
						filter_cooky.curve.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_price) {//价格
				// Price dimension of the transparent-lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Transparentglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Transparentglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Transparentglasses();
					}
				}
				// Typed view for the transparent-lens price list.
				CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Transparentglasses;
				
				// An all click restores the unfiltered price state.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.price == null){
						filter_cooky.price = new List<string>{ItemKey};
					}else{
						filter_cooky.price.Clear();
						filter_cooky.price.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A price option already in the list is removed.
					if(filter_cooky.price.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.price.Remove(ItemKey);
						// The last removed price option brings back ["-1"].
						if(filter_cooky.price.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.price.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Picking a price while all is active replaces the marker; later picks
						// append.
						if(filter_cooky.price.Contains("-1")){
							filter_cooky.price.Remove("-1");
						}
						
						filter_cooky.price.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else{
				
			}

			//美瞳
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_brand_id) {//品牌
				// Coloured contact lens group; Filter_Temp is rebuilt as a
				// CommodityFilter_Beautyglasses whenever it is null or of another category.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Beautyglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Beautyglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Beautyglasses();
					}
				}
				// Typed view of the coloured-lens working filter for brand_id.
				CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Beautyglasses;
				
				// The all brand option resets brand_id to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.brand_id == null){
						filter_cooky.brand_id = new List<string>{ItemKey};
					}else{
						filter_cooky.brand_id.Clear();
						filter_cooky.brand_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A chosen brand is unselected on this click.
					if(filter_cooky.brand_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.brand_id.Remove(ItemKey);
						// Emptying brand_id falls back to the all state.
						if(filter_cooky.brand_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.brand_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A brand pick while all is active leaves only that brand's key.
						if(filter_cooky.brand_id.Contains("-1")){
							filter_cooky.brand_id.Remove("-1");
						}
						
						filter_cooky.brand_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_color_id) {//颜色
				// Colour dimension, present only in the coloured-lens group; keys come from the
				// serialized ItemKey.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Beautyglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Beautyglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Beautyglasses();
					}
				}
				// Typed view for color_id.
				CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Beautyglasses;
				
				// The all colour option discards any chosen colours.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.color_id == null){
						filter_cooky.color_id = new List<string>{ItemKey};
					}else{
						filter_cooky.color_id.Clear();
						filter_cooky.color_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Example: color_id ["3","7"]; clicking "7" leaves ["3"] and unpresses only
					// this button.
					if(filter_cooky.color_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.color_id.Remove(ItemKey);
						// No colour left means all colours: the marker returns and the group is
						// repainted.
						if(filter_cooky.color_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.color_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Picking a colour while all is active swaps the marker for that key.
						if(filter_cooky.color_id.Contains("-1")){
							filter_cooky.color_id.Remove("-1");
						}
						
						filter_cooky.color_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_water) {//含水量
				// Water-content dimension of the coloured-lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Beautyglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Beautyglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Beautyglasses();
					}
				}
				// Typed view for the water list of the coloured-lens working filter.
				CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Beautyglasses;
				
				// An all click leaves water as ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.water == null){
						filter_cooky.water = new List<string>{ItemKey};
					}else{
						filter_cooky.water.Clear();
						filter_cooky.water.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A chosen water option is toggled off.
					if(filter_cooky.water.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.water.Remove(ItemKey);
						// The last water option removed restores ["-1"].
						if(filter_cooky.water.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.water.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A water pick drops the marker before appending.
						if(filter_cooky.water.Contains("-1")){
							filter_cooky.water.Remove("-1");
						}
						
						filter_cooky.water.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_period_id) {//更换周期
				// Replacement-period dimension of the coloured-lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Beautyglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Beautyglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Beautyglasses();
					}
				}
				// Typed view for period_id.
				CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Beautyglasses;
				
				// The all period option resets period_id, creating the list if needed.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.period_id == null){
						filter_cooky.period_id = new List<string>{ItemKey};
					}else{
						filter_cooky.period_id.Clear();
						filter_cooky.period_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A selected period is removed on this click.
					if(filter_cooky.period_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.period_id.Remove(ItemKey);
						// With no period left, period_id becomes ["-1"].
						if(filter_cooky.period_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.period_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A period pick after all leaves just that key.
						if(filter_cooky.period_id.Contains("-1")){
							filter_cooky.period_id.Remove("-1");
						}
						
						filter_cooky.period_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_func_id) {//功效
				// Function dimension of the coloured-lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Beautyglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Beautyglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Beautyglasses();
					}
				}
				// Typed view for func_id.
				CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Beautyglasses;
				
				// An all click collapses func_id to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.func_id == null){
						filter_cooky.func_id = new List<string>{ItemKey};
					}else{
						filter_cooky.func_id.Clear();
						filter_cooky.func_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A chosen function is unselected.
					if(filter_cooky.func_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.func_id.Remove(ItemKey);
						// An emptied func_id is refilled with the marker.
						if(filter_cooky.func_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.func_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// The marker is dropped before a real function key is appended.
						if(filter_cooky.func_id.Contains("-1")){
							filter_cooky.func_id.Remove("-1");
						}
						
						filter_cooky.func_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_mat_id) {//材质
				// Material dimension of the coloured-lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Beautyglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Beautyglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Beautyglasses();
					}
				}
				// Typed view for mat_id.
				CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Beautyglasses;
				
				// The all material option resets mat_id to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.mat_id == null){
						filter_cooky.mat_id = new List<string>{ItemKey};
					}else{
						filter_cooky.mat_id.Clear();
						filter_cooky.mat_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Toggle-off of a selected material.
					if(filter_cooky.mat_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.mat_id.Remove(ItemKey);
						// When the last material goes, the all state is restored.
						if(filter_cooky.mat_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.mat_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A material pick while all is active replaces the marker.
						if(filter_cooky.mat_id.Contains("-1")){
							filter_cooky.mat_id.Remove("-1");
						}
						
						filter_cooky.mat_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_diameter) {//直径
				// Diameter dimension of the coloured-lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Beautyglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Beautyglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Beautyglasses();
					}
				}
				// Typed view for the diameter list.
				CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Beautyglasses;
				
				// Clicking all diameters leaves only "-1".
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.diameter == null){
						filter_cooky.diameter = new List<string>{ItemKey};
					}else{
						filter_cooky.diameter.Clear();
						filter_cooky.diameter.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Example: diameter ["1"]; clicking "1" again empties it, and the check below
					// turns that into ["-1"].
					if(filter_cooky.diameter.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.diameter.Remove(ItemKey);
						// An empty diameter list is stored as ["-1"] and painted as all.
						if(filter_cooky.diameter.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.diameter.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// Adding a diameter after all yields that key alone.
						if(filter_cooky.diameter.Contains("-1")){
							filter_cooky.diameter.Remove("-1");
						}
						
						filter_cooky.diameter.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_curve) {//孤度
				// Curve dimension of the coloured-lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Beautyglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Beautyglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Beautyglasses();
					}
				}
				// Typed view for the curve list.
				CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Beautyglasses;
				
				// The all curve option resets curve to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.curve == null){
						filter_cooky.curve = new List<string>{ItemKey};
					}else{
						filter_cooky.curve.Clear();
						filter_cooky.curve.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A chosen curve is removed on this click.
					if(filter_cooky.curve.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.curve.Remove(ItemKey);
						// No curve left means all curves again.
						if(filter_cooky.curve.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.curve.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A curve pick drops the marker first.
						if(filter_cooky.curve.Contains("-1")){
							filter_cooky.curve.Remove("-1");
						}
						
						filter_cooky.curve.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_price) {//价格
				// Price dimension of the coloured-lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Beautyglasses());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Beautyglasses)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Beautyglasses();
					}
				}
				// Typed view for the coloured-lens price list.
				CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Beautyglasses;
				
				// An all click restores the unfiltered price state.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.price == null){
						filter_cooky.price = new List<string>{ItemKey};
					}else{
						filter_cooky.price.Clear();
						filter_cooky.price.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A price option already chosen is removed.
					if(filter_cooky.price.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.price.Remove(ItemKey);
						// The last removed price option brings back ["-1"].
						if(filter_cooky.price.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.price.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A price pick while all is active replaces the marker.
						if(filter_cooky.price.Contains("-1")){
							filter_cooky.price.Remove("-1");
						}
						
						filter_cooky.price.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else{
				
			}
			
			//镜片
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_brand_id) {//品牌
				// Spectacle lens group; Filter_Temp is rebuilt as a CommodityFilter_Lens when it
				// is null or its commodityFilterType is not Filter_Lens.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Lens());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Lens)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Lens();
					}
				}
				// Typed view of the lens working filter for brand_id.
				CommodityFilter_Lens filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Lens;
				
				// The all brand option resets brand_id to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.brand_id == null){
						filter_cooky.brand_id = new List<string>{ItemKey};
					}else{
						filter_cooky.brand_id.Clear();
						filter_cooky.brand_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A chosen brand is toggled off.
					if(filter_cooky.brand_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.brand_id.Remove(ItemKey);
						// Emptying brand_id restores the all state.
						if(filter_cooky.brand_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.brand_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A brand pick after all leaves only that brand's key.
						if(filter_cooky.brand_id.Contains("-1")){
							filter_cooky.brand_id.Remove("-1");
						}
						
						filter_cooky.brand_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_coated_id) {//镀膜
				// Coating dimension, present only in the lens group; keys come from the serialized
				// ItemKey.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Lens());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Lens)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Lens();
					}
				}
				// Typed view for coated_id.
				CommodityFilter_Lens filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Lens;
				
				// The all coating option discards any chosen coatings.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.coated_id == null){
						filter_cooky.coated_id = new List<string>{ItemKey};
					}else{
						filter_cooky.coated_id.Clear();
						filter_cooky.coated_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Example: coated_id ["2","4"]; clicking "2" leaves ["4"].
					if(filter_cooky.coated_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.coated_id.Remove(ItemKey);
						// The last coating removed brings back ["-1"].
						if(filter_cooky.coated_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.coated_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A coating pick while all is active replaces the marker.
						if(filter_cooky.coated_id.Contains("-1")){
							filter_cooky.coated_id.Remove("-1");
						}
						
						filter_cooky.coated_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_refractive_id) {//折射率
				// Refractive-index dimension of the lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Lens());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Lens)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Lens();
					}
				}
				// Typed view for refractive_id.
				CommodityFilter_Lens filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Lens;
				
				// The all option resets refractive_id to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.refractive_id == null){
						filter_cooky.refractive_id = new List<string>{ItemKey};
					}else{
						filter_cooky.refractive_id.Clear();
						filter_cooky.refractive_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A chosen index is unselected on this click.
					if(filter_cooky.refractive_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.refractive_id.Remove(ItemKey);
						// With no index left, refractive_id becomes ["-1"].
						if(filter_cooky.refractive_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.refractive_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// The marker is dropped before a real index key is appended.
						if(filter_cooky.refractive_id.Contains("-1")){
							filter_cooky.refractive_id.Remove("-1");
						}
						
						filter_cooky.refractive_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_mat_id) {//材质
				// Material dimension of the lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Lens());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Lens)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Lens();
					}
				}
				// Typed view for mat_id of the lens working filter.
				CommodityFilter_Lens filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Lens;
				
				// An all click collapses mat_id to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.mat_id == null){
						filter_cooky.mat_id = new List<string>{ItemKey};
					}else{
						filter_cooky.mat_id.Clear();
						filter_cooky.mat_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A selected material is removed.
					if(filter_cooky.mat_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.mat_id.Remove(ItemKey);
						// An emptied mat_id is refilled with the marker.
						if(filter_cooky.mat_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.mat_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A material pick after all leaves just that key.
						if(filter_cooky.mat_id.Contains("-1")){
							filter_cooky.mat_id.Remove("-1");
						}
						
						filter_cooky.mat_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_price) {//价格
				// Price dimension of the lens group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Lens());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Lens)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Lens();
					}
				}
				// Typed view for the lens price list.
				CommodityFilter_Lens filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Lens;
				
				// The all price option restores the unfiltered state.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.price == null){
						filter_cooky.price = new List<string>{ItemKey};
					}else{
						filter_cooky.price.Clear();
						filter_cooky.price.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A chosen price option is toggled off.
					if(filter_cooky.price.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.price.Remove(ItemKey);
						// The last removed price option brings back ["-1"].
						if(filter_cooky.price.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.price.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A price pick replaces the marker; later picks append.
						if(filter_cooky.price.Contains("-1")){
							filter_cooky.price.Remove("-1");
						}
						
						filter_cooky.price.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else{
				
			}

			//护理用品
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Nursing_brand_id) {//品牌
				// Care products group; Filter_Temp is rebuilt as a CommodityFilter_Nursing when it
				// is null or belongs to another category.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Nursing());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Nursing)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Nursing();
					}
				}
				// Typed view of the care-product working filter for brand_id.
				CommodityFilter_Nursing filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Nursing;
				
				// The all brand option resets brand_id to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.brand_id == null){
						filter_cooky.brand_id = new List<string>{ItemKey};
					}else{
						filter_cooky.brand_id.Clear();
						filter_cooky.brand_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A chosen brand is unselected on this click.
					if(filter_cooky.brand_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.brand_id.Remove(ItemKey);
						// Emptying brand_id falls back to the all state.
						if(filter_cooky.brand_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.brand_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A brand pick while all is active leaves only that key.
						if(filter_cooky.brand_id.Contains("-1")){
							filter_cooky.brand_id.Remove("-1");
						}
						
						filter_cooky.brand_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Nursing_type_id) {//类型
				// Type dimension of the care-product group.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Nursing());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Nursing)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Nursing();
					}
				}
				// Typed view for type_id.
				CommodityFilter_Nursing filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Nursing;
				
				// An all click collapses type_id to ["-1"].
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.type_id == null){
						filter_cooky.type_id = new List<string>{ItemKey};
					}else{
						filter_cooky.type_id.Clear();
						filter_cooky.type_id.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// Example: type_id ["1","2"]; clicking "1" leaves ["2"].
					if(filter_cooky.type_id.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.type_id.Remove(ItemKey);
						// The last type removed restores ["-1"] and the all button.
						if(filter_cooky.type_id.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.type_id.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A type pick drops the marker first.
						if(filter_cooky.type_id.Contains("-1")){
							filter_cooky.type_id.Remove("-1");
						}
						
						filter_cooky.type_id.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Nursing_price) {//价格
				// Price dimension of the care-product group, the last branch the click handler can
				// reach.
				if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
					MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Nursing());
				}else{
					if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
					   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Nursing)){
						MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Nursing();
					}
				}
				// Typed view for the care-product price list.
				CommodityFilter_Nursing filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Nursing;
				
				// The all price option restores the unfiltered state.
				if (ItemKey == "-1") {//点击item ，包含状态为全部
					if(filter_cooky.price == null){
						filter_cooky.price = new List<string>{ItemKey};
					}else{
						filter_cooky.price.Clear();
						filter_cooky.price.Add(ItemKey);
					}
					
					selectAll_true();
				} else {//点击item，不是全部
					// A price option already in the list is removed.
					if(filter_cooky.price.Contains(ItemKey)){//已经选中，重新设置为非选中状态
						filter_cooky.price.Remove(ItemKey);
						// The last removed price option brings back ["-1"].
						if(filter_cooky.price.Count == 0){//选择数量为空，设置为选中所有
							filter_cooky.price.Add("-1");
							selectAll_true();
						}else{
							selectAll_false();
							selectItem_false();
						}
					}else{//没不选中，设置为选中状态
						// A price pick while all is active replaces the marker.
						if(filter_cooky.price.Contains("-1")){
							filter_cooky.price.Remove("-1");
						}
						
						filter_cooky.price.Add(ItemKey);
						selectAll_false();
						selectItem_true();
					}
				}
			}else{
				
			}
		}
	}
	
	/// <summary>
	/// Repaints this button from a category's own stored filter instead of Filter_Temp, for example
	/// the Filter_Sunglasses entry for sunglasses dimensions. A missing or null entry is created
	/// first. A null or empty id list is normalised to ["-1"] with a full-group repaint; otherwise
	/// only this button is pressed when its key is in the list and made normal when it is not.
	/// Unlike the click path, the entry is never replaced because of its commodityFilterType.
	/// </summary>
	private void doUpdateClassificationItem () {
		// Every button receives the event, and each reads its own parent's dimension id to pick
		// the single branch that applies to it.
		ClassificationItemButtonState itemButtonState = transform.parent.GetComponent<ClassificationItemButtonState> ();
		
		//太阳镜
		if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_brand_id) {//品牌
			// Creates the sunglasses entry on first use, so the indexed reads below always find
			// the key.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
				}
			}
			// Typed view of the stored sunglasses filter, not the working copy.
			CommodityFilter_Sunglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] as CommodityFilter_Sunglasses;
			
			// A null list means nothing was ever stored; it is seeded with ["-1"] and shown as
			// all.
			if(filter_cooky.brand_id == null){
				filter_cooky.brand_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty list is treated the same way and repaired in place.
				if(filter_cooky.brand_id.Count == 0){
					filter_cooky.brand_id.Add("-1");
					selectAll_true();
				}else{
					// The all button's key is "-1". With ["-1"] it goes pressed and every other
					// option normal; with ["4","9"] the all button goes normal and options "4" and
					// "9" go pressed.
					if(filter_cooky.brand_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_gender_id) {//性别
			// Gender entry lookup; shares the Filter_Sunglasses object with the other sunglasses
			// dimensions.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
				}
			}
			// Typed view of the stored sunglasses filter for gender_id.
			CommodityFilter_Sunglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] as CommodityFilter_Sunglasses;
			
			// A null gender list is created as ["-1"] and the group repainted as all.
			if(filter_cooky.gender_id == null){
				filter_cooky.gender_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty gender list gets the marker back.
				if(filter_cooky.gender_id.Count == 0){
					filter_cooky.gender_id.Add("-1");
					selectAll_true();
				}else{
					// Example: gender_id ["2"]; the Female button (key "2") goes pressed, Male,
					// Neutral and all go normal.
					if(filter_cooky.gender_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_type_id) {//类型
			// Type entry lookup in the stored sunglasses filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
				}
			}
			// Typed view for type_id.
			CommodityFilter_Sunglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] as CommodityFilter_Sunglasses;
			
			// A missing type list is initialised to the all marker.
			if(filter_cooky.type_id == null){
				filter_cooky.type_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty type list is repaired to ["-1"].
				if(filter_cooky.type_id.Count == 0){
					filter_cooky.type_id.Add("-1");
					selectAll_true();
				}else{
					// Each type button decides only its own look from membership in the list.
					if(filter_cooky.type_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_mat_id) {//材质
			// Material entry lookup in the stored sunglasses filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
				}
			}
			// Typed view for mat_id.
			CommodityFilter_Sunglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] as CommodityFilter_Sunglasses;
			
			// A null mat_id becomes ["-1"] and the group shows all.
			if(filter_cooky.mat_id == null){
				filter_cooky.mat_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty mat_id is refilled with the marker.
				if(filter_cooky.mat_id.Count == 0){
					filter_cooky.mat_id.Add("-1");
					selectAll_true();
				}else{
					// Pressed when this material's key is stored, normal otherwise.
					if(filter_cooky.mat_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_face_id) {//脸型
			// Face entry lookup in the stored sunglasses filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
				}
			}
			// Typed view for face_id.
			CommodityFilter_Sunglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] as CommodityFilter_Sunglasses;
			
			// A null face list is seeded with ["-1"].
			if(filter_cooky.face_id == null){
				filter_cooky.face_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty face list is repaired the same way.
				if(filter_cooky.face_id.Count == 0){
					filter_cooky.face_id.Add("-1");
					selectAll_true();
				}else{
					// Example: face_id ["4","5"] presses Oval and Round and leaves the rest
					// normal.
					if(filter_cooky.face_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_price) {//价格
			// Price entry lookup in the stored sunglasses filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
				}
			}
			// Typed view for price.
			CommodityFilter_Sunglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] as CommodityFilter_Sunglasses;
			
			// A null price list becomes ["-1"].
			if(filter_cooky.price == null){
				filter_cooky.price = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty price list gets the marker back.
				if(filter_cooky.price.Count == 0){
					filter_cooky.price.Add("-1");
					selectAll_true();
				}else{
					// Pressed only if this price option's key is stored.
					if(filter_cooky.price.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else{
			
		}
		
		//近视眼镜
		if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_brand_id) {//品牌
			// Myopia group: reads and, if needed, creates the Filter_Myopiaglasses entry.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
				}
			}
			// Typed view of the stored myopia filter for brand_id.
			CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] as CommodityFilter_Myopiaglasses;
			
			// A null brand list is seeded with the all marker.
			if(filter_cooky.brand_id == null){
				filter_cooky.brand_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty brand list is repaired to ["-1"].
				if(filter_cooky.brand_id.Count == 0){
					filter_cooky.brand_id.Add("-1");
					selectAll_true();
				}else{
					// This button is pressed when its brand key is stored.
					if(filter_cooky.brand_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_gender_id) {//性别
			// Gender entry lookup in the stored myopia filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
				}
			}
			// Typed view for gender_id.
			CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] as CommodityFilter_Myopiaglasses;
			
			// A missing gender list is initialised to ["-1"].
			if(filter_cooky.gender_id == null){
				filter_cooky.gender_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty gender list gets the marker back.
				if(filter_cooky.gender_id.Count == 0){
					filter_cooky.gender_id.Add("-1");
					selectAll_true();
				}else{
					// Example: gender_id ["1","3"] presses Male and Neutral.
					if(filter_cooky.gender_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_style_id) {//款式
			// Style entry lookup in the stored myopia filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
				}
			}
			// Typed view for style_id.
			CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] as CommodityFilter_Myopiaglasses;
			
			// A null style list is created as ["-1"].
			if(filter_cooky.style_id == null){
				filter_cooky.style_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty style list is refilled with the marker.
				if(filter_cooky.style_id.Count == 0){
					filter_cooky.style_id.Add("-1");
					selectAll_true();
				}else{
					// Pressed only if this style's key is stored.
					if(filter_cooky.style_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_type_id) {//类型
			// Type entry lookup in the stored myopia filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
				}
			}
			// Typed view for type_id.
			CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] as CommodityFilter_Myopiaglasses;
			
			// A null type list becomes ["-1"].
			if(filter_cooky.type_id == null){
				filter_cooky.type_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty type list is repaired the same way.
				if(filter_cooky.type_id.Count == 0){
					filter_cooky.type_id.Add("-1");
					selectAll_true();
				}else{
					// Membership of this button's key decides its look.
					if(filter_cooky.type_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_mat_id) {//材质
			// Material entry lookup in the stored myopia filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
				}
			}
			// Typed view for mat_id.
			CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] as CommodityFilter_Myopiaglasses;
			
			// A missing material list is seeded with the marker.
			if(filter_cooky.mat_id == null){
				filter_cooky.mat_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty material list gets "-1" back.
				if(filter_cooky.mat_id.Count == 0){
					filter_cooky.mat_id.Add("-1");
					selectAll_true();
				}else{
					// Pressed when this material is stored.
					if(filter_cooky.mat_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_face_id) {//脸型
			// Face entry lookup in the stored myopia filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
				}
			}
			// Typed view for face_id.
			CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] as CommodityFilter_Myopiaglasses;
			
			// A null face list becomes ["-1"].
			if(filter_cooky.face_id == null){
				filter_cooky.face_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty face list is repaired to the all marker.
				if(filter_cooky.face_id.Count == 0){
					filter_cooky.face_id.Add("-1");
					selectAll_true();
				}else{
					// Example: face_id ["-1"] presses only the all button.
					if(filter_cooky.face_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_price) {//价格
			// Price entry lookup in the stored myopia filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
				}
			}
			// Typed view for price.
			CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] as CommodityFilter_Myopiaglasses;
			
			// A null price list is created as ["-1"].
			if(filter_cooky.price == null){
				filter_cooky.price = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty price list gets the marker back.
				if(filter_cooky.price.Count == 0){
					filter_cooky.price.Add("-1");
					selectAll_true();
				}else{
					// Pressed only if this price key is stored.
					if(filter_cooky.price.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else{
			
		}
		
		//功能眼镜
		if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Functionglasses_func_type_id) {//功效类型
			// Functional group: reads and, if needed, creates the Filter_Functionalglasses entry.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Functionalglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Functionalglasses, new CommodityFilter_Functionalglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] = new CommodityFilter_Functionalglasses();
				}
			}
			// Typed view of the stored functional filter for func_type_id.
			CommodityFilter_Functionalglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] as CommodityFilter_Functionalglasses;
			
			// A null func_type_id is seeded with ["-1"].
			if(filter_cooky.func_type_id == null){
				filter_cooky.func_type_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty func_type_id is repaired to the all marker.
				if(filter_cooky.func_type_id.Count == 0){
					filter_cooky.func_type_id.Add("-1");
					selectAll_true();
				}else{
					// Pressed when this function type is stored.
					if(filter_cooky.func_type_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Functionglasses_face_id) {//脸型
			// Face entry lookup in the stored functional filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Functionalglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Functionalglasses, new CommodityFilter_Functionalglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] = new CommodityFilter_Functionalglasses();
				}
			}
			// Typed view for face_id.
			CommodityFilter_Functionalglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] as CommodityFilter_Functionalglasses;
			
			// A missing face list is initialised to ["-1"].
			if(filter_cooky.face_id == null){
				filter_cooky.face_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty face list gets the marker back.
				if(filter_cooky.face_id.Count == 0){
					filter_cooky.face_id.Add("-1");
					selectAll_true();
				}else{
					// Membership of this face key decides its look.
					if(filter_cooky.face_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Functionglasses_price) {//价格
			// Price entry lookup in the stored functional filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Functionalglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Functionalglasses, new CommodityFilter_Functionalglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] = new CommodityFilter_Functionalglasses();
				}
			}
			// Typed view for price.
			CommodityFilter_Functionalglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] as CommodityFilter_Functionalglasses;
			
			// A null price list becomes ["-1"].
			if(filter_cooky.price == null){
				filter_cooky.price = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty price list is refilled with the marker.
				if(filter_cooky.price.Count == 0){
					filter_cooky.price.Add("-1");
					selectAll_true();
				}else{
					// Pressed only if this price key is stored.
					if(filter_cooky.price.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else{
			
		}
		
		//透明隐形眼镜
		if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_brand_id) {//品牌
			// Transparent-lens group: reads and, if needed, creates the Filter_Transparentglasses
			// entry.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
				}
			}
			// Typed view of the stored transparent-lens filter for brand_id.
			CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] as CommodityFilter_Transparentglasses;
			
			// A null brand list is seeded with the all marker.
			if(filter_cooky.brand_id == null){
				filter_cooky.brand_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty brand list is repaired to ["-1"].
				if(filter_cooky.brand_id.Count == 0){
					filter_cooky.brand_id.Add("-1");
					selectAll_true();
				}else{
					// Pressed when this brand key is stored.
					if(filter_cooky.brand_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_water) {//含水量
			// Water entry lookup in the stored transparent-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
				}
			}
			// Typed view for water.
			CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] as CommodityFilter_Transparentglasses;
			
			// A null water list becomes ["-1"].
			if(filter_cooky.water == null){
				filter_cooky.water = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty water list gets the marker back.
				if(filter_cooky.water.Count == 0){
					filter_cooky.water.Add("-1");
					selectAll_true();
				}else{
					// Example: water ["1"] presses the option keyed "1" and unpresses the all
					// button.
					if(filter_cooky.water.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_period_id) {//更换周期
			// Period entry lookup in the stored transparent-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
				}
			}
			// Typed view for period_id.
			CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] as CommodityFilter_Transparentglasses;
			
			// A missing period list is initialised to ["-1"].
			if(filter_cooky.period_id == null){
				filter_cooky.period_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty period list is repaired the same way.
				if(filter_cooky.period_id.Count == 0){
					filter_cooky.period_id.Add("-1");
					selectAll_true();
				}else{
					// Membership of this period key decides its look.
					if(filter_cooky.period_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_func_id) {//功效
			// Function entry lookup in the stored transparent-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
				}
			}
			// Typed view for func_id.
			CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] as CommodityFilter_Transparentglasses;
			
			// A null func_id is created as ["-1"].
			if(filter_cooky.func_id == null){
				filter_cooky.func_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty func_id gets the marker back.
				if(filter_cooky.func_id.Count == 0){
					filter_cooky.func_id.Add("-1");
					selectAll_true();
				}else{
					// Pressed only if this function key is stored.
					if(filter_cooky.func_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_mat_id) {//材质
			// Material entry lookup in the stored transparent-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
				}
			}
			// Typed view for mat_id.
			CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] as CommodityFilter_Transparentglasses;
			
			// A null material list becomes ["-1"].
			if(filter_cooky.mat_id == null){
				filter_cooky.mat_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty material list is refilled with the marker.
				if(filter_cooky.mat_id.Count == 0){
					filter_cooky.mat_id.Add("-1");
					selectAll_true();
				}else{
					// Pressed when this material is stored.
					if(filter_cooky.mat_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_diameter) {//直径
			// Diameter entry lookup in the stored transparent-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
				}
			}
			// Typed view for diameter.
			CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] as CommodityFilter_Transparentglasses;
			
			// A missing diameter list is seeded with ["-1"].
			if(filter_cooky.diameter == null){
				filter_cooky.diameter = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty diameter list is repaired to the all marker.
				if(filter_cooky.diameter.Count == 0){
					filter_cooky.diameter.Add("-1");
					selectAll_true();
				}else{
					// Membership of this diameter key decides its look.
					if(filter_cooky.diameter.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_curve) {//孤度
			// Curve entry lookup in the stored transparent-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
				}
			}
			// Typed view for curve.
			CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] as CommodityFilter_Transparentglasses;
			
			// A null curve list becomes ["-1"].
			if(filter_cooky.curve == null){
				filter_cooky.curve = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty curve list gets the marker back.
				if(filter_cooky.curve.Count == 0){
					filter_cooky.curve.Add("-1");
					selectAll_true();
				}else{
					// Pressed only if this curve key is stored.
					if(filter_cooky.curve.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_price) {//价格
			// Price entry lookup in the stored transparent-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
				}
			}
			// Typed view for price.
			CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] as CommodityFilter_Transparentglasses;
			
			// A null price list is created as ["-1"].
			if(filter_cooky.price == null){
				filter_cooky.price = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty price list is repaired the same way.
				if(filter_cooky.price.Count == 0){
					filter_cooky.price.Add("-1");
					selectAll_true();
				}else{
					// Pressed when this price key is stored.
					if(filter_cooky.price.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else{
			
		}
		
		//美瞳
		if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_brand_id) {//品牌
			// Coloured-lens group: reads and, if needed, creates the Filter_Beautyglasses entry.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
				}
			}
			// Typed view of the stored coloured-lens filter for brand_id.
			CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] as CommodityFilter_Beautyglasses;
			
			// A null brand list is seeded with the all marker.
			if(filter_cooky.brand_id == null){
				filter_cooky.brand_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty brand list is repaired to ["-1"].
				if(filter_cooky.brand_id.Count == 0){
					filter_cooky.brand_id.Add("-1");
					selectAll_true();
				}else{
					// Pressed when this brand key is stored.
					if(filter_cooky.brand_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_color_id) {//颜色
			// Colour entry lookup in the stored coloured-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
				}
			}
			// Typed view for color_id.
			CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] as CommodityFilter_Beautyglasses;
			
			// A null colour list becomes ["-1"].
			if(filter_cooky.color_id == null){
				filter_cooky.color_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty colour list gets the marker back.
				if(filter_cooky.color_id.Count == 0){
					filter_cooky.color_id.Add("-1");
					selectAll_true();
				}else{
					// Example: color_id ["3","7"] presses those two colour buttons and leaves the
					// all button normal.
					if(filter_cooky.color_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_water) {//含水量
			// Water entry lookup in the stored coloured-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
				}
			}
			// Typed view for water.
			CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] as CommodityFilter_Beautyglasses;
			
			// A missing water list is initialised to ["-1"].
			if(filter_cooky.water == null){
				filter_cooky.water = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty water list is refilled with the marker.
				if(filter_cooky.water.Count == 0){
					filter_cooky.water.Add("-1");
					selectAll_true();
				}else{
					// Membership of this water key decides its look.
					if(filter_cooky.water.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_period_id) {//更换周期
			// Period entry lookup in the stored coloured-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
				}
			}
			// Typed view for period_id.
			CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] as CommodityFilter_Beautyglasses;
			
			// A null period list is created as ["-1"].
			if(filter_cooky.period_id == null){
				filter_cooky.period_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty period list gets the marker back.
				if(filter_cooky.period_id.Count == 0){
					filter_cooky.period_id.Add("-1");
					selectAll_true();
				}else{
					// Pressed only if this period key is stored.
					if(filter_cooky.period_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_func_id) {//功效
			// Function entry lookup in the stored coloured-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
				}
			}
			// Typed view for func_id.
			CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] as CommodityFilter_Beautyglasses;
			
			// A null func_id becomes ["-1"].
			if(filter_cooky.func_id == null){
				filter_cooky.func_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty func_id is repaired to the all marker.
				if(filter_cooky.func_id.Count == 0){
					filter_cooky.func_id.Add("-1");
					selectAll_true();
				}else{
					// Pressed when this function key is stored.
					if(filter_cooky.func_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_mat_id) {//材质
			// Material entry lookup in the stored coloured-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
				}
			}
			// Typed view for mat_id.
			CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] as CommodityFilter_Beautyglasses;
			
			// A missing material list is seeded with ["-1"].
			if(filter_cooky.mat_id == null){
				filter_cooky.mat_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty material list gets the marker back.
				if(filter_cooky.mat_id.Count == 0){
					filter_cooky.mat_id.Add("-1");
					selectAll_true();
				}else{
					// Membership of this material key decides its look.
					if(filter_cooky.mat_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_diameter) {//直径
			// Diameter entry lookup in the stored coloured-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
				}
			}
			// Typed view for diameter.
			CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] as CommodityFilter_Beautyglasses;
			
			// A null diameter list becomes ["-1"].
			if(filter_cooky.diameter == null){
				filter_cooky.diameter = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty diameter list is refilled with the marker.
				if(filter_cooky.diameter.Count == 0){
					filter_cooky.diameter.Add("-1");
					selectAll_true();
				}else{
					// Pressed only if this diameter key is stored.
					if(filter_cooky.diameter.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_curve) {//孤度
			// Curve entry lookup in the stored coloured-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
				}
			}
			// Typed view for curve.
			CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] as CommodityFilter_Beautyglasses;
			
			// A null curve list is created as ["-1"].
			if(filter_cooky.curve == null){
				filter_cooky.curve = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty curve list is repaired the same way.
				if(filter_cooky.curve.Count == 0){
					filter_cooky.curve.Add("-1");
					selectAll_true();
				}else{
					// Pressed when this curve key is stored.
					if(filter_cooky.curve.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_price) {//价格
			// Price entry lookup in the stored coloured-lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
				}
			}
			// Typed view for price.
			CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] as CommodityFilter_Beautyglasses;
			
			// A null price list becomes ["-1"].
			if(filter_cooky.price == null){
				filter_cooky.price = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty price list gets the marker back.
				if(filter_cooky.price.Count == 0){
					filter_cooky.price.Add("-1");
					selectAll_true();
				}else{
					// Membership of this price key decides its look.
					if(filter_cooky.price.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else{
			
		}
		
		//镜片
		if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_brand_id) {//品牌
			// Lens group: reads and, if needed, creates the Filter_Lens entry.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
				}
			}
			// Typed view of the stored lens filter for brand_id.
			CommodityFilter_Lens filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] as CommodityFilter_Lens;
			
			// A null brand list is seeded with the all marker.
			if(filter_cooky.brand_id == null){
				filter_cooky.brand_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty brand list is repaired to ["-1"].
				if(filter_cooky.brand_id.Count == 0){
					filter_cooky.brand_id.Add("-1");
					selectAll_true();
				}else{
					// Pressed when this brand key is stored.
					if(filter_cooky.brand_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_coated_id) {//镀膜
			// Coating entry lookup in the stored lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
				}
			}
			// Typed view for coated_id.
			CommodityFilter_Lens filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] as CommodityFilter_Lens;
			
			// A null coating list becomes ["-1"].
			if(filter_cooky.coated_id == null){
				filter_cooky.coated_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty coating list gets the marker back.
				if(filter_cooky.coated_id.Count == 0){
					filter_cooky.coated_id.Add("-1");
					selectAll_true();
				}else{
					// Example: coated_id ["2","4"] presses the buttons keyed "2" and "4" only.
					if(filter_cooky.coated_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_refractive_id) {//折射率
			// Refractive-index entry lookup in the stored lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
				}
			}
			// Typed view for refractive_id.
			CommodityFilter_Lens filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] as CommodityFilter_Lens;
			
			// A missing refractive list is initialised to ["-1"].
			if(filter_cooky.refractive_id == null){
				filter_cooky.refractive_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty refractive list is refilled with the marker.
				if(filter_cooky.refractive_id.Count == 0){
					filter_cooky.refractive_id.Add("-1");
					selectAll_true();
				}else{
					// Pressed only if this index key is stored.
					if(filter_cooky.refractive_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_mat_id) {//材质
			// Material entry lookup in the stored lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
				}
			}
			// Typed view for mat_id.
			CommodityFilter_Lens filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] as CommodityFilter_Lens;
			
			// A null material list is created as ["-1"].
			if(filter_cooky.mat_id == null){
				filter_cooky.mat_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty material list gets the marker back.
				if(filter_cooky.mat_id.Count == 0){
					filter_cooky.mat_id.Add("-1");
					selectAll_true();
				}else{
					// Membership of this material key decides its look.
					if(filter_cooky.mat_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_price) {//价格
			// Price entry lookup in the stored lens filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
				}
			}
			// Typed view for price.
			CommodityFilter_Lens filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] as CommodityFilter_Lens;
			
			// A null price list becomes ["-1"].
			if(filter_cooky.price == null){
				filter_cooky.price = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty price list is repaired the same way.
				if(filter_cooky.price.Count == 0){
					filter_cooky.price.Add("-1");
					selectAll_true();
				}else{
					// Pressed when this price key is stored.
					if(filter_cooky.price.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else{
			
		}

		//护理用品
		if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Nursing_brand_id) {//品牌
			// Care products group: reads and, if needed, creates the Filter_Nursing entry.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Nursing)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Nursing, new CommodityFilter_Nursing());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] = new CommodityFilter_Nursing();
				}
			}
			// Typed view of the stored care-product filter for brand_id.
			CommodityFilter_Nursing filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] as CommodityFilter_Nursing;
			
			// A null brand list is seeded with the all marker.
			if(filter_cooky.brand_id == null){
				filter_cooky.brand_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty brand list is repaired to ["-1"].
				if(filter_cooky.brand_id.Count == 0){
					filter_cooky.brand_id.Add("-1");
					selectAll_true();
				}else{
					// Pressed when this brand key is stored.
					if(filter_cooky.brand_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Nursing_type_id) {//类型
			// Type entry lookup in the stored care-product filter.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Nursing)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Nursing, new CommodityFilter_Nursing());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] = new CommodityFilter_Nursing();
				}
			}
			// Typed view for type_id.
			CommodityFilter_Nursing filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] as CommodityFilter_Nursing;
			
			// A null type list becomes ["-1"].
			if(filter_cooky.type_id == null){
				filter_cooky.type_id = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty type list gets the marker back.
				if(filter_cooky.type_id.Count == 0){
					filter_cooky.type_id.Add("-1");
					selectAll_true();
				}else{
					// Membership of this type key decides its look.
					if(filter_cooky.type_id.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Nursing_price) {//价格
			// Price entry lookup in the stored care-product filter, the last dimension this
			// handler covers.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Nursing)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Nursing, new CommodityFilter_Nursing());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] == null){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] = new CommodityFilter_Nursing();
				}
			}
			// Typed view for price.
			CommodityFilter_Nursing filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] as CommodityFilter_Nursing;
			
			// A null price list is created as ["-1"].
			if(filter_cooky.price == null){
				filter_cooky.price = new List<string>{"-1"};
				selectAll_true();
			}else{
				// An empty price list is refilled with the marker.
				if(filter_cooky.price.Count == 0){
					filter_cooky.price.Add("-1");
					selectAll_true();
				}else{
					// Pressed only if this price key is stored.
					if(filter_cooky.price.Contains(ItemKey)){
						selectItem_true();
					}else{
						selectItem_false();
					}
				}
			}
		}else{
			
		}
	}
	
	/// <summary>
	/// Repaints this button from Filter_Temp for the category named by the event argument. The
	/// argument, not the button's parent, picks the filter class: GlassesType1 uses the sunglasses
	/// filter, Glasses the myopia one, GlassesType2 the functional one, and
	/// TransparentContactLenses, BeautyContactLenses, Lens and NursingSupplies their own.
	/// Filter_Temp is created or replaced exactly as in the click path, and the inner chain then
	/// repaints only when the button's dimension belongs to that category. The null and empty
	/// normalisation and the membership test match doUpdateClassificationItem.
	/// </summary>
	private void doUpdateTempClassificationItem (ClassificationTypeManager classification_type) {
		// Supplies the dimension id for the inner chains; the category itself comes from
		// classification_type.
		ClassificationItemButtonState itemButtonState = transform.parent.GetComponent<ClassificationItemButtonState> ();
	
		// Sunglasses category.
		if (classification_type == ClassificationTypeManager.GlassesType1) {//太阳镜
			// Runs for every button that receives the event, even one whose dimension belongs to
			// another category. Such a button still makes Filter_Temp a sunglasses filter but then
			// paints nothing in the chain below.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Sunglasses());
			}else{
				// A null entry, or one created for another category, is replaced by a new
				// CommodityFilter_Sunglasses, which discards its previous selections.
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
				   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Sunglasses)){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Sunglasses();
				}
			}
			
			// Typed view of the working filter; all sunglasses dimensions below read from this one
			// object.
			CommodityFilter_Sunglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Sunglasses;
			// Brand buttons of the sunglasses panel.
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_brand_id) {//品牌
				// A null list is seeded with ["-1"] and shown as all, the same rule the click path
				// relies on.
				if(filter_cooky.brand_id == null){
					filter_cooky.brand_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					// An empty list is repaired in place to the all marker.
					if(filter_cooky.brand_id.Count == 0){
						filter_cooky.brand_id.Add("-1");
						selectAll_true();
					}else{
						// Example: brand_id ["4","9"] presses these two brand buttons and leaves
						// the all button and the others normal.
						if(filter_cooky.brand_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_gender_id) {//性别
				// Gender buttons; example: gender_id ["1"] presses Male only.
				if(filter_cooky.gender_id == null){
					filter_cooky.gender_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.gender_id.Count == 0){
						filter_cooky.gender_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.gender_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_type_id) {//类型
				// Type buttons; a null or empty type_id is normalised to ["-1"] before painting.
				if(filter_cooky.type_id == null){
					filter_cooky.type_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.type_id.Count == 0){
						filter_cooky.type_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.type_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_mat_id) {//材质
				// Material buttons; each is pressed only when its key is in mat_id.
				if(filter_cooky.mat_id == null){
					filter_cooky.mat_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.mat_id.Count == 0){
						filter_cooky.mat_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.mat_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_face_id) {//脸型
				// Face buttons; for example face_id ["3"] presses Pear.
				if(filter_cooky.face_id == null){
					filter_cooky.face_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.face_id.Count == 0){
						filter_cooky.face_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.face_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Sunglass_price) {//价格
				// Price buttons of the sunglasses working filter.
				if(filter_cooky.price == null){
					filter_cooky.price = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.price.Count == 0){
						filter_cooky.price.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.price.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else{
				
			}
		}else if (classification_type == ClassificationTypeManager.GlassesType0) {//近视眼镜
			// Myopia category: Filter_Temp is made a myopia filter if absent, null or of another
			// category.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Myopiaglasses());
			}else{
				// A replacement here discards selections made under another category.
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
				   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Myopiaglasses)){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Myopiaglasses();
				}
			}
			
			// Typed view of the myopia working filter shared by the dimensions below.
			CommodityFilter_Myopiaglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Myopiaglasses;
			// Brand buttons of the myopia panel.
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_brand_id) {//品牌
				if(filter_cooky.brand_id == null){
					filter_cooky.brand_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.brand_id.Count == 0){
						filter_cooky.brand_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.brand_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_gender_id) {//性别
				// Gender buttons; membership of the label-derived key decides the look.
				if(filter_cooky.gender_id == null){
					filter_cooky.gender_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.gender_id.Count == 0){
						filter_cooky.gender_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.gender_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_style_id) {//款式
				// Style buttons, found only in this category.
				if(filter_cooky.style_id == null){
					filter_cooky.style_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.style_id.Count == 0){
						filter_cooky.style_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.style_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_type_id) {//类型
				// Type buttons of the myopia working filter.
				if(filter_cooky.type_id == null){
					filter_cooky.type_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.type_id.Count == 0){
						filter_cooky.type_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.type_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_mat_id) {//材质
				// Material buttons; null or empty mat_id becomes ["-1"] first.
				if(filter_cooky.mat_id == null){
					filter_cooky.mat_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.mat_id.Count == 0){
						filter_cooky.mat_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.mat_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_face_id) {//脸型
				// Face buttons; for example face_id ["1","5"] presses Square and Round.
				if(filter_cooky.face_id == null){
					filter_cooky.face_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.face_id.Count == 0){
						filter_cooky.face_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.face_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Myopicglasses_price) {//价格
				// Price buttons of the myopia working filter.
				if(filter_cooky.price == null){
					filter_cooky.price = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.price.Count == 0){
						filter_cooky.price.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.price.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else{
			
			}
		}else if (classification_type == ClassificationTypeManager.GlassesType2) {//功能眼镜
			// Functional category: Filter_Temp is made a functional filter if absent, null or of
			// another category.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Functionalglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
				   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Functionalglasses)){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Functionalglasses();
				}
			}
			
			// Typed view of the functional working filter.
			CommodityFilter_Functionalglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Functionalglasses;
			// Function-type buttons.
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Functionglasses_func_type_id) {//功效类型
				if(filter_cooky.func_type_id == null){
					filter_cooky.func_type_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.func_type_id.Count == 0){
						filter_cooky.func_type_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.func_type_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Functionglasses_face_id) {//脸型
				// Face buttons of the functional working filter.
				if(filter_cooky.face_id == null){
					filter_cooky.face_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.face_id.Count == 0){
						filter_cooky.face_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.face_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Functionglasses_price) {//价格
				// Price buttons of the functional working filter.
				if(filter_cooky.price == null){
					filter_cooky.price = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.price.Count == 0){
						filter_cooky.price.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.price.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else{
			
			}
		}else if (classification_type == ClassificationTypeManager.TransparentContactLenses) {//透明隐形眼镜
			// Transparent-lens category: Filter_Temp is made a transparent-lens filter if absent,
			// null or of another category.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Transparentglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
				   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Transparentglasses)){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Transparentglasses();
				}
			}
			
			// Typed view shared by the eight transparent-lens dimensions below.
			CommodityFilter_Transparentglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Transparentglasses;
			// Brand buttons of the transparent-lens panel.
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_brand_id) {//品牌
				if(filter_cooky.brand_id == null){
					filter_cooky.brand_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.brand_id.Count == 0){
						filter_cooky.brand_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.brand_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_water) {//含水量
				// Water-content buttons.
				if(filter_cooky.water == null){
					filter_cooky.water = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.water.Count == 0){
						filter_cooky.water.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.water.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_period_id) {//更换周期
				// Replacement-period buttons.
				if(filter_cooky.period_id == null){
					filter_cooky.period_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.period_id.Count == 0){
						filter_cooky.period_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.period_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_func_id) {//功效
				// Function buttons, stored in func_id.
				if(filter_cooky.func_id == null){
					filter_cooky.func_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.func_id.Count == 0){
						filter_cooky.func_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.func_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_mat_id) {//材质
				// Material buttons of the transparent-lens working filter.
				if(filter_cooky.mat_id == null){
					filter_cooky.mat_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.mat_id.Count == 0){
						filter_cooky.mat_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.mat_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_diameter) {//直径
				// Diameter buttons.
				if(filter_cooky.diameter == null){
					filter_cooky.diameter = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.diameter.Count == 0){
						filter_cooky.diameter.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.diameter.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_curve) {//孤度
				// Curve buttons.
				if(filter_cooky.curve == null){
					filter_cooky.curve = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.curve.Count == 0){
						filter_cooky.curve.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.curve.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Transparentglasses_price) {//价格
				// Price buttons of the transparent-lens working filter.
				if(filter_cooky.price == null){
					filter_cooky.price = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.price.Count == 0){
						filter_cooky.price.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.price.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else{
			
			}
		}else if (classification_type == ClassificationTypeManager.BeautyContactLenses) {//美瞳
			// Coloured-lens category: Filter_Temp is made a coloured-lens filter if absent, null
			// or of another category.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Beautyglasses());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
				   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Beautyglasses)){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Beautyglasses();
				}
			}
			
			// Typed view shared by the nine coloured-lens dimensions below.
			CommodityFilter_Beautyglasses filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Beautyglasses;
			// Brand buttons of the coloured-lens panel.
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_brand_id) {//品牌
				if(filter_cooky.brand_id == null){
					filter_cooky.brand_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.brand_id.Count == 0){
						filter_cooky.brand_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.brand_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_color_id) {//颜色
				// Colour buttons, found only in this category.
				if(filter_cooky.color_id == null){
					filter_cooky.color_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.color_id.Count == 0){
						filter_cooky.color_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.color_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_water) {//含水量
				// Water-content buttons of the coloured-lens working filter.
				if(filter_cooky.water == null){
					filter_cooky.water = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.water.Count == 0){
						filter_cooky.water.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.water.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_period_id) {//更换周期
				// Replacement-period buttons.
				if(filter_cooky.period_id == null){
					filter_cooky.period_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.period_id.Count == 0){
						filter_cooky.period_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.period_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_func_id) {//功效
				// Function buttons.
				if(filter_cooky.func_id == null){
					filter_cooky.func_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.func_id.Count == 0){
						filter_cooky.func_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.func_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_mat_id) {//材质
				// Material buttons.
				if(filter_cooky.mat_id == null){
					filter_cooky.mat_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.mat_id.Count == 0){
						filter_cooky.mat_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.mat_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_diameter) {//直径
				// Diameter buttons.
				if(filter_cooky.diameter == null){
					filter_cooky.diameter = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.diameter.Count == 0){
						filter_cooky.diameter.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.diameter.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_curve) {//孤度
				// Curve buttons.
				if(filter_cooky.curve == null){
					filter_cooky.curve = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.curve.Count == 0){
						filter_cooky.curve.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.curve.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Beautyglasses_price) {//价格
				// Price buttons of the coloured-lens working filter.
				if(filter_cooky.price == null){
					filter_cooky.price = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.price.Count == 0){
						filter_cooky.price.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.price.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else{
			
			}
		}else if (classification_type == ClassificationTypeManager.Lens) {//镜片
			// Lens category: Filter_Temp is made a lens filter if absent, null or of another
			// category.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Lens());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
				   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Lens)){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Lens();
				}
			}
			
			// Typed view shared by the five lens dimensions below.
			CommodityFilter_Lens filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Lens;
			// Brand buttons of the lens panel.
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_brand_id) {//品牌
				if(filter_cooky.brand_id == null){
					filter_cooky.brand_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.brand_id.Count == 0){
						filter_cooky.brand_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.brand_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_coated_id) {//镀膜
				// Coating buttons.
				if(filter_cooky.coated_id == null){
					filter_cooky.coated_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.coated_id.Count == 0){
						filter_cooky.coated_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.coated_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_refractive_id) {//折射率
				// Refractive-index buttons.
				if(filter_cooky.refractive_id == null){
					filter_cooky.refractive_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.refractive_id.Count == 0){
						filter_cooky.refractive_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.refractive_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_mat_id) {//材质
				// Material buttons of the lens working filter.
				if(filter_cooky.mat_id == null){
					filter_cooky.mat_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.mat_id.Count == 0){
						filter_cooky.mat_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.mat_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Lens_price) {//价格
				// Price buttons of the lens working filter.
				if(filter_cooky.price == null){
					filter_cooky.price = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.price.Count == 0){
						filter_cooky.price.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.price.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else{
			
			}
		}else if (classification_type == ClassificationTypeManager.NursingSupplies) {//护理用品
			// Care-product category: Filter_Temp is made a care-product filter if absent, null or
			// of another category.
			if(!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp)){
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, new CommodityFilter_Nursing());
			}else{
				if(MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] == null
				   || (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] != null && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp].commodityFilterType != CommodityFilterTypeMananger.Filter_Nursing)){
					MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = new CommodityFilter_Nursing();
				}
			}
			
			// Typed view of the care-product working filter.
			CommodityFilter_Nursing filter_cooky = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] as CommodityFilter_Nursing;
			// Brand buttons of the care-product panel.
			if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Nursing_brand_id) {//品牌
				if(filter_cooky.brand_id == null){
					filter_cooky.brand_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.brand_id.Count == 0){
						filter_cooky.brand_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.brand_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Nursing_type_id) {//类型
				// Type buttons.
				if(filter_cooky.type_id == null){
					filter_cooky.type_id = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.type_id.Count == 0){
						filter_cooky.type_id.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.type_id.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else if (itemButtonState.FilterIDManager == ClassificationFilterIDManager.Nursing_price) {//价格
				// Price buttons, the last dimension this handler covers.
				if(filter_cooky.price == null){
					filter_cooky.price = new List<string>{"-1"};
					selectAll_true();
				}else{
					if(filter_cooky.price.Count == 0){
						filter_cooky.price.Add("-1");
						selectAll_true();
					}else{
						if(filter_cooky.price.Contains(ItemKey)){
							selectItem_true();
						}else{
							selectItem_false();
						}
					}
				}
			}else{
				
			}
		}
	}
	//选全部状态为true
	private void selectAll_true(){
		// Paints the all state across the group: siblings with a real key get NormalSprite and
		// grey text, and the "-1" button gets PressedSprite and white text.
		// GetComponentsInChildren without includeInactive returns only active components, so
		// hidden options keep their old look until they are repainted later.
		ClassificationItemButtonState itemButtonState = transform.parent.GetComponent<ClassificationItemButtonState> ();
		// Collects this button and its siblings, plus any deeper descendant that carries the
		// component.
		ClassificationItemComponent[] itemComponents = transform.parent.GetComponentsInChildren<ClassificationItemComponent> ();
		
		// GetComponentsInChildren returns an empty array rather than null, so the button-state
		// check is what stops the loop when the parent lacks ClassificationItemButtonState.
		if (itemComponents != null && itemButtonState != null) {
			for (int i = 0; i < itemComponents.Length; i++) {
				// Options with real keys are shown as unselected.
				if (itemComponents[i].ItemKey != "-1") {
					if (itemButtonState.NormalSprite != null) {
						// The label color only changes inside the sprite check, so with no
						// NormalSprite the text keeps its old color too.
						itemComponents [i].GetComponent<Image> ().sprite = itemButtonState.NormalSprite;
						if (itemComponents [i].GetComponentInChildren<Text> () != null) {
							// 50/255 is about 0.196 per channel, the dark grey used for unselected
							// labels throughout this class.
							itemComponents [i].GetComponentInChildren<Text> ().color = new Color (50f / 255, 50f / 255, 50f / 255);
						}
					}
				}else{
					// The all option is shown pressed with white text.
					if (itemButtonState.PressedSprite != null) {
						itemComponents [i].GetComponent<Image> ().sprite = itemButtonState.PressedSprite;
						if (itemComponents [i].GetComponentInChildren<Text> () != null) {
							itemComponents [i].GetComponentInChildren<Text> ().color = Color.white;
						}
					}
				}
			}
		}
	}
	//选全部状态为false
	private void selectAll_false(){
		// Unpresses the all button only and leaves every real option as it is. It runs right after
		// a pick or an unpick, so the all button looks off whenever the list holds real keys.
		ClassificationItemButtonState itemButtonState = transform.parent.GetComponent<ClassificationItemButtonState> ();
		ClassificationItemComponent[] itemComponents = transform.parent.GetComponentsInChildren<ClassificationItemComponent> ();

		if (itemComponents != null && itemButtonState != null) {
			for (int i = 0; i < itemComponents.Length; i++) {
				// Only the first "-1" button found is repainted, so a group is expected to hold a
				// single all option.
				if (itemComponents[i].ItemKey == "-1") {
					if (itemButtonState.NormalSprite != null) {
						itemComponents [i].GetComponent<Image> ().sprite = itemButtonState.NormalSprite;
						if (itemComponents [i].GetComponentInChildren<Text> () != null) {
							itemComponents [i].GetComponentInChildren<Text> ().color = new Color (50f / 255, 50f / 255, 50f / 255);
						}
					}
					// Ends the scan once the all button has been handled.
					break;
				}
			}
		}
	}
	//单选状态为true
	private void selectOnlySelf_true(){
		// Single-choice painting: every sibling whose key differs from this button's goes normal,
		// and every one with the same key, this button included, goes pressed.
		ClassificationItemButtonState itemButtonState = transform.parent.GetComponent<ClassificationItemButtonState> ();
		ClassificationItemComponent[] itemComponents = transform.parent.GetComponentsInChildren<ClassificationItemComponent> ();
		
		if (itemComponents != null && itemButtonState != null) {
			for (int i = 0; i < itemComponents.Length; i++) {
				// Compares keys rather than objects, so two siblings sharing a key are pressed
				// together.
				if (itemComponents[i].ItemKey != ItemKey) {
					if (itemButtonState.NormalSprite != null) {
						itemComponents [i].GetComponent<Image> ().sprite = itemButtonState.NormalSprite;
						if (itemComponents [i].GetComponentInChildren<Text> () != null) {
							itemComponents [i].GetComponentInChildren<Text> ().color = new Color (50f / 255, 50f / 255, 50f / 255);
						}
					}
				}else{
					if (itemButtonState.PressedSprite != null) {
						itemComponents [i].GetComponent<Image> ().sprite = itemButtonState.PressedSprite;
						if (itemComponents [i].GetComponentInChildren<Text> () != null) {
							itemComponents [i].GetComponentInChildren<Text> ().color = Color.white;
						}
					}
				}
			}
		}
	}
	//设置单状态为选中
	private void selectItem_true(){
		// Presses only this button with PressedSprite and a white label. Siblings are untouched,
		// which is how several picks stay pressed at once.
		ClassificationItemButtonState itemButtonState = transform.parent.GetComponent<ClassificationItemButtonState> ();
		// Without the parent state or a pressed sprite nothing changes, label color included.
		if (itemButtonState != null && itemButtonState.PressedSprite != null) {
			GetComponent<Image> ().sprite = itemButtonState.PressedSprite;
			if (GetComponentInChildren<Text> () != null) {
				GetComponentInChildren<Text> ().color = Color.white;
			}
		}
	}
	//设置单状态为非选中
	private void selectItem_false(){
		// Returns only this button to NormalSprite and the grey label, leaving siblings and the
		// all button unchanged.
		ClassificationItemButtonState itemButtonState = transform.parent.GetComponent<ClassificationItemButtonState> ();
		// Nothing changes unless both the parent state and its NormalSprite exist.
		if (itemButtonState != null && itemButtonState.NormalSprite != null) {
			GetComponent<Image>().sprite =  itemButtonState.NormalSprite;
			if (GetComponentInChildren<Text> () != null) {
				GetComponentInChildren<Text> ().color = new Color (50f / 255, 50f / 255, 50f / 255);
			}
		}
	}
}
