/*
 * Measures pupillary distance each frame while IsUseMeasureNative is true and the tracker reports
 * status 1. Frames without a positive scale reference are skipped. The distance between two
 * tracked 3D feature points is multiplied by 1000 and scaled by a fixed constant over the scale
 * reference. Each result is appended to PDArr and passed to MainManager.SetMeasureData.
 */
using System.Collections.Generic;
using UnityEngine;
public class MeasureNativeController : MonoBehaviour {
    [HideInInspector]
    public bool IsUseMeasureNative = false;
    [HideInInspector]
    public List<double> PDArr;
    [HideInInspector]
    public int MeasureCount = 1;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (IsUseMeasureNative && (MainManager.Instance.DalravexTracker != null) &&
             MainManager.Instance.DalravexTracker.TrackerStatus == 1) {
            // The scale reference is taken from GetBankStrip, and frames without a positive value
            // are skipped.
            double bankStrip = GetBankStrip(MainManager.Instance.DalravexTracker);
            if (bankStrip > 0) {
                get_PD(MainManager.Instance.DalravexTracker, bankStrip);
            }
        }
    }
    double GetBankStrip(Tracker tracker) {
        // The tracker argument is not used, and the value is always read from MainManager's
        // tracker.
        return MainManager.Instance.DalravexTracker.GetBankStrip();
    }
    //获取左右眼深度比例
    float get_eps(Tracker tracker) {
        // Divides the absolute depth (z) of one feature-point query by that of another, giving a
        // ratio of magnitudes.
        float eps = Mathf.Abs(tracker.GetFeaturePoints3D(new int[] { 3, 6 })[2]) / Mathf.Abs(tracker.GetFeaturePoints3D(new int[] { 2, 1 })[2]);
        return eps;
    }
    //获取瞳距(单位：mm)
    void get_PD(Tracker tracker, double bankStrip, float eps = 0) {

        // Both points are requested in one call. Elements 0–2 and 3–5 are used as their x, y, z.
        float[] arr = MainManager.Instance.DalravexTracker.GetFeaturePoints3D(new int[] { 3, 5, 3, 6 });
        Vector3 R_1 = new Vector3(arr[0], arr[1], arr[2]);
        Vector3 R_2 = new Vector3(arr[3], arr[4], arr[5]);
        double PD = (R_1 - R_2).magnitude * 1000;
        PD = 85.5999984741211 * PD / bankStrip;
        PDArr.Add(PD);
        MainManager.Instance.SetMeasureData(PD);
    }


}
