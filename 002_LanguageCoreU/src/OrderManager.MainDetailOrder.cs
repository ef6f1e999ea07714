/*
 * Turns the product open on a detail panel into one order record and adds it as a row to the
 * submit-order list. The shared entity from MainManager is cloned into a new
 * Commodity_OrderMonomer. A branch chosen by
 * MainManager.Instance.classification_commodityDetailType then reads colour, frame sizes, eye
 * counts and prescription values from that panel's manager component. Prescriptions are checked
 * against the entity's limits to set BuyState, which either marks the order as special or aborts
 * it. Each branch also sets the shared QrcodeTemplate and computes count and orderPrite, and only
 * an order that survives reaches InitializeOrderPanel and the OrderSubmitController row.
 */
using LitJson;
using System.Runtime.CompilerServices;
using System;
using UnityEngine;
using UnityEngine.UI;
using WebSocketSharp;
using WebSocketSharp.Server;
using ZXing;
using ZXing.Common;
using ZXing.OneD;
using Debug = UnityEngine.Debug;
using ScriptCoreU;
using ICSharpCode.SharpZipLib.Zip;

public partial class OrderManager:MonoBehaviour {
	//  【生成多张商品订单】
	private void DoOrder_MainDetail(bool dont_vendor = true) {
		// These three shared fields are written before any branch runs. They therefore hold these
		// values on every exit, including the early returns for a rejected prescription, an
		// unknown classification or a null entity.
		shopCart_KeyArr = null;
		IsStopPusherConnect = true;
		IsSubmit = true;
		// A fresh record is built on each call. The entity is copied rather than referenced, so
		// this order's entity stays apart from the shared MainManager.Instance.CommodityEntity and
		// later changes to either side do not reach the other.
		Commodity_OrderMonomer commodity_OrderMonomer = new Commodity_OrderMonomer()
		{
			key = SystemCoreU.madeKey(24),
			CommodityEntity = AnonymousCoreU.Clone(MainManager.Instance.CommodityEntity), //【注：进行深拷贝】
		};
		//  【太阳镜详情、近视眼镜详情、功能性眼镜详情、透明隐形眼镜详情、美瞳详情、镜片详情、护理用品详情】
		if(MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType1)
        {
            //  【太阳镜】
            GlassesMainDetailManager GlassesMainDetailManager = MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>();
			/*  【太阳镜】  */  commodity_OrderMonomer.CommodityOrder = new CommodityOrder_Frame();
			// The as cast yields null if the cloned entity is not a CommodityEntity_Sunglasses.
			// The system-type test below reads it without a null check, so this branch requires
			// the entity to match the selected classification.
			var glassesMainDetailCommodityEntity_Sunglasses = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Sunglasses;
			// This cast cannot fail, because the order was created as CommodityOrder_Frame on the
			// line above. The typed variable only exposes the frame-specific fields such as
			// face_width and the prescription strings.
			var glassesMainDetailCommodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
			//  【镜架 => 颜色，Start】
			DetatilColorItemManager[] detatilColorItemManagerArr = GlassesMainDetailManager.colorItemContent.GetComponentsInChildren<DetatilColorItemManager>();
			// Colour is optional. When no child is selected, color_id and color_name keep whatever
			// values CommodityOrder_Frame starts with, and ordering carries on.
			if(detatilColorItemManagerArr != null) {
				for(int i = 0; i < detatilColorItemManagerArr.Length; i++) {
					// A child counts only if its GameObject is named exactly "colorItem" and its
					// currentSelect flag is set. Selected children under any other name are
					// skipped.
					if(detatilColorItemManagerArr[i].gameObject.name == "colorItem" && detatilColorItemManagerArr[i].currentSelect) {
                        glassesMainDetailCommodityOrder_Frame.color_id = detatilColorItemManagerArr[i].colorItemArray.id;
                        glassesMainDetailCommodityOrder_Frame.color_name = detatilColorItemManagerArr[i].colorItemArray.color_name;
                        // The loop stops at the first match. If several children were flagged, the
                        // one earliest in GetComponentsInChildren order supplies the colour.
                        break;
					}
				}
			}
			//  【镜架 => 颜色，End】

			//  【镜架 => 镜面宽度，Start】
			if(GlassesMainDetailManager.FaceWidthDropdown.captionText.text.Trim() != string.Empty) {
                // The blank test uses the trimmed caption, but the stored value is the raw caption
                // text, so surrounding spaces reach the order unchanged. An empty caption leaves
                // face_width at its default.
                glassesMainDetailCommodityOrder_Frame.face_width = GlassesMainDetailManager.FaceWidthDropdown.captionText.text;
			}
			//  【镜架 => 镜面宽度，End】

			//  【镜架 => 镜腿长度，Start】
			if(GlassesMainDetailManager.GlassesLegsLengthDropdown.captionText.text.Trim() != string.Empty) {
                // Same rule as for face width: a blank caption means no choice was made, and
                // glasses_legs_length keeps its default.
                glassesMainDetailCommodityOrder_Frame.glasses_legs_length = GlassesMainDetailManager.GlassesLegsLengthDropdown.captionText.text;
			}
			//  【镜架 => 镜腿长度，End】

			//  【镜架 => 鼻梁间距，Start】
			if(GlassesMainDetailManager.NasalSpacingDropdown.captionText.text.Trim() != string.Empty) {
                // Same rule again, written into nasal_spacin; the three frame measurements are
                // independent, so any subset of them may end up filled.
                glassesMainDetailCommodityOrder_Frame.nasal_spacin = GlassesMainDetailManager.NasalSpacingDropdown.captionText.text;
			}
			//  【镜架 => 鼻梁间距，End】

			if(glassesMainDetailCommodityEntity_Sunglasses.commodityEntity_SystemType == default(CommodityEntityForSystemTypeManager) || glassesMainDetailCommodityEntity_Sunglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE) {
                // QrcodeTemplate is a shared field and is set here, before the prescription
                // checks. It has therefore already changed even if the order is rejected a few
                // lines later.
                QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_PAD_BOTH;
				//  【验光数据是否要选择】
                glassesMainDetailCommodityOrder_Frame.has_limit_data = GlassesMainDetailManager.has_limit_data;
				// has_limit_data, copied from the panel, gates the whole prescription block. When
				// it is false, has_optometry and has_myopic are not written, the range checks are
				// skipped, the has_special switch never runs, and the order goes straight to the
				// quantity read.
				if(glassesMainDetailCommodityOrder_Frame.has_limit_data) {
                    // Either toggle switches prescription entry on, while has_myopic follows only
                    // the myopic toggle. Hyperopia alone gives has_optometry true and has_myopic
                    // false; with neither toggle on, both are false.
                    glassesMainDetailCommodityOrder_Frame.has_optometry = GlassesMainDetailManager.OptometryData_Myopic.isOn || GlassesMainDetailManager.OptometryData_Hyperopia.isOn;
                    glassesMainDetailCommodityOrder_Frame.has_myopic = GlassesMainDetailManager.OptometryData_Myopic.isOn;
                    //  【验光数据】
					if(glassesMainDetailCommodityOrder_Frame.has_optometry) {
						// Each prescription value is copied only when its caption is non-blank, so
						// an empty dropdown leaves that order field at its default. The strings
						// are stored exactly as displayed and are parsed only for the degree and
						// astigmatism checks further down.
						if(GlassesMainDetailManager.RightEye_Degrees_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_sph = GlassesMainDetailManager.RightEye_Degrees_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.LeftEye_Degrees_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_sph = GlassesMainDetailManager.LeftEye_Degrees_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.RightEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_cyl = GlassesMainDetailManager.RightEye_Astigmatism_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.LeftEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_cyl = GlassesMainDetailManager.LeftEye_Astigmatism_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.RightEye_Axial_dropdown.captionText.text.Trim() != string.Empty) {
                            // Axis values are copied but never range-checked anywhere in this
                            // method. Only sphere and cylinder take part in deciding BuyState.
                            glassesMainDetailCommodityOrder_Frame.r_aixs = GlassesMainDetailManager.RightEye_Axial_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.LeftEye_Axial_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_aixs = GlassesMainDetailManager.LeftEye_Axial_dropdown.captionText.text;
						}
						// Pupil distance comes from a single dropdown and fills the single pd
						// field. It is not a right and left pair like most of the values around
						// it.
						if(GlassesMainDetailManager.PD_dropdownItem.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.pd = GlassesMainDetailManager.PD_dropdownItem.captionText.text;
						}
						if(GlassesMainDetailManager.NL_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_nl = GlassesMainDetailManager.NL_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.NL_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_nl = GlassesMainDetailManager.NL_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.PV_dropdown.captionText.text.Trim() != string.Empty) {
                            // PV is likewise one shared value. Every remaining measurement below
                            // follows the right-then-left pattern and the same non-blank rule.
                            glassesMainDetailCommodityOrder_Frame.pv = GlassesMainDetailManager.PV_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.MPV_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_mpv = GlassesMainDetailManager.MPV_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.MPV_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_mpv = GlassesMainDetailManager.MPV_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.CC_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_cc = GlassesMainDetailManager.CC_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.CC_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_cc = GlassesMainDetailManager.CC_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.MPD_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_mpd = GlassesMainDetailManager.MPD_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.MPD_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_mpd = GlassesMainDetailManager.MPD_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.CV_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_cv = GlassesMainDetailManager.CV_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.CV_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_cv = GlassesMainDetailManager.CV_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.Strabismus_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_strabismus = GlassesMainDetailManager.Strabismus_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.Strabismus_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_strabismus = GlassesMainDetailManager.Strabismus_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.PMS_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_pms = GlassesMainDetailManager.PMS_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.PMS_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_pms = GlassesMainDetailManager.PMS_L_dropdown.captionText.text;
						}
						// Remarks are read inside the has_optometry block. Text typed into
						// RemarksInputField is therefore dropped when neither optometry toggle is
						// on.
						if(GlassesMainDetailManager.RemarksInputField.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.remarks = GlassesMainDetailManager.RemarksInputField.text;
						}
					}
					//  【验光数据是否要选择】
					if(glassesMainDetailCommodityOrder_Frame.has_optometry) {
						/* -------------------- 右眼度数判断、Start -------------------- */
						if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
							// The degree range applies only when neither rd_lower_limit nor
							// rd_upper_limit equals 10000. If either does, both eyes' sphere
							// values pass unchecked and BuyState keeps its current value.
							if(glassesMainDetailCommodityEntity_Sunglasses.rd_lower_limit != 10000 && glassesMainDetailCommodityEntity_Sunglasses.rd_upper_limit != 10000) {
								float RightEye_Degrees = 10000;
								float.TryParse(glassesMainDetailCommodityOrder_Frame.r_sph.Trim(), out RightEye_Degrees);
								if(RightEye_Degrees != 10000) {
									// Bounds are inclusive. With rd_lower_limit -6 and
									// rd_upper_limit 0, r_sph "-6.00" passes, while "-6.25" is
									// below -6 and sets MustNot.
									if(RightEye_Degrees < glassesMainDetailCommodityEntity_Sunglasses.rd_lower_limit || RightEye_Degrees > glassesMainDetailCommodityEntity_Sunglasses.rd_upper_limit) {
										// In the frame branches the range checks can only assign
										// MustNot. There is no customization fallback like the one
										// used by the contact lens and lens branches.
										commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
									}
								}
								//  【左眼度数】
								if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
									float LeftEye_Degrees = 10000;
									float.TryParse(glassesMainDetailCommodityOrder_Frame.l_sph.Trim(), out LeftEye_Degrees);
									if(LeftEye_Degrees != 10000) {
										if(LeftEye_Degrees < glassesMainDetailCommodityEntity_Sunglasses.rd_lower_limit || LeftEye_Degrees > glassesMainDetailCommodityEntity_Sunglasses.rd_upper_limit) {
											commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
										}
									}
								}
							}
							/* -------------------- 右眼度数判断、End -------------------- */

							/* -------------------- 右眼散光判断、Start -------------------- */
							if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
								// Astigmatism uses its own as_lower_limit and as_upper_limit pair,
								// with the same rule that 10000 on either side skips the check. It
								// runs only if the sphere checks left BuyState other than MustNot.
								if(glassesMainDetailCommodityEntity_Sunglasses.as_lower_limit != 10000 && glassesMainDetailCommodityEntity_Sunglasses.as_upper_limit != 10000) {
									float RightEye_Astigmatism = 10000;
									float.TryParse(glassesMainDetailCommodityOrder_Frame.r_cyl.Trim(), out RightEye_Astigmatism);
									if(RightEye_Astigmatism != 10000) {
										// Example: with as_lower_limit -2 and as_upper_limit 0,
										// r_cyl "-2.50" gives -2.5 < -2, so the order becomes
										// MustNot; "-1.75" lies inside and passes.
										if(RightEye_Astigmatism < glassesMainDetailCommodityEntity_Sunglasses.as_lower_limit || RightEye_Astigmatism > glassesMainDetailCommodityEntity_Sunglasses.as_upper_limit) {
											commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
										}
									}
									//  【左眼散光】
									if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
										float LeftEye_Astigmatism = 10000;
										float.TryParse(glassesMainDetailCommodityOrder_Frame.l_cyl.Trim(), out LeftEye_Astigmatism);
										if(LeftEye_Astigmatism != 10000) {
											// The left cylinder uses the same limits as the right.
											// A right eye inside the range and a left eye outside
											// it still rejects the whole order.
											if(LeftEye_Astigmatism < glassesMainDetailCommodityEntity_Sunglasses.as_lower_limit || LeftEye_Astigmatism > glassesMainDetailCommodityEntity_Sunglasses.as_upper_limit) {
												commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
											}
										}
									}
								}
							}
						}
						/* -------------------- 右眼散光判断、End -------------------- */
					}
                    //  【正常购买（Purchase）、定制（Customized）】
                    if (commodity_OrderMonomer.BuyState == BuyTypeManager.Purchase) {
                        // A plain purchase is marked as not special. BuyState values other than
                        // the three handled here leave has_special untouched and the order
                        // continues.
                        glassesMainDetailCommodityOrder_Frame.has_special = false;
					} else if(commodity_OrderMonomer.BuyState == BuyTypeManager.Customized) {
                        glassesMainDetailCommodityOrder_Frame.has_special = true;
                    } else if(commodity_OrderMonomer.BuyState == BuyTypeManager.MustNot) {
						// A rejected prescription ends the call here. No row is created, count and
						// orderPrite stay unset, and IsSubmit and IsStopPusherConnect stay true
						// from the top of the method.
						return;
					}
                }
                // Quantity comes from the Buy_selectNumber text. int.Parse throws FormatException
                // if the trimmed text is not an integer, so that label must always hold a whole
                // number.
                commodity_OrderMonomer.CommodityOrder.count = int.Parse(GlassesMainDetailManager.Buy_selectNumber.text.Trim());
            } else {
                // For the remaining system types, TARSIER_TRUE selects SCANCODE_PAYMENT and every
                // other value selects WECHAT_ORDER.
                if(glassesMainDetailCommodityEntity_Sunglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE) {
                    QrcodeTemplate = QrcodeTemplateTypeMananger.SCANCODE_PAYMENT;
                } else {
                    QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_ORDER;
                }
                // This path ignores the panel's quantity and the prescription entirely, and fixes
                // the count at 1.
                commodity_OrderMonomer.CommodityOrder.count = 1;
            }
            // The package price is added once per order, not once per unit. It is added only when
            // collocationMonomer exists and holds at least one entry.
            if(commodity_OrderMonomer.CommodityEntity.collocationMonomer != null && commodity_OrderMonomer.CommodityEntity.collocationMonomer.Count >= 1) {
                // Example: promotion_sale_price "199.5", count 2 and
                // collocationMonomer_packagePrice 50 give 199.5 × 2 + 50 = 449.
                commodity_OrderMonomer.orderPrite = (float.Parse(commodity_OrderMonomer.CommodityEntity.promotion_sale_price) * commodity_OrderMonomer.CommodityOrder.count) + commodity_OrderMonomer.CommodityEntity.collocationMonomer_packagePrice;
            } else {
                // float.Parse throws FormatException if promotion_sale_price is not numeric, and
                // ArgumentNullException if it is null. Either one escapes this method before any
                // row is added.
                commodity_OrderMonomer.orderPrite = float.Parse(commodity_OrderMonomer.CommodityEntity.promotion_sale_price) * commodity_OrderMonomer.CommodityOrder.count;
            }
        } else if(MainManager.Instance.classification_commodityDetailType == default(ClassificationTypeManager)) {
			//  【近视眼镜】
			GlassesMainDetailManager GlassesMainDetailManager = MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>();
			/*  【近视眼镜】  */  commodity_OrderMonomer.CommodityOrder = new CommodityOrder_Frame();
			// This branch is chosen when the classification equals the enum's default value, so a
			// classification that was never assigned also lands here. The entity must be a
			// CommodityEntity_Myopiaglasses for the cast to give a usable reference.
			var glassesMainDetailCommodityEntity_Myopiaglasses = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Myopiaglasses;
			// As in the sunglasses branch, the order is a CommodityOrder_Frame. Colour, frame
			// sizes and the full prescription set are therefore collected with the same rules.
			var glassesMainDetailCommodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
			//  【镜架 => 颜色，Start】
			DetatilColorItemManager[] detatilColorItemManagerArr = GlassesMainDetailManager.colorItemContent.GetComponentsInChildren<DetatilColorItemManager>();
			if(detatilColorItemManagerArr != null) {
				for(int i = 0; i < detatilColorItemManagerArr.Length; i++) {
					// Same colour rule as before: the first child named "colorItem" with
					// currentSelect set supplies both the id and the display name.
					if(detatilColorItemManagerArr[i].gameObject.name == "colorItem" && detatilColorItemManagerArr[i].currentSelect) {
						glassesMainDetailCommodityOrder_Frame.color_id = detatilColorItemManagerArr[i].colorItemArray.id;
						glassesMainDetailCommodityOrder_Frame.color_name = detatilColorItemManagerArr[i].colorItemArray.color_name;
						break;
					}
				}
			}
			//  【镜架 => 颜色，End】

			//  【镜架 => 镜面宽度，Start】
			if(GlassesMainDetailManager.FaceWidthDropdown.captionText.text.Trim() != string.Empty) {
				// Frame measurements are optional here too. A blank caption leaves the field
				// untouched, and a non-blank one is copied untrimmed.
				glassesMainDetailCommodityOrder_Frame.face_width = GlassesMainDetailManager.FaceWidthDropdown.captionText.text;
			}
			//  【镜架 => 镜面宽度，End】

			//  【镜架 => 镜腿长度，Start】
			if(GlassesMainDetailManager.GlassesLegsLengthDropdown.captionText.text.Trim() != string.Empty) {
				glassesMainDetailCommodityOrder_Frame.glasses_legs_length = GlassesMainDetailManager.GlassesLegsLengthDropdown.captionText.text;
			}
			//  【镜架 => 镜腿长度，End】

			//  【镜架 => 鼻梁间距，Start】
			if(GlassesMainDetailManager.NasalSpacingDropdown.captionText.text.Trim() != string.Empty) {
				glassesMainDetailCommodityOrder_Frame.nasal_spacin = GlassesMainDetailManager.NasalSpacingDropdown.captionText.text;
			}
			//  【镜架 => 鼻梁间距，End】

			if(glassesMainDetailCommodityEntity_Myopiaglasses.commodityEntity_SystemType == default(CommodityEntityForSystemTypeManager) || glassesMainDetailCommodityEntity_Myopiaglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE) {
				QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_PAD_BOTH;
				//  【验光数据是否要选择】
				glassesMainDetailCommodityOrder_Frame.has_limit_data = GlassesMainDetailManager.has_limit_data;
				// Without has_limit_data, the prescription is neither collected nor checked. The
				// order then goes straight to reading Buy_selectNumber.
				if(glassesMainDetailCommodityOrder_Frame.has_limit_data) {
					// has_optometry is true when either the myopic or the hyperopia toggle is on.
					// has_myopic follows the myopic toggle alone.
					glassesMainDetailCommodityOrder_Frame.has_optometry = GlassesMainDetailManager.OptometryData_Myopic.isOn || GlassesMainDetailManager.OptometryData_Hyperopia.isOn;
					glassesMainDetailCommodityOrder_Frame.has_myopic = GlassesMainDetailManager.OptometryData_Myopic.isOn;
					//  【验光数据】
					if(glassesMainDetailCommodityOrder_Frame.has_optometry) {
						// Right and left sphere, cylinder and axis are copied first. Empty
						// captions keep the field defaults, which later feed the range checks
						// unchanged.
						if(GlassesMainDetailManager.RightEye_Degrees_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.r_sph = GlassesMainDetailManager.RightEye_Degrees_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.LeftEye_Degrees_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.l_sph = GlassesMainDetailManager.LeftEye_Degrees_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.RightEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.r_cyl = GlassesMainDetailManager.RightEye_Astigmatism_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.LeftEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.l_cyl = GlassesMainDetailManager.LeftEye_Astigmatism_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.RightEye_Axial_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.r_aixs = GlassesMainDetailManager.RightEye_Axial_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.LeftEye_Axial_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.l_aixs = GlassesMainDetailManager.LeftEye_Axial_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.PD_dropdownItem.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.pd = GlassesMainDetailManager.PD_dropdownItem.captionText.text;
						}
						if(GlassesMainDetailManager.NL_R_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.r_nl = GlassesMainDetailManager.NL_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.NL_L_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.l_nl = GlassesMainDetailManager.NL_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.PV_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.pv = GlassesMainDetailManager.PV_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.MPV_R_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.r_mpv = GlassesMainDetailManager.MPV_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.MPV_L_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.l_mpv = GlassesMainDetailManager.MPV_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.CC_R_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.r_cc = GlassesMainDetailManager.CC_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.CC_L_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.l_cc = GlassesMainDetailManager.CC_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.MPD_R_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.r_mpd = GlassesMainDetailManager.MPD_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.MPD_L_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.l_mpd = GlassesMainDetailManager.MPD_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.CV_R_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.r_cv = GlassesMainDetailManager.CV_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.CV_L_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.l_cv = GlassesMainDetailManager.CV_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.Strabismus_R_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.r_strabismus = GlassesMainDetailManager.Strabismus_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.Strabismus_L_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.l_strabismus = GlassesMainDetailManager.Strabismus_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.PMS_R_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.r_pms = GlassesMainDetailManager.PMS_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.PMS_L_dropdown.captionText.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.l_pms = GlassesMainDetailManager.PMS_L_dropdown.captionText.text;
						}
						// Remarks are collected only together with prescription data, matching the
						// other frame branches.
						if(GlassesMainDetailManager.RemarksInputField.text.Trim() != string.Empty) {
							glassesMainDetailCommodityOrder_Frame.remarks = GlassesMainDetailManager.RemarksInputField.text;
						}
					}
					//  【验光数据是否要选择】
					if(glassesMainDetailCommodityOrder_Frame.has_optometry) {
						/* -------------------- 右眼度数判断、Start -------------------- */
						if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
							// Example: with limits -10 and -0.5, r_sph "-3.00" passes and "-12.00"
							// is below -10, which sets MustNot. Either limit at 10000 disables the
							// whole degree check for both eyes.
							if(glassesMainDetailCommodityEntity_Myopiaglasses.rd_lower_limit != 10000 && glassesMainDetailCommodityEntity_Myopiaglasses.rd_upper_limit != 10000) {
								float RightEye_Degrees = 10000;
								float.TryParse(glassesMainDetailCommodityOrder_Frame.r_sph.Trim(), out RightEye_Degrees);
								if(RightEye_Degrees != 10000) {
									if(RightEye_Degrees < glassesMainDetailCommodityEntity_Myopiaglasses.rd_lower_limit || RightEye_Degrees > glassesMainDetailCommodityEntity_Myopiaglasses.rd_upper_limit) {
										// Rejection is the only outcome for an out-of-range sphere
										// in a myopia frame. No customization field is consulted.
										commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
									}
								}
								//  【左眼度数】
								if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
									float LeftEye_Degrees = 10000;
									float.TryParse(glassesMainDetailCommodityOrder_Frame.l_sph.Trim(), out LeftEye_Degrees);
									if(LeftEye_Degrees != 10000) {
										if(LeftEye_Degrees < glassesMainDetailCommodityEntity_Myopiaglasses.rd_lower_limit || LeftEye_Degrees > glassesMainDetailCommodityEntity_Myopiaglasses.rd_upper_limit) {
											commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
										}
									}
								}
							}
							/* -------------------- 右眼度数判断、End -------------------- */

							/* -------------------- 右眼散光判断、Start -------------------- */
							if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
								// The cylinder check needs both as_ limits to be other than 10000.
								// A failed sphere check skips it through the enclosing MustNot
								// test.
								if(glassesMainDetailCommodityEntity_Myopiaglasses.as_lower_limit != 10000 && glassesMainDetailCommodityEntity_Myopiaglasses.as_upper_limit != 10000) {
									float RightEye_Astigmatism = 10000;
									float.TryParse(glassesMainDetailCommodityOrder_Frame.r_cyl.Trim(), out RightEye_Astigmatism);
									// Only a parsed value other than 10000 is compared with the
									// astigmatism limits. Lying outside either bound rejects the
									// order.
									if(RightEye_Astigmatism != 10000) {
										if(RightEye_Astigmatism < glassesMainDetailCommodityEntity_Myopiaglasses.as_lower_limit || RightEye_Astigmatism > glassesMainDetailCommodityEntity_Myopiaglasses.as_upper_limit) {
											commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
										}
									}
									//  【左眼散光】
									if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
										float LeftEye_Astigmatism = 10000;
										float.TryParse(glassesMainDetailCommodityOrder_Frame.l_cyl.Trim(), out LeftEye_Astigmatism);
										if(LeftEye_Astigmatism != 10000) {
											if(LeftEye_Astigmatism < glassesMainDetailCommodityEntity_Myopiaglasses.as_lower_limit || LeftEye_Astigmatism > glassesMainDetailCommodityEntity_Myopiaglasses.as_upper_limit) {
												commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
											}
										}
									}
								}
							}
						}
						/* -------------------- 右眼散光判断、End -------------------- */
					}
					//  【正常购买（Purchase）、定制（Customized）】
					if(commodity_OrderMonomer.BuyState == BuyTypeManager.Purchase) {
						glassesMainDetailCommodityOrder_Frame.has_special = false;
					} else if(commodity_OrderMonomer.BuyState == BuyTypeManager.Customized) {
						glassesMainDetailCommodityOrder_Frame.has_special = true;
					} else if(commodity_OrderMonomer.BuyState == BuyTypeManager.MustNot) {
						// The method returns before the count is read. A rejected myopia order
						// therefore never touches Buy_selectNumber or the price.
						return;
					}
				}
				// The panel quantity applies only to default or NONE system types. The integer in
				// Buy_selectNumber multiplies the unit price below.
				commodity_OrderMonomer.CommodityOrder.count = int.Parse(GlassesMainDetailManager.Buy_selectNumber.text.Trim());
			} else {
				// Outside the panel-driven path, TARSIER_TRUE selects the scan-code payment
				// template and all other system types select the order template.
				if(glassesMainDetailCommodityEntity_Myopiaglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE) {
					QrcodeTemplate = QrcodeTemplateTypeMananger.SCANCODE_PAYMENT;
				} else {
					QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_ORDER;
				}
				// A single unit is ordered on this path, whatever the panel shows.
				commodity_OrderMonomer.CommodityOrder.count = 1;
			}
			// The package surcharge depends only on collocationMonomer having entries, not on any
			// panel selection.
			if(commodity_OrderMonomer.CommodityEntity.collocationMonomer != null && commodity_OrderMonomer.CommodityEntity.collocationMonomer.Count >= 1) {
				commodity_OrderMonomer.orderPrite = (float.Parse(commodity_OrderMonomer.CommodityEntity.promotion_sale_price) * commodity_OrderMonomer.CommodityOrder.count) + commodity_OrderMonomer.CommodityEntity.collocationMonomer_packagePrice;
			} else {
				// Without a package, the total is promotion price × count. For example, "120" × 3
				// gives 360.
				commodity_OrderMonomer.orderPrite = float.Parse(commodity_OrderMonomer.CommodityEntity.promotion_sale_price) * commodity_OrderMonomer.CommodityOrder.count;
			}
		} else if(MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType2) {
            //  【功能性眼镜】
            GlassesMainDetailManager GlassesMainDetailManager = MainManager.Instance.mainDetailManager.GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>();
			/*  【功能性眼镜】  */  commodity_OrderMonomer.CommodityOrder = new CommodityOrder_Frame();
			// Functional glasses repeat the frame workflow. The entity must be a
			// CommodityEntity_Functionalglasses, or the later system-type read fails on a null
			// reference.
			var glassesMainDetailCommodityEntity_Functionalglasses = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Functionalglasses;
            // The order is again a CommodityOrder_Frame, so the same colour, size, prescription
            // and price rules apply as in the two branches above.
            var glassesMainDetailCommodityOrder_Frame = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Frame;
			//  【镜架 => 颜色，Start】
			DetatilColorItemManager[] detatilColorItemManagerArr = GlassesMainDetailManager.colorItemContent.GetComponentsInChildren<DetatilColorItemManager>();
            if(detatilColorItemManagerArr != null) {
                for(int i = 0; i < detatilColorItemManagerArr.Length; i++) {
                    // Only a selected child named "colorItem" counts; the first one found sets
                    // both color_id and color_name.
                    if(detatilColorItemManagerArr[i].gameObject.name == "colorItem" && detatilColorItemManagerArr[i].currentSelect) {
                        glassesMainDetailCommodityOrder_Frame.color_id = detatilColorItemManagerArr[i].colorItemArray.id;
                        glassesMainDetailCommodityOrder_Frame.color_name = detatilColorItemManagerArr[i].colorItemArray.color_name;
                        break;
                    }
                }
            }
            //  【镜架 => 颜色，End】

            //  【镜架 => 镜面宽度，Start】
            if(GlassesMainDetailManager.FaceWidthDropdown.captionText.text.Trim() != string.Empty) {
                // The stored frame width keeps the caption's original spacing; only the emptiness
                // test trims it.
                glassesMainDetailCommodityOrder_Frame.face_width = GlassesMainDetailManager.FaceWidthDropdown.captionText.text;
            }
            //  【镜架 => 镜面宽度，End】

            //  【镜架 => 镜腿长度，Start】
            if(GlassesMainDetailManager.GlassesLegsLengthDropdown.captionText.text.Trim() != string.Empty) {
                glassesMainDetailCommodityOrder_Frame.glasses_legs_length = GlassesMainDetailManager.GlassesLegsLengthDropdown.captionText.text;
            }
            //  【镜架 => 镜腿长度，End】

            //  【镜架 => 鼻梁间距，Start】
            if(GlassesMainDetailManager.NasalSpacingDropdown.captionText.text.Trim() != string.Empty) {
                glassesMainDetailCommodityOrder_Frame.nasal_spacin = GlassesMainDetailManager.NasalSpacingDropdown.captionText.text;
            }
            //  【镜架 => 鼻梁间距，End】

            if(glassesMainDetailCommodityEntity_Functionalglasses.commodityEntity_SystemType == default(CommodityEntityForSystemTypeManager) || glassesMainDetailCommodityEntity_Functionalglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE) {
                // QrcodeTemplate changes here even if the prescription checks below later reject
                // the order.
                QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_PAD_BOTH;
				//  【验光数据是否要选择】
				glassesMainDetailCommodityOrder_Frame.has_limit_data = GlassesMainDetailManager.has_limit_data;
				// The prescription block runs only when the panel reports has_limit_data.
				// Otherwise has_special is left as it was and the quantity is read directly.
				if(glassesMainDetailCommodityOrder_Frame.has_limit_data) {
					glassesMainDetailCommodityOrder_Frame.has_optometry = GlassesMainDetailManager.OptometryData_Myopic.isOn || GlassesMainDetailManager.OptometryData_Hyperopia.isOn;
					glassesMainDetailCommodityOrder_Frame.has_myopic = GlassesMainDetailManager.OptometryData_Myopic.isOn;
					//  【验光数据】
					if(glassesMainDetailCommodityOrder_Frame.has_optometry) {
						// Each of the following copies is independent: any subset of dropdowns may
						// be filled, and each blank one leaves its field at the default.
						if(GlassesMainDetailManager.RightEye_Degrees_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_sph = GlassesMainDetailManager.RightEye_Degrees_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.LeftEye_Degrees_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_sph = GlassesMainDetailManager.LeftEye_Degrees_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.RightEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_cyl = GlassesMainDetailManager.RightEye_Astigmatism_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.LeftEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_cyl = GlassesMainDetailManager.LeftEye_Astigmatism_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.RightEye_Axial_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_aixs = GlassesMainDetailManager.RightEye_Axial_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.LeftEye_Axial_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_aixs = GlassesMainDetailManager.LeftEye_Axial_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.PD_dropdownItem.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.pd = GlassesMainDetailManager.PD_dropdownItem.captionText.text;
						}
						if(GlassesMainDetailManager.NL_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_nl = GlassesMainDetailManager.NL_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.NL_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_nl = GlassesMainDetailManager.NL_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.PV_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.pv = GlassesMainDetailManager.PV_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.MPV_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_mpv = GlassesMainDetailManager.MPV_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.MPV_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_mpv = GlassesMainDetailManager.MPV_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.CC_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_cc = GlassesMainDetailManager.CC_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.CC_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_cc = GlassesMainDetailManager.CC_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.MPD_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_mpd = GlassesMainDetailManager.MPD_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.MPD_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_mpd = GlassesMainDetailManager.MPD_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.CV_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_cv = GlassesMainDetailManager.CV_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.CV_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_cv = GlassesMainDetailManager.CV_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.Strabismus_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_strabismus = GlassesMainDetailManager.Strabismus_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.Strabismus_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_strabismus = GlassesMainDetailManager.Strabismus_L_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.PMS_R_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.r_pms = GlassesMainDetailManager.PMS_R_dropdown.captionText.text;
						}
						if(GlassesMainDetailManager.PMS_L_dropdown.captionText.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.l_pms = GlassesMainDetailManager.PMS_L_dropdown.captionText.text;
						}
						// Remarks belong to the prescription block, so they are sent only when an
						// optometry toggle is on.
						if(GlassesMainDetailManager.RemarksInputField.text.Trim() != string.Empty) {
                            glassesMainDetailCommodityOrder_Frame.remarks = GlassesMainDetailManager.RemarksInputField.text;
						}
                    }
					//  【验光数据是否要选择】
					if(glassesMainDetailCommodityOrder_Frame.has_optometry) {
						/* -------------------- 右眼度数判断、Start -------------------- */
						if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
							// Degree limits are skipped as a pair: 10000 on either the lower or
							// the upper bound turns off the sphere check for both eyes.
							if(glassesMainDetailCommodityEntity_Functionalglasses.rd_lower_limit != 10000 && glassesMainDetailCommodityEntity_Functionalglasses.rd_upper_limit != 10000) {
								float RightEye_Degrees = 10000;
								float.TryParse(glassesMainDetailCommodityOrder_Frame.r_sph.Trim(), out RightEye_Degrees);
								if(RightEye_Degrees != 10000) {
									// Example: limits -8 and 0 with r_sph "-8.00" pass because the
									// bounds are inclusive; "0.25" is above 0 and rejects the
									// order.
									if(RightEye_Degrees < glassesMainDetailCommodityEntity_Functionalglasses.rd_lower_limit || RightEye_Degrees > glassesMainDetailCommodityEntity_Functionalglasses.rd_upper_limit) {
										commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
									}
								}
								//  【左眼度数】
								if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
									float LeftEye_Degrees = 10000;
									float.TryParse(glassesMainDetailCommodityOrder_Frame.l_sph.Trim(), out LeftEye_Degrees);
									if(LeftEye_Degrees != 10000) {
										if(LeftEye_Degrees < glassesMainDetailCommodityEntity_Functionalglasses.rd_lower_limit || LeftEye_Degrees > glassesMainDetailCommodityEntity_Functionalglasses.rd_upper_limit) {
											// An out-of-range left sphere also rejects the order.
											// Frames have no customized fallback.
											commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
										}
									}
								}
							}
							/* -------------------- 右眼度数判断、End -------------------- */

							/* -------------------- 右眼散光判断、Start -------------------- */
							if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
								// The astigmatism range is independent of the degree range; either
								// one alone can reject the order.
								if(glassesMainDetailCommodityEntity_Functionalglasses.as_lower_limit != 10000 && glassesMainDetailCommodityEntity_Functionalglasses.as_upper_limit != 10000) {
									float RightEye_Astigmatism = 10000;
									float.TryParse(glassesMainDetailCommodityOrder_Frame.r_cyl.Trim(), out RightEye_Astigmatism);
									if(RightEye_Astigmatism != 10000) {
										// A right cylinder outside as_lower_limit..as_upper_limit
										// rejects the order, and the left eye is then not
										// examined.
										if(RightEye_Astigmatism < glassesMainDetailCommodityEntity_Functionalglasses.as_lower_limit || RightEye_Astigmatism > glassesMainDetailCommodityEntity_Functionalglasses.as_upper_limit) {
											commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
										}
									}
									//  【左眼散光】
									if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
										float LeftEye_Astigmatism = 10000;
										float.TryParse(glassesMainDetailCommodityOrder_Frame.l_cyl.Trim(), out LeftEye_Astigmatism);
										if(LeftEye_Astigmatism != 10000) {
											if(LeftEye_Astigmatism < glassesMainDetailCommodityEntity_Functionalglasses.as_lower_limit || LeftEye_Astigmatism > glassesMainDetailCommodityEntity_Functionalglasses.as_upper_limit) {
												commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
											}
										}
									}
								}
							}
						}
						/* -------------------- 右眼散光判断、End -------------------- */
					}
					//  【正常购买（Purchase）、定制（Customized）】
					if(commodity_OrderMonomer.BuyState == BuyTypeManager.Purchase) {
                        // Purchase clears has_special and Customized sets it. MustNot leaves the
                        // method before any count or price exists.
                        glassesMainDetailCommodityOrder_Frame.has_special = false;
					} else if(commodity_OrderMonomer.BuyState == BuyTypeManager.Customized) {
                        glassesMainDetailCommodityOrder_Frame.has_special = true;
                    } else if(commodity_OrderMonomer.BuyState == BuyTypeManager.MustNot) {
						return;
					}
                }
                // int.Parse throws FormatException on non-integer text, so the quantity label must
                // hold a plain whole number when the order is placed.
                commodity_OrderMonomer.CommodityOrder.count = int.Parse(GlassesMainDetailManager.Buy_selectNumber.text.Trim());
            } else {
                // This is the same template choice as the other branches: scan-code payment for
                // TARSIER_TRUE and the order template for everything else.
                if(glassesMainDetailCommodityEntity_Functionalglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE) {
                    QrcodeTemplate = QrcodeTemplateTypeMananger.SCANCODE_PAYMENT;
                } else {
                    QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_ORDER;
                }
                // Non-panel orders are always a single unit in this branch.
                commodity_OrderMonomer.CommodityOrder.count = 1;
            }
            // The package price is added once, after multiplying the unit price by the count.
            if(commodity_OrderMonomer.CommodityEntity.collocationMonomer != null && commodity_OrderMonomer.CommodityEntity.collocationMonomer.Count >= 1) {
                commodity_OrderMonomer.orderPrite = (float.Parse(commodity_OrderMonomer.CommodityEntity.promotion_sale_price) * commodity_OrderMonomer.CommodityOrder.count) + commodity_OrderMonomer.CommodityEntity.collocationMonomer_packagePrice;
            } else {
                // The unit price is parsed from a string on every order, so a malformed
                // promotion_sale_price stops the method with an exception here.
                commodity_OrderMonomer.orderPrite = float.Parse(commodity_OrderMonomer.CommodityEntity.promotion_sale_price) * commodity_OrderMonomer.CommodityOrder.count;
            }
		} else if(MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.TransparentContactLenses) {
			//  【透明隐形眼镜】
			TransparentglassesMainDetailManager TransparentglassesMainDetailManager = MainManager.Instance.mainDetailManager.TransparentglassesMainDetailPanel.GetComponent<TransparentglassesMainDetailManager>();
			/*  【透明隐形眼镜】  */  commodity_OrderMonomer.CommodityOrder = new CommodityOrder_Invisibleglasses();
			// Transparent contact lenses use a CommodityOrder_Invisibleglasses order and a
			// CommodityEntity_Transparentglasses entity; a mismatched entity type leaves this
			// variable null.
			var transparentglassesMainDetailCommodityEntity_Transparentglasses = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Transparentglasses;
			// The order cast always succeeds because the object was created as
			// CommodityOrder_Invisibleglasses just above.
			var transparentglassesMainDetailCommodityOrder_Invisibleglasses = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
			// This product has no colour or frame data, so the system-type test alone decides
			// between panel-driven ordering and the fixed one-per-eye default.
			if(transparentglassesMainDetailCommodityEntity_Transparentglasses.commodityEntity_SystemType == default(CommodityEntityForSystemTypeManager) || transparentglassesMainDetailCommodityEntity_Transparentglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE) {
				// The template is set before the prescription checks and stays set even if the
				// order is rejected.
				QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_PAD_BOTH;
				//  【验光数据是否要选择】
				transparentglassesMainDetailCommodityOrder_Invisibleglasses.has_optometry = TransparentglassesMainDetailManager.OptometryData_FillIn.isOn;
				//  【Invisible glasses】、【Only the Beauty contact lenses Is】
				transparentglassesMainDetailCommodityOrder_Invisibleglasses.has_myopic = true; /*如果是【Invisible glasses】，has_myopic=true】、否则=false  透明隐形眼镜】>【近视】，没有近视与远视的【下拉菜单】。*/
				//  【数量】
				transparentglassesMainDetailCommodityOrder_Invisibleglasses.r_eye_count = int.Parse(TransparentglassesMainDetailManager.RightEye_selectNumber.text);
				// Both eye counts are read before the has_optometry test, so they are set even
				// without prescription data. int.Parse throws FormatException if either label
				// holds non-integer text.
				transparentglassesMainDetailCommodityOrder_Invisibleglasses.l_eye_count = int.Parse(TransparentglassesMainDetailManager.LeftEye_selectNumber.text);
				//  【验光数据】
				if(transparentglassesMainDetailCommodityOrder_Invisibleglasses.has_optometry) {
					// For contact lenses only sphere is collected, plus cylinder and axis when
					// has_cyl is set. None of the frame measurements or remarks apply.
					if(TransparentglassesMainDetailManager.RightEye_Degrees_dropdown.captionText.text.Trim() != string.Empty) {
						transparentglassesMainDetailCommodityOrder_Invisibleglasses.r_sph = TransparentglassesMainDetailManager.RightEye_Degrees_dropdown.captionText.text;
					}
					if(TransparentglassesMainDetailManager.LeftEye_Degrees_dropdown.captionText.text.Trim() != string.Empty) {
						transparentglassesMainDetailCommodityOrder_Invisibleglasses.l_sph = TransparentglassesMainDetailManager.LeftEye_Degrees_dropdown.captionText.text;
					}
					// has_cyl is copied from the panel inside the optometry block, so it keeps its
					// default when has_optometry is off. It gates both the cylinder and axis
					// copying and the astigmatism check further down.
					transparentglassesMainDetailCommodityOrder_Invisibleglasses.has_cyl = TransparentglassesMainDetailManager.has_cyl;
					if(transparentglassesMainDetailCommodityOrder_Invisibleglasses.has_cyl) {
						if(TransparentglassesMainDetailManager.RightEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty) {
							transparentglassesMainDetailCommodityOrder_Invisibleglasses.r_cyl = TransparentglassesMainDetailManager.RightEye_Astigmatism_dropdown.captionText.text;
						}
						if(TransparentglassesMainDetailManager.LeftEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty) {
							transparentglassesMainDetailCommodityOrder_Invisibleglasses.l_cyl = TransparentglassesMainDetailManager.LeftEye_Astigmatism_dropdown.captionText.text;
						}
						if(TransparentglassesMainDetailManager.RightEye_Axial_dropdown.captionText.text.Trim() != string.Empty) {
							transparentglassesMainDetailCommodityOrder_Invisibleglasses.r_aixs = TransparentglassesMainDetailManager.RightEye_Axial_dropdown.captionText.text;
						}
						if(TransparentglassesMainDetailManager.LeftEye_Axial_dropdown.captionText.text.Trim() != string.Empty) {
							transparentglassesMainDetailCommodityOrder_Invisibleglasses.l_aixs = TransparentglassesMainDetailManager.LeftEye_Axial_dropdown.captionText.text;
						}
					}
				}
				//  【验光数据是否要选择】
				if(transparentglassesMainDetailCommodityOrder_Invisibleglasses.has_optometry) {
					/* -------------------- 右眼度数判断、Start -------------------- */
					if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
						// Degree limits work as they do for frames, with 10000 on either bound
						// skipping the check. An out-of-range eye, however, is decided by the
						// entity's customization field.
						if(transparentglassesMainDetailCommodityEntity_Transparentglasses.rd_lower_limit != 10000 && transparentglassesMainDetailCommodityEntity_Transparentglasses.rd_upper_limit != 10000) {
							float RightEye_Degrees = 10000;
							float.TryParse(transparentglassesMainDetailCommodityOrder_Invisibleglasses.r_sph.Trim(), out RightEye_Degrees);
							if(RightEye_Degrees != 10000) {
								if(RightEye_Degrees < transparentglassesMainDetailCommodityEntity_Transparentglasses.rd_lower_limit || RightEye_Degrees > transparentglassesMainDetailCommodityEntity_Transparentglasses.rd_upper_limit) {
									// Any customization value other than the string "0" turns an
									// out-of-range eye into Customized, so the order proceeds with
									// has_special true. The value "0" rejects it as MustNot.
									if(transparentglassesMainDetailCommodityEntity_Transparentglasses.customization != "0") {
										commodity_OrderMonomer.BuyState = BuyTypeManager.Customized;
									} else {
										commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
									}
								}
							}
							// A Customized right eye does not stop the left check. The order stays
							// Customized, because later checks on the same entity can only assign
							// Customized again.
							if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
								//  【左眼度数】
								float LeftEye_Degrees = 10000;
								float.TryParse(transparentglassesMainDetailCommodityOrder_Invisibleglasses.l_sph.Trim(), out LeftEye_Degrees);
								if(LeftEye_Degrees != 10000) {
									if(LeftEye_Degrees < transparentglassesMainDetailCommodityEntity_Transparentglasses.rd_lower_limit || LeftEye_Degrees > transparentglassesMainDetailCommodityEntity_Transparentglasses.rd_upper_limit) {
										if(transparentglassesMainDetailCommodityEntity_Transparentglasses.customization != "0") {
											commodity_OrderMonomer.BuyState = BuyTypeManager.Customized;
										} else {
											commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
										}
									}
								}
							}
						}
						/* -------------------- 右眼度数判断、End -------------------- */

						/* -------------------- 右眼散光判断、Start -------------------- */
						//  【散光是否要选择】
						if(transparentglassesMainDetailCommodityOrder_Invisibleglasses.has_cyl && commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
							// Astigmatism is not range-checked for contact lenses. Any cylinder
							// that parses to a nonzero value other than 10000 counts as special,
							// and no as_ limits are consulted.
							float RightEye_Astigmatism = 10000;
							float.TryParse(transparentglassesMainDetailCommodityOrder_Invisibleglasses.r_cyl.Trim(), out RightEye_Astigmatism);
							// Example: r_cyl "-0.75" is nonzero, so with customization "0" the
							// order becomes MustNot, and otherwise Customized. A value of "0.00"
							// parses to 0 and passes.
							if(RightEye_Astigmatism != 10000 && RightEye_Astigmatism != 0) {
								if(transparentglassesMainDetailCommodityEntity_Transparentglasses.customization != "0") {
									commodity_OrderMonomer.BuyState = BuyTypeManager.Customized;
								} else {
									commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
								}
							}
							//  【左眼散光】
							if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
								float LeftEye_Astigmatism = 10000;
								float.TryParse(transparentglassesMainDetailCommodityOrder_Invisibleglasses.l_cyl.Trim(), out LeftEye_Astigmatism);
								// The left cylinder follows the same nonzero rule and runs only if
								// the right cylinder did not reject the order.
								if(LeftEye_Astigmatism != 10000 && LeftEye_Astigmatism != 0) {
									if(transparentglassesMainDetailCommodityEntity_Transparentglasses.customization != "0") {
										commodity_OrderMonomer.BuyState = BuyTypeManager.Customized;
									} else {
										commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
									}
								}
							}
						}
						/* -------------------- 右眼散光判断、End -------------------- */
					}
				}
				//  【正常购买（Purchase）、定制（Customized）】
				if(commodity_OrderMonomer.BuyState == BuyTypeManager.Purchase) {
					// With no prescription issue the order is a normal purchase, and has_special
					// is cleared.
					transparentglassesMainDetailCommodityOrder_Invisibleglasses.has_special = false;
				} else if(commodity_OrderMonomer.BuyState == BuyTypeManager.Customized) {
					transparentglassesMainDetailCommodityOrder_Invisibleglasses.has_special = true;
				} else if(commodity_OrderMonomer.BuyState == BuyTypeManager.MustNot) {
					// A rejected lens order returns before the count is summed, so no row is
					// created and the eye counts already read are discarded with the record.
					return;
				}
				// The total quantity is the sum of both eyes. For example, right 2 and left 1 give
				// a count of 3, which then multiplies the unit price.
				commodity_OrderMonomer.CommodityOrder.count = transparentglassesMainDetailCommodityOrder_Invisibleglasses.r_eye_count + transparentglassesMainDetailCommodityOrder_Invisibleglasses.l_eye_count;
			} else {
				if(transparentglassesMainDetailCommodityEntity_Transparentglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE) {
					QrcodeTemplate = QrcodeTemplateTypeMananger.SCANCODE_PAYMENT;
				} else {
					QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_ORDER;
				}
				// Outside the panel-driven path, each eye gets one piece and the count is fixed at
				// 2, whatever the panel shows.
				transparentglassesMainDetailCommodityOrder_Invisibleglasses.r_eye_count = 1;
				transparentglassesMainDetailCommodityOrder_Invisibleglasses.l_eye_count = 1;
				commodity_OrderMonomer.CommodityOrder.count = 2;
			}
			// Same price rule as the frame branches: promotion price times the summed count, plus
			// the package price once when collocationMonomer has entries.
			if(commodity_OrderMonomer.CommodityEntity.collocationMonomer != null && commodity_OrderMonomer.CommodityEntity.collocationMonomer.Count >= 1) {
				commodity_OrderMonomer.orderPrite = (float.Parse(commodity_OrderMonomer.CommodityEntity.promotion_sale_price) * commodity_OrderMonomer.CommodityOrder.count) + commodity_OrderMonomer.CommodityEntity.collocationMonomer_packagePrice;
			} else {
				commodity_OrderMonomer.orderPrite = float.Parse(commodity_OrderMonomer.CommodityEntity.promotion_sale_price) * commodity_OrderMonomer.CommodityOrder.count;
			}
		} else if(MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.BeautyContactLenses) {
			//  【美瞳】
			BeautyglassesMainDetailManager BeautyglassesMainDetailManager = MainManager.Instance.mainDetailManager.BeautyglassesMainDetailPanel.GetComponent<BeautyglassesMainDetailManager>();
			/*  【美瞳】  */  commodity_OrderMonomer.CommodityOrder = new CommodityOrder_Invisibleglasses();
			// Cosmetic contact lenses mirror the transparent branch but also record a colour. The
			// entity must be a CommodityEntity_Beautyglasses for this reference to be non-null.
			var beautyglassesMainDetailCommodityEntity_Beautyglasses = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Beautyglasses;
			var beautyglassesMainDetailCommodityOrder_Invisibleglasses = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Invisibleglasses;
			//  【颜色，Start】
			DetatilColorItemManager[] detatilColorItemManagerArr = BeautyglassesMainDetailManager.colorItemContent.GetComponentsInChildren<DetatilColorItemManager>();
			// The colour is read before the system-type test, so it is recorded on both the
			// panel-driven and the fixed-quantity paths.
			if(detatilColorItemManagerArr != null) {
				for(int i = 0; i < detatilColorItemManagerArr.Length; i++) {
					// The first child named "colorItem" with currentSelect set supplies color_id
					// and color_name; if none is selected, both fields keep their defaults.
					if(detatilColorItemManagerArr[i].gameObject.name == "colorItem" && detatilColorItemManagerArr[i].currentSelect) {
						beautyglassesMainDetailCommodityOrder_Invisibleglasses.color_id = detatilColorItemManagerArr[i].colorItemArray.id;
						beautyglassesMainDetailCommodityOrder_Invisibleglasses.color_name = detatilColorItemManagerArr[i].colorItemArray.color_name;
						break;
					}
				}
			}
			//  【颜色，End】
			if(beautyglassesMainDetailCommodityEntity_Beautyglasses.commodityEntity_SystemType == default(CommodityEntityForSystemTypeManager) || beautyglassesMainDetailCommodityEntity_Beautyglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE) {
				// The template is chosen here for default or NONE system types, ahead of any check
				// that may reject the order.
				QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_PAD_BOTH;
				// has_optometry follows the single fill-in toggle, unlike the two-toggle myopic
				// and hyperopia rule used for frames and lenses.
				beautyglassesMainDetailCommodityOrder_Invisibleglasses.has_optometry = BeautyglassesMainDetailManager.OptometryData_FillIn.isOn;
				//  【Invisible glasses】、【Only the Beauty contact lenses Is】
				beautyglassesMainDetailCommodityOrder_Invisibleglasses.has_myopic = true; /*如果是【Invisible glasses】，has_myopic=true】、否则=false  透明隐形眼镜】>【近视】，没有近视与远视的【下拉菜单】。*/
				//  【数量】
				beautyglassesMainDetailCommodityOrder_Invisibleglasses.r_eye_count = int.Parse(BeautyglassesMainDetailManager.RightEye_selectNumber.text);
				// Both eye counts are parsed with int.Parse, so each label must hold an integer or
				// the method throws FormatException before any check runs.
				beautyglassesMainDetailCommodityOrder_Invisibleglasses.l_eye_count = int.Parse(BeautyglassesMainDetailManager.LeftEye_selectNumber.text);
				//  【验光数据】
				if(beautyglassesMainDetailCommodityOrder_Invisibleglasses.has_optometry) {
					// Sphere values are collected for both eyes; a blank caption leaves the field
					// at its default, which then feeds the degree check.
					if(BeautyglassesMainDetailManager.RightEye_Degrees_dropdown.captionText.text.Trim() != string.Empty) {
						beautyglassesMainDetailCommodityOrder_Invisibleglasses.r_sph = BeautyglassesMainDetailManager.RightEye_Degrees_dropdown.captionText.text;
					}
					if(BeautyglassesMainDetailManager.LeftEye_Degrees_dropdown.captionText.text.Trim() != string.Empty) {
						beautyglassesMainDetailCommodityOrder_Invisibleglasses.l_sph = BeautyglassesMainDetailManager.LeftEye_Degrees_dropdown.captionText.text;
					}
					// has_cyl comes from the panel and decides whether cylinder and axis are
					// copied, and whether the astigmatism rule below runs at all.
					beautyglassesMainDetailCommodityOrder_Invisibleglasses.has_cyl = BeautyglassesMainDetailManager.has_cyl;
					if(beautyglassesMainDetailCommodityOrder_Invisibleglasses.has_cyl) {
						if(BeautyglassesMainDetailManager.RightEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty) {
							beautyglassesMainDetailCommodityOrder_Invisibleglasses.r_cyl = BeautyglassesMainDetailManager.RightEye_Astigmatism_dropdown.captionText.text;
						}
						if(BeautyglassesMainDetailManager.LeftEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty) {
							beautyglassesMainDetailCommodityOrder_Invisibleglasses.l_cyl = BeautyglassesMainDetailManager.LeftEye_Astigmatism_dropdown.captionText.text;
						}
						if(BeautyglassesMainDetailManager.RightEye_Axial_dropdown.captionText.text.Trim() != string.Empty) {
							beautyglassesMainDetailCommodityOrder_Invisibleglasses.r_aixs = BeautyglassesMainDetailManager.RightEye_Axial_dropdown.captionText.text;
						}
						if(BeautyglassesMainDetailManager.LeftEye_Axial_dropdown.captionText.text.Trim() != string.Empty) {
							beautyglassesMainDetailCommodityOrder_Invisibleglasses.l_aixs = BeautyglassesMainDetailManager.LeftEye_Axial_dropdown.captionText.text;
						}
					}
				}
				//  【验光数据是否要选择】
				if(beautyglassesMainDetailCommodityOrder_Invisibleglasses.has_optometry) {
					/* -------------------- 右眼度数判断、Start -------------------- */
					if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
						// Both rd_ limits must be other than 10000 for the degree check to run.
						// Otherwise sphere values never affect BuyState.
						if(beautyglassesMainDetailCommodityEntity_Beautyglasses.rd_lower_limit != 10000 && beautyglassesMainDetailCommodityEntity_Beautyglasses.rd_upper_limit != 10000) {
							float RightEye_Degrees = 10000;
							float.TryParse(beautyglassesMainDetailCommodityOrder_Invisibleglasses.r_sph.Trim(), out RightEye_Degrees);
							if(RightEye_Degrees != 10000) {
								if(RightEye_Degrees < beautyglassesMainDetailCommodityEntity_Beautyglasses.rd_lower_limit || RightEye_Degrees > beautyglassesMainDetailCommodityEntity_Beautyglasses.rd_upper_limit) {
									// Out of range with a customization value other than "0" gives
									// Customized and lets the order proceed as special; "0" gives
									// MustNot.
									if(beautyglassesMainDetailCommodityEntity_Beautyglasses.customization != "0") {
										commodity_OrderMonomer.BuyState = BuyTypeManager.Customized;
									} else {
										commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
									}
								}
							}
							// The left sphere is examined unless the right already rejected the
							// order; a Customized right eye does not skip it.
							if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
								//  【左眼度数】
								float LeftEye_Degrees = 10000;
								float.TryParse(beautyglassesMainDetailCommodityOrder_Invisibleglasses.l_sph.Trim(), out LeftEye_Degrees);
								if(LeftEye_Degrees != 10000) {
									if(LeftEye_Degrees < beautyglassesMainDetailCommodityEntity_Beautyglasses.rd_lower_limit || LeftEye_Degrees > beautyglassesMainDetailCommodityEntity_Beautyglasses.rd_upper_limit) {
										if(beautyglassesMainDetailCommodityEntity_Beautyglasses.customization != "0") {
											commodity_OrderMonomer.BuyState = BuyTypeManager.Customized;
										} else {
											commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
										}
									}
								}
							}
						}
						/* -------------------- 右眼度数判断、End -------------------- */

						/* -------------------- 右眼散光判断、Start -------------------- */
						//  【散光是否要选择】
						if(beautyglassesMainDetailCommodityOrder_Invisibleglasses.has_cyl && commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
							// The astigmatism rule requires has_cyl and a BuyState other than
							// MustNot. Without has_cyl, cylinder values are neither collected nor
							// judged.
							float RightEye_Astigmatism = 10000;
							float.TryParse(beautyglassesMainDetailCommodityOrder_Invisibleglasses.r_cyl.Trim(), out RightEye_Astigmatism);
							// Any nonzero parsed cylinder other than 10000 is treated as special,
							// with no limits. A cylinder of 0 is treated as plain.
							if(RightEye_Astigmatism != 10000 && RightEye_Astigmatism != 0) {
								if(beautyglassesMainDetailCommodityEntity_Beautyglasses.customization != "0") {
									commodity_OrderMonomer.BuyState = BuyTypeManager.Customized;
								} else {
									commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
								}
							}
							//  【左眼散光】
							if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
								float LeftEye_Astigmatism = 10000;
								float.TryParse(beautyglassesMainDetailCommodityOrder_Invisibleglasses.l_cyl.Trim(), out LeftEye_Astigmatism);
								// The left cylinder uses the same nonzero rule as the right and
								// reaches the same outcome, because customization belongs to the
								// entity.
								if(LeftEye_Astigmatism != 10000 && LeftEye_Astigmatism != 0) {
									if(beautyglassesMainDetailCommodityEntity_Beautyglasses.customization != "0") {
										commodity_OrderMonomer.BuyState = BuyTypeManager.Customized;
									} else {
										commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
									}
								}
							}
						}
						/* -------------------- 右眼散光判断、End -------------------- */
					}
				}
				//  【正常购买（Purchase）、定制（Customized）】
				if(commodity_OrderMonomer.BuyState == BuyTypeManager.Purchase) {
					// Purchase clears has_special; Customized sets it so the order is sent as
					// special.
					beautyglassesMainDetailCommodityOrder_Invisibleglasses.has_special = false;
				} else if(commodity_OrderMonomer.BuyState == BuyTypeManager.Customized) {
					beautyglassesMainDetailCommodityOrder_Invisibleglasses.has_special = true;
				} else if(commodity_OrderMonomer.BuyState == BuyTypeManager.MustNot) {
					// MustNot ends the call without a row, with IsSubmit and IsStopPusherConnect
					// left true.
					return;
				}
				// Example: right 1 and left 1 give a count of 2. With promotion price "88" and no
				// package, the total is 176.
				commodity_OrderMonomer.CommodityOrder.count = beautyglassesMainDetailCommodityOrder_Invisibleglasses.r_eye_count + beautyglassesMainDetailCommodityOrder_Invisibleglasses.l_eye_count;
			} else {
				// For other system types, TARSIER_TRUE picks scan-code payment and everything else
				// picks the order template.
				if(beautyglassesMainDetailCommodityEntity_Beautyglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE) {
					QrcodeTemplate = QrcodeTemplateTypeMananger.SCANCODE_PAYMENT;
				} else {
					QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_ORDER;
				}
				// Each eye is fixed at one piece on this path, giving a count of 2 regardless of
				// the panel.
				beautyglassesMainDetailCommodityOrder_Invisibleglasses.r_eye_count = 1;
				beautyglassesMainDetailCommodityOrder_Invisibleglasses.l_eye_count = 1;
				commodity_OrderMonomer.CommodityOrder.count = 2;
			}
			// The package price is added once when collocationMonomer holds at least one entry;
			// otherwise the total is unit price times count.
			if(commodity_OrderMonomer.CommodityEntity.collocationMonomer != null && commodity_OrderMonomer.CommodityEntity.collocationMonomer.Count >= 1) {
				commodity_OrderMonomer.orderPrite = (float.Parse(commodity_OrderMonomer.CommodityEntity.promotion_sale_price) * commodity_OrderMonomer.CommodityOrder.count) + commodity_OrderMonomer.CommodityEntity.collocationMonomer_packagePrice;
			} else {
				commodity_OrderMonomer.orderPrite = float.Parse(commodity_OrderMonomer.CommodityEntity.promotion_sale_price) * commodity_OrderMonomer.CommodityOrder.count;
			}
		} else if(MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.Lens) {
			//  【镜片】
			LensMainDetailManager LensMainDetailManager = MainManager.Instance.mainDetailManager.LensMainDetailPanel.GetComponent<LensMainDetailManager>();
			/*  【镜片】  */  commodity_OrderMonomer.CommodityOrder = new CommodityOrder_Lens();
			// Spectacle lenses use a CommodityOrder_Lens order and require a CommodityEntity_Lens
			// entity for this cast to return a usable reference.
			var lensMainDetailCommodityEntity_Lens = commodity_OrderMonomer.CommodityEntity as CommodityEntity_Lens;
			// The order cast cannot fail because the object was created as CommodityOrder_Lens on
			// the line above.
			var lensMainDetailCommodityOrder_Lens = commodity_OrderMonomer.CommodityOrder as CommodityOrder_Lens;
			//  【颜色，Start】
			DetatilColorItemManager[] detatilColorItemManagerArr = LensMainDetailManager.colorItemContent.GetComponentsInChildren<DetatilColorItemManager>();
			// A colour is read for lenses as well, with the same "colorItem" name and
			// currentSelect rule.
			if(detatilColorItemManagerArr != null) {
				for(int i = 0; i < detatilColorItemManagerArr.Length; i++) {
					if(detatilColorItemManagerArr[i].gameObject.name == "colorItem" && detatilColorItemManagerArr[i].currentSelect) {
						lensMainDetailCommodityOrder_Lens.color_id = detatilColorItemManagerArr[i].colorItemArray.id;
						lensMainDetailCommodityOrder_Lens.color_name = detatilColorItemManagerArr[i].colorItemArray.color_name;
						break;
					}
				}
			}
			//  【颜色，End】
			if(lensMainDetailCommodityEntity_Lens.commodityEntity_SystemType == default(CommodityEntityForSystemTypeManager) || lensMainDetailCommodityEntity_Lens.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE) {
				// Unlike frames, lenses have no has_limit_data gate. The optometry toggles alone
				// decide whether a prescription is collected and checked.
				QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_PAD_BOTH;
				//  【验光数据是否要选择】
				lensMainDetailCommodityOrder_Lens.has_optometry = LensMainDetailManager.OptometryData_Myopic.isOn || LensMainDetailManager.OptometryData_Hyperopia.isOn;
				//  【近视、远视】
				lensMainDetailCommodityOrder_Lens.has_myopic = LensMainDetailManager.OptometryData_Myopic.isOn;
				//  【数量】
				lensMainDetailCommodityOrder_Lens.r_eye_count = int.Parse(LensMainDetailManager.RightEye_selectNumber.text);
				// Eye counts are read before any prescription work, as for contact lenses, and
				// their sum becomes the order count.
				lensMainDetailCommodityOrder_Lens.l_eye_count = int.Parse(LensMainDetailManager.LeftEye_selectNumber.text);
				//  【验光数据】
				if(lensMainDetailCommodityOrder_Lens.has_optometry) {
					// Lenses collect the full frame-style prescription, from sphere and cylinder
					// through strabismus and PMS values, each only when its caption is non-blank.
					if(LensMainDetailManager.RightEye_Degrees_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.r_sph = LensMainDetailManager.RightEye_Degrees_dropdown.captionText.text;
					}
					if(LensMainDetailManager.LeftEye_Degrees_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.l_sph = LensMainDetailManager.LeftEye_Degrees_dropdown.captionText.text;
					}
					if(LensMainDetailManager.RightEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.r_cyl = LensMainDetailManager.RightEye_Astigmatism_dropdown.captionText.text;
					}
					if(LensMainDetailManager.LeftEye_Astigmatism_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.l_cyl = LensMainDetailManager.LeftEye_Astigmatism_dropdown.captionText.text;
					}
					if(LensMainDetailManager.RightEye_Axial_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.r_aixs = LensMainDetailManager.RightEye_Axial_dropdown.captionText.text;
					}
					if(LensMainDetailManager.LeftEye_Axial_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.l_aixs = LensMainDetailManager.LeftEye_Axial_dropdown.captionText.text;
					}
					if(LensMainDetailManager.PD_dropdownItem.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.pd = LensMainDetailManager.PD_dropdownItem.captionText.text;
					}
					if(LensMainDetailManager.NL_R_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.r_nl = LensMainDetailManager.NL_R_dropdown.captionText.text;
					}
					if(LensMainDetailManager.NL_L_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.l_nl = LensMainDetailManager.NL_L_dropdown.captionText.text;
					}
					if(LensMainDetailManager.PV_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.pv = LensMainDetailManager.PV_dropdown.captionText.text;
					}
					if(LensMainDetailManager.MPV_R_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.r_mpv = LensMainDetailManager.MPV_R_dropdown.captionText.text;
					}
					if(LensMainDetailManager.MPV_L_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.l_mpv = LensMainDetailManager.MPV_L_dropdown.captionText.text;
					}
					if(LensMainDetailManager.CC_R_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.r_cc = LensMainDetailManager.CC_R_dropdown.captionText.text;
					}
					if(LensMainDetailManager.CC_L_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.l_cc = LensMainDetailManager.CC_L_dropdown.captionText.text;
					}
					if(LensMainDetailManager.MPD_R_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.r_mpd = LensMainDetailManager.MPD_R_dropdown.captionText.text;
					}
					if(LensMainDetailManager.MPD_L_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.l_mpd = LensMainDetailManager.MPD_L_dropdown.captionText.text;
					}
					if(LensMainDetailManager.CV_R_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.r_cv = LensMainDetailManager.CV_R_dropdown.captionText.text;
					}
					if(LensMainDetailManager.CV_L_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.l_cv = LensMainDetailManager.CV_L_dropdown.captionText.text;
					}
					if(LensMainDetailManager.Strabismus_R_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.r_strabismus = LensMainDetailManager.Strabismus_R_dropdown.captionText.text;
					}
					if(LensMainDetailManager.Strabismus_L_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.l_strabismus = LensMainDetailManager.Strabismus_L_dropdown.captionText.text;
					}
					if(LensMainDetailManager.PMS_R_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.r_pms = LensMainDetailManager.PMS_R_dropdown.captionText.text;
					}
					if(LensMainDetailManager.PMS_L_dropdown.captionText.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.l_pms = LensMainDetailManager.PMS_L_dropdown.captionText.text;
					}
					// Remarks are kept for lenses too, but only when an optometry toggle is on.
					if(LensMainDetailManager.RemarksInputField.text.Trim() != string.Empty) {
						lensMainDetailCommodityOrder_Lens.remarks = LensMainDetailManager.RemarksInputField.text;
					}
                }
				//  【验光数据是否要选择】
				if(lensMainDetailCommodityOrder_Lens.has_optometry) {
					/* -------------------- 右眼度数判断、Start -------------------- */
					if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
						// Sphere limits are skipped when either rd_ bound equals 10000. Otherwise
						// both eyes must fall inside them or go through the customization test.
						if(lensMainDetailCommodityEntity_Lens.rd_lower_limit != 10000 && lensMainDetailCommodityEntity_Lens.rd_upper_limit != 10000) {
							float RightEye_Degrees = 10000;
							float.TryParse(lensMainDetailCommodityOrder_Lens.r_sph.Trim(), out RightEye_Degrees);
							if(RightEye_Degrees != 10000) {
								if(RightEye_Degrees < lensMainDetailCommodityEntity_Lens.rd_lower_limit || RightEye_Degrees > lensMainDetailCommodityEntity_Lens.rd_upper_limit) {
									// Lenses combine both rules. Values are range-checked as for
									// frames, but an out-of-range value with customization other
									// than "0" makes the order Customized instead of rejecting it.
									if(lensMainDetailCommodityEntity_Lens.customization != "0") {
										commodity_OrderMonomer.BuyState = BuyTypeManager.Customized;
									} else {
										commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
									}
								}
							}
							// Left sphere is checked unless the right already produced MustNot.
							// Customized from the right does not skip it.
							if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
								//  【左眼度数】
								float LeftEye_Degrees = 10000;
								float.TryParse(lensMainDetailCommodityOrder_Lens.l_sph.Trim(), out LeftEye_Degrees);
								if(LeftEye_Degrees != 10000) {
									if(LeftEye_Degrees < lensMainDetailCommodityEntity_Lens.rd_lower_limit || LeftEye_Degrees > lensMainDetailCommodityEntity_Lens.rd_upper_limit) {
										if(lensMainDetailCommodityEntity_Lens.customization != "0") {
											commodity_OrderMonomer.BuyState = BuyTypeManager.Customized;
										} else {
											commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
										}
									}
								}
							}
						}
						/* -------------------- 右眼度数判断、End -------------------- */

						/* -------------------- 右眼散光判断、Start -------------------- */
						if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
							// Unlike contact lenses, lens astigmatism is range-checked against
							// as_lower_limit and as_upper_limit. The check is again skipped when
							// either bound equals 10000.
							if(lensMainDetailCommodityEntity_Lens.as_lower_limit != 10000 && lensMainDetailCommodityEntity_Lens.as_upper_limit != 10000) {
								float RightEye_Astigmatism = 10000;
								float.TryParse(lensMainDetailCommodityOrder_Lens.r_cyl.Trim(), out RightEye_Astigmatism);
								if(RightEye_Astigmatism != 10000) {
									if(RightEye_Astigmatism < lensMainDetailCommodityEntity_Lens.as_lower_limit || RightEye_Astigmatism > lensMainDetailCommodityEntity_Lens.as_upper_limit) {
										// Example: with as_ limits -4 and 0 and r_cyl "-4.50", the
										// value is below -4. Customization "0" gives MustNot; any
										// other value gives Customized.
										if(lensMainDetailCommodityEntity_Lens.customization != "0") {
											commodity_OrderMonomer.BuyState = BuyTypeManager.Customized;
										} else {
											commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
										}
									}
								}
								//  【左眼散光】
								if(commodity_OrderMonomer.BuyState != BuyTypeManager.MustNot) {
									// The left cylinder follows the same limits and the same
									// customization choice as the right.
									float LeftEye_Astigmatism = 10000;
									float.TryParse(lensMainDetailCommodityOrder_Lens.l_cyl.Trim(), out LeftEye_Astigmatism);
									if(LeftEye_Astigmatism != 10000) {
										if(LeftEye_Astigmatism < lensMainDetailCommodityEntity_Lens.as_lower_limit || LeftEye_Astigmatism > lensMainDetailCommodityEntity_Lens.as_upper_limit) {
											// Once the entity allows customization, every failed
											// check here yields Customized, so lens orders with
											// out-of-range values still proceed.
											if(lensMainDetailCommodityEntity_Lens.customization != "0") {
												commodity_OrderMonomer.BuyState = BuyTypeManager.Customized;
											} else {
												commodity_OrderMonomer.BuyState = BuyTypeManager.MustNot;
											}
										}
									}
								}
							}
						}
						/* -------------------- 右眼散光判断、End -------------------- */
					}
				}
				//  【正常购买（Purchase）、定制（Customized）】
				if(commodity_OrderMonomer.BuyState == BuyTypeManager.Purchase) {
					// Purchase clears has_special; Customized sets it.
					lensMainDetailCommodityOrder_Lens.has_special = false;
				} else if(commodity_OrderMonomer.BuyState == BuyTypeManager.Customized) {
					lensMainDetailCommodityOrder_Lens.has_special = true;
				} else if(commodity_OrderMonomer.BuyState == BuyTypeManager.MustNot) {
					// A rejected lens order leaves before count and price are set, and no row is
					// added.
					return;
				}
				// Count is the right-eye count plus the left-eye count. For example, 1 + 1 gives 2
				// pieces priced individually.
				commodity_OrderMonomer.CommodityOrder.count = lensMainDetailCommodityOrder_Lens.r_eye_count + lensMainDetailCommodityOrder_Lens.l_eye_count;
			} else {
				// Non-panel system types choose scan-code payment for TARSIER_TRUE and the order
				// template otherwise.
				if(lensMainDetailCommodityEntity_Lens.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE) {
					QrcodeTemplate = QrcodeTemplateTypeMananger.SCANCODE_PAYMENT;
				} else {
					QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_ORDER;
				}
				// Each eye is fixed at one piece, so this path always orders 2.
				lensMainDetailCommodityOrder_Lens.r_eye_count = 1;
				lensMainDetailCommodityOrder_Lens.l_eye_count = 1;
				commodity_OrderMonomer.CommodityOrder.count = 2;
			}
			// The package price is added once if collocationMonomer has entries. For example,
			// "300" × 2 + 80 gives 680.
			if(commodity_OrderMonomer.CommodityEntity.collocationMonomer != null && commodity_OrderMonomer.CommodityEntity.collocationMonomer.Count >= 1) {
				commodity_OrderMonomer.orderPrite = (float.Parse(commodity_OrderMonomer.CommodityEntity.promotion_sale_price) * commodity_OrderMonomer.CommodityOrder.count) + commodity_OrderMonomer.CommodityEntity.collocationMonomer_packagePrice;
			} else {
				commodity_OrderMonomer.orderPrite = float.Parse(commodity_OrderMonomer.CommodityEntity.promotion_sale_price) * commodity_OrderMonomer.CommodityOrder.count;
			}
		} else if(MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.NursingSupplies) {
			//  【护理用品】
			NursingMainDetailManager NursingMainDetailManager = MainManager.Instance.mainDetailManager.NursingMainDetailPanel.GetComponent<NursingMainDetailManager>();
			/*  【护理用品】  */  commodity_OrderMonomer.CommodityOrder = new CommodityOrder_Nursing();
			// Nursing supplies read nothing from the panel but the quantity. The system type is
			// read from the base entity without a cast, so any entity type works here.
			if(commodity_OrderMonomer.CommodityEntity.commodityEntity_SystemType == default(CommodityEntityForSystemTypeManager) || commodity_OrderMonomer.CommodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.NONE) {
				QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_PAD_BOTH;
				// Quantity is parsed from the trimmed Buy_selectNumber text; non-integer text
				// throws FormatException.
				commodity_OrderMonomer.CommodityOrder.count = int.Parse(NursingMainDetailManager.Buy_selectNumber.text.Trim());
			} else {
				if(commodity_OrderMonomer.CommodityEntity.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE) {
					// Template selection matches the other branches: scan-code payment for
					// TARSIER_TRUE and the order template otherwise.
					QrcodeTemplate = QrcodeTemplateTypeMananger.SCANCODE_PAYMENT;
				} else {
					QrcodeTemplate = QrcodeTemplateTypeMananger.WECHAT_ORDER;
				}
				// Non-panel nursing orders are a single unit.
				commodity_OrderMonomer.CommodityOrder.count = 1;
			}
			// The price is unit price times count only; no package price is added here, even when
			// collocationMonomer has entries. For example, "35" × 3 gives 105.
			commodity_OrderMonomer.orderPrite = float.Parse(commodity_OrderMonomer.CommodityEntity.promotion_sale_price) * commodity_OrderMonomer.CommodityOrder.count;
		} else {
			// An unrecognised classification stops here without creating a row. Reassigning the
			// flags repeats the values already set at the top.
			IsStopPusherConnect = true;
			IsSubmit = true;
			return;
		}

		//  【加载到订单列表】
		if(commodity_OrderMonomer.CommodityEntity == null) {
			// A null entity returns without touching the order panel or adding a row, leaving the
			// shared flags true.
			IsStopPusherConnect = true;
			IsSubmit = true;
			return;
		}
     
        // InitializeOrderPanel runs only after every branch has passed its checks. An aborted
        // order, whether MustNot, an unknown classification or a null entity, leaves the panel as
        // it was.
        InitializeOrderPanel();
		// 实例化订单项
		GameObject itemObject = Instantiate(Submit_OrderClone);
		// Instantiate copies the template's active state, so the copy is switched on explicitly in
		// case Submit_OrderClone is kept inactive. The SetParent call that follows keeps world
		// scale by default, which is why localScale is then reset to one.
		itemObject.SetActive(true);
		// 设置父对象
		itemObject.transform.SetParent(Submit_OrderContent.transform);
		// 设置缩放比例
		itemObject.GetComponent<RectTransform>().localScale = Vector3.one;
		// Every row gets the same name, so rows cannot be told apart by name alone; they are
		// identified by the orderMonomer each controller holds.
		itemObject.name = "orderItem";
		// The template must carry an OrderSubmitController. Otherwise GetComponent returns null
		// and the assignment below fails.
		OrderSubmitController t = itemObject.GetComponent<OrderSubmitController>();
		// The record is handed over before LoadOrderData runs, so the controller loads this call's
		// order rather than an earlier one.
		t.orderMonomer = commodity_OrderMonomer;
		t.LoadOrderData();
	}
}
