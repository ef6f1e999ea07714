/*
 * Captures the frame a camera renders into its render texture, shrinks it so its longer side is at
 * most 240 pixels, saves it as a PNG under the persistent data path, and sends that file to a
 * Face++ server component. Results come back through callbacks: for point detection the first
 * face's eye centres go to MainManager and DetectionController.onDetectionPoint, while for
 * recognition the first face's gender picks a face set to search and the top match's user_id goes
 * to onDetectionFace. Responses that are not JSON, carry error_message, or hold no faces or
 * results end in DetectionController.DetectionError. Awake adds the server component and finds the
 * camera, so it must run before CaptureScreenshot.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ScriptCoreU;
using System.IO;
using System.Collections;
using LitJson;
using UnityEngine.UI;

public class CaptureController : MonoBehaviour
{
    /// <summary>
    /// Only its targetTexture is used; its size sets the size of the capture.
    /// </summary>
    public Camera CaptureScreenshotRenderTexture;//截屏摄像机
    /// <summary>
    /// 脸部识别
    /// </summary>
    private DetectionController detectionController;


    [HideInInspector]
    private FaceppServerManager FaceppManager;

    private void Awake()
    {
        // FaceppManager is still null here, so the ?? on the next line always falls through to
        // GetComponent.
        gameObject.AddComponent<FaceppServerManager>();
        FaceppManager = FaceppManager ?? GetComponent<FaceppServerManager>();
        // When nothing is assigned in the inspector, a scene object named CaptureScreenshotCamera
        // must exist, or the GetComponent call fails with a NullReferenceException.
        if (CaptureScreenshotRenderTexture == null)
        {
            CaptureScreenshotRenderTexture = GameObject.Find("CaptureScreenshotCamera").GetComponent<Camera>();
        }
    }
    private void Start()
    {
        // This lookup is repeated lazily in CaptureScreenshot and both callbacks, in case they run
        // before Start or the component was absent then.
        detectionController = MainManager.Instance.gameObject.GetComponent<DetectionController>();
    }
    #region 截屏、识别相关
    /// <summary>
    /// Accepts "DetectionPoint_2d" and "DetectionPoint_quarivik" for eye points only and
    /// "DetectionFace" for detection plus recognition; any other value still writes the PNG but
    /// sends no request.
    /// </summary>
    public void CaptureScreenshot(string _strType)
    {
        int width = CaptureScreenshotRenderTexture.targetTexture.width;
        int heigth = CaptureScreenshotRenderTexture.targetTexture.height;
        Texture2D photo = new Texture2D(width, heigth, TextureFormat.ARGB32, false);

        // ReadPixels copies from RenderTexture.active, so the camera's target must be made active
        // first.
        RenderTexture.active = CaptureScreenshotRenderTexture.targetTexture;
        photo.ReadPixels(new Rect(0, 0, width, heigth), 0, 0);
        photo.Apply();

        // Example: a 1920×1080 capture gives 240/1920 = 0.125 and a 240×135 result.
        float ImageMaxSide = Mathf.Max(photo.width, photo.height);
        float ImageRatio = 240f / ImageMaxSide;
        // Images already within 240 pixels would give a ratio above 1; clamping keeps them at
        // their own size instead of enlarging them.
        if (ImageRatio > 1f)
        {
            ImageRatio = 1;
        }
        Texture2D photoNew = ScaleTexture(photo, (int)(photo.width * ImageRatio), (int)(photo.height * ImageRatio));
        // Records the size of the uploaded image, the one the server's coordinates are measured
        // against.
        MainManager.Instance.CaptureScale.x = photoNew.width;
        MainManager.Instance.CaptureScale.y = photoNew.height;

        byte[] bytes = photoNew.EncodeToPNG();
        // The file goes under Application.persistentDataPath, a path that is writable in the
        // editor and in built players.
        string fileDirection = Application.persistentDataPath;
        if (!Directory.Exists(fileDirection))
        {
            Directory.CreateDirectory(fileDirection);
        }
        string filename = fileDirection + "/FaceppDetection_Screenshot.png";
        // The file name is fixed, so each capture replaces the previous one.
        if (File.Exists(filename))
        {
            File.Delete(filename);
        }
        File.WriteAllBytes(filename, bytes);
        
        // Keeps a copy of the full-size photo, not the scaled one, and takes it before photo is
        // destroyed below.
        MainManager.Instance.CaptureImgae = Texture2D.Instantiate(photo);

        Destroy(photoNew);
        Destroy(photo);

        photoNew = null;
        photo = null;

        if (detectionController == null)
        {
            detectionController = MainManager.Instance.gameObject.GetComponent<DetectionController>();
        }

        detectionController.IsClose = true;

        if (File.Exists(filename))
        {
            // Both point types take the detection-only path, which later reports the eye centres
            // instead of searching a face set.
            if (_strType == "DetectionPoint_2d" || _strType == "DetectionPoint_quarivik")
            {
                if (detectionController.DetectionErrorText != null)
                {
                    detectionController.DetectionErrorText.text = LanguageHelper.GetLanguage(90);
                }
                FaceppDetect(filename, true);
            }
            else if (_strType == "DetectionFace")
            {
                if (detectionController.DetectionErrorText != null)
                {
                    detectionController.DetectionErrorText.text = LanguageHelper.GetLanguage(90);
                }
                FaceppDetect(filename, false);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Texture缩放
    /// </summary>
    /// <param name="source"></param>
    /// <param name="targetWidth"></param>
    /// <param name="targetHeight"></param>
    /// <returns></returns>
    Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        // The result is built with mipmaps, so GetPixels(0) returns just the top level,
        // targetWidth × targetHeight colours, one per output pixel.
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, true);
        Color[] rpixels = result.GetPixels(0);
        // Simplifies to 1 / targetWidth, turning an output column into a normalised u coordinate.
        float incX = (1.0f / (float)source.width) * ((float)source.width / (float)targetWidth);
        float incY = (1.0f / (float)source.height) * ((float)source.height / (float)targetHeight);
        for (int px = 0; px < rpixels.Length; px++)
        {
            // The flat index splits into column px % targetWidth and row px / targetWidth; with
            // targetWidth 240, px 241 is column 1, row 1, sampled bilinearly at u = 1/240, v =
            // 1/135 for a 135-pixel height.
            rpixels[px] = source.GetPixelBilinear(incX * ((float)px % targetWidth), incY * Mathf.Floor(px / targetWidth));
        }
        result.SetPixels(rpixels, 0);
        // Apply uploads the pixels and rebuilds the lower mip levels from them.
        result.Apply();
        return result;
    }



    /// <summary>
    /// Face set outer ids searched by gender in FaceppDetectCallback.
    /// </summary>
    private string facesetname_Male = "faceset_Male";
    private string facesetname_Female = "faceset_Female";
    /// <summary>
    /// 人脸识别
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="IsOnlyDetect"></param>
    private void FaceppDetect(string filename, bool IsOnlyDetect)
    {
        // DetectIndex is handed to the server call and returned as callbackIndex, which chooses
        // the branch in FaceppDetectCallback.
        int DetectIndex = -1;
        if (IsOnlyDetect)
        {
            //只是检测关键点
            DetectIndex = 0;
        }
        else
        {
            //检测+识别
            DetectIndex = 1;
        }
        // Requesting the "gender,age" attributes is what lets the callback read
        // attributes.gender.value for recognition.
        FaceppManager.Detect_Image_path(filename, 1, "gender,age", FaceppDetectCallback, DetectIndex);
    }
    /// <summary>
    /// 人脸识别回调
    /// </summary>
    /// <param name="callbackIndex"></param>
    /// <param name="callbackValue"></param>
    private void FaceppDetectCallback(int callbackIndex, string callbackValue)
    {
        if (detectionController == null)
        {
            detectionController = MainManager.Instance.gameObject.GetComponent<DetectionController>();
        }
        // Non-JSON text is rejected before parsing so the mapper never sees it.
        if (ScriptCoreU.JsonSplit.IsJson(callbackValue))
        {
            JsonData data_1 = LitJson.JsonMapper.ToObject(callbackValue);

            // Keys are tested through IDictionary.Contains before indexing, so an error reply or a
            // missing "faces" key leads to DetectionError.
            if (!((IDictionary)data_1).Contains("error_message"))
            {
                if (((IDictionary)data_1).Contains("faces"))
                {
                    JsonData data_Faces = data_1["faces"];
                    // An empty faces array means no face was found; only the first face is used
                    // when there are several.
                    if (data_Faces.IsArray && data_Faces.Count >= 1)
                    {
                        //data_Faces[0]  ***取最前面的一组数据


                        Vector2 left_eye_center = new Vector2(float.Parse(data_Faces[0]["landmark"]["left_eye_center"]["x"].ToString()), float.Parse(data_Faces[0]["landmark"]["left_eye_center"]["y"].ToString()));
                        Vector2 right_eye_center = new Vector2(float.Parse(data_Faces[0]["landmark"]["right_eye_center"]["x"].ToString()), float.Parse(data_Faces[0]["landmark"]["right_eye_center"]["y"].ToString()));

                        // The eye centres are stored for both detection modes, not only for point
                        // detection.
                        MainManager.Instance.left_eye_center = left_eye_center;
                        MainManager.Instance.right_eye_center = right_eye_center;

                        if (callbackIndex == 0)
                        {
                            detectionController.onDetectionPoint(left_eye_center, right_eye_center);
                        }
                        else if (callbackIndex == 1)
                        {
                            //判断性别
                            string gender = (string)data_Faces[0]["attributes"]["gender"]["value"];
                            string face_token = (string)data_Faces[0]["face_token"];
                            if (gender == "Male")
                            {
                                // The callback index 2 is not read by FaceppSearchCallback.
                                FaceppManager.Search_FaceToken_OuterId(face_token, facesetname_Male, 5, FaceppSearchCallback, 2);
                            }
                            else if (gender == "Female")
                            {
                                FaceppManager.Search_FaceToken_OuterId(face_token, facesetname_Female, 5, FaceppSearchCallback, 2);
                            }
                            else
                            {
                                //性别判断错误
                            }
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        detectionController.DetectionError();
                    }
                }
                else
                {
                    detectionController.DetectionError();
                }

            }
            else
            {
                detectionController.DetectionError();
            }
        }
        else
        {
            detectionController.DetectionError();
        }

    }

    /// <summary>
    /// 人脸搜索
    /// </summary>
    /// <param name="callbackIndex"></param>
    /// <param name="callbackValue"></param>
    private void FaceppSearchCallback(int callbackIndex, string callbackValue)
    {
        if (detectionController == null)
        {
            detectionController = MainManager.Instance.gameObject.GetComponent<DetectionController>();
        }
        // Checks the search reply the same way as the detection reply, but on the "results" key.
        if (ScriptCoreU.JsonSplit.IsJson(callbackValue))
        {
            JsonData data_1 = LitJson.JsonMapper.ToObject(callbackValue);

            if (!((IDictionary)data_1).Contains("error_message"))
            {
                if (((IDictionary)data_1).Contains("results"))
                {
                    JsonData data_Faces = data_1["results"];
                    if (data_Faces.IsArray && data_Faces.Count >= 1)
                    {
                        //data_Faces[0]  ***取最前面的一组数据

                        string user_id = (string)data_Faces[0]["user_id"];

                        // The first entry of "results" is taken as the recognised person.
                        detectionController.onDetectionFace(user_id);
                    }
                    else
                    {
                        detectionController.DetectionError();
                    }
                }
                else
                {
                    detectionController.DetectionError();
                }
            }
            else
            {
                detectionController.DetectionError();
            }
        }
        else
        {
            detectionController.DetectionError();
        }
    }


    #endregion

}
