/*
 * Runs a countdown-then-capture flow for one of three modes (two eye-point modes and a face-shape
 * mode) and applies what comes back. The caller must first run one of the setup methods
 * DetectionPoint_2d, DetectionPoint_quarivik or DetectionFace_func. That call records the mode in
 * DetectionStr, hides the try-on models and opens the capture panel. reqDownTime then starts a
 * five-second countdown, and when it reaches zero doDetection passes the mode string to
 * CaptureCtl.CaptureScreenshot. The result handlers onDetectionPoint, onDetectionFace and
 * DetectionError branch on the same string, and a face result sets face_id, which
 * FaceDetection_sure pushes into the three glasses filters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using UnityEngine.SceneManagement;
using WebSocketSharp;
using ICSharpCode.SharpZipLib.Zip;

public class DetectionController : MonoBehaviour {
	/// <summary>
	/// Receives the mode string in doDetection; if it is unassigned, the countdown still runs out
	/// but nothing is captured.
	/// </summary>
	public CaptureController CaptureCtl;
	public GameObject CapturePanel;
	public Text DetectionErrorText;
	/// <summary>
	/// reqDownTime does nothing at all unless both this and DownTimePanel are assigned.
	/// </summary>
	public GameObject MadeCaptureButton;
	/// <summary>
	/// Must have a child named "TimeText" carrying a Text component, which is looked up again on
	/// every countdown tick.
	/// </summary>
	public GameObject DownTimePanel;

	[Header("Detection Face")]
	public GameObject FacePanel;
	/// <summary>
	/// Its sprite is replaced by OpenFacePanel_func according to the detected shape and the current
	/// language.
	/// </summary>
	public Image FaceGuidePanel;
	/// <summary>
	/// Each shape has a pair: the _ch sprite is used when the language is "Chinese" and the _en
	/// sprite otherwise; if the chosen sprite is unassigned, the guide keeps whatever sprite it
	/// already had.
	/// </summary>
	public Sprite face_detection_Square_ch;
	public Sprite face_detection_Square_en;
	public Sprite face_detection_Round_ch;
	public Sprite face_detection_Round_en;
	public Sprite face_detection_BaseDownTriangle_ch;
	public Sprite face_detection_BaseDownTriangle_en;
	public Sprite face_detection_BaseUpTriangle_ch;
	public Sprite face_detection_BaseUpTriangle_en;
	public Sprite face_detection_Oval_ch;
	public Sprite face_detection_Oval_en;

	/// <summary>
	/// Holds the current capture mode; only "DetectionPoint_2d", "DetectionPoint_quarivik" and
	/// "DetectionFace" make doDetection capture, and the result and retry handlers branch on the
	/// same strings.
	/// </summary>
	string DetectionStr = string.Empty;

	/// <summary>
	/// Stays -1 until a face result arrives; OpenFacePanel_func maps Square to 1, Base_Up_Triangle
	/// to 2, Base_Down_Triangle to 3, Round to 5 and any other name to 4.
	/// </summary>
	public int face_id = -1;

	/// <summary>
	/// Seconds left on the countdown; reqDownTime resets it to 5 and each InvokeDownTime tick
	/// lowers it by one.
	/// </summary>
	private int downTime_int = 5;

	/// <summary>
	/// Cleared when the countdown fires the capture, so CloseDetectionPanel ignores close requests
	/// from then on; every setup method sets it back to true.
	/// </summary>
	[HideInInspector]
	public bool IsClose = true;

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Prepares a 2D eye-point capture but does not start the countdown. It hides the number and
	/// share button, removes the native measure view, closes an open detail panel, switches split
	/// screen for capture, shows the capture panel with its button, clears any error text and hides
	/// the four try-on models.
	/// </summary>
	public void DetectionPoint_2d(){
		MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive (false);
		MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (false);
		MainManager.Instance.RemoveMeasureNative();
		// The PD slider is shown only on the main screen and only when PDSliderBool is set.
		if (MainManager.Instance.MainScreen == ScreenName.Main) {
			if (MainManager.Instance.tryManager.PDSliderBool) {
				MainManager.Instance.tryManager.ShowPDSlider ();
			}
		}

		DetectionStr = string.Empty;
		DetectionStr = "DetectionPoint_2d";
		// Restores closing in case an earlier countdown cleared IsClose.
		IsClose = true;
		if (MainManager.Instance.tryManager.DetailPanelCtrl != null) {
			if (MainManager.Instance.tryManager.DetailPanelCtrl.isOpen) {
				MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close ();
			}
		}
		MainManager.Instance.splitScreenManager.reqSplitScreenForFalse_Capture ();
		if (CapturePanel != null) {
			CapturePanel.SetActive (true);
		}
		if (DownTimePanel != null) {
			DownTimePanel.SetActive (false);
		}
		if (MadeCaptureButton != null) {
			MadeCaptureButton.SetActive (true);
		}
		if (DetectionErrorText != null) {
			DetectionErrorText.text = string.Empty;
		}
		if (MainManager.Instance.tryManager.TryModel_1 != null) {
			MainManager.Instance.tryManager.TryModel_1.SetActive (false);
		}
		if (MainManager.Instance.tryManager.TryModel_2 != null) {
			MainManager.Instance.tryManager.TryModel_2.SetActive (false);
		}
		if (MainManager.Instance.tryManager.TryModel_3 != null) {
			MainManager.Instance.tryManager.TryModel_3.SetActive (false);
		}
		if (MainManager.Instance.tryManager.TryModel_4 != null) {
			MainManager.Instance.tryManager.TryModel_4.SetActive (false);
		}
	}

	/// <summary>
	/// Same steps as DetectionPoint_2d, but the stored mode makes the result and close handlers use
	/// the quarivik try-on path instead.
	/// </summary>
	public void DetectionPoint_quarivik(){
		MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive (false);
		MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (false);
		MainManager.Instance.RemoveMeasureNative();
		if (MainManager.Instance.MainScreen == ScreenName.Main) {
			if (MainManager.Instance.tryManager.PDSliderBool) {
				MainManager.Instance.tryManager.ShowPDSlider ();
			}
		}

		DetectionStr = string.Empty;
		DetectionStr = "DetectionPoint_quarivik";
		IsClose = true;
		if (MainManager.Instance.tryManager.DetailPanelCtrl != null) {
			if (MainManager.Instance.tryManager.DetailPanelCtrl.isOpen) {
				MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close ();
			}
		}
		MainManager.Instance.splitScreenManager.reqSplitScreenForFalse_Capture ();
		if (CapturePanel != null) {
			CapturePanel.SetActive (true);
		}
		if (DownTimePanel != null) {
			DownTimePanel.SetActive (false);
		}
		if (MadeCaptureButton != null) {
			MadeCaptureButton.SetActive (true);
		}
		if (DetectionErrorText != null) {
			DetectionErrorText.text = string.Empty;
		}
		if (MainManager.Instance.tryManager.TryModel_1 != null) {
			MainManager.Instance.tryManager.TryModel_1.SetActive (false);
		}
		if (MainManager.Instance.tryManager.TryModel_2 != null) {
			MainManager.Instance.tryManager.TryModel_2.SetActive (false);
		}
		if (MainManager.Instance.tryManager.TryModel_3 != null) {
			MainManager.Instance.tryManager.TryModel_3.SetActive (false);
		}
		if (MainManager.Instance.tryManager.TryModel_4 != null) {
			MainManager.Instance.tryManager.TryModel_4.SetActive (false);
		}
	}

	/// <summary>
	/// Prepares a face-shape capture with the same panel steps as the point modes, after first
	/// switching off any active contrast, 2D or quarivik try-on.
	/// </summary>
	public void DetectionFace_func(){
		MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive (false);
		MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (false);
		MainManager.Instance.RemoveMeasureNative();
		if (MainManager.Instance.MainScreen == ScreenName.Main) {
			if (MainManager.Instance.tryManager.PDSliderBool) {
				MainManager.Instance.tryManager.ShowPDSlider ();
			}
		}

		// Each active try-on mode is turned off with (false, false) before capture; more than one
		// can be active, so each check runs on its own.
		if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry) {
			EventController.Instance.reqTryForContrast (false, false);
		}
		if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D) {
			EventController.Instance.reqTryFor2D (false, false);
		}
		if (MainManager.Instance.IsTryForQuarivik) {
			EventController.Instance.reqTryForQuarivik (false, false);
		}

		DetectionStr = string.Empty;
		DetectionStr = "DetectionFace";
		IsClose = true;
		if (MainManager.Instance.tryManager.DetailPanelCtrl != null) {
			if (MainManager.Instance.tryManager.DetailPanelCtrl.isOpen) {
				MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close ();
			}
		}
		MainManager.Instance.splitScreenManager.reqSplitScreenForFalse_Capture ();
		if (CapturePanel != null) {
			CapturePanel.SetActive (true);
		}
		if (DownTimePanel != null) {
			DownTimePanel.SetActive (false);
		}
		if (MadeCaptureButton != null) {
			MadeCaptureButton.SetActive (true);
		}
		if (DetectionErrorText != null) {
			DetectionErrorText.text = string.Empty;
		}
		if (MainManager.Instance.tryManager.TryModel_1 != null) {
			MainManager.Instance.tryManager.TryModel_1.SetActive (false);
		}
		if (MainManager.Instance.tryManager.TryModel_2 != null) {
			MainManager.Instance.tryManager.TryModel_2.SetActive (false);
		}
		if (MainManager.Instance.tryManager.TryModel_3 != null) {
			MainManager.Instance.tryManager.TryModel_3.SetActive (false);
		}
		if (MainManager.Instance.tryManager.TryModel_4 != null) {
			MainManager.Instance.tryManager.TryModel_4.SetActive (false);
		}
	}

	/// <summary>
	/// Called only when the countdown ends. If no setup method has run yet, DetectionStr is empty
	/// and no capture is made.
	/// </summary>
	void doDetection(){
		if (CaptureCtl != null) {
			if (DetectionStr == "DetectionPoint_2d" || DetectionStr == "DetectionPoint_quarivik" || DetectionStr == "DetectionFace") {
				CaptureCtl.CaptureScreenshot (DetectionStr);
			}
		}
	}

	/// <summary>
	/// Starts the visible countdown that leads to the capture; if either panel is missing, no
	/// countdown starts.
	/// </summary>
	public void reqDownTime(){
		if (MadeCaptureButton != null && DownTimePanel != null) {
			if (MainManager.Instance.tryManager.TryModel_1 != null) {
				MainManager.Instance.tryManager.TryModel_1.SetActive (false);
			}
			if (MainManager.Instance.tryManager.TryModel_2 != null) {
				MainManager.Instance.tryManager.TryModel_2.SetActive (false);
			}
			if (MainManager.Instance.tryManager.TryModel_3 != null) {
				MainManager.Instance.tryManager.TryModel_3.SetActive (false);
			}
			if (MainManager.Instance.tryManager.TryModel_4 != null) {
				MainManager.Instance.tryManager.TryModel_4.SetActive (false);
			}
			MadeCaptureButton.SetActive (false);
			DownTimePanel.SetActive (true);
			// The panel shows "5s" at once, and the first tick comes one second later.
			downTime_int = 5;
			// The rich-text size tag renders the "s" suffix smaller; with 5 the string is
			// "5<size=36>s</size>".
			DownTimePanel.transform.FindChild ("TimeText").GetComponent<Text> ().text = downTime_int + "<size=36>s</size>";

			// Ticks fire at 1, 2, 3 and 4 seconds to show 4 down to 1, and the tick at 5 seconds
			// performs the capture.
			InvokeRepeating("InvokeDownTime",1 ,1);
		}
	}

	/// <summary>
	/// Each tick hides the four try-on models again, so any model re-enabled during the countdown
	/// is hidden before the capture.
	/// </summary>
	void InvokeDownTime(){
		if (MainManager.Instance.tryManager.TryModel_1 != null) {
			MainManager.Instance.tryManager.TryModel_1.SetActive (false);
		}
		if (MainManager.Instance.tryManager.TryModel_2 != null) {
			MainManager.Instance.tryManager.TryModel_2.SetActive (false);
		}
		if (MainManager.Instance.tryManager.TryModel_3 != null) {
			MainManager.Instance.tryManager.TryModel_3.SetActive (false);
		}
		if (MainManager.Instance.tryManager.TryModel_4 != null) {
			MainManager.Instance.tryManager.TryModel_4.SetActive (false);
		}
		// At 1 the repeat is cancelled, the panel hidden and the capture started; IsClose goes
		// false so the capture panel cannot be closed while the result is pending.
		if (downTime_int == 1) {
			downTime_int = 0;
			IsClose = false;
			CancelInvoke ("InvokeDownTime");
			DownTimePanel.SetActive (false);
			doDetection ();
		} else if (downTime_int == 2) {
			downTime_int = 1;
			DownTimePanel.transform.FindChild ("TimeText").GetComponent<Text> ().text = downTime_int + "<size=36>s</size>";
		} else if (downTime_int == 3) {
			downTime_int = 2;
			DownTimePanel.transform.FindChild ("TimeText").GetComponent<Text> ().text = downTime_int + "<size=36>s</size>";
		}else if (downTime_int == 4) {
			downTime_int = 3;
			DownTimePanel.transform.FindChild ("TimeText").GetComponent<Text> ().text = downTime_int + "<size=36>s</size>";
		}else if (downTime_int == 5) {
			downTime_int = 4;
			DownTimePanel.transform.FindChild ("TimeText").GetComponent<Text> ().text = downTime_int + "<size=36>s</size>";
		} else {
			// A value outside 1 to 5 only stops the repeat, without capturing.
			CancelInvoke ("InvokeDownTime");
		}
	}

	/// <summary>
	/// Acts only while IsClose is true. It restores the number and share button, cancels a running
	/// countdown, resets split screen, hides both panels and shows TryModel_1. For the two point
	/// modes it also reissues their try-on request with (false, false); face mode adds nothing.
	/// </summary>
	public void CloseDetectionPanel(){
		if (IsClose) {
			MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive (true);
			// The share button follows is_can_share_photo here and in every result handler.
			if (MainManager.Instance.is_can_share_photo) {
				MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (true);
			} else {
				MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (false);
			}
			if (IsInvoking ("InvokeDownTime")) {
				CancelInvoke ("InvokeDownTime");
			}
			MainManager.Instance.splitScreenManager.reqSplitScreenForFalse ();
			if (DownTimePanel != null) {
				DownTimePanel.SetActive (false);
			}
			if (CapturePanel != null) {
				CapturePanel.SetActive (false);
			}
			if (MainManager.Instance.tryManager.TryModel_1 != null) {
				MainManager.Instance.tryManager.TryModel_1.SetActive (true);
			}
			if (DetectionStr == "DetectionPoint_2d") {
				EventController.Instance.reqTryFor2D (false, false);
			} else if (DetectionStr == "DetectionPoint_quarivik") {
				EventController.Instance.reqTryForQuarivik (false, false);
			} else {
			}
		}
	}

	/// <summary>
	/// Shows a localized failure message, then hands a callback to resourceManager.reqDownTime. The
	/// callback clears the message and reruns the setup method for the current mode, so the capture
	/// panel and button come back for another attempt.
	/// </summary>
	public void DetectionError(){
		if (DetectionErrorText != null) {
			if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese") {
				DetectionErrorText.text = "识别失败，请重新识别";
			} else {
				DetectionErrorText.text = "Recognition failed, please re identify";
			}
		}
		MainManager.Instance.resourceManager.reqDownTime (2, null, delegate {
			if (DetectionErrorText != null) {
				DetectionErrorText.text = string.Empty;
			}
			// An empty or unknown mode matches no branch, so the callback only clears the text.
			if (DetectionStr == "DetectionPoint_2d") {
				DetectionPoint_2d ();
			} else if (DetectionStr == "DetectionPoint_quarivik") {
				DetectionPoint_quarivik ();
			} else if (DetectionStr == "DetectionFace") {
				DetectionFace_func ();
			} else {
			}
		}, 1f);
	}

	/// <summary>
	/// Closes the capture UI, restores the number, share button and TryModel_1, and then calls the
	/// try-on request of the 2D or quarivik controller found on MainManager's GameObject; in face
	/// mode only the UI is restored.
	/// </summary>
	public void onDetectionPoint(Vector2 left_eye_center,Vector2 right_eye_center){
		MainManager.Instance.splitScreenManager.reqSplitScreenForFalse ();
		if (CapturePanel != null) {
			CapturePanel.SetActive (false);
		}
		MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive (true);
		if (MainManager.Instance.is_can_share_photo) {
			MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (true);
		} else {
			MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (false);
		}
		if (MainManager.Instance.tryManager.TryModel_1 != null) {
			MainManager.Instance.tryManager.TryModel_1.SetActive (true);
		}
		if (DetectionStr == "DetectionPoint_2d") {
			MainManager.Instance.gameObject.GetComponent<TryFor2DController> ().reqTryFor2D_func();
		} else if (DetectionStr == "DetectionPoint_quarivik") {
			MainManager.Instance.gameObject.GetComponent<TryForQuarivikController> ().reqTryForQuarivik_func();
		} else{
		}
	}

	/// <summary>
	/// Expects exactly three '|'-separated fields and uses the third as the shape name; for example
	/// "a|b|Round" opens the face panel with face_id 5. A null string or any other field count goes
	/// to DetectionError, which reopens face setup.
	/// </summary>
	public void onDetectionFace(string resultStr){
		if (resultStr != null) {
			string[] resultArr = resultStr.Split ('|');
			if (resultArr.Length == 3) {
				if (CapturePanel != null) {
					CapturePanel.SetActive (false);
				}
				MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive (true);
				if (MainManager.Instance.is_can_share_photo) {
					MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (true);
				} else {
					MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (false);
				}

				OpenFacePanel_func (resultArr [2]);

				if (MainManager.Instance.tryManager.TryModel_1 != null) {
					MainManager.Instance.tryManager.TryModel_1.SetActive (true);
				}
			} else {
				DetectionError ();
			}
		} else {
			DetectionError ();
		}
	}

	/// <summary>
	/// face_id is reset to -1 first and then always set by the switch, even when FacePanel is
	/// unassigned. Matching is exact and case-sensitive, so any name not listed, including a
	/// misspelled one, falls to the oval sprite with id 4.
	/// </summary>
	void OpenFacePanel_func(string face){
		face_id = -1;
		switch(face){
		case "Square":
			if (FacePanel != null) {
				FacePanel.SetActive (true);
				if (FaceGuidePanel != null) {
					if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese") {
						if (face_detection_Square_ch != null) {
							FaceGuidePanel.sprite = face_detection_Square_ch;
						}
					} else {
						if (face_detection_Square_en != null) {
							FaceGuidePanel.sprite = face_detection_Square_en;
						}
					}
				}
			}
			face_id = 1;
			break;
		case "Round":
			if (FacePanel != null) {
				FacePanel.SetActive (true);
				if (FaceGuidePanel != null) {
					if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese") {
						if (face_detection_Round_ch != null) {
							FaceGuidePanel.sprite = face_detection_Round_ch;
						}
					} else {
						if (face_detection_Round_en != null) {
							FaceGuidePanel.sprite = face_detection_Round_en;
						}
					}
				}
			}
			face_id = 5;
			break;
		case "Base_Down_Triangle":
			if (FacePanel != null) {
				FacePanel.SetActive (true);
				if (FaceGuidePanel != null) {
					if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese") {
						if (face_detection_BaseDownTriangle_ch != null) {
							FaceGuidePanel.sprite = face_detection_BaseDownTriangle_ch;
						}
					} else {
						if (face_detection_BaseDownTriangle_en != null) {
							FaceGuidePanel.sprite = face_detection_BaseDownTriangle_en;
						}
					}
				}
			}
			face_id = 3;
			break;
		case "Base_Up_Triangle":
			if (FacePanel != null) {
				FacePanel.SetActive (true);
				if (FaceGuidePanel != null) {
					if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese") {
						if (face_detection_BaseUpTriangle_ch != null) {
							FaceGuidePanel.sprite = face_detection_BaseUpTriangle_ch;
						}
					} else {
						if (face_detection_BaseUpTriangle_en != null) {
							FaceGuidePanel.sprite = face_detection_BaseUpTriangle_en;
						}
					}
				}
			}
			face_id = 2;
			break;
		default:
			if (FacePanel != null) {
				FacePanel.SetActive (true);
				if (FaceGuidePanel != null) {
					if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese") {
						if (face_detection_Oval_ch != null) {
							FaceGuidePanel.sprite = face_detection_Oval_ch;
						}
					} else {
						if (face_detection_Oval_en != null) {
							FaceGuidePanel.sprite = face_detection_Oval_en;
						}
					}
				}
			}
			face_id = 4;
			break;
		}
	}

	/// <summary>
	/// Hides the result panel and reruns face setup; the countdown still has to be started again
	/// with reqDownTime.
	/// </summary>
	public void FaceDetection_again(){
		if (FacePanel != null) {
			FacePanel.SetActive (false);
		}
		DetectionFace_func ();
	}

	/// <summary>
	/// Applies the detected face_id to the sunglasses, myopia and functional filters. Each filter
	/// gets a one-element list, start_index 0 and state Load_start. The method then refreshes the
	/// classification items and toggles an open filter panel. For glasses classification types 0 to
	/// 2 it also starts a product resource request.
	/// </summary>
	public void FaceDetection_sure(){
		MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive (true);
		if (MainManager.Instance.is_can_share_photo) {
			MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (true);
		} else {
			MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (false);
		}
		MainManager.Instance.splitScreenManager.reqSplitScreenForFalse ();

		// The entry must be a CommodityFilter_Sunglasses; with the as cast, any other type gives
		// null, and the next line then fails.
		CommodityFilter_Sunglasses CommodityFilterSunglasses = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] as CommodityFilter_Sunglasses;
		// Adding string.Empty leaves the text unchanged, so face_id 3 becomes the list ["3"], and
		// a face_id still at -1 becomes ["-1"].
		CommodityFilterSunglasses.face_id = new List<string> (){face_id.ToString()+string.Empty};
		CommodityFilterSunglasses.start_index = 0;
		CommodityFilterSunglasses.commodityFilterState = CommodityFilterStateMananger.Load_start;

		CommodityFilter_Myopiaglasses CommodityFilterMyopiaglasses = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] as CommodityFilter_Myopiaglasses;
		CommodityFilterMyopiaglasses.face_id = new List<string> (){face_id.ToString()+string.Empty};
		CommodityFilterMyopiaglasses.start_index = 0;
		CommodityFilterMyopiaglasses.commodityFilterState = CommodityFilterStateMananger.Load_start;

		CommodityFilter_Functionalglasses CommodityFilterFunctionalglasses = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] as CommodityFilter_Functionalglasses;
		CommodityFilterFunctionalglasses.face_id = new List<string> (){face_id.ToString()+string.Empty};
		CommodityFilterFunctionalglasses.start_index = 0;
		CommodityFilterFunctionalglasses.commodityFilterState = CommodityFilterStateMananger.Load_start;

		EventController.Instance.reqUpdateClassificationItem ();
		if (MainManager.Instance.mainUIManager.IsOpenFilter) {
			// Filter_eventTirigger is called only when IsOpenFilter is true.
			MainManager.Instance.mainUIManager.Filter_eventTirigger ();
		}
		if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0 || MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1 || MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2) {
			// The coroutine runs on this component, so disabling or destroying this object stops
			// the request part-way.
			StartCoroutine (MainManager.Instance.dataBaseInteractiveManager.RequestProductResources ());
		} else {
		}
		if (FacePanel != null) {
			FacePanel.SetActive (false);
		}
	}
}
