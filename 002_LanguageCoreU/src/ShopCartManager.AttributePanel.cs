using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using LanguageCoreU;

/// <summary>
/// 购物车属性面板_打开（修改商品）
/// </summary>
public partial class ShopCartManager : MonoBehaviour
{
    /// <summary>
    /// Opens the cart-row edit panel for the item (intValue of length 1) or for the bundle part
    /// intValue[1] (length 2). The panel works on a deep copy of the row: the panel's private
    /// handlers write into the copy, the Sure button hands it to callback, and the close button
    /// drops it, so the row changes only on Sure.
    /// </summary>
    public void ShopCartAttributePanelAttribute(Commodity_OrderMonomer commodity_OrderMonomer, int[] intValue, Action<Commodity_OrderMonomer> callback)
    {
        if (commodity_OrderMonomer == null || commodity_OrderMonomer.CommodityEntity == null || intValue == null || (intValue.Length != 1 && intValue.Length != 2))
        {
            return;
        }
        ShopCartAttributeParameters p = m_ShopCartAttributeParameters;
        Commodity_OrderMonomer copy = commodity_OrderMonomer.Clone();
        ICommodityEntity entity = copy.CommodityEntity;
        bool part = intValue.Length == 2;
        CommodityEntity_CollocationMonomer monomer = part ? entity.collocationMonomer[intValue[1]] : null;
        CommodityEntityTypeManager type = part ? monomer.collocationMonomerType : entity.commodityEntityType;
        bool isFrame = type == CommodityEntityTypeManager.Entity_Sunglasses || type == CommodityEntityTypeManager.Entity_Myopiaglasses || type == CommodityEntityTypeManager.Entity_Functionalglasses;
        bool isInvisible = type == CommodityEntityTypeManager.Entity_Transparentglasses || type == CommodityEntityTypeManager.Entity_Beautyglasses;
        bool isLens = type == CommodityEntityTypeManager.Entity_Lens;

        p.ShopCartAttributePanel.SetActive(true);

        //清空事件（面板每次打开都重新托管）
        p.ShopCartAttribute_SureButton.onClick.RemoveAllListeners();
        p.ShopCartAttribute_CloseButton.onClick.RemoveAllListeners();
        Dropdown[] faceDropdowns = { p.ShopCartAttribute_FaceWidthDropdown, p.ShopCartAttribute_GlassesLegsLengthDropdown, p.ShopCartAttribute_NasalSpacingDropdown };
        Dropdown[] eyeDropdowns = { p.ShopCartAttribute_RightDegressDropdown, p.ShopCartAttribute_LeftDegressDropdown, p.ShopCartAttribute_RightAstigmatismDropdown, p.ShopCartAttribute_LeftAstigmatismDropdown, p.ShopCartAttribute_RightAxialDropdown, p.ShopCartAttribute_LeftAxialDropdown, p.ShopCartAttribute_PDDropdown };
        Dropdown[] moreDropdowns = { p.ShopCartAttribute_MPD_R_dropdown, p.ShopCartAttribute_MPD_L_dropdown, p.ShopCartAttribute_MPV_R_dropdown, p.ShopCartAttribute_MPV_L_dropdown, p.ShopCartAttribute_PV_dropdown, p.ShopCartAttribute_CV_R_dropdown, p.ShopCartAttribute_CV_L_dropdown, p.ShopCartAttribute_NL_R_dropdown, p.ShopCartAttribute_NL_L_dropdown, p.ShopCartAttribute_CC_R_dropdown, p.ShopCartAttribute_CC_L_dropdown, p.ShopCartAttribute_Strabismus_R_dropdown, p.ShopCartAttribute_Strabismus_L_dropdown, p.ShopCartAttribute_PMS_R_dropdown, p.ShopCartAttribute_PMS_L_dropdown };
        string[] moreNames = { "r_mpd", "l_mpd", "r_mpv", "l_mpv", "pv", "r_cv", "l_cv", "r_nl", "l_nl", "r_cc", "l_cc", "r_strabismus", "l_strabismus", "r_pms", "l_pms" };
        foreach (Dropdown d in faceDropdowns) d.onValueChanged.RemoveAllListeners();
        foreach (Dropdown d in eyeDropdowns) d.onValueChanged.RemoveAllListeners();
        foreach (Dropdown d in moreDropdowns) d.onValueChanged.RemoveAllListeners();
        p.ShopCartAttribute_Myopic.onValueChanged.RemoveAllListeners();
        p.ShopCartAttribute_Hyperopia.onValueChanged.RemoveAllListeners();
        p.ShopCartAttribute_WaitforOptometry.onValueChanged.RemoveAllListeners();
        p.ShopCartAttribute_RemarksInputField.onValueChanged.RemoveAllListeners();

        #region 订单数据（主商品取订单实体，搭配商品取搭配属性）
        CollocationMonomer_OrderAttribute attr = null;
        if (part)
        {
            if (monomer.collocationMonomer_OrderAttribute == null)
            {
                monomer.collocationMonomer_OrderAttribute = new CollocationMonomer_OrderAttribute();
                monomer.collocationMonomer_OrderAttribute.has_cyl = isFrame ? monomer.has_data : (isInvisible ? monomer.customization == "1" : isLens);
            }
            attr = monomer.collocationMonomer_OrderAttribute;
        }
        CommodityOrder_Frame frame = part ? null : copy.CommodityOrder as CommodityOrder_Frame;
        CommodityOrder_Invisibleglasses invisible = part ? null : copy.CommodityOrder as CommodityOrder_Invisibleglasses;
        CommodityOrder_Lens lens = part ? null : copy.CommodityOrder as CommodityOrder_Lens;

        bool fillIn = false, myopic = true, hasCyl = false;
        string[] face = { string.Empty, string.Empty, string.Empty };
        string[] eye = { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        string[] more = null;
        string remarks = string.Empty;
        string colorId = null;
        if (attr != null)
        {
            fillIn = attr.is_fillin; myopic = attr.is_myopic; hasCyl = attr.has_cyl;
            face = new string[] { attr.face_width, attr.glasses_legs_length, attr.nasal_spacin };
            eye = new string[] { attr.r_sph, attr.l_sph, attr.r_cyl, attr.l_cyl, attr.r_aixs, attr.l_aixs, attr.pd };
            more = new string[] { attr.r_mpd, attr.l_mpd, attr.r_mpv, attr.l_mpv, attr.pv, attr.r_cv, attr.l_cv, attr.r_nl, attr.l_nl, attr.r_cc, attr.l_cc, attr.r_strabismus, attr.l_strabismus, attr.r_pms, attr.l_pms };
            remarks = attr.remarks;
        }
        else if (frame != null)
        {
            fillIn = frame.has_optometry; myopic = frame.has_myopic; hasCyl = true; colorId = frame.color_id;
            face = new string[] { frame.face_width, frame.glasses_legs_length, frame.nasal_spacin };
            eye = new string[] { frame.r_sph, frame.l_sph, frame.r_cyl, frame.l_cyl, frame.r_aixs, frame.l_aixs, frame.pd };
            more = new string[] { frame.r_mpd, frame.l_mpd, frame.r_mpv, frame.l_mpv, frame.pv, frame.r_cv, frame.l_cv, frame.r_nl, frame.l_nl, frame.r_cc, frame.l_cc, frame.r_strabismus, frame.l_strabismus, frame.r_pms, frame.l_pms };
            remarks = frame.remarks;
        }
        else if (invisible != null)
        {
            fillIn = invisible.has_optometry; myopic = invisible.has_myopic; hasCyl = invisible.has_cyl; colorId = invisible.color_id;
            eye = new string[] { invisible.r_sph, invisible.l_sph, invisible.r_cyl, invisible.l_cyl, invisible.r_aixs, invisible.l_aixs, string.Empty };
        }
        else if (lens != null)
        {
            fillIn = lens.has_optometry; myopic = lens.has_myopic; hasCyl = true; colorId = lens.color_id;
            eye = new string[] { lens.r_sph, lens.l_sph, lens.r_cyl, lens.l_cyl, lens.r_aixs, lens.l_aixs, lens.pd };
            more = new string[] { lens.r_mpd, lens.l_mpd, lens.r_mpv, lens.l_mpv, lens.pv, lens.r_cv, lens.l_cv, lens.r_nl, lens.l_nl, lens.r_cc, lens.l_cc, lens.r_strabismus, lens.l_strabismus, lens.r_pms, lens.l_pms };
            remarks = lens.remarks;
        }
        #endregion

        #region 商品范围（10000 表示不限）
        float rd_lower = 10000, rd_upper = 10000, as_lower = 10000, as_upper = 10000, axial_lower = 10000, axial_upper = 10000;
        string customization = string.Empty;
        bool has_data = true;
        if (part)
        {
            rd_lower = monomer.rd_lower_limit; rd_upper = monomer.rd_upper_limit; as_lower = monomer.as_lower_limit; as_upper = monomer.as_upper_limit;
            axial_lower = monomer.axial_lower_limit; axial_upper = monomer.axial_upper_limit; customization = monomer.customization; has_data = monomer.has_data;
        }
        else if (entity is CommodityEntity_Sunglasses)
        {
            CommodityEntity_Sunglasses e = (CommodityEntity_Sunglasses)entity;
            rd_lower = e.rd_lower_limit; rd_upper = e.rd_upper_limit; as_lower = e.as_lower_limit; as_upper = e.as_upper_limit;
            axial_lower = e.axial_lower_limit; axial_upper = e.axial_upper_limit; has_data = e.has_limit_data;
        }
        else if (entity is CommodityEntity_Myopiaglasses)
        {
            CommodityEntity_Myopiaglasses e = (CommodityEntity_Myopiaglasses)entity;
            rd_lower = e.rd_lower_limit; rd_upper = e.rd_upper_limit; as_lower = e.as_lower_limit; as_upper = e.as_upper_limit;
            axial_lower = e.axial_lower_limit; axial_upper = e.axial_upper_limit; has_data = e.has_limit_data;
        }
        else if (entity is CommodityEntity_Functionalglasses)
        {
            CommodityEntity_Functionalglasses e = (CommodityEntity_Functionalglasses)entity;
            rd_lower = e.rd_lower_limit; rd_upper = e.rd_upper_limit; as_lower = e.as_lower_limit; as_upper = e.as_upper_limit;
            axial_lower = e.axial_lower_limit; axial_upper = e.axial_upper_limit; has_data = e.has_limit_data;
        }
        else if (entity is CommodityEntity_Transparentglasses)
        {
            CommodityEntity_Transparentglasses e = (CommodityEntity_Transparentglasses)entity;
            rd_lower = e.rd_lower_limit; rd_upper = e.rd_upper_limit; customization = e.customization;
        }
        else if (entity is CommodityEntity_Beautyglasses)
        {
            CommodityEntity_Beautyglasses e = (CommodityEntity_Beautyglasses)entity;
            rd_lower = e.rd_lower_limit; rd_upper = e.rd_upper_limit; customization = e.customization;
        }
        else if (entity is CommodityEntity_Lens)
        {
            CommodityEntity_Lens e = (CommodityEntity_Lens)entity;
            rd_lower = e.rd_lower_limit; rd_upper = e.rd_upper_limit; as_lower = e.as_lower_limit; as_upper = e.as_upper_limit;
            axial_lower = e.axial_lower_limit; axial_upper = e.axial_upper_limit; customization = e.customization;
        }
        #endregion

        #region 头部：图片、标题、价格、颜色、库存、数量
        if (p.Head_image != null)
        {
            p.ShopCartAttribute_Head_image.texture = p.Head_image;
        }
        else
        {
            p.Head_image = p.ShopCartAttribute_Head_image.texture;
        }
        MainManager.Instance.resourceManager.reqDownloadImage(part ? monomer.thumb_img : entity.thumb_img, delegate (Texture2D texture) {
            p.ShopCartAttribute_Head_image.texture = texture;
        }, true, 8);

        string first_title = part ? monomer.first_title : entity.first_title;
        string second_title = part ? monomer.second_title : entity.second_title;
        p.ShopCartAttribute_first_title.text = first_title.Trim().Replace(" ", "　");
        if (second_title != null && second_title.Trim() != string.Empty)
        {
            p.ShopCartAttribute_second_title.gameObject.SetActive(true);
            p.ShopCartAttribute_second_title.text = second_title.Trim().Replace(" ", "　");
        }
        else
        {
            p.ShopCartAttribute_second_title.gameObject.SetActive(false);
        }

        // 所选颜色：搭配商品取 colorArray_index，主商品按订单的 color_id 在商品详情的颜色里查
        string colorImg = null;
        string price = part ? monomer.promotion_sale_price : entity.promotion_sale_price;
        int stock = part ? monomer.stock : entity.stock;
        CollocationMonomerColorManager monomerColor = null;
        if (part)
        {
            if (monomer.colorArray != null && monomer.colorArray_index >= 0 && monomer.colorArray_index < monomer.colorArray.Count)
            {
                monomerColor = monomer.colorArray[monomer.colorArray_index];
                colorImg = monomerColor.color_img;
                price = monomerColor.price;
                stock = monomerColor.stock;
            }
        }
        else if (colorId != null && entity.commodityEntityDetail != null && entity.commodityEntityDetail.colorArray != null)
        {
            foreach (CommodityEntityDetailColorManager color in entity.commodityEntityDetail.colorArray)
            {
                if (color.id == colorId)
                {
                    colorImg = color.color_img;
                    stock = color.stock;
                    break;
                }
            }
        }
        p.ShopCartAttribute_price_true.text = MainManager.Instance.PriceStyle(price, 42);
        p.ShopCartAttribute_price_false.text = "￥" + (part ? monomer.sale_price : entity.sale_price);

        for (int i = p.ShopCartAttribute_colorItemClone_parent.childCount - 1; i >= 0; i--)
        {
            if (p.ShopCartAttribute_colorItemClone_parent.GetChild(i).gameObject.name == "shopCartColorItem")
            {
                DestroyImmediate(p.ShopCartAttribute_colorItemClone_parent.GetChild(i).gameObject);
            }
        }
        if (colorImg != null)
        {
            p.ShopCartAttribute_color_preview.SetActive(true);
            GameObject result = Instantiate(p.ShopCartAttribute_colorItemClone);
            result.SetActive(true);
            result.transform.SetParent(p.ShopCartAttribute_colorItemClone_parent);
            result.GetComponent<RectTransform>().localScale = Vector3.one;
            result.name = "shopCartColorItem";
            MainManager.Instance.resourceManager.reqDownloadImage(colorImg, delegate (Texture2D texture) {
                if (result != null) result.GetComponent<RawImage>().texture = texture;
            }, true, 8);
            // 选中/非选中边框贴图从第一个克隆里取一次；只有一个颜色，直接显示为选中
            GameObject colorItem_select1 = result.transform.FindChild("colorItem_select1").gameObject;
            GameObject colorItem_select2 = result.transform.FindChild("colorItem_select2").gameObject;
            if (p.ShopCartAttributePanel_colorItemClone_colorItem_select1 == null)
            {
                p.ShopCartAttributePanel_colorItemClone_colorItem_select1 = colorItem_select1.GetComponent<RawImage>().texture;
            }
            if (p.ShopCartAttributePanel_colorItemClone_colorItem_select2 == null)
            {
                p.ShopCartAttributePanel_colorItemClone_colorItem_select2 = colorItem_select2.GetComponent<RawImage>().texture;
            }
            colorItem_select2.SetActive(false);
            colorItem_select1.GetComponent<RawImage>().texture = p.ShopCartAttributePanel_colorItemClone_colorItem_select2;
        }
        else
        {
            p.ShopCartAttribute_color_preview.SetActive(false);
        }

        // 库存（-1 为没有库存数），镜框类还显示试戴次数，开启销量时前面加销量
        bool chinese = LanguageCore.Instance.Language.language == "Chinese";
        string stockText = stock != -1 ? stock + string.Empty : " - ";
        string statistics = (chinese ? "库存：" : "stock：") + stockText;
        if (isFrame)
        {
            statistics = (chinese ? "试戴次数：" : "try on：") + (part ? monomer.try_on : entity.try_on) + "   " + statistics;
        }
        if (MainManager.Instance.sellCountActive)
        {
            statistics = (chinese ? "销量：" : "sales volume：") + (part ? monomer.sell_count : entity.sell_count) + "   " + statistics;
        }
        p.ShopCartAttribute_StatisticsDataPanel.GetComponentInChildren<Text>().text = statistics;

        // 数量：主商品用可修改的数量框（确定时读取），搭配商品只显示所选颜色的数量
        bool byEye = isInvisible || isLens;
        if (part)
        {
            p.ShopCartAttribute_selectNumber_style1.SetActive(false);
            p.ShopCartAttribute_selectNumber_style2.SetActive(false);
            p.ShopCartAttribute_number_data.SetActive(true);
            if (monomerColor == null)
            {
                p.ShopCartAttribute_number_data.GetComponentInChildren<Text>().text = byEye ? LanguageHelper.GetLanguage(19) + LanguageHelper.GetLanguage(6) + "x1" + "   " + LanguageHelper.GetLanguage(7) + "x1" : LanguageHelper.GetLanguage(19) + "x1";
            }
            else
            {
                p.ShopCartAttribute_number_data.GetComponentInChildren<Text>().text = byEye ? LanguageHelper.GetLanguage(19) + LanguageHelper.GetLanguage(6) + "x" + monomerColor.right_count + "   " + LanguageHelper.GetLanguage(7) + "x" + monomerColor.left_count : LanguageHelper.GetLanguage(19) + "x" + monomerColor.count;
            }
        }
        else
        {
            p.ShopCartAttribute_number_data.SetActive(false);
            p.ShopCartAttribute_selectNumber_style1.SetActive(!byEye);
            p.ShopCartAttribute_selectNumber_style2.SetActive(byEye);
            if (invisible != null)
            {
                p.ShopCartAttribute_selectNumber_style2_R_selectNumber.text = invisible.r_eye_count + string.Empty;
                p.ShopCartAttribute_selectNumber_style2_L_selectNumber.text = invisible.l_eye_count + string.Empty;
            }
            else if (lens != null)
            {
                p.ShopCartAttribute_selectNumber_style2_R_selectNumber.text = lens.r_eye_count + string.Empty;
                p.ShopCartAttribute_selectNumber_style2_L_selectNumber.text = lens.l_eye_count + string.Empty;
            }
            else
            {
                p.ShopCartAttribute_selectNumber_style1_selectNumber.text = copy.CommodityOrder.count + string.Empty;
            }
        }
        #endregion

        #region 按钮
        ShopCartAttributePanelHead_button_state(part ? attr.BuyState : copy.BuyState);
        p.ShopCartAttribute_SureButton.onClick.AddListener(delegate {
            ShopCartAttributePanelHead_button_event(copy, intValue, callback);
        });
        p.ShopCartAttribute_CloseButton.onClick.AddListener(delegate {
            p.ShopCartAttributePanel.SetActive(false);
        });
        #endregion

        #region 脸部数据（镜框类）
        p.ShopCartAttribute_face_data.SetActive(isFrame);
        if (isFrame)
        {
            for (int i = 0; i < faceDropdowns.Length; i++)
            {
                ShopCartAttributePanel_SelectOption(faceDropdowns[i], face[i]);
                int index = i + 1;
                faceDropdowns[i].onValueChanged.AddListener(delegate (int value) {
                    ShopCartAttributePanel_FacialdataDropdown_event(index, copy, intValue, value);
                });
            }
        }
        #endregion

        #region 验光数据（护理类不显示，镜框类有范围数据时才显示）
        bool is_optometry_data = type != CommodityEntityTypeManager.Entity_Nursing && type != CommodityEntityTypeManager.Entity_None && (!isFrame || has_data);
        p.ShopCartAttribute_optometry_data.SetActive(is_optometry_data);
        p.ShopCartAttribute_limit_data.SetActive(is_optometry_data);
        if (!is_optometry_data)
        {
            return;
        }

        // 近视/远视/等待验光：隐形类只有“填写”和“等待验光”，等待验光移到远视的位置
        p.ShopCartAttribute_Myopic.gameObject.SetActive(true);
        p.ShopCartAttribute_WaitforOptometry.gameObject.SetActive(true);
        p.ShopCartAttribute_Hyperopia.gameObject.SetActive(true);
        p.ShopCartAttribute_Hyperopia.GetComponent<RectTransform>().anchoredPosition3D = HyperopiaVector3;
        p.ShopCartAttribute_WaitforOptometry.GetComponent<RectTransform>().anchoredPosition3D = isInvisible ? HyperopiaVector3 : WaitforOptometryVector3;
        p.ShopCartAttribute_Myopic.GetComponentInChildren<Text>().text = isInvisible ? LanguageCore.Instance.GetValueByKey("Main.Detail.FillIn", "填写") : LanguageCore.Instance.GetValueByKey("Main.Detail.Myopic", "近视用");
        p.ShopCartAttribute_Hyperopia.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.Hyperopia", "远视用");
        p.ShopCartAttribute_WaitforOptometry.GetComponentInChildren<Text>().text = LanguageCore.Instance.GetValueByKey("Main.Detail.WaitingForOptometry", "等待验光");
        p.ShopCartAttribute_Hyperopia.gameObject.SetActive(!isInvisible);
        // 先打开选中的一项，再关其余两项（同组时不会被组拉回）
        Toggle selected = !fillIn ? p.ShopCartAttribute_WaitforOptometry : (myopic || isInvisible ? p.ShopCartAttribute_Myopic : p.ShopCartAttribute_Hyperopia);
        selected.isOn = true;
        foreach (Toggle t in new Toggle[] { p.ShopCartAttribute_Myopic, p.ShopCartAttribute_Hyperopia, p.ShopCartAttribute_WaitforOptometry })
        {
            if (t != selected) t.isOn = false;
        }

        // 度数、柱镜、轴位、瞳距：先按订单选中，再托管事件
        for (int i = 0; i < eyeDropdowns.Length; i++)
        {
            ShopCartAttributePanel_SelectOption(eyeDropdowns[i], eye[i]);
        }
        p.ShopCartAttribute_RightDegressDropdown.onValueChanged.AddListener(delegate (int value) {
            ShopCartAttributePanel_optometry_data_DegressDropdown_event(1, copy, intValue, value);
        });
        p.ShopCartAttribute_LeftDegressDropdown.onValueChanged.AddListener(delegate (int value) {
            ShopCartAttributePanel_optometry_data_DegressDropdown_event(2, copy, intValue, value);
        });

        // 隐形类不支持定制（customization 为 "0"）时没有柱镜和轴位
        bool is_cyl = !(isInvisible && customization == "0");
        p.ShopCartAttribute_CylOptometry.SetActive(is_cyl);
        p.ShopCartAttribute_OptometryData2.SetActive(is_cyl);
        p.ShopCartAttribute_AxisOptometry.SetActive(is_cyl);
        if (is_cyl)
        {
            p.ShopCartAttribute_RightAstigmatismDropdown.onValueChanged.AddListener(delegate (int value) {
                ShopCartAttributePanel_optometry_data_AstigmatismDropdown_event(1, copy, intValue, value);
            });
            p.ShopCartAttribute_LeftAstigmatismDropdown.onValueChanged.AddListener(delegate (int value) {
                ShopCartAttributePanel_optometry_data_AstigmatismDropdown_event(2, copy, intValue, value);
            });
            p.ShopCartAttribute_RightAxialDropdown.onValueChanged.AddListener(delegate (int value) {
                ShopCartAttributePanel_optometry_data_AxialDropdown_event(1, copy, intValue, value);
            });
            p.ShopCartAttribute_LeftAxialDropdown.onValueChanged.AddListener(delegate (int value) {
                ShopCartAttributePanel_optometry_data_AxialDropdown_event(2, copy, intValue, value);
            });
        }

        p.ShopCartAttribute_PDOptometry.SetActive(isFrame || isLens);
        if (isFrame || isLens)
        {
            p.ShopCartAttribute_PDDropdown.onValueChanged.AddListener(delegate (int value) {
                ShopCartAttributePanel_optometry_data_PDDropdown_event(copy, intValue, value);
            });
        }

        // 更多验光数据与备注（隐形类没有）
        p.ShopCartAttribute_MoreOptometryData.SetActive(!isInvisible && more != null);
        if (!isInvisible && more != null)
        {
            for (int i = 0; i < moreDropdowns.Length; i++)
            {
                ShopCartAttributePanel_SelectOption(moreDropdowns[i], more[i]);
                string fieldName = moreNames[i];
                moreDropdowns[i].onValueChanged.AddListener(delegate (int value) {
                    ShopCartAttributePanel_MoreOptometryData_Dropdown_event(fieldName, copy, intValue, value);
                });
            }
            p.ShopCartAttribute_RemarksInputField.text = remarks;
            p.ShopCartAttribute_RemarksInputField.onValueChanged.AddListener(delegate (string value) {
                ShopCartAttributePanel_MoreOptometryData_Dropdown_event("remarks", copy, intValue, 0);
            });
            // 同步备注提示文字
            ShopCartAttributePanel_MoreOptometryData_Dropdown_event("remarks", copy, intValue, 0);
        }

        // 适合范围提示
        StringBuilder limit_data = new StringBuilder();
        limit_data.Append(LanguageHelper.GetLanguage(20) + LanguageHelper.GetLanguage(101) + (rd_lower != 10000 ? rd_lower + string.Empty : " / ") + "~" + (rd_upper != 10000 ? rd_upper + string.Empty : " / "));
        if (isFrame || isLens)
        {
            limit_data.Append("，" + LanguageHelper.GetLanguage(102) + (as_lower != 10000 ? as_lower + string.Empty : " / ") + "~" + (as_upper != 10000 ? as_upper + string.Empty : " / "));
            limit_data.Append("，" + LanguageHelper.GetLanguage(103) + (axial_lower != 10000 ? axial_lower + string.Empty : " / ") + "~" + (axial_upper != 10000 ? axial_upper + string.Empty : " / "));
        }
        if (isInvisible && customization != "0")
        {
            limit_data.Append(LanguageHelper.GetLanguage(106));
        }
        else if (isLens && customization != "0")
        {
            limit_data.Append(LanguageHelper.GetLanguage(107));
        }
        p.ShopCartAttribute_limit_data.GetComponentInChildren<Text>().text = limit_data.ToString();

        p.ShopCartAttribute_Myopic.onValueChanged.AddListener(delegate (bool value) {
            ShopCartAttributePanel_optometry_data_FillIn_WaitforOptometry_event(copy, intValue);
        });
        p.ShopCartAttribute_Hyperopia.onValueChanged.AddListener(delegate (bool value) {
            ShopCartAttributePanel_optometry_data_FillIn_WaitforOptometry_event(copy, intValue);
        });
        p.ShopCartAttribute_WaitforOptometry.onValueChanged.AddListener(delegate (bool value) {
            ShopCartAttributePanel_optometry_data_FillIn_WaitforOptometry_event(copy, intValue);
        });

        // 按当前选项同步一次：可否编辑、订单数据、购买状态与按钮；柱镜轴位只在填写且有散光数据时可编辑
        ShopCartAttributePanel_optometry_data_FillIn_WaitforOptometry_event(copy, intValue);
        if (fillIn && is_cyl)
        {
            ShopCartAttributePanel_optometry_data_Customized_event(copy, intValue, hasCyl);
        }
        #endregion
    }

    /// <summary>
    /// Selects the option whose text is the stored value; an empty value, or one no option shows,
    /// selects the first option.
    /// </summary>
    private void ShopCartAttributePanel_SelectOption(Dropdown dropdown, string text)
    {
        int index = 0;
        if (text != null && text.Trim() != string.Empty && dropdown.options != null)
        {
            for (int i = 0; i < dropdown.options.Count; i++)
            {
                if (dropdown.options[i].text.Trim() == text.Trim())
                {
                    index = i;
                    break;
                }
            }
        }
        dropdown.value = index;
    }
}
