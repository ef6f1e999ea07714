/*
 * Feeds product data into a recycling grid: when enabled it finds the InfinityGridLayoutGroup on
 * the ScrollRect content, sets the cell amount, and registers a callback. Each time the grid
 * reuses a cell for an index, that cell's CommodityItemComponent is refilled from
 * scrollRectCommodityEntity at the same index.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ScrollRectBehaviour : MonoBehaviour {

	private InfinityGridLayoutGroup infinityGridLayoutGroup;
	//需要赋值,加载商品条件

	public List<ICommodityEntity> scrollRectCommodityEntity = new List<ICommodityEntity>();

	void OnEnable()
	{

		if (infinityGridLayoutGroup == null)
		{
			infinityGridLayoutGroup = GetComponent<ScrollRect>().content.GetComponent<InfinityGridLayoutGroup>();
		}
		// scrollRectCommodityEntity must be filled before this object is enabled, because its
		// Count is read only here.
		InitializeGridLayoutGroup(scrollRectCommodityEntity.Count);
		infinityGridLayoutGroup.updateChildrenCallback = UpdateChildrenCallback;
		infinityGridLayoutGroup.scrollRectBottomCallback = scrollRectBottomCallback;
	}
	void Start()
	{

	}
	public void InitializeGridLayoutGroup(int amount, bool doInitializeChildren = true)
	{
		infinityGridLayoutGroup.SetAmount(amount, doInitializeChildren);
	}

	private void UpdateChildrenCallback(int index, Transform transformChildren)
	{
		 Debug.Log("UpdateChildrenCallback: index=" + index + " name:" +transformChildren.name );
         CommodityItemComponent commodityItemComponent = transformChildren.GetComponent<CommodityItemComponent>();
        if(commodityItemComponent != null && index >= 0 && index < scrollRectCommodityEntity.Count)
        {

            commodityItemComponent.ClassificationItemTypeManager = ClassificationTypeManager.None;
            // The grid index is used directly as the list index.
            commodityItemComponent.CommodityEntity = scrollRectCommodityEntity[index];
            commodityItemComponent.CommodityItemVoid();
        }
	}
	private void scrollRectBottomCallback()
	{
		Debug.Log("到达底部");
	}
	
}
