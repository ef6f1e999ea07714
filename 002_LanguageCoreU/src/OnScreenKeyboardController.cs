/*
 * Drives an on-screen keyboard for one InputField at a time. ActiveKeyboard shows the keyboard and
 * its background panel, binds the field and optional tab and enter callbacks, and arms input.
 * Update polls keys each frame, edits the text or runs the matching action, aligns the panel and
 * refocuses the field. DisableKeyboard hides both and clears all bound state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class OnScreenKeyboardController : MonoBehaviour {

	public OnScreenKeyboard osk;	// On Screen Keyboard GameObject. Exposed in Inspector
	public RectTransform ScreenKeyboardBG;

	bool has_OnScreenKeyboard;		// Keep track of if we have assigned the On Screen Keyboard
	bool active_input = false; 		// When active, check for button presses and change the selected InputField

	[HideInInspector] public InputField inputField;
	System.Action tabAction_callback;
	System.Action enterAction_callback;

	PointerEventData pointerEvent;
	private List<RaycastResult> pointerRaycast = new List<RaycastResult>();

	void Start()
	{
		pointerEvent = new PointerEventData(EventSystem.current);
		pointerRaycast = new List<RaycastResult> ();
		if( osk == null )
		{
			has_OnScreenKeyboard = false;
		}
		else
		{
			has_OnScreenKeyboard = true;
			osk.gameObject.SetActive(false);
		}
		if(ScreenKeyboardBG!=null)
		{
			// The panel is anchored and pivoted to the top-left corner, then hidden until
			// ActiveKeyboard, so anchoredPosition counts from the top-left with y negative going
			// down.
			if (!ScreenKeyboardBG.gameObject.activeSelf) {
				ScreenKeyboardBG.gameObject.SetActive(true);
			}
			ScreenKeyboardBG.anchorMin=new Vector2(0,1);
			ScreenKeyboardBG.anchorMax=new Vector2(0,1);
			ScreenKeyboardBG.pivot=new Vector2(0,1);
			ScreenKeyboardBG.gameObject.SetActive(false);		
		}
	}

	void Update()
	{
		// I haven't take copy and paste into account, in this example

		if (has_OnScreenKeyboard && active_input)
		{
			string push = osk.GetKeyPressed();	// Read the button pressed by OnScreenKeyboard

			// An empty string means no key this frame, and any label not handled below is appended
			// as typed text.
			if( push != string.Empty )
			{
				if( push == "Backspace" || push == "<<")
				{
					if( inputField != null){		// Backspace
						if(inputField.text.Length>0)//删除一个文字
						inputField.text = inputField.text.Substring(0, inputField.text.Length - 1);
					}
				}
				else if( push == "Space" )
				{
					if( inputField != null){		// Space
						inputField.text = inputField.text + " ";
					}
				}
				else if( push == "Ctrl" ) {}// These two keys are disabled
				else if( push == "Alt" ) {}
				else if( push == "Tab") {			// Example for TAB key to switch to next InputField
					if( tabAction_callback != null ){
						tabAction_callback();
					}
				}
				else if( push == "Enter" || push == "Done" ) {	// When pressing enter or done, the event passed to the InputField to handle (On End Edit)
					if(enterAction_callback!=null){
						enterAction_callback();
					}
				}
				else if( push == "Caps" ) {			// CapsLock or Shift key
					// Caps toggles between CapsLock and Off, so pressing it while Shift is on goes
					// to CapsLock; Shift does the same with Shift and Off.
					osk.SetShiftState( osk.GetShiftState() == ShiftState.CapsLock ? ShiftState.Off : ShiftState.CapsLock );
				}
				else if( push == "Shift" ) {
					osk.SetShiftState( osk.GetShiftState() == ShiftState.Shift ? ShiftState.Off : ShiftState.Shift );
				}
				else if(push=="关闭键盘"){
					DisableKeyboard();
				}
				else
				{
					if( inputField != null){		// Regular Keys
						inputField.text = inputField.text + push;
					}
				}
			}
			// Maps the keyboard's screen rectangle into panel coordinates each frame; for example,
			// screenRect.x 270 on a 540-wide screen gives 1080*270/540 = 540, and y 480 on a
			// 960-high screen gives -960.
			if(ScreenKeyboardBG!=null)
			ScreenKeyboardBG.anchoredPosition3D=new Vector3(1080*osk.screenRect.x/Screen.width, -1920*osk.screenRect.y/Screen.height, 0);
			if(ScreenKeyboardBG!=null && EventSystem.current.IsPointerOverGameObject()){
				pointerEvent.position=Input.mousePosition;
				pointerRaycast.Clear();
				EventSystem.current.RaycastAll (pointerEvent, pointerRaycast);
				if (pointerRaycast != null && pointerRaycast.Count >= 1) {
					// When the topmost UI hit carries the panel's name, the field is reselected
					// and its caret moved to the end of the text, so tapping the panel keeps
					// focus.
					if (pointerRaycast [0].gameObject.name == ScreenKeyboardBG.name) {
						if(inputField!=null){						
							EventSystem.current.SetSelectedGameObject(inputField.gameObject);
							inputField.selectionAnchorPosition = inputField.text.Length;
                            inputField.selectionFocusPosition = inputField.text.Length;
						}
					}
				}
			}
		}
	}
	public void ActiveKeyboard(InputField activeInputField,System.Action tab_callback=null,System.Action enter_callback=null)
	{
		// A call while the keyboard is shown is ignored, so switching fields needs DisableKeyboard
		// first; that call also clears old callbacks, so a null argument leaves its action unset.
		if(osk==null||osk.gameObject.activeSelf||active_input)return;
		DisableKeyboard();
		osk.gameObject.SetActive(true);
		if(ScreenKeyboardBG!=null)
		{
			ScreenKeyboardBG.gameObject.SetActive(true);
			ScreenKeyboardBG.anchoredPosition3D=new Vector3(1080*osk.screenRect.x/Screen.width, -1920*osk.screenRect.y/Screen.height, 0);
			ScreenKeyboardBG.sizeDelta=new Vector2(1080*osk.screenRect.width/Screen.width, 1920*osk.screenRect.height/Screen.height);
		}
		inputField=activeInputField;
		if(tab_callback!=null){
			tabAction_callback=tab_callback;
		}
		if(enter_callback!=null)
		{
			enterAction_callback=enter_callback;
		}
		active_input=true;
	}
	public void DisableKeyboard()
	{
		if(osk!=null)
		{
			osk.gameObject.SetActive(false);
		}

		if(ScreenKeyboardBG!=null)
		{
			ScreenKeyboardBG.gameObject.SetActive(false);
		}
		active_input=false;
		tabAction_callback=null;
		enterAction_callback=null;
		inputField=null;
	}
}
