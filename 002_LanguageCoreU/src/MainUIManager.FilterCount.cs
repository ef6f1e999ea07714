/*
 * Updates a "shown/total" counter label for one commodity category, based on how far that
 * category's product grid has been scrolled. The selected case reads the grid's scroll offset and
 * row height and turns the rows passed into an item count at four items per row. It adds the items
 * taken as visible and caps the sum at the category's filter_count, held on MainManager.Instance.
 * The result is written as "min/total" into a Text, which is then shrunk one point at a time from
 * 27 until it fits its width or reaches 12. Nothing is cached between calls, so calling again
 * after a scroll or a filter change refreshes the label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public partial class MainUIManager : MonoBehaviour
{
    /// <summary>
    /// Call with the category whose counter should refresh. Any value without its own case falls to
    /// default and changes nothing. Each case works only from the current layout and MainManager
    /// data, so the order of calls doesn't matter.
    /// </summary>
    public void onCommodityFilterCount(CommodityFilterTypeMananger filter_type)
    {
        // The row-to-item conversion assumes four items per row. If the grid lays out a different
        // number per row, the counter drifts away from what is on screen.
        const int max_column_count = 4; // 每行數量
        // Items counted as on screen before any scrolling. An unscrolled grid therefore reads
        // 8/total, or total/total when the category holds fewer than 8.
        int visible_item_count = 8;

        switch (filter_type)
        {
            case CommodityFilterTypeMananger.Filter_Sunglasses:

                // Row height comes from the grid's cell height plus its row spacing. Changing
                // either in the layout changes how scroll distance maps to rows.
                GridLayoutGroup gridLayoutGroup_1 = CommodityContent_1_parent_rectTransform.GetComponent<GridLayoutGroup>();
                float _cell_height_1 = gridLayoutGroup_1.cellSize.y + gridLayoutGroup_1.spacing.y; //  Cell Size加上Inspacings
                // Abs makes the result independent of the sign the content's anchored y takes when
                // scrolled. A value of 0 means the grid is at its top.
                float upper_rt_height_1 = Mathf.Abs(CommodityContent_1_parent_rectTransform.anchoredPosition3D.y);
                // This is the fractional part of the rows scrolled: the row count as a float minus
                // its truncation. For example, 800 / 320 = 2.5 gives 0.5. The (int) cast truncates
                // toward zero, which acts as floor here because the offset is non-negative.
                float remainder_Height_1 = (upper_rt_height_1) / _cell_height_1 - (int)((upper_rt_height_1) / _cell_height_1);
                int gap_count_1 = 0;
                // A row that is at least 80% scrolled out counts as fully passed, so the counter
                // moves ahead before the row has completely left view. For example, with a cell
                // height of 300 and row spacing of 20 the row height is 320. At a scroll of 800
                // that gives 2.5 rows, and since .5 < .8 two rows (8 items) are passed. At a
                // scroll of 900 it gives 2.8125, so three rows (12 items) are passed.
                if (remainder_Height_1 >= 0.8f)
                {
                    gap_count_1 = ((int)((upper_rt_height_1) / _cell_height_1) + 1) * max_column_count;
                }
                else
                {
                    gap_count_1 = ((int)((upper_rt_height_1) / _cell_height_1)) * max_column_count;
                }

                // The counter is capped so it never exceeds the category total. With a total of 10
                // and two rows passed, 8 + 8 = 16 is over 10, so 10 is shown. With a total of 30,
                // 16 is shown.
                int min_1 = 0;
                if (gap_count_1 + visible_item_count <= MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].filter_count)
                {
                    min_1 = gap_count_1 + visible_item_count;
                }
                else
                {
                    min_1 = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].filter_count;
                }

                // The total in the label is read from the same CommodityFilter entry used for the
                // cap above, so the first number is never larger than the second.
                Filter_count_Text_1.text = min_1 + "/" + MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Sunglasses].filter_count;
                // The size is reset to 27 before fitting, so a label shrunk on an earlier call can
                // grow back when the new text is shorter.
                Filter_count_Text_1.fontSize = 27;
                RectTransform rectTransform_1 = Filter_count_Text_1.GetComponent<RectTransform>();
                // With both anchors on one point, sizeDelta equals the rect's real size. That
                // makes sizeDelta.x below the actual width the text has to fit in.
                rectTransform_1.anchorMin = new Vector2(0.5f, 0.5f);
                rectTransform_1.anchorMax = new Vector2(0.5f, 0.5f);
                // Shrink loop: each pass measures preferredWidth at the current font size and ends
                // when the text fits or the size is down to 12. For example, if "16/120" is too
                // wide at 27 but fits at 22, five passes bring it to 22.
                while (true)
                {
                    if (Filter_count_Text_1.preferredWidth > rectTransform_1.sizeDelta.x)
                    {
                        if (Filter_count_Text_1.fontSize < 8)
                        {
                            Filter_count_Text_1.fontSize = 12;
                            break;
                        }
                        else if (Filter_count_Text_1.fontSize <= 12)
                        {
                            // The floor is 12. Text that is still wider than its box at 12 is left
                            // at that size rather than shrunk further.
                            break;
                        }
                        else
                        {
                            Filter_count_Text_1.fontSize--;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // Each case ends its own work here. The cases share only max_column_count and
                // visible_item_count, not the per-case locals.
                break;


            // Same steps as the sunglasses case, applied to the second content grid and the second
            // counter label.
            case CommodityFilterTypeMananger.Filter_Myopiaglasses:

                GridLayoutGroup gridLayoutGroup_2 = CommodityContent_2_parent_rectTransform.GetComponent<GridLayoutGroup>();
                float _cell_height_2 = gridLayoutGroup_2.cellSize.y + gridLayoutGroup_2.spacing.y; //  Cell Size加上Inspacings
                // This scroll offset comes from the second content rect, so this counter follows
                // that grid's scrolling only.
                float upper_rt_height_2 = Mathf.Abs(CommodityContent_2_parent_rectTransform.anchoredPosition3D.y);
                float remainder_Height_2 = (upper_rt_height_2) / _cell_height_2 - (int)((upper_rt_height_2) / _cell_height_2);
                int gap_count_2 = 0;
                // With a row height of 250 and a scroll of 475 the row count is 1.9. The remainder
                // of 0.9 meets the threshold, so two rows (8 items) count as passed and the label
                // reads 16, unless the total is lower.
                if (remainder_Height_2 >= 0.8f)
                {
                    gap_count_2 = ((int)((upper_rt_height_2) / _cell_height_2) + 1) * max_column_count;
                }
                else
                {
                    gap_count_2 = ((int)((upper_rt_height_2) / _cell_height_2)) * max_column_count;
                }

                // If the category total is 0 the label reads 0/0, since the cap falls back to the
                // total.
                int min_2 = 0;
                if (gap_count_2 + visible_item_count <= MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].filter_count)
                {
                    min_2 = gap_count_2 + visible_item_count;
                }
                else
                {
                    min_2 = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].filter_count;
                }

                Filter_count_Text_2.text = min_2 + "/" + MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Myopiaglasses].filter_count;
                // Starting again from 27 keeps the result of the fit loop the same for the same
                // text, whatever size the label had before.
                Filter_count_Text_2.fontSize = 27;
                RectTransform rectTransform_2 = Filter_count_Text_2.GetComponent<RectTransform>();
                rectTransform_2.anchorMin = new Vector2(0.5f, 0.5f);
                rectTransform_2.anchorMax = new Vector2(0.5f, 0.5f);
                while (true)
                {
                    // preferredWidth is measured again after every size change, so each pass sees
                    // the effect of the previous decrement.
                    if (Filter_count_Text_2.preferredWidth > rectTransform_2.sizeDelta.x)
                    {
                        if (Filter_count_Text_2.fontSize < 8)
                        {
                            Filter_count_Text_2.fontSize = 12;
                            break;
                        }
                        else if (Filter_count_Text_2.fontSize <= 12)
                        {
                            break;
                        }
                        else
                        {
                            Filter_count_Text_2.fontSize--;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                break;



            // Third category: the same row math, using the third content grid and the third
            // counter label.
            case CommodityFilterTypeMananger.Filter_Functionalglasses:

                GridLayoutGroup gridLayoutGroup_3 = CommodityContent_3_parent_rectTransform.GetComponent<GridLayoutGroup>();
                float _cell_height_3 = gridLayoutGroup_3.cellSize.y + gridLayoutGroup_3.spacing.y; //  Cell Size加上Inspacings
                // At a scroll of 0 both the remainder and the passed-item count are 0, so the
                // counter shows the first eight items or the whole total if it is smaller.
                float upper_rt_height_3 = Mathf.Abs(CommodityContent_3_parent_rectTransform.anchoredPosition3D.y);
                float remainder_Height_3 = (upper_rt_height_3) / _cell_height_3 - (int)((upper_rt_height_3) / _cell_height_3);
                int gap_count_3 = 0;
                if (remainder_Height_3 >= 0.8f)
                {
                    gap_count_3 = ((int)((upper_rt_height_3) / _cell_height_3) + 1) * max_column_count;
                }
                else
                {
                    gap_count_3 = ((int)((upper_rt_height_3) / _cell_height_3)) * max_column_count;
                }

                int min_3 = 0;
                // The cap compares passed plus visible items with this category's own
                // filter_count, so each category is clamped to its own size.
                if (gap_count_3 + visible_item_count <= MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].filter_count)
                {
                    min_3 = gap_count_3 + visible_item_count;
                }
                else
                {
                    min_3 = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].filter_count;
                }

                Filter_count_Text_3.text = min_3 + "/" + MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Functionalglasses].filter_count;
                // The font starts at 27 and the loop below only lowers it. A short label such as
                // "8/9" usually stays at 27.
                Filter_count_Text_3.fontSize = 27;
                RectTransform rectTransform_3 = Filter_count_Text_3.GetComponent<RectTransform>();
                rectTransform_3.anchorMin = new Vector2(0.5f, 0.5f);
                rectTransform_3.anchorMax = new Vector2(0.5f, 0.5f);
                while (true)
                {
                    if (Filter_count_Text_3.preferredWidth > rectTransform_3.sizeDelta.x)
                    {
                        if (Filter_count_Text_3.fontSize < 8)
                        {
                            Filter_count_Text_3.fontSize = 12;
                            break;
                        }
                        else if (Filter_count_Text_3.fontSize <= 12)
                        {
                            break;
                        }
                        else
                        {
                            Filter_count_Text_3.fontSize--;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                break;


            // This case takes its layout from the first content grid and writes the first counter
            // label. Its total comes from the Filter_Transparentglasses entry.
            case CommodityFilterTypeMananger.Filter_Transparentglasses:

                GridLayoutGroup gridLayoutGroup_4 = CommodityContent_1_parent_rectTransform.GetComponent<GridLayoutGroup>();
                float _cell_height_4 = gridLayoutGroup_4.cellSize.y + gridLayoutGroup_4.spacing.y; //  Cell Size加上Inspacings
                // The offset is read from CommodityContent_1_parent_rectTransform, the same rect
                // the sunglasses case reads.
                float upper_rt_height_4 = Mathf.Abs(CommodityContent_1_parent_rectTransform.anchoredPosition3D.y);
                float remainder_Height_4 = (upper_rt_height_4) / _cell_height_4 - (int)((upper_rt_height_4) / _cell_height_4);
                int gap_count_4 = 0;
                if (remainder_Height_4 >= 0.8f)
                {
                    gap_count_4 = ((int)((upper_rt_height_4) / _cell_height_4) + 1) * max_column_count;
                }
                else
                {
                    gap_count_4 = ((int)((upper_rt_height_4) / _cell_height_4)) * max_column_count;
                }

                int min_4 = 0;
                // Example: with a total of 20 and three rows passed (12 items), 12 + 8 = 20 is not
                // over 20, so the label reads 20/20.
                if (gap_count_4 + visible_item_count <= MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].filter_count)
                {
                    min_4 = gap_count_4 + visible_item_count;
                }
                else
                {
                    min_4 = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].filter_count;
                }

                // The sunglasses case and the four cases after it all write Filter_count_Text_1,
                // so the label shows the result of whichever of them ran last.
                Filter_count_Text_1.text = min_4 + "/" + MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Transparentglasses].filter_count;
                Filter_count_Text_1.fontSize = 27;
                RectTransform rectTransform_4 = Filter_count_Text_1.GetComponent<RectTransform>();
                rectTransform_4.anchorMin = new Vector2(0.5f, 0.5f);
                rectTransform_4.anchorMax = new Vector2(0.5f, 0.5f);
                while (true)
                {
                    // The width limit is this label's sizeDelta.x, which the anchor setup above
                    // makes its real width.
                    if (Filter_count_Text_1.preferredWidth > rectTransform_4.sizeDelta.x)
                    {
                        if (Filter_count_Text_1.fontSize < 8)
                        {
                            Filter_count_Text_1.fontSize = 12;
                            break;
                        }
                        else if (Filter_count_Text_1.fontSize <= 12)
                        {
                            break;
                        }
                        else
                        {
                            Filter_count_Text_1.fontSize--;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                break;

            // Same steps again, on the first content grid and first label, with the
            // Filter_Beautyglasses total.
            case CommodityFilterTypeMananger.Filter_Beautyglasses:

                GridLayoutGroup gridLayoutGroup_5 = CommodityContent_1_parent_rectTransform.GetComponent<GridLayoutGroup>();
                float _cell_height_5 = gridLayoutGroup_5.cellSize.y + gridLayoutGroup_5.spacing.y; //  Cell Size加上Inspacings
                float upper_rt_height_5 = Mathf.Abs(CommodityContent_1_parent_rectTransform.anchoredPosition3D.y);
                // Example: at a row height of 320 and a scroll of 1000 the row count is 3.125. The
                // remainder of 0.125 is below 0.8, so three rows (12 items) count as passed.
                float remainder_Height_5 = (upper_rt_height_5) / _cell_height_5 - (int)((upper_rt_height_5) / _cell_height_5);
                int gap_count_5 = 0;
                if (remainder_Height_5 >= 0.8f)
                {
                    gap_count_5 = ((int)((upper_rt_height_5) / _cell_height_5) + 1) * max_column_count;
                }
                else
                {
                    gap_count_5 = ((int)((upper_rt_height_5) / _cell_height_5)) * max_column_count;
                }

                int min_5 = 0;
                // Continuing that example with a total of 18: 12 + 8 = 20 is over 18, so the label
                // reads 18/18.
                if (gap_count_5 + visible_item_count <= MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].filter_count)
                {
                    min_5 = gap_count_5 + visible_item_count;
                }
                else
                {
                    min_5 = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].filter_count;
                }

                Filter_count_Text_1.text = min_5 + "/" + MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Beautyglasses].filter_count;
                Filter_count_Text_1.fontSize = 27;
                RectTransform rectTransform_5 = Filter_count_Text_1.GetComponent<RectTransform>();
                rectTransform_5.anchorMin = new Vector2(0.5f, 0.5f);
                rectTransform_5.anchorMax = new Vector2(0.5f, 0.5f);
                while (true)
                {
                    // The size goes down one point per pass. Going from 27 to the floor of 12
                    // takes at most fifteen passes.
                    if (Filter_count_Text_1.preferredWidth > rectTransform_5.sizeDelta.x)
                    {
                        if (Filter_count_Text_1.fontSize < 8)
                        {
                            Filter_count_Text_1.fontSize = 12;
                            break;
                        }
                        else if (Filter_count_Text_1.fontSize <= 12)
                        {
                            break;
                        }
                        else
                        {
                            Filter_count_Text_1.fontSize--;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                break;

            // Same steps for the lens category, on the first content grid and first label.
            case CommodityFilterTypeMananger.Filter_Lens:

                GridLayoutGroup gridLayoutGroup_6 = CommodityContent_1_parent_rectTransform.GetComponent<GridLayoutGroup>();
                float _cell_height_6 = gridLayoutGroup_6.cellSize.y + gridLayoutGroup_6.spacing.y; //  Cell Size加上Inspacings
                float upper_rt_height_6 = Mathf.Abs(CommodityContent_1_parent_rectTransform.anchoredPosition3D.y);
                // The remainder is always in [0, 1), because it is a non-negative value minus its
                // own truncation.
                float remainder_Height_6 = (upper_rt_height_6) / _cell_height_6 - (int)((upper_rt_height_6) / _cell_height_6);
                int gap_count_6 = 0;
                if (remainder_Height_6 >= 0.8f)
                {
                    gap_count_6 = ((int)((upper_rt_height_6) / _cell_height_6) + 1) * max_column_count;
                }
                else
                {
                    gap_count_6 = ((int)((upper_rt_height_6) / _cell_height_6)) * max_column_count;
                }

                int min_6 = 0;
                // Items passed grow in steps of four, one row at a time, so the first number moves
                // by four until the cap holds it at the total.
                if (gap_count_6 + visible_item_count <= MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].filter_count)
                {
                    min_6 = gap_count_6 + visible_item_count;
                }
                else
                {
                    min_6 = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].filter_count;
                }

                // The text is built with string concatenation of the two integers, giving e.g.
                // "12/40".
                Filter_count_Text_1.text = min_6 + "/" + MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Lens].filter_count;
                Filter_count_Text_1.fontSize = 27;
                RectTransform rectTransform_6 = Filter_count_Text_1.GetComponent<RectTransform>();
                rectTransform_6.anchorMin = new Vector2(0.5f, 0.5f);
                rectTransform_6.anchorMax = new Vector2(0.5f, 0.5f);
                while (true)
                {
                    if (Filter_count_Text_1.preferredWidth > rectTransform_6.sizeDelta.x)
                    {
                        if (Filter_count_Text_1.fontSize < 8)
                        {
                            Filter_count_Text_1.fontSize = 12;
                            break;
                        }
                        else if (Filter_count_Text_1.fontSize <= 12)
                        {
                            break;
                        }
                        else
                        {
                            Filter_count_Text_1.fontSize--;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                break;



            // Same steps for the nursing category, on the first content grid and first label.
            case CommodityFilterTypeMananger.Filter_Nursing:

                GridLayoutGroup gridLayoutGroup_7 = CommodityContent_1_parent_rectTransform.GetComponent<GridLayoutGroup>();
                float _cell_height_7 = gridLayoutGroup_7.cellSize.y + gridLayoutGroup_7.spacing.y; //  Cell Size加上Inspacings
                float upper_rt_height_7 = Mathf.Abs(CommodityContent_1_parent_rectTransform.anchoredPosition3D.y);
                // The threshold test below uses this remainder. Values from 0.8 up move the passed
                // count ahead one full row early.
                float remainder_Height_7 = (upper_rt_height_7) / _cell_height_7 - (int)((upper_rt_height_7) / _cell_height_7);
                int gap_count_7 = 0;
                if (remainder_Height_7 >= 0.8f)
                {
                    gap_count_7 = ((int)((upper_rt_height_7) / _cell_height_7) + 1) * max_column_count;
                }
                else
                {
                    gap_count_7 = ((int)((upper_rt_height_7) / _cell_height_7)) * max_column_count;
                }

                int min_7 = 0;
                // When the total is below the visible count, the label reads total/total right
                // from the top of the grid.
                if (gap_count_7 + visible_item_count <= MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].filter_count)
                {
                    min_7 = gap_count_7 + visible_item_count;
                }
                else
                {
                    min_7 = MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].filter_count;
                }

                Filter_count_Text_1.text = min_7 + "/" + MainManager.Instance.CommodityFilter[CommodityFilterTypeMananger.Filter_Nursing].filter_count;
                Filter_count_Text_1.fontSize = 27;
                RectTransform rectTransform_7 = Filter_count_Text_1.GetComponent<RectTransform>();
                rectTransform_7.anchorMin = new Vector2(0.5f, 0.5f);
                rectTransform_7.anchorMax = new Vector2(0.5f, 0.5f);
                while (true)
                {
                    // The loop exits as soon as the measured width is no more than the rect width,
                    // so text that fits at 27 is left unchanged.
                    if (Filter_count_Text_1.preferredWidth > rectTransform_7.sizeDelta.x)
                    {
                        if (Filter_count_Text_1.fontSize < 8)
                        {
                            Filter_count_Text_1.fontSize = 12;
                            break;
                        }
                        else if (Filter_count_Text_1.fontSize <= 12)
                        {
                            break;
                        }
                        else
                        {
                            Filter_count_Text_1.fontSize--;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                break;

            default:
                // Any other filter type leaves every counter label unchanged.
                break;
        }
    }
}
