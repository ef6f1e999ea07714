/*
 * Drives the 2D try-on view: a captured still image is shown, and an overlay texture is laid over
 * the eyes found in it. The overlay's parent holds the captured image and its grandparent is the
 * background panel; Awake finds both once, and the other methods show, hide or resize them.
 * DoTryFor2D_func is the button entry. In 3D mode it hides the panel; otherwise it shows the
 * existing capture through reqTryFor2D_func, or hides the try models and starts 2D detection.
 * reqInstanceTry2dImage places, sizes and rotates the overlay from MainManager's eye centres, and
 * InitTry2DImage resets it to a per-language default.
 */
using UnityEngine;
using UnityEngine.UI;
using LanguageCoreU;

public class TryFor2DController : MonoBehaviour
{
    /// <summary>
    /// Grandparent of GTry2DImage. It stays null when GTry2DImage is not assigned, and both of its
    /// uses check for that first.
    /// </summary>
    GameObject Try2DImageBG;
    /// <summary>
    /// Parent of GTry2DImage. Its RawImage shows the capture, and its size is the frame that the
    /// eye coordinates are mapped into.
    /// </summary>
    GameObject Try2DImage;
    public GameObject GTry2DImage;
    public Texture GTry2DInitImage_ch;
    public Texture GTry2DInitImage_en;
    /// <summary>
    /// Set true when reqTryFor2D_func runs, even if no panel exists, and false when switching to
    /// 3D.
    /// </summary>
    public bool Try2dTrue = false;

    void Awake()
    {
        if (GTry2DImage != null)
        {
            Try2DImage = GTry2DImage.transform.parent.gameObject;
            Try2DImageBG = Try2DImage.transform.parent.gameObject;
        }
    }

    void Start()
    {
        // In the Main_style_false layout the capture frame is moved left and set to 600 by 600.
        // That is the same base size reqInstanceTry2dImage uses for this layout.
        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_false && Try2DImage != null)
        {
            Try2DImage.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-240, 0, 0);
            Try2DImage.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 600);
        }
    }

    public void DoTryFor2D_func(bool isDoCheck)//按鈕功能
    {
        // When isDoCheck is set, any open contrast or Quarivik try-on is closed first by
        // requesting it with false flags.
        if (isDoCheck)//開啟另一個試戴嗎?
        {
            if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
            {
                EventController.Instance.reqTryForContrast(false, false);
            }
            if (MainManager.Instance.IsTryForQuarivik)
            {
                EventController.Instance.reqTryForQuarivik(false, false);
            }
        }
        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)//3D功能
        {
            if (Try2DImageBG != null)
            {
                Try2DImageBG.SetActive(false);
            }
            Try2dTrue = false;
            // For glasses types the material counter shows index plus one over the material count;
            // for example, materialIndex 0 with three names gives 1/3.
            if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1 ||
            MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0 ||
            MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2)
            {
                if(MainManager.Instance.tryManager.TryModel_1 != null && MainManager.Instance.tryManager.TryModel_1_Number != null)
                {
                    MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive(true);
                    MainManager.Instance.tryManager.TryModel_1_Number.text = (MainManager.Instance.tryManager.TryModel_1.GetComponent<ModelJsonManager>().materialIndex + 1).ToString()
                        + "/" + MainManager.Instance.tryManager.TryModel_1.GetComponent<ModelJsonManager>().materialNameArray.Length;
                }
            }
        }
        else
        {
            if(MainManager.Instance.CaptureImgae != null)//是否已經截圖了?
            {
                reqTryFor2D_func();
            }
            else//還沒截圖先去截圖再做剩餘的動作
            {
                //平常捕捉的特徵點要關掉
                if(MainManager.Instance.tryManager.TryModel_1 != null)
                {
                    MainManager.Instance.tryManager.TryModel_1.SetActive(false);
                }
                if(MainManager.Instance.tryManager.TryModel_2 != null)
                {
                    MainManager.Instance.tryManager.TryModel_2.SetActive(false);
                }
                if (MainManager.Instance.tryManager.TryModel_3 != null)
                {
                    MainManager.Instance.tryManager.TryModel_3.SetActive(false);
                }
                if (MainManager.Instance.tryManager.TryModel_4 != null)
                {
                    MainManager.Instance.tryManager.TryModel_4.SetActive(false);
                }
                // No 2D view is opened on this path. It only hides the live try models and starts
                // detection.
                MainManager.Instance.gameObject.GetComponent<DetectionController>().DetectionPoint_2d();
            }
        }
    }

    public void reqTryFor2D_func()
    {
        // Awake sets Try2DImage together with the background, so it is non-null whenever this
        // check passes.
        if (Try2DImageBG != null)
        {
            Try2DImageBG.SetActive(true);//打開捕捉區塊
            Try2DImage.GetComponent<RawImage>().texture = MainManager.Instance.CaptureImgae;//指定截圖畫面
        }
        Try2dTrue = true;
        //捕捉特徵點
        if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1 ||
            MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0 ||
            MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2)
        {
            MainManager.Instance.tryManager.reqTry2D(MainManager.Instance.classification_commodityEntityType);
        }
    }

    public void reqInstanceTry2dImage(Texture texture)
    {
        // A null texture leaves the overlay unchanged.
        if (texture != null)
        {
            //截圖尺寸比例
            float ARscreenX = MainManager.Instance.CaptureScale.x;
            float ARscreenY = MainManager.Instance.CaptureScale.y;
            float XSize = 1080;
            float YSize = 1080;

            // The frame's shorter side is fixed (600 in this layout, 1080 otherwise) and the
            // longer side keeps the capture's aspect. For example, a 720 by 1280 capture here
            // gives 600 by about 1066.7, so both axes share one factor, 600/720.
            if (MainManager.Instance.MainStyle == MainStyleType.Main_style_false)//直向
            {
                XSize = 600;
                YSize = 600;
                if (ARscreenX > ARscreenY)//同比例寬比較寬
                {
                    XSize = 600 * ARscreenX / ARscreenY;
                    Try2DImage.GetComponent<RectTransform>().sizeDelta = new Vector2(XSize, YSize);//縮放
                }
                else//同比例高比較高
                {
                    YSize = 600 * ARscreenY / ARscreenX;
                    Try2DImage.GetComponent<RectTransform>().sizeDelta = new Vector2(XSize, YSize);//縮放
                }
            }
            else
            {
                // Example: a 1920 by 1080 capture takes the else branch and gives 1920 by 1080. A
                // square capture also lands there, with both sides at 1080.
                if (ARscreenX < ARscreenY)//同比例高比較高
                {
                    YSize = 1080 * ARscreenY / ARscreenX;
                    Try2DImage.GetComponent<RectTransform>().sizeDelta = new Vector2(XSize, YSize);//縮放
                }
                else//同比例寬比較寬
                {
                    XSize = 1080 * ARscreenX / ARscreenY;
                    Try2DImage.GetComponent<RectTransform>().sizeDelta = new Vector2(XSize, YSize);//縮放
                }
            }

            

            float eye_x = MainManager.Instance.left_eye_center.x;
            eye_x = eye_x * XSize / ARscreenX;
            // Both eye centres are converted from capture pixels to frame units by the same
            // factor. Five capture units are added to y before scaling.
            float eye_y = MainManager.Instance.left_eye_center.y + 5;
            eye_y = eye_y * YSize / ARscreenY;

            float eye_X = MainManager.Instance.right_eye_center.x;
            eye_X = eye_X * XSize / ARscreenX;
            float eye_Y = MainManager.Instance.right_eye_center.y + 5;
            eye_Y = eye_Y * YSize / ARscreenY;

            //兩點中點
            float DrawPoint_x = (eye_X + eye_x) / 2;
            // Y is negated, so a larger capture y places the overlay lower in the UI.
            float DrawPoint_y = (-1) * (eye_Y + eye_y) / 2;
            //兩點距離
            float distance = (eye_X - eye_x) * 2;

            GTry2DImage.GetComponent<RawImage>().texture = texture;//畫面紋理
            GTry2DImage.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(DrawPoint_x, DrawPoint_y, 0);//移動
            // The width (distance) is twice the horizontal gap from left to right eye; vertical
            // offset is left to the rotation. Height follows the texture's aspect, and both are
            // enlarged by 1.08. For example, a gap of 100 gives 200, and a 512 by 256 texture then
            // gives 216 by 108.
            float aspectRatio = distance * texture.height / texture.width;
            GTry2DImage.GetComponent<RectTransform>().sizeDelta = new Vector2(distance * 1.08f, aspectRatio * 1.08f);//縮放
            // With the PD slider flag on, the same size is also stored in
            // tryManager.Try2DSizeDelta.
            if(MainManager.Instance.tryManager.PDSliderBool)
            {
                MainManager.Instance.tryManager.Try2DSizeDelta = new Vector2(distance * 1.08f, aspectRatio * 1.08f);
            }

            //旋轉
            GTry2DImage.GetComponent<RectTransform>().localRotation = Quaternion.Euler(
                   new Vector3(0, 0,
                   getAngle(MainManager.Instance.left_eye_center.x,
                   MainManager.Instance.left_eye_center.y,
                   MainManager.Instance.right_eye_center.x,
                   MainManager.Instance.right_eye_center.y)));
        }
    }

    /// <summary>
    /// Resets the overlay to a placeholder at its native texture size with no rotation. It uses the
    /// Chinese texture when LanguageCore reports "Chinese" and the English one otherwise.
    /// </summary>
    public void InitTry2DImage()
    {
        //多語初始化

        if (LanguageCore.Instance.Language.language == "Chinese")//中文
        {
            if(GTry2DImage != null && GTry2DInitImage_ch != null)
            {
                GTry2DImage.GetComponent<RawImage>().texture = GTry2DInitImage_ch;//畫面紋理
                // Screen.width / 2 is integer division, so x is 540 for even widths and just under
                // 540 for odd ones (1081 gives about 539.5). Y is its negative.
                GTry2DImage.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(Screen.width / 2 * 1080f / Screen.width, -1f * (Screen.width / 2 * 1080f) / Screen.width, 0);//移動
                GTry2DImage.GetComponent<RectTransform>().sizeDelta = new Vector2(GTry2DInitImage_ch.width, GTry2DInitImage_ch.height);//縮放

                //旋轉
                GTry2DImage.GetComponent<RectTransform>().localRotation = Quaternion.Euler(Vector3.zero);
            }
        }
        else//英文
        {
            if (GTry2DImage != null && GTry2DInitImage_en != null)
            {
                GTry2DImage.GetComponent<RawImage>().texture = GTry2DInitImage_en;//畫面紋理
                GTry2DImage.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(Screen.width / 2 * 1080f / Screen.width, -1f * (Screen.width / 2 * 1080f) / Screen.width, 0);//移動
                GTry2DImage.GetComponent<RectTransform>().sizeDelta = new Vector2(GTry2DInitImage_en.width, GTry2DInitImage_en.height);//縮放

                //旋轉
                GTry2DImage.GetComponent<RectTransform>().localRotation = Quaternion.Euler(Vector3.zero);
            }
        }
    }

    /// <summary>
    /// Returns the signed tilt of the line between two points in whole degrees, from -90 to 90. The
    /// magnitude is asin of the vertical gap over the distance, and the sign is positive when y1
    /// exceeds y2; for example, (0,0) and (10,10) give asin(0.707) = 45, signed -45. The caller
    /// passes raw capture coordinates, which give the same angle as frame units because both axes
    /// share one scale factor.
    /// </summary>
    float getAngle(float x1, float y1, float x2, float y2)
    {
        float dx = Mathf.Abs(x1 - x2);//距離X
        float dy = Mathf.Abs(y1 - y2);//距離Y
        double rad = Mathf.Sqrt((dx * dx) + (dy * dy));//兩點距離
        return Mathf.Round(((y1 - y2 > 0) ? 1f : -1f) * ((Mathf.Asin(dy / (float)rad) / Mathf.PI) * 180));//回傳角度
    }
}
