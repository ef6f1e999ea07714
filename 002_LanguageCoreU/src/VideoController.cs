/*
 * Every frame, sizes and places this object's quad from the Tracker's texture and image
 * dimensions, so the camera image shows at a fixed spot in front of a fixed camera. The height
 * scale is 100 × TexHeight / ImageHeight, and the width follows the texture's aspect ratio. X is
 * negated, which mirrors the quad horizontally. The horizontal shift grows with the share of
 * texture width that the image does not fill.
 */
using UnityEngine;

public class VideoController : MonoBehaviour
{
    /// <summary>
    /// While this is null, Update changes nothing.
    /// </summary>
    public Tracker Tracker;
    float aspect;
    Vector3 scale;
    Vector3 offset;
    // Start is called before the first frame update
    void Start() { }
    // Update is called once per frame
    void Update()
    {
        //1.我们星座有这样的几个东西
        //1）一个固定的摄像机
        //2）一个可以刷新的camera图象，就是surfaceQuad
        //3）几个剧本，里面有文字和全息图像
        //请注意，我们确定了画布的位置，我就想用剧本随时控制画布的位置，

        //2.我们要在camera固定的前提下想办法把画布显示在特定的区域
        //记住camera的画面返回是不受开发控制的，我们就是希望在奇怪的条件下我也可以显示在特定的区域里比如在（360，50）
        //估计只能用最笨的方法效果才最好，逐渐逼近最优解
        if (Tracker != null)
        {
            float aspectTex = (float)Tracker.TexWidth / Tracker.ImageWidth;
            float aspectTex2 = (float)Tracker.TexHeight / Tracker.ImageHeight;
            float aspectImage = (float)Tracker.ImageWidth / Tracker.ImageHeight;
            //比如把原始画布变为重新变为height的100；
            float height = 100f;
            float width = height / aspectImage;


            //纹理宽高比
            float aspectTex3 = (float)Tracker.TexWidth / Tracker.TexHeight;
            
            //缺少的画布占的比例，用于计算需要向右移动多少才可能让画布显示在中间区域；
            float centerIndex = (float)(Tracker.TexWidth - Tracker.ImageWidth) / Tracker.TexWidth;
            //修改画布大小
            scale = new Vector3(
                    -height * aspectTex2 * aspectTex3,//乘以宽高比才能保证缩小图象
                    height * aspectTex2,
                    1f);
            //计算画布位置
            offset = new Vector3(aspectTex2 * height * centerIndex * aspectTex3 / 2,//缩小相应缩进去刚好中间位置
                    (height - scale.y) / 2,//缩小相应移动
                    100f);
            //https://forum.unity.com/threads/local-position-local-scale-when-changing-parent.147220/
            //https://forum.unity.com/threads/difference-between-worldtolocaltransformvector-and-inversetransformvector.424108/
            //修改画布
            gameObject.transform.localScale = scale;
            // Example: a 1280×720 texture and a 640×480 image give scale (-266.7, 150, 1). With
            // centerIndex 0.5, the position is (66.7, -25, 100). That value is set as a world
            // position, not a local one.
            gameObject.transform.position = offset;
        }
    }
}
