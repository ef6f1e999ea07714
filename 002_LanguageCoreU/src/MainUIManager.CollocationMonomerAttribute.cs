/*
 * Fills in and wires the shared attribute panel for one item of a set each time that item is
 * opened, reusing the same widgets for every item. The call first strips the listeners the
 * previous item added. It then creates the item's order attribute if it has none, deciding has_cyl
 * from the item type. After that it fills the header image, titles, price and quantity, color
 * swatches, stock and sales text, face dropdowns and the optometry section, attaching new
 * listeners that capture this item. The user's choices live in
 * collocationMonomer.collocationMonomer_OrderAttribute (color_id, BuyState and the face and
 * optometry fields), which the code reads back when IsLook is true. CollocationMonomerPriceAction
 * runs after the buy button handler and after every color click.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System;
using UnityEngine.EventSystems;
using WebSocketSharp;

public partial class MainUIManager: MonoBehaviour {
	/// <summary>
	/// Holds the item most recently passed to CollocationMonomerCommodityAttribute. Each pending
	/// header-image callback captures its own item and compares it by reference against this field.
	/// The field starts null and is overwritten on every call before the new download is requested,
	/// so only the latest request can match.
	/// </summary>
	private CommodityEntity_CollocationMonomer m_CMCAttributeHeadImageItem;
	/// <summary>
	/// 套片单商品属性
	/// </summary>
	/// <param name="collocationMonomer">Collocation monomer.</param>
	/// <param name="collocationMonomerToggle">Collocation monomer toggle.</param>
	/// <param name="IsLook">If set to <c>true</c> is look.</param>
	/// <param name="CollocationMonomerPriceAction">Collocation monomer price action.</param>
	public void CollocationMonomerCommodityAttribute(CommodityEntity_CollocationMonomer collocationMonomer, Toggle collocationMonomerToggle, bool IsLook, Text sale_price_Text, Action CollocationMonomerPriceAction)
    {
		// The panel is made visible before any content is written. Nothing in this method hides it
		// again, so repeated calls simply refill the same visible panel.
		m_CollocationMonomerCommodityAttribute.CMCAttribute_Panel.gameObject.SetActive(true);

		//清空事件
		m_CollocationMonomerCommodityAttribute.CMCAttribute_button.onClick.RemoveAllListeners ();
		// The three face dropdowns get their values before their new listeners are attached
		// further down. Clearing them here therefore also keeps those value assignments from
		// reaching any handler.
		m_CollocationMonomerCommodityAttribute.CMCAttribute_FaceWidthDropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_GlassesLegsLengthDropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_NasalSpacingDropdown.onValueChanged.RemoveAllListeners ();

		// The three choice toggles are cleared as well. Their isOn values are set later while no
		// listener is attached, which is why the shared toggle handler is invoked directly once
		// the optometry section is complete.
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Myopic.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Hyperopia.onValueChanged.RemoveAllListeners ();

		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_WaitforOptometry.onValueChanged.RemoveAllListeners ();
		// The degree dropdowns, unlike most widgets here, get their new listeners before their
		// values are preselected. The later value assignments therefore do run the degree handler
		// whenever the index actually changes.
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.onValueChanged.RemoveAllListeners ();

		// The astigmatism and axis dropdowns follow the same order as the degree dropdowns: new
		// listeners come first, then preselection. Any value change made while filling the panel
		// reaches the handlers.
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.onValueChanged.RemoveAllListeners ();

		// The PD dropdown's saved value is restored before its listener is attached, so the
		// restore does not call the PD handler.
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.onValueChanged.RemoveAllListeners ();

		// The fifteen extra measurement dropdowns (MPD, MPV, PV, CV, NL, CC, strabismus and PMS)
		// are cleared as a group. Each is refilled from the order attribute before its listener
		// returns, so restoring them is silent.
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.onValueChanged.RemoveAllListeners ();
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.onValueChanged.RemoveAllListeners ();
		// The remarks field gets its saved text before its listener is added, so putting the
		// stored remarks back does not fire the remarks handler.
		m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.onValueChanged.RemoveAllListeners ();

		//设置商品数据信息
        if (collocationMonomer.collocationMonomer_OrderAttribute == null) {
			// The order attribute is created only the first time an item is shown. Later calls
			// find it already set and keep everything stored in it, including has_cyl, color_id
			// and BuyState. As a result has_cyl is decided once per item and never recomputed,
			// even if has_data or customization change later.
			collocationMonomer.collocationMonomer_OrderAttribute = new CollocationMonomer_OrderAttribute ();
            //判断是否需要有散光度选项
            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
            {
                // For the None, Myopia and Functional glasses types, has_cyl simply copies
                // has_data. With data, the astigmatism and axis dropdowns can later be unlocked
                // when the user fills in values. Without data they stay locked.
                if (collocationMonomer.has_data)
                {
					collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = true;
                }
                else
                {
					collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = false;
                }
            }
            else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
            {
                // For the Transparent and Beauty types, has_cyl is true only when customization is
                // exactly the string "1". Any other value gives false, including "0", an empty
                // string or null, because the comparison is a plain string equality.
                if (collocationMonomer.customization == "1")
                {
					collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = true;
                }
                else
                {
					collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = false;
                }
            }
            else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
            {
				// The Lens type always allows cylinder input, whatever has_data or customization
				// hold.
				collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = true;
            }
            else
            {
				// Every remaining type, Nursing among them, gets has_cyl false, so its cylinder
				// and axis dropdowns can never be unlocked.
				collocationMonomer.collocationMonomer_OrderAttribute.has_cyl = false;
            }
        }

        //更新商品购买按钮状态
		CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);

        //托管按钮事件
		m_CollocationMonomerCommodityAttribute.CMCAttribute_button.onClick.AddListener(delegate {
			// The closure hands the button handler this item and its toggle. The caller's price
			// callback runs only after the handler has returned, and is skipped when it is null.
			CollocationMonomerCommodityAttributeHead_button_event(collocationMonomer, collocationMonomerToggle);
			if(CollocationMonomerPriceAction != null)CollocationMonomerPriceAction();
		});

        //更改头部图片
		if (m_CollocationMonomerCommodityAttribute.Head_image != null)
        {
			// Puts the cached placeholder texture back while the new image downloads, so the
			// picture of the previously shown item does not linger on the widget.
			m_CollocationMonomerCommodityAttribute.CMCAttribute_Head_image.texture = m_CollocationMonomerCommodityAttribute.Head_image;
        }
        else
        {
			// First call only: whatever texture the widget shows at this moment is remembered in
			// Head_image. It becomes the placeholder that every later call puts back before
			// downloading.
			m_CollocationMonomerCommodityAttribute.Head_image=m_CollocationMonomerCommodityAttribute.CMCAttribute_Head_image.texture;
        }
		// The download finishes later. Its callback writes to the shared image only if this
		// item is still the one shown.
		m_CMCAttributeHeadImageItem = collocationMonomer;
		// Because the guard compares references, reopening the very same item object still accepts
		// its image. A call for a different item while the download is pending causes that earlier
		// result to be discarded.
		MainManager.Instance.resourceManager.reqDownloadImage(collocationMonomer.thumb_img, delegate(Texture2D texture) {
			if (m_CMCAttributeHeadImageItem != collocationMonomer) return;
			m_CollocationMonomerCommodityAttribute.CMCAttribute_Head_image.texture = texture;
		}, true, 8);

        #region 商品标题
		m_CollocationMonomerCommodityAttribute.CMCAttribute_first_title.text = collocationMonomer.first_title.Trim ().Replace(" ", "　");
        // A second title that is empty or whitespace-only hides its label. Otherwise the label is
        // shown and filled with the same trim-and-replace formatting as the first title.
        // second_title must not be null, since Trim is called on it directly.
        if (collocationMonomer.second_title.Trim() != string.Empty)
        {
			if (!m_CollocationMonomerCommodityAttribute.CMCAttribute_second_title.gameObject.activeSelf) {
				m_CollocationMonomerCommodityAttribute.CMCAttribute_second_title.gameObject.SetActive (true);
			}
			m_CollocationMonomerCommodityAttribute.CMCAttribute_second_title.text = collocationMonomer.second_title.Trim().Replace(" ", "　");
        }
        else
        {
			m_CollocationMonomerCommodityAttribute.CMCAttribute_second_title.gameObject.SetActive(false);
        }
        #endregion

        #region 显示验光数据
        // Decides whether a Purchase state in the stock code below also calls ValueChanged_event.
        // The optometry section recomputes it with the same rules, and there it also shows or
        // hides the optometry panel.
        bool is_optometry_data = true;
        //判断是否显示验光数据
        if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Nursing
            || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None)
        {
            // The Nursing and None types never carry optometry data, whatever has_data says.
            is_optometry_data = false;
        }
        else
        {
            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
            {
                // Myopia and Functional glasses have optometry data only when has_data is true.
                if (collocationMonomer.has_data)
                {
                    is_optometry_data = true;
                }
                else
                {
                    is_optometry_data = false;
                }
            }
            else
            {
                // Every other type, such as Transparent, Beauty and Lens, always counts as having
                // optometry data.
                is_optometry_data = true;
            }
        }
        #endregion

        #region 商品规格数据
        // Index is the default color: the first entry whose stock is neither -1 nor 0. For
        // example, stocks [0, -1, 5, 3] give Index 2. If no entry qualifies, or the type is
        // Transparent or Nursing, or the list is null or empty, Index stays 0. It is later used
        // for the price, the stored color_id and the preselected swatch.
        int Index = 0;
        bool IsFirstArray = false;
        if (collocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Transparentglasses && collocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Nursing
            && collocationMonomer.colorArray != null && collocationMonomer.colorArray.Count >= 1)
        {
            for (int i = 0; i < collocationMonomer.colorArray.Count; i++)
            {
                // IsFirstArray latches on the first match, so later in-stock colors do not move
                // Index. The loop still visits every entry but changes nothing after the first
                // hit.
                if (collocationMonomer.colorArray[i].stock != -1 && collocationMonomer.colorArray[i].stock != 0 && !IsFirstArray)
                {
                    Index = i;
                    IsFirstArray = true;
                }
            }
        }

        // With IsLook the price and quantity come from the color saved in color_id. On a fresh
        // display they come from the default color at Index, whose id is then stored as color_id.
        if (IsLook)
        {
            if (collocationMonomer.colorArray != null && collocationMonomer.colorArray.Count >= 1)
            {
                for (int i = 0; i < collocationMonomer.colorArray.Count; i++)
                {
                    // The first entry whose id equals the saved color_id wins, and the loop breaks
                    // right after filling price and quantity.
                    if (collocationMonomer.collocationMonomer_OrderAttribute.color_id == collocationMonomer.colorArray[i].id)
                    {
						// PriceStyle is called twice with the same price but a different second
						// argument: once for the panel's own price text and once for the caller's
						// label, so both show the same amount.
						m_CollocationMonomerCommodityAttribute.CMCAttribute_price_true.text = MainManager.Instance.PriceStyle(collocationMonomer.colorArray[i].price, 42);
						sale_price_Text.text = MainManager.Instance.PriceStyle(collocationMonomer.colorArray[i].price, 24);

                        if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Nursing)
                        {
                            // For None, Myopia, Functional and Nursing, the color's count is shown
                            // as one quantity: the localized label fetched with 19, followed by
                            // "x" and the count, for example "x2".
                            m_CollocationMonomerCommodityAttribute.CMCAttribute_number_data.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(19) + "x" + collocationMonomer.colorArray[i].count;
                        }
                        else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            // Transparent, Beauty and Lens show two quantities, separated by three
                            // spaces. right_count follows the label fetched with 6, and left_count
                            // follows the one fetched with 7, giving something like "<19><6>x1
                            // <7>x1".
                            m_CollocationMonomerCommodityAttribute.CMCAttribute_number_data.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(19) + LanguageHelper.GetLanguage(6) + "x" + collocationMonomer.colorArray[i].right_count + "   " + LanguageHelper.GetLanguage(7) + "x" + collocationMonomer.colorArray[i].left_count;
                        }
                        else
                        {
                            // Any type not listed above shows a fixed quantity of one.
                            m_CollocationMonomerCommodityAttribute.CMCAttribute_number_data.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(19) + "x1";
                        }
                        break;
                    }
                    else if (i == collocationMonomer.colorArray.Count - 1)
                    {
						// Reached only on the last entry when no earlier entry matched. The
						// default Index color is displayed, but the saved color_id is not changed.
						// For example, a saved id of 9 among three colors with ids 4, 5 and 6
						// leads here when i reaches 2. If the last entry itself matches, the
						// branch above handles it instead.
						m_CollocationMonomerCommodityAttribute.CMCAttribute_price_true.text = MainManager.Instance.PriceStyle(collocationMonomer.colorArray[Index].price, 42);
						sale_price_Text.text = MainManager.Instance.PriceStyle(collocationMonomer.colorArray[Index].price, 24);

                        if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Nursing)
                        {
                            m_CollocationMonomerCommodityAttribute.CMCAttribute_number_data.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(19) + "x" + collocationMonomer.colorArray[Index].count;
                        }
                        else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                        {
                            m_CollocationMonomerCommodityAttribute.CMCAttribute_number_data.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(19) + LanguageHelper.GetLanguage(6) + "x" + collocationMonomer.colorArray[Index].right_count + "   " + LanguageHelper.GetLanguage(7) + "x" + collocationMonomer.colorArray[Index].left_count;
                        }
                        else
                        {
                            m_CollocationMonomerCommodityAttribute.CMCAttribute_number_data.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(19) + "x1";
                        }
                    }
                }
            }
            else
            {
				// When the color list is null or empty, the item-level promotion_sale_price is
				// shown. The quantity defaults to one, given per eye for Transparent, Beauty and
				// Lens.
				m_CollocationMonomerCommodityAttribute.CMCAttribute_price_true.text = MainManager.Instance.PriceStyle(collocationMonomer.promotion_sale_price, 42);
				sale_price_Text.text = MainManager.Instance.PriceStyle(collocationMonomer.promotion_sale_price, 24);
                
                if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_number_data.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(19) + LanguageHelper.GetLanguage(6) + "x1" + "   " + LanguageHelper.GetLanguage(7) + "x1";
                }
                else
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_number_data.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(19) + "x1";
                }
            }
        }
        else
        {
            if (collocationMonomer.colorArray != null && collocationMonomer.colorArray.Count >= 1)
            {
				// On a fresh display the default color drives the price, and its id is stored into
				// the order attribute, replacing any earlier choice.
				m_CollocationMonomerCommodityAttribute.CMCAttribute_price_true.text = MainManager.Instance.PriceStyle(collocationMonomer.colorArray[Index].price, 42);
				collocationMonomer.collocationMonomer_OrderAttribute.color_id = collocationMonomer.colorArray[Index].id;
				sale_price_Text.text = MainManager.Instance.PriceStyle(collocationMonomer.colorArray[Index].price, 24);

                if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Nursing)
                {
					// Same quantity formats as in the IsLook branch, read from the Index color.
					m_CollocationMonomerCommodityAttribute.CMCAttribute_number_data.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(19) + "x" + collocationMonomer.colorArray[Index].count;
                }
                else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_number_data.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(19) + LanguageHelper.GetLanguage(6) + "x" + collocationMonomer.colorArray[Index].right_count + "   " + LanguageHelper.GetLanguage(7) + "x" + collocationMonomer.colorArray[Index].left_count;
                }
                else
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_number_data.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(19) + "x1";
                }
            }
            else
            {
				// Same fallback as in the IsLook branch when there are no colors. color_id stays
				// untouched because there is nothing to choose.
				m_CollocationMonomerCommodityAttribute.CMCAttribute_price_true.text = MainManager.Instance.PriceStyle(collocationMonomer.promotion_sale_price, 42);
				sale_price_Text.text = MainManager.Instance.PriceStyle(collocationMonomer.promotion_sale_price, 24);
                
                if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_number_data.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(19) + LanguageHelper.GetLanguage(6) + "x1" + "   " + LanguageHelper.GetLanguage(7) + "x1";
                }
                else
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_number_data.GetComponentInChildren<Text>().text = LanguageHelper.GetLanguage(19) + "x1";
                }
            }
        }

        //划线价
		m_CollocationMonomerCommodityAttribute.CMCAttribute_price_false.text = "￥" + collocationMonomer.sale_price;

		// Cleared first so that no text from a previous item remains if none of the branches below
		// writes the statistics line.
		m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text>().text = string.Empty;

        // Types with selectable colors are None, Myopia, Functional, Beauty and Lens. Transparent,
        // Nursing and any other type go to the final else, which uses the item-level stock only
        // and hides the swatch row.
        if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
        {
            #region 显示彩片颜色选项
			// The swatch row is made visible before rebuilding. It is hidden again only when this
			// item turns out to have no colors.
			if (!m_CollocationMonomerCommodityAttribute.CMCAttribute_color_preview.activeSelf) {
				m_CollocationMonomerCommodityAttribute.CMCAttribute_color_preview.gameObject.SetActive(true);
			}
			// Destroys the previous item's swatches, counting down because DestroyImmediate
			// removes a child at once and shifts the indices above it. Only children named
			// "monomerColorItem" are removed, so the template and any other children stay in
			// place.
			for (int i = m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_parent.childCount - 1; i >= 0; i--)
            {
				if (m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_parent.GetChild(i).gameObject.name=="monomerColorItem")
                {
					GameObject.DestroyImmediate(m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_parent.GetChild(i).gameObject);
                }
            }
			// Moves the swatch container back to its origin, so an offset left by the previous
			// item's row does not carry over to this one.
			m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_parent.localPosition = Vector2.zero;
            #endregion

            #region 彩片颜色数据
			// The list needs at least one entry for swatches to be built. With an empty or null
			// list the code falls through to the item-level stock text and hides the row.
			if (collocationMonomer.colorArray != null && collocationMonomer.colorArray.Count >= 1)
            {
                // Will hold the swatch created at Index. The fallback branches use it at the end
                // of the loop to draw the selected frame when no saved color is matched.
                GameObject resultColorItem = null;
                // Set once the saved color_id has been found, so the last-entry fallback does not
                // also run and overwrite the matched color's text and state.
                bool IsColorMatched = false;
				for (int i = 0; i < collocationMonomer.colorArray.Count; i++)
				{
                    // One swatch is cloned from the template for each color and placed under the
                    // container in list order.
                    GameObject result = GameObject.Instantiate(m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone);
					result.SetActive(true);
					// SetParent keeps the world transform by default, so the scale is forced back
					// to one right after re-parenting.
					result.transform.SetParent(m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_parent);
					result.GetComponent<RectTransform>().localScale = Vector3.one;
					// This marker name is what the cleanup loop above and each click handler below
					// look for when they walk the container's children.
					result.name = "monomerColorItem";
					// Each swatch loads its own color image. The callback writes to the captured
					// clone, not to a shared widget, so images cannot land on the wrong swatch.
					MainManager.Instance.resourceManager.reqDownloadImage(collocationMonomer.colorArray[i].color_img, delegate(Texture2D texture) {
						result.GetComponent<RawImage>().texture = texture;
					}, true, 8);

					// Both frame children are looked up by name. The template must contain
					// "colorItem_select1" and "colorItem_select2", or reading .gameObject from the
					// missing child throws.
					GameObject colorItem_select1 = result.transform.FindChild("colorItem_select1").gameObject;
					//非选中边框
					if (m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_colorItem_select1 == null) {
						// The texture of colorItem_select1 on the very first clone ever made is
						// cached in the panel as the unselected frame. Later clones and later
						// calls reuse that cached texture.
						m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_colorItem_select1 = colorItem_select1.GetComponent<RawImage> ().texture;
					}

					//选中边框
					GameObject colorItem_select2 = result.transform.FindChild ("colorItem_select2").gameObject;
					// Likewise, the colorItem_select2 texture is cached once as the selected
					// frame. Selection is shown by swapping textures on colorItem_select1, which
					// is why the select2 child itself is hidden.
					if (m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_colorItem_select2 == null) {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_colorItem_select2 = colorItem_select2.GetComponent<RawImage> ().texture;
					}
					colorItem_select2.SetActive (false);

                    // Remembers the Index swatch even when it is not the last one created, because
                    // the fallback only runs once the final swatch exists.
                    if (Index == i)
                    {
                        resultColorItem = result;
                    }

                    // Stock text, buy state and the selected frame are settled once per call. In
                    // IsLook mode this happens on the matched saved color, or on the Index color
                    // if none matches. On a fresh display it happens on the Index color when the
                    // last swatch is created.
                    if (IsLook)
                    {
                        // The saved color has been found, so this swatch becomes the selected one
                        // and its stock decides BuyState.
                        if (collocationMonomer.collocationMonomer_OrderAttribute.color_id == collocationMonomer.colorArray[i].id)
                        {
                            IsColorMatched = true;
                            // The glasses types also show the try_on count beside the stock. The
                            // other swatch types, Beauty and Lens, show stock only.
                            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                            {
                                // A stock of -1 is shown as " - " and leaves BuyState as it was.
                                // Any other value is printed as a number and then decides between
                                // StockNo and Purchase.
                                if (collocationMonomer.colorArray[i].stock != -1)
                                {
                                    // The language test is an exact match on "Chinese". Every
                                    // other language name gets the English labels.
                                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                    {
										// When sellCountActive is true, the sell_count figure is
										// put in front of the try-on and stock numbers. Otherwise
										// it is left out.
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "试戴次数：" + collocationMonomer.try_on+"   库存：" + collocationMonomer.colorArray [i].stock;
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   试戴次数：" + collocationMonomer.try_on+"   库存：" + collocationMonomer.colorArray [i].stock;
										}
									}
                                    else
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "try on：" + collocationMonomer.try_on+"   stock：" + collocationMonomer.colorArray[i].stock;
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   try on：" + collocationMonomer.try_on+"   stock：" + collocationMonomer.colorArray[i].stock;
										}
                                    }

                                    // A stock of 0 marks the order as out of stock and refreshes
                                    // the buy button to match.
                                    if (collocationMonomer.colorArray[i].stock == 0)
                                    {
                                        //更新商品购买按钮状态
										collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.StockNo;
										CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                    }
                                    else
                                    {
										// Any stock other than -1 or 0 makes the order
										// purchasable. When the item has optometry data,
										// ValueChanged_event runs before the buy button is
										// refreshed.
										collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.Purchase;
                                        if (is_optometry_data)
                                        {
											this.ValueChanged_event(collocationMonomer);
                                        }
                                        //更新商品购买按钮状态
										CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                    }
                                }
                                else
                                {
                                    // Stock -1 branch: only the text changes, with " - " standing
                                    // in for the number.
                                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "试戴次数：" + collocationMonomer.try_on+"   库存： - ";
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   试戴次数：" + collocationMonomer.try_on+"   库存： - ";
										}
									}
                                    else
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "try on：" + collocationMonomer.try_on+"   stock：" + " - ";
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   try on：" + collocationMonomer.try_on+"   stock：" + " - ";
										}
                                    }
                                }
                            }
                            else
                            {
                                // Beauty and Lens follow the same stock rules, just without the
                                // try_on figure.
                                if (collocationMonomer.colorArray[i].stock != -1)
                                {
                                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "库存：" + collocationMonomer.colorArray[i].stock;
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   库存：" + collocationMonomer.colorArray [i].stock;
										}
                                    }
                                    else
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "stock：" + collocationMonomer.colorArray[i].stock;
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   stock："+ collocationMonomer.colorArray[i].stock;
										}
                                    }

                                    // Same ordering as for the glasses types. BuyState is assigned
                                    // first and the button refresh comes last.
                                    if (collocationMonomer.colorArray[i].stock == 0)
                                    {
                                        //更新商品购买按钮状态
										collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.StockNo;
										CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                    }
                                    else
                                    {
										// ValueChanged_event is skipped entirely when the item has
										// no optometry data. The button still moves to Purchase.
										collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.Purchase;
                                        if (is_optometry_data)
                                        {
											this.ValueChanged_event(collocationMonomer);
                                        }
                                        //更新商品购买按钮状态
										CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                    }
                                }
                                else
                                {
                                    // The -1 stock text for the stock-only layout, in both
                                    // languages and with or without sales volume.
                                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "库存： - ";
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   库存： - ";
										}
                                    }
                                    else
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "stock： - ";
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   stock： - ";
										}
                                    }
                                }
                            }

                            //更改彩片颜色选中状态
                            colorItem_select1.GetComponent<RawImage>().texture = m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_colorItem_select2;

							if (collocationMonomer.colorArray [i].sku_code != null && collocationMonomer.colorArray [i].sku_code.Trim () != string.Empty) {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_first_title.text = collocationMonomer.first_title.Trim ().Replace(" ", "　") + "　-　<color=red>" + collocationMonomer.colorArray [i].sku_code + "</color>";
							}
                        }
                        else if (i == collocationMonomer.colorArray.Count - 1 && !IsColorMatched)
                        {
                            // Fallback for a saved color_id that is missing from the list. The
                            // Index color's stock drives the text and the buy state, and its
                            // swatch gets the selected frame.
                            if (resultColorItem != null)
                            {
                                if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                                {
                                    // Index here points into colorArray for the default color, not
                                    // at the swatch currently being created in this loop pass.
                                    if (collocationMonomer.colorArray[Index].stock != -1)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
											if (!MainManager.Instance.sellCountActive) {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "试戴次数：" + collocationMonomer.try_on+"   库存：" + collocationMonomer.colorArray [Index].stock;
											} else {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   试戴次数：" + collocationMonomer.try_on+"   库存：" + collocationMonomer.colorArray [Index].stock;
											}
										}
                                        else
                                        {
											if (!MainManager.Instance.sellCountActive) {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "try on：" + collocationMonomer.try_on+"   stock：" + collocationMonomer.colorArray[Index].stock;
											} else {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   try on：" + collocationMonomer.try_on+"   stock：" + collocationMonomer.colorArray[Index].stock;
											}
                                        }

                                        // An out-of-stock default color puts the button into
                                        // StockNo.
                                        if (collocationMonomer.colorArray[Index].stock == 0)
                                        {
                                            //更新商品购买按钮状态
											collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.StockNo;
											CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                        }
                                        else
                                        {
											// Purchase state for the default color, with the same
											// optional ValueChanged_event call as the matched
											// case.
											collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.Purchase;
                                            if (is_optometry_data)
                                            {
												this.ValueChanged_event(collocationMonomer);
                                            }
                                            //更新商品购买按钮状态
											CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                        }
                                    }
                                    else
                                    {
                                        // Stock -1 text for the glasses fallback. BuyState keeps
                                        // its previous value.
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
											if (!MainManager.Instance.sellCountActive) {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "试戴次数：" + collocationMonomer.try_on+"   库存： - ";
											} else {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   试戴次数：" + collocationMonomer.try_on+"   库存： - ";
											}
										}
                                        else
                                        {
											if (!MainManager.Instance.sellCountActive) {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "try on：" + collocationMonomer.try_on+"   stock： - ";
											} else {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   try on：" + collocationMonomer.try_on+"   stock： - ";
											}
                                        }
                                    }
                                }
                                else
                                {
                                    // Fallback text for Beauty and Lens: stock only, from the
                                    // Index color.
                                    if (collocationMonomer.colorArray[Index].stock != -1)
                                    {
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
											if (!MainManager.Instance.sellCountActive) {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "库存：" + collocationMonomer.colorArray[Index].stock;
											} else {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   库存：" + collocationMonomer.colorArray [Index].stock;
											}
										}
                                        else
                                        {
											if (!MainManager.Instance.sellCountActive) {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "stock：" + collocationMonomer.colorArray[Index].stock;
											} else {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   stock："+ collocationMonomer.colorArray[Index].stock;
											}
                                        }

                                        // Same stock 0 rule applied to the default color in the
                                        // stock-only layout.
                                        if (collocationMonomer.colorArray[Index].stock == 0)
                                        {
                                            //更新商品购买按钮状态
											collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.StockNo;
											CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                        }
                                        else
                                        {
											collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.Purchase;
                                            if (is_optometry_data)
                                            {
												this.ValueChanged_event(collocationMonomer);
                                            }
                                            //更新商品购买按钮状态
											CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                        }
                                    }
                                    else
                                    {
                                        // Stock -1 text for the stock-only fallback.
                                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                        {
											if (!MainManager.Instance.sellCountActive) {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "库存： - ";
											} else {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   库存： - ";
											}
                                        }
                                        else
                                        {
											if (!MainManager.Instance.sellCountActive) {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "stock： - ";
											} else {
												m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   stock： - ";
											}
                                        }
                                    }
                                }

                                //更改彩片颜色选中状态
                                resultColorItem.transform.FindChild("colorItem_select1").GetComponent<RawImage>().texture = m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_colorItem_select2;
                            }

							// The SKU suffix here comes from the Index color, matching the color
							// that the fallback marked as selected.
							if (collocationMonomer.colorArray [Index].sku_code != null && collocationMonomer.colorArray [Index].sku_code.Trim () != string.Empty) {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_first_title.text = collocationMonomer.first_title.Trim ().Replace(" ", "　") + "　-　<color=red>" + collocationMonomer.colorArray [Index].sku_code + "</color>";
							}
                        }
                    }
                    else if (i == collocationMonomer.colorArray.Count - 1)
                    {
                        // Fresh display: once the last swatch exists, the Index color is treated
                        // as selected. This matches the color_id stored earlier when the price was
                        // filled.
                        if (resultColorItem != null)
                        {
                            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                            {
                                // Stock text for the default color with the try_on figure, in the
                                // glasses types.
                                if (collocationMonomer.colorArray[Index].stock != -1)
                                {
                                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "试戴次数：" + collocationMonomer.try_on+"   库存：" + collocationMonomer.colorArray [Index].stock;
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   试戴次数：" + collocationMonomer.try_on+"   库存：" + collocationMonomer.colorArray [Index].stock;
										}
                                    }
                                    else
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "try on：" + collocationMonomer.try_on+"   stock：" + collocationMonomer.colorArray[Index].stock;
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   try on：" + collocationMonomer.try_on+"   stock：" + collocationMonomer.colorArray[Index].stock;
										}
                                    }

                                    // If the default color is out of stock, the button shows
                                    // StockNo even though another color may have stock. Picking
                                    // one of those later switches it to Purchase.
                                    if (collocationMonomer.colorArray[Index].stock == 0)
                                    {
                                        //更新商品购买按钮状态
										collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.StockNo;
										CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                    }
                                    else
                                    {
										// A default color with stock makes the order purchasable
										// as soon as the panel opens.
										collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.Purchase;
                                        if (is_optometry_data)
                                        {
											this.ValueChanged_event(collocationMonomer);
                                        }
                                        //更新商品购买按钮状态
										CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                    }
                                }
                                else
                                {
                                    // Stock -1 text for the default color in the glasses types.
                                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "试戴次数：" + collocationMonomer.try_on+"   库存： - ";
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   试戴次数：" + collocationMonomer.try_on+"   库存： - ";
										}
									}
                                    else
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "try on：" + collocationMonomer.try_on+"   stock： - ";
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   try on：" + collocationMonomer.try_on+"   stock： - ";
										}
                                    }
                                }
                            }
                            else
                            {
                                // Default-color stock text without try_on, for Beauty and Lens.
                                if (collocationMonomer.colorArray[Index].stock != -1)
                                {
                                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "库存：" + collocationMonomer.colorArray[Index].stock;
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   库存：" + collocationMonomer.colorArray [Index].stock;
										}
                                    }
                                    else
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "stock：" + collocationMonomer.colorArray[Index].stock;
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   stock："+ collocationMonomer.colorArray[Index].stock;
										}
                                    }

                                    // Stock 0 rule for the default color in the stock-only layout.
                                    if (collocationMonomer.colorArray[Index].stock == 0)
                                    {
                                        //更新商品购买按钮状态
										collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.StockNo;
										CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                    }
                                    else
                                    {
										collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.Purchase;
                                        if (is_optometry_data)
                                        {
											this.ValueChanged_event(collocationMonomer);
                                        }
                                        //更新商品购买按钮状态
										CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                    }
                                }
                                else
                                {
                                    // Stock -1 text for the stock-only layout on a fresh display.
                                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "库存： - ";
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   库存： - ";
										}
                                    }
                                    else
                                    {
										if (!MainManager.Instance.sellCountActive) {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "stock： - ";
										} else {
											m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   stock： - ";
										}
                                    }
                                }
                            }
                                
                            //更改彩片颜色选中状态
                            resultColorItem.transform.FindChild("colorItem_select1").GetComponent<RawImage>().texture = m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_colorItem_select2;
                        }

						// SKU title for the default color on a fresh display, formatted the same
						// way as the title at the top.
						if (collocationMonomer.colorArray [Index].sku_code != null && collocationMonomer.colorArray [Index].sku_code.Trim () != string.Empty) {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_first_title.text = collocationMonomer.first_title.Trim ().Replace(" ", "　") + "　-　<color=red>" + collocationMonomer.colorArray [Index].sku_code + "</color>";
						}
                    }

					// A for loop's variable is shared by every closure created in the loop, so
					// each handler copies it into tempIndex. Without the copy, every swatch would
					// read i's final value, colorArray.Count, and index past the end.
					int tempIndex = i;
                    result.GetComponent<Button>().onClick.AddListener(delegate
					{
						// A click first resets the select1 texture of every current swatch to the
						// cached unselected frame, then marks the clicked one. Children without
						// the marker name are skipped.
						for (int ai = m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_parent.childCount - 1; ai >= 0; ai--)
                        {
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_parent.GetChild(ai).gameObject.name=="monomerColorItem")
                            {
                                GameObject item_select1 = m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_parent.GetChild(ai).transform.FindChild("colorItem_select1").gameObject;
								item_select1.GetComponent<RawImage> ().texture = m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_colorItem_select1;
                            }
                        }
                        //更改彩片颜色选中状态
                        colorItem_select1.GetComponent<RawImage>().texture = m_CollocationMonomerCommodityAttribute.CMCAttribute_colorItemClone_colorItem_select2;
                        
                        // The click writes the choice into the order attribute and records
                        // tempIndex in colorArray_index. Prices on the panel and on the caller's
                        // label are updated together.
                        collocationMonomer.collocationMonomer_OrderAttribute.color_id = collocationMonomer.colorArray[tempIndex].id;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_price_true.text = MainManager.Instance.PriceStyle(collocationMonomer.colorArray[tempIndex].price, 42);
						sale_price_Text.text = MainManager.Instance.PriceStyle(collocationMonomer.colorArray[tempIndex].price, 24);
						collocationMonomer.colorArray_index = tempIndex;

                        // Stock text and buy state follow the same rules as on display, now for
                        // the clicked color. Clicking an out-of-stock color switches the button to
                        // StockNo, and clicking one with stock switches it back to Purchase.
                        if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                        {
							// For the clicked color, stock -1 again shows " - " and keeps the
							// current BuyState.
							if (collocationMonomer.colorArray[tempIndex].stock != -1)
                            {
                                if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                {
									if (!MainManager.Instance.sellCountActive) {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "试戴次数：" + collocationMonomer.try_on+"   库存：" + collocationMonomer.colorArray [tempIndex].stock;
									} else {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   试戴次数：" + collocationMonomer.try_on+"   库存：" + collocationMonomer.colorArray [tempIndex].stock;
									}
								}
                                else
                                {
									if (!MainManager.Instance.sellCountActive) {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "try on：" + collocationMonomer.try_on+"   stock：" + collocationMonomer.colorArray[tempIndex].stock;
									} else {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   try on：" + collocationMonomer.try_on+"   stock：" + collocationMonomer.colorArray[tempIndex].stock;
									}
                                }

                                // Out-of-stock click.
                                if (collocationMonomer.colorArray[tempIndex].stock == 0)
                                {
                                    //更新商品购买按钮状态
									collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.StockNo;
									CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                }
                                else
                                {
									// Purchase click. is_optometry_data is captured from this
									// call, so the flag computed when the panel was filled is the
									// one used.
									collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.Purchase;
                                    if (is_optometry_data)
                                    {
										this.ValueChanged_event(collocationMonomer);
                                    }
                                    //更新商品购买按钮状态
									CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                }
                            }
                            else
                            {
                                // Stock -1 text on click for the glasses types.
                                if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                {
									if (!MainManager.Instance.sellCountActive) {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "试戴次数：" + collocationMonomer.try_on+"   库存： - ";
									} else {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   试戴次数：" + collocationMonomer.try_on+"   库存： - ";
									}
								}
                                else
                                {
									if (!MainManager.Instance.sellCountActive) {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "try on：" + collocationMonomer.try_on+"   stock： - ";
									} else {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   try on：" + collocationMonomer.try_on+"   stock： - ";
									}
                                }
                            }
                        }
                        else
                        {
                            // Stock-only text on click for Beauty and Lens.
                            if (collocationMonomer.colorArray[tempIndex].stock != -1)
                            {
                                if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                {
									if (!MainManager.Instance.sellCountActive) {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "库存：" + collocationMonomer.colorArray[tempIndex].stock;
									} else {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   库存：" + collocationMonomer.colorArray [tempIndex].stock;
									}
								}
                                else
                                {
									if (!MainManager.Instance.sellCountActive) {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "stock：" + collocationMonomer.colorArray[tempIndex].stock;
									} else {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   stock："+ collocationMonomer.colorArray[tempIndex].stock;
									}
                                }

                                // Stock 0 on click, stock-only layout.
                                if (collocationMonomer.colorArray[tempIndex].stock == 0)
                                {
                                    //更新商品购买按钮状态
									collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.StockNo;
									CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                }
                                else
                                {
									// Purchase on click, stock-only layout.
									collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.Purchase;
                                    if (is_optometry_data)
                                    {
										this.ValueChanged_event(collocationMonomer);
                                    }
                                    //更新商品购买按钮状态
									CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                                }
                            }
                            else
                            {
                                // Stock -1 text on click, stock-only layout.
                                if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                                {
									if (!MainManager.Instance.sellCountActive) {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "库存： - ";
									} else {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   库存： - ";
									}
								}
                                else
                                {
									if (!MainManager.Instance.sellCountActive) {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "stock： - ";
									} else {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   stock： - ";
									}
                                }
                            }
                        }

						// The title gets the clicked color's SKU suffix only when that color has a
						// non-blank code.
						if (collocationMonomer.colorArray[tempIndex].sku_code != null && collocationMonomer.colorArray[tempIndex].sku_code.Trim() != string.Empty)
						{
							m_CollocationMonomerCommodityAttribute.CMCAttribute_first_title.text = collocationMonomer.first_title.Trim ().Replace(" ", "　") + "　-　<color=red>" + collocationMonomer.colorArray[tempIndex].sku_code + "</color>";
						}

						// The caller's callback runs after every color click, once price, state
						// and title have been updated. A null callback is skipped.
						if(CollocationMonomerPriceAction != null)CollocationMonomerPriceAction();
                    });
                }
            }
            else
            {
                // Swatch types whose color list is empty or null fall back to the item-level stock
                // field for the text and the buy state.
                if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                {
                    // Item-level stock -1 shows " - " and leaves BuyState unchanged.
                    if (collocationMonomer.stock != -1)
                    {
                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                        {
							if (!MainManager.Instance.sellCountActive) {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "试戴次数：" + collocationMonomer.try_on+"   库存：" + collocationMonomer.stock;
							} else {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   试戴次数：" + collocationMonomer.try_on+"   库存：" + collocationMonomer.stock;
							}
						}
                        else
                        {
							if (!MainManager.Instance.sellCountActive) {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "try on：" + collocationMonomer.try_on+"   stock：" + collocationMonomer.stock;
							} else {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   try on：" + collocationMonomer.try_on+"   stock：" + collocationMonomer.stock;
							}
                        }

                        // Item-level stock 0 marks the order out of stock.
                        if (collocationMonomer.stock == 0)
                        {
                            //更新商品购买按钮状态
							collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.StockNo;
							CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                        }
                        else
                        {
							// Item-level stock other than -1 or 0 makes the order purchasable,
							// with the optional ValueChanged_event first.
							collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.Purchase;
                            if (is_optometry_data)
                            {
								this.ValueChanged_event(collocationMonomer);
                            }
                            //更新商品购买按钮状态
							CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                        }
                    }
                    else
                    {
                        // Item-level stock -1 text for the glasses types.
                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                        {
							if (!MainManager.Instance.sellCountActive) {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "试戴次数：" + collocationMonomer.try_on+"   库存： - ";
							} else {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   试戴次数：" + collocationMonomer.try_on+"   库存： - ";
							}
						}
                        else
                        {
							if (!MainManager.Instance.sellCountActive) {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "try on：" + collocationMonomer.try_on+"   stock： - ";
							} else {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   try on：" + collocationMonomer.try_on+"   stock： - ";
							}
                        }
                    }
                }
                else
                {
                    // Item-level stock text for Beauty and Lens without colors.
                    if (collocationMonomer.stock != -1)
                    {
                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                        {
							if (!MainManager.Instance.sellCountActive) {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "库存：" + collocationMonomer.stock;
							} else {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   库存：" + collocationMonomer.stock;
							}
						}
                        else
                        {
							if (!MainManager.Instance.sellCountActive) {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "stock：" + collocationMonomer.stock;
							} else {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   stock："+ collocationMonomer.stock;
							}
                        }

                        // Same stock 0 rule for Beauty and Lens without colors.
                        if (collocationMonomer.stock == 0)
                        {
                            //更新商品购买按钮状态
							collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.StockNo;
							CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                        }
                        else
                        {
							// Purchase for Beauty and Lens without colors.
							collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.Purchase;
                            if (is_optometry_data)
                            {
								this.ValueChanged_event(collocationMonomer);
                            }
                            //更新商品购买按钮状态
							CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                        }
                    }
                    else
                    {
                        // Stock -1 text for Beauty and Lens without colors.
                        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                        {
							if (!MainManager.Instance.sellCountActive) {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "库存： - ";
							} else {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   库存： - ";
							}
						}
                        else
                        {
							if (!MainManager.Instance.sellCountActive) {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "stock： - ";
							} else {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   stock： - ";
							}
                        }
                    }
                }

                //彩片展示隐藏
				if (m_CollocationMonomerCommodityAttribute.CMCAttribute_color_preview.activeSelf) {
					// With no colors the swatch row is hidden. The previous item's swatches were
					// already destroyed above, so nothing stale remains under it.
					m_CollocationMonomerCommodityAttribute.CMCAttribute_color_preview.gameObject.SetActive(false);
				}
            }
            #endregion
        }
        else
        {
            // Transparent, Nursing and any other type use the item-level stock with no try_on
            // figure, and they never build swatches.
            if (collocationMonomer.stock != -1)
            {
                if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                {
					if (!MainManager.Instance.sellCountActive) {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "库存：" + collocationMonomer.stock;
					} else {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   库存：" + collocationMonomer.stock;
					}
                }
                else
                {
					if (!MainManager.Instance.sellCountActive) {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "stock：" + collocationMonomer.stock;
					} else {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   stock："+ collocationMonomer.stock;
					}
                }

                // Stock 0 for these types.
                if (collocationMonomer.stock == 0)
                {
                    //更新商品购买按钮状态
					collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.StockNo;
					CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                }
                else
                {
					// Purchase for these types. ValueChanged_event still depends on
					// is_optometry_data, which is false for Nursing.
					collocationMonomer.collocationMonomer_OrderAttribute.BuyState = BuyTypeManager.Purchase;
                    if (is_optometry_data)
                    {
						this.ValueChanged_event(collocationMonomer);
                    }
                    //更新商品购买按钮状态
					CollocationMonomerCommodityAttributeHead_button_state(collocationMonomer.collocationMonomer_OrderAttribute.BuyState);
                }
            }
            else
            {
                // Stock -1 text for these types.
                if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                {
					if (!MainManager.Instance.sellCountActive) {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "库存： - ";
					} else {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "销量：" + collocationMonomer.sell_count + "   库存： - ";
					}
				}
                else
                {
					if (!MainManager.Instance.sellCountActive) {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "stock： - ";
					} else {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_StatisticsDataPanel.GetComponentInChildren<Text> ().text = "sales volume：" + collocationMonomer.sell_count + "   stock： - ";
					}
                }
            }

            //彩片展示隐藏
			if (m_CollocationMonomerCommodityAttribute.CMCAttribute_color_preview.activeSelf) {
				// These types never show the swatch row, even if a previous item left it visible.
				m_CollocationMonomerCommodityAttribute.CMCAttribute_color_preview.gameObject.SetActive(false);
			}
        }
        #endregion

        #region 配镜属性
        // Face measurements (width, legs length, nasal spacing) apply only to the None, Myopia and
        // Functional types.
        if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
        {
            if (!m_CollocationMonomerCommodityAttribute.CMCAttribute_face_data.activeSelf)
            {
				m_CollocationMonomerCommodityAttribute.CMCAttribute_face_data.SetActive(true);
            }

            if (IsLook)
            {
                #region 脸部数据
				// IsLook: each saved text is compared with the option labels exactly, and the
				// first equal label is selected. A blank saved value selects option 0. face_width
				// must not be null, since it is trimmed.
				if (collocationMonomer.collocationMonomer_OrderAttribute.face_width.Trim() != string.Empty)
                {
					if (m_CollocationMonomerCommodityAttribute.CMCAttribute_FaceWidthDropdown.options != null)
					{
						for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_FaceWidthDropdown.options.Count; i++)
						{
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_FaceWidthDropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.face_width)
							{
								m_CollocationMonomerCommodityAttribute.CMCAttribute_FaceWidthDropdown.value = i;
								break;
							}
						}
					}
                }
                else
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_FaceWidthDropdown.value = 0;
                }

				// Same exact-text restore for glasses_legs_length.
				if (collocationMonomer.collocationMonomer_OrderAttribute.glasses_legs_length.Trim() != string.Empty)
                {
					if (m_CollocationMonomerCommodityAttribute.CMCAttribute_GlassesLegsLengthDropdown.options != null)
					{
						for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_GlassesLegsLengthDropdown.options.Count; i++)
						{
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_GlassesLegsLengthDropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.glasses_legs_length)
							{
								m_CollocationMonomerCommodityAttribute.CMCAttribute_GlassesLegsLengthDropdown.value = i;
								break;
							}
						}
					}
                }
                else
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_GlassesLegsLengthDropdown.value = 0;
                }

				// Same exact-text restore for nasal_spacin.
				if (collocationMonomer.collocationMonomer_OrderAttribute.nasal_spacin.Trim() != string.Empty)
                {
					if (m_CollocationMonomerCommodityAttribute.CMCAttribute_NasalSpacingDropdown.options != null)
					{
						for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_NasalSpacingDropdown.options.Count; i++)
						{
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_NasalSpacingDropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.nasal_spacin)
							{
								m_CollocationMonomerCommodityAttribute.CMCAttribute_NasalSpacingDropdown.value = i;
								break;
							}
						}
					}
                }
                else
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_NasalSpacingDropdown.value = 0;
                }
                #endregion
            }
            else
            {
				// A fresh display starts all three at option 0. These assignments come before the
				// listeners are attached, so they do not reach the face handler.
				m_CollocationMonomerCommodityAttribute.CMCAttribute_FaceWidthDropdown.value = 0;
				m_CollocationMonomerCommodityAttribute.CMCAttribute_GlassesLegsLengthDropdown.value = 0;
				m_CollocationMonomerCommodityAttribute.CMCAttribute_NasalSpacingDropdown.value = 0;
            }

            #region 事件
			// The first argument tells the shared handler which dropdown changed: 1 for face
			// width, 2 for legs length, 3 for nasal spacing.
			m_CollocationMonomerCommodityAttribute.CMCAttribute_FaceWidthDropdown.onValueChanged.AddListener(delegate(int value) {
				CollocationMonomerCommodityAttribute_FacialdataDropdown_event(1, collocationMonomer, value);
			});

			m_CollocationMonomerCommodityAttribute.CMCAttribute_GlassesLegsLengthDropdown.onValueChanged.AddListener(delegate(int value) {
				CollocationMonomerCommodityAttribute_FacialdataDropdown_event(2, collocationMonomer, value);
			});

			m_CollocationMonomerCommodityAttribute.CMCAttribute_NasalSpacingDropdown.onValueChanged.AddListener(delegate(int value) {
				CollocationMonomerCommodityAttribute_FacialdataDropdown_event(3, collocationMonomer, value);
			});
            #endregion
        }
        else
        {
			// Other types hide the face block. Its dropdowns had their listeners removed at the
			// top and get none back, so they cannot write into this item.
			m_CollocationMonomerCommodityAttribute.CMCAttribute_face_data.SetActive(false);
        }
        #endregion

        #region 验光提示
		// Hidden by default. The optometry branch below turns it on again when it applies.
		if (m_CollocationMonomerCommodityAttribute.CMCAttribute_limit_data.activeSelf)
        {
			m_CollocationMonomerCommodityAttribute.CMCAttribute_limit_data.SetActive(false);
        }
        #endregion

        #region 验光数据
        // Optometry section. Nursing and None skip it and hide the optometry panel in the final
        // else.
        if (collocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_Nursing && collocationMonomer.collocationMonomerType != CommodityEntityTypeManager.Entity_None)
        {
            //判断是否显示验光数据
            if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
            {
                // Same has_data rule as before for Myopia and Functional, now also showing the
                // optometry panel.
                if (collocationMonomer.has_data)
                {
                    if (!m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data.activeSelf)
                    {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data.SetActive(true);
                    }
                    is_optometry_data = true;
                }
                else
                {
					// Without data the panel is hidden and is_optometry_data stays false, which
					// skips the toggles, dropdowns and limit hint.
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data.gameObject.SetActive(false);
                    is_optometry_data = false;
                }
            }
            else
            {
                // Transparent, Beauty, Lens and any other non-excluded type always show the
                // optometry panel.
                if (!m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data.activeSelf)
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data.SetActive(true);
                }
                is_optometry_data = true;
            }

            if (is_optometry_data)
            {
				// The toggle labels are reset on every call because the Transparent and Beauty
				// path below renames the Myopic toggle and hides Hyperopia. Each GetValueByKey
				// call passes a key and Chinese default text.
				if (!m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Myopic.gameObject.activeSelf)
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Myopic.gameObject.SetActive(true);
                }
				m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Myopic.GetComponentInChildren<Text>().text = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Detail.Myopic", "近视用");
				if (!m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Hyperopia.gameObject.activeSelf)
				{
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Hyperopia.gameObject.SetActive(true);
                }
				// Hyperopia and WaitforOptometry are moved back to their stored positions,
				// HyperopiaVector3 and WaitforOptometryVector3. The Transparent and Beauty layout
				// moves WaitforOptometry into Hyperopia's place, and without this reset that
				// layout would carry over to the next item.
				m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Hyperopia.GetComponent<RectTransform>().anchoredPosition3D = HyperopiaVector3;
				m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Hyperopia.GetComponentInChildren<Text>().text = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Detail.Hyperopia", "远视用");
				if (!m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_WaitforOptometry.gameObject.activeSelf)
				{
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_WaitforOptometry.gameObject.SetActive(true);
                }
				m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_WaitforOptometry.GetComponent<RectTransform>().anchoredPosition3D = WaitforOptometryVector3;
				m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_WaitforOptometry.GetComponentInChildren<Text>().text = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Detail.WaitingForOptometry", "等待验光");

                #region 左右眼选项
				// is_fillin chooses which toggle is on. isOn is set here while no listener is
				// attached, so no handler runs at this point.
				if (collocationMonomer.collocationMonomer_OrderAttribute.is_fillin)
                {
                    if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                    {
						// Transparent and Beauty get a two-choice layout: Myopic relabeled as
						// fill-in and switched on, Hyperopia hidden, and WaitforOptometry moved
						// into Hyperopia's slot.
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Myopic.isOn = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Myopic.GetComponentInChildren<Text>().text = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Detail.FillIn", "填写");
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Hyperopia.gameObject.SetActive(false);
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_WaitforOptometry.GetComponent<RectTransform>().anchoredPosition3D = HyperopiaVector3;
                    }
					else if (collocationMonomer.collocationMonomer_OrderAttribute.is_myopic)
                    {
						// Other types choose by is_myopic: Myopic when it is true, Hyperopia
						// otherwise.
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Myopic.isOn = true;
                    }
                    else
                    {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Hyperopia.isOn = true;
                    }
                }
                else
                {
					// Not filled in: WaitforOptometry is switched on. Transparent and Beauty still
					// get the same two-choice layout so the labels and positions match.
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_WaitforOptometry.isOn = true;
                    if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                    {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Myopic.GetComponentInChildren<Text>().text = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Detail.FillIn", "填写");
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Hyperopia.gameObject.SetActive(false);
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_WaitforOptometry.GetComponent<RectTransform>().anchoredPosition3D = HyperopiaVector3;
                    }
                }

				// All three toggles send their changes to one handler. The bool from the event is
				// not passed on, only the item.
				m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Myopic.onValueChanged.AddListener(delegate(bool value) {
					CollocationMonomerCommodityAttribute_optometry_data_FillIn_WaitforOptometry_event(collocationMonomer);
				});
                
				m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Hyperopia.onValueChanged.AddListener(delegate(bool value) {
					CollocationMonomerCommodityAttribute_optometry_data_FillIn_WaitforOptometry_event(collocationMonomer);
				});

				m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_WaitforOptometry.onValueChanged.AddListener(delegate(bool value) {
					CollocationMonomerCommodityAttribute_optometry_data_FillIn_WaitforOptometry_event(collocationMonomer);
				});
                #endregion

                #region 度数选项
				// The degree dropdowns can be changed only while is_fillin is true. Otherwise they
				// display their values but stay locked.
				if (collocationMonomer.collocationMonomer_OrderAttribute.is_fillin)
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.interactable = true;
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.interactable = true;
                }
                else
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.interactable = false;
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.interactable = false;
                }

				// These listeners are attached before the preselection below, so any index change
				// there calls the handler: 1 for the right eye, 2 for the left.
				m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.onValueChanged.AddListener(delegate(int value) {
					CollocationMonomerCommodityAttribute_optometry_data_DegressDropdown_event(1, collocationMonomer, value);
				});

				m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.onValueChanged.AddListener(delegate(int value) {
					CollocationMonomerCommodityAttribute_optometry_data_DegressDropdown_event(2, collocationMonomer, value);
				});

                // Fresh display: both degree dropdowns are preselected at the option equal to
                // rd_lower_limit. When the limit is 10000 they are left as they are.
                if (!IsLook)
                {
                    if (collocationMonomer.rd_lower_limit != 10000)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.options.Count; i++)
                            {
                                float result = 10000;
								// Option labels are parsed as floats and compared numerically, so
								// an option labeled "-1.00" matches a limit of -1.
								float.TryParse(m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.options[i].text.Trim(), out result);
                                if (result != 10000 && result == collocationMonomer.rd_lower_limit)
                                {
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.value = i;
									// The matching index is reused for the left dropdown, which
									// relies on both lists holding the same options in the same
									// order.
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
					// IsLook: the saved r_sph is matched numerically. For example, "-2.5" matches
					// an option labeled "-2.50". An empty string returns the dropdown to option 0,
					// which is written only when it is not already there.
					if (collocationMonomer.collocationMonomer_OrderAttribute.r_sph != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.options.Count; i++)
                            {
                                float result = 10000;
								float.TryParse(m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.options[i].text.Trim(), out result);
                                float r_result = 10000;
								float.TryParse(collocationMonomer.collocationMonomer_OrderAttribute.r_sph.Trim(), out r_result);
                                if (result != 10000 && r_result != 10000 && result == r_result)
                                {
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightDegressDropdown.value = 0;
                        }
                    }

					// The left eye restores l_sph the same way, independently of the right.
					if (collocationMonomer.collocationMonomer_OrderAttribute.l_sph != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.options.Count; i++)
                            {
                                float result = 10000;
								float.TryParse(m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.options[i].text.Trim(), out result);
                                float l_result = 10000;
								float.TryParse(collocationMonomer.collocationMonomer_OrderAttribute.l_sph.Trim(), out l_result);
                                if (result != 10000 && l_result != 10000 && result == l_result)
                                {
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftDegressDropdown.value = 0;
                        }
                    }
                }

                // The cylinder and axis rows are hidden for Transparent and Beauty items whose
                // customization is exactly "0". Every other case shows them.
                if ((collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses) && collocationMonomer.customization == "0")
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_CylOptometry.SetActive(false);
					m_CollocationMonomerCommodityAttribute.CMCAttribute_AxisOptometry.SetActive(false);
					m_CollocationMonomerCommodityAttribute.CMCAttribute_OptometryData2.SetActive(false);
                }
                else
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_CylOptometry.SetActive(true);
					m_CollocationMonomerCommodityAttribute.CMCAttribute_OptometryData2.SetActive(true);
					m_CollocationMonomerCommodityAttribute.CMCAttribute_AxisOptometry.SetActive(true);

                    // enable is true only when is_fillin and has_cyl are both true. For example,
                    // is_fillin true and has_cyl false, as for a Myopia item without has_data,
                    // keeps all four dropdowns locked.
                    bool enable = true;
					if (collocationMonomer.collocationMonomer_OrderAttribute.is_fillin)
                    {
						if (collocationMonomer.collocationMonomer_OrderAttribute.has_cyl)
                        {
                            enable = true;
                        }
                        else
                        {
                            enable = false;
                        }
                    }
                    else
                    {
                        enable = false;
                    }

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.interactable = enable;
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.interactable = enable;
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.interactable = enable;
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.interactable = enable;

					// As with the degree dropdowns, the listeners go on before preselection, so
					// the values set below call the astigmatism and axis handlers: 1 for right, 2
					// for left.
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_optometry_data_AstigmatismDropdown_event(1, collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_optometry_data_AstigmatismDropdown_event(2, collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_optometry_data_AxialDropdown_event(1, collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_optometry_data_AxialDropdown_event(2, collocationMonomer, value);
					});

                    if (!IsLook)
                    {
                        // Fresh display: the astigmatism dropdowns start at as_lower_limit and the
                        // axis dropdowns at axial_lower_limit. Each is skipped when its limit is
                        // 10000, and right and left share the found index.
                        if (collocationMonomer.as_lower_limit != 10000)
                        {
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.options != null)
                            {
								for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.options.Count; i++)
                                {
                                    float result = 10000;
									float.TryParse(m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.options[i].text.Trim(), out result);
                                    if (result != 10000 && result == collocationMonomer.as_lower_limit)
                                    {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.value = i;
										m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.value = i;
                                        break;
                                    }
                                }
                            }
                        }

                        if (collocationMonomer.axial_lower_limit != 10000)
                        {
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.options != null)
                            {
								for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.options.Count; i++)
                                {
                                    float result = 10000;
									float.TryParse(m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.options[i].text.Trim(), out result);
                                    if (result != 10000 && result == collocationMonomer.axial_lower_limit)
                                    {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.value = i;
										m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.value = i;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
						// IsLook: r_cyl, l_cyl, r_aixs and l_aixs are each restored on their own
						// by numeric match. An empty string resets that dropdown to option 0.
						if (collocationMonomer.collocationMonomer_OrderAttribute.r_cyl != string.Empty)
                        {
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.options != null)
                            {
								for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.options.Count; i++)
                                {
                                    float result = 10000;
									float.TryParse(m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.options[i].text.Trim(), out result);
                                    float r_result = 10000;
									float.TryParse(collocationMonomer.collocationMonomer_OrderAttribute.r_cyl, out r_result);
                                    if (result != 10000 && r_result != 10000 && result == r_result)
                                    {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.value = i;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.value != 0)
                            {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAstigmatismDropdown.value = 0;
                            }
                        }

						// Left astigmatism is restored from l_cyl.
						if (collocationMonomer.collocationMonomer_OrderAttribute.l_cyl != string.Empty)
                        {
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.options != null)
                            {
								for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.options.Count; i++)
                                {
                                    float result = 10000;
									float.TryParse(m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.options[i].text.Trim(), out result);
                                    float l_result = 10000;
									float.TryParse(collocationMonomer.collocationMonomer_OrderAttribute.l_cyl, out l_result);
                                    if (result != 10000 && l_result != 10000 && result == l_result)
                                    {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.value = i;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.value != 0)
                            {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAstigmatismDropdown.value = 0;
                            }
                        }

						// Right axis is restored from r_aixs.
						if (collocationMonomer.collocationMonomer_OrderAttribute.r_aixs != string.Empty)
                        {
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.options != null)
                            {
								for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.options.Count; i++)
                                {
                                    float result = 10000;
									float.TryParse(m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.options[i].text.Trim(), out result);
                                    float r_result = 10000;
									float.TryParse(collocationMonomer.collocationMonomer_OrderAttribute.r_aixs, out r_result);
                                    if (result != 10000 && r_result != 10000 && result == r_result)
                                    {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.value = i;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.value != 0)
                            {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RightAxialDropdown.value = 0;
                            }
                        }

						// Left axis is restored from l_aixs.
						if (collocationMonomer.collocationMonomer_OrderAttribute.l_aixs != string.Empty)
                        {
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.options != null)
                            {
								for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.options.Count; i++)
                                {
                                    float result = 10000;
									float.TryParse(m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.options[i].text.Trim(), out result);
                                    float r_result = 10000;
									float.TryParse(collocationMonomer.collocationMonomer_OrderAttribute.l_aixs, out r_result);
                                    if (result != 10000 && r_result != 10000 && result == r_result)
                                    {
										m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.value = i;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
							if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.value != 0)
                            {
								m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_LeftAxialDropdown.value = 0;
                            }
                        }
                    }
                }

                // PD is shown for the None, Myopia, Functional and Lens types, and it is locked
                // unless is_fillin is true.
                if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_PDOptometry.SetActive(true);

					if (collocationMonomer.collocationMonomer_OrderAttribute.is_fillin)
					{
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.interactable = true;
                    }
                    else
                    {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.interactable = false;
                    }

					// The saved pd is matched by exact option text, not numerically, so "62" does
					// not match an option labeled "62.0". An empty pd resets the dropdown to
					// option 0.
					if (collocationMonomer.collocationMonomer_OrderAttribute.pd != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.options.Count; i++)
                            {
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.options[i].text==collocationMonomer.collocationMonomer_OrderAttribute.pd)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.value = 0;
                        }
                    }

					// The listener is added after the restore, so restoring the saved PD does not
					// call the handler.
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PDDropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_optometry_data_PDDropdown_event(collocationMonomer, value);
					});
                }
                else
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_PDOptometry.SetActive(false);
                }

                // The extra measurements are hidden for Transparent and Beauty and shown for every
                // other type that has optometry data.
                if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_MoreOptometryData.SetActive(false);
                }
                else
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_MoreOptometryData.SetActive(true);

					// All fifteen extra dropdowns and the remarks field share one lock, driven by
					// is_fillin.
					if (collocationMonomer.collocationMonomer_OrderAttribute.is_fillin)
                    {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.interactable = true;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.interactable = true;
                    }
                    else
                    {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.interactable = false;
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.interactable = false;
					}
                    
					// Each saved field is trimmed only to test whether it is blank, then compared
					// untrimmed with the option text. A blank field resets its dropdown to option
					// 0. The saved strings must not be null.
					if (collocationMonomer.collocationMonomer_OrderAttribute.r_mpd.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.r_mpd)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.value = 0;
                        }
                    }

					// Left MPD, same exact-text restore.
					if (collocationMonomer.collocationMonomer_OrderAttribute.l_mpd.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.l_mpd)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.value = 0;
                        }
                    }
                    
					// Right MPV.
					if (collocationMonomer.collocationMonomer_OrderAttribute.r_mpv.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.r_mpv)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.value = 0;
                        }
                    }

					// Left MPV.
					if (collocationMonomer.collocationMonomer_OrderAttribute.l_mpv.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.l_mpv)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.value = 0;
                        }
                    }

					// pv has a single dropdown rather than a right and left pair.
					if (collocationMonomer.collocationMonomer_OrderAttribute.pv.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.pv)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.value = 0;
                        }
                    }

					// Right CV.
					if (collocationMonomer.collocationMonomer_OrderAttribute.r_cv.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.r_cv)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.value = 0;
                        }
                    }

					// Left CV.
					if (collocationMonomer.collocationMonomer_OrderAttribute.l_cv.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.l_cv)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.value = 0;
                        }
                    }
                    
					// Right NL.
					if (collocationMonomer.collocationMonomer_OrderAttribute.r_nl.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.r_nl)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.value = 0;
                        }
                    }

					// Left NL.
					if (collocationMonomer.collocationMonomer_OrderAttribute.l_nl.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.l_nl)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.value = 0;
                        }
                    }
                    
					// Right CC.
					if (collocationMonomer.collocationMonomer_OrderAttribute.r_cc.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.r_cc)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.value = 0;
                        }
                    }

					// Left CC.
					if (collocationMonomer.collocationMonomer_OrderAttribute.l_cc.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.l_cc)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.value = 0;
                        }
                    }

					// Right strabismus.
					if (collocationMonomer.collocationMonomer_OrderAttribute.r_strabismus.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.r_strabismus)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.value = 0;
                        }
                    }

					// Left strabismus.
					if (collocationMonomer.collocationMonomer_OrderAttribute.l_strabismus.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.l_strabismus)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.value = 0;
                        }
                    }

					// Right PMS.
					if (collocationMonomer.collocationMonomer_OrderAttribute.r_pms.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.r_pms)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.value = 0;
                        }
                    }

					// Left PMS.
					if (collocationMonomer.collocationMonomer_OrderAttribute.l_pms.Trim() != string.Empty)
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.options != null)
                        {
							for (int i = 0; i < m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.options.Count; i++)
							{
								if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.options[i].text == collocationMonomer.collocationMonomer_OrderAttribute.l_pms)
								{
									m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.value = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
						if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.value != 0)
                        {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.value = 0;
                        }
                    }

					// Saved remarks are restored exactly as stored. Blank or whitespace-only
					// remarks clear the field.
					if (collocationMonomer.collocationMonomer_OrderAttribute.remarks.Trim() != string.Empty)
                    {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.text = collocationMonomer.collocationMonomer_OrderAttribute.remarks;
                    }
                    else
                    {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.text = string.Empty;
                    }

					// Each listener passes the name of its order field as a string, so a single
					// handler serves every extra dropdown.
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_R_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("r_mpd", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPD_L_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("l_mpd", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_R_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("r_mpv", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_MPV_L_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("l_mpv", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PV_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("pv", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_R_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("r_cv", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CV_L_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("l_cv", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_R_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("r_nl", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_NL_L_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("l_nl", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_R_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("r_cc", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_CC_L_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("l_cc", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_R_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("r_strabismus", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_Strabismus_L_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("l_strabismus", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_R_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("r_pms", collocationMonomer, value);
					});

					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_PMS_L_dropdown.onValueChanged.AddListener(delegate(int value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("l_pms", collocationMonomer, value);
					});

					// The remarks listener does not forward the typed string. It passes the key
					// "remarks" with a value of 0.
					m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.onValueChanged.AddListener(delegate(string value) {
						CollocationMonomerCommodityAttribute_MoreOptometryData_Dropdown_event("remarks", collocationMonomer, 0);
					});

					// The tip shows the allowed range when the field is empty, and otherwise the
					// remaining allowance out of 60. For example, 15 restored characters give "You
					// can still enter 45 characters". It is computed once here, when the panel is
					// filled.
					if (m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.text == string.Empty) {
						if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese") {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksTips.text = "(可输入0~60字)";
						} else {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksTips.text = "(You can enter 0~60 characters)";
						}
					} else {
						if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese") {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksTips.text = "还可以输入" + (60 - m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.text.Length) + "字";
						} else {
							m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksTips.text = "You can still enter " + (60 - m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data_RemarksInputField.text.Length) + " characters";
						}
					}
                }
                #endregion
				// The limit hint is switched on for every type with optometry data, then switched
				// off again below for types without a matching branch.
				if (!m_CollocationMonomerCommodityAttribute.CMCAttribute_limit_data.activeSelf) {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_limit_data.SetActive (true);
				}

                // Builds a one-line range summary, starting with the degree range. The labels
                // fetched with 20 and 101 come first, then lower~upper, where a bound equal to
                // 10000 prints " / ". For example, rd_lower_limit -8 and rd_upper_limit 10000 give
                // "-8~ / ".
                StringBuilder limit_data = new StringBuilder();

                limit_data.Append(LanguageHelper.GetLanguage(20) + LanguageHelper.GetLanguage(101) + (collocationMonomer.rd_lower_limit != 10000 ? collocationMonomer.rd_lower_limit + string.Empty : " / ") + "~" + (collocationMonomer.rd_upper_limit != 10000 ? collocationMonomer.rd_upper_limit + string.Empty : " / "));
                // The glasses types add the astigmatism and axis ranges, each preceded by a
                // full-width comma. For example, as_lower_limit 0, as_upper_limit -2 and both
                // axial limits at 10000 give "，<102>0~-2，<103> / ~ / ".
                if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_None || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Myopiaglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Functionalglasses)
                {
                    limit_data.Append("，" + LanguageHelper.GetLanguage(102) + (collocationMonomer.as_lower_limit != 10000 ? collocationMonomer.as_lower_limit + string.Empty : " / ") + "~" + (collocationMonomer.as_upper_limit != 10000 ? collocationMonomer.as_upper_limit + string.Empty : " / "));
                    limit_data.Append("，" + LanguageHelper.GetLanguage(103) + (collocationMonomer.axial_lower_limit != 10000 ? collocationMonomer.axial_lower_limit + string.Empty : " / ") + "~" + (collocationMonomer.axial_upper_limit != 10000 ? collocationMonomer.axial_upper_limit + string.Empty : " / "));
					m_CollocationMonomerCommodityAttribute.CMCAttribute_limit_data.GetComponentInChildren<Text>().text = limit_data.ToString();
                }
                else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Transparentglasses || collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Beautyglasses)
                {
                    // Transparent and Beauty append the text fetched with 106 when customization
                    // is not "0". Otherwise only the degree range is shown.
                    if (collocationMonomer.customization != "0")
                    {
                        limit_data.Append(LanguageHelper.GetLanguage(106));
						m_CollocationMonomerCommodityAttribute.CMCAttribute_limit_data.GetComponentInChildren<Text>().text = limit_data.ToString();
                    }
                    else
                    {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_limit_data.GetComponentInChildren<Text>().text = limit_data.ToString();
                    }
                }
                else if (collocationMonomer.collocationMonomerType == CommodityEntityTypeManager.Entity_Lens)
                {
                    // Lens shows all three ranges, plus the text fetched with 107 when
                    // customization is not "0".
                    limit_data.Append("，" + LanguageHelper.GetLanguage(102) + (collocationMonomer.as_lower_limit != 10000 ? collocationMonomer.as_lower_limit + string.Empty : " / ") + "~" + (collocationMonomer.as_upper_limit != 10000 ? collocationMonomer.as_upper_limit + string.Empty : " / "));
                    limit_data.Append("，" + LanguageHelper.GetLanguage(103) + (collocationMonomer.axial_lower_limit != 10000 ? collocationMonomer.axial_lower_limit + string.Empty : " / ") + "~" + (collocationMonomer.axial_upper_limit != 10000 ? collocationMonomer.axial_upper_limit + string.Empty : " / "));
                    if (collocationMonomer.customization != "0")
                    {
                        limit_data.Append(LanguageHelper.GetLanguage(107));
						m_CollocationMonomerCommodityAttribute.CMCAttribute_limit_data.GetComponentInChildren<Text>().text = limit_data.ToString();
                    }
                    else
                    {
						m_CollocationMonomerCommodityAttribute.CMCAttribute_limit_data.GetComponentInChildren<Text>().text = limit_data.ToString();
                    }
                }
				else if (m_CollocationMonomerCommodityAttribute.CMCAttribute_limit_data.activeSelf)
                {
					// Any other type hides the hint, and its text is not rewritten.
					m_CollocationMonomerCommodityAttribute.CMCAttribute_limit_data.SetActive(false);
                }

                // The toggle states above were set while no listener was attached, so the shared
                // toggle handler is invoked directly here, after every dropdown, lock and label is
                // in place.
                CollocationMonomerCommodityAttribute_optometry_data_FillIn_WaitforOptometry_event(collocationMonomer);
            }
            else
            {
                // Myopia or Functional glasses without has_data: the optometry panel was hidden
                // above and the limit hint stays hidden.
                if (m_CollocationMonomerCommodityAttribute.CMCAttribute_limit_data.activeSelf)
                {
					m_CollocationMonomerCommodityAttribute.CMCAttribute_limit_data.SetActive(false);
                }
            }
        }
        else
        {
			// Nursing and None have no optometry panel at all.
			m_CollocationMonomerCommodityAttribute.CMCAttribute_optometry_data.gameObject.SetActive(false);
        }
        #endregion
    }
}
