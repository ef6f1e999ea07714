/*
 * The kiosk's requests to the shop server (a component on the CSharpManager object, reached as
 * MainManager.Instance.dataBaseInteractiveManager). Every request is a WWWForm POST to the
 * ConstManager.Url_* its name matches, in the style of AccountManager and CommentMainManager, and
 * every answer goes to the parser or callback the callers wrote for it. The answers' JSON shapes
 * are the ones those parsers read.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LitJson;

/// <summary>
/// 数据库交互管理：向后台请求数据，把回答交给对应的解析方法或回调。
/// </summary>
public class DataBaseInteractiveManager : MonoBehaviour
{
    #region 下拉选项数据
    // 没有回答携带这些值的时候保持为空，DropdownOptionValueManager 使用 Resources/luminosity.xml
    public List<string> DSArray = new List<string>();                   //球镜
    public List<string> PDArray = new List<string>();                   //瞳距
    public List<string> SGArray = new List<string>();                   //柱镜
    public List<string> ZWArray = new List<string>();                   //轴位
    public List<string> FaceWidthArray = new List<string>();            //脸宽
    public List<string> GlassesLegsLengthArray = new List<string>();    //镜腿长
    public List<string> NasalSpacingArray = new List<string>();         //鼻间距
    public List<string> mpdArray = new List<string>();
    public List<string> mpvArray = new List<string>();
    public List<string> pvArray = new List<string>();
    public List<string> cvArray = new List<string>();
    public List<string> ccArray = new List<string>();
    public List<string> nlArray = new List<string>();
    public List<string> strabismusArray = new List<string>();
    public List<string> pmsArray = new List<string>();
    #endregion

    [HideInInspector]
    public bool IsReqWWW = false;                           //商品请求进行中
    [HideInInspector]
    public int reqReplenishmentData_start_index = 0;        //补货数据起始下标
    [HideInInspector]
    public int reqReplenishmentData_end_index = 8;          //补货数据每页数量

    private int reqSerial = 0;                              //最新一次商品请求的序号
    private ICommodityFilter reqFilter;                     //进行中的商品请求的筛选器
    private int reqStartIndex;                              //进行中的商品请求的起始下标

    /// <summary>
    /// 以前在这台机器上登录过（保存了账号）
    /// </summary>
    public bool queryOldApplication()
    {
        return PlayerPrefs.GetString("Account", string.Empty).Trim() != string.Empty;
    }

    #region 资源类型
    /// <summary>
    /// 请求筛选分类（品牌、材质、价格……），失败时最多请求 reqTime 次
    /// </summary>
    public IEnumerator RequestGetResourcesType(int reqTime)
    {
        for (int i = 0; i < reqTime; i++)
        {
            WWW www = new WWW(ConstManager.Url_GetResourcesType, NewForm());
            yield return www;
            if (www.error == null)
            {
                try
                {
                    JsonData jd = JsonMapper.ToObject(www.text);
                    if (((IDictionary)jd).Contains("result_code") && jd["result_code"].ToString() == "getResources_success")
                    {
                        MainManager.Instance.ClassificationMananger = JsonMapper.ToObject<ResourcesClassificationManager>(www.text);
                    }
                    else
                    {
                        Debug.Log("资源类型请求失败：" + www.text);
                    }
                }
                catch (Exception e)
                {
                    Debug.Log(e.ToString());
                }
                www.Dispose();
                yield break;
            }
            Debug.Log("资源类型请求失败：" + www.error);
            www.Dispose();
        }
    }
    #endregion

    #region 商品
    /// <summary>
    /// 请求当前分类的下一页商品（从筛选器的 start_index 开始，每页 ConstManager.end_index 个）。
    /// 同一筛选器的同一页正在请求中或者已经全部加载时不请求。
    /// </summary>
    public IEnumerator RequestProductResources()
    {
        bool vendor = MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B;
        MainUIManager ui = MainManager.Instance.mainUIManager;
        CommodityFilterTypeMananger filterType;
        string url;
        Action<JsonData> parser;
        switch (MainManager.Instance.classification_commodityEntityType)
        {
            case ClassificationTypeManager.GlassesType0:
                filterType = CommodityFilterTypeMananger.Filter_Myopiaglasses;
                url = vendor ? ConstManager.Url_GetQueryResources_vendor_querymyopicglasses : ConstManager.Url_GetQueryResources_querymyopicglasses;
                parser = ui.CommodityFilter_Myopiaglasses;
                break;
            case ClassificationTypeManager.GlassesType1:
                filterType = CommodityFilterTypeMananger.Filter_Sunglasses;
                url = vendor ? ConstManager.Url_GetQueryResources_vendor_querysunglass : ConstManager.Url_GetQueryResources_querysunglass;
                parser = ui.QueryProductResource_Sunglasses;
                break;
            case ClassificationTypeManager.GlassesType2:
                filterType = CommodityFilterTypeMananger.Filter_Functionalglasses;
                url = vendor ? ConstManager.Url_GetQueryResources_vendor_queryfunctionglasses : ConstManager.Url_GetQueryResources_queryfunctionglasses;
                parser = ui.CommodityFilter_Functionalglasses;
                break;
            case ClassificationTypeManager.TransparentContactLenses:
                filterType = CommodityFilterTypeMananger.Filter_Transparentglasses;
                url = vendor ? ConstManager.Url_GetQueryResources_vendor_querytransparentglasses : ConstManager.Url_GetQueryResources_querytransparentglasses;
                parser = ui.CommodityFilter_Transparentglasses;
                break;
            case ClassificationTypeManager.BeautyContactLenses:
                filterType = CommodityFilterTypeMananger.Filter_Beautyglasses;
                url = vendor ? ConstManager.Url_GetQueryResources_vendor_querybeautyglasses : ConstManager.Url_GetQueryResources_querybeautyglasses;
                parser = ui.CommodityFilter_Beautyglasses;
                break;
            case ClassificationTypeManager.Lens:
                filterType = CommodityFilterTypeMananger.Filter_Lens;
                url = vendor ? ConstManager.Url_GetQueryResources_vendor_querylens : ConstManager.Url_GetQueryResources_querylens;
                parser = ui.CommodityFilter_Lens;
                break;
            case ClassificationTypeManager.NursingSupplies:
                filterType = CommodityFilterTypeMananger.Filter_Nursing;
                url = vendor ? ConstManager.Url_GetQueryResources_vendor_querynursing : ConstManager.Url_GetQueryResources_querynursing;
                parser = ui.CommodityFilter_Nursing;
                break;
            default:
                yield break;
        }
        ICommodityFilter filter;
        if (!MainManager.Instance.CommodityFilter.TryGetValue(filterType, out filter) || filter == null)
        {
            yield break;
        }
        int start_index = filter.start_index;
        if (IsReqWWW && reqFilter == filter && reqStartIndex == start_index)
        {
            yield break;
        }
        if (start_index != 0 && start_index >= filter.filter_count)
        {
            yield break;
        }
        IsReqWWW = true;
        reqFilter = filter;
        reqStartIndex = start_index;
        int serial = ++reqSerial;
        filter.commodityFilterState = CommodityFilterStateMananger.Load_start;

        WWWForm form = NewForm();
        // 筛选条件：每个 List<string> 属性按名字发送，值用逗号连接（"-1" 为不限）
        foreach (PropertyInfo property in filter.GetType().GetProperties())
        {
            List<string> values = property.GetValue(filter, null) as List<string>;
            if (values != null)
            {
                form.AddField(property.Name, string.Join(",", values.ToArray()));
            }
        }
        form.AddField("start_index", start_index);
        form.AddField("end_index", ConstManager.end_index);
        form.AddField("sort_type", MainManager.Instance.CommodityFilter_Sort[0]);
        form.AddField("sort_order", MainManager.Instance.CommodityFilter_Sort[1]);

        WWW www = new WWW(url, form);
        yield return www;
        // 之后又发了商品请求（切换分类、排序、刷新），这个回答作废
        if (serial != reqSerial)
        {
            www.Dispose();
            yield break;
        }
        IsReqWWW = false;
        reqFilter = null;
        ICommodityFilter current;
        if (!MainManager.Instance.CommodityFilter.TryGetValue(filterType, out current) || current != filter || filter.start_index != start_index)
        {
            www.Dispose();
            yield break;
        }
        if (www.error == null)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(www.text);
                if (((IDictionary)jd).Contains("result_code") && jd["result_code"].ToString() == "filter_success")
                {
                    if (((IDictionary)jd).Contains("machine_verify_token") && jd["machine_verify_token"] != null && jd["machine_verify_token"].ToString() != MainManager.Instance.machine_verify_token)
                    {
                        filter.commodityFilterState = CommodityFilterStateMananger.Load_false;
                        ui.MachineVerifyToken(jd["machine_login_time"].ToString());
                    }
                    else
                    {
                        int filter_count = 0;
                        int.TryParse(jd["filter_count"].ToString(), out filter_count);
                        filter.filter_count = filter_count;
                        filter.commodityFilterState = CommodityFilterStateMananger.Load_true;
                        parser(jd["products"]);
                    }
                }
                else
                {
                    filter.commodityFilterState = CommodityFilterStateMananger.Load_false;
                    Debug.Log("商品请求失败：" + www.text);
                }
            }
            catch (Exception e)
            {
                filter.commodityFilterState = CommodityFilterStateMananger.Load_error;
                Debug.Log(e.ToString());
            }
        }
        else
        {
            filter.commodityFilterState = CommodityFilterStateMananger.Load_error;
            Debug.Log("商品请求失败：" + www.error);
        }
        www.Dispose();
    }

    /// <summary>
    /// 请求搭配单品的商品详情，交给 MainUIManager.CommodityFilter_CollocationMonomer
    /// </summary>
    public void reqCollocationMonomerProductDetails(CommodityEntity_CollocationMonomer item)
    {
        WWWForm form = NewForm();
        form.AddField("product_id", item.product_id);
        StartCoroutine(Post(ConstManager.Url_collocationMonomer_productDetails, form, 0, null, (WWW www) =>
        {
            MainManager.Instance.mainUIManager.CommodityFilter_CollocationMonomer(item, Text(www));
        }));
    }
    #endregion

    #region 订单、出货、凭证、退出
    /// <summary>
    /// 提交订单 JSON（OrderManager.reqSubmitOrder 生成的），回答交给 callback
    /// </summary>
    public IEnumerator reqSubmitOrder(string json, QrcodeTemplateTypeMananger qrcodeTemplate, Action<string, QrcodeTemplateTypeMananger> callback)
    {
        WWWForm form = NewForm();
        form.AddField("data", json);
        return Post(ConstManager.Url_getqrcodefororder, form, 0, null, (WWW www) => { callback(Text(www), qrcodeTemplate); });
    }

    /// <summary>
    /// 上报出货状态（1 出货成功，0 失败，15 重试，10 最终失败并退款），回答（失败为 null）交给 callback
    /// </summary>
    public IEnumerator reqShipment(int status, string order_id, string msg, Action<string> callback, int secs)
    {
        WWWForm form = NewForm();
        form.AddField("status", status);
        if (msg != null)
        {
            form.AddField("msg", msg);
        }
        return Post(ConstManager.Url_shipment_status + order_id, form, secs,
            () => { if (callback != null) callback(null); },
            (WWW www) => { if (callback != null) callback(Text(www)); });
    }

    /// <summary>
    /// 请求支付凭证的打印内容，回答（失败为 null）交给 callback
    /// </summary>
    public IEnumerator reqOrderVoucher(string trade_no, Action<string> callback, int secs)
    {
        WWWForm form = NewForm();
        form.AddField("trade_no", trade_no);
        return Post(ConstManager.Url_pay_result_data, form, secs, () => { callback(null); }, (WWW www) => { callback(Text(www)); });
    }

    /// <summary>
    /// 上报凭证打印失败，回答（失败为 null）交给 callback
    /// </summary>
    public IEnumerator reqPrinterVoucher(string order_id, string msg, Action<string> callback, int secs)
    {
        WWWForm form = NewForm();
        form.AddField("msg", msg);
        return Post(ConstManager.Url_pos_status + order_id, form, secs, () => { callback(null); }, (WWW www) => { callback(Text(www)); });
    }

    /// <summary>
    /// 售卖机退出登录，callback(是否成功)
    /// </summary>
    public IEnumerator VendorLogout(Action<bool> callback, int secs)
    {
        return Post(ConstManager.Url_vendor_logout, NewForm(), secs, () => { callback(false); }, (WWW www) =>
        {
            bool logout = false;
            try
            {
                JsonData jd = JsonMapper.ToObject(www.text);
                logout = ((IDictionary)jd).Contains("result_code") && jd["result_code"].ToString() == "logout_success";
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
            }
            callback(logout);
        });
    }
    #endregion

    #region 补货
    /// <summary>
    /// 请求一页货道数据（reqReplenishmentData_start_index 起 reqReplenishmentData_end_index 个），
    /// 回答交给 MainUIManager.QueryReplenishmentData；超时调用 onTimeout
    /// </summary>
    public IEnumerator ReqReplenishmentData(Action onTimeout, int secs)
    {
        WWWForm form = NewForm();
        form.AddField("replenishment_id", MainManager.Instance.ReplenishmentID + string.Empty);
        form.AddField("start_index", reqReplenishmentData_start_index);
        form.AddField("end_index", reqReplenishmentData_end_index);
        return Post(ConstManager.Url_replenishment_aisleinfo, form, secs, onTimeout, (WWW www) =>
        {
            MainManager.Instance.mainUIManager.QueryReplenishmentData(Text(www));
        });
    }

    /// <summary>
    /// 按商品编号查询补货商品，callback(商品)，没找到、失败或超时为 null
    /// </summary>
    public IEnumerator ReqReplenishmentQueryProductForCode(string code, Action<ReplenishmentAisleContent> callback, int secs)
    {
        WWWForm form = NewForm();
        form.AddField("replenishment_id", MainManager.Instance.ReplenishmentID + string.Empty);
        form.AddField("code", code);
        return Post(ConstManager.Url_replenishment_query_product_for_code, form, secs, () => { callback(null); }, (WWW www) =>
        {
            ReplenishmentAisleContent content = null;
            if (www.error == null)
            {
                try
                {
                    JsonData jd = JsonMapper.ToObject(www.text);
                    if (((IDictionary)jd).Contains("result_code") && jd["result_code"].ToString() == "get_product_success" && jd["product"] != null)
                    {
                        JsonData product = jd["product"];
                        content = new ReplenishmentAisleContent();
                        content.productID = Value(product, "product_id", content.productID);
                        content.colorID = Value(product, "color_id", content.colorID);
                        content.commodityThumbnail = Value(product, "img", content.commodityThumbnail);
                        content.productCode = Value(product, "code", code);
                        float.TryParse(Value(product, "price", "0"), out content.productPrice);
                        content.replenishment_rd = Value(product, "rd", string.Empty);
                        content.replenishment_as = Value(product, "as", string.Empty);
                        content.replenishment_axis = Value(product, "axis", string.Empty);
                    }
                }
                catch (Exception e)
                {
                    content = null;
                    Debug.Log(e.ToString());
                }
            }
            callback(content);
        });
    }

    /// <summary>
    /// 提交补货 JSON（ReplenishmentManager.SubmitReplenishment 生成的），
    /// 回答（失败或超时为 null）交给 MainUIManager.SubmitReplenishmentDataCallBack
    /// </summary>
    public IEnumerator SubmitReplenishmentData(string json, int secs)
    {
        WWWForm form = NewForm();
        form.AddField("data", json);
        return Post(ConstManager.Url_replenishment_saveaisleinfo, form, secs,
            () => { MainManager.Instance.mainUIManager.SubmitReplenishmentDataCallBack(null); },
            (WWW www) => { MainManager.Instance.mainUIManager.SubmitReplenishmentDataCallBack(Text(www)); });
    }
    #endregion

    #region 分享
    /// <summary>
    /// 上传试戴截图（PNG），回答是分享二维码图片：成功 success(二维码)，失败或超时 fail()
    /// </summary>
    public IEnumerator shareImage(Texture2D texture, Action<Texture2D> success, Action fail, int secs)
    {
        WWWForm form = NewForm();
        form.AddBinaryData("image", texture.EncodeToPNG(), "share.png", "image/png");
        return Post(ConstManager.Url_shareImage, form, secs, fail, (WWW www) =>
        {
            Texture2D qrcode = new Texture2D(2, 2);
            if (www.error == null && www.bytes != null && www.bytes.Length > 0 && qrcode.LoadImage(www.bytes))
            {
                success(qrcode);
            }
            else
            {
                fail();
            }
        });
    }
    #endregion

    #region 公共
    /// <summary>
    /// 每个请求都带上门店、客户、机器和机器 token
    /// </summary>
    private WWWForm NewForm()
    {
        WWWForm form = new WWWForm();
        form.AddField("store_id", MainManager.Instance.StoreID + string.Empty);
        form.AddField("customer_id", MainManager.Instance.CustomerID + string.Empty);
        form.AddField("machine_id", MainManager.Instance.MachineID + string.Empty);
        form.AddField("machine_md5_token", MainManager.Instance.machine_md5_token + string.Empty);
        form.AddField("machine_verify_token", MainManager.Instance.machine_verify_token + string.Empty);
        return form;
    }

    /// <summary>
    /// POST 表单；secs 秒内没有回答就只调用 onTimeout（secs 为 0 不限时），否则把 www 交给 onDone
    /// </summary>
    private IEnumerator Post(string url, WWWForm form, int secs, Action onTimeout, Action<WWW> onDone)
    {
        WWW www = new WWW(url, form);
        WWW_timeout timeout = www.Timeout(this, secs, onTimeout);
        yield return www;
        if (!www.GetState(this, timeout))
        {
            if (www.error != null)
            {
                Debug.Log(url + "：" + www.error);
            }
            onDone(www);
        }
        www.Dispose();
    }

    /// <summary>
    /// 回答的文本，请求失败为 null
    /// </summary>
    private static string Text(WWW www)
    {
        return www.error == null ? www.text : null;
    }

    private static string Value(JsonData jd, string key, string fallback)
    {
        return jd[key] != null ? jd[key].ToString() : fallback;
    }
    #endregion
}
