/*
 * Captures a try-on picture, uploads it and shows the returned QR code with a 30-second countdown.
 * A click on ShareClickButton runs CaptureScreenshot, which takes the DoScreenshotEvent guard,
 * disables the button and picks a path from the try mode. In 3D mode a 5-second countdown runs,
 * then two screenshot cameras, set up like the split-screen cameras, feed
 * ShareScreenshotRenderTexture, which is read into a preview the user confirms or cancels. In 2D
 * mode the lower part of a portrait screen is grabbed and uploaded at once. A successful upload
 * shows the QR panel through showQrcodeImage, and a failed one shows LoadFailState briefly.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 分享截图 板块--逻辑
/// </summary>
public class ShareScreenshotManager : MonoBehaviour {

    /// <summary>
    /// 截图按钮
    /// </summary>
    public Button ShareClickButton;

    /// <summary>
    /// 分享的二维码
    /// </summary>
    public GameObject ShareQrcode;

    /// <summary>
    /// 分享的Qrcode菜单的截图展示
    /// </summary>
    public RawImage QrcodeImage;

    /// <summary>
    /// 分享的Qrcode菜单的描述文本
    /// </summary>
    public Text Content;

    /// <summary>
    /// 分享的qrcode菜单的关闭按钮
    /// </summary>
    public Button CloseButton;

    /// <summary>
    /// 截图的相机
    /// </summary>
    public Camera Screenshot_MainCamera;

    /// <summary>
    /// 截图的相机
    /// </summary>
    public Camera Screenshot_VideoCamera;

    /// <summary>
    /// Source of the 3D capture; its width and height set the size of the captured Texture2D.
    /// </summary>
    public RenderTexture ShareScreenshotRenderTexture;

    /// <summary>
    /// 倒计时
    /// </summary>
    public GameObject ScreenshotDownTime;

    /// <summary>
    /// 截图的倒计时文本
    /// </summary>
    public Text DownTimeContent;

    /// <summary>
    /// 截图的展示菜单（含有关闭和取消操作的按钮）
    /// </summary>
    public GameObject ScreenshotImage;

    /// <summary>
    /// 截图的展示图片
    /// </summary>
    public RawImage ScreenshotRawImage;

    /// <summary>
    /// 图片加载状态
    /// </summary>
    public GameObject ReqLoadState;

    /// <summary>
    /// 图片加载失败状态
    /// </summary>
    public GameObject LoadFailState;

    /// <summary>
    /// While true, a further click returns early; the upload failure handlers show LoadFailState
    /// only while it is still true.
    /// </summary>
    private bool DoScreenshotEvent = false;//是否开启截图事件
    /// <summary>
    /// Holds the last 3D capture; it is destroyed before the next 3D capture and is what
    /// SureLookScreenshotImage uploads.
    /// </summary>
    private Texture2D CaptureScreenshot_Texture2D;//截图截取到的图像对象
    /// <summary>
    /// Read on every tick of the QR countdown; once false, the next tick closes the QR panel.
    /// </summary>
    private bool shareQrcodeActive = false;

    /// <summary>
    /// The button starts hidden and is wired here once; the 2D capture callback later shows it
    /// again only when is_can_share_photo is true.
    /// </summary>
    void Awake () {
        ShareClickButton.gameObject.SetActive (false);
        ShareClickButton.onClick.AddListener (CaptureScreenshot);
    }

    void Start () {

    }

    /// <summary>
    /// 截图
    /// </summary>
    public void CaptureScreenshot () {
        //更多试戴模式 不截图
        if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry) {
            return;
        }
        // A click while a capture or upload is in progress is ignored.
        if (DoScreenshotEvent == true) {
            return;
        }
        // Clears loading or failure indicators left from a previous attempt.
        ReqLoadState.gameObject.SetActive (false);
        LoadFailState.gameObject.SetActive (false);

        // The guard is taken before the category and mode checks, so a path that stops without
        // capturing must clear it and re-enable the button.
        DoScreenshotEvent = true;
        ShareClickButton.interactable = false;

        // For these categories, and for None, the method clears DoScreenshotEvent and enables the
        // button again before returning, so nothing is captured.
        if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.TransparentContactLenses ||
            MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.Lens ||
            MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.NursingSupplies ||
            MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.None) {
            DoScreenshotEvent = false;
            ShareClickButton.interactable = true;
            return;
        }

        // Maps the try mode to a capture path: Try3D gives 1 and Try2D gives 2; any other mode
        // returns without capturing.
        int index = 0;
        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D) {
            index = 1;
        } else if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D) {
            index = 2;
        } else {
            return;
        }

        if (index == 1) {
            CaptureScreenshot_3D ();
        } else if (index == 2) {
            CaptureScreenshot_2D ();
        } else {

        }
    }

    /// <summary>
    /// Activates both screenshot cameras, frees the previous capture and starts a countdown through
    /// reqDownTime with 5 and 1f. Each tick rewrites the seconds text, and completion reads the
    /// render texture and opens the preview.
    /// </summary>
    private void CaptureScreenshot_3D () {
        ScreenshotDownTime.gameObject.SetActive (true);

        Screenshot_VideoCamera.gameObject.SetActive (true);
        // The video camera copies orthographicSize and the main camera copies fieldOfView,
        // matching the projection each split-screen camera uses, along with both clip planes.
        Screenshot_VideoCamera.orthographicSize = MainManager.Instance.splitScreenManager.VideoCamera01.orthographicSize;
        Screenshot_VideoCamera.nearClipPlane = MainManager.Instance.splitScreenManager.VideoCamera01.nearClipPlane;
        Screenshot_VideoCamera.farClipPlane = MainManager.Instance.splitScreenManager.VideoCamera01.farClipPlane;

        Screenshot_MainCamera.gameObject.SetActive (true);
        Screenshot_MainCamera.fieldOfView = MainManager.Instance.splitScreenManager.MainCamera01.fieldOfView;
        Screenshot_MainCamera.nearClipPlane = MainManager.Instance.splitScreenManager.MainCamera01.nearClipPlane;
        Screenshot_MainCamera.farClipPlane = MainManager.Instance.splitScreenManager.MainCamera01.farClipPlane;

        // Unity textures are not freed by garbage collection, so the old capture is destroyed
        // explicitly; the field is nulled so nothing refers to the destroyed texture.
        if (CaptureScreenshot_Texture2D != null) {
            Destroy (CaptureScreenshot_Texture2D);
        }
        CaptureScreenshot_Texture2D = null;

        // The first text shows 5 to match the count passed below; the tick callback then rewrites
        // it with each value i it receives.
        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese") {
            DownTimeContent.text = "<size=150>5</size><size=100>s</size>\n系统即将拍照";
        } else {
            DownTimeContent.text = "<size=150>5</size><size=100>s</size>\nAbout to take pictures";
        }

        MainManager.Instance.resourceManager.reqDownTime (
            5,
            (i) => {
                if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese") {
                    DownTimeContent.text = "<size=150>" + i + "</size><size=100>s</size>\n系统即将拍照";
                } else {
                    DownTimeContent.text = "<size=150>" + i + "</size><size=100>s</size>\nAbout to take pictures";
                }
            },
            () => {
                ScreenshotDownTime.gameObject.SetActive (false);

                int width = ShareScreenshotRenderTexture.width;
                int height = ShareScreenshotRenderTexture.height;
                // ARGB32 without mipmaps, sized to the render texture, so the full area is read.
                Texture2D texture2D = new Texture2D (width, height, TextureFormat.ARGB32, false);
                // ReadPixels copies from RenderTexture.active, so the render texture is made
                // active first and reset to null afterwards; Apply uploads the pixels so RawImage
                // can draw them.
                RenderTexture.active = ShareScreenshotRenderTexture;

                texture2D.ReadPixels (new Rect (0, 0, width, height), 0, 0);
                texture2D.Apply ();
                RenderTexture.active = null;

                CaptureScreenshot_Texture2D = texture2D;

                // The cameras are on only between the start of the countdown and the read.
                Screenshot_MainCamera.gameObject.SetActive (false);
                Screenshot_VideoCamera.gameObject.SetActive (false);

                if (CaptureScreenshot_Texture2D != null) {
                    // The guard stays set while the preview is open, until the user confirms or
                    // cancels.
                    LookScreenshotImage ();
                }
            },
            1f);
    }

    private void LookScreenshotImage () {
        ScreenshotImage.gameObject.SetActive (true);
        ScreenshotRawImage.texture = CaptureScreenshot_Texture2D;
    }

    /// <summary>
    /// Releases the guard without uploading; the texture is kept until the next 3D capture destroys
    /// it.
    /// </summary>
    public void CancelLookScreenshotImage () {
        DoScreenshotEvent = false;
        ShareClickButton.interactable = true;
        ScreenshotImage.gameObject.SetActive (false);
    }

    /// <summary>
    /// Uploads the previewed capture through the shareImage coroutine, with a success callback that
    /// receives the QR texture and a failure callback.
    /// </summary>
    public void SureLookScreenshotImage () {
        if (CaptureScreenshot_Texture2D != null) {
            ReqLoadState.gameObject.SetActive (true);
            StartCoroutine (MainManager.Instance.dataBaseInteractiveManager.shareImage (
                CaptureScreenshot_Texture2D,
                (Texture2D callback) => {
                    // On success the guard is released and the returned texture goes to
                    // showQrcodeImage.
                    DoScreenshotEvent = false;
                    ShareClickButton.interactable = true;
                    showQrcodeImage (callback);
                },
                () => {
                    ShareClickButton.interactable = true;
                    ReqLoadState.gameObject.SetActive (false);
                    
                    // LoadFailState is shown only while the guard is still set; reqDownTime with
                    // 3, no tick callback and 1f hides it again at completion.
                    if (DoScreenshotEvent == true) {
                        LoadFailState.gameObject.SetActive (true);
                        MainManager.Instance.resourceManager.reqDownTime (
                            3,
                            null,
                            () => {
                                LoadFailState.gameObject.SetActive (false);
                            },
                            1f);
                    }

                    // Cleared after the check above, so the failure state is decided before the
                    // guard is released.
                    DoScreenshotEvent = false;
                },
                5));
        }
        // The preview closes at once; the upload result arrives later through the callbacks.
        ScreenshotImage.gameObject.SetActive (false);
    }

    /// <summary>
    /// Portrait only: when the screen is wider than tall nothing is captured and the guard is
    /// released. The region skips a square of Screen.width at the top; on a 1080 by 1920 screen it
    /// starts at y = 1080 and is 1080 by 840.
    /// </summary>
    private void CaptureScreenshot_2D () {
        if (Screen.height >= Screen.width) {
            // Hides the detail panel (closing it first if open), its open button, the try-on
            // number and the share button so they do not appear in the picture.
            if (MainManager.Instance.tryManager.DetailPanelCtrl != null) {
                if (MainManager.Instance.tryManager.DetailPanelCtrl.isOpen) {
                    MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close ();
                }
                MainManager.Instance.tryManager.DetailPanelCtrl.OpenButton.gameObject.SetActive (false);
            }
            MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive (false);
            MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (false);
            // The capture runs as a coroutine; its callback restores the hidden widgets and
            // uploads directly, without the preview used in 3D mode.
            StartCoroutine (
                ImplementMonoUnity.ImplementMono.Initialize ().ScreenshotScript.Screenshot (
                    new Rect (
                        0,
                        Screen.width,
                        Screen.width,
                        Screen.height - Screen.width),
                    (Texture2D texture) => {
                        if (MainManager.Instance.tryManager.DetailPanelCtrl != null) {
                            MainManager.Instance.tryManager.DetailPanelCtrl.OpenButton.gameObject.SetActive (true);
                        }
                        MainManager.Instance.tryManager.TryModel_1_Number.gameObject.SetActive (true);
                        // The share button returns only when is_can_share_photo is true.
                        if (MainManager.Instance.is_can_share_photo == true) {
                            MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (true);
                        } else {
                            MainManager.Instance.shareScreenshotManager.ShareClickButton.gameObject.SetActive (false);
                        }

                        // Only a non-null capture is uploaded; the success and failure handlers
                        // match those in SureLookScreenshotImage.
                        if (texture != null) {
                            ReqLoadState.gameObject.SetActive (true);
                            StartCoroutine (MainManager.Instance.dataBaseInteractiveManager.shareImage (
                                texture,
                                (Texture2D callback) => {
                                    DoScreenshotEvent = false;
                                    ShareClickButton.interactable = true;
                                    showQrcodeImage (callback);
                                },
                                () => {
                                    ShareClickButton.interactable = true;
                                    ReqLoadState.gameObject.SetActive (false);
                                    
                                    if (DoScreenshotEvent == true) {
                                        LoadFailState.gameObject.SetActive (true);
                                        MainManager.Instance.resourceManager.reqDownTime (
                                            3,
                                            null,
                                            () => {
                                                LoadFailState.gameObject.SetActive (false);
                                            },
                                            1f);
                                    }

                                    DoScreenshotEvent = false;
                                },
                                5));
                        }
                    }
                )
            );
        } else {
            DoScreenshotEvent = false;
            ShareClickButton.interactable = true;
        }
    }

    //显示qrcode 图片
    private void showQrcodeImage (Texture2D texture) {
        // Loading and failure states are hidden first, so they are cleared even when the returned
        // texture is null.
        ReqLoadState.gameObject.SetActive (false);
        LoadFailState.gameObject.SetActive (false);
        if (texture == null) {
            return;
        }
        ShareQrcode.SetActive (true);
        shareQrcodeActive = true;
        // Old listeners are removed before closeQrcodeImage is added, so repeated shares do not
        // stack close handlers.
        CloseButton.onClick.RemoveAllListeners ();
        QrcodeImage.texture = null;
        QrcodeImage.texture = texture;

        CloseButton.onClick.AddListener (closeQrcodeImage);

        if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese") {
            Content.text = "扫码关注获取照片<color=#fd2626>(30s)</color>";
        } else {
            Content.text = "Scan code to gain access to photos <color=#fd2626>(30s)</color>";
        }

        // A keyed countdown, "shareImageDownTime", with 30 and 1f. Each tick shows the remaining
        // seconds, or closes the panel once shareQrcodeActive is false, for example after the
        // close button; completion closes it as well.
        MainManager.Instance.resourceManager.reqDownTimeForKey (
            "shareImageDownTime",
            30,
            (i) => {
                if (shareQrcodeActive) {
                    if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese") {
                        Content.text = "扫码关注获取照片<color=#fd2626>(" + i + "s)</color>";
                    } else {
                        Content.text = "Scan code to gain access to photos <color=#fd2626>(" + i + "s)</color>";
                    }
                } else {
                    closeQrcodeImage ();
                }
            },
            () => {
                closeQrcodeImage ();
            },
            1f);
    }

    //关闭
    private void closeQrcodeImage () {
        // Clearing shareQrcodeActive makes the running countdown's next tick call this again,
        // which only deactivates the panel a second time.
        ShareQrcode.SetActive (false);
        shareQrcodeActive = false;
    }
}
