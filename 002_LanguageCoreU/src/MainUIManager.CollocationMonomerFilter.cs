using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
#if !(UNITY_WEBGL && UNITY_EDITOR)
#endif
using System.Collections;
using System.Collections.Generic;
using System;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using LitJson;
public partial class MainUIManager : MonoBehaviour
{
    /// <summary>
    /// Parses the commodity filter result of Collocation for MonomerEntity
    /// </summary>
    /// <param name="resultStr">Result string.</param>
    public void CommodityFilter_CollocationMonomer(CommodityEntity_CollocationMonomer entity_collocationMonomer, string resultStr)
    {
        if (entity_collocationMonomer != null)
        {
            if (resultStr != null)
            {
                try
                {
                    JsonData jd = JsonMapper.ToObject(resultStr);
                    if (((IDictionary)jd).Contains("result_code"))
                    {
                        if (jd["result_code"].ToString() == "filter_success")
                        {
                            if (((IDictionary)jd).Contains("machine_verify_token"))
                            {
                                if (jd["machine_verify_token"] != null && jd["machine_verify_token"].ToString() != MainManager.Instance.machine_verify_token)
                                {
                                    MachineVerifyToken(jd["machine_login_time"].ToString());
                                    return;
                                }
                            }
                            if (entity_collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses)
                            {
                                MainManager.Instance.CommodityEntity_CollocationMonomer = new CommodityEntity_Sunglasses();
                            }
                            else if (entity_collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                            {
                                MainManager.Instance.CommodityEntity_CollocationMonomer = new CommodityEntity_Myopiaglasses();
                            }
                            else if (entity_collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                            {
                                MainManager.Instance.CommodityEntity_CollocationMonomer = new CommodityEntity_Functionalglasses();
                            }
                            else if (entity_collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses)
                            {
                                MainManager.Instance.CommodityEntity_CollocationMonomer = new CommodityEntity_Transparentglasses();
                            }
                            else if (entity_collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                            {
                                MainManager.Instance.CommodityEntity_CollocationMonomer = new CommodityEntity_Beautyglasses();
                            }
                            else if (entity_collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                MainManager.Instance.CommodityEntity_CollocationMonomer = new CommodityEntity_Lens();
                            }
                            else if (entity_collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Nursing)
                            {
                                MainManager.Instance.CommodityEntity_CollocationMonomer = new CommodityEntity_Nursing();
                            }
                            else
                            {
                                return;
                            }
                            MainManager.Instance.CommodityEntity_CollocationMonomer.product_id = entity_collocationMonomer.product_id;
                            MainManager.Instance.CommodityEntity_CollocationMonomer.first_title = entity_collocationMonomer.first_title;
                            MainManager.Instance.CommodityEntity_CollocationMonomer.second_title = entity_collocationMonomer.second_title;
                            MainManager.Instance.CommodityEntity_CollocationMonomer.sale_price = entity_collocationMonomer.sale_price;
                            MainManager.Instance.CommodityEntity_CollocationMonomer.promotion_sale_price = entity_collocationMonomer.promotion_sale_price;
                            MainManager.Instance.CommodityEntity_CollocationMonomer.thumb_img = entity_collocationMonomer.thumb_img;
                            if (jd["sell_count"] != null)
                            {
                                int sell_count = 0;
                                int.TryParse(jd["sell_count"].ToString(), out sell_count);
                                MainManager.Instance.CommodityEntity_CollocationMonomer.sell_count = sell_count;
                            }
                            if (jd["try_on"] != null)
                            {
                                int try_on = 0;
                                int.TryParse(jd["try_on"].ToString(), out try_on);
                                MainManager.Instance.CommodityEntity_CollocationMonomer.try_on = try_on;
                            }
                            if (jd["stock"] != null)
                            {
                                int stock = -1;
                                int.TryParse(jd["stock"].ToString(), out stock);
                                MainManager.Instance.CommodityEntity_CollocationMonomer.stock = stock;
                            }
                            if (jd["product_details"] != null)
                            {
                                if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses || MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Nursing)
                                {
                                    MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityDetail.colorArray = new List<CommodityEntityDetailColorManager>();
                                    CommodityEntityDetailColorManager commodityEntityDetailColorManager = new CommodityEntityDetailColorManager();
                                    JsonData commodityDetailPreviewImgs = jd["product_details"]["preview_imgs"];
                                    if (commodityDetailPreviewImgs != null && commodityDetailPreviewImgs.IsArray == true)
                                    {
                                        commodityEntityDetailColorManager.color_preview_imgArray = new List<string>();
                                        for (int i = 0; i < commodityDetailPreviewImgs.Count; i++)
                                        {
                                            commodityEntityDetailColorManager.color_preview_imgArray.Add("" + commodityDetailPreviewImgs[i]);
                                        }
                                    }
                                    MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityDetail.colorArray.Add(commodityEntityDetailColorManager);
                                }
                                else
                                {
                                    JsonData productColor = jd["product_details"]["color"];
                                    if (productColor != null && productColor.IsArray == true)
                                    {
                                        MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityDetail.colorArray = new List<CommodityEntityDetailColorManager>();
                                        for (int i = 0; i < productColor.Count; i++)
                                        {
                                            CommodityEntityDetailColorManager commodityEntityDetailColorManager = new CommodityEntityDetailColorManager();
                                            if (productColor[i]["id"] != null)
                                            {
                                                commodityEntityDetailColorManager.id = productColor[i]["id"].ToString();
                                            }
                                            if (productColor[i]["color_name"] != null)
                                            {
                                                commodityEntityDetailColorManager.color_name = productColor[i]["color_name"].ToString();
                                            }
                                            if (productColor[i]["sku_code"] != null)
                                            {
                                                commodityEntityDetailColorManager.sku_code = productColor[i]["sku_code"].ToString();
                                            }
                                            if (productColor[i]["color_img"] != null)
                                            {
                                                commodityEntityDetailColorManager.color_img = productColor[i]["color_img"].ToString();
                                            }
                                            if (productColor[i]["color_preview_imgs"] != null)
                                            {
                                                JsonData color_preview_imgs = productColor[i]["color_preview_imgs"];
                                                if (color_preview_imgs != null && color_preview_imgs.IsArray == true)
                                                {
                                                    commodityEntityDetailColorManager.color_preview_imgArray = new List<string>();
                                                    for (int j = 0; j < color_preview_imgs.Count; j++)
                                                    {
                                                        commodityEntityDetailColorManager.color_preview_imgArray.Add("" + color_preview_imgs[j]);
                                                    }
                                                }
                                            }
                                            if (productColor[i]["stock"] != null)
                                            {
                                                int stock = -1;
                                                int.TryParse(productColor[i]["stock"].ToString(), out stock);
                                                commodityEntityDetailColorManager.stock = stock;
                                            }
                                            if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
                                            {
                                                CommodityEntity_Beautyglasses commodityEntity_Beautyglasses = (CommodityEntity_Beautyglasses)MainManager.Instance.CommodityEntity_CollocationMonomer;
                                                if (commodityEntity_Beautyglasses.meitongInfoManager == null)
                                                {
                                                    commodityEntity_Beautyglasses.meitongInfoManager = new MeitongInfoManager();
                                                }
                                                if (commodityEntity_Beautyglasses.meitongInfoManager.model_30d_url == null)
                                                {
                                                    commodityEntity_Beautyglasses.meitongInfoManager.model_30d_url = new List<string>();
                                                }
                                                if (commodityEntity_Beautyglasses.meitongInfoManager.material_shader == null)
                                                {
                                                    commodityEntity_Beautyglasses.meitongInfoManager.material_shader = new List<string>();
                                                }
                                                if (productColor[i]["color_3d_img"] != null)
                                                {
                                                    commodityEntity_Beautyglasses.meitongInfoManager.model_30d_url.Add(productColor[i]["color_3d_img"].ToString());
                                                }
                                                else
                                                {
                                                    commodityEntity_Beautyglasses.meitongInfoManager.model_30d_url.Add(null);
                                                }
                                                if (productColor[i]["shader_3d"] != null)
                                                {
                                                    commodityEntity_Beautyglasses.meitongInfoManager.material_shader.Add(productColor[i]["shader_3d"].ToString());
                                                }
                                                else
                                                {
                                                    commodityEntity_Beautyglasses.meitongInfoManager.material_shader.Add("SydaniaMainTex");
                                                }
                                            }
                                            MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityDetail.colorArray.Add(commodityEntityDetailColorManager);
                                        }
                                    }
                                }
                                JsonData productTXT = jd["product_details"]["product_txt"];
                                if (productTXT != null && productTXT.IsArray == true)
                                {
                                    MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityDetail.commodityEntityTXTArray = new List<string>();
                                    for (int i = 0; i < productTXT.Count; i++)
                                    {
                                        MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityDetail.commodityEntityTXTArray.Add(productTXT[i].ToString());
                                    }
                                }
                                JsonData productImgs = jd["product_details"]["product_imgs"];
                                if (productImgs != null && productImgs.IsArray == true)
                                {
                                    MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityDetail.commodityEntityDescribeArray = new List<string>();
                                    for (int i = 0; i < productImgs.Count; i++)
                                    {
                                        MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityDetail.commodityEntityDescribeArray.Add(productImgs[i].ToString());
                                    }
                                }
                            }
                            if (((IDictionary)jd).Contains("gift"))
                            {
                                JsonData commodityEntityGift = jd["gift"];
                                if (commodityEntityGift != null && commodityEntityGift.IsArray && commodityEntityGift.Count >= 1)
                                {
                                    List<string> giftList = new List<string>();
                                    for (int i = 0; i < commodityEntityGift.Count; i++)
                                    {
                                        if (commodityEntityGift[i].ToString().Trim() != string.Empty)
                                        {
                                            giftList.Add(commodityEntityGift[i].ToString());
                                        }
                                    }
                                    if (giftList.Count > 0)
                                    {
                                        MainManager.Instance.CommodityEntity_CollocationMonomer.entityGiftArray = giftList.ToArray();
                                    }
                                }
                            }
                            if (((IDictionary)jd).Contains("product_pivot_prodcut"))
                            {
                                JsonData productPivotProdcut = jd["product_pivot_prodcut"];
                                if (productPivotProdcut != null && productPivotProdcut.IsArray && productPivotProdcut.Count >= 1)
                                {
                                    MainManager.Instance.CommodityEntity_CollocationMonomer.collocationMonomer = new List<CommodityEntity_CollocationMonomer>();
                                    for (int i = 0; i < productPivotProdcut.Count; i++)
                                    {
                                        CommodityEntity_CollocationMonomer commodityEntity_collocationMonomerTemp = new CommodityEntity_CollocationMonomer();
                                        commodityEntity_collocationMonomerTemp.isSelect = false;
                                        if (productPivotProdcut[i]["relate_product_type"] != null)
                                        {
                                            switch (productPivotProdcut[i]["relate_product_type"].ToString())
                                            {
                                                case "SunGlass":
                                                    commodityEntity_collocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Sunglasses;
                                                    break;
                                                case "MyopicGlass":
                                                    commodityEntity_collocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Myopiaglasses;
                                                    break;
                                                case "FunctionGlass":
                                                    commodityEntity_collocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Functionalglasses;
                                                    break;
                                                case "TransparentContactLens":
                                                    commodityEntity_collocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Transparentglasses;
                                                    break;
                                                case "BeautyContactLens":
                                                    commodityEntity_collocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Beautyglasses;
                                                    break;
                                                case "Lens":
                                                    commodityEntity_collocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Lens;
                                                    break;
                                                case "NursingSupply":
                                                    commodityEntity_collocationMonomerTemp.collocationMonomerType = CommodityEntityTypeManager.Entity_Nursing;
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                        if (productPivotProdcut[i]["relate_product_id"] != null)
                                        {
                                            commodityEntity_collocationMonomerTemp.product_id = productPivotProdcut[i]["relate_product_id"].ToString();
                                        }
                                        if (productPivotProdcut[i]["color"] != null)
                                        {
                                            JsonData productPivotProdcutColor = productPivotProdcut[i]["color"];
                                            if (productPivotProdcutColor != null && productPivotProdcutColor.IsArray && productPivotProdcutColor.Count >= 1)
                                            {
                                                commodityEntity_collocationMonomerTemp.colorArray = new List<CollocationMonomerColorManager>();
                                                for (int j = 0; j < productPivotProdcutColor.Count; j++)
                                                {
                                                    CollocationMonomerColorManager collocationMonomerColorManagerTemp = new CollocationMonomerColorManager();
                                                    if (productPivotProdcutColor[j]["id"] != null)
                                                    {
                                                        collocationMonomerColorManagerTemp.id = productPivotProdcutColor[j]["id"].ToString();
                                                    }
                                                    if (productPivotProdcutColor[j]["color_name"] != null)
                                                    {
                                                        collocationMonomerColorManagerTemp.color_name = productPivotProdcutColor[j]["color_name"].ToString();
                                                    }
                                                    if (productPivotProdcutColor[j]["sku_code"] != null)
                                                    {
                                                        collocationMonomerColorManagerTemp.sku_code = productPivotProdcutColor[j]["sku_code"].ToString();
                                                    }
                                                    if (productPivotProdcutColor[j]["price"] != null)
                                                    {
                                                        collocationMonomerColorManagerTemp.price = productPivotProdcutColor[j]["price"].ToString();
                                                    }
                                                    if (productPivotProdcutColor[j]["color_img"] != null)
                                                    {
                                                        collocationMonomerColorManagerTemp.color_img = productPivotProdcutColor[j]["color_img"].ToString();
                                                    }
                                                    if (commodityEntity_collocationMonomerTemp.collocationMonomerType != CommodityEntityTypeManager.Entity_Transparentglasses && commodityEntity_collocationMonomerTemp.collocationMonomerType != CommodityEntityTypeManager.Entity_Nursing)
                                                    {
                                                        if (productPivotProdcutColor[j]["stock"] != null)
                                                        {
                                                            int stock = -1;
                                                            int.TryParse(productPivotProdcutColor[j]["stock"].ToString(), out stock);
                                                            collocationMonomerColorManagerTemp.stock = stock;
                                                        }
                                                    }
                                                    commodityEntity_collocationMonomerTemp.colorArray.Add(collocationMonomerColorManagerTemp);
                                                }
                                            }
                                        }
                                        if (productPivotProdcut[i]["sell_count"] != null)
                                        {
                                            int sell_count = 0;
                                            int.TryParse(productPivotProdcut[i]["sell_count"].ToString(), out sell_count);
                                            commodityEntity_collocationMonomerTemp.sell_count = sell_count;
                                        }
                                        if (productPivotProdcut[i]["try_on"] != null)
                                        {
                                            int try_on = 0;
                                            int.TryParse(productPivotProdcut[i]["try_on"].ToString(), out try_on);
                                            commodityEntity_collocationMonomerTemp.try_on = try_on;
                                        }
                                        if (productPivotProdcut[i]["stock"] != null)
                                        {
                                            int stock = -1;
                                            int.TryParse(productPivotProdcut[i]["stock"].ToString(), out stock);
                                            commodityEntity_collocationMonomerTemp.stock = stock;
                                        }
                                        if (productPivotProdcut[i]["origin_sale_price"] != null)
                                        {
                                            commodityEntity_collocationMonomerTemp.sale_price = productPivotProdcut[i]["origin_sale_price"].ToString();
                                        }
                                        if (productPivotProdcut[i]["origin_promotion_sale_price"] != null)
                                        {
                                            commodityEntity_collocationMonomerTemp.promotion_sale_price = productPivotProdcut[i]["origin_promotion_sale_price"].ToString();
                                        }
                                        if (productPivotProdcut[i]["first_title"] != null)
                                        {
                                            commodityEntity_collocationMonomerTemp.first_title = productPivotProdcut[i]["first_title"].ToString();
                                        }
                                        if (productPivotProdcut[i]["second_title"] != null)
                                        {
                                            commodityEntity_collocationMonomerTemp.second_title = productPivotProdcut[i]["second_title"].ToString();
                                        }
                                        if (productPivotProdcut[i]["thumb_img"] != null)
                                        {
                                            commodityEntity_collocationMonomerTemp.thumb_img = productPivotProdcut[i]["thumb_img"].ToString();
                                        }
                                        if (commodityEntity_collocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Sunglasses || commodityEntity_collocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || commodityEntity_collocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses || commodityEntity_collocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                                        {
                                            if (commodityEntity_collocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens || (commodityEntity_collocationMonomerTemp.collocationMonomerType != CommodityEntityTypeManager.Entity_Lens && productPivotProdcut[i]["has_rd"] != null && productPivotProdcut[i]["has_rd"].ToString() == "1"))
                                            {
                                                commodityEntity_collocationMonomerTemp.has_data = true;
                                                float rdTempMin = 10000f;
                                                float rdTempMax = 10000f;
                                                if (productPivotProdcut[i]["rd_lower_limit"] != null)
                                                {
                                                    if (!float.TryParse(productPivotProdcut[i]["rd_lower_limit"].ToString(), out rdTempMin)) rdTempMin = 10000f;
                                                }
                                                if (productPivotProdcut[i]["rd_upper_limit"] != null)
                                                {
                                                    if (!float.TryParse(productPivotProdcut[i]["rd_upper_limit"].ToString(), out rdTempMax)) rdTempMax = 10000f;
                                                }
                                                if (rdTempMin != 10000f && rdTempMax != 10000f)
                                                {
                                                    if (rdTempMin < rdTempMax)
                                                    {
                                                        commodityEntity_collocationMonomerTemp.rd_lower_limit = rdTempMin;
                                                        commodityEntity_collocationMonomerTemp.rd_upper_limit = rdTempMax;
                                                    }
                                                    else
                                                    {
                                                        commodityEntity_collocationMonomerTemp.rd_lower_limit = rdTempMax;
                                                        commodityEntity_collocationMonomerTemp.rd_upper_limit = rdTempMin;
                                                    }
                                                }
                                                float asTempMin = 10000f;
                                                float asTempMax = 10000f;
                                                if (productPivotProdcut[i]["as_lower_limit"] != null)
                                                {
                                                    if (!float.TryParse(productPivotProdcut[i]["as_lower_limit"].ToString(), out asTempMin)) asTempMin = 10000f;
                                                }
                                                if (productPivotProdcut[i]["as_upper_limit"] != null)
                                                {
                                                    if (!float.TryParse(productPivotProdcut[i]["as_upper_limit"].ToString(), out asTempMax)) asTempMax = 10000f;
                                                }
                                                if (asTempMin != 10000f && asTempMax != 10000f)
                                                {
                                                    if (asTempMin < asTempMax)
                                                    {
                                                        commodityEntity_collocationMonomerTemp.as_lower_limit = asTempMin;
                                                        commodityEntity_collocationMonomerTemp.as_upper_limit = asTempMax;
                                                    }
                                                    else
                                                    {
                                                        commodityEntity_collocationMonomerTemp.as_lower_limit = asTempMax;
                                                        commodityEntity_collocationMonomerTemp.as_upper_limit = asTempMin;
                                                    }
                                                }
                                                float axialTempMin = 10000f;
                                                float axialTempMax = 10000f;
                                                if (productPivotProdcut[i]["axial_lower_limit"] != null)
                                                {
                                                    if (!float.TryParse(productPivotProdcut[i]["axial_lower_limit"].ToString(), out axialTempMin)) axialTempMin = 10000f;
                                                }
                                                if (productPivotProdcut[i]["axial_upper_limit"] != null)
                                                {
                                                    if (!float.TryParse(productPivotProdcut[i]["axial_upper_limit"].ToString(), out axialTempMax)) axialTempMax = 10000f;
                                                }
                                                if (axialTempMin != 10000f && axialTempMax != 10000f)
                                                {
                                                    if (axialTempMin < axialTempMax)
                                                    {
                                                        commodityEntity_collocationMonomerTemp.axial_lower_limit = axialTempMin;
                                                        commodityEntity_collocationMonomerTemp.axial_upper_limit = axialTempMax;
                                                    }
                                                    else
                                                    {
                                                        commodityEntity_collocationMonomerTemp.axial_lower_limit = axialTempMax;
                                                        commodityEntity_collocationMonomerTemp.axial_upper_limit = axialTempMin;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                commodityEntity_collocationMonomerTemp.has_data = false;
                                            }
                                        }
                                        else if (commodityEntity_collocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || commodityEntity_collocationMonomerTemp.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                                        {
                                            commodityEntity_collocationMonomerTemp.has_data = true;
                                            float rdTempMin = 10000f;
                                            float rdTempMax = 10000f;
                                            if (productPivotProdcut[i]["lower_limit"] != null)
                                            {
                                                if (!float.TryParse(productPivotProdcut[i]["lower_limit"].ToString(), out rdTempMin)) rdTempMin = 10000f;
                                            }
                                            if (productPivotProdcut[i]["upper_limit"] != null)
                                            {
                                                if (!float.TryParse(productPivotProdcut[i]["upper_limit"].ToString(), out rdTempMax)) rdTempMax = 10000f;
                                            }
                                            if (rdTempMin != 10000f && rdTempMax != 10000f)
                                            {
                                                if (rdTempMin < rdTempMax)
                                                {
                                                    commodityEntity_collocationMonomerTemp.rd_lower_limit = rdTempMin;
                                                    commodityEntity_collocationMonomerTemp.rd_upper_limit = rdTempMax;
                                                }
                                                else
                                                {
                                                    commodityEntity_collocationMonomerTemp.rd_lower_limit = rdTempMax;
                                                    commodityEntity_collocationMonomerTemp.rd_upper_limit = rdTempMin;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            commodityEntity_collocationMonomerTemp.has_data = false;
                                        }
                                        if (productPivotProdcut[i]["customization"] != null)
                                        {
                                            commodityEntity_collocationMonomerTemp.customization = productPivotProdcut[i]["customization"].ToString();
                                        }
                                        MainManager.Instance.CommodityEntity_CollocationMonomer.collocationMonomer.Add(commodityEntity_collocationMonomerTemp);
                                    }
                                }
                            }
                            if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses)
                            {
                                CommodityEntity_Sunglasses commodityEntity_Sunglasses = MainManager.Instance.CommodityEntity_CollocationMonomer as CommodityEntity_Sunglasses;
                                if (commodityEntity_Sunglasses != null)
                                {
                                    if (jd["eye_size"] != null)
                                    {
                                        float eye_size = -1f;
                                        float.TryParse(jd["eye_size"].ToString(), out eye_size);
                                        commodityEntity_Sunglasses.eye_size = eye_size;
                                    }
                                    if (jd["bridge_size"] != null)
                                    {
                                        float bridge_size = -1f;
                                        float.TryParse(jd["bridge_size"].ToString(), out bridge_size);
                                        commodityEntity_Sunglasses.bridge_size = bridge_size;
                                    }
                                    if (jd["temple_size"] != null)
                                    {
                                        float temple_size = -1f;
                                        float.TryParse(jd["temple_size"].ToString(), out temple_size);
                                        commodityEntity_Sunglasses.temple_size = temple_size;
                                    }
                                    if (entity_collocationMonomer.has_data == true)
                                    {
                                        commodityEntity_Sunglasses.has_limit_data = true;
                                        commodityEntity_Sunglasses.rd_lower_limit = entity_collocationMonomer.rd_lower_limit;
                                        commodityEntity_Sunglasses.rd_upper_limit = entity_collocationMonomer.rd_upper_limit;
                                        commodityEntity_Sunglasses.as_lower_limit = entity_collocationMonomer.as_lower_limit;
                                        commodityEntity_Sunglasses.as_upper_limit = entity_collocationMonomer.as_upper_limit;
                                        commodityEntity_Sunglasses.axial_lower_limit = entity_collocationMonomer.axial_lower_limit;
                                        commodityEntity_Sunglasses.axial_upper_limit = entity_collocationMonomer.axial_upper_limit;
                                    }
                                    else
                                    {
                                        commodityEntity_Sunglasses.has_limit_data = false;
                                    }
                                    if (jd["model_info"] != null)
                                    {
                                        if (jd["model_info"]["code"] != null)
                                        {
                                            commodityEntity_Sunglasses.modelInfoManager.code = jd["model_info"]["code"].ToString() + string.Empty;
                                        }
                                        if (jd["model_info"]["version"] != null)
                                        {
                                            int version = 1;
                                            int.TryParse(jd["model_info"]["version"].ToString(), out version);
                                            commodityEntity_Sunglasses.modelInfoManager.version = version;
                                        }
                                        if (jd["model_info"]["three_model_url"] != null)
                                        {
                                            commodityEntity_Sunglasses.modelInfoManager.model_30d_url = jd["model_info"]["three_model_url"].ToString() + string.Empty;
                                        }
                                    }
                                }
                            }
                            else if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                            {
                                CommodityEntity_Myopiaglasses commodityEntity_Myopiaglasses = MainManager.Instance.CommodityEntity_CollocationMonomer as CommodityEntity_Myopiaglasses;
                                if (commodityEntity_Myopiaglasses != null)
                                {
                                    if (jd["eye_size"] != null)
                                    {
                                        float eye_size = -1f;
                                        float.TryParse(jd["eye_size"].ToString(), out eye_size);
                                        commodityEntity_Myopiaglasses.eye_size = eye_size;
                                    }
                                    if (jd["bridge_size"] != null)
                                    {
                                        float bridge_size = -1f;
                                        float.TryParse(jd["bridge_size"].ToString(), out bridge_size);
                                        commodityEntity_Myopiaglasses.bridge_size = bridge_size;
                                    }
                                    if (jd["temple_size"] != null)
                                    {
                                        float temple_size = -1f;
                                        float.TryParse(jd["temple_size"].ToString(), out temple_size);
                                        commodityEntity_Myopiaglasses.temple_size = temple_size;
                                    }
                                    if (entity_collocationMonomer.has_data == true)
                                    {
                                        commodityEntity_Myopiaglasses.has_limit_data = true;
                                        commodityEntity_Myopiaglasses.rd_lower_limit = entity_collocationMonomer.rd_lower_limit;
                                        commodityEntity_Myopiaglasses.rd_upper_limit = entity_collocationMonomer.rd_upper_limit;
                                        commodityEntity_Myopiaglasses.as_lower_limit = entity_collocationMonomer.as_lower_limit;
                                        commodityEntity_Myopiaglasses.as_upper_limit = entity_collocationMonomer.as_upper_limit;
                                        commodityEntity_Myopiaglasses.axial_lower_limit = entity_collocationMonomer.axial_lower_limit;
                                        commodityEntity_Myopiaglasses.axial_upper_limit = entity_collocationMonomer.axial_upper_limit;
                                    }
                                    else
                                    {
                                        commodityEntity_Myopiaglasses.has_limit_data = false;
                                    }
                                    if (jd["model_info"] != null)
                                    {
                                        if (jd["model_info"]["code"] != null)
                                        {
                                            commodityEntity_Myopiaglasses.modelInfoManager.code = jd["model_info"]["code"].ToString() + string.Empty;
                                        }
                                        if (jd["model_info"]["version"] != null)
                                        {
                                            int version = 1;
                                            int.TryParse(jd["model_info"]["version"].ToString(), out version);
                                            commodityEntity_Myopiaglasses.modelInfoManager.version = version;
                                        }
                                        if (jd["model_info"]["three_model_url"] != null)
                                        {
                                            commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url = jd["model_info"]["three_model_url"].ToString() + string.Empty;
                                        }
                                    }
                                }
                            }
                            else if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                            {
                                CommodityEntity_Functionalglasses commodityEntity_Functionalglasses = MainManager.Instance.CommodityEntity_CollocationMonomer as CommodityEntity_Functionalglasses;
                                if (commodityEntity_Functionalglasses != null)
                                {
                                    if (jd["eye_size"] != null)
                                    {
                                        float eye_size = -1f;
                                        float.TryParse(jd["eye_size"].ToString(), out eye_size);
                                        commodityEntity_Functionalglasses.eye_size = eye_size;
                                    }
                                    if (jd["bridge_size"] != null)
                                    {
                                        float bridge_size = -1f;
                                        float.TryParse(jd["bridge_size"].ToString(), out bridge_size);
                                        commodityEntity_Functionalglasses.bridge_size = bridge_size;
                                    }
                                    if (jd["temple_size"] != null)
                                    {
                                        float temple_size = -1f;
                                        float.TryParse(jd["temple_size"].ToString(), out temple_size);
                                        commodityEntity_Functionalglasses.temple_size = temple_size;
                                    }
                                    if (entity_collocationMonomer.has_data == true)
                                    {
                                        commodityEntity_Functionalglasses.has_limit_data = true;
                                        commodityEntity_Functionalglasses.rd_lower_limit = entity_collocationMonomer.rd_lower_limit;
                                        commodityEntity_Functionalglasses.rd_upper_limit = entity_collocationMonomer.rd_upper_limit;
                                        commodityEntity_Functionalglasses.as_lower_limit = entity_collocationMonomer.as_lower_limit;
                                        commodityEntity_Functionalglasses.as_upper_limit = entity_collocationMonomer.as_upper_limit;
                                        commodityEntity_Functionalglasses.axial_lower_limit = entity_collocationMonomer.axial_lower_limit;
                                        commodityEntity_Functionalglasses.axial_upper_limit = entity_collocationMonomer.axial_upper_limit;
                                    }
                                    else
                                    {
                                        commodityEntity_Functionalglasses.has_limit_data = false;
                                    }
                                    if (jd["model_info"] != null)
                                    {
                                        if (jd["model_info"]["code"] != null)
                                        {
                                            commodityEntity_Functionalglasses.modelInfoManager.code = jd["model_info"]["code"].ToString() + string.Empty;
                                        }
                                        if (jd["model_info"]["version"] != null)
                                        {
                                            int version = 1;
                                            int.TryParse(jd["model_info"]["version"].ToString(), out version);
                                            commodityEntity_Functionalglasses.modelInfoManager.version = version;
                                        }
                                        if (jd["model_info"]["three_model_url"] != null)
                                        {
                                            commodityEntity_Functionalglasses.modelInfoManager.model_30d_url = jd["model_info"]["three_model_url"].ToString() + string.Empty;
                                        }
                                    }
                                }
                            }
                            else if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses)
                            {
                                CommodityEntity_Transparentglasses commodityEntity_Transparentglasses = MainManager.Instance.CommodityEntity_CollocationMonomer as CommodityEntity_Transparentglasses;
                                if (commodityEntity_Transparentglasses != null)
                                {
                                    commodityEntity_Transparentglasses.customization = entity_collocationMonomer.customization;
                                    commodityEntity_Transparentglasses.rd_lower_limit = entity_collocationMonomer.rd_lower_limit;
                                    commodityEntity_Transparentglasses.rd_upper_limit = entity_collocationMonomer.rd_upper_limit;
                                }
                            }
                            else if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
                            {
                                CommodityEntity_Beautyglasses commodityEntity_Beautyglasses = MainManager.Instance.CommodityEntity_CollocationMonomer as CommodityEntity_Beautyglasses;
                                if (commodityEntity_Beautyglasses != null)
                                {
                                    commodityEntity_Beautyglasses.customization = entity_collocationMonomer.customization;
                                    commodityEntity_Beautyglasses.rd_lower_limit = entity_collocationMonomer.rd_lower_limit;
                                    commodityEntity_Beautyglasses.rd_upper_limit = entity_collocationMonomer.rd_upper_limit;
                                }
                            }
                            else if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                            {
                                CommodityEntity_Lens commodityEntity_Lens = MainManager.Instance.CommodityEntity_CollocationMonomer as CommodityEntity_Lens;
                                if (commodityEntity_Lens != null)
                                {
                                    commodityEntity_Lens.customization = entity_collocationMonomer.customization;
                                    commodityEntity_Lens.rd_lower_limit = entity_collocationMonomer.rd_lower_limit;
                                    commodityEntity_Lens.rd_upper_limit = entity_collocationMonomer.rd_upper_limit;
                                    commodityEntity_Lens.as_lower_limit = entity_collocationMonomer.as_lower_limit;
                                    commodityEntity_Lens.as_upper_limit = entity_collocationMonomer.as_upper_limit;
                                    commodityEntity_Lens.axial_lower_limit = entity_collocationMonomer.axial_lower_limit;
                                    commodityEntity_Lens.axial_upper_limit = entity_collocationMonomer.axial_upper_limit;
                                }
                            }
                            else if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Nursing)
                            {
                            }
                            if (MainManager.Instance.CommodityEntity_CollocationMonomer != null)
                            {
                                ClassificationTypeManager classificationTyeManagerTemp = MainManager.Instance.classification_commodityDetailType;
                                ICommodityEntity CommodityEntityTemp = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityEntity);
                                MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone(MainManager.Instance.CommodityEntity_CollocationMonomer);
                                if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Sunglasses)
                                {
                                    MainManager.Instance.classification_commodityDetailType = ClassificationTypeManager.GlassesType1;
                                    CommodityEntity_Sunglasses commodityEntity_Sunglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Sunglasses;
                                    if (MainManager.Instance.tryManager != null && commodityEntity_Sunglasses != null && commodityEntity_Sunglasses.modelInfoManager != null)
                                    {
                                        if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                                        {
                                            EventController.Instance.reqTryForContrast(false, false);
                                        }
                                        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
                                        {
                                            EventController.Instance.reqTryFor2D(false, false);
                                        }
                                        if (MainManager.Instance.IsTryForQuarivik == true)
                                        {
                                            EventController.Instance.reqTryForQuarivik(false, false);
                                        }
                                        MainManager.Instance.tryManager.reqHistoryModelClear();
                                        if (MainManager.Instance.tryManager.TryModel_1_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
                                            MainManager.Instance.tryManager.TryModel_1_Number.text = "0/0";
                                        }
                                        if (MainManager.Instance.tryManager.TryModel_2_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
                                        }
                                        if (MainManager.Instance.tryManager.TryModel_3_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
                                        }
                                        if (MainManager.Instance.tryManager.TryModel_4_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
                                        }
                                        if (commodityEntity_Sunglasses.modelInfoManager.model_30d_url != null && commodityEntity_Sunglasses.modelInfoManager.model_30d_url != string.Empty)
                                        {
                                            if (MainManager.Instance.mainUIManager.Try3DError != null)
                                            {
                                                MainManager.Instance.mainUIManager.Try3DError.SetActive(false);
                                            }
                                            MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Sunglasses.commodityEntityType, commodityEntity_Sunglasses.product_id, commodityEntity_Sunglasses.modelInfoManager.model_30d_url, commodityEntity_Sunglasses.modelInfoManager.version, commodityEntity_Sunglasses.eye_size, commodityEntity_Sunglasses.bridge_size, ModeltoActiveStateManager.TryModel_1_Active, true);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqTry3DError();
                                        }
                                    }
                                    MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                }
                                else if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Myopiaglasses)
                                {
                                    MainManager.Instance.classification_commodityDetailType = ClassificationTypeManager.GlassesType0;
                                    CommodityEntity_Myopiaglasses commodityEntity_Myopiaglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Myopiaglasses;
                                    if (MainManager.Instance.tryManager != null && commodityEntity_Myopiaglasses != null && commodityEntity_Myopiaglasses.modelInfoManager != null)
                                    {
                                        if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                                        {
                                            EventController.Instance.reqTryForContrast(false, false);
                                        }
                                        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
                                        {
                                            EventController.Instance.reqTryFor2D(false, false);
                                        }
                                        if (MainManager.Instance.IsTryForQuarivik == true)
                                        {
                                            EventController.Instance.reqTryForQuarivik(false, false);
                                        }
                                        MainManager.Instance.tryManager.reqHistoryModelClear();
                                        if (MainManager.Instance.tryManager.TryModel_1_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
                                            MainManager.Instance.tryManager.TryModel_1_Number.text = "0/0";
                                        }
                                        if (MainManager.Instance.tryManager.TryModel_2_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
                                        }
                                        if (MainManager.Instance.tryManager.TryModel_3_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
                                        }
                                        if (MainManager.Instance.tryManager.TryModel_4_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
                                        }
                                        if (commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url != null && commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url != string.Empty)
                                        {
                                            if (MainManager.Instance.mainUIManager.Try3DError != null)
                                            {
                                                MainManager.Instance.mainUIManager.Try3DError.SetActive(false);
                                            }
                                            MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Myopiaglasses.commodityEntityType, commodityEntity_Myopiaglasses.product_id, commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url, commodityEntity_Myopiaglasses.modelInfoManager.version, commodityEntity_Myopiaglasses.eye_size, commodityEntity_Myopiaglasses.bridge_size, ModeltoActiveStateManager.TryModel_1_Active, true);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqTry3DError();
                                        }
                                    }
                                    MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                }
                                else if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Functionalglasses)
                                {
                                    MainManager.Instance.classification_commodityDetailType = ClassificationTypeManager.GlassesType2;
                                    CommodityEntity_Functionalglasses commodityEntity_Functionalglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Functionalglasses;
                                    if (MainManager.Instance.tryManager != null && commodityEntity_Functionalglasses != null && commodityEntity_Functionalglasses.modelInfoManager != null)
                                    {
                                        if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                                        {
                                            EventController.Instance.reqTryForContrast(false, false);
                                        }
                                        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
                                        {
                                            EventController.Instance.reqTryFor2D(false, false);
                                        }
                                        if (MainManager.Instance.IsTryForQuarivik == true)
                                        {
                                            EventController.Instance.reqTryForQuarivik(false, false);
                                        }
                                        MainManager.Instance.tryManager.reqHistoryModelClear();
                                        if (MainManager.Instance.tryManager.TryModel_1_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
                                            MainManager.Instance.tryManager.TryModel_1_Number.text = "0/0";
                                        }
                                        if (MainManager.Instance.tryManager.TryModel_2_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
                                        }
                                        if (MainManager.Instance.tryManager.TryModel_3_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
                                        }
                                        if (MainManager.Instance.tryManager.TryModel_4_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
                                        }
                                        if (commodityEntity_Functionalglasses.modelInfoManager.model_30d_url != null && commodityEntity_Functionalglasses.modelInfoManager.model_30d_url != string.Empty)
                                        {
                                            if (MainManager.Instance.mainUIManager.Try3DError != null)
                                            {
                                                MainManager.Instance.mainUIManager.Try3DError.SetActive(false);
                                            }
                                            MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Functionalglasses.commodityEntityType, commodityEntity_Functionalglasses.product_id, commodityEntity_Functionalglasses.modelInfoManager.model_30d_url, commodityEntity_Functionalglasses.modelInfoManager.version, commodityEntity_Functionalglasses.eye_size, commodityEntity_Functionalglasses.bridge_size, ModeltoActiveStateManager.TryModel_1_Active, true);
                                        }
                                        else
                                        {
                                            MainManager.Instance.mainUIManager.reqTry3DError();
                                        }
                                    }
                                    MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                }
                                else if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Transparentglasses)
                                {
                                    MainManager.Instance.classification_commodityDetailType = ClassificationTypeManager.TransparentContactLenses;
                                    MainManager.Instance.mainDetailManager.reqTransparentglassesMainDetail();
                                }
                                else if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Beautyglasses)
                                {
                                    MainManager.Instance.classification_commodityDetailType = ClassificationTypeManager.BeautyContactLenses;
                                    CommodityEntity_Beautyglasses commodityEntity_Beautyglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Beautyglasses;
                                    if (MainManager.Instance.tryManager != null && commodityEntity_Beautyglasses != null && commodityEntity_Beautyglasses != null)
                                    {
                                        if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                                        {
                                            EventController.Instance.reqTryForContrast(false, false);
                                        }
                                        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
                                        {
                                            EventController.Instance.reqTryFor2D(false, false);
                                        }
                                        if (MainManager.Instance.IsTryForQuarivik == true)
                                        {
                                            EventController.Instance.reqTryForQuarivik(false, false);
                                        }
                                        MainManager.Instance.tryManager.reqHistoryModelClear();
                                        if (MainManager.Instance.tryManager.TryModel_1_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
                                            MainManager.Instance.tryManager.TryModel_1_Number.text = "0/0";
                                        }
                                        if (MainManager.Instance.tryManager.TryModel_2_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
                                        }
                                        if (MainManager.Instance.tryManager.TryModel_3_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
                                        }
                                        if (MainManager.Instance.tryManager.TryModel_4_Number != null)
                                        {
                                            MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
                                        }
                                        if (commodityEntity_Beautyglasses.meitongInfoManager != null && commodityEntity_Beautyglasses.meitongInfoManager.model_30d_url != null && commodityEntity_Beautyglasses.meitongInfoManager.model_30d_url.Count != 0)
                                        {
                                            if (MainManager.Instance.mainUIManager.Try3DError != null)
                                            {
                                                MainManager.Instance.mainUIManager.Try3DError.SetActive(false);
                                            }
                                            MainManager.Instance.tryManager.reqLoadTryMeitong(commodityEntity_Beautyglasses.commodityEntityType, commodityEntity_Beautyglasses.meitongInfoManager, commodityEntity_Beautyglasses.product_id, commodityEntity_Beautyglasses.meitongInfoManager.model_30d_url[0], commodityEntity_Beautyglasses.meitongInfoManager.material_shader[0], ModeltoActiveStateManager.TryModel_1_Active, true);
                                        }
                                    }
                                    MainManager.Instance.mainDetailManager.reqBeautyglassesMainDetail();
                                }
                                else if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Lens)
                                {
                                    MainManager.Instance.classification_commodityDetailType = ClassificationTypeManager.Lens;
                                    MainManager.Instance.mainDetailManager.reqLensMainDetail();
                                }
                                else if (MainManager.Instance.CommodityEntity_CollocationMonomer.commodityEntityType == CommodityEntityTypeManager.Entity_Nursing)
                                {
                                    MainManager.Instance.classification_commodityDetailType = ClassificationTypeManager.NursingSupplies;
                                    MainManager.Instance.mainDetailManager.reqNursingSuppliesMainDetail();
                                }
                                MainManager.Instance.mainDetailManager.CommodityEntityBackButton.gameObject.SetActive(true);
                                MainManager.Instance.mainDetailManager.CommodityEntityBackButton.onClick.RemoveAllListeners();
                                MainManager.Instance.mainDetailManager.CommodityEntityBackButton.onClick.AddListener(delegate ()
                                {
                                    MainManager.Instance.CommodityEntity = ScriptCoreU.AnonymousCoreU.Clone(CommodityEntityTemp);
                                    MainManager.Instance.classification_commodityDetailType = classificationTyeManagerTemp;
                                    if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType1)
                                    {
                                        CommodityEntity_Sunglasses commodityEntity_Sunglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Sunglasses;
                                        if (MainManager.Instance.tryManager != null && commodityEntity_Sunglasses != null && commodityEntity_Sunglasses.modelInfoManager != null)
                                        {
                                            if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                                            {
                                                EventController.Instance.reqTryForContrast(false, false);
                                            }
                                            if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
                                            {
                                                EventController.Instance.reqTryFor2D(false, false);
                                            }
                                            if (MainManager.Instance.IsTryForQuarivik == true)
                                            {
                                                EventController.Instance.reqTryForQuarivik(false, false);
                                            }
                                            MainManager.Instance.tryManager.reqHistoryModelClear();
                                            if (MainManager.Instance.tryManager.TryModel_1_Number != null)
                                            {
                                                MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
                                                MainManager.Instance.tryManager.TryModel_1_Number.text = "0/0";
                                            }
                                            if (MainManager.Instance.tryManager.TryModel_2_Number != null)
                                            {
                                                MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
                                            }
                                            if (MainManager.Instance.tryManager.TryModel_3_Number != null)
                                            {
                                                MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
                                            }
                                            if (MainManager.Instance.tryManager.TryModel_4_Number != null)
                                            {
                                                MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
                                            }
                                            if (commodityEntity_Sunglasses.modelInfoManager.model_30d_url != null && commodityEntity_Sunglasses.modelInfoManager.model_30d_url != string.Empty)
                                            {
                                                if (MainManager.Instance.mainUIManager.Try3DError != null)
                                                {
                                                    MainManager.Instance.mainUIManager.Try3DError.SetActive(false);
                                                }
                                                MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Sunglasses.commodityEntityType, commodityEntity_Sunglasses.product_id, commodityEntity_Sunglasses.modelInfoManager.model_30d_url, commodityEntity_Sunglasses.modelInfoManager.version, commodityEntity_Sunglasses.eye_size, commodityEntity_Sunglasses.bridge_size, ModeltoActiveStateManager.TryModel_1_Active, true);
                                            }
                                            else
                                            {
                                                MainManager.Instance.mainUIManager.reqTry3DError();
                                            }
                                        }
                                        MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                    }
                                    else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType0)
                                    {
                                        CommodityEntity_Myopiaglasses commodityEntity_Myopiaglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Myopiaglasses;
                                        if (MainManager.Instance.tryManager != null && commodityEntity_Myopiaglasses != null && commodityEntity_Myopiaglasses.modelInfoManager != null)
                                        {
                                            if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                                            {
                                                EventController.Instance.reqTryForContrast(false, false);
                                            }
                                            if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
                                            {
                                                EventController.Instance.reqTryFor2D(false, false);
                                            }
                                            if (MainManager.Instance.IsTryForQuarivik == true)
                                            {
                                                EventController.Instance.reqTryForQuarivik(false, false);
                                            }
                                            MainManager.Instance.tryManager.reqHistoryModelClear();
                                            if (MainManager.Instance.tryManager.TryModel_1_Number != null)
                                            {
                                                MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
                                                MainManager.Instance.tryManager.TryModel_1_Number.text = "0/0";
                                            }
                                            if (MainManager.Instance.tryManager.TryModel_2_Number != null)
                                            {
                                                MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
                                            }
                                            if (MainManager.Instance.tryManager.TryModel_3_Number != null)
                                            {
                                                MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
                                            }
                                            if (MainManager.Instance.tryManager.TryModel_4_Number != null)
                                            {
                                                MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
                                            }
                                            if (commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url != null && commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url != string.Empty)
                                            {
                                                if (MainManager.Instance.mainUIManager.Try3DError != null)
                                                {
                                                    MainManager.Instance.mainUIManager.Try3DError.SetActive(false);
                                                }
                                                MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Myopiaglasses.commodityEntityType, commodityEntity_Myopiaglasses.product_id, commodityEntity_Myopiaglasses.modelInfoManager.model_30d_url, commodityEntity_Myopiaglasses.modelInfoManager.version, commodityEntity_Myopiaglasses.eye_size, commodityEntity_Myopiaglasses.bridge_size, ModeltoActiveStateManager.TryModel_1_Active, true);
                                            }
                                            else
                                            {
                                                MainManager.Instance.mainUIManager.reqTry3DError();
                                            }
                                        }
                                        MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                    }
                                    else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.GlassesType2)
                                    {
                                        CommodityEntity_Functionalglasses commodityEntity_Functionalglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Functionalglasses;
                                        if (MainManager.Instance.tryManager != null && commodityEntity_Functionalglasses != null && commodityEntity_Functionalglasses.modelInfoManager != null)
                                        {
                                            if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                                            {
                                                EventController.Instance.reqTryForContrast(false, false);
                                            }
                                            if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
                                            {
                                                EventController.Instance.reqTryFor2D(false, false);
                                            }
                                            if (MainManager.Instance.IsTryForQuarivik == true)
                                            {
                                                EventController.Instance.reqTryForQuarivik(false, false);
                                            }
                                            MainManager.Instance.tryManager.reqHistoryModelClear();
                                            if (MainManager.Instance.tryManager.TryModel_1_Number != null)
                                            {
                                                MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
                                                MainManager.Instance.tryManager.TryModel_1_Number.text = "0/0";
                                            }
                                            if (MainManager.Instance.tryManager.TryModel_2_Number != null)
                                            {
                                                MainManager.Instance.tryManager.TryModel_2_Number.gameObject.SetActive(false);
                                            }
                                            if (MainManager.Instance.tryManager.TryModel_3_Number != null)
                                            {
                                                MainManager.Instance.tryManager.TryModel_3_Number.gameObject.SetActive(false);
                                            }
                                            if (MainManager.Instance.tryManager.TryModel_4_Number != null)
                                            {
                                                MainManager.Instance.tryManager.TryModel_4_Number.gameObject.SetActive(false);
                                            }
                                            if (commodityEntity_Functionalglasses.modelInfoManager.model_30d_url != null && commodityEntity_Functionalglasses.modelInfoManager.model_30d_url != string.Empty)
                                            {
                                                if (MainManager.Instance.mainUIManager.Try3DError != null)
                                                {
                                                    MainManager.Instance.mainUIManager.Try3DError.SetActive(false);
                                                }
                                                MainManager.Instance.tryManager.reqLoadTryModel(commodityEntity_Functionalglasses.commodityEntityType, commodityEntity_Functionalglasses.product_id, commodityEntity_Functionalglasses.modelInfoManager.model_30d_url, commodityEntity_Functionalglasses.modelInfoManager.version, commodityEntity_Functionalglasses.eye_size, commodityEntity_Functionalglasses.bridge_size, ModeltoActiveStateManager.TryModel_1_Active, true);
                                            }
                                            else
                                            {
                                                MainManager.Instance.mainUIManager.reqTry3DError();
                                            }
                                        }
                                        MainManager.Instance.mainDetailManager.reqGlassesMainDetail();
                                    }
                                    else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.TransparentContactLenses)
                                    {
                                        MainManager.Instance.mainDetailManager.reqTransparentglassesMainDetail();
                                    }
                                    else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.BeautyContactLenses)
                                    {
                                        MainManager.Instance.mainDetailManager.reqBeautyglassesMainDetail();
                                    }
                                    else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.Lens)
                                    {
                                        MainManager.Instance.mainDetailManager.reqLensMainDetail();
                                    }
                                    else if (MainManager.Instance.classification_commodityDetailType == ClassificationTypeManager.NursingSupplies)
                                    {
                                        MainManager.Instance.mainDetailManager.reqNursingSuppliesMainDetail();
                                    }
                                    MainManager.Instance.mainDetailManager.CommodityEntityBackButton.onClick.RemoveAllListeners();
                                    MainManager.Instance.CommodityEntity_CollocationMonomer = null;
                                    MainManager.Instance.mainDetailManager.CommodityEntityBackButton.gameObject.SetActive(false);
                                });
                            }
                        }
                    }
                    else
                    {
                        MainManager.Instance.CommodityEntity_CollocationMonomer = null;
                        Debug.Log("CommodityFilter_CollocationMonomer=查询失败");
                    }
                }
                catch (Exception e)
                {
                    Debug.Log(e.ToString());
                    MainManager.Instance.CommodityEntity_CollocationMonomer = null;
                    Debug.Log("CommodityFilter_CollocationMonomer=查询失败");
                }
            }
        }
    }
}
