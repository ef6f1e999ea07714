//===============================ClassificationItemEventTrigger===================================
//标记状态按钮，控制标记条显示
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows and hides a classification item panel; clicking toggles the visibility of ItemObject's
/// children from index four onward.
/// </summary>
public class ClassificationItemEventTrigger: MonoBehaviour
{
	//开启状态调时图片 
	public Sprite OpenSpriteImage;
	//关闭状态时图片
	public Sprite CloseSpriteImage;
	
	public GameObject ItemObject;
	
	private bool IsOpen;
	
	/// <summary>
	/// Makes OpenClassificationPanel collapse the extra children only once, until the controller
	/// event passes false.
	/// </summary>
	private bool IsLoadtoTrue;
	
	private bool showBool;

	void Start ()
	{
		if (ItemObject != null) {
			ItemObject.SetActive (false);
		}
		gameObject.GetComponent<Button> ().onClick.AddListener (delegate() {
			click_openEvent ();
		});

		// Hides this object's image and disables its button, so the click handler here cannot fire
		// and clicks arrive through the openButton child.
		gameObject.GetComponent<Image> ().raycastTarget = false;
		gameObject.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		gameObject.GetComponent<Button> ().interactable = false;
		gameObject.GetComponentInChildren<Text> ().raycastTarget = false;

		Transform t = transform.FindChild ("openButton");
		if (t != null) {
			Button btn =t.GetComponent<Button>();
			if (btn != null) {
				btn.onClick.AddListener (delegate() {
					click_openEvent ();
				});
			}
		}

		// Subscribed here and removed in OnDestroy, so a destroyed item no longer receives the
		// event.
		EventController.Instance.doClassificationItemIsLoadtoTrue += doClassificationItemIsLoadtoTrue;
	}

	void OnDestroy ()
	{		
		EventController.Instance.doClassificationItemIsLoadtoTrue -= doClassificationItemIsLoadtoTrue;
	}
	
	private void doClassificationItemIsLoadtoTrue(bool setBool)
	{
		// Only false resets the flag; true is ignored.
		if (!setBool) {
			IsLoadtoTrue = false;
		}
	}
	
	void ItemEventTrigger ()
	{
		IsOpen = !IsOpen;

		if (IsOpen) {
			if (ItemObject != null) {
				ItemObject.SetActive (IsOpen);
			}
			GetComponent<Image> ().sprite = CloseSpriteImage;

			OpenClassificationItemCtrl OpenCtrl = GetComponent<OpenClassificationItemCtrl> ();
			if (OpenCtrl != null && !OpenCtrl.IsLoadtoTrue) {
				OpenCtrl.InstantiateItem (ItemObject);
			}
			
		} else {
			if (ItemObject != null) {
				ItemObject.SetActive (IsOpen);
			}
			GetComponent<Image> ().sprite = OpenSpriteImage;
		}
	}
	
	public void OpenClassificationPanel ()
	{
		if (ItemObject != null) {
			ItemObject.SetActive(true);
		}
		OpenClassificationItemCtrl OpenCtrl = GetComponent<OpenClassificationItemCtrl> ();
		if (OpenCtrl != null && !OpenCtrl.IsLoadtoTrue) {
			OpenCtrl.InstantiateItem (ItemObject);
		}
		// Setting showBool true before the call makes click_openEvent flip it to false and hide
		// the extra children, so the panel always opens collapsed.
		if (!IsLoadtoTrue) {
			IsLoadtoTrue = true;
			showBool = true;
			click_openEvent();
		}
	}

	private void click_openEvent ()
	{
		if (showBool) {
			showBool = false;
			// Children zero to three are never touched; with four or fewer children the loop does
			// nothing.
			for (int i = 4; i <ItemObject.transform .childCount; i++) {
				ItemObject.transform .GetChild(i).gameObject.SetActive(false);
			}
		} else {
			showBool = true;
			for (int i = 4; i <ItemObject.transform .childCount; i++) {
				ItemObject.transform .GetChild(i).gameObject.SetActive(true);
			}
		}
	}
}
