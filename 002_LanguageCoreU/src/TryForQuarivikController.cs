/*
 * Handles the button that toggles the Quarivik try-on, taking the new state from
 * MainManager.IsTryForQuarivik. When it is on and a capture exists, the 2D image is requested
 * through EventController. Without a capture, the live try models are hidden and Quarivik
 * detection starts instead. When it is off, removal of that image is requested.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;
using LanguageCoreU;

public class TryForQuarivikController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// IsTryForQuarivik is read as the new state: when it is true the try-on is opened, and when it is
    /// false the one-tap image is removed.
    /// </summary>
    public void DoTryForQuarivik_func(bool isDoCheck)//按鈕功能
    {
        // With isDoCheck set, any open contrast or 2D try-on is closed first with false flags,
        // mirroring TryFor2DController.
        if (isDoCheck)//開啟另一個試戴嗎?
        {
            if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
            {
                EventController.Instance.reqTryForContrast(false, false);
            }
            if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
            {
                EventController.Instance.reqTryFor2D(false, false);
            }
        }

        if (MainManager.Instance.IsTryForQuarivik)
        {
            if (MainManager.Instance.CaptureImgae != null)//是否已經截圖了?
            {
                reqTryForQuarivik_func();
            }
            else
            {
                //平常捕捉的特徵點要關掉
                if (MainManager.Instance.tryManager.TryModel_1 != null)
                {
                    MainManager.Instance.tryManager.TryModel_1.SetActive(false);
                }
                if (MainManager.Instance.tryManager.TryModel_2 != null)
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
                // Nothing is downloaded on this path; it only starts detection.
                MainManager.Instance.gameObject.GetComponent<DetectionController>().DetectionPoint_quarivik();
            }
        }
        else
        {
            EventController.Instance.reqRemove2DImageOfTryForQuarivik();
        }
    }

    public void reqTryForQuarivik_func()
    {
        // EventController handles the download and display; this method only forwards the request.
        EventController.Instance.reqDownload2DImageOfTryForQuarivik();
    }

}
