/*
 * Stand-in for the InfinityGridLayoutGroup plug-in component (a recycling grid for a ScrollRect's
 * content). It sits on the content object beside a GridLayoutGroup whose cell size, spacing and
 * padding it reads; a row holds as many cells as fit the content's width. SetAmount sets how many
 * items the grid holds and sizes the content to fit them. The content's existing children are the
 * recycled cells: each frame, from the content's scroll position, cell i takes item
 * firstVisibleRow * columns + i, is moved to that item's grid position and handed to
 * updateChildrenCallback(index, cell); cells past the last item are hidden. When the last item's
 * cell is shown, scrollRectBottomCallback is called once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InfinityGridLayoutGroup : MonoBehaviour
{
    public Action<int, Transform> updateChildrenCallback;
    public Action scrollRectBottomCallback;

    private GridLayoutGroup gridLayoutGroup;
    private RectTransform rectTransform;
    private readonly List<RectTransform> children = new List<RectTransform>();
    private int amount;
    private int columns = 1;
    private int shownStart = -1;            // 已分配给单元格的第一个序号，-1 表示需要刷新
    private bool bottomReached;

    /// <summary>
    /// 设置数据总数
    /// </summary>
    public void SetAmount(int count, bool doInitializeChildren = true)
    {
        if (rectTransform == null)
        {
            rectTransform = GetComponent<RectTransform>();
            gridLayoutGroup = GetComponent<GridLayoutGroup>();
            // 单元格由本组件摆放
            gridLayoutGroup.enabled = false;
            for (int i = 0; i < transform.childCount; i++)
            {
                children.Add((RectTransform)transform.GetChild(i));
            }
        }
        amount = count;
        // 每行放得下的单元格数
        columns = Mathf.Max(1, (int)((rectTransform.rect.width - gridLayoutGroup.padding.left - gridLayoutGroup.padding.right + gridLayoutGroup.spacing.x) / (gridLayoutGroup.cellSize.x + gridLayoutGroup.spacing.x)));
        int rows = (amount + columns - 1) / columns;
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x,
            gridLayoutGroup.padding.top + gridLayoutGroup.padding.bottom + rows * (gridLayoutGroup.cellSize.y + gridLayoutGroup.spacing.y) - gridLayoutGroup.spacing.y);
        shownStart = -1;
        bottomReached = false;
        if (doInitializeChildren)
        {
            UpdateChildren();
        }
    }

    void Update()
    {
        if (rectTransform != null)
        {
            UpdateChildren();
        }
    }

    private void UpdateChildren()
    {
        float rowHeight = gridLayoutGroup.cellSize.y + gridLayoutGroup.spacing.y;
        int firstRow = Mathf.Max(0, (int)((rectTransform.anchoredPosition.y - gridLayoutGroup.padding.top) / rowHeight));
        int start = firstRow * columns;
        // 回调在 SetAmount 之后才赋值时，等到有回调再分配
        if (start == shownStart || updateChildrenCallback == null)
        {
            return;
        }
        shownStart = start;
        for (int i = 0; i < children.Count; i++)
        {
            int index = start + i;
            RectTransform child = children[i];
            if (index < amount)
            {
                child.gameObject.SetActive(true);
                child.anchorMin = new Vector2(0, 1);
                child.anchorMax = new Vector2(0, 1);
                child.pivot = new Vector2(0, 1);
                child.sizeDelta = gridLayoutGroup.cellSize;
                child.anchoredPosition = new Vector2(
                    gridLayoutGroup.padding.left + (index % columns) * (gridLayoutGroup.cellSize.x + gridLayoutGroup.spacing.x),
                    -(gridLayoutGroup.padding.top + (index / columns) * rowHeight));
                updateChildrenCallback(index, child);
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
        if (start + children.Count >= amount && !bottomReached)
        {
            bottomReached = true;
            if (scrollRectBottomCallback != null)
            {
                scrollRectBottomCallback();
            }
        }
    }
}
