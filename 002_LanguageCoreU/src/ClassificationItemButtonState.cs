using UnityEngine;

/// <summary>
/// Holds the sprites for the normal and pressed states and the filter id for one classification
/// button; Start does nothing.
/// </summary>
public class ClassificationItemButtonState : MonoBehaviour
{
    /// <summary>
    /// 正常状态图
    /// </summary>
    public Sprite NormalSprite;
    /// <summary>
    /// 按下状态图
    /// </summary>
    public Sprite PressedSprite;

    /// <summary>
    /// 筛选ID
    /// </summary>
    public ClassificationFilterIDManager FilterIDManager;

    private void Start()
    {
    }
}
