/*
 * Copies frame-measurement dropdown choices into an order, recomputes quantities and prices when
 * the confirm button is pressed, and styles that button by purchase state. Both event handlers
 * take an int array that picks the target: one element means the order's main item, and two
 * elements mean the package item at index intValue[1] of the entity's collocationMonomer list. The
 * confirm handler hides the panel, reads quantities from the panel's number texts, derives
 * orderPrite and passes the same order object to the caller's callback. The state method changes
 * only colours and label, so blocked states are enforced by the handler's own BuyState checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class ShopCartManager : MonoBehaviour {
	/// <summary>
	/// _index picks the field (1 face width, 2 temple length, 3 nasal spacing); any other value
	/// changes nothing. value indexes the options of the matching dropdown, so it must be inside
	/// that dropdown's option range.
	/// </summary>
	private void ShopCartAttributePanel_FacialdataDropdown_event (int _index, Commodity_OrderMonomer commodity_OrderMonomer, int[] intValue, int value) {
		// Two elements mean the change belongs to a package item, whose own order attribute at
		// intValue[1] receives the value instead of the main order.
		if (intValue.Length == 2) {
			if (_index == 1) {
				// An option that is blank or only whitespace is stored as an empty string; any
				// other option is stored with its original untrimmed text.
				if (m_ShopCartAttributeParameters.ShopCartAttribute_FaceWidthDropdown.options [value].text.Trim () != string.Empty) {
					commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.face_width = m_ShopCartAttributeParameters.ShopCartAttribute_FaceWidthDropdown.options [value].text;
				} else {
					commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.face_width = string.Empty;
				}
			} else if (_index == 2) {
				if (m_ShopCartAttributeParameters.ShopCartAttribute_GlassesLegsLengthDropdown.options [value].text.Trim () != string.Empty) {
					commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.glasses_legs_length = m_ShopCartAttributeParameters.ShopCartAttribute_GlassesLegsLengthDropdown.options [value].text;
				} else {
					commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.glasses_legs_length = string.Empty;
				}
			} else if (_index == 3) {
				if (m_ShopCartAttributeParameters.ShopCartAttribute_NasalSpacingDropdown.options [value].text.Trim () != string.Empty) {
					commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.nasal_spacin = m_ShopCartAttributeParameters.ShopCartAttribute_NasalSpacingDropdown.options [value].text;
				} else {
					commodity_OrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.nasal_spacin = string.Empty;
				}
			}
		} else {
			// For the main item, only the three frame types have these measurements; for any other
			// entity type the selection is silently ignored.
			if (commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses || commodity_OrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses) {
				// The cast assumes frame-type entities always carry a CommodityOrder_Frame; a
				// different order type would throw InvalidCastException here.
				CommodityOrder_Frame _commodityOrder_Frame = (CommodityOrder_Frame)commodity_OrderMonomer.CommodityOrder;
				if (_index == 1) {
					if (m_ShopCartAttributeParameters.ShopCartAttribute_FaceWidthDropdown.options [value].text.Trim () != string.Empty) {
						_commodityOrder_Frame.face_width = m_ShopCartAttributeParameters.ShopCartAttribute_FaceWidthDropdown.options [value].text;
					} else {
						_commodityOrder_Frame.face_width = string.Empty;
					}
				} else if (_index == 2) {
					if (m_ShopCartAttributeParameters.ShopCartAttribute_GlassesLegsLengthDropdown.options [value].text.Trim () != string.Empty) {
						_commodityOrder_Frame.glasses_legs_length = m_ShopCartAttributeParameters.ShopCartAttribute_GlassesLegsLengthDropdown.options [value].text;
					} else {
						_commodityOrder_Frame.glasses_legs_length = string.Empty;
					}
				} else if (_index == 3) {
					if (m_ShopCartAttributeParameters.ShopCartAttribute_NasalSpacingDropdown.options [value].text.Trim () != string.Empty) {
						_commodityOrder_Frame.nasal_spacin = m_ShopCartAttributeParameters.ShopCartAttribute_NasalSpacingDropdown.options [value].text;
					} else {
						_commodityOrder_Frame.nasal_spacin = string.Empty;
					}
				}
			}
		}
	}
	/// <summary>
	/// Commits the panel's edits to _copyOrderMonomer and reports it through
	/// ShopCartAttribute_callback. The callback runs only when the target's BuyState is neither
	/// MustNot nor StockNo, and an intValue of any length other than 1 or 2 does nothing beyond
	/// hiding the panel.
	/// </summary>
	private void ShopCartAttributePanelHead_button_event (Commodity_OrderMonomer _copyOrderMonomer, int[] intValue, Action<Commodity_OrderMonomer> ShopCartAttribute_callback) {
		// The panel is hidden first, so it closes even when the buy state blocks the callback or a
		// parse below throws.
		m_ShopCartAttributeParameters.ShopCartAttributePanel.gameObject.SetActive (false);
		if (intValue.Length == 1) {
			if (_copyOrderMonomer.BuyState != BuyTypeManager.MustNot && _copyOrderMonomer.BuyState != BuyTypeManager.StockNo) {
				if (_copyOrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses || _copyOrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses || _copyOrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses || _copyOrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Nursing) {
					// Single-piece types take one quantity from the style1 number text; int.Parse
					// throws if that text is not an integer.
					_copyOrderMonomer.CommodityOrder.count = int.Parse (m_ShopCartAttributeParameters.ShopCartAttribute_selectNumber_style1_selectNumber.text.Trim ());
					if (_copyOrderMonomer.CommodityEntity.collocationMonomer != null && _copyOrderMonomer.CommodityEntity.collocationMonomer.Count >= 1) {
						// The package total is added once, not per unit. For example, a unit price
						// of "50", count 3 and packagePrice 20 give 50 * 3 + 20 = 170.
						_copyOrderMonomer.orderPrite = float.Parse (_copyOrderMonomer.CommodityEntity.promotion_sale_price) * _copyOrderMonomer.CommodityOrder.count + _copyOrderMonomer.CommodityEntity.collocationMonomer_packagePrice;
					} else {
						_copyOrderMonomer.orderPrite = float.Parse (_copyOrderMonomer.CommodityEntity.promotion_sale_price) * _copyOrderMonomer.CommodityOrder.count;
					}
				} else if (_copyOrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses || _copyOrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses) {
					CommodityOrder_Invisibleglasses _commodityOrder_Invisibleglasses = (CommodityOrder_Invisibleglasses)_copyOrderMonomer.CommodityOrder;
					// Two-eye types read separate right and left quantities from the style2 texts,
					// which are parsed without trimming.
					_commodityOrder_Invisibleglasses.r_eye_count = int.Parse (m_ShopCartAttributeParameters.ShopCartAttribute_selectNumber_style2_R_selectNumber.text);
					_commodityOrder_Invisibleglasses.l_eye_count = int.Parse (m_ShopCartAttributeParameters.ShopCartAttribute_selectNumber_style2_L_selectNumber.text);
					// The overall count is the sum of both eyes, so right 2 and left 1 price as 3
					// units.
					_commodityOrder_Invisibleglasses.count = _commodityOrder_Invisibleglasses.r_eye_count + _commodityOrder_Invisibleglasses.l_eye_count;
					if (_copyOrderMonomer.CommodityEntity.collocationMonomer != null && _copyOrderMonomer.CommodityEntity.collocationMonomer.Count >= 1) {
						_copyOrderMonomer.orderPrite = float.Parse (_copyOrderMonomer.CommodityEntity.promotion_sale_price) * _copyOrderMonomer.CommodityOrder.count + _copyOrderMonomer.CommodityEntity.collocationMonomer_packagePrice;
					} else {
						_copyOrderMonomer.orderPrite = float.Parse (_copyOrderMonomer.CommodityEntity.promotion_sale_price) * _copyOrderMonomer.CommodityOrder.count;
					}
				} else if (_copyOrderMonomer.CommodityEntity.commodityEntityType == CommodityEntityTypeManager.Entity_Lens) {
					CommodityOrder_Lens _commodityOrder_Lens = (CommodityOrder_Lens)_copyOrderMonomer.CommodityOrder;
					_commodityOrder_Lens.r_eye_count = int.Parse (m_ShopCartAttributeParameters.ShopCartAttribute_selectNumber_style2_R_selectNumber.text);
					_commodityOrder_Lens.l_eye_count = int.Parse (m_ShopCartAttributeParameters.ShopCartAttribute_selectNumber_style2_L_selectNumber.text);
					_commodityOrder_Lens.count = _commodityOrder_Lens.r_eye_count + _commodityOrder_Lens.l_eye_count;
					if (_copyOrderMonomer.CommodityEntity.collocationMonomer != null && _copyOrderMonomer.CommodityEntity.collocationMonomer.Count >= 1) {
						_copyOrderMonomer.orderPrite = float.Parse (_copyOrderMonomer.CommodityEntity.promotion_sale_price) * _copyOrderMonomer.CommodityOrder.count + _copyOrderMonomer.CommodityEntity.collocationMonomer_packagePrice;
					} else {
						_copyOrderMonomer.orderPrite = float.Parse (_copyOrderMonomer.CommodityEntity.promotion_sale_price) * _copyOrderMonomer.CommodityOrder.count;
					}
				}
				// For a main-item type outside the listed groups, neither count nor price is
				// recomputed, yet the callback still receives the order.
				ShopCartAttribute_callback (_copyOrderMonomer);
			}
		} else if (intValue.Length == 2) {
			// The package item's own BuyState gates the update, not the main order's.
			if (_copyOrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.BuyState != BuyTypeManager.MustNot && _copyOrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomer_OrderAttribute.BuyState != BuyTypeManager.StockNo) {
				// The package total is rebuilt only when the edited item is one of these five
				// types. For other types the stored packagePrice is reused in the orderPrite step
				// below.
				if (_copyOrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses || _copyOrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || _copyOrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses || _copyOrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || _copyOrderMonomer.CommodityEntity.collocationMonomer [intValue [1]].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens) {
					// Two running sums are kept: the package price from colour or promotion
					// prices, and an original price from each item's sale_price.
					float _collocationMonomer_packagePrice = 0;
					float _collocationMonomer_originalPrice = 0;
					List<CommodityEntity_CollocationMonomer> _collocationMonomer = _copyOrderMonomer.CommodityEntity.collocationMonomer;
					if (_collocationMonomer != null && _collocationMonomer.Count >= 1) {
						// Every selected package item counts, not just the one being edited, so
						// the stored totals always reflect the whole current selection.
						for (int i = 0; i < _collocationMonomer.Count; i++) {
							if (_collocationMonomer [i].isSelect) {
								// Without colours or an order attribute there is no chosen colour
								// to look up, so the fallback pricing further below is used.
								if (_collocationMonomer [i].colorArray != null && _collocationMonomer [i].colorArray.Count >= 1 && _collocationMonomer [i].collocationMonomer_OrderAttribute != null) {
									for (int j = 0; j < _collocationMonomer [i].colorArray.Count; j++) {
										// The chosen colour's own price and quantities are used.
										// float.TryParse leaves 0 for unparseable text, so such an
										// entry adds nothing.
										if (_collocationMonomer [i].collocationMonomer_OrderAttribute.color_id == _collocationMonomer [i].colorArray [j].id) {
											float _price_ = 0;
											float.TryParse (_collocationMonomer [i].colorArray [j].price, out _price_);
											float _promotion_sale_price = 0;
											float.TryParse (_collocationMonomer [i].sale_price, out _promotion_sale_price);
											// Single-piece types multiply by the colour's count.
											// Two-eye types multiply by left_count + right_count;
											// for example, price "30" with left 1 and right 2 adds
											// 90. Any other type adds one unit.
											if (_collocationMonomer [i].collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses || _collocationMonomer [i].collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || _collocationMonomer [i].collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses || _collocationMonomer [i].collocationMonomerType == CommodityEntityTypeManager.Entity_Nursing) {
												_collocationMonomer_packagePrice += _price_ * _collocationMonomer [i].colorArray [j].count;
												_collocationMonomer_originalPrice += _promotion_sale_price * _collocationMonomer [i].colorArray [j].count;
											} else if (_collocationMonomer [i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || _collocationMonomer [i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || _collocationMonomer [i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens) {
												_collocationMonomer_packagePrice += _price_ * (_collocationMonomer [i].colorArray [j].left_count + _collocationMonomer [i].colorArray [j].right_count);
												_collocationMonomer_originalPrice += _promotion_sale_price * (_collocationMonomer [i].colorArray [j].left_count + _collocationMonomer [i].colorArray [j].right_count);
											} else {
												_collocationMonomer_packagePrice += _price_;
												_collocationMonomer_originalPrice += _promotion_sale_price;
											}
											// Stops at the first matching colour, so duplicate ids
											// are priced once and the fallback after the last
											// index is never reached.
											break;
										} else {
											// Reached only when the last colour also fails to
											// match, which means no colour id matched. The item is
											// then priced at its promotion_sale_price.
											if (j == _collocationMonomer [i].colorArray.Count - 1) {
												float _price_ = 0;
												float.TryParse (_collocationMonomer [i].promotion_sale_price, out _price_);
												float _promotion_sale_price = 0;
												float.TryParse (_collocationMonomer [i].sale_price, out _promotion_sale_price);
												// Without colour quantities, two-eye types are
												// assumed to be one pair; for example, promotion
												// price "25" adds 50.
												if (_collocationMonomer [i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || _collocationMonomer [i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || _collocationMonomer [i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens) {
													_collocationMonomer_packagePrice += _price_ * 2;
													_collocationMonomer_originalPrice += _promotion_sale_price * 2;
												} else {
													_collocationMonomer_packagePrice += _price_;
													_collocationMonomer_originalPrice += _promotion_sale_price;
												}
											}
										}
									}
								} else {
									// The same fallback applies when the item has no colours or no
									// order attribute: promotion price for the package sum,
									// sale_price for the original sum, doubled for two-eye types.
									float _price_ = 0;
									float.TryParse (_collocationMonomer [i].promotion_sale_price, out _price_);
									float _promotion_sale_price = 0;
									float.TryParse (_collocationMonomer [i].sale_price, out _promotion_sale_price);
									if (_collocationMonomer [i].collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || _collocationMonomer [i].collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || _collocationMonomer [i].collocationMonomerType == CommodityEntityTypeManager.Entity_Lens) {
										_collocationMonomer_packagePrice += _price_ * 2;
										_collocationMonomer_originalPrice += _promotion_sale_price * 2;
									} else {
										_collocationMonomer_packagePrice += _price_;
										_collocationMonomer_originalPrice += _promotion_sale_price;
									}
								}
							}
						}
					}
					// Both totals are written back to the entity, replacing earlier values; an
					// empty or null list stores 0 for each.
					_copyOrderMonomer.CommodityEntity.collocationMonomer_packagePrice = _collocationMonomer_packagePrice;
					_copyOrderMonomer.CommodityEntity.collocationMonomer_originalPrice = _collocationMonomer_originalPrice;
				}

				// This runs even when the edited item's type skipped the rebuild above, and uses
				// the main item's existing count. float.Parse throws if promotion_sale_price is
				// not a number.
				if (_copyOrderMonomer.CommodityEntity.collocationMonomer != null && _copyOrderMonomer.CommodityEntity.collocationMonomer.Count >= 1) {
					_copyOrderMonomer.orderPrite = float.Parse (_copyOrderMonomer.CommodityEntity.promotion_sale_price) * _copyOrderMonomer.CommodityOrder.count + _copyOrderMonomer.CommodityEntity.collocationMonomer_packagePrice;
				} else {
					_copyOrderMonomer.orderPrite = float.Parse (_copyOrderMonomer.CommodityEntity.promotion_sale_price) * _copyOrderMonomer.CommodityOrder.count;
				}
				ShopCartAttribute_callback (_copyOrderMonomer);
			}
		}
	}
	/// <summary>
	/// Only colours and label change; the button's interactable state is left as it is.
	/// </summary>
	private void ShopCartAttributePanelHead_button_state (BuyTypeManager BuyState) {
		Text _text = m_ShopCartAttributeParameters.ShopCartAttribute_SureButton.GetComponentInChildren<Text> ();
		ColorBlock _colorBlock = new ColorBlock ();
		switch (BuyState) {
		// MustNot and StockNo share a white, unhighlighted look with grey text and differ only in
		// label.
		case BuyTypeManager.MustNot:
			_colorBlock.normalColor = Color.white;
			_colorBlock.highlightedColor = Color.white;
			_colorBlock.pressedColor = Color.white;
			_colorBlock.disabledColor = new Color (0.784313738f, 0.784313738f, 0.784313738f, 0.5019608f);
			_text.text = LanguageHelper.GetLanguage (21);
			_text.color = new Color (0.4f, 0.4f, 0.4f);
			break;
		case BuyTypeManager.StockNo:
			_colorBlock.normalColor = Color.white;
			_colorBlock.highlightedColor = Color.white;
			_colorBlock.pressedColor = Color.white;
			_colorBlock.disabledColor = new Color (0.784313738f, 0.784313738f, 0.784313738f, 0.5019608f);
			_text.text = LanguageHelper.GetLanguage (22);
			_text.color = new Color (0.4f, 0.4f, 0.4f);
			break;
		// Customized uses the blue palette with its own label, while Purchase and any unlisted
		// state share the same blue look and label.
		case BuyTypeManager.Customized:
			_colorBlock.normalColor = new Color (0.20392157f, 0.69803923f, 0.9372549f);
			_colorBlock.highlightedColor = new Color (0.1764706f, 0.64705884f, 0.8509804f);
			_colorBlock.pressedColor = new Color (0.1764706f, 0.64705884f, 0.8509804f);
			_colorBlock.disabledColor = new Color (0.784313738f, 0.784313738f, 0.784313738f, 0.5019608f);
			_text.text = LanguageHelper.GetLanguage (23);
			_text.color = Color.white;
			break;
		case BuyTypeManager.Purchase:
			_colorBlock.normalColor = new Color (0.20392157f, 0.69803923f, 0.9372549f);
			_colorBlock.highlightedColor = new Color (0.1764706f, 0.64705884f, 0.8509804f);
			_colorBlock.pressedColor = new Color (0.1764706f, 0.64705884f, 0.8509804f);
			_colorBlock.disabledColor = new Color (0.784313738f, 0.784313738f, 0.784313738f, 0.5019608f);
			_text.text = LanguageHelper.GetLanguage (24);
			_text.color = Color.white;
			break;
		default:
			_colorBlock.normalColor = new Color (0.20392157f, 0.69803923f, 0.9372549f);
			_colorBlock.highlightedColor = new Color (0.1764706f, 0.64705884f, 0.8509804f);
			_colorBlock.pressedColor = new Color (0.1764706f, 0.64705884f, 0.8509804f);
			_colorBlock.disabledColor = new Color (0.784313738f, 0.784313738f, 0.784313738f, 0.5019608f);
			_text.text = LanguageHelper.GetLanguage (24);
			_text.color = Color.white;
			break;
		}
		// A newly constructed ColorBlock struct starts with every field zeroed. Without this line
		// the multiplier of 0 would tint every state black, and fadeDuration stays 0, so colour
		// changes are instant.
		_colorBlock.colorMultiplier = 1;
		m_ShopCartAttributeParameters.ShopCartAttribute_SureButton.colors = _colorBlock;
	}
}
