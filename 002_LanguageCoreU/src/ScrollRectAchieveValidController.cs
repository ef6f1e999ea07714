using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ScrollRect 滚动视图 被遮罩的视图
/// </summary>
public class ScrollRectAchieveValidController : MonoBehaviour {

    /// <summary>
    /// 滚动视图组件对象
    /// </summary>
    public ScrollRect scrollRect;

    /// <summary>
    /// Never assigned in the code here, so it stays null.
    /// </summary>
    private List<GameObject> validArray;

    void Start() {
    }
}
