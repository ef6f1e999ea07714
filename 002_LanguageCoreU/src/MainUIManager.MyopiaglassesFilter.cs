/*
 * Turns a JSON array of myopia-glasses products into entity objects and appends them to the
 * looping scroll list on the second commodity panel. The method keeps a running start_index in the
 * shared CommodityFilter entry, so repeated calls act as pages. A call made while start_index is 0
 * first clears the list and rewires the scroll view. For each product, it reads prices, stock,
 * Tarsier aisle data, prescription limits, model and colour details, gifts and paired products. It
 * then creates a UI object and registers it with LoopCommodityController. Only the first LoopCount
 * objects get a bound item component; later ones are placeholders that keep just a RectTransform
 * and the data.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class MainUIManager : MonoBehaviour
{
	/// <summary>
	/// Builds one product record per element of resultStr and appends each to the scrolling panel.
	/// Does nothing unless resultStr is a JSON array and the current entity type is
	/// GlassesType0 (myopia glasses).
	/// </summary>
	public void CommodityFilter_Myopiaglasses(JsonData resultStr)
	{
		// Input that is null, is not an array, or arrives while another entity type is current is
		// ignored, and no shared state changes.
		if (resultStr != null && resultStr.IsArray && MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0)
		{
			// This controller owns the parallel lists filled below and decides which entities are
			// bound to the limited pool of live item components.
			LoopCommodityController loopCommodityController = MainManager.Instance.mainUIManager.CommodityPanel_2.GetComponent<LoopCommodityController>();
			// The filter entry must exist and be non-null before start_index is read. A missing
			// key gets a new entry, and a null value is replaced in place.
			if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses))
			{
				MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
			}
			else if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] == null)
			{
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
			}
			// A start_index of 0 marks the first page, so the list is reset. Later pages keep the
			// existing items and append to them.
			if (MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].start_index == 0)
			{
				// The list is cleared before new items are added. The same type is written onto
				// each new item's DestroyCommodityItemComponent further down.
				EventController.Instance.reqDelCommodityItemComponent(ClassificationTypeManager.GlassesType0);
				loopCommodityController.CommodityType = ClassificationTypeManager.GlassesType0;
				loopCommodityController.OnLoopClear();
				if (CommodityContent_2_parent != null)
				{
					// The ScrollRect sits two levels above the content parent. Old listeners are
					// removed first so that repeated first-page loads do not stack duplicate
					// scroll handlers.
					ScrollRect scrollRect = CommodityContent_2_parent.transform.parent.parent.GetComponent<ScrollRect>();
					scrollRect.onValueChanged.RemoveAllListeners();
					scrollRect.onValueChanged.AddListener(delegate(Vector2 data)
					{
						loopCommodityController.OnLoopScrollCallback(data);
					});
					GridLayoutGroup gridLayoutGroup = scrollRect.content.gameObject.GetComponent<GridLayoutGroup>();
					// The controller receives one cell height plus the top padding. For example, a
					// cell 300 high with top padding 20 gives 320.
					loopCommodityController.gridLayoutGroup_cellsizeY_paddingTop = gridLayoutGroup.cellSize.y + gridLayoutGroup.padding.top;
					// Moving the content back to the origin puts a fresh list at its starting
					// scroll position.
					CommodityContent_2_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
				}
			}
			// start_index is incremented before use, so entity_index is 1-based and continues
			// across pages. Two pages of 20 give indexes 1–20, then 21–40.
			for (int i = 0; i < resultStr.Count; i++)
			{
				MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].start_index++;
				CommodityEntity_Myopiaglasses commodityEntity_Myopiaglasses = new CommodityEntity_Myopiaglasses();
				commodityEntity_Myopiaglasses.modelInfoManager = new ModelInfoManager();
				commodityEntity_Myopiaglasses.entity_index = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].start_index;
				// Only the string "1" sets the flag; any other value or a missing value leaves it
				// unset here.
				if (resultStr[i]["is_virtual"] != null && resultStr[i]["is_virtual"].ToString() == "1")
				{
					commodityEntity_Myopiaglasses.is_virtual = true;
				}
				if (resultStr[i]["is_hot"] != null && resultStr[i]["is_hot"].ToString() == "1")
				{
					commodityEntity_Myopiaglasses.is_hot = true;
				}
				if (resultStr[i]["product_id"] != null)
				{
					commodityEntity_Myopiaglasses.product_id = resultStr[i]["product_id"].ToString() + string.Empty;
				}
				// On TARSIER_A or TARSIER_B, a product with a non-empty aisle array becomes
				// TARSIER_TRUE and takes its aisle from the first element only. Every other case,
				// including other systems, a missing key, or an empty or non-array value, falls to
				// LEGACY.
				if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
				{
					// The key's presence is checked through the IDictionary view before the aisle
					// is read.
					if (((IDictionary)resultStr[i]).Contains("aisle"))
					{
						JsonData aisleArray = resultStr[i]["aisle"];
						if (aisleArray != null && aisleArray.IsArray && aisleArray.Count >= 1)
						{
							commodityEntity_Myopiaglasses.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.TARSIER_TRUE;
							commodityEntity_Myopiaglasses.tarsierAisle = new TarsierAisleManager();
							JsonData aisleId = aisleArray[0]["aisle_id"];
							if (aisleId != null)
							{
								commodityEntity_Myopiaglasses.tarsierAisle.aisle_id = aisleId.ToString();
							}
							JsonData aisleRow = aisleArray[0]["row"];
							if (aisleRow != null)
							{
								commodityEntity_Myopiaglasses.tarsierAisle.row = aisleRow.ToString();
							}
							JsonData aisleColumn = aisleArray[0]["column"];
							if (aisleColumn != null)
							{
								commodityEntity_Myopiaglasses.tarsierAisle.column = aisleColumn.ToString();
							}
							JsonData aisleName = aisleArray[0]["name"];
							if (aisleName != null)
							{
								commodityEntity_Myopiaglasses.tarsierAisle.name = aisleName.ToString();
							}
							JsonData aisleCurrentCount = aisleArray[0]["current_count"];
							if (aisleCurrentCount != null)
							{
								int currentCount = 0;
								// int.TryParse writes 0 when the text does not parse, so an
								// unreadable count is treated like an empty aisle.
								int.TryParse(aisleCurrentCount.ToString(), out currentCount);
								commodityEntity_Myopiaglasses.tarsierAisle.current_count = currentCount;
								// An empty aisle demotes the product according to the system:
								// TARSIER_A gives TARSIER_FALSE, and TARSIER_B gives LEGACY. If
								// current_count is absent, the product stays TARSIER_TRUE.
								if (currentCount == 0)
								{
									if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A)
									{
										commodityEntity_Myopiaglasses.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.TARSIER_FALSE;
									}
									else if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
									{
										commodityEntity_Myopiaglasses.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
									}
								}
							}
						}
						else
						{
							commodityEntity_Myopiaglasses.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
						}
					}
					else
					{
						commodityEntity_Myopiaglasses.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
					}
				}
				else
				{
					commodityEntity_Myopiaglasses.commodityEntity_SystemType = CommodityEntityForSystemTypeManager.LEGACY;
				}
				if (resultStr[i]["first_title"] != null)
				{
					commodityEntity_Myopiaglasses.first_title = resultStr[i]["first_title"].ToString() + string.Empty;
				}
				if (resultStr[i]["second_title"] != null)
				{
					commodityEntity_Myopiaglasses.second_title = resultStr[i]["second_title"].ToString() + string.Empty;
				}
				if (resultStr[i]["sale_price"] != null)
				{
					commodityEntity_Myopiaglasses.sale_price = resultStr[i]["sale_price"].ToString() + string.Empty;
				}
				// A promotion price of "-1" is skipped, so the field is not set for that product.
				if (resultStr[i]["promotion_sale_price"] != null && resultStr[i]["promotion_sale_price"].ToString() != "-1")
				{
					commodityEntity_Myopiaglasses.promotion_sale_price = resultStr[i]["promotion_sale_price"].ToString() + string.Empty;
				}
				if (resultStr[i]["thumb_img"] != null)
				{
					commodityEntity_Myopiaglasses.thumb_img = resultStr[i]["thumb_img"].ToString() + string.Empty;
				}
				// Present keys are parsed with int.TryParse. Text that does not parse stores 0.
				if (((IDictionary)resultStr[i]).Contains("sell_count") && resultStr[i]["sell_count"] != null)
				{
					int sellCount = 0;
					int.TryParse(resultStr[i]["sell_count"].ToString(), out sellCount);
					commodityEntity_Myopiaglasses.sell_count = sellCount;
				}
				if (((IDictionary)resultStr[i]).Contains("try_on") && resultStr[i]["try_on"] != null)
				{
					int tryOn = 0;
					int.TryParse(resultStr[i]["try_on"].ToString(), out tryOn);
					commodityEntity_Myopiaglasses.try_on = tryOn;
				}
				if (((IDictionary)resultStr[i]).Contains("stock") && resultStr[i]["stock"] != null)
				{
					int stock = -1;
					int.TryParse(resultStr[i]["stock"].ToString(), out stock);
					commodityEntity_Myopiaglasses.stock = stock;
				}
				// For a TARSIER_TRUE product, the aisle count replaces the stock value read above.
				// For example, stock "12" with current_count 3 ends with stock 3. TARSIER_TRUE is
				// only set on a Tarsier system together with a new tarsierAisle, so both extra
				// checks hold whenever it is set.
				if ((MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B) && commodityEntity_Myopiaglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE && commodityEntity_Myopiaglasses.tarsierAisle != null)
				{
					commodityEntity_Myopiaglasses.stock = commodityEntity_Myopiaglasses.tarsierAisle.current_count;
				}
				// Prescription limits are read only when has_rd is "1". Each pair starts at 10000
				// and is stored only when both ends differ from 10000; otherwise the entity's
				// limit fields are left untouched.
				if (resultStr[i]["has_rd"] != null && resultStr[i]["has_rd"].ToString() == "1")
				{
					commodityEntity_Myopiaglasses.has_limit_data = true;
					float rdLower = 10000f;
					float rdUpper = 10000f;
					if (resultStr[i]["rd_lower_limit"] != null)
					{
						// A value that fails to parse is reset to 10000, so it blocks storing the
						// rd pair.
						if (!float.TryParse(resultStr[i]["rd_lower_limit"].ToString(), out rdLower)) rdLower = 10000f;
					}
					if (resultStr[i]["rd_upper_limit"] != null)
					{
						if (!float.TryParse(resultStr[i]["rd_upper_limit"].ToString(), out rdUpper)) rdUpper = 10000f;
					}
					if (rdLower != 10000f && rdUpper != 10000f)
					{
						// The pair is ordered so the lower field holds the smaller value. Lower
						// "-2" and upper "-8" are stored as -8 and -2. Equal values take the else
						// branch and store the same number twice.
						if (rdLower < rdUpper)
						{
							commodityEntity_Myopiaglasses.rd_lower_limit = rdLower;
							commodityEntity_Myopiaglasses.rd_upper_limit = rdUpper;
						}
						else
						{
							commodityEntity_Myopiaglasses.rd_lower_limit = rdUpper;
							commodityEntity_Myopiaglasses.rd_upper_limit = rdLower;
						}
					}
					// The astigmatism pair follows the same rule: keep it only if both ends differ
					// from 10000, and order it ascending.
					float asLower = 10000f;
					float asUpper = 10000f;
					if (resultStr[i]["as_lower_limit"] != null)
					{
						float.TryParse(resultStr[i]["as_lower_limit"].ToString().Trim(), out asLower);
					}
					if (resultStr[i]["as_upper_limit"] != null)
					{
						float.TryParse(resultStr[i]["as_upper_limit"].ToString().Trim(), out asUpper);
					}
					if (asLower != 10000f && asUpper != 10000f)
					{
						if (asLower < asUpper)
						{
							commodityEntity_Myopiaglasses.as_lower_limit = asLower;
							commodityEntity_Myopiaglasses.as_upper_limit = asUpper;
						}
						else
						{
							commodityEntity_Myopiaglasses.as_lower_limit = asUpper;
							commodityEntity_Myopiaglasses.as_upper_limit = asLower;
						}
					}
					// The axial pair uses the same rule: keep it only if both ends differ from
					// 10000, and order it ascending.
					float axialLower = 10000f;
					float axialUpper = 10000f;
					if (resultStr[i]["axial_lower_limit"] != null)
					{
						float.TryParse(resultStr[i]["axial_lower_limit"].ToString().Trim(), out axialLower);
					}
					if (resultStr[i]["axial_upper_limit"] != null)
					{
						float.TryParse(resultStr[i]["axial_upper_limit"].ToString().Trim(), out axialUpper);
					}
					if (axialLower != 10000f && axialUpper != 10000f)
					{
						if (axialLower < axialUpper)
						{
							commodityEntity_Myopiaglasses.axial_lower_limit = axialLower;
							commodityEntity_Myopiaglasses.axial_upper_limit = axialUpper;
						}
						else
						{
							commodityEntity_Myopiaglasses.axial_lower_limit = axialUpper;
							commodityEntity_Myopiaglasses.axial_upper_limit = axialLower;
						}
					}
				}
				else
				{
					commodityEntity_Myopiaglasses.has_limit_data = false;
				}
				// Frame sizes are parsed with float.TryParse. Text that does not parse stores 0,
				// and an absent key leaves the field unset.
				if (resultStr[i]["eye_size"] != null)
				{
					float eyeSize = -1f;
					float.TryParse(resultStr[i]["eye_size"].ToString(), out eyeSize);
					commodityEntity_Myopiaglasses.eye_size = eyeSize;
				}
				if (resultStr[i]["bridge_size"] != null)
				{
					float bridgeSize = -1f;
					float.TryParse(resultStr[i]["bridge_size"].ToString(), out bridgeSize);
					commodityEntity_Myopiaglasses.bridge_size = bridgeSize;
				}
				if (resultStr[i]["temple_size"] != null)
				{
					float templeSize = -1f;
					float.TryParse(resultStr[i]["temple_size"].ToString(), out templeSize);
					commodityEntity_Myopiaglasses.temple_size = templeSize;
				}
				if (resultStr[i]["model_info"] != null)
				{
					if (resultStr[i]["model_info"]["code"] != null)
					{
						commodityEntity_Myopiaglasses.modelInfoManager.code = resultStr[i]["model_info"]["code"].ToString() + string.Empty;
					}
					if (resultStr[i]["model_info"]["version"] != null)
					{
						// A version that does not parse stores 0, because TryParse overwrites the
						// initial 1.
						int version = 1;
						int.TryParse(resultStr[i]["model_info"]["version"].ToString(), out version);
						commodityEntity_Myopiaglasses.modelInfoManager.version = version;
					}
					if (resultStr[i]["model_info"]["three_model_url"] != null)
					{
						commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url = resultStr[i]["model_info"]["three_model_url"].ToString() + string.Empty;
					}
					JsonData twoModelUrls = resultStr[i]["model_info"]["two_model_url"];
					if (twoModelUrls != null && twoModelUrls.IsArray)
					{
						// The URL list is rebuilt from the JSON array in order, so index 0 holds
						// the first entry.
						commodityEntity_Myopiaglasses.modelInfoManager.model_20d_url = new List<string>();
						for (int j = 0; j < twoModelUrls.Count; j++)
						{
							commodityEntity_Myopiaglasses.modelInfoManager.model_20d_url.Add(twoModelUrls[j].ToString());
							// The download request is raised once per product that has at least
							// one 2D URL, right after that first URL is added, and only while
							// IsTryForQuarivik is set.
							if (j == 0 && MainManager.Instance.IsTryForQuarivik)
							{
								EventController.Instance.reqDownload2DImageOfTryForQuarivik();
							}
						}
					}
				}
				if (resultStr[i]["product_details"] != null)
				{
					// Each colour becomes one detail record. Fields absent in the JSON are left
					// unset on that record.
					JsonData colors = resultStr[i]["product_details"]["color"];
					if (colors != null && colors.IsArray)
					{
						commodityEntity_Myopiaglasses.commodityEntityDetail.colorArray = new List<CommodityEntityDetailColorManager>();
						for (int k = 0; k < colors.Count; k++)
						{
							CommodityEntityDetailColorManager commodityEntityDetailColorManager = new CommodityEntityDetailColorManager();
							if (colors[k]["id"] != null)
							{
								commodityEntityDetailColorManager.id = colors[k]["id"].ToString();
							}
							if (colors[k]["color_name"] != null)
							{
								commodityEntityDetailColorManager.color_name = colors[k]["color_name"].ToString();
							}
							if (colors[k]["sku_code"] != null)
							{
								commodityEntityDetailColorManager.sku_code = colors[k]["sku_code"].ToString();
							}
							if (colors[k]["color_img"] != null)
							{
								commodityEntityDetailColorManager.color_img = colors[k]["color_img"].ToString();
							}
							if (colors[k]["color_preview_imgs"] != null)
							{
								JsonData previewImgs = colors[k]["color_preview_imgs"];
								if (previewImgs != null && previewImgs.IsArray)
								{
									commodityEntityDetailColorManager.color_preview_imgArray = new List<string>();
									for (int l = 0; l < previewImgs.Count; l++)
									{
										// Preview entries are appended as their string form.
										commodityEntityDetailColorManager.color_preview_imgArray.Add(previewImgs[l] + string.Empty);
									}
								}
							}
							// Colour stock follows the same rule as the product: a TARSIER_TRUE
							// product uses the aisle count for every colour, and other products
							// use each colour's own stock.
							if ((MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B) && commodityEntity_Myopiaglasses.commodityEntity_SystemType == CommodityEntityForSystemTypeManager.TARSIER_TRUE && commodityEntity_Myopiaglasses.tarsierAisle != null)
							{
								commodityEntityDetailColorManager.stock = commodityEntity_Myopiaglasses.tarsierAisle.current_count;
							}
							else if (colors[k]["stock"] != null)
							{
								int colorStock = -1;
								int.TryParse(colors[k]["stock"].ToString(), out colorStock);
								commodityEntityDetailColorManager.stock = colorStock;
							}
							commodityEntity_Myopiaglasses.commodityEntityDetail.colorArray.Add(commodityEntityDetailColorManager);
						}
					}
					JsonData productTxt = resultStr[i]["product_details"]["product_txt"];
					if (productTxt != null && productTxt.IsArray)
					{
						commodityEntity_Myopiaglasses.commodityEntityDetail.commodityEntityTXTArray = new List<string>();
						for (int m = 0; m < productTxt.Count; m++)
						{
							commodityEntity_Myopiaglasses.commodityEntityDetail.commodityEntityTXTArray.Add(productTxt[m].ToString());
						}
					}
					JsonData productImgs = resultStr[i]["product_details"]["product_imgs"];
					if (productImgs != null && productImgs.IsArray)
					{
						commodityEntity_Myopiaglasses.commodityEntityDetail.commodityEntityDescribeArray = new List<string>();
						for (int n = 0; n < productImgs.Count; n++)
						{
							commodityEntity_Myopiaglasses.commodityEntityDetail.commodityEntityDescribeArray.Add(productImgs[n].ToString());
						}
					}
				}
				// Blank or whitespace-only gift strings are dropped. The array is assigned only
				// when at least one gift remains; otherwise entityGiftArray is not set.
				if (((IDictionary)resultStr[i]).Contains("gift"))
				{
					JsonData gifts = resultStr[i]["gift"];
					if (gifts != null && gifts.IsArray)
					{
						List<string> giftList = new List<string>();
						for (int g = 0; g < gifts.Count; g++)
						{
							if (gifts[g].ToString().Trim() != string.Empty)
							{
								giftList.Add(gifts[g].ToString());
							}
						}
						if (giftList.Count > 0)
						{
							commodityEntity_Myopiaglasses.entityGiftArray = giftList.ToArray();
						}
					}
				}
				if (((IDictionary)resultStr[i]).Contains("product_pivot_prodcut"))
				{
					JsonData pivotProducts = resultStr[i]["product_pivot_prodcut"];
					// Each paired product becomes a monomer that starts unselected. An
					// unrecognised relate_product_type string leaves collocationMonomerType as
					// initialised.
					if (pivotProducts != null && pivotProducts.IsArray && pivotProducts.Count >= 1)
					{
						commodityEntity_Myopiaglasses.collocationMonomer = new List<CommodityEntity_CollocationMonomer>();
						for (int p = 0; p < pivotProducts.Count; p++)
						{
							CommodityEntity_CollocationMonomer commodityEntity_CollocationMonomer = new CommodityEntity_CollocationMonomer();
							commodityEntity_CollocationMonomer.isSelect = false;
							if (pivotProducts[p]["relate_product_type"] != null)
							{
								switch (pivotProducts[p]["relate_product_type"].ToString())
								{
								case "SunGlass":
									commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Sunglasses;
									break;
								case "MyopicGlass":
									commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Myopiaglasses;
									break;
								case "FunctionGlass":
									commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Functionalglasses;
									break;
								case "TransparentContactLens":
									commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Transparentglasses;
									break;
								case "BeautyContactLens":
									commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Beautyglasses;
									break;
								case "Lens":
									commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Lens;
									break;
								case "NursingSupply":
									commodityEntity_CollocationMonomer.collocationMonomerType = CommodityEntityTypeManager.Entity_Nursing;
									break;
								}
							}
							if (pivotProducts[p]["relate_product_id"] != null)
							{
								commodityEntity_CollocationMonomer.product_id = pivotProducts[p]["relate_product_id"].ToString();
							}
							if (pivotProducts[p]["color"] != null)
							{
								JsonData monomerColors = pivotProducts[p]["color"];
								// Each paired colour record copies its fields when present. Counts
								// parse with int.TryParse, so text that does not parse stores 0.
								if (monomerColors != null && monomerColors.IsArray && monomerColors.Count >= 1)
								{
									commodityEntity_CollocationMonomer.colorArray = new List<CollocationMonomerColorManager>();
									for (int c = 0; c < monomerColors.Count; c++)
									{
										CollocationMonomerColorManager collocationMonomerColorManager = new CollocationMonomerColorManager();
										if (monomerColors[c]["id"] != null)
										{
											collocationMonomerColorManager.id = monomerColors[c]["id"].ToString();
										}
										if (monomerColors[c]["color_name"] != null)
										{
											collocationMonomerColorManager.color_name = monomerColors[c]["color_name"].ToString();
										}
										if (monomerColors[c]["sku_code"] != null)
										{
											collocationMonomerColorManager.sku_code = monomerColors[c]["sku_code"].ToString();
										}
										if (monomerColors[c]["price"] != null)
										{
											collocationMonomerColorManager.price = monomerColors[c]["price"].ToString();
										}
										if (monomerColors[c]["color_img"] != null)
										{
											collocationMonomerColorManager.color_img = monomerColors[c]["color_img"].ToString();
										}
										if (monomerColors[c]["count"] != null)
										{
											int count = 0;
											int.TryParse(monomerColors[c]["count"].ToString(), out count);
											collocationMonomerColorManager.count = count;
										}
										if (monomerColors[c]["left_count"] != null)
										{
											int leftCount = 0;
											int.TryParse(monomerColors[c]["left_count"].ToString(), out leftCount);
											collocationMonomerColorManager.left_count = leftCount;
										}
										if (monomerColors[c]["right_count"] != null)
										{
											int rightCount = 0;
											int.TryParse(monomerColors[c]["right_count"].ToString(), out rightCount);
											collocationMonomerColorManager.right_count = rightCount;
										}
										// Per-colour stock is not stored for Transparentglasses or
										// Nursing monomers, even when the JSON carries it.
										if (commodityEntity_CollocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Transparentglasses && commodityEntity_CollocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Nursing && monomerColors[c]["stock"] != null)
										{
											int monomerColorStock = -1;
											int.TryParse(monomerColors[c]["stock"].ToString(), out monomerColorStock);
											collocationMonomerColorManager.stock = monomerColorStock;
										}
										commodityEntity_CollocationMonomer.colorArray.Add(collocationMonomerColorManager);
									}
								}
							}
							if (pivotProducts[p]["sell_count"] != null)
							{
								int monomerSellCount = 0;
								int.TryParse(pivotProducts[p]["sell_count"].ToString(), out monomerSellCount);
								commodityEntity_CollocationMonomer.sell_count = monomerSellCount;
							}
							if (pivotProducts[p]["try_on"] != null)
							{
								int monomerTryOn = 0;
								int.TryParse(pivotProducts[p]["try_on"].ToString(), out monomerTryOn);
								commodityEntity_CollocationMonomer.try_on = monomerTryOn;
							}
							if (pivotProducts[p]["stock"] != null)
							{
								int monomerStock = -1;
								int.TryParse(pivotProducts[p]["stock"].ToString(), out monomerStock);
								commodityEntity_CollocationMonomer.stock = monomerStock;
							}
							// The origin_ prices feed the monomer's plain sale_price and
							// promotion_sale_price fields.
							if (pivotProducts[p]["origin_sale_price"] != null)
							{
								commodityEntity_CollocationMonomer.sale_price = pivotProducts[p]["origin_sale_price"].ToString();
							}
							if (pivotProducts[p]["origin_promotion_sale_price"] != null)
							{
								commodityEntity_CollocationMonomer.promotion_sale_price = pivotProducts[p]["origin_promotion_sale_price"].ToString();
							}
							if (pivotProducts[p]["first_title"] != null)
							{
								commodityEntity_CollocationMonomer.first_title = pivotProducts[p]["first_title"].ToString();
							}
							if (pivotProducts[p]["second_title"] != null)
							{
								commodityEntity_CollocationMonomer.second_title = pivotProducts[p]["second_title"].ToString();
							}
							if (pivotProducts[p]["thumb_img"] != null)
							{
								commodityEntity_CollocationMonomer.thumb_img = pivotProducts[p]["thumb_img"].ToString();
							}
							// Limit parsing depends on the monomer type. The four glasses and lens
							// types use rd, as and axial pairs. Transparent and beauty lenses use
							// one lower/upper pair stored in the rd fields. All other types get
							// has_data false.
							if (commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses || commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses || commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
							{
								// Lens always counts as having data. The other three types need
								// has_rd "1".
								if (commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens || (commodityEntity_CollocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Lens && pivotProducts[p]["has_rd"] != null && pivotProducts[p]["has_rd"].ToString() == "1"))
								{
									commodityEntity_CollocationMonomer.has_data = true;
									float monomerRdLower = 10000f;
									float monomerRdUpper = 10000f;
									if (pivotProducts[p]["rd_lower_limit"] != null)
									{
										if (!float.TryParse(pivotProducts[p]["rd_lower_limit"].ToString(), out monomerRdLower)) monomerRdLower = 10000f;
									}
									if (pivotProducts[p]["rd_upper_limit"] != null)
									{
										if (!float.TryParse(pivotProducts[p]["rd_upper_limit"].ToString(), out monomerRdUpper)) monomerRdUpper = 10000f;
									}
									// As for the main product, each pair is stored only when both
									// ends parsed and differ from 10000, then ordered ascending.
									if (monomerRdLower != 10000f && monomerRdUpper != 10000f)
									{
										if (monomerRdLower < monomerRdUpper)
										{
											commodityEntity_CollocationMonomer.rd_lower_limit = monomerRdLower;
											commodityEntity_CollocationMonomer.rd_upper_limit = monomerRdUpper;
										}
										else
										{
											commodityEntity_CollocationMonomer.rd_lower_limit = monomerRdUpper;
											commodityEntity_CollocationMonomer.rd_upper_limit = monomerRdLower;
										}
									}
									float monomerAsLower = 10000f;
									float monomerAsUpper = 10000f;
									if (pivotProducts[p]["as_lower_limit"] != null)
									{
										if (!float.TryParse(pivotProducts[p]["as_lower_limit"].ToString(), out monomerAsLower)) monomerAsLower = 10000f;
									}
									if (pivotProducts[p]["as_upper_limit"] != null)
									{
										if (!float.TryParse(pivotProducts[p]["as_upper_limit"].ToString(), out monomerAsUpper)) monomerAsUpper = 10000f;
									}
									if (monomerAsLower != 10000f && monomerAsUpper != 10000f)
									{
										if (monomerAsLower < monomerAsUpper)
										{
											commodityEntity_CollocationMonomer.as_lower_limit = monomerAsLower;
											commodityEntity_CollocationMonomer.as_upper_limit = monomerAsUpper;
										}
										else
										{
											commodityEntity_CollocationMonomer.as_lower_limit = monomerAsUpper;
											commodityEntity_CollocationMonomer.as_upper_limit = monomerAsLower;
										}
									}
									float monomerAxialLower = 10000f;
									float monomerAxialUpper = 10000f;
									if (pivotProducts[p]["axial_lower_limit"] != null)
									{
										if (!float.TryParse(pivotProducts[p]["axial_lower_limit"].ToString(), out monomerAxialLower)) monomerAxialLower = 10000f;
									}
									if (pivotProducts[p]["axial_upper_limit"] != null)
									{
										if (!float.TryParse(pivotProducts[p]["axial_upper_limit"].ToString(), out monomerAxialUpper)) monomerAxialUpper = 10000f;
									}
									if (monomerAxialLower != 10000f && monomerAxialUpper != 10000f)
									{
										if (monomerAxialLower < monomerAxialUpper)
										{
											commodityEntity_CollocationMonomer.axial_lower_limit = monomerAxialLower;
											commodityEntity_CollocationMonomer.axial_upper_limit = monomerAxialUpper;
										}
										else
										{
											commodityEntity_CollocationMonomer.axial_lower_limit = monomerAxialUpper;
											commodityEntity_CollocationMonomer.axial_upper_limit = monomerAxialLower;
										}
									}
								}
								else
								{
									commodityEntity_CollocationMonomer.has_data = false;
								}
							}
							else if (commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || commodityEntity_CollocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
							{
								commodityEntity_CollocationMonomer.has_data = true;
								// For contact lenses, lower_limit and upper_limit go into the rd
								// fields. For example, "-1" and "-6" become -6 and -1. has_data
								// stays true even when the pair is not stored.
								float lowerLimit = 10000f;
								float upperLimit = 10000f;
								if (pivotProducts[p]["lower_limit"] != null)
								{
									if (!float.TryParse(pivotProducts[p]["lower_limit"].ToString(), out lowerLimit)) lowerLimit = 10000f;
								}
								if (pivotProducts[p]["upper_limit"] != null)
								{
									if (!float.TryParse(pivotProducts[p]["upper_limit"].ToString(), out upperLimit)) upperLimit = 10000f;
								}
								if (lowerLimit != 10000f && upperLimit != 10000f)
								{
									if (lowerLimit < upperLimit)
									{
										commodityEntity_CollocationMonomer.rd_lower_limit = lowerLimit;
										commodityEntity_CollocationMonomer.rd_upper_limit = upperLimit;
									}
									else
									{
										commodityEntity_CollocationMonomer.rd_lower_limit = upperLimit;
										commodityEntity_CollocationMonomer.rd_upper_limit = lowerLimit;
									}
								}
							}
							else
							{
								commodityEntity_CollocationMonomer.has_data = false;
							}
							if (pivotProducts[p]["customization"] != null)
							{
								commodityEntity_CollocationMonomer.customization = pivotProducts[p]["customization"].ToString();
							}
							commodityEntity_Myopiaglasses.collocationMonomer.Add(commodityEntity_CollocationMonomer);
						}
					}
				}
				GameObject itemObject = null;
				// While fewer than LoopCount live components exist, the full item prefab is
				// created; after that, the lighter parent prefab serves as a placeholder.
				if (loopCommodityController.gameObjectCommodityItem.Count < loopCommodityController.LoopCount)
				{
					itemObject = UnityEngine.Object.Instantiate(CommodityItem);
				}
				else
				{
					itemObject = UnityEngine.Object.Instantiate(CommodityItem_parent);
				}
				if (CommodityContent_2_parent != null)
				{
					// SetParent keeps the world transform, so the local scale is reset to 1
					// afterwards.
					itemObject.transform.SetParent(CommodityContent_2_parent.transform);
				}
				itemObject.transform.localScale = new Vector3(1f, 1f, 1f);
				// The object is named with the zero-based running index. The first product of the
				// first page is named "0".
				itemObject.name = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].start_index - 1 + string.Empty;
				// This tag pairs with the reqDelCommodityItemComponent call made on a first-page
				// reset.
				DestroyCommodityItemComponent destroyComponent = itemObject.GetComponent<DestroyCommodityItemComponent>();
				if (destroyComponent != null)
				{
					destroyComponent.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType0;
				}
				// The rect and entity lists grow for every product, so index k in each refers to
				// the same item, whether or not it has a live component.
				loopCommodityController.rectTransformCommodityItem.Add(itemObject.GetComponent<RectTransform>());
				loopCommodityController.iCommodityItem.Add(commodityEntity_Myopiaglasses);
				// A placeholder stops here. It keeps its rect and data but gets no bound
				// component, which keeps live components at LoopCount.
				if (loopCommodityController.gameObjectCommodityItem.Count >= loopCommodityController.LoopCount)
				{
					continue;
				}
				// Live components are kept in two parallel lists and bound to this product's
				// entity before CommodityItemVoid runs. If the prefab has no
				// CommodityItemComponent, the item stays without a live component.
				CommodityItemComponent itemComponent = itemObject.GetComponentInChildren<CommodityItemComponent>();
				if (itemComponent != null)
				{
					loopCommodityController.gameObjectCommodityItem.Add(itemComponent.gameObject);
					loopCommodityController.gameObjectCommodityItemComponent.Add(itemComponent);
					itemComponent.ClassificationItemTypeManager = ClassificationTypeManager.GlassesType0;
					itemComponent.CommodityEntity = commodityEntity_Myopiaglasses;
					itemComponent.CommodityItemVoid();
					// The click is simulated only for the first element of this batch, and only
					// once. Setting all three default-loaded flags together keeps the sunglasses
					// and functional-glasses paths from repeating it.
					if (i == 0 && !MainManager.Instance.IsInitDefaultLoaded_Myopicglasses)
					{
						MainManager.Instance.IsInitDefaultLoaded_Sunglass = true;
						MainManager.Instance.IsInitDefaultLoaded_Myopicglasses = true;
						MainManager.Instance.IsInitDefaultLoaded_Functionglasses = true;
						itemComponent.CilckItemEventTrigger();
					}
					itemComponent.gameObject.transform.localPosition = Vector3.zero;
				}
			}
			// After the whole batch is registered, the scroll callback runs once with a zero
			// offset, the same handler wired to onValueChanged above.
			loopCommodityController.OnLoopScrollCallback(Vector2.zero);
			// The count routine runs once per batch, after all items are appended, with the
			// myopia-glasses filter key.
			onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Myopiaglasses);
		}
	}
}
