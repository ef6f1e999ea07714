/*
 * Displays a long commodity grid using a small pool of item objects. The grid holds one
 * placeholder RectTransform per commodity. On each scroll callback, the pooled objects are moved
 * onto the placeholders of the rows now at the top of the view. The parallel lists for
 * placeholders, commodity data, pooled objects and their components are filled by other code,
 * emptied by OnLoopClear, and read by OnUpdateCommodityItem. The scroll offset is divided by
 * gridLayoutGroup_cellsizeY_paddingTop to find the first visible row, so that field must be set
 * before any scrolling happens.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LoopCommodityController : MonoBehaviour
{
    /// <summary>
    /// 屏幕UUI节点的grid layout group cellsize y和paddingTop.
    /// 初始化赋值。不用多次调用。
    /// </summary>
    [HideInInspector]
    public float gridLayoutGroup_cellsizeY_paddingTop;
    
    /// <summary>
    /// Size of the pool window, meaning how many consecutive commodity slots each refresh fills. At
    /// four items per row this is three rows.
    /// </summary>
    public int LoopCount
    {
        get
        {
            return 12;
        }
    }//加载数量

    /// <summary>
    /// One-based index of the selected commodity, where 0 selects nothing, because the refresh
    /// compares each slot index against selectIndex - 1.
    /// </summary>
    [HideInInspector]
    public int selectIndex;

    

    [HideInInspector]
    public ClassificationTypeManager CommodityType = ClassificationTypeManager.None;
    /// <summary>
    /// 所有商品item的位置取值,
    /// 切换二级和三级tab分类时.ClearList.
    /// </summary>
    [HideInInspector]
    public List<RectTransform> rectTransformCommodityItem = new List<RectTransform>();//所有商品item的位置取值
    /// <summary>
    /// 所有商品数据信息,
    /// 切换二级和三级tab分类时.ClearList.
    /// </summary>
    [HideInInspector]
    public List<ICommodityEntity> iCommodityItem = new List<ICommodityEntity>();//所有商品数据信息
    /// <summary>
    /// 用于加载的商品基础对象.
    /// </summary>
    [HideInInspector]
    public List<GameObject> gameObjectCommodityItem = new List<GameObject>();//用于加载的对象

    [HideInInspector]
    public List<CommodityItemComponent> gameObjectCommodityItemComponent = new List<CommodityItemComponent>();

    /// <summary>
    /// Scratch list holding the commodity indexes of the current window; it is rebuilt and cleared
    /// within each refresh.
    /// </summary>
    private List<int> loopArr = new List<int>();


    /// <summary>
    /// Recreates any of the three lists that is null; the component list is not checked here.
    /// </summary>
    void Start()
    {
        if (rectTransformCommodityItem == null)
        {
            rectTransformCommodityItem = new List<RectTransform>();
        }
        if (iCommodityItem == null)
        {
            iCommodityItem = new List<ICommodityEntity>();
        }
        if (gameObjectCommodityItem == null)
        {
            gameObjectCommodityItem = new List<GameObject>();
        }
    }

    /// <summary>
    /// 切换二级和三级tab分类时.ClearList.
    /// </summary>
    public void OnLoopClear()
    {
        // Setting this to 0 also removes the selection highlight. Clearing the pooled object list
        // only drops the references and does not destroy the objects.
        selectIndex = 0;
        rectTransformCommodityItem.Clear();
        iCommodityItem.Clear();
        gameObjectCommodityItem.Clear();

        gameObjectCommodityItemComponent.Clear();
    }

    /// <summary>
    /// 接收OnScroll的Data.
    /// </summary>
    /// <param name="data"></param>
    public void OnLoopScrollCallback(Vector2 data)
    {
        // No refresh happens while no category is set.
        if (CommodityType != ClassificationTypeManager.None)
        {
            OnUpdateCommodityItem();
        }
    }
    
    /// <summary>
    /// 更新商品Item
    /// </summary>
    private void OnUpdateCommodityItem()
    {
        // With 12 or fewer commodities, each placeholder can keep its own pooled object, so no
        // recycling is needed.
        if (rectTransformCommodityItem.Count <= LoopCount)
        {
            //未达到，无法触发.
            return;
        }
        //GridLayout的位置y值.
        Vector2 anchoredPosition = Vector2.zero;

        //根据二级分类，读取gridLayout的二级节点位置.
        if (CommodityType == ClassificationTypeManager.GlassesType0)
        {
            anchoredPosition = MainManager.Instance.mainUIManager.CommodityContent_2_parent_rectTransform.anchoredPosition;

        }
        else if (CommodityType == ClassificationTypeManager.GlassesType2)
        {
            anchoredPosition = MainManager.Instance.mainUIManager.CommodityContent_3_parent_rectTransform.anchoredPosition;

        }
        else
        {
            anchoredPosition = MainManager.Instance.mainUIManager.CommodityContent_1_parent_rectTransform.anchoredPosition;

        }
        
        //获取y的绝对值（距离）.
        float y = Mathf.Abs(anchoredPosition.y);
        
        //计算y值距离,除以商品item对象的高，获取当前所在的item整数，除以一行的数量，获取当前行数.
        float d = y / gridLayoutGroup_cellsizeY_paddingTop;

        //获取第几行.每行4个.
        //商品item基于第几个.
        int currenntIndex = (int)d * 4;
        // Example: with a scroll offset of 650 and a row height of 200, d is 3.25, which truncates
        // to row 3. The window therefore starts at commodity 12 and covers indexes 12 to 23.
        loopArr.Clear();
        for (int i = 0; i < LoopCount; i++)
        {
            loopArr.Add(currenntIndex + i);
        }
        // Pooled object i always takes window slot i, so the pooled object list and the component
        // list must stay index-aligned.
        for (int i = 0; i < gameObjectCommodityItem.Count; i++)
        {
            // Near the end the window runs past the data. For example, with 20 commodities and a
            // start of 12, slots 8 to 11 point at 20 to 23, so their objects are hidden.
            if (loopArr[i] < rectTransformCommodityItem.Count)
            {
                if (!gameObjectCommodityItem[i].activeSelf)
                {
                    gameObjectCommodityItem[i].SetActive(true);
                }
                // Reparenting under the placeholder and zeroing the local position puts the object
                // exactly where the layout placed that commodity's cell.
                gameObjectCommodityItem[i].transform.SetParent(rectTransformCommodityItem[loopArr[i]]);//设置父级
                gameObjectCommodityItem[i].transform.localPosition = Vector3.zero;//重置本地坐标，以便移动时象对象对齐.
                                                                                  //装载数据.
                gameObjectCommodityItemComponent[i].CommodityEntity = iCommodityItem[loopArr[i]];
                //item元素数据刷新.
                gameObjectCommodityItemComponent[i].CommodityItemVoid();

                //根据选择的Index，选中的颜色，更新item对象的选中状态.
                if (loopArr[i] == selectIndex - 1)
                {
                    //选中
                    gameObjectCommodityItemComponent[i].set_SelectMaskSprite_Select();
                }
                else
                {
                    //未选中
                    gameObjectCommodityItemComponent[i].set_SelectMaskSprite_Normal();
                }
            }
            else
            {
                //超出商品数据量，则隐藏item对象.
                gameObjectCommodityItem[i].SetActive(false);
            }
        }
        loopArr.Clear();
    }


}
