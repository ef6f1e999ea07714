/*
 * Drives a paged replenishment screen of up to eight item slots found under Content, fed from
 * MainManager.Instance.replenishmentAisleListData. InitializationPanel must run first: it fills
 * the slot dictionary and wires the paging, submit and cancel buttons. LoadData then maps one page
 * of aisle items onto the slots, and the paging buttons step current_page through LoadData.
 * ReqReplenishment checks that every aisle with new content is confirmed before
 * SubmitReplenishment builds a JSON request from the confirmed aisles and hands it to
 * dataBaseInteractiveManager. QuitReplenishmentPanel tears the slots down and drops the
 * references, so the panel must be initialized again before reuse.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Networking;
using System;
using UnityEngine.UI;
using LitJson;
using System.Net.Sockets;
using System.Linq;
using System.Security.Cryptography;

public class ReplenishmentManager : MonoBehaviour {

	/// <summary>
	/// Maps a slot number (1 to 8, taken from the child name) to its item component. The page
	/// arithmetic uses Count as the page size and reads keys 1..Count, so it assumes the found
	/// slots are numbered from 1 without gaps.
	/// </summary>
	Dictionary<int, ReplenishmentContentItemComponent> ReplenishmentDictionary;
	Text PageNumber;
	/// <summary>
	/// One-based page on screen, or 0 when there is no data; count_page is the total page count,
	/// and both are printed as current/count in PageNumber.
	/// </summary>
	int current_page = 0;
	int count_page = 0;

	[HideInInspector]
	public GameObject ReplenishmentError;
	/// <summary>
	/// These three buttons are kept so ReplenishmentQueryForButtonState can toggle them; the cancel
	/// button is not stored and is never toggled.
	/// </summary>
	Button PreviousPage_Transform_Button;
	Button NextPage_Transform_Button;
	Button ReqReplenishment_Transform_Button;

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Builds the slots first, then looks up each control by child name; a missing child is skipped
	/// silently and its field keeps its earlier value.
	/// </summary>
	public void InitializationPanel(){
		//添加补货组件
		AddReplenishmentContentItemComponent ();
		//补货错误信息界面
		UnityEngine.Transform ReplenishmentError_transform = this.gameObject.transform.FindChild ("ReplenishmentError");
		if (ReplenishmentError_transform != null) {
			ReplenishmentError = null;
			ReplenishmentError = ReplenishmentError_transform.gameObject;
			ReplenishmentError.gameObject.SetActive (false);
		}
		//上一页
		UnityEngine.Transform PreviousPage_Transform = this.gameObject.transform.FindChild ("PreviousPage");
		if (PreviousPage_Transform != null) {
			PreviousPage_Transform_Button = null;
			PreviousPage_Transform_Button = PreviousPage_Transform.GetComponent<Button> ();
			// Clearing listeners before adding one keeps repeated initialization from stacking
			// handlers, so a click calls PreviousPage_func only once.
			PreviousPage_Transform_Button.onClick.RemoveAllListeners ();
			PreviousPage_Transform_Button.onClick.AddListener (delegate() {
				PreviousPage_func ();
			});
		}

		//下一页
		UnityEngine.Transform NextPage_Transform = this.gameObject.transform.FindChild ("NextPage");
		if (NextPage_Transform != null) {
			NextPage_Transform_Button = null;
			NextPage_Transform_Button = NextPage_Transform.GetComponent<Button> ();
			NextPage_Transform_Button.onClick.RemoveAllListeners ();
			NextPage_Transform_Button.onClick.AddListener (delegate() {
				NextPage_func ();
			});
		}
		//页码
		UnityEngine.Transform PageNumber_Transform = this.gameObject.transform.FindChild ("PageNumber");
		if (PageNumber_Transform != null) {
			PageNumber = PageNumber_Transform.GetComponent<Text> ();
		}
		//补货
		UnityEngine.Transform ReqReplenishment_Transform = this.gameObject.transform.FindChild ("ReqReplenishment");
		if (ReqReplenishment_Transform != null) {
			ReqReplenishment_Transform_Button = null;
			ReqReplenishment_Transform_Button = ReqReplenishment_Transform.GetComponent<Button> ();
			ReqReplenishment_Transform_Button.onClick.RemoveAllListeners ();
			ReqReplenishment_Transform_Button.onClick.AddListener (delegate() {
				ReqReplenishment ();
			});
		}
		//取消补货
		UnityEngine.Transform CancelReplenishment_Transform = this.gameObject.transform.FindChild ("CancelReplenishment");
		if (CancelReplenishment_Transform != null) {
			Button CancelReplenishment_Transform_Button = null;
			CancelReplenishment_Transform_Button = CancelReplenishment_Transform.GetComponent<Button> ();
			CancelReplenishment_Transform_Button.onClick.RemoveAllListeners ();
			CancelReplenishment_Transform_Button.onClick.AddListener (delegate() {
				CancelReplenishment ();
			});
		}
	}

	/// <summary>
	/// Destroys each slot's content and nulls every stored reference. Afterwards LoadData does
	/// nothing until InitializationPanel runs again. The loop reads keys 1..Count, so it depends on
	/// gap-free slot numbering.
	/// </summary>
	public void QuitReplenishmentPanel(){
		for (int i = 1; i <= ReplenishmentDictionary.Count; i++) {
			ReplenishmentDictionary [i].DestroyImmediateReplenishmentContentItemComponent ();
			ReplenishmentDictionary [i] = null;
		}
		ReplenishmentError = null;
		PreviousPage_Transform_Button = null;
		NextPage_Transform_Button = null;
		ReqReplenishment_Transform_Button = null;
		ReplenishmentDictionary = null;
	}
	/// <summary>
	/// 异常处理.
	/// </summary>
	public void LoadFail(){
		// Re-enables the paging and submit buttons, blanks all slots and opens the shared error
		// panel with only its resource sub-panel visible, the same combination LoadData shows for
		// a page below 1.
		ReplenishmentQueryForButtonState (true);
		for (int i = 1; i <= ReplenishmentDictionary.Count; i++) {
			ReplenishmentDictionary [i].ClearReplenishmentData(true);
		}
		MainManager.Instance.mainUIManager.ReplenishmentErrorPanel.SetActive(true);
		MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_req.SetActive(false);
		MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_resource.SetActive(true);
		MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_del.SetActive(false);
	}


	/// <summary>
	/// page defaults to 1; values above the page count are clamped to the last page, and values
	/// below 1 show the error panel without touching the slots.
	/// </summary>
	public void LoadData(int page = 1){
		ReplenishmentQueryForButtonState (true);
		if (ReplenishmentError != null) {
			ReplenishmentError.gameObject.SetActive (false);
		}
		if (page >= 1) {
			if (ReplenishmentDictionary != null) {
				if ((MainManager.Instance.replenishmentAisleListData != null) && (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData != null) && (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData.Count != 0)) {
					// Ceiling division of aisle items by slot count: with 19 items and 8 slots,
					// 19/8 = 2 plus 1 for the remainder of 3 gives 3 pages.
					count_page = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData.Count / this.ReplenishmentDictionary.Count + ((MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData.Count % this.ReplenishmentDictionary.Count) > 0 ? 1 : 0);
					if (page <= count_page) {
						current_page = page;
					} else {
						current_page = count_page;
					}
					int count_value = 0;
					// On the last page only the leftover items fill slots: for 19 items on page 3
					// of 3, 19 - 2*8 = 3, so slots 1 to 3 load and slots 4 to 8 are cleared.
					if (current_page == count_page) {
						count_value = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData.Count - ((current_page - 1) * ReplenishmentDictionary.Count);
					} else {
						count_value = ReplenishmentDictionary.Count;
					}
					for (int i = 1; i <= ReplenishmentDictionary.Count; i++) {
						if (i <= count_value) {
							// Slot i on page p takes list position (p-1)*slotCount + i - 1, so
							// page 3, slot 2 with 8 slots gives position 17. The slot receives
							// that item's own index field, not the list position.
							ReplenishmentDictionary [i].LoadReplenishmentData (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData [(current_page - 1) * ReplenishmentDictionary.Count + i - 1].index);
						} else {
							ReplenishmentDictionary [i].ClearReplenishmentData(true);
						}
					}
				} else {
					// With no aisle data the panel resets to page 0 of 0 and blanks every slot, so
					// stale items do not stay visible.
					current_page = 0;
					count_page = 0;
					for (int i = 1; i <= ReplenishmentDictionary.Count; i++) {
						ReplenishmentDictionary [i].ClearReplenishmentData(true);
					}
				}
				// This runs only when slots exist; in the empty case the label is still written
				// and shows 0/0.
				if (PageNumber != null) {
					PageNumber.text = current_page + "/" + count_page;
				}
			}
		}else{
			MainManager.Instance.mainUIManager.ReplenishmentErrorPanel.SetActive(true);
			MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_req.SetActive(false);
			MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_resource.SetActive(true);
			MainManager.Instance.mainUIManager.ReplenishmentErrorPanel_del.SetActive(false);
		}
	}
	/// <summary>
	/// 添加补货组件.
	/// </summary>
	void AddReplenishmentContentItemComponent(){
		// Creates the dictionary on first use, then clears it so re-initialization rebuilds the
		// slot map from the current children.
		if (ReplenishmentDictionary == null) {
			ReplenishmentDictionary = new Dictionary<int, ReplenishmentContentItemComponent> ();
		}
		this.ReplenishmentDictionary.Clear ();
		// All eight fixed child paths are handled the same way: reuse the item component or add
		// one, initialize it and register it under its number. A missing child leaves its key
		// absent.
		UnityEngine.Transform ReplenishmentContentItem_1_Transform = this.gameObject.transform.FindChild ("Content/ReplenishmentItem (1)");
		if (ReplenishmentContentItem_1_Transform != null) {
			ReplenishmentContentItemComponent ReplenishmentContentItem = ReplenishmentContentItem_1_Transform.gameObject.GetComponent<ReplenishmentContentItemComponent>();
			if (ReplenishmentContentItem == null) {
				ReplenishmentContentItem = ReplenishmentContentItem_1_Transform.gameObject.AddComponent<ReplenishmentContentItemComponent> ();
			} 
			ReplenishmentContentItem.InitializationReplenishmentContentItemComponent ();
			this.ReplenishmentDictionary.Add (1, ReplenishmentContentItem);
		}
		UnityEngine.Transform ReplenishmentContentItem_2_Transform = this.gameObject.transform.FindChild ("Content/ReplenishmentItem (2)");
		if (ReplenishmentContentItem_2_Transform != null) {
			ReplenishmentContentItemComponent ReplenishmentContentItem = ReplenishmentContentItem_2_Transform.gameObject.GetComponent<ReplenishmentContentItemComponent>();
			if (ReplenishmentContentItem == null) {
				ReplenishmentContentItem = ReplenishmentContentItem_2_Transform.gameObject.AddComponent<ReplenishmentContentItemComponent> ();
			} 
			ReplenishmentContentItem.InitializationReplenishmentContentItemComponent ();
			this.ReplenishmentDictionary.Add (2, ReplenishmentContentItem);
		}
		UnityEngine.Transform ReplenishmentContentItem_3_Transform = this.gameObject.transform.FindChild ("Content/ReplenishmentItem (3)");
		if (ReplenishmentContentItem_3_Transform != null) {
			ReplenishmentContentItemComponent ReplenishmentContentItem = ReplenishmentContentItem_3_Transform.gameObject.GetComponent<ReplenishmentContentItemComponent>();
			if (ReplenishmentContentItem == null) {
				ReplenishmentContentItem = ReplenishmentContentItem_3_Transform.gameObject.AddComponent<ReplenishmentContentItemComponent> ();
			} 
			ReplenishmentContentItem.InitializationReplenishmentContentItemComponent ();
			this.ReplenishmentDictionary.Add (3, ReplenishmentContentItem);
		}
		UnityEngine.Transform ReplenishmentContentItem_4_Transform = this.gameObject.transform.FindChild ("Content/ReplenishmentItem (4)");
		if (ReplenishmentContentItem_4_Transform != null) {
			ReplenishmentContentItemComponent ReplenishmentContentItem = ReplenishmentContentItem_4_Transform.gameObject.GetComponent<ReplenishmentContentItemComponent>();
			if (ReplenishmentContentItem == null) {
				ReplenishmentContentItem = ReplenishmentContentItem_4_Transform.gameObject.AddComponent<ReplenishmentContentItemComponent> ();
			} 
			ReplenishmentContentItem.InitializationReplenishmentContentItemComponent ();
			this.ReplenishmentDictionary.Add (4, ReplenishmentContentItem);
		}
		UnityEngine.Transform ReplenishmentContentItem_5_Transform = this.gameObject.transform.FindChild ("Content/ReplenishmentItem (5)");
		if (ReplenishmentContentItem_5_Transform != null) {
			ReplenishmentContentItemComponent ReplenishmentContentItem = ReplenishmentContentItem_5_Transform.gameObject.GetComponent<ReplenishmentContentItemComponent>();
			if (ReplenishmentContentItem == null) {
				ReplenishmentContentItem = ReplenishmentContentItem_5_Transform.gameObject.AddComponent<ReplenishmentContentItemComponent> ();
			} 
			ReplenishmentContentItem.InitializationReplenishmentContentItemComponent ();
			this.ReplenishmentDictionary.Add (5, ReplenishmentContentItem);
		}
		UnityEngine.Transform ReplenishmentContentItem_6_Transform = this.gameObject.transform.FindChild ("Content/ReplenishmentItem (6)");
		if (ReplenishmentContentItem_6_Transform != null) {
			ReplenishmentContentItemComponent ReplenishmentContentItem = ReplenishmentContentItem_6_Transform.gameObject.GetComponent<ReplenishmentContentItemComponent>();
			if (ReplenishmentContentItem == null) {
				ReplenishmentContentItem = ReplenishmentContentItem_6_Transform.gameObject.AddComponent<ReplenishmentContentItemComponent> ();
			} 
			ReplenishmentContentItem.InitializationReplenishmentContentItemComponent ();
			this.ReplenishmentDictionary.Add (6, ReplenishmentContentItem);
		}
		UnityEngine.Transform ReplenishmentContentItem_7_Transform = this.gameObject.transform.FindChild ("Content/ReplenishmentItem (7)");
		if (ReplenishmentContentItem_7_Transform != null) {
			ReplenishmentContentItemComponent ReplenishmentContentItem = ReplenishmentContentItem_7_Transform.gameObject.GetComponent<ReplenishmentContentItemComponent>();
			if (ReplenishmentContentItem == null) {
				ReplenishmentContentItem = ReplenishmentContentItem_7_Transform.gameObject.AddComponent<ReplenishmentContentItemComponent> ();
			} 
			ReplenishmentContentItem.InitializationReplenishmentContentItemComponent ();
			this.ReplenishmentDictionary.Add (7, ReplenishmentContentItem);
		}
		UnityEngine.Transform ReplenishmentContentItem_8_Transform = this.gameObject.transform.FindChild ("Content/ReplenishmentItem (8)");
		if (ReplenishmentContentItem_8_Transform != null) {
			ReplenishmentContentItemComponent ReplenishmentContentItem = ReplenishmentContentItem_8_Transform.gameObject.GetComponent<ReplenishmentContentItemComponent>();
			if (ReplenishmentContentItem == null) {
				ReplenishmentContentItem = ReplenishmentContentItem_8_Transform.gameObject.AddComponent<ReplenishmentContentItemComponent> ();
			} 
			ReplenishmentContentItem.InitializationReplenishmentContentItemComponent ();
			this.ReplenishmentDictionary.Add (8, ReplenishmentContentItem);
		}
		ReplenishmentQueryForButtonState (true);
	}
	public void PreviousPage_func(){
		ReplenishmentQueryForButtonState (true);
		// Looks the label up on demand when InitializationPanel has not stored it.
		if (PageNumber == null) {
			UnityEngine.Transform PageNumber_Transform = this.gameObject.transform.FindChild ("PageNumber");
			if (PageNumber_Transform != null) {
				PageNumber = PageNumber_Transform.GetComponent<Text> ();
			}
		}
		// At page 1 or below nothing reloads. Otherwise LoadData loads the previous page and
		// rewrites the label itself, while the write below keeps the label current when the page
		// did not change.
		if (current_page > 1) {
			current_page = current_page - 1;
			LoadData (current_page);
		}
		if (PageNumber != null) {
			PageNumber.text = current_page + "/" + count_page;
		}
	}
	public void NextPage_func(){
		ReplenishmentQueryForButtonState (true);
		if (PageNumber == null) {
			UnityEngine.Transform PageNumber_Transform = this.gameObject.transform.FindChild ("PageNumber");
			if (PageNumber_Transform != null) {
				PageNumber = PageNumber_Transform.GetComponent<Text> ();
			}
		}
		// Stops at count_page; with no data both values are 0, so the button does nothing.
		if (current_page < count_page) {
			current_page = current_page + 1;
			LoadData (current_page);
		}
		if (PageNumber != null) {
			PageNumber.text = current_page + "/" + count_page;
		}
	}
	/// <summary>
	/// Sets interactable on the three stored buttons and skips any that were not found; every call
	/// in this class passes true.
	/// </summary>
	public void ReplenishmentQueryForButtonState(bool state = true){
		if (PreviousPage_Transform_Button != null) {
			PreviousPage_Transform_Button.interactable = state;
		}
		if (NextPage_Transform_Button != null) {
			NextPage_Transform_Button.interactable = state;
		}
		if (ReqReplenishment_Transform_Button != null) {
			ReqReplenishment_Transform_Button.interactable = state;
		}
	}

	/// <summary>
	/// Gate before submitting. It returns silently when either ID is missing. It also stops at the
	/// first aisle that has new content (flag set or content object present) but is not confirmed,
	/// and shows a toast with that aisle's name.
	/// </summary>
	public void ReqReplenishment(){
		bool bool_true = true;
		if ((MainManager.Instance.ReplenishmentID == null) || (MainManager.Instance.MachineID == null)) {
			return;
		}
		if ((MainManager.Instance.replenishmentAisleListData != null) && (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData != null)) {
			for (int i = 0; i < MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData.Count; i++) {
				bool bool_replenishmentSure = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData [i].replenishmentSure;
				bool bool_IsHasReplenishmentAisleContentAfter = (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData [i].IsHasReplenishmentAisleContentAfter == bool_true);
				bool bool_ReplenishmentAisleContentAfter = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[i].ReplenishmentAisleContentAfter != null;
				if (!bool_replenishmentSure) {
					if (bool_IsHasReplenishmentAisleContentAfter || bool_ReplenishmentAisleContentAfter) {
						MainManager.Instance.mainUIManager.showReplenishmentSureToastPanel (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData [i].aisleName);
						return;
					}
				}
			}
		}
		SubmitReplenishment ();
	}

	void CancelReplenishment(){
		MainManager.Instance.mainUIManager.ClearReplenishmentDataAndQuitReplenishment ();
	}

	public void SubmitReplenishment(){
		bool bool_true = true;
		// bool_Do turns false as soon as any aisle qualifies, and it decides between sending a
		// request and the local toast-only path.
		bool bool_Do = true;
		string json = "";
		JsonData data = new JsonData ();
		data ["replenishment_id"] = MainManager.Instance.ReplenishmentID;
		data ["machine_id"] = MainManager.Instance.MachineID;
		if (MainManager.Instance.replenishmentAisleListData != null) {
			data ["task_id"] = MainManager.Instance.replenishmentAisleListData.task_id;
		} else {
			// Without list data, task_id is sent as the string -1.
			data ["task_id"] = "-1";
		}
		// This starts as an untyped LitJson node, which becomes an array on the first Add.
		data ["aisle"] = new JsonData ();
		if ((MainManager.Instance.replenishmentAisleListData != null) && (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData != null)) {
			for (int i = 0; i < MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData.Count; i++) {
				bool bool_replenishmentSure = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[i].replenishmentSure == bool_true;
				bool bool_ReplenishmentAisleContentAfter= MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData [i].ReplenishmentAisleContentAfter != null;
				bool bool_IsHasReplenishmentAisleContentAfter = (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[i].IsHasReplenishmentAisleContentAfter == bool_true);
				// Only aisles that are confirmed and carry new content, by flag or by object, go
				// into the aisle array.
				if (bool_replenishmentSure) {
					if (bool_ReplenishmentAisleContentAfter || bool_IsHasReplenishmentAisleContentAfter) {
						if (bool_Do) {
							bool_Do = false;
						}
						JsonData data_aisle_item = new JsonData ();
						data_aisle_item ["aisle_id"] = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[i].aisleID;
						if (MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[i].ReplenishmentAisleContentAfter != null) {
							data_aisle_item ["product_id"] = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[i].ReplenishmentAisleContentAfter.productID;
							data_aisle_item ["color_id"] = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[i].ReplenishmentAisleContentAfter.colorID;

							data_aisle_item ["rd"] = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[i].ReplenishmentAisleContentAfter.replenishment_rd;
							data_aisle_item ["as"] = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[i].ReplenishmentAisleContentAfter.replenishment_as;
							data_aisle_item ["axis"] = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[i].ReplenishmentAisleContentAfter.replenishment_axis;

							data_aisle_item ["count"] = MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData[i].ReplenishmentAisleContentAfter.replenishmentNumber;
						} 
						else {
							// When the flag is set but there is no content object, placeholder
							// values are sent: the literal string null for product and color,
							// empty strings for rd, as and axis, and a count of 0.
							data_aisle_item ["product_id"] = "null";
							data_aisle_item ["color_id"] = "null";

							data_aisle_item ["rd"] = string.Empty;
							data_aisle_item ["as"] = string.Empty;
							data_aisle_item ["axis"] = string.Empty;

							data_aisle_item ["count"] = 0;
						}
						if (data_aisle_item != null) {
							data ["aisle"].Add (data_aisle_item);
						}
					}
				}
			}
		}
		// No qualifying aisle means no request. A chained toast sequence runs, and when it
		// finishes the main resources are refreshed and the replenishment data is cleared and the
		// screen left, all without contacting the server.
		if (bool_Do) {
			MainManager.Instance.mainUIManager.doReplenishmentToast (2);
			StartCoroutine (MainManager.Instance.mainUIManager.doHideReplenishmentToastPanel (()=>{
				MainManager.Instance.mainUIManager.doReplenishmentToast (3);
				StartCoroutine (MainManager.Instance.mainUIManager.doHideReplenishmentToastPanel (()=>{
					//刷新数据
					MainManager.Instance.RefreshMainResources ();
					//清空数据并退出补货
					MainManager.Instance.mainUIManager.ClearReplenishmentDataAndQuitReplenishment ();
				},3,2f));
			},2,2f));
			return;
		}
		// This is reached only when at least one aisle is in the array.
		json = data.ToJson ();
		if (json == null || json.Trim () == string.Empty) {
			return;
		}

		MainManager.Instance.mainUIManager.doReplenishmentToast (2);
		// The request coroutine runs on this component, so it stops if this GameObject is
		// deactivated or destroyed.
		StartCoroutine (MainManager.Instance.dataBaseInteractiveManager.SubmitReplenishmentData (json, 5));
	}
}
