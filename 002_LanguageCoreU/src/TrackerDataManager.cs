/*
 * Keeps the face tracker's latest feature points for the order request (OrderManager.SubmitOrder.cs). data
 * lists the points as (group, index) pairs; while the tracker follows a face, every frame copies
 * their 2D image positions (two floats per point), 3D positions (three per point) and 3D positions
 * relative to the face (three per point) in the same order.
 */
using UnityEngine;

public class TrackerDataManager : MonoBehaviour
{
    //特征点编号，每两个数为一个点（组，序号）
    public int[] data = new int[] { 2, 1, 3, 5, 3, 6, 3, 7, 3, 8, 3, 11, 3, 12, 4, 1, 4, 2, 8, 3, 8, 4, 9, 3, 10, 9, 10, 10, 11, 1 };
    [HideInInspector]
    public float[] FeaturePoints2D;
    [HideInInspector]
    public float[] FeaturePoints3D;
    [HideInInspector]
    public float[] FeaturePoints3DRelative;

    void Update()
    {
        Tracker tracker = MainManager.Instance.DalravexTracker;
        if (tracker != null && tracker.TrackerStatus == 1)
        {
            FeaturePoints2D = tracker.GetFeaturePoints2D(data);
            FeaturePoints3D = tracker.GetFeaturePoints3D(data);
            FeaturePoints3DRelative = tracker.GetFeaturePoints3DRelative(data);
        }
    }
}
