/*
 * Destroys its own GameObject when EventController's doDelCommodityItemComponent fires with a
 * matching classification. The handler is subscribed in Awake and removed in OnDestroy.
 */
using UnityEngine;

/// <summary>
/// 删除指定【分类】商品子项（根据分类枚举）
/// </summary>
public class DestroyCommodityItemComponent : MonoBehaviour
{
    /// <summary>
    /// The handler compares by equality, so an item left at None is removed by any event raised
    /// with None.
    /// </summary>
    [HideInInspector]
    public ClassificationTypeManager ClassificationItemTypeManager = ClassificationTypeManager.None;

    // Use this for initialization
    void Awake()
    {
        EventController.Instance.doDelCommodityItemComponent += doDelCommodityItemComponent;
    }

    // Use this for initialization
    void Start()
    {
    }   

    void doDelCommodityItemComponent(ClassificationTypeManager type)
    {
        if (type == ClassificationItemTypeManager)
        {
            GameObject.DestroyImmediate(this.gameObject);
        }
    }

    void OnDestroy()
    {
        EventController.Instance.doDelCommodityItemComponent -= doDelCommodityItemComponent;
    }
}
