using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using LanguageCoreU;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用户界面控制主脚本，UI界面上一些按钮的点击事件函数就存放在这里
/// </summary>
public partial class MainUIManager : MonoBehaviour
{
    /// <summary>
    /// 请求补货数据回调串逻辑
    /// </summary>
    /// <param name="resultStr">请求的补货数据原始字符串</param>
    public void QueryReplenishmentData(string resultStr)
    {
        if (resultStr != null)
        {
            try
            {
                JsonData resultStrJsonData = JsonMapper.ToObject(resultStr);
                if (((IDictionary)resultStrJsonData).Contains("result_code"))
                {
                    if (resultStrJsonData["result_code"].ToString() != "get_aisleInfo_success")
                    {
                        QueryReplenishmentData_Fail();
                        return;
                    }
                    if (MainManager.Instance.dataBaseInteractiveManager.reqReplenishmentData_start_index == 0)
                    {
                        MainManager.Instance.replenishmentAisleListData = new ReplenishmentAisleListData();
                        MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData = new List<ReplenishmentAisleItemData>();
                    }
                    if (resultStrJsonData["task_id"] != null)
                    {
                        MainManager.Instance.replenishmentAisleListData.task_id = resultStrJsonData["task_id"].ToString();
                    }
                    JsonData aisleJsonData = resultStrJsonData["aisle"];
                    if ((aisleJsonData != null) && (aisleJsonData.IsArray) && (aisleJsonData.Count >= 1))
                    {
                        for (int i = 0; i < aisleJsonData.Count; i++)
                        {
                            ReplenishmentAisleItemData replenishmentAisleItemData = new ReplenishmentAisleItemData();
                            replenishmentAisleItemData.index = i + MainManager.Instance.dataBaseInteractiveManager.reqReplenishmentData_start_index;
                            if (aisleJsonData[i]["sort"] != null)
                            {
                                replenishmentAisleItemData.sortNumber = aisleJsonData[i]["sort"].ToString();
                            }
                            if (aisleJsonData[i]["max_count"] != null)
                            {
                                int maxCount = 0;
                                int.TryParse(aisleJsonData[i]["max_count"].ToString(), out maxCount);
                                replenishmentAisleItemData.maxCount = maxCount;
                            }
                            else
                            {
                                replenishmentAisleItemData.maxCount = 0;
                            }
                            if (aisleJsonData[i]["aisle_name"] != null)
                            {
                                replenishmentAisleItemData.aisleName = aisleJsonData[i]["aisle_name"].ToString();
                            }
                            if (aisleJsonData[i]["aisle_id"] != null)
                            {
                                replenishmentAisleItemData.aisleID = aisleJsonData[i]["aisle_id"].ToString();
                            }
                            if (aisleJsonData[i]["before"] != null)
                            {
                                if (replenishmentAisleItemData.ReplenishmentAisleContentBefore == null)
                                {
                                    replenishmentAisleItemData.ReplenishmentAisleContentBefore = new ReplenishmentAisleContent();
                                }
                                bool IsBefore = true;
                                
                                if (aisleJsonData[i]["before"]["product_id"] != null)
                                {
                                    replenishmentAisleItemData.ReplenishmentAisleContentBefore.productID = aisleJsonData[i]["before"]["product_id"].ToString();
                                    IsBefore = true;
                                }
                                else
                                {
                                    if (replenishmentAisleItemData.ReplenishmentAisleContentBefore != null)
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore = null;
                                    }
                                    IsBefore = false;
                                }
                                if (IsBefore)
                                {
                                    if (aisleJsonData[i]["before"]["color_id"] != null)
                                    {
                                        if(aisleJsonData[i]["before"]["color_id"].ToString().Trim() != string.Empty)
                                        {
                                            replenishmentAisleItemData.ReplenishmentAisleContentBefore.colorID = aisleJsonData[i]["before"]["color_id"].ToString();
                                        }
                                    }
                                    if (aisleJsonData[i]["before"]["img"] != null)
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore.commodityThumbnail = aisleJsonData[i]["before"]["img"].ToString();
                                    }
                                    if (aisleJsonData[i]["before"]["code"] != null)
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore.productCode = aisleJsonData[i]["before"]["code"].ToString();
                                    }
                                    else
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore.productCode = "无";
                                    }
                                    if (aisleJsonData[i]["before"]["price"] != null)
                                    {
                                        float productPrice = 0.0f;
                                        float.TryParse(aisleJsonData[i]["before"]["price"].ToString(), out productPrice);
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore.productPrice = productPrice;
                                    }
                                    else
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore.productPrice = 0.0f;
                                    }
                                    if (aisleJsonData[i]["before"]["count"] != null)
                                    {
                                        int replenishmentNumber = 0;
                                        int.TryParse(aisleJsonData[i]["before"]["count"].ToString(), out replenishmentNumber);
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore.replenishmentNumber = replenishmentNumber;
                                    }
                                    else
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore.replenishmentNumber = 0;
                                    }
                                    if (aisleJsonData[i]["before"]["rd"] != null)
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore.replenishment_rd = aisleJsonData[i]["before"]["rd"].ToString();
                                    }
                                    else
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore.replenishment_rd = string.Empty;
                                    }
                                    if (aisleJsonData[i]["before"]["as"] != null)
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore.replenishment_as = aisleJsonData[i]["before"]["as"].ToString();
                                    }
                                    else
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore.replenishment_as = string.Empty;
                                    }
                                    if (aisleJsonData[i]["before"]["axis"] != null)
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore.replenishment_axis = aisleJsonData[i]["before"]["axis"].ToString();
                                    }
                                    else
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentBefore.replenishment_axis = string.Empty;
                                    }
                                }
                                
                            }
                            else
                            {
                                if (replenishmentAisleItemData.ReplenishmentAisleContentBefore != null)
                                {
                                    replenishmentAisleItemData.ReplenishmentAisleContentBefore = null;
                                }
                            }
                            if (aisleJsonData[i]["after"] != null)
                            {
                                if (replenishmentAisleItemData.ReplenishmentAisleContentAfter == null)
                                {
                                    replenishmentAisleItemData.ReplenishmentAisleContentAfter = new ReplenishmentAisleContent();
                                }
                                bool IsAfter = true;
                                
                                if (aisleJsonData[i]["after"]["product_id"] != null)
                                {
                                    replenishmentAisleItemData.ReplenishmentAisleContentAfter.productID = aisleJsonData[i]["after"]["product_id"].ToString();
                                    IsAfter = true;
                                }
                                else
                                {
                                    if (replenishmentAisleItemData.ReplenishmentAisleContentAfter != null)
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter = null;
                                    }
                                    IsAfter = false;
                                }
                                if (IsAfter)
                                {
                                    if (aisleJsonData[i]["after"]["color_id"] != null)
                                    {
                                        if (aisleJsonData[i]["after"]["color_id"].ToString().Trim() != string.Empty)
                                        {
                                            replenishmentAisleItemData.ReplenishmentAisleContentAfter.colorID = aisleJsonData[i]["after"]["color_id"].ToString();
                                        }
                                    }
                                    if (aisleJsonData[i]["after"]["img"] != null)
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter.commodityThumbnail = aisleJsonData[i]["after"]["img"].ToString();
                                    }
                                    if (aisleJsonData[i]["after"]["code"] != null)
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter.productCode = aisleJsonData[i]["after"]["code"].ToString();
                                    }
                                    else
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter.productCode = "无";
                                    }
                                    if (aisleJsonData[i]["after"]["price"] != null)
                                    {
                                        float productPrice = 0.0f;
                                        float.TryParse(aisleJsonData[i]["after"]["price"].ToString(), out productPrice);
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter.productPrice = productPrice;
                                    }
                                    else
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter.productPrice = 0.0f;
                                    }
                                    if (aisleJsonData[i]["after"]["count"] != null)
                                    {
                                        int replenishmentNumber = 0;
                                        int.TryParse(aisleJsonData[i]["after"]["count"].ToString(), out replenishmentNumber);
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter.replenishmentNumber = replenishmentNumber;
                                    }
                                    else
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter.replenishmentNumber = 0;
                                    }
                                    if (aisleJsonData[i]["after"]["rd"] != null)
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter.replenishment_rd = aisleJsonData[i]["after"]["rd"].ToString();
                                    }
                                    else
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter.replenishment_rd = string.Empty;
                                    }
                                    if (aisleJsonData[i]["after"]["as"] != null)
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter.replenishment_as = aisleJsonData[i]["after"]["as"].ToString();
                                    }
                                    else
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter.replenishment_as = string.Empty;
                                    }
                                    if (aisleJsonData[i]["after"]["axis"] != null)
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter.replenishment_axis = aisleJsonData[i]["after"]["axis"].ToString();
                                    }
                                    else
                                    {
                                        replenishmentAisleItemData.ReplenishmentAisleContentAfter.replenishment_axis = string.Empty;
                                    }
                                    replenishmentAisleItemData.IsHasReplenishmentAisleContentAfter = true;
                                }
                                else
                                {
                                    replenishmentAisleItemData.IsHasReplenishmentAisleContentAfter = false;
                                }
                                
                            }
                            else
                            {
                                if (replenishmentAisleItemData.ReplenishmentAisleContentAfter != null)
                                {
                                    replenishmentAisleItemData.ReplenishmentAisleContentAfter = null;
                                }
                                replenishmentAisleItemData.IsHasReplenishmentAisleContentAfter = false;
                            }
                            replenishmentAisleItemData.replenishmentSure = false;
                            MainManager.Instance.replenishmentAisleListData.replenishmentAisleItemData.Add(replenishmentAisleItemData);
                        }
                        MainManager.Instance.dataBaseInteractiveManager.reqReplenishmentData_start_index += MainManager.Instance.dataBaseInteractiveManager.reqReplenishmentData_end_index;

                        StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.ReqReplenishmentData(
                            ()=> {
                                Debug.Log("补货数据请求超时30秒，请检查问题所在！");
                                MainManager.Instance.mainUIManager.QueryReplenishmentData(null);
                            },5));
                    }
                    else
                    {
                       if (MainManager.Instance.dataBaseInteractiveManager.reqReplenishmentData_start_index != 0)
                       {
                                if (ReplenishmentPanel != null)
                                {
                                    ReplenishmentPanel.SetActive(true);
                                    ReplenishmentManager replenishmentManager = ReplenishmentPanel.GetComponent<ReplenishmentManager>();
                                    replenishmentManager.InitializationPanel();
                                    ReplenishmentErrorPanel.SetActive(false);
                                    StartCoroutine(doHideReplenishmentToastPanel(()=> {
                                        replenishmentManager.LoadData(1);
                                    }, 1, 1.0f));
                                }
                        }
                        else
                        {
                                if (ReplenishmentPanel != null)
                                {
                                    ReplenishmentPanel.SetActive(true);
                                    ReplenishmentManager replenishmentManager = ReplenishmentPanel.GetComponent<ReplenishmentManager>();
                                    replenishmentManager.InitializationPanel();
                                    StartCoroutine(doHideReplenishmentToastPanel(()=> {
                                        replenishmentManager.LoadData(-1);
                                    }, 1, 2.0f));
                                }
                            
                        }
                    }
                }
                else
                {
                    QueryReplenishmentData_Fail();
                }  
            }
            catch(Exception ex)
            {
                QueryReplenishmentData_Fail();
                Debug.Log(ex.ToString());
            }            
        }
        else
        {
            QueryReplenishmentData_Fail();
        }
    }

    /// <summary>
    /// 补货数据请求失败接口
    /// </summary>
    private void QueryReplenishmentData_Fail()
    {
        if (ReplenishmentPanel != null)
        {
            ReplenishmentPanel.SetActive(true);
            ReplenishmentManager replenishmentManager = ReplenishmentPanel.GetComponent<ReplenishmentManager>();
            replenishmentManager.InitializationPanel();
            StartCoroutine(doHideReplenishmentToastPanel(()=> {
                replenishmentManager.LoadFail();
            },1,2f));
        }
    }

    /// <summary>
    /// 登录异常号请求接口回调
    /// </summary>
    /// <param name="login_time">登录其他机器的时间</param>
    public void MachineVerifyToken(string login_time)
    {
        Debug.Log("在其他机器登录：" + login_time);
        LoginoutPanel.SetActive(true);
        if (LanguageCore.Instance.Language.language == "Chinese")
        {
            LoginoutContent.text = "你的账号于 <color=red>" + DateTime.Parse(login_time).ToString("HH:mm") + "</color> 在其他机器登录";
        }
        else
        {
            LoginoutContent.text = "Your username is sign in <color=red>" + DateTime.Parse(login_time).ToString("HH:mm") + "</color> on other machines";
        }
    }

    /// <summary>
    /// 异号登录退出应用程序的接口回调函数
    /// </summary>
    public void Loginout_QuitApplication()
    {
        //调用退出应用程序接口
#if UNITY_STANDALONE_WIN
        //MainTarSierTaxis PC端调用退出应用程序方法
        if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
        {
            StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.VendorLogout(
                (bool _bool) =>
                {
                    MainManager.Instance.MainLogout = _bool;
                    UnityEngine.Application.Quit();//调用退出应用程序接口
                    LoginoutPanel.SetActive(false);
                }, 5));
        }
        else//MainTarSier或MainTarSier_premium_out
        {
            UnityEngine.Application.Quit();//调用退出应用程序接口
            LoginoutPanel.SetActive(false);
        }
#elif UNITY_ANDROID
                    //MainTarSier或MainTarSier_premium_out
                    UnityEngine.Application.Quit();//调用退出应用程序接口
                    LoginoutPanel.SetActive(false);
#endif
    }

    /// <summary>
    /// 异号登录再次登录的接口回调函数
    /// </summary>
    public void SignInAgain()
    {
        #region =============================重新登录前：1、重置关键登录数据 2、回归主场景初始化设置=============================
        LoginoutPanel.SetActive(false);
        MainManager.Instance.StoreID = string.Empty;
        MainManager.Instance.StoreName = string.Empty;
        MainManager.Instance.CustomerID = string.Empty;
        MainManager.Instance.MachineID = string.Empty;
        MainManager.Instance.machine_md5_token = string.Empty;

        MainManager.Instance.GetComponent<ClassificationManager>().GlassesType1Click();//回归到墨镜分类界面
        MainManager.Instance.MainState = MainStateStep.InLogin;//先设置为登录状态，让删除商品功能正常执行
        MainManager.Instance.CaptureImgae = null;//清除临时试戴的模特图，目前信息只有试浏览员账户登录下，才可显示临时试戴模特图
        EventController.Instance.reqClassificationItemIsLoadtoTrue(false);//重置各分类的加载模式
        EventController.Instance.reqDestroyObject(20170323);//销毁所有试戴用到的3D Model
        if (MainManager.Instance.mainUIManager.IsOpenFilter)
        {
            MainManager.Instance.mainUIManager.Filter_eventTirigger();//隐藏筛选按钮 如果是true，点击就是隐藏
        }

        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)//只有是True的UI风格时，还需要处理商品详情功能机制
        {
            if (MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen)//是否打开了商品详情界面
            {
                MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();//关闭商品详情界面
            }
        }

        MainManager.Instance.gameObject.GetComponent<ShopCartManager>().ClearShopCartAllOrderItem();//清除购物车所有商品

        //////清空所有试戴商品的列表数据
        if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)//比价试戴下
        {
            EventController.Instance.reqTryForContrast(false, false);//调用切换比价试单片操作
        }
        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)//2D试戴开启下
        {
            EventController.Instance.reqTryFor2D(false,false);//调用切换2D试戴操作
        }
        if (MainManager.Instance.IsTryForQuarivik)//一键试戴开启下
        {
            EventController.Instance.reqTryForQuarivik(false,false);//调用切换一键试戴操作
        }
        //筛选器
        if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Sunglasses))//存放数据的Item集合列表里面没有该商品缓存文件
        {
            MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Sunglasses, new CommodityFilter_Sunglasses());
        }
        else//存放数据的Item集合列表里面已经存在
        {
            MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses] = new CommodityFilter_Sunglasses();
        }

        if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Myopiaglasses))//存放数据的Item集合列表里面没有该商品缓存文件
        {
            MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Myopiaglasses, new CommodityFilter_Myopiaglasses());
        }
        else//存放数据的Item集合列表里面已经存在
        {
            MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses] = new CommodityFilter_Myopiaglasses();
        }

        if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Functionalglasses))//存放数据的Item集合列表里面没有该商品缓存文件
        {
            MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Functionalglasses, new CommodityFilter_Functionalglasses());
        }
        else//存放数据的Item集合列表里面已经存在
        {
            MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses] = new CommodityFilter_Functionalglasses();
        }

        if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Transparentglasses))//存放数据的Item集合列表里面没有该商品缓存文件
        {
            MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Transparentglasses, new CommodityFilter_Transparentglasses());
        }
        else//存放数据的Item集合列表里面已经存在
        {
            MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses] = new CommodityFilter_Transparentglasses();
        }

        if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Beautyglasses))//存放数据的Item集合列表里面没有该商品缓存文件
        {
            MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Beautyglasses, new CommodityFilter_Beautyglasses());
        }
        else//存放数据的Item集合列表里面已经存在
        {
            MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses] = new CommodityFilter_Beautyglasses();
        }

        if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Lens))//存放数据的Item集合列表里面没有该商品缓存文件
        {
            MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Lens, new CommodityFilter_Lens());
        }
        else//存放数据的Item集合列表里面已经存在
        {
            MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens] = new CommodityFilter_Lens();
        }

        if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Nursing))//存放数据的Item集合列表里面没有该商品缓存文件
        {
            MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Nursing, new CommodityFilter_Nursing());
        }
        else//存放数据的Item集合列表里面已经存在
        {
            MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing] = new CommodityFilter_Nursing();
        }

        if (!MainManager.Instance.CommodityFilter.ContainsKey(CommodityFilterTypeMananger.Filter_Temp))//存放数据的Item集合列表里面没有该商品缓存文件
        {
            MainManager.Instance.CommodityFilter.Add(CommodityFilterTypeMananger.Filter_Temp, null);
        }
        else//存放数据的Item集合列表里面已经存在
        {
            MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Temp] = null;
        }
        #endregion
        LoginPanel.SetActive(true);//打开登录面板，开始重新登录
    }

    #region 验光指引信息提示操作
    /// <summary>
    /// 打开指引提示界面
    /// </summary>
    public void OpenOptometryHelpPanel()
    {
        if (helpFunctionPanelCtrl != null)
        {
            helpFunctionPanelCtrl.GuidePanel.SetActive(true);
            helpFunctionPanelCtrl.OpenGuideContent3_func();
        }
    }

    /// <summary>
    /// 关闭指引提示界面
    /// </summary>
    public void CloseOptometryHelpPanel()
    {
    }
    #endregion

    /// <summary>
    /// 打开镜片选择UI使用帮助界面
    /// </summary>
    public void OpenLensandRefractiveHelpPanel()
    {
        if (LensandRefractiveHelpPanel != null)
        {
            LensandRefractiveHelpPanel.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭镜片选择UI使用帮助界面
    /// </summary>
    public void CloseLensandRefractiveHelpPanel()
    {
        if (LensandRefractiveHelpPanel != null)
        {
            LensandRefractiveHelpPanel.SetActive(false);
        }
    }

    #region ==========墨镜滚动条值改变后的事件触发接口（重写）---zSwipeSnap==========
    /// <summary>
    /// 墨镜UI，该滚动条一瞬间的位置范围值为：0(末尾坐标)--0.8(首部坐标)
    /// 墨镜UI滚动条的值改变，订阅的接口
    /// </summary>
    public void Sunglass_ScrollBarValueChangedEventTrigger()
    {
        if (ScrollBar_Sunglass != null)
        {
            if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1)//墨镜
            {
                if (ScrollBar_Sunglass.value <= 0.005f && MainManager.Instance.CustomerID != null
                && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].start_index != 0)//到达最后滚动最大值时候
                {
                    StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());//重新请求产品（该方法内部判断是否满足请求条件）
                }

                if (ScrollBarTop_1 != null)
                {//商品超过一行时在当前UI显示滚动条回顶部按钮
                    if (CommodityContent_1_parent_rectTransform.localPosition.y > CommodityPanel_1_rectTransform.rect.height)
                    {
                        if (!ScrollBarTop_1.activeSelf)
                        {
                            ScrollBarTop_1.SetActive(true);
                        }
                    }
                    else
                    {
                        if (ScrollBarTop_1.activeSelf)
                        {
                            ScrollBarTop_1.SetActive(false);
                        }
                    }
                }
                //商品数据过滤器数量
                onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Sunglasses);
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.TransparentContactLenses)//透明美瞳
            {
                if (ScrollBar_Sunglass.value <= 0.005f && MainManager.Instance.CustomerID != null
                && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].start_index != 0)//到达最后滚动最大值时候
                {
                    StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());//重新请求产品（该方法内部判断是否满足请求条件）
                }

                if (ScrollBarTop_1 != null)
                {//商品超过一行时在当前UI显示滚动条回顶部按钮
                    if (CommodityContent_1_parent_rectTransform.localPosition.y > CommodityPanel_1_rectTransform.rect.height)
                    {
                        if (!ScrollBarTop_1.activeSelf)
                        {
                            ScrollBarTop_1.SetActive(true);
                        }
                    }
                    else
                    {
                        if (ScrollBarTop_1.activeSelf)
                        {
                            ScrollBarTop_1.SetActive(false);
                        }
                    }
                }
                //商品数据过滤器数量
                onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Transparentglasses);
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.BeautyContactLenses)//彩片
            {
                if (ScrollBar_Sunglass.value <= 0.005f && MainManager.Instance.CustomerID != null
                && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].start_index != 0)//到达最后滚动最大值时候
                {
                    StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());//重新请求产品（该方法内部判断是否满足请求条件）
                }

                if (ScrollBarTop_1 != null)
                {//商品超过一行时在当前UI显示滚动条回顶部按钮
                    if (CommodityContent_1_parent_rectTransform.localPosition.y > CommodityPanel_1_rectTransform.rect.height)
                    {
                        if (!ScrollBarTop_1.activeSelf)
                        {
                            ScrollBarTop_1.SetActive(true);
                        }
                    }
                    else
                    {
                        if (ScrollBarTop_1.activeSelf)
                        {
                            ScrollBarTop_1.SetActive(false);
                        }
                    }
                }
                //商品数据过滤器数量
                onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Beautyglasses);
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.Lens)//镜片
            {
                if (ScrollBar_Sunglass.value <= 0.005f && MainManager.Instance.CustomerID != null
                && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].start_index != 0)//到达最后滚动最大值时候
                {
                    StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());//重新请求产品（该方法内部判断是否满足请求条件）
                }

                if (ScrollBarTop_1 != null)
                {//商品超过一行时在当前UI显示滚动条回顶部按钮
                    if (CommodityContent_1_parent_rectTransform.localPosition.y > CommodityPanel_1_rectTransform.rect.height)
                    {
                        if (!ScrollBarTop_1.activeSelf)
                        {
                            ScrollBarTop_1.SetActive(true);
                        }
                    }
                    else
                    {
                        if (ScrollBarTop_1.activeSelf)
                        {
                            ScrollBarTop_1.SetActive(false);
                        }
                    }
                }
                //商品数据过滤器数量
                onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Lens);
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.NursingSupplies)//护理液
            {
                if (ScrollBar_Sunglass.value <= 0.005f && MainManager.Instance.CustomerID != null
                && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].start_index != 0)//到达最后滚动最大值时候
                {
                    StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());//重新请求产品（该方法内部判断是否满足请求条件）
                }

                if (ScrollBarTop_1 != null)
                {//商品超过一行时在当前UI显示滚动条回顶部按钮
                    if (CommodityContent_1_parent_rectTransform.localPosition.y > CommodityPanel_1_rectTransform.rect.height)
                    {
                        if (!ScrollBarTop_1.activeSelf)
                        {
                            ScrollBarTop_1.SetActive(true);
                        }
                    }
                    else
                    {
                        if (ScrollBarTop_1.activeSelf)
                        {
                            ScrollBarTop_1.SetActive(false);
                        }
                    }
                }
                //商品数据过滤器数量
                onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Nursing);
            }
            else
            {
                //其他杂货
            }
        }
    }
    #endregion

    /// <summary>
    /// 回到墨镜UI顶部
    /// </summary>
    public void Sunglass_ScrollBarTop_1()
    {
        CommodityContent_1_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }

    #region 近视眼镜
    /// <summary>
    /// 近视镜UI，该滚动条一瞬间的位置范围值为：0(顶部坐标)--1.0(尾部坐标)
    /// 近视镜UI滚动条的值改变，订阅的接口
    /// </summary>
    public void Myopicglasses_ScrollBarValueChangedEventTrigger()
    {
        if (ScrollBar_Myopicglasses != null)
        {
            if (ScrollBar_Myopicglasses.value <= 0.005f && MainManager.Instance.CustomerID != null
            && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].start_index != 0)//到达最后滚动最大值时候
            {
                StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());//重新请求产品（该方法内部判断是否满足请求条件）
            }

            if (ScrollBarTop_2 != null)
            {//商品超过一行时在当前UI显示滚动条回顶部按钮
                if (CommodityContent_2_parent_rectTransform.localPosition.y > CommodityPanel_2_rectTransform.rect.height)
                {
                    if (!ScrollBarTop_2.activeSelf)
                    {
                        ScrollBarTop_2.SetActive(true);
                    }
                }
                else
                {
                    if (ScrollBarTop_2.activeSelf)
                    {
                        ScrollBarTop_2.SetActive(false);
                    }
                }
            }
            //商品数据过滤器数量
            onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Myopiaglasses);
        }
    }

    /// <summary>
    /// 回到近视眼镜UI顶部
    /// </summary>
    public void Myopicglasses_ScrollBarTop_2()
    {
        CommodityContent_2_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }
    #endregion


    #region 功能商品
    /// <summary>
    /// 功能商品UI，该滚动条一瞬间的位置范围值为：0(顶部坐标)--1.0(尾部坐标)
    /// 功能商品UI滚动条的值改变，订阅的接口
    /// </summary>
    public void Functionglasses_ScrollBarValueChangedEventTrigger()
    {
        if (ScrollBar_Functionglasses != null)
        {
            if (ScrollBar_Functionglasses.value <= 0.005f && MainManager.Instance.CustomerID != null
                && MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].start_index != 0)//到达最后滚动最大值时候
            {
                StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.RequestProductResources());//重新请求产品（该方法内部判断是否满足请求条件）
            }

            if (ScrollBarTop_3 != null)
            {//商品超过一行时在当前UI显示滚动条回顶部按钮
                if (CommodityContent_3_parent_rectTransform.localPosition.y > CommodityPanel_3_rectTransform.rect.height)
                {
                    if (!ScrollBarTop_3.activeSelf)
                    {
                        ScrollBarTop_3.SetActive(true);
                    }
                }
                else
                {
                    if (ScrollBarTop_3.activeSelf)
                    {
                        ScrollBarTop_3.SetActive(false);
                    }
                }
            }
            //商品数据过滤器数量
            onCommodityFilterCount(CommodityFilterTypeMananger.Filter_Functionalglasses);
        }
    }

    /// <summary>
    /// 回到功能商品UI顶部
    /// </summary>
    public void Functionglasses_ScrollBarTop_3()
    {
        CommodityContent_3_parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }
    #endregion

    /// <summary>
    /// 3D试戴请求  显示错误提示
    /// </summary>
    public void reqTry3DError()
    {
        if (Try3DError != null)
        {
            Try3DError.gameObject.SetActive(true);
            if (IsInvoking("HideTry3DError"))
            {
                CancelInvoke("HideTry3DError");
            }
            Invoke("HideTry3DError", 2.0f);
        }
    }

    /// <summary>
    /// 隐藏3D试戴错误提示框
    /// </summary>
    private void HideTry3DError()
    {
        if (IsInvoking("HideTry3DError"))
        {
            CancelInvoke("HideTry3DError");
        }
        Try3DError.gameObject.SetActive(false);
    }

    /// <summary>
    /// 消息提示接口
    /// </summary>
    /// <param name="data">提示数据</param>
    /// <param name="invokeTime">显示多长时间</param>
    public void reqNoticeBox(string data, float invokeTime = 2)
    {
        if (NoticeBox != null)
        {
            NoticeBox.gameObject.SetActive(true);
            NoticeBox.GetComponentInChildren<Text>().text = data;
            if (IsInvoking("HideNoticeBox"))
            {
                CancelInvoke("HideNoticeBox");
            }
            Invoke("HideNoticeBox", invokeTime);
        }
    }


    /// <summary>
    /// 隐藏消息提示框
    /// </summary>
    private void HideNoticeBox()
    {
        if (IsInvoking("HideNoticeBox"))
        {
            CancelInvoke("HideNoticeBox");
        }
        NoticeBox.GetComponentInChildren<Text>().text = "信息提示框";
        NoticeBox.gameObject.SetActive(false);
    }


    /// <summary>
    /// 界面任意地方点击后，在显示3秒的退出按钮
    /// </summary>
    public void showQuitButton()
    {
#if UNITY_STANDALONE_WIN
        if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)//MainTarSierTaxis PC端
        {
            if (!LoginPanel.activeSelf && !UpdatePanel.activeSelf)//是否是登录界面及项目自动更新界面操作
            {
                if (AB_QuitButton != null)
                {
                    AB_QuitButton.gameObject.SetActive(true);
                    if (IsInvoking("hideQuitButton"))
                    {
                        CancelInvoke("hideQuitButton");
                    }
                    Invoke("hideQuitButton", 2.0f);
                }
            }
            else
            {
                if (MTX_QuitButton != null)
                {
                    MTX_QuitButton.gameObject.SetActive(true);
                    if (IsInvoking("hideQuitButton"))
                    {
                        CancelInvoke("hideQuitButton");
                    }
                    Invoke("hideQuitButton", 2.0f);
                }
            }
        }
        else
        {
            if (MTX_QuitButton != null)
            {
                MTX_QuitButton.gameObject.SetActive(true);
                if (IsInvoking("hideQuitButton"))
                {
                    CancelInvoke("hideQuitButton");
                }
                Invoke("hideQuitButton", 2.0f);
            }
        }
#elif UNITY_ANDROID
        if (MTX_QuitButton != null)
        {
                    MTX_QuitButton.gameObject.SetActive(true);
                    if (IsInvoking("hideQuitButton"))
                    {
                        CancelInvoke("hideQuitButton");
                    }
                    Invoke("hideQuitButton", 2.0f);
        }
#endif
    }

    /// <summary>
    /// 隐藏退出按钮
    /// </summary>
    private void hideQuitButton()
    {
        if (IsInvoking("hideQuitButton"))
        {
            CancelInvoke("hideQuitButton");
        }
        MTX_QuitButton.gameObject.SetActive(false);
        AB_QuitButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// 退出EventTrigger事件
    /// </summary>
    public void QuitEventTrigger()
    {
        if (QuitPanel != null)
        {
            QuitPanel.SetActive(true);

#if UNITY_STANDALONE_WIN
            if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)//MainTarSierTaxis PC端
            {
                if (!LoginPanel.activeSelf && !UpdatePanel.activeSelf)//是否是登录界面及项目自动更新界面操作
                {
                    AB_QuitPanel.SetActive(true);
                    MTX_QuitPanel.SetActive(false);
                }
                else
                {
                    MTX_QuitPanel.SetActive(true);
                    AB_QuitPanel.SetActive(false);
                }
            }
            else
            {
                    MTX_QuitPanel.SetActive(true);
                    AB_QuitPanel.SetActive(false);
            }
#elif UNITY_ANDROID
                    MTX_QuitPanel.SetActive(true);
                    AB_QuitPanel.SetActive(false);
#endif

        }
        hideQuitButton();
    }

    /// <summary>
    /// 退出的方法
    /// </summary>
    public void DoQuitPanel()
    {
        if (QuitPanel != null)
        {
            QuitPanel.SetActive(true);
            MTX_QuitPanel.SetActive(true);
            AB_QuitPanel.SetActive(false);
        }
    }

    /// <summary>
    /// 主界面退出程序
    /// </summary>
    public void Main_ApplicationQuit()
    {
#if UNITY_STANDALONE_WIN
            //MainTarSierTaxis PC端调用退出应用程序方法
            if (MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_A || MainManager.Instance.MainSystem == SystemTypeManager.TARSIER_B)
            {
                StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.VendorLogout(
                    (bool _bool) =>
                    {
                        MainManager.Instance.MainLogout = _bool;
                        Debug.Log("自动售卖机退出状态：" + _bool);
                        UnityEngine.Application.Quit();//调用退出应用程序接口
                        QuitPanel.SetActive(false);
                    }, 5));
            }
            else//MainTarSier或MainTarSier_premium_out
            {
                UnityEngine.Application.Quit();//调用退出应用程序接口
                QuitPanel.SetActive(false);
            }
#elif UNITY_ANDROID
                //MainTarSier或MainTarSier_premium_out
                UnityEngine.Application.Quit();//调用退出应用程序接口
                QuitPanel.SetActive(false);
#endif
    }

    /// <summary>
    /// 退出取消
    /// </summary>
    public void Main_QuitCancal()
    {
        QuitPanel.SetActive(false);
    }


    /// <summary>
    /// 主界面切换账号
    /// </summary>
    public void SwitchAccount()
    {
        QuitPanel.SetActive(false);
        SignInAgain();
    }


    /// <summary>
    /// AB系统补货登录
    /// </summary>
    public void AB_ReplenishmentLogin()
    {
        Main_QuitCancal();
        if (ReplenishmentLoginPanel != null)
        {
            ReplenishmentLoginPanel.SetActive(true);
            ReplenishmentLoginPanel.GetComponent<ReplenishmentAccountManager>().ReplenishmentDownTime();
        }
    }
}
