/*
 * Holds the names, paths, addresses and numbers that the rest of the program shares: scene object
 * and camera names, element names and slash-separated child paths for a sign-in page and a paged
 * replenishment page, web endpoint addresses, and a few numeric settings. Nothing here runs logic.
 * Other code reads these members by type name. Const members are fixed when compiled, static
 * readonly ones are set once when the type initializes, and the plain static URL fields can still
 * be reassigned while running.
 */
using UnityEngine;

/// <summary>
/// Being static, the class cannot be instantiated or subclassed, so every member is reached as
/// ConstManager.Name.
/// </summary>
public static class ConstManager
{
  #region 公共    
  /// <summary>
  /// These name fields are static readonly: they are set once at type initialization and read at
  /// runtime, so changing a value here takes effect without rebuilding the code that refers to it.
  /// </summary>
  public static readonly string PanxTracker = "Tracker";
  public static readonly string CSharpManager = "CSharpManager";
  public static readonly string MainUIManager = "MainUI";
  /// <summary>
  /// Unlike its neighbours this one is const, so its text is copied into each call site when
  /// compiled, and a change needs every referencing assembly rebuilt.
  /// </summary>
  public const string CaptureScreenshotCamera = "CaptureScreenshotCamera";
  public static readonly string Head = "Head";
  public static readonly string Camera01 = "Camera01";
  public static readonly string Camera02 = "Camera02";
  public static readonly string Camera03 = "Camera03";
  public static readonly string Camera04 = "Camera04";

  #endregion
  #region SignIn 登录页面
  /// <summary>
  /// Element names for the sign-in region; as const strings they can also serve as switch cases and
  /// attribute arguments.
  /// </summary>
  public const string CommentBigImage = "BigImage";
  public const string CommentReplyItem = "ReplyItem";
  public const string LoginLogo = "LoginLogo";

  public const string InputField_Account = "InputField_Account";
  public const string InputField_Password = "InputField_Password";
  public const string ReplenishmentError = "ReplenishmentError";

  #endregion
  #region Replenishment 补货页面
  /// <summary>
  /// Paging controls for the replenishment page, whose eight row paths are declared below.
  /// </summary>
  public const string PreviousPage = "PreviousPage";
  public const string NextPage = "NextPage";
  public const string PageNumber = "PageNumber";

  public const string ReqReplenishment = "ReqReplenishment";
  public const string CancelReplenishment = "CancelReplenishment";

  /// <summary>
  /// The eight row paths differ only in the number in parentheses, so adding a row means adding a
  /// matching constant, since nothing here generates them.
  /// </summary>
  public const string ReplenishmentItem1 = "Content/ReplenishmentItem (1)";
  public const string ReplenishmentItem2 = "Content/ReplenishmentItem (2)";
  public const string ReplenishmentItem3 = "Content/ReplenishmentItem (3)";
  public const string ReplenishmentItem4 = "Content/ReplenishmentItem (4)";
  public const string ReplenishmentItem5 = "Content/ReplenishmentItem (5)";
  public const string ReplenishmentItem6 = "Content/ReplenishmentItem (6)";
  public const string ReplenishmentItem7 = "Content/ReplenishmentItem (7)";
  public const string ReplenishmentItem8 = "Content/ReplenishmentItem (8)";

  /// <summary>
  /// From here on the paths have no row prefix, so they read as relative to one row rather than to
  /// the whole page.
  /// </summary>
  public const string SortNumber = "SortNumber/Text";
  public const string AisleName = "AisleName/Text";

  /// <summary>
  /// Each Before/After pair names the same field in two states; every After target ends in Text or
  /// RawImage except the product code, whose After target ends in InputField.
  /// </summary>
  public const string ReplenishmentStatus_Before = "ReplenishmentStatus/Before/RawImage";
  public const string ReplenishmentStatus_After = "ReplenishmentStatus/After/RawImage";

  public const string CommodityThumbnail_Before = "CommodityThumbnail/Before/RawImage";
  public const string CommodityThumbnail_After = "CommodityThumbnail/After/RawImage";

  public const string ProductCode_Before = "ProductCode/Before/Text";
  public const string ProductCode_After = "ProductCode/After/InputField";

  public const string ProductPrice_Before = "ProductPrice/Before/Text";
  public const string ProductPrice_After = "ProductPrice/After/Text";

  public const string ReplenishmentNumber_Before = "ReplenishmentNumber/Before/Text";
  public const string ReplenishmentNumber_After = "ReplenishmentNumber/After/Text";
  /// <summary>
  /// The sub and add buttons sit under the After branch of the replenishment number, beside its
  /// After text.
  /// </summary>
  public const string SubReplenishmentNumber = "ReplenishmentNumber/After/SubButton";
  public const string AddReplenishmentNumber = "ReplenishmentNumber/After/AddButton";

  public const string ReplenishmentCount = "ReplenishmentCount/Text";
  public const string ReplenishmentSure = "ReplenishmentSure/Toggle";
  #endregion

  /// <summary>
  /// The URL fields are plain static, neither const nor readonly, so any code may reassign them at
  /// runtime; all of them use plain http.
  /// </summary>
  public static string Url_MachineLogin = "http://api.eyewear-shop.example/api/v1/machinelogin";
  public static string Url_GetResourcesType = "http://api.eyewear-shop.example/api/v2/getresources";
  public static string Url_GetQueryResources_querysunglass = "http://api.eyewear-shop.example/api/v2/querysunglass";

  /// <summary>
  /// The three vendor glasses queries share one path and differ only in the last segment, unlike
  /// the other vendor queries, which each have their own named path.
  /// </summary>
  public static string Url_GetQueryResources_vendor_querysunglass = "http://api.eyewear-shop.example/api/v2/vendor/queryglasses/1";

  public static string Url_GetQueryResources_querymyopicglasses = "http://api.eyewear-shop.example/api/v2/querymyopicglasses";

  public static string Url_GetQueryResources_vendor_querymyopicglasses = "http://api.eyewear-shop.example/api/v2/vendor/queryglasses/0";



  public static string Url_GetQueryResources_queryfunctionglasses = "http://api.eyewear-shop.example/api/v2/queryfunctionglasses";

  public static string Url_GetQueryResources_vendor_queryfunctionglasses = "http://api.eyewear-shop.example/api/v2/vendor/queryglasses/2";

  public static string Url_GetQueryResources_querytransparentglasses = "http://api.eyewear-shop.example/api/v2/querytransparentglasses";

  public static string Url_GetQueryResources_vendor_querytransparentglasses = "http://api.eyewear-shop.example/api/v2/vendor/querytransparentglasses";



  public static string Url_GetQueryResources_querybeautyglasses = "http://api.eyewear-shop.example/api/v2/querybeautyglasses";

  public static string Url_GetQueryResources_vendor_querybeautyglasses = "http://api.eyewear-shop.example/api/v2/vendor/querybeautyglasses";

  public static string Url_GetQueryResources_querylens = "http://api.eyewear-shop.example/api/v2/querylens";

  public static string Url_GetQueryResources_vendor_querylens = "http://api.eyewear-shop.example/api/v2/vendor/querylens";

  public static string Url_GetQueryResources_querynursing = "http://api.eyewear-shop.example/api/v2/querynursing";

  public static string Url_GetQueryResources_vendor_querynursing = "http://api.eyewear-shop.example/api/v2/vendor/querynursing";

  public static string Url_query_filterlensforglasses = "http://api.eyewear-shop.example/api/v1/filterlensforglasses";
  public static string Url_query_getproductcomment = "http://api.eyewear-shop.example/api/v1/getproductcomment";

  public static string Url_getqrcodefororder = "http://api.eyewear-shop.example/api/v2/getqrcodefororder";

  public static string Url_getwechatqrcode = "http://wechat.eyewear-shop.example/wechat/api/v1/order/preorder/qrcode";
  public static string Url_vendor_getalipayqrcode = "http://api.eyewear-shop.example/api/v1/vendor/alipay";
  public static string Url_vendor_getwxpayqrcode = "http://api.eyewear-shop.example/api/v1/vendor/wxpay";
  public static string Url_checkversion = "http://api.eyewear-shop.example/api/v1/checkversion";

  public static string Url_replenishment_login = "http://api.eyewear-shop.example/api/v1/vendor/replenishment/login";

  public static string Url_replenishment_aisleinfo = "http://api.eyewear-shop.example/api/v1/vendor/aisleinfo";

  public static string Url_replenishment_query_product_for_code = "http://api.eyewear-shop.example/api/v1/vendor/query-product-for-code";

  public static string Url_replenishment_saveaisleinfo = "http://api.eyewear-shop.example/api/v1/vendor/saveaisleinfo";

  public static string Url_vendor_logout = "http://api.eyewear-shop.example/api/v1/vendor/logout";

  /// <summary>
  /// This address and the pos address end with a slash, so text joined onto them becomes a further
  /// path segment.
  /// </summary>
  public static string Url_shipment_status = "http://api.eyewear-shop.example/api/v1/vendor/shipment/";
  public static string Url_pay_result_data = "http://api.eyewear-shop.example/api/v1/vendor/pay-result-data";
  public static string Url_pos_status = "http://api.eyewear-shop.example/api/v1/vendor/pos/";

  public static string Url_save_tryon_model_count = "http://api.eyewear-shop.example/api/v1/save-try-on-count";

  public static string Url_collocationMonomer_productDetails = "http://api.eyewear-shop.example/api/v1/product-details";
  public static string Url_shareImage = "http://www.eyewear-shop.example/wechat/image-share-qrcode";
  #region 数据
  /// <summary>
  /// The numeric settings are const, so their values are inlined at every use; what each number
  /// stands for is set by the code that reads it.
  /// </summary>
  public const int end_index = 12;
  public const int comment_countIndex = 10;
  public const float captureScale = 240f;
  #endregion



}
