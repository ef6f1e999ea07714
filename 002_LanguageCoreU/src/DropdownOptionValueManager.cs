/*
 * Fills the Dropdown on the same GameObject with option strings for the kind chosen in
 * DropdownManager. Awake takes the matching list from MainManager's dataBaseInteractiveManager, so
 * MainManager.Instance must already exist when this object wakes. If that list is null or empty,
 * LoadDropdownValue tries luminosity.xml, and UpdateDropdownView then replaces the options and
 * shows the first one as the caption.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;

public class DropdownOptionValueManager : MonoBehaviour {
	/// <summary>
	/// Picks the source list in Awake; None, or any kind with no branch, leaves an empty list and
	/// an unchanged dropdown.
	/// </summary>
	public DropdownValueManager DropdownManager = DropdownValueManager.None;
	private Dropdown dropdownItem;

	/// <summary>
	/// After Awake this can be the same list object the database manager holds, so values read from
	/// the XML are appended into that shared list.
	/// </summary>
	public List<string> tempOptionList;

	void Awake () {
		dropdownItem = GetComponent<Dropdown>();
		tempOptionList = new List<string> ();
		if (DropdownManager == DropdownValueManager.Degrees) {
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.DSArray;
		} else if(DropdownManager == DropdownValueManager.PD){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.PDArray;
		} else if(DropdownManager == DropdownValueManager.Astigmatism){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.SGArray;
		} else if(DropdownManager == DropdownValueManager.Axial){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.ZWArray;
		} else if(DropdownManager == DropdownValueManager.FaceWidth){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.FaceWidthArray;
		} else if(DropdownManager == DropdownValueManager.GlassesLegsLength){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.GlassesLegsLengthArray;
		} else if(DropdownManager == DropdownValueManager.NasalSpacing){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.NasalSpacingArray;
		}else if(DropdownManager == DropdownValueManager.MPD){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.mpdArray;
		}else if(DropdownManager == DropdownValueManager.MPV){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.mpvArray;
		}else if(DropdownManager == DropdownValueManager.PV){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.pvArray;
		}else if(DropdownManager == DropdownValueManager.CV){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.cvArray;
		}else if(DropdownManager == DropdownValueManager.CC){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.ccArray;
		}else if(DropdownManager == DropdownValueManager.NL){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.nlArray;
		}else if(DropdownManager == DropdownValueManager.Strabismus){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.strabismusArray;
		}else if(DropdownManager == DropdownValueManager.PMS){
			tempOptionList = MainManager.Instance.dataBaseInteractiveManager.pmsArray;
		} else {
			
		}

		if (tempOptionList == null || tempOptionList.Count == 0) {
			LoadDropdownValue ();
		}
		if (tempOptionList != null && tempOptionList.Count > 0) {
			UpdateDropdownView (tempOptionList);
		}
	}

	void Start () {
	}


	/// <summary>
	/// Only the Degrees, Astigmatism, Axial and PD kinds have XML sections, marked by the class
	/// attributes ds_select, sg_select, zw_select and tj_select. The text of each li child is
	/// appended in document order. A missing file adds nothing.
	/// </summary>
	void LoadDropdownValue(){
		string url = Application.dataPath + "/Resources/" + "luminosity.xml";
		if (System.IO.File.Exists (url)) {
			XmlDocument xmlDoc = new XmlDocument ();
			// With no resolver, external resources such as a DTD are not fetched while loading.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load (url);
			// The root element must be named "table". Each of its children, and each child of a
			// matched element, must be an element node, because the foreach loops cast every node
			// to XmlElement.
			XmlNodeList buffallolist = xmlDoc.SelectSingleNode ("table").ChildNodes;
			foreach (XmlElement xe in buffallolist) {
				if (DropdownManager == DropdownValueManager.Degrees) {
					if (xe.GetAttribute ("class") == "ds_select") {
						foreach (XmlElement xe2 in xe.ChildNodes) {
							if (xe2.Name == "li") {
								tempOptionList.Add (xe2.InnerText);
							}
						}
					}
				} else if (DropdownManager == DropdownValueManager.Astigmatism) {
					if (xe.GetAttribute ("class") == "sg_select") {
						foreach (XmlElement xe2 in xe.ChildNodes) {
							if (xe2.Name == "li") {
								tempOptionList.Add (xe2.InnerText);
							}
						}
					}
				} else if (DropdownManager == DropdownValueManager.Axial) {
					if (xe.GetAttribute ("class") == "zw_select") {
						foreach (XmlElement xe2 in xe.ChildNodes) {
							if (xe2.Name == "li") {
								tempOptionList.Add (xe2.InnerText);
							}
						}
					}
				} else if (DropdownManager == DropdownValueManager.PD) {
					if (xe.GetAttribute ("class") == "tj_select") {
						foreach (XmlElement xe2 in xe.ChildNodes) {
							if (xe2.Name == "li") {
								tempOptionList.Add (xe2.InnerText);
							}
						}
					}
				} else {
					
				}
			}
		}
	}

	/// <summary>
	/// An empty list leaves the dropdown untouched. Otherwise all options are replaced and the
	/// caption shows the first entry; for example ["0.00","-0.25"] gives two options with caption
	/// "0.00". The selected index is not changed.
	/// </summary>
	public void UpdateDropdownView(List<string> addOptionValue){
		if (addOptionValue.Count > 0) {
			dropdownItem.options.Clear ();
			for (int i = 0; i < addOptionValue.Count; i++) {
				Dropdown.OptionData listtitle = new Dropdown.OptionData ();
				listtitle.text = addOptionValue [i];
				dropdownItem.options.Add (listtitle);
			}
			dropdownItem.captionText.text = addOptionValue[0];
		}
	}
}
