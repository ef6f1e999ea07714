using UnityEngine;

/// <summary>
/// 删除指定按钮（根据唯一ID）
/// </summary>
public class DestroyController : MonoBehaviour
{
    /// <summary>
    /// 目标类型ID（用于点击按钮之后，动态产生子项Prefab，可滑动的子项view）
    /// </summary>
    public int targetID = -1;

    // Use this for initialization
    void Awake()
    {
        // Subscribed in Awake and paired with the removal in OnDestroy, so every live button
        // listens exactly once.
        EventController.Instance.doDestroyObject += doDestroyObject;
    }

    // Use this for initialization
    void Start()
    {
    }

    void OnDestroy()
    {
        EventController.Instance.doDestroyObject -= doDestroyObject;
    }

    /// <summary>
    /// The parameter hides the field of the same name. The comparison below needs this.targetID to
    /// read the field.
    /// </summary>
    void doDestroyObject(int targetID)
    {
        if (targetID == this.targetID)
        {
            // Any button whose targetID equals the broadcast ID is removed, so duplicate IDs all
            // go together. The default of -1 matches only a broadcast of -1.
            GameObject.DestroyImmediate(this.gameObject);
        }
    }
}
