/*
 * Handles the server's reply to an order submission and drives the QR-code payment screens that
 * follow it. SubmitOrderCallback parses the JSON reply and deals with stock and machine-token
 * failures. On success it stores OrderID and TradeNo and picks one scan panel, based on the
 * template type, the machine system and hasApplePay, then starts coroutines that fetch or build
 * the QR textures for it. Each coroutine retries by starting a fresh copy of itself with one fewer
 * attempt. Each coroutine also reads hasApplePay when its response arrives, to choose between the
 * plain and Template2 images. CloseScanPanel ends a session: it clears the "PusherScan" countdown
 * and stops the pusher connection.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine.UI;
using ZXing.Common;
using ZXing;
using LanguageCoreU;

public partial class OrderManager : MonoBehaviour {
	
	/// <summary>
	/// Does nothing unless ScanPanel exists; resultStr must be a JSON object, and any parse or UI
	/// exception lands in the catch at the end.
	/// </summary>
	private void SubmitOrderCallback(string resultStr,QrcodeTemplateTypeMananger current_QrcodeTemplate) {
		
		if (ScanPanel != null) {
			try {
				Debug.Log(resultStr);

				JsonData jsonData = JsonMapper.ToObject (resultStr);
				// A reply without result_code falls through every branch and changes nothing,
				// leaving IsSubmit and the loading indicator as they were.
				if (((IDictionary)jsonData).Contains("result_code")) {
					// Any code other than get_orderId_success ends the attempt here; only
					// not_stock gets a notice, while the other codes just reset IsSubmit and hide
					// the loader.
					if (jsonData ["result_code"].ToString () != "get_orderId_success") {

						//当后台发现下单的时候还有库存不足的商品时给出提示
						if (jsonData ["result_code"].ToString () == "not_stock") {
							//显示不足库存的商品
							JsonData not_stock_product_list = jsonData["not_stock_product"];
							if (not_stock_product_list != null && not_stock_product_list.IsArray) {
								// Starts with the generic message so an empty array still shows
								// it; the loop below replaces it with one entry per product.
								string not_stock_product_text = null;
								if (LanguageCore.Instance.Language.language == "Chinese") {
									not_stock_product_text = "当前购买的商品暂无库存";
								} else {
									not_stock_product_text = "The current purchase of goods no inventory";
								}
								for(int i = 0; i<not_stock_product_list.Count;i++) {
									// The text is cleared only on the first pass, so products are
									// concatenated without separators: items A and B in English
									// give "[No Inventory]A[No Inventory]B".
									if (i == 0) not_stock_product_text = string.Empty;
									if (LanguageCore.Instance.Language.language == "Chinese") {
										not_stock_product_text +=  "【暂无库存】" + not_stock_product_list[i];
									} else {
										not_stock_product_text +=  "[No Inventory]" + not_stock_product_list[i];
									}
								}
								MainManager.Instance.mainUIManager.reqNoticeBox(not_stock_product_text,3f);
								IsSubmit = true;
								pusherController.stopPusherConnect ();
							} else {
								if (LanguageCore.Instance.Language.language == "Chinese") {
									MainManager.Instance.mainUIManager.reqNoticeBox ("当前购买的商品暂无库存", 3f);
								} else {
									MainManager.Instance.mainUIManager.reqNoticeBox ("The current purchase of goods no inventory", 3f);
								}
								IsSubmit = true;
								pusherController.stopPusherConnect ();
							}
						}

						// Set for every non-success code, including not_stock, where it was
						// already set above.
						IsSubmit = true;
						if (ReqLoadState != null) ReqLoadState.gameObject.SetActive (false);
						return;
					}
					// The token is compared only when the key is present and non-null; on a
					// mismatch, machine_login_time is read and passed on, and the panel closes
					// before any order data is used.
					if(((IDictionary)jsonData).Contains("machine_verify_token") && jsonData["machine_verify_token"] != null && jsonData["machine_verify_token"].ToString() != MainManager.Instance.machine_verify_token)
					{
						IsSubmit = true;
						MainManager.Instance.mainUIManager.MachineVerifyToken(jsonData["machine_login_time"].ToString());
						IsStopPusherConnect = true;
						CloseOrderPanel ();
						return;
					}
					// The order panel is closed before the payment panels open, so if order_id
					// fails validation below, nothing is left on screen.
					CloseOrderPanel ();
					ReqLoadState.gameObject.SetActive (false);
					//订单获取成功
					string qrcode = null;
					string order_id = null;
					string trade_no = null;

					//验证参数是否有效
					if (jsonData["qrcode"] != null) {
						qrcode = jsonData["qrcode"].ToString ();
					}
					if (jsonData["order_id"] != null) {
						order_id = jsonData["order_id"].ToString ();
					}
					if (((IDictionary)jsonData).Contains("trade_no") && jsonData["trade_no"] != null) {
						trade_no = jsonData["trade_no"].ToString ();
					} else {
						// A missing or null trade_no is stored as "-1" rather than null.
						trade_no = "-1";
					}
					if (((IDictionary)jsonData).Contains("apple_pay_url") && jsonData ["apple_pay_url"] != null) {
						apple_pay_url = jsonData ["apple_pay_url"].ToString ();
					}

					// SCANCODE_PAYMENT fetches Alipay and WeChat Pay images from vendor endpoints;
					// every other template goes through getWechatQrcode. Both branches reject an
					// order_id that is null, empty or the text "null" in any letter case.
					if (current_QrcodeTemplate == QrcodeTemplateTypeMananger.SCANCODE_PAYMENT) {
						if (order_id != null && order_id != string.Empty && string.Compare (order_id, "null", StringComparison.OrdinalIgnoreCase) != 0) {
							OrderID = order_id;
							TradeNo = trade_no;

							if (jsonData ["event"] != null) {
								// This prefixed event is set only on this branch; getWechatQrcode
								// overwrites pusher_event with the event from its own reply.
								pusher_event = "TARSIER_TRUE" + jsonData["event"].ToString();
							}

							//打开订单面板
							ScanPanel.SetActive (true);

							//显示立即支付
							//取出所有面板
							OrderScanPanel.SetActive(false);
							// All six payment panels are switched off first, so exactly one
							// template's panel ends up active.
							OrderScanPanel_Template2.SetActive(false);
							ImmediatePayScanPanel.SetActive(false);
							ImmediatePayScanPanel_Template2.SetActive(false);
							WechatPayScanPanel.SetActive (false);
							WechatPayScanPanel_Template2.SetActive (false);

							//传统二维码
							if(!hasApplePay) {
								// QrcodeTexture is shown on each image until the coroutines
								// started below overwrite the same RawImages with downloaded
								// textures.
								ImmediatePayScanPanel.SetActive(true);
								ImmediatePayScanPanel_Template2.SetActive(false);
								if(ImmediatealipayQrcodeRawImage != null) {
									ImmediatealipayQrcodeRawImage.texture = QrcodeTexture;
								}
								if(ImmediatewxpayQrcodeRawImage != null) {
									ImmediatewxpayQrcodeRawImage.texture = QrcodeTexture;
								}
								if(cancelImmediatePayQrcodeText != null) {
									if(LanguageCore.Instance.Language.language == "Chinese") {
										cancelImmediatePayQrcodeText.text = "关闭";
									} else {
										cancelImmediatePayQrcodeText.text = "Close";
									}
								}
							}else{
								// Template2 has a third image for Apple Pay alongside Alipay and
								// WeChat Pay.
								ImmediatePayScanPanel.SetActive(false);
								ImmediatePayScanPanel_Template2.SetActive(true);
								if(ImmediatealipayQrcodeRawImage_Template2 != null) {
									ImmediatealipayQrcodeRawImage_Template2.texture = QrcodeTexture;
								}
								if(ImmediatewxpayQrcodeRawImage_Template2 != null) {
									ImmediatewxpayQrcodeRawImage_Template2.texture = QrcodeTexture;
								}
								if(ImmediateApplePayQrcodeRawImage_Template2 != null) {
									ImmediateApplePayQrcodeRawImage_Template2.texture = QrcodeTexture;
								}
								if(cancelImmediatePayQrcodeText_Template2 != null) {
									if(LanguageCore.Instance.Language.language == "Chinese") {
										cancelImmediatePayQrcodeText_Template2.text = "关闭";
									} else {
										cancelImmediatePayQrcodeText_Template2.text = "Close";
									}
								}
							}

							WechatPayScanPanel.SetActive (false);
							WechatPayScanPanel_Template2.SetActive (false);

							//开启协程
							StartCoroutine(ImmediatePaymentForAlipayQrcode(order_id,current_QrcodeTemplate));
							// The Alipay and WeChat Pay requests run at the same time, and each
							// retries on its own budget.
							StartCoroutine(ImmediatePaymentForWXPayQrcode(order_id,current_QrcodeTemplate));

							//生成苹果支付二维码
							if (hasApplePay && !String.IsNullOrEmpty (apple_pay_url) && string.Compare (qrcode, "null", StringComparison.OrdinalIgnoreCase) != 0) {
								// Only a qrcode equal to "null" in some letter case blocks this; a
								// qrcode that was never set (null) passes the Compare check.
								MakeApplePayQrcode (apple_pay_url, delegate(Texture2D applePayTexture2D) {
									ImmediateApplePayQrcodeRawImage_Template2.texture = applePayTexture2D;
								});
							}
						}
					} else {
						if (order_id != null && order_id != string.Empty && string.Compare (order_id, "null", StringComparison.OrdinalIgnoreCase) != 0) {
							OrderID = order_id;
							TradeNo = trade_no;

							//打开订单面板
							ScanPanel.SetActive (true);

							//取出所有面板
							OrderScanPanel.SetActive(false);
							OrderScanPanel_Template2.SetActive(false);
							ImmediatePayScanPanel.SetActive(false);
							ImmediatePayScanPanel_Template2.SetActive(false);
							WechatPayScanPanel.SetActive (false);
							WechatPayScanPanel_Template2.SetActive (false);

							//珍珥机型 直接使用微信二维码支付
							if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B) {
								OrderScanPanel.SetActive(false);//不显示微信面板
								OrderScanPanel_Template2.SetActive(false);
								//传统二维码
								if(!hasApplePay) {
									WechatPayScanPanel.SetActive (true);
									WechatPayScanPanel_Template2.SetActive (false);
									if (cancelWechatPayQrcodeText != null) {
										if(LanguageCore.Instance.Language.language == "Chinese") {
											cancelWechatPayQrcodeText.text = "关闭";
										} else {
											cancelWechatPayQrcodeText.text = "Close";
										}
									}
									if (WechatPayQrcodeRawImage != null) {
										WechatPayQrcodeRawImage.texture = QrcodeTexture;
									}
								}else{
									WechatPayScanPanel.SetActive (false);
									WechatPayScanPanel_Template2.SetActive (true);
									if (cancelWechatPayQrcodeText_Template2 != null) {
										if(LanguageCore.Instance.Language.language == "Chinese") {
											cancelWechatPayQrcodeText_Template2.text = "关闭";
										} else {
											cancelWechatPayQrcodeText_Template2.text = "Close";
										}
									}
									if (WechatPayQrcodeRawImage_Template2 != null) {
										WechatPayQrcodeRawImage_Template2.texture = QrcodeTexture;
									}
									// The Apple Pay image also starts with QrcodeTexture until
									// getWechatQrcode builds the real Apple Pay code.
									if (ApplePayQrcodeRawImage_Template2 != null) {
										ApplePayQrcodeRawImage_Template2.texture = QrcodeTexture;
									}
								}
							} else {
								//传统二维码
								if(!hasApplePay) {
									OrderScanPanel.SetActive (true);
									if (QrcodeRawImage1 != null) {
										QrcodeRawImage1.texture = QrcodeTexture;
									}
									if (QrcodeRawImage2 != null) {
										QrcodeRawImage2.texture = QrcodeTexture;
									}
									// Clears any failure message left from an earlier order.
									if (Wechat_Error != null) {
										Wechat_Error.text = string.Empty;
									}
								}else{
									//Template2 Applepay需求的二维码
									OrderScanPanel_Template2.SetActive (true);
									if (QrcodeRawImage1_Template2 != null) {
										QrcodeRawImage1_Template2.texture = QrcodeTexture;
									}
									if (QrcodeRawImage2_Template2 != null) {
										QrcodeRawImage2_Template2.texture = QrcodeTexture;
									}
									if (QrcodeRawImage3_Template2 != null) {
										QrcodeRawImage3_Template2.texture = QrcodeTexture;
									}
									if (Wechat_Error_Template2 != null) {
										Wechat_Error_Template2.text = string.Empty;
									}
								}
								WechatPayScanPanel.SetActive (false);
								WechatPayScanPanel_Template2.SetActive (false);
							}
							
							// qrcode is carried along so the platform code can be built once the
							// reply's event is known.
							StartCoroutine(getWechatQrcode(order_id, qrcode,current_QrcodeTemplate));
						}
					}
				}
			}
			catch (Exception ex) {
				// Any parse or UI failure is logged and the order can be placed again. If it happens after CloseOrderPanel, the
				// scan panel may stay closed.
				Debug.Log(ex.ToString());
				// Resetting IsSubmit and hiding the loader matches the non-success path above.
				IsSubmit = true;
				if (ReqLoadState != null) ReqLoadState.gameObject.SetActive (false);
			}
		}
	}
	
	//即时申请现金支付二维码
	private IEnumerator ImmediatePaymentForAlipayQrcode(string order_id,QrcodeTemplateTypeMananger current_QrcodeTemplate,int reqTime = 10) {
		// Posts order_id and uses the response body directly as a texture. With the default
		// reqTime of 10, at most ten requests are made; after the last failure only a log line is
		// written.
		WWWForm form = new WWWForm ();
		form.AddField ("order_id", order_id);
		
		WWW www = new WWW (ConstManager.Url_vendor_getalipayqrcode,form);
		
		yield return www;
		if (www.isDone) {
			if(www.error == null) {
				// hasApplePay is read when the response arrives, not when the request was started.
				if(!hasApplePay) {
					if(ImmediatealipayQrcodeRawImage != null) {
						ImmediatealipayQrcodeRawImage.texture = www.texture;
					}
				}else{
					if(ImmediatealipayQrcodeRawImage_Template2 != null) {
						ImmediatealipayQrcodeRawImage_Template2.texture = www.texture;
					}
				}
				www.Dispose ();
			} else {
				// Example: the first failure turns 10 into 9 and starts a new request; the tenth
				// failure reaches 0 and stops.
				reqTime--;
				if(reqTime > 0) {
					StartCoroutine(ImmediatePaymentForAlipayQrcode(order_id,current_QrcodeTemplate,reqTime));
				} else {
					Debug.Log("获取二维码失败" + www.error);
				}
				www.Dispose ();
			}
		}
	}
	/// <summary>
	/// Same flow as the Alipay request, but for the WeChat Pay endpoint and its images.
	/// </summary>
	private IEnumerator ImmediatePaymentForWXPayQrcode(string order_id,QrcodeTemplateTypeMananger current_QrcodeTemplate,int reqTime = 10) {
		WWWForm form = new WWWForm ();
		form.AddField ("order_id", order_id);
		
		WWW www = new WWW (ConstManager.Url_vendor_getwxpayqrcode,form);
		
		yield return www;
		if (www.isDone) {
			if(www.error == null) {
				if(!hasApplePay) {
					if(ImmediatewxpayQrcodeRawImage != null) {
						ImmediatewxpayQrcodeRawImage.texture = www.texture;
					}
				}else{
					if(ImmediatewxpayQrcodeRawImage_Template2 != null) {
						ImmediatewxpayQrcodeRawImage_Template2.texture = www.texture;
					}
				}
				www.Dispose ();
			} else {
				reqTime--;
				if(reqTime > 0) {
					StartCoroutine(ImmediatePaymentForWXPayQrcode(order_id,current_QrcodeTemplate,reqTime));
				} else {
					Debug.Log("获取二维码失败" + www.error);
				}
				www.Dispose ();
			}
		}
	}

	//获取微信支付订单二维码
	private IEnumerator getWechatQrcode(string order_id, string qrcode,QrcodeTemplateTypeMananger current_QrcodeTemplate, int reqTime = 10) {
		// Posts order_id and expects JSON. Success needs error equal to "0" and a usable url; that
		// url is downloaded as an image, and the reply's event becomes pusher_event.
		WWWForm form = new WWWForm ();
		form.AddField ("order_id", order_id);

		WWW www = new WWW (ConstManager.Url_getwechatqrcode,form);

		yield return www;
		if (www.isDone) {
			if(www.error == null) {
				try {
					JsonData jsonData = JsonMapper.ToObject(www.text);
					if (((IDictionary)jsonData).Contains("error")) {
						// If error is present but not "0", the else branch reports the server
						// message; if error is missing, nothing is shown.
						if (jsonData["error"]!= null && jsonData["error"].ToString() == "0") {
              // A url that is blank after trimming, or that is "null" in any case, leaves the
              // images untouched without an error message.
              if (jsonData["url"] != null && jsonData["url"].ToString().Trim() != string.Empty && string.Compare(jsonData["url"].ToString(),"null", StringComparison.OrdinalIgnoreCase) != 0) {
                //设置对应的推送通道
                pusher_event = jsonData["event"].ToString();
                //原生推送没有logos通道这里针对珍珥做特殊处理
                if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B) {
                  //请求微信支付二维码
                  StartCoroutine (reqDownloadVendorWechatImage(jsonData["url"].ToString()));
                  // Same Apple Pay guard as in SubmitOrderCallback, here applied to the WeChat Pay
                  // Template2 panel.
                  if (hasApplePay && !String.IsNullOrEmpty (apple_pay_url) && string.Compare (qrcode, "null", StringComparison.OrdinalIgnoreCase) != 0) {
                    MakeApplePayQrcode (apple_pay_url, delegate(Texture2D applePayTexture2D) {
                      ApplePayQrcodeRawImage_Template2.texture = applePayTexture2D;
                    });
                  }
                }else {
                  //下载订单微信二维码
                  StartCoroutine(reqDownloadOrderWechatImage(jsonData["url"].ToString()));

                  //加载平台二维码
                  if (qrcode != null && qrcode != string.Empty && string.Compare(qrcode,"null", StringComparison.OrdinalIgnoreCase) != 0) {
                    // The platform code joins qrcode and the event with a dash: qrcode "ABC" and
                    // event "E1" encode "ABC-E1".
                    MakePadQrcode(qrcode + "-" + pusher_event);
                  }

                  if (!hasApplePay) {
                    if (Wechat_Error != null) {
                      Wechat_Error.text = string.Empty;
                    }
                  }else {
                    //生成苹果支付二维码
                    if (!String.IsNullOrEmpty (apple_pay_url) && string.Compare (qrcode, "null", StringComparison.OrdinalIgnoreCase) != 0) {
                      MakeApplePayQrcode (apple_pay_url, delegate(Texture2D applePayTexture2D) {
                        // In this path the Apple Pay code goes to the third image of the order
                        // scan Template2 panel.
                        QrcodeRawImage3_Template2.texture = applePayTexture2D;
                      });
                    }
                    if (Wechat_Error_Template2 != null) {
                      Wechat_Error_Template2.text = string.Empty;
                    }
                  }
                }
                
							} 
						} else {
							// The error value and message are printed for every failure; only the
							// systems below also show the message on screen.
							print(jsonData["error"].ToString());
							print(jsonData["message"].ToString());

							//如果是上下机柜同时请求API时返回的信息并非code
							if (MainManager.Instance.MainSystem == SystemTypeManager.MTX || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE) {
								// Only MTX and ONE_MACHINE put the server's message on the error
								// label; other systems leave it unchanged.
								if (!hasApplePay) {
									if (Wechat_Error != null) {
										Wechat_Error.text = jsonData["message"].ToString() + string.Empty;
									}
								}else{
									if (Wechat_Error_Template2 != null) {
										Wechat_Error_Template2.text = jsonData["message"].ToString() + string.Empty;
									}
								}
							}
						}
					}
				}catch (Exception ex) {
					Debug.Log(ex.ToString());
					// A malformed reply shows the generic failure text instead of the server
					// message.
					ShowQrcodeError();
				}
				www.Dispose ();
			} else {
				Debug.Log(www.error);
				www.Dispose();

				// Network failures retry as in the other requests; when attempts run out, only
				// SCANCODE_PAYMENT shows the failure text.
				reqTime--;
				if(reqTime > 0) {
					StartCoroutine(getWechatQrcode(order_id,qrcode,current_QrcodeTemplate,reqTime));
				} else if (current_QrcodeTemplate == QrcodeTemplateTypeMananger.SCANCODE_PAYMENT) {
					ShowQrcodeError();
				}
			}
		}
	}
	
	// Shows the failed-QR-code message on the label of the template in use. Chinese uses a larger
	// font than the longer English sentence, which is set at 15 so it fits the same label.
	private void ShowQrcodeError() {
		// Picks the label of whichever template hasApplePay selects, so the message lands on the
		// visible panel.
		Text label = hasApplePay ? Wechat_Error_Template2 : Wechat_Error;
		if (label != null) {
			if (LanguageCore.Instance.Language.language == "Chinese") {
				label.text = "订单二维码获取失败";
				label.fontSize = 27;
			} else {
				label.text = "Sorry,your request for the order QR code is failed";
				label.fontSize = 15;
			}
		}
	}

	//加载微信支付二维码
	private IEnumerator reqDownloadVendorWechatImage(string url,int reqTime = 10) {
		// Downloads the WeChat Pay image straight from url, as used on TARSIER machines. Success
		// also starts the close countdown; when attempts run out, nothing is shown.
		WWW www = new WWW (url);
		
		yield return www;
		if (www.isDone) {
			if(www.error == null) {
				if(!hasApplePay) {
					if(WechatPayQrcodeRawImage != null) {
						WechatPayQrcodeRawImage.texture = www.texture;
					}
				}else{
					if(WechatPayQrcodeRawImage_Template2 != null) {
						WechatPayQrcodeRawImage_Template2.texture = www.texture;
					}
				}
				// Starts a countdown under the key "PusherScan" from downtimeWechatPayQrcode. Each
				// tick puts the remaining value on the close button, for example "Close (30s)",
				// and the end callback closes the panel.
				MainManager.Instance.resourceManager.reqDownTimeForKey("PusherScan",downtimeWechatPayQrcode,
				                                                       (int downtime) => {
					if(!hasApplePay) {
						if(cancelWechatPayQrcodeText != null) {
							if(LanguageCore.Instance.Language.language == "Chinese") {
								cancelWechatPayQrcodeText.text = "关闭 (" + downtime +"s)";
							} else {
								cancelWechatPayQrcodeText.text = "Close (" + downtime +"s)";
							}
						}
					}else{
						if(cancelWechatPayQrcodeText_Template2 != null) {
							if(LanguageCore.Instance.Language.language == "Chinese") {
								cancelWechatPayQrcodeText_Template2.text = "关闭 (" + downtime +"s)";
							} else {
								cancelWechatPayQrcodeText_Template2.text = "Close (" + downtime +"s)";
							}
						}
					}
				},
				                                                       () => {
					// CloseScanPanel clears the same "PusherScan" key, so closing by hand and the
					// countdown running out end the session the same way.
					CloseScanPanel();
				},1f
				);
				www.Dispose ();
			} else {
				Debug.Log(www.error);
				www.Dispose();
				
				reqTime--;
				if(reqTime > 0) {
					StartCoroutine(reqDownloadVendorWechatImage(url,reqTime));
				}
			}
		}
	}
	
	//下载微信订单二维码
	private IEnumerator reqDownloadOrderWechatImage(string url, int reqTime = 10) {

		// Downloads the order's WeChat code into the first image of the order scan panel; when all
		// attempts fail, the failure text is shown.
		WWW www = new WWW (url);

		yield return www;

		if (www.isDone) {

			if(www.error == null) {
				if(!hasApplePay) {
					if(QrcodeRawImage1 != null) {
						QrcodeRawImage1.texture = www.texture;
					}
				}else{
					if(QrcodeRawImage1_Template2 != null) {
						QrcodeRawImage1_Template2.texture = www.texture;
					}
				}
				www.Dispose ();
			} else {
				Debug.Log(www.error);
				www.Dispose();

				reqTime--;
				if(reqTime > 0) {
					StartCoroutine(reqDownloadOrderWechatImage(url,reqTime));
				} else {
					ShowQrcodeError();
				}
			}
		}
	}

	/// <summary>
	/// Ends the payment session: it stops the countdown and the pusher connection, resets IsSubmit
	/// and hides the loader before hiding the panel.
	/// </summary>
	public void CloseScanPanel() {
		MainManager.Instance.resourceManager.clearDownTime ("PusherScan");
		IsSubmit = true;
		ReqLoadState.gameObject.SetActive (false);
		pusherController.stopPusherConnect ();
		if (ScanPanel != null) {
			ScanPanel.SetActive(false);
		}
	}

	//生成平台二维码
	private void MakePadQrcode(string qrcode) {
    if (qrcode != null && qrcode != string.Empty && string.Compare(qrcode,"null", StringComparison.OrdinalIgnoreCase) != 0) {
      // Encodes the text with ZXing as a 560×560 QR code, with error correction L and a margin of
      // 2, then paints each matrix cell as one black or white pixel.
      Texture2D encoded = new Texture2D (560, 560);
      Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
      hints.Add(EncodeHintType.ERROR_CORRECTION,ZXing.QrCode.Internal.ErrorCorrectionLevel.L);                                                           
      hints.Add(EncodeHintType.MARGIN, 2);
      ZXing.Common.BitMatrix byteMatrix = new ZXing.MultiFormatWriter().encode(qrcode,ZXing.BarcodeFormat.QR_CODE,560,560,hints);

      int width = byteMatrix .Width;

      // Both loops use Width because the matrix was requested square, so width equals height.
      for (int i = byteMatrix.Width, j = 0; j < i; j++) {
        for (int k = 0; k < width; k++) {
          if (byteMatrix[j, k]) {
            encoded.SetPixel (k, j, UnityEngine.Color.black);
          } else {
            encoded.SetPixel (k, j, UnityEngine.Color.white);
          }
        }
      }

      // Apply uploads the SetPixel changes; without it the RawImage would not show the painted
      // pixels.
      encoded.Apply ();
      if (!hasApplePay) {
        if (QrcodeRawImage2 != null) {
          QrcodeRawImage2.texture = encoded;
        }
      } else {
        if (QrcodeRawImage2_Template2 != null) {
          QrcodeRawImage2_Template2.texture = encoded;
        }
      }
		}
	}
	//生成applePay二维码
	private void MakeApplePayQrcode(string qrcode,Action<Texture2D> callback) {
    // Encodes the same way as MakePadQrcode but hands the texture to callback. An invalid string
    // passes null instead; callers here check IsNullOrEmpty first, so this only happens when the
    // text is "null".
    if (qrcode != null && qrcode != string.Empty && string.Compare(qrcode,"null", StringComparison.OrdinalIgnoreCase) != 0) {
      Texture2D encoded = new Texture2D (560, 560);
      Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
      hints.Add(EncodeHintType.ERROR_CORRECTION,ZXing.QrCode.Internal.ErrorCorrectionLevel.L);                                                           
      hints.Add(EncodeHintType.MARGIN, 2);
      ZXing.Common.BitMatrix byteMatrix = new ZXing.MultiFormatWriter().encode(qrcode,ZXing.BarcodeFormat.QR_CODE,560,560,hints);

      int width = byteMatrix .Width;

      for (int i = byteMatrix.Width, j = 0; j < i; j++) {
        for (int k = 0; k < width; k++) {
          if (byteMatrix[j, k]) {
            encoded.SetPixel (k, j, UnityEngine.Color.black);
          } else {
            encoded.SetPixel (k, j, UnityEngine.Color.white);
          }
        }
      }
      encoded.Apply ();
      if (callback != null) {
        callback(encoded);
      }
    } else {
			if (callback != null) {
				callback(null);
			}
		}
	}
}
