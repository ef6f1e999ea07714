/*
 * Fills the shop cart's optometry detail panel for one order item: it decides which GameObject
 * groups are visible and writes each measurement into its Text field. LoadLookOptometryParameters
 * takes a one- or two-element int array. With two elements, the second picks an entry of the
 * commodity entity's collocationMonomer list, and that entry's collocationMonomer_OrderAttribute
 * supplies the values. With one element, the values come from the item's CommodityOrder, cast to a
 * frame, invisible-glasses or lens order class chosen by commodityEntityType. The method makes
 * three passes in a fixed order: a has-data decision, the face-size group, then the optometry
 * group with its cylinder, axis, PD and extended rows. All widgets hang off the
 * m_LookOptometryParameters field of the partial class, so each call rewrites only the widgets its
 * branches touch and leaves the rest as an earlier call set them.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Mono script for ShopCart.
/// </summary>
public partial class ShopCartManager : MonoBehaviour
{

	/// <summary>
	/// Loads the look optometry parameters.
	/// </summary>
	/// <param name="commodity_OrderMonomer">Commodity_OrderMonomer.</param>
	/// <param name="intValue">int array.</param>
public void LoadLookOptometryParameters(Commodity_OrderMonomer commodity_OrderMonomer,int[] intValue)
	{
		// Only one- or two-element arrays are accepted; any other length, including an empty
		// array, returns before the panel is touched. intValue[0] is never read in this method.
		// The length picks the data source, and with two elements intValue[1] indexes
		// collocationMonomer, so {5, 1} shows entry 1 of that list. A null array throws on the
		// Length read.
		if (intValue.Length != 1 && intValue.Length != 2) {
			return;
		}

		// The panel is shown before anything is filled, so every later SetActive call only toggles
		// sub-groups inside a panel that is already visible.
		m_LookOptometryParameters.LookOptometryDatePanel.gameObject.SetActive (true);
	
		// Clearing first keeps exactly one close handler on the button; otherwise each call of
		// this method would add another delegate that hides the same panel.
		m_LookOptometryParameters.CloseButton.onClick.RemoveAllListeners ();
		m_LookOptometryParameters.CloseButton.onClick.AddListener (delegate() {
			// Closing only hides the panel GameObject; texts and row visibility stay as this call
			// left them until the next call rewrites them.
			m_LookOptometryParameters.LookOptometryDatePanel.gameObject.SetActive (false);
		});

		// is_ records whether the item has optometry data to show. This first pass sets it from
		// the item type and the has_data or has_limit_data flags. The optometry pass further down
		// assigns it again on each of its own branches before testing it.
		bool is_ = true;
		// Two-element input: the decision is made on the collocation entry at intValue[1], which
		// must be a valid index into collocationMonomer or the access throws.
		if (intValue.Length==2) {
			// Entity_Nursing and Entity_None entries never count as having optometry data.
			if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType != CommodityEntityTypeManager.Entity_Nursing
				&& commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType != CommodityEntityTypeManager.Entity_None) {
				// The three frame-like types (sunglasses, myopia glasses, functional glasses)
				// depend on the entry's has_data flag. Every other type that passed the
				// Nursing/None check counts as having data without a flag check.
				if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses
				    || commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses
				    || commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses) {
					if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].has_data) {
						is_ = true;
					} else {
						is_ = false;
					}
				} else {
					is_ = true;
				}
			} else {
				is_ = false;
			}
		} else {
			// One-element input: the same rule applied to the commodity entity itself, with
			// has_limit_data read from the concrete entity class in place of has_data on a
			// collocation entry.
			if (commodity_OrderMonomer.CommodityEntity.commodityEntityType != CommodityEntityTypeManager.Entity_Nursing
				&& commodity_OrderMonomer.CommodityEntity.commodityEntityType != CommodityEntityTypeManager.Entity_None) {
				if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses) {
					// The as-cast relies on an Entity_Sunglasses type code always coming with a
					// CommodityEntity_Sunglasses instance; any other class gives null, and the
					// has_limit_data read then throws.
					CommodityEntity_Sunglasses sg = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Sunglasses;
					if (sg.has_limit_data) {
						is_ = true;
					} else {
						is_ = false;
					}
				} else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses) {
					// Same pattern for myopia glasses: the Entity_Myopiaglasses code must come
					// with a CommodityEntity_Myopiaglasses instance.
					CommodityEntity_Myopiaglasses sg = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Myopiaglasses;
					if (sg.has_limit_data) {
						is_ = true;
					} else {
						is_ = false;
					}
				} else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses) {
					// Same pattern for functional glasses with CommodityEntity_Functionalglasses.
					CommodityEntity_Functionalglasses sg = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Functionalglasses;
					if (sg.has_limit_data) {
						is_ = true;
					} else {
						is_ = false;
					}
				} else {
					// Transparent glasses, beauty glasses, lens and any other non-excluded type
					// land here and count as having data without a flag.
					is_ = true;
				}
			} else {
				// Nursing and None entities count as having no data.
				is_ = false;
			}
		}

		// Second pass: the face-size group (face width, glasses leg length, nasal spacing) is
		// shown only for the three frame-like types and hidden for all others. It does not depend
		// on is_.
		if (intValue.Length == 2) {
			if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses
				|| commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses
				|| commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses) {
				// SetActive(true) is called only when the group is inactive, so a group that is
				// already visible is left as is.
				if (!m_LookOptometryParameters.LookOptometryDate_face_data.activeSelf) {
					m_LookOptometryParameters.LookOptometryDate_face_data.SetActive (true);
				}
				// Each face value is shown after a prefix string from LanguageHelper.GetLanguage,
				// with ids 2, 3 and 4 for the three rows. A value that trims to empty, such as "
				// ", becomes that prefix followed by " - ". Trim needs each of these strings to be
				// non-null.
				if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.face_width.Trim () != string.Empty) {
					// The untrimmed value is displayed, so surrounding spaces in a non-blank value
					// are kept: " 140" shows as the prefix followed by " 140".
					m_LookOptometryParameters.LookOptometryDate_FaceWidth.text = LanguageHelper.GetLanguage (2) + commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.face_width;
				} else {
					m_LookOptometryParameters.LookOptometryDate_FaceWidth.text = LanguageHelper.GetLanguage (2) + " - ";
				}
				// Leg length follows the same rule, with prefix id 3.
				if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.glasses_legs_length.Trim () != string.Empty) {
					m_LookOptometryParameters.LookOptometryDate_GlassesLegsLength.text = LanguageHelper.GetLanguage (3) + commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.glasses_legs_length;
				} else {
					m_LookOptometryParameters.LookOptometryDate_GlassesLegsLength.text = LanguageHelper.GetLanguage (3) + " - ";
				}
				// Nasal spacing reads the field nasal_spacin and uses prefix id 4.
				if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.nasal_spacin.Trim () != string.Empty) {
					m_LookOptometryParameters.LookOptometryDate_NasalSpacing.text = LanguageHelper.GetLanguage (4) + commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.nasal_spacin;
				} else {
					m_LookOptometryParameters.LookOptometryDate_NasalSpacing.text = LanguageHelper.GetLanguage (4) + " - ";
				}
			} else {
				// Every non-frame collocation type hides the whole face group; the three face
				// texts are not cleared and keep their last values underneath.
				m_LookOptometryParameters.LookOptometryDate_face_data.SetActive (false);
			}
		} else {
			// One-element input: same visibility rule on commodityEntityType, but the face values
			// come from the order object instead of a collocation attribute.
			if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses
				|| commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses
				|| commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses) {
				if (!m_LookOptometryParameters.LookOptometryDate_face_data.activeSelf) {
					m_LookOptometryParameters.LookOptometryDate_face_data.SetActive (true);
				}
				// For the three frame-like types the order must be a CommodityOrder_Frame;
				// otherwise the as-cast yields null and the first Trim call throws.
				CommodityOrder_Frame frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
				// Same blank-to-" - " rule and the same prefix ids 2, 3 and 4 as the two-element
				// branch.
				if (frame.face_width.Trim () != string.Empty) {
					m_LookOptometryParameters.LookOptometryDate_FaceWidth.text = LanguageHelper.GetLanguage (2) + frame.face_width;
				} else {
					m_LookOptometryParameters.LookOptometryDate_FaceWidth.text = LanguageHelper.GetLanguage (2) + " - ";
				}
				if (frame.glasses_legs_length.Trim () != string.Empty) {
					m_LookOptometryParameters.LookOptometryDate_GlassesLegsLength.text = LanguageHelper.GetLanguage (3) + frame.glasses_legs_length;
				} else {
					m_LookOptometryParameters.LookOptometryDate_GlassesLegsLength.text = LanguageHelper.GetLanguage (3) + " - ";
				}
				if (frame.nasal_spacin.Trim () != string.Empty) {
					m_LookOptometryParameters.LookOptometryDate_NasalSpacing.text = LanguageHelper.GetLanguage(4) + frame.nasal_spacin;
				} else {
					m_LookOptometryParameters.LookOptometryDate_NasalSpacing.text =LanguageHelper.GetLanguage(4)+ " - ";
				}
			} else {
				// Non-frame entity types hide the face group with its texts unchanged.
				m_LookOptometryParameters.LookOptometryDate_face_data.SetActive (false);
			}
		}

		// Third pass: decides whether the optometry group is shown and which of its rows (sphere,
		// cylinder, axis, PD, extended data) are visible and filled. With two elements, every
		// value comes from the chosen entry's collocationMonomer_OrderAttribute.
		if (intValue.Length == 2) {
			// Nursing and None entries skip to the else at the end, which hides the whole
			// optometry group.
			if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType != CommodityEntityTypeManager.Entity_Nursing
				&& commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType != CommodityEntityTypeManager.Entity_None) {
				if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses
				|| commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses
				|| commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses) {
					// Frame-like entries show the group only when has_data is true. The type text
					// starts empty here and is written again by the type-label block after the PD
					// row.
					if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].has_data) {
						if (!m_LookOptometryParameters.LookOptometryDate_optometry_data.activeSelf) {
							m_LookOptometryParameters.LookOptometryDate_optometry_data.SetActive (true);
						}
						m_LookOptometryParameters.LookOptometryDate_optometry_type.text = string.Empty;
						is_ = true;
					} else {
						// Without data the whole optometry group is hidden and is_ becomes false,
						// so none of the rows below are touched.
						m_LookOptometryParameters.LookOptometryDate_optometry_data.gameObject.SetActive (false);
						is_ = false;
					}
				} else {
					// Transparent glasses, beauty glasses, lens and any other type not filtered
					// out above always show the optometry group.
					if (!m_LookOptometryParameters.LookOptometryDate_optometry_data.activeSelf) {
						m_LookOptometryParameters.LookOptometryDate_optometry_data.SetActive (true);
					}
					m_LookOptometryParameters.LookOptometryDate_optometry_type.text = string.Empty;
					is_ = true;
				}

				// Fields are written only when the group is visible. Every text below follows one
				// rule: a value that trims to empty displays as " - ", otherwise the untrimmed
				// value is shown.
				if (is_) {
					//2.1 Optometry Data
					if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_sph.Trim () != string.Empty) {
						// Sphere values are filled for every type that gets here; this method has
						// no visibility toggle for the sphere row.
						m_LookOptometryParameters.LookOptometryDate_sph_r_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_sph;
					} else {
						m_LookOptometryParameters.LookOptometryDate_sph_r_text.text = " - ";
					}
					if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_sph.Trim () != string.Empty) {
						m_LookOptometryParameters.LookOptometryDate_sph_l_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_sph;
					} else {
						m_LookOptometryParameters.LookOptometryDate_sph_l_text.text = " - ";
					}

					// Transparent and beauty glasses show cylinder and axis only when the entry's
					// customization string is not exactly "0"; every other type always shows them.
					if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses
						|| commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses) {
						// A plain string comparison: "0" hides the rows, while any other value,
						// including an empty string, shows them.
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].customization == "0") {
							// While hidden, the cylinder and axis texts are not rewritten, so they
							// keep whatever an earlier call wrote.
							m_LookOptometryParameters.LookOptometryDate_CylOptometry.SetActive (false);
							m_LookOptometryParameters.LookOptometryDate_AxisOptometry.SetActive (false);
							m_LookOptometryParameters.LookOptometryDate_OptometryData2.SetActive (false);
						} else {
							// CylOptometry, OptometryData2 and AxisOptometry are shown or hidden
							// together everywhere in this method.
							m_LookOptometryParameters.LookOptometryDate_CylOptometry.SetActive (true);
							m_LookOptometryParameters.LookOptometryDate_OptometryData2.SetActive (true);
							m_LookOptometryParameters.LookOptometryDate_AxisOptometry.SetActive (true);
							// Right and left cylinder come from r_cyl and l_cyl.
							if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_cyl.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cyl_r_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_cyl;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cyl_r_text.text = " - ";
							}
							if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_cyl.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cyl_l_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_cyl;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cyl_l_text.text = " - ";
							}
							// Axis values come from the fields r_aixs and l_aixs.
							if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_aixs.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_axis_r_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_aixs;
							} else {
								m_LookOptometryParameters.LookOptometryDate_axis_r_text.text = " - ";
							}
							if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_aixs.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_axis_l_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_aixs;
							} else {
								m_LookOptometryParameters.LookOptometryDate_axis_l_text.text = " - ";
							}
						}
					} else {
						// Types other than transparent and beauty fill cylinder and axis exactly
						// like the customized branch above, with no customization check.
						m_LookOptometryParameters.LookOptometryDate_CylOptometry.SetActive (true);
						m_LookOptometryParameters.LookOptometryDate_OptometryData2.SetActive (true);
						m_LookOptometryParameters.LookOptometryDate_AxisOptometry.SetActive (true);
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_cyl.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_cyl_r_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_cyl;
						} else {
							m_LookOptometryParameters.LookOptometryDate_cyl_r_text.text = " - ";
						}
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_cyl.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_cyl_l_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_cyl;
						} else {
							m_LookOptometryParameters.LookOptometryDate_cyl_l_text.text = " - ";
						}
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_aixs.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_axis_r_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_aixs;
						} else {
							m_LookOptometryParameters.LookOptometryDate_axis_r_text.text = " - ";
						}
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_aixs.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_axis_l_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_aixs;
						} else {
							m_LookOptometryParameters.LookOptometryDate_axis_l_text.text = " - ";
						}
					}

					// PD row: shown for the three frame-like types and for lens; hidden for
					// transparent glasses, beauty glasses and any other type.
					if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses
					    || commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses
					    || commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses
					    || commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens) {
						//2.1.3 PD
						m_LookOptometryParameters.LookOptometryDate_PDOptometry.SetActive (true);
						// PD is one value, not a right/left pair.
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.pd.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_pd_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.pd;
						} else {
							m_LookOptometryParameters.LookOptometryDate_pd_text.text = " - ";
						}
					} else {
						// The PD text is not cleared when hidden.
						m_LookOptometryParameters.LookOptometryDate_PDOptometry.SetActive (false);
					}
					// Transparent and beauty entries get only an empty or waiting type label and
					// no extended data. All other types get a myopic, hyperopic or waiting label
					// plus the extended rows.
					if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses
						|| commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses) {
						// is_fillin true leaves the type text empty.
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.is_fillin) {
							m_LookOptometryParameters.LookOptometryDate_optometry_type.text = string.Empty;
						} else {
							// The text comes from LanguageCore under
							// Main.Detail.WaitingForOptometry, with the literal passed as
							// GetValueByKey's second argument.
							m_LookOptometryParameters.LookOptometryDate_optometry_type.text = LanguageCoreU.LanguageCore.Instance.GetValueByKey ("Main.Detail.WaitingForOptometry", "等待验光");
						}
						// Transparent and beauty items never show the extended group.
						m_LookOptometryParameters.LookOptometryDate_MoreOptometryData.SetActive (false);
					} else {
						// is_fillin true picks the Main.Detail.Myopic or Main.Detail.Hyperopia
						// text by is_myopic; false gives the waiting text. Example: is_fillin true
						// and is_myopic false gives the Main.Detail.Hyperopia text.
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.is_fillin) {
							if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.is_myopic) {
								m_LookOptometryParameters.LookOptometryDate_optometry_type.text = LanguageCoreU.LanguageCore.Instance.GetValueByKey ("Main.Detail.Myopic", "近视用");
							} else {
								m_LookOptometryParameters.LookOptometryDate_optometry_type.text = LanguageCoreU.LanguageCore.Instance.GetValueByKey ("Main.Detail.Hyperopia", "远视用");
							}
						} else {
							m_LookOptometryParameters.LookOptometryDate_optometry_type.text = LanguageCoreU.LanguageCore.Instance.GetValueByKey ("Main.Detail.WaitingForOptometry", "等待验光");
						}

						// The extended group is shown before its sixteen texts are written:
						// right/left pairs for mpd, mpv, cv, nl, cc, strabismus and pms, plus the
						// single pv and remarks fields.
						m_LookOptometryParameters.LookOptometryDate_MoreOptometryData.SetActive (true);
						// Each of the sixteen follows the blank-to-" - " rule stated above.
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_mpd.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_mpd_r_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_mpd;
						} else {
							m_LookOptometryParameters.LookOptometryDate_mpd_r_text.text = " - ";
						}
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_mpd.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_mpd_l_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_mpd;
						} else {
							m_LookOptometryParameters.LookOptometryDate_mpd_l_text.text = " - ";
						}
						// mpv pair: r_mpv and l_mpv.
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_mpv.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_mpv_r_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_mpv;
						} else {
							m_LookOptometryParameters.LookOptometryDate_mpv_r_text.text = " - ";
						}
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_mpv.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_mpv_l_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_mpv;
						} else {
							m_LookOptometryParameters.LookOptometryDate_mpv_l_text.text = " - ";
						}
						// pv has no right/left split, unlike the fields around it.
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.pv.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_pv_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.pv;
						} else {
							m_LookOptometryParameters.LookOptometryDate_pv_text.text = " - ";
						}
						// cv pair from r_cv and l_cv.
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_cv.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_cv_r_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_cv;
						} else {
							m_LookOptometryParameters.LookOptometryDate_cv_r_text.text = " - ";
						}
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_cv.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_cv_l_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_cv;
						} else {
							m_LookOptometryParameters.LookOptometryDate_cv_l_text.text = " - ";
						}
						// nl pair from r_nl and l_nl.
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_nl.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_nl_r_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_nl;
						} else {
							m_LookOptometryParameters.LookOptometryDate_nl_r_text.text = " - ";
						}
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_nl.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_nl_l_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_nl;
						} else {
							m_LookOptometryParameters.LookOptometryDate_nl_l_text.text = " - ";
						}
						// cc pair from r_cc and l_cc.
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_cc.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_cc_r_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_cc;
						} else {
							m_LookOptometryParameters.LookOptometryDate_cc_r_text.text = " - ";
						}
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_cc.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_cc_l_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_cc;
						} else {
							m_LookOptometryParameters.LookOptometryDate_cc_l_text.text = " - ";
						}
						// Strabismus pair from r_strabismus and l_strabismus.
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_strabismus.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_strabismus_r_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_strabismus;
						} else {
							m_LookOptometryParameters.LookOptometryDate_strabismus_r_text.text = " - ";
						}
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_strabismus.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_strabismus_l_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_strabismus;
						} else {
							m_LookOptometryParameters.LookOptometryDate_strabismus_l_text.text = " - ";
						}
						// pms pair from r_pms and l_pms.
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_pms.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_pms_r_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.r_pms;
						} else {
							m_LookOptometryParameters.LookOptometryDate_pms_r_text.text = " - ";
						}
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_pms.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_pms_l_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.l_pms;
						} else {
							m_LookOptometryParameters.LookOptometryDate_pms_l_text.text = " - ";
						}
						// Remarks use the same blank rule, so an empty remark shows " - " and not
						// an empty label.
						if (commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.remarks.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_remarks_text.text = commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.remarks;
						} else {
							m_LookOptometryParameters.LookOptometryDate_remarks_text.text = " - ";
						}
					}
				}
			} else {
				// Nursing and None entries: the optometry group is hidden and none of its texts
				// change.
				m_LookOptometryParameters.LookOptometryDate_optometry_data.gameObject.SetActive (false);
			}
		} else {
			// One-element input: the same visibility rules as the two-element branch, applied to
			// commodityEntityType. has_limit_data is read from the concrete entity class, and
			// values come from CommodityOrder cast by type.
			if (commodity_OrderMonomer.CommodityEntity.commodityEntityType != CommodityEntityTypeManager.Entity_Nursing
				&& commodity_OrderMonomer.CommodityEntity.commodityEntityType != CommodityEntityTypeManager.Entity_None) {
				// Each frame-like type reads has_limit_data through its own entity class, so the
				// class must match the type code or the cast yields null.
				if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses) {
					CommodityEntity_Sunglasses sg = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Sunglasses;
					// has_limit_data plays the part that has_data plays for collocation entries:
					// true shows the group with an empty type label.
					if (sg.has_limit_data) {
						if (!m_LookOptometryParameters.LookOptometryDate_optometry_data.activeSelf) {
							m_LookOptometryParameters.LookOptometryDate_optometry_data.SetActive (true);
						}
						m_LookOptometryParameters.LookOptometryDate_optometry_type.text = string.Empty;
						is_ = true;
					} else {
						// No limit data: hide the whole optometry group and skip every row below.
						m_LookOptometryParameters.LookOptometryDate_optometry_data.gameObject.SetActive (false);
						is_ = false;
					}
				} else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses) {
					// Same handling for myopia glasses through CommodityEntity_Myopiaglasses.
					CommodityEntity_Myopiaglasses sg = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Myopiaglasses;
					if (sg.has_limit_data) {
						if (!m_LookOptometryParameters.LookOptometryDate_optometry_data.activeSelf) {
							m_LookOptometryParameters.LookOptometryDate_optometry_data.SetActive (true);
						}
						m_LookOptometryParameters.LookOptometryDate_optometry_type.text = string.Empty;
						is_ = true;
					} else {
						m_LookOptometryParameters.LookOptometryDate_optometry_data.gameObject.SetActive (false);
						is_ = false;
					}
				} else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses) {
					// Same handling for functional glasses through
					// CommodityEntity_Functionalglasses.
					CommodityEntity_Functionalglasses sg = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Functionalglasses;
					if (sg.has_limit_data) {
						if (!m_LookOptometryParameters.LookOptometryDate_optometry_data.activeSelf) {
							m_LookOptometryParameters.LookOptometryDate_optometry_data.SetActive (true);
						}
						m_LookOptometryParameters.LookOptometryDate_optometry_type.text = string.Empty;
						is_ = true;
					} else {
						m_LookOptometryParameters.LookOptometryDate_optometry_data.gameObject.SetActive (false);
						is_ = false;
					}
				} else {
					// Every other non-excluded type shows the group with an empty type label and
					// no flag check.
					if (!m_LookOptometryParameters.LookOptometryDate_optometry_data.activeSelf) {
						m_LookOptometryParameters.LookOptometryDate_optometry_data.SetActive (true);
					}
					m_LookOptometryParameters.LookOptometryDate_optometry_type.text = string.Empty;
					is_ = true;
				}
	
				// Values come from a differently typed order object per type: CommodityOrder_Frame
				// for the frame-like types, CommodityOrder_Invisibleglasses for transparent and
				// beauty glasses, CommodityOrder_Lens for lens.
				if (is_) {
					//2.1 Optometry Data
					if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses
						|| commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses
						|| commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses) {
						// The cast must match the type code; a null result throws at the first
						// Trim.
						CommodityOrder_Frame attribute = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
						if (attribute.r_sph.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_sph_r_text.text = attribute.r_sph;
						} else {
							m_LookOptometryParameters.LookOptometryDate_sph_r_text.text = " - ";
						}
						if (attribute.l_sph.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_sph_l_text.text = attribute.l_sph;
						} else {
							m_LookOptometryParameters.LookOptometryDate_sph_l_text.text = " - ";
						}
					} else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses
					           || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses) {
						// Transparent and beauty glasses share one order class.
						CommodityOrder_Invisibleglasses attribute = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
						if (attribute.r_sph.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_sph_r_text.text = attribute.r_sph;
						} else {
							m_LookOptometryParameters.LookOptometryDate_sph_r_text.text = " - ";
						}
						if (attribute.l_sph.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_sph_l_text.text = attribute.l_sph;
						} else {
							m_LookOptometryParameters.LookOptometryDate_sph_l_text.text = " - ";
						}
					} else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens) {
						// Lens reads sphere values from CommodityOrder_Lens. A type outside these
						// three groups writes no sphere text, and the values from an earlier call
						// remain.
						CommodityOrder_Lens attribute = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
						if (attribute.r_sph.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_sph_r_text.text = attribute.r_sph;
						} else {
							m_LookOptometryParameters.LookOptometryDate_sph_r_text.text = " - ";
						}
						if (attribute.l_sph.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_sph_l_text.text = attribute.l_sph;
						} else {
							m_LookOptometryParameters.LookOptometryDate_sph_l_text.text = " - ";
						}
					} else {
					}

					// Mirrors the two-element customization rule: only transparent or beauty
					// glasses whose customization is "0" hide the cylinder and axis rows, and
					// every other type starts out allowed to show them.
					bool is_CustomizationForOptometry = false;
					if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses) {
						CommodityEntity_Transparentglasses sg = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Transparentglasses;
						// customization is read from the concrete entity class, so the cast must
						// match the type code; "0" is compared as a string.
						if (sg.customization == "0") {
							is_CustomizationForOptometry = false;
						} else {
							is_CustomizationForOptometry = true;
						}
					} else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses) {
						CommodityEntity_Beautyglasses sg = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Beautyglasses;
						if (sg.customization == "0") {
							is_CustomizationForOptometry = false;
						} else {
							is_CustomizationForOptometry = true;
						}
					} else {
						// This covers lens, the frame-like types and also any other type; for the
						// last, the else branch of the fill below hides the rows again.
						is_CustomizationForOptometry = true;
					}

					// When shown, the three groups are switched on before the texts are filled.
					if (is_CustomizationForOptometry) {
						m_LookOptometryParameters.LookOptometryDate_CylOptometry.SetActive (true);
						m_LookOptometryParameters.LookOptometryDate_OptometryData2.SetActive (true);
						m_LookOptometryParameters.LookOptometryDate_AxisOptometry.SetActive (true);
						// Cylinder and axis come from the same order class per type as the sphere
						// values did.
						if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses
							|| commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses
							|| commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses) {
							// Frame orders supply r_cyl, l_cyl, r_aixs and l_aixs.
							CommodityOrder_Frame attribute = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
							if (attribute.r_cyl.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cyl_r_text.text = attribute.r_cyl;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cyl_r_text.text = " - ";
							}
							if (attribute.l_cyl.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cyl_l_text.text = attribute.l_cyl;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cyl_l_text.text = " - ";
							}
							if (attribute.r_aixs.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_axis_r_text.text = attribute.r_aixs;
							} else {
								m_LookOptometryParameters.LookOptometryDate_axis_r_text.text = " - ";
							}
							if (attribute.l_aixs.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_axis_l_text.text = attribute.l_aixs;
							} else {
								m_LookOptometryParameters.LookOptometryDate_axis_l_text.text = " - ";
							}
						} else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses
						           || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses) {
							// Invisible-glasses orders are only reached here when customization is
							// not "0".
							CommodityOrder_Invisibleglasses attribute = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
							if (attribute.r_cyl.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cyl_r_text.text = attribute.r_cyl;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cyl_r_text.text = " - ";
							}
							if (attribute.l_cyl.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cyl_l_text.text = attribute.l_cyl;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cyl_l_text.text = " - ";
							}
							if (attribute.r_aixs.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_axis_r_text.text = attribute.r_aixs;
							} else {
								m_LookOptometryParameters.LookOptometryDate_axis_r_text.text = " - ";
							}
							if (attribute.l_aixs.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_axis_l_text.text = attribute.l_aixs;
							} else {
								m_LookOptometryParameters.LookOptometryDate_axis_l_text.text = " - ";
							}
						} else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens) {
							// Lens orders supply the same four fields.
							CommodityOrder_Lens attribute = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
							if (attribute.r_cyl.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cyl_r_text.text = attribute.r_cyl;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cyl_r_text.text = " - ";
							}
							if (attribute.l_cyl.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cyl_l_text.text = attribute.l_cyl;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cyl_l_text.text = " - ";
							}
							if (attribute.r_aixs.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_axis_r_text.text = attribute.r_aixs;
							} else {
								m_LookOptometryParameters.LookOptometryDate_axis_r_text.text = " - ";
							}
							if (attribute.l_aixs.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_axis_l_text.text = attribute.l_aixs;
							} else {
								m_LookOptometryParameters.LookOptometryDate_axis_l_text.text = " - ";
							}
						} else {
							// Types with no matching order class hide the rows again, even though
							// is_CustomizationForOptometry was true.
							m_LookOptometryParameters.LookOptometryDate_CylOptometry.SetActive (false);
							m_LookOptometryParameters.LookOptometryDate_AxisOptometry.SetActive (false);
							m_LookOptometryParameters.LookOptometryDate_OptometryData2.SetActive (false);
						}
					} else {
						// Customization "0": the rows are hidden and their texts are left
						// unchanged.
						m_LookOptometryParameters.LookOptometryDate_CylOptometry.SetActive (false);
						m_LookOptometryParameters.LookOptometryDate_AxisOptometry.SetActive (false);
						m_LookOptometryParameters.LookOptometryDate_OptometryData2.SetActive (false);
					}

					// PD: the frame-like types and lens read pd from their order object; every
					// other type hides the PD row.
					if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses
					    || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses
					    || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses) {
						// The order object is cast again here, with the same type requirement as
						// above.
						CommodityOrder_Frame attribute = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
						//2.1.3 PD
						m_LookOptometryParameters.LookOptometryDate_PDOptometry.SetActive (true);
						if (attribute.pd.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_pd_text.text = attribute.pd;
						} else {
							m_LookOptometryParameters.LookOptometryDate_pd_text.text = " - ";
						}
					} else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens) {
						// Lens PD uses the same blank rule.
						CommodityOrder_Lens attribute = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
						//2.1.3 PD
						m_LookOptometryParameters.LookOptometryDate_PDOptometry.SetActive (true);
						if (attribute.pd.Trim () != string.Empty) {
							m_LookOptometryParameters.LookOptometryDate_pd_text.text = attribute.pd;
						} else {
							m_LookOptometryParameters.LookOptometryDate_pd_text.text = " - ";
						}
					} else {
						// Transparent glasses, beauty glasses and unmatched types hide the PD row.
						m_LookOptometryParameters.LookOptometryDate_PDOptometry.SetActive (false);
					}

					// Transparent and beauty glasses get an empty or waiting label, written
					// directly without a LanguageCore lookup, and the extended group is hidden.
					if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses
						|| commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses) {
						CommodityOrder_Invisibleglasses attribute = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
						// has_optometry true leaves the type text empty.
						if (attribute.has_optometry) {
							m_LookOptometryParameters.LookOptometryDate_optometry_type.text = string.Empty;
						} else {
							// The same literal as the default passed with
							// Main.Detail.WaitingForOptometry in the two-element branch.
							m_LookOptometryParameters.LookOptometryDate_optometry_type.text = "等待验光";
						}
						m_LookOptometryParameters.LookOptometryDate_MoreOptometryData.SetActive (false);
					} else {
						// Shown before the type is checked; the last else hides it again for types
						// with no order class for extended data.
						m_LookOptometryParameters.LookOptometryDate_MoreOptometryData.SetActive (true);
						if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses
						    || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses
						    || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses) {
							CommodityOrder_Frame attribute = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
							// has_optometry and has_myopic pick the label. Both true gives the
							// literal that serves as the Main.Detail.Myopic default; true then
							// false gives the Main.Detail.Hyperopia one; has_optometry false gives
							// the waiting literal.
							if (attribute.has_optometry) {
								if (attribute.has_myopic) {
									m_LookOptometryParameters.LookOptometryDate_optometry_type.text = "近视用";
								} else {
									m_LookOptometryParameters.LookOptometryDate_optometry_type.text = "远视用";
								}
							} else {
								m_LookOptometryParameters.LookOptometryDate_optometry_type.text = "等待验光";
							}
							// The sixteen extended texts follow, each with the blank-to-" - "
							// rule.
							if (attribute.r_mpd.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_mpd_r_text.text = attribute.r_mpd;
							} else {
								m_LookOptometryParameters.LookOptometryDate_mpd_r_text.text = " - ";
							}
							if (attribute.l_mpd.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_mpd_l_text.text = attribute.l_mpd;
							} else {
								m_LookOptometryParameters.LookOptometryDate_mpd_l_text.text = " - ";
							}
							if (attribute.r_mpv.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_mpv_r_text.text = attribute.r_mpv;
							} else {
								m_LookOptometryParameters.LookOptometryDate_mpv_r_text.text = " - ";
							}
							if (attribute.l_mpv.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_mpv_l_text.text = attribute.l_mpv;
							} else {
								m_LookOptometryParameters.LookOptometryDate_mpv_l_text.text = " - ";
							}
							if (attribute.pv.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_pv_text.text = attribute.pv;
							} else {
								m_LookOptometryParameters.LookOptometryDate_pv_text.text = " - ";
							}
							if (attribute.r_cv.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cv_r_text.text = attribute.r_cv;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cv_r_text.text = " - ";
							}
							if (attribute.l_cv.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cv_l_text.text = attribute.l_cv;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cv_l_text.text = " - ";
							}
							if (attribute.r_nl.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_nl_r_text.text = attribute.r_nl;
							} else {
								m_LookOptometryParameters.LookOptometryDate_nl_r_text.text = " - ";
							}
							if (attribute.l_nl.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_nl_l_text.text = attribute.l_nl;
							} else {
								m_LookOptometryParameters.LookOptometryDate_nl_l_text.text = " - ";
							}
							if (attribute.r_cc.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cc_r_text.text = attribute.r_cc;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cc_r_text.text = " - ";
							}
							if (attribute.l_cc.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cc_l_text.text = attribute.l_cc;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cc_l_text.text = " - ";
							}
							if (attribute.r_strabismus.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_strabismus_r_text.text = attribute.r_strabismus;
							} else {
								m_LookOptometryParameters.LookOptometryDate_strabismus_r_text.text = " - ";
							}
							if (attribute.l_strabismus.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_strabismus_l_text.text = attribute.l_strabismus;
							} else {
								m_LookOptometryParameters.LookOptometryDate_strabismus_l_text.text = " - ";
							}
							if (attribute.r_pms.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_pms_r_text.text = attribute.r_pms;
							} else {
								m_LookOptometryParameters.LookOptometryDate_pms_r_text.text = " - ";
							}
							if (attribute.l_pms.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_pms_l_text.text = attribute.l_pms;
							} else {
								m_LookOptometryParameters.LookOptometryDate_pms_l_text.text = " - ";
							}
							// Remarks: a blank remark shows " - ".
							if (attribute.remarks.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_remarks_text.text = attribute.remarks;
							} else {
								m_LookOptometryParameters.LookOptometryDate_remarks_text.text = " - ";
							}
						} else if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens) {
							// Lens orders expose the same fields as frame orders, so this block
							// repeats the frame block with a CommodityOrder_Lens source.
							CommodityOrder_Lens attribute = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
							// Label choice matches the frame case, driven by the lens order's
							// has_optometry and has_myopic.
							if (attribute.has_optometry) {
								if (attribute.has_myopic) {
									m_LookOptometryParameters.LookOptometryDate_optometry_type.text = "近视用";
								} else {
									m_LookOptometryParameters.LookOptometryDate_optometry_type.text = "远视用";
								}
							} else {
								m_LookOptometryParameters.LookOptometryDate_optometry_type.text = "等待验光";
							}
							// Extended values from the lens order, in the same order and with the
							// same blank rule as the frame block.
							if (attribute.r_mpd.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_mpd_r_text.text = attribute.r_mpd;
							} else {
								m_LookOptometryParameters.LookOptometryDate_mpd_r_text.text = " - ";
							}
							if (attribute.l_mpd.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_mpd_l_text.text = attribute.l_mpd;
							} else {
								m_LookOptometryParameters.LookOptometryDate_mpd_l_text.text = " - ";
							}
							if (attribute.r_mpv.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_mpv_r_text.text = attribute.r_mpv;
							} else {
								m_LookOptometryParameters.LookOptometryDate_mpv_r_text.text = " - ";
							}
							if (attribute.l_mpv.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_mpv_l_text.text = attribute.l_mpv;
							} else {
								m_LookOptometryParameters.LookOptometryDate_mpv_l_text.text = " - ";
							}
							if (attribute.pv.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_pv_text.text = attribute.pv;
							} else {
								m_LookOptometryParameters.LookOptometryDate_pv_text.text = " - ";
							}
							if (attribute.r_cv.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cv_r_text.text = attribute.r_cv;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cv_r_text.text = " - ";
							}
							if (attribute.l_cv.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cv_l_text.text = attribute.l_cv;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cv_l_text.text = " - ";
							}
							if (attribute.r_nl.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_nl_r_text.text = attribute.r_nl;
							} else {
								m_LookOptometryParameters.LookOptometryDate_nl_r_text.text = " - ";
							}
							if (attribute.l_nl.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_nl_l_text.text = attribute.l_nl;
							} else {
								m_LookOptometryParameters.LookOptometryDate_nl_l_text.text = " - ";
							}
							if (attribute.r_cc.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cc_r_text.text = attribute.r_cc;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cc_r_text.text = " - ";
							}
							if (attribute.l_cc.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_cc_l_text.text = attribute.l_cc;
							} else {
								m_LookOptometryParameters.LookOptometryDate_cc_l_text.text = " - ";
							}
							if (attribute.r_strabismus.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_strabismus_r_text.text = attribute.r_strabismus;
							} else {
								m_LookOptometryParameters.LookOptometryDate_strabismus_r_text.text = " - ";
							}
							if (attribute.l_strabismus.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_strabismus_l_text.text = attribute.l_strabismus;
							} else {
								m_LookOptometryParameters.LookOptometryDate_strabismus_l_text.text = " - ";
							}
							if (attribute.r_pms.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_pms_r_text.text = attribute.r_pms;
							} else {
								m_LookOptometryParameters.LookOptometryDate_pms_r_text.text = " - ";
							}
							if (attribute.l_pms.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_pms_l_text.text = attribute.l_pms;
							} else {
								m_LookOptometryParameters.LookOptometryDate_pms_l_text.text = " - ";
							}
							if (attribute.remarks.Trim () != string.Empty) {
								m_LookOptometryParameters.LookOptometryDate_remarks_text.text = attribute.remarks;
							} else {
								m_LookOptometryParameters.LookOptometryDate_remarks_text.text = " - ";
							}
						} else {
							// Any other type ends with the extended group hidden, undoing the show
							// at the start of this branch; its texts are not written.
							m_LookOptometryParameters.LookOptometryDate_MoreOptometryData.SetActive (false);
						}
					}
				}
			} else {
				// Nursing and None entities: the whole optometry group is hidden.
				m_LookOptometryParameters.LookOptometryDate_optometry_data.gameObject.SetActive (false);
			}
		}
	}
}
