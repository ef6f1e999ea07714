/*
 * Stand-in for the native face-tracker plug-in's Tracker component (camera capture and face
 * tracking). It follows one fixed, frontal face 0.6 m in front of a 640x480 camera: feature points
 * are (group, index) pairs with a pupil distance of 62 mm. 3D values are in the tracker's own
 * units, which a bank card (85.6 mm) calibrates: GetBankStrip gives the card's width in those
 * units, so 85.6 * distance * 1000 / GetBankStrip() is the distance in millimetres. 2D values are
 * image positions normalised to 0..1. The face mesh (Vertices, Triangles, TexCoords) is made of the
 * same feature points. TrackerStatus is 1 (tracking) while the component is enabled.
 */
using UnityEngine;

public class Tracker : MonoBehaviour
{
    // 银行卡宽 85.6 mm 在跟踪器单位中量得 100
    private const float Scale = 100f / 85.6f;
    private const float FocalLength = 600f;                          // 像素
    private static readonly Vector3 HeadPosition = new Vector3(0f, 0.03f, 0.6f);

    // 特征点（组，序号）及其相对面部的位置（米，x 向画面右，y 向上，z 离开相机）
    private static readonly int[] PointIds = new int[]
    {
        11, 1,  4, 1,  4, 2,  3, 7,  3, 5,  3, 11,  3, 12,  3, 6,  3, 8,  10, 9,  10, 10,  9, 3,  8, 3,  8, 4,  2, 1
    };
    private static readonly Vector3[] PointPositions = new Vector3[]
    {
        new Vector3(0f, 0.075f, -0.01f),        // 11.1 发际中点
        new Vector3(0.015f, 0.02f, -0.005f),    // 4.1 左眉内端
        new Vector3(-0.015f, 0.02f, -0.005f),   // 4.2 右眉内端
        new Vector3(0.045f, 0f, 0.005f),        // 3.7 左眼外角
        new Vector3(0.031f, 0f, 0f),            // 3.5 左瞳孔
        new Vector3(0.016f, 0f, 0.002f),        // 3.11 左眼内角
        new Vector3(-0.016f, 0f, 0.002f),       // 3.12 右眼内角
        new Vector3(-0.031f, 0f, 0f),           // 3.6 右瞳孔
        new Vector3(-0.045f, 0f, 0.005f),       // 3.8 右眼外角
        new Vector3(0.07f, 0f, 0.03f),          // 10.9 左脸边
        new Vector3(-0.07f, 0f, 0.03f),         // 10.10 右脸边
        new Vector3(0f, -0.045f, -0.025f),      // 9.3 鼻尖
        new Vector3(0.025f, -0.075f, -0.01f),   // 8.3 左嘴角
        new Vector3(-0.025f, -0.075f, -0.01f),  // 8.4 右嘴角
        new Vector3(0f, -0.115f, -0.005f)       // 2.1 下巴
    };

    public int TexWidth = 1024;
    public int TexHeight = 512;
    public int ImageWidth = 640;
    public int ImageHeight = 480;

    public Vector3[] Vertices;
    public int[] Triangles = new int[]
    {
        0, 1, 2,  0, 3, 1,  0, 9, 3,  0, 2, 8,  0, 8, 10,
        1, 3, 4,  1, 4, 5,  1, 5, 2,  2, 5, 6,  2, 6, 7,  2, 7, 8,
        5, 11, 6,  4, 11, 5,  4, 12, 11,  3, 12, 4,  3, 9, 12,  9, 14, 12,
        7, 11, 6,  7, 13, 11,  8, 13, 7,  10, 13, 8,  10, 14, 13,
        11, 12, 13,  12, 14, 13
    };
    public Vector2[] TexCoords;

    /// <summary>
    /// 1: a face is tracked.
    /// </summary>
    public int TrackerStatus
    {
        get { return enabled ? 1 : 0; }
    }

    void Awake()
    {
        Vertices = new Vector3[PointPositions.Length];
        TexCoords = new Vector2[PointPositions.Length];
        for (int i = 0; i < PointPositions.Length; i++)
        {
            Vertices[i] = PointPositions[i] * Scale;
            Vector2 p = Project(PointPositions[i]);
            TexCoords[i] = new Vector2(p.x * ImageWidth / TexWidth, p.y * ImageHeight / TexHeight);
        }
    }

    /// <summary>
    /// Width of a bank card (85.6 mm) in tracker units x 1000.
    /// </summary>
    public double GetBankStrip()
    {
        return 85.6 * Scale;
    }

    /// <summary>
    /// Three floats per (group, index) pair: the point's position from the camera.
    /// </summary>
    public float[] GetFeaturePoints3D(int[] ids)
    {
        float[] result = new float[ids.Length / 2 * 3];
        for (int i = 0; i < ids.Length / 2; i++)
        {
            Vector3 p;
            if (Find(ids[i * 2], ids[i * 2 + 1], out p))
            {
                p = (p + HeadPosition) * Scale;
                result[i * 3] = p.x;
                result[i * 3 + 1] = p.y;
                result[i * 3 + 2] = p.z;
            }
        }
        return result;
    }

    /// <summary>
    /// Three floats per (group, index) pair: the point's position relative to the face.
    /// </summary>
    public float[] GetFeaturePoints3DRelative(int[] ids)
    {
        float[] result = new float[ids.Length / 2 * 3];
        for (int i = 0; i < ids.Length / 2; i++)
        {
            Vector3 p;
            if (Find(ids[i * 2], ids[i * 2 + 1], out p))
            {
                p = p * Scale;
                result[i * 3] = p.x;
                result[i * 3 + 1] = p.y;
                result[i * 3 + 2] = p.z;
            }
        }
        return result;
    }

    /// <summary>
    /// Two floats per (group, index) pair: the point's position in the camera image, 0..1.
    /// </summary>
    public float[] GetFeaturePoints2D(int[] ids)
    {
        float[] result = new float[ids.Length];
        for (int i = 0; i < ids.Length / 2; i++)
        {
            Vector3 p;
            if (Find(ids[i * 2], ids[i * 2 + 1], out p))
            {
                Vector2 q = Project(p);
                result[i * 2] = q.x;
                result[i * 2 + 1] = q.y;
            }
        }
        return result;
    }

    // 未定义的特征点视为未检测到（全为 0）
    private static bool Find(int group, int index, out Vector3 position)
    {
        for (int i = 0; i < PointPositions.Length; i++)
        {
            if (PointIds[i * 2] == group && PointIds[i * 2 + 1] == index)
            {
                position = PointPositions[i];
                return true;
            }
        }
        position = Vector3.zero;
        return false;
    }

    private Vector2 Project(Vector3 relative)
    {
        Vector3 p = relative + HeadPosition;
        return new Vector2(0.5f + FocalLength * p.x / p.z / ImageWidth, 0.5f + FocalLength * p.y / p.z / ImageHeight);
    }
}
