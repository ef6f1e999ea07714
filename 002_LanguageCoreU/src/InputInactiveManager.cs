/*
 * Each Tab press moves focus to the next field in the array, wrapping to the start, and points the
 * on-screen keyboard controller at that field.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputInactiveManager : MonoBehaviour {

	public InputField[] InputInactiveArray;
	private int index;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Tab))
		{
			KeyCodeTab();
		}
	}
	
	public void KeyCodeTab()
	{
		if (InputInactiveArray != null) 
		{
			for(int i =0; i<InputInactiveArray.Length; i++)
			{
				// The index starts at 0, so with three fields the first presses select 1, 2, 0.
				// The break means each call advances exactly one field.
				index++;
				if (index >= InputInactiveArray.Length)
				{
					index = 0;
				}
				InputInactiveArray[index].Select();
				if (MainManager.Instance.ScreenKeyboardController != null)
					MainManager.Instance.ScreenKeyboardController.inputField = InputInactiveArray[index];
				break;
			}
		}
	}
}
