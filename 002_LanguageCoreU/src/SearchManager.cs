/*
 * Shows and hides the search panel; opening also empties the input field, and either reference may
 * be unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class SearchManager : MonoBehaviour {
	public GameObject SearchPanel;
	public InputField SearchInputField;

	void Start () {

	}

	public void OpenSearchPanel () {
		if (SearchPanel != null) {
			SearchPanel.SetActive (true);
		}
		if (SearchInputField != null) {
			SearchInputField.text = string.Empty;
		}
	}

	public void CloseSearchPanel () {
		if (SearchPanel != null) {
			SearchPanel.SetActive (false);
		}
	}

}
