/*
 * Runs a help menu with a guide panel and a clear-data confirmation panel, with labels in Chinese
 * or English. Start hooks EventTriggerListener pointer callbacks onto this object, which toggles
 * the menu, and onto three menu entries. HelpMenuPointerClickFunc then acts according to which
 * object was clicked. The first entry opens the guide panel, whose public tab methods relabel the
 * tabs and, for the first two tabs, load an image from a MainManager URL through a disk cache
 * named after an MD5 of the URL without its query string. The second entry shows the clear-data
 * panel, whose confirm method empties that cache and resets cart, filter and try modes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.IO;
using System.Collections;

/// <summary>
/// Keeps four pieces of state between callbacks: whether the menu is open, whether each of the two
/// guide images has been loaded, and a retry budget for each download. The menu state decides the
/// auto-close timer, and the loaded flags stop repeat downloads on later tab opens.
/// </summary>
public class HelpFunctionPanelCtrl : MonoBehaviour
{
    [Tooltip("HelpMenuPanel")]
    public GameObject HelpMenuPanel;

    [Tooltip("Menu Item")]
    public GameObject HelpMenuButton2;
    public GameObject HelpMenuButton3;
    public GameObject HelpMenuButton4;

    [Header("GuidePanel")]
    public GameObject GuidePanel;

    public Text GuidePanelTitleText;

    public GameObject GuidePanelContent1;
    public Text GuidePanelContent1Text1;
    public Text GuidePanelContent1Text2;
    public Text GuidePanelContent1Text3;
    public GameObject GuideContent1;


    public GameObject GuidePanelContent2;
    public Text GuidePanelContent2Text1;
    public Text GuidePanelContent2Text2;
    public Text GuidePanelContent2Text3;
    public GameObject GuideContent2;

    public GameObject GuidePanelContent3;
    public Text GuidePanelContent3Text1;
    public Text GuidePanelContent3Text2;
    public Text GuidePanelContent3Text3;


    [Header("ClearDataPanel")]
    public GameObject ClearDataPanel;
    /// <summary>
    /// True while HelpMenuPanel is shown. It is set to false by InvokeCloseHelpMenu and flipped by
    /// clicks on this object.
    /// </summary>
    private bool isOpen = false;

    /// <summary>
    /// Set to true only after the first tab's image has been assigned, so later openings skip the
    /// download and keep the texture already shown.
    /// </summary>
    private bool IsGuideSupport = false;
    private bool IsAfterSaleSupport = false;

    /// <summary>
    /// The language the labels were last built for. It starts as "Chinese", so OnEnable refreshes
    /// the labels only when the current language differs from this.
    /// </summary>
    private string language = "Chinese";
    /// <summary>
    /// Retry budget for ReqGuideDownload. It is decremented after each failed attempt, and a retry
    /// is started only while it is still zero or more.
    /// </summary>
    private int loadGuideInt = 3;
    private int loadAfterSaleSupportInt = 3;
    // Use this for initialization
    void Start()
    {
        // Clicks on the panel's own object toggle the menu. The three entries also get press and
        // release handlers, which recolour their text.
        EventTriggerListener.Get(this.gameObject).reqOnPointerClick = HelpMenuPointerClickFunc;

        EventTriggerListener.Get(HelpMenuButton2.gameObject).reqOnPointerClick = HelpMenuPointerClickFunc;
        EventTriggerListener.Get(HelpMenuButton2.gameObject).reqOnPointerDown = HelpMenuPointerDown;
        EventTriggerListener.Get(HelpMenuButton2.gameObject).reqOnPointerUp = HelpMenuPointerUp;

        EventTriggerListener.Get(HelpMenuButton3.gameObject).reqOnPointerClick = HelpMenuPointerClickFunc;
        EventTriggerListener.Get(HelpMenuButton3.gameObject).reqOnPointerDown = HelpMenuPointerDown;
        EventTriggerListener.Get(HelpMenuButton3.gameObject).reqOnPointerUp = HelpMenuPointerUp;

        EventTriggerListener.Get(HelpMenuButton4.gameObject).reqOnPointerClick = HelpMenuPointerClickFunc;
        EventTriggerListener.Get(HelpMenuButton4.gameObject).reqOnPointerDown = HelpMenuPointerDown;
        EventTriggerListener.Get(HelpMenuButton4.gameObject).reqOnPointerUp = HelpMenuPointerUp;

        // Any change of classification type closes the menu. OnDestroy removes this handler, so
        // the two calls must stay paired.
        EventController.Instance.doUpdateClassificationType += doUpdateClassificationType;
    }

    void OnEnable()
    {
        // Subscribed in OnEnable and removed in OnDisable, so language changes only relabel the
        // menu while this object is active.
        LanguageCoreU.LanguageCore.reqLanguageUpdate += reqLanguageUpdate;
        //可能会遇到执行不到的结果 故在enable都检查状态
        if (LanguageCoreU.LanguageProperties.hasInstance)
        {
            if (language != LanguageCoreU.LanguageCore.Instance.Language.language)
            {
                reqLanguageUpdate();
            }
        }
    }

    void OnDisable()
    {
        LanguageCoreU.LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
    }

    private void reqLanguageUpdate()
    {
        // Caches the new language so that later OnEnable checks can tell whether the labels are
        // already current.
        language = LanguageCoreU.LanguageCore.Instance.Language.language;

        if (language == "Chinese")
        {
            // The Lorvabex and ONE_MACHINE systems name the first entry a fitting guide; all
            // others call it a buying guide.
            if (MainManager.Instance.MainSystem == SystemTypeManager.Lorvabex || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
            {
                HelpMenuButton2.GetComponent<Text>().text = "配镜指南";
            }
            else
            {
                HelpMenuButton2.GetComponent<Text>().text = "购镜指南";
            }
        }
        else
        {
            if (MainManager.Instance.MainSystem == SystemTypeManager.Lorvabex || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
            {
                HelpMenuButton2.GetComponent<Text>().text = "Glasses Fitting Guide";
            }
            else
            {
                HelpMenuButton2.GetComponent<Text>().text = "Buy Glasses Guide";
            }
        }

        // The clear-data label comes from the language table under this key, with the Chinese text
        // as the fallback. The guide label is instead chosen here in code.
        HelpMenuButton3.GetComponent<Text>().text = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.DataCleaning", "清除数据");

        // Chinese labels use size 30 and English ones size 18, because the English strings are
        // longer.
        if (language == "Chinese")
        {
            HelpMenuButton2.GetComponent<Text>().fontSize = 30;
            HelpMenuButton3.GetComponent<Text>().fontSize = 30;
        }
        else
        {
            HelpMenuButton2.GetComponent<Text>().fontSize = 18;
            HelpMenuButton3.GetComponent<Text>().fontSize = 18;
        }
    }

    void OnDestroy()
    {
        EventController.Instance.doUpdateClassificationType -= doUpdateClassificationType;
    }

    /// <summary>
    /// One handler serves all four registered objects and branches on the object that raised the
    /// event. Clicks on this object toggle the menu, the second and third entries open their panels
    /// after closing the menu, and the fourth hands off to LanguageBehaviour.
    /// </summary>
    private void HelpMenuPointerClickFunc(GameObject go, PointerEventData eventData)
    {
        if (go == this.gameObject)
        {
            // Cancels any pending auto-close first, so a toggle never leaves an older timer that
            // would shut a freshly opened menu early.
            if (IsInvoking("InvokeCloseHelpMenu"))
            {
                CancelInvoke("InvokeCloseHelpMenu");
            }

            if (isOpen)
            {
                isOpen = false;
            }
            else
            {
                isOpen = true;
                // Opening schedules an automatic close after 3 seconds. For example, open the menu
                // and leave it alone, and InvokeCloseHelpMenu hides it 3 s later.
                Invoke("InvokeCloseHelpMenu", 3);
            }

            HelpMenuPanel.SetActive(isOpen);
            if (isOpen)
            {
                // Labels are rebuilt on every open as well as on language events. This covers a
                // language that changed while no update reached this component.
                language = LanguageCoreU.LanguageCore.Instance.Language.language;
                HelpMenuButton3.GetComponent<Text>().text = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.DataCleaning","清除数据");
                if (language == "Chinese")
                {
                    if (MainManager.Instance.MainSystem == SystemTypeManager.Lorvabex || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
                    {
                        HelpMenuButton2.GetComponent<Text>().text = "配镜指南";
                    }
                    else
                    {
                        HelpMenuButton2.GetComponent<Text>().text = "购镜指南";
                    }
                    HelpMenuButton2.GetComponent<Text>().fontSize = 30;
                    HelpMenuButton3.GetComponent<Text>().fontSize = 30;
                }
                else
                {
                    if (MainManager.Instance.MainSystem == SystemTypeManager.Lorvabex || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
                    {
                        HelpMenuButton2.GetComponent<Text>().text = "Glasses Fitting Guide";
                    }
                    else
                    {
                        HelpMenuButton2.GetComponent<Text>().text = "Buy Glasses Guide";
                    }
                    HelpMenuButton2.GetComponent<Text>().fontSize = 18;
                    HelpMenuButton3.GetComponent<Text>().fontSize = 18;
                }
            }
        }
        else if (go == HelpMenuButton2.gameObject)
        {
            // Closing the menu sets isOpen to false, so the !isOpen passed to SetActive below is
            // always true and the guide panel is shown.
            InvokeCloseHelpMenu();
            if (GuidePanel != null)
            {
                GuidePanel.SetActive(!isOpen);

                // The same steps as OpenGuideContent1_func: show tab one, relabel all three tab
                // headers, hide the other two tabs and reset the scroll content.
                GuidePanelContent1.SetActive(true);
                if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
                {
                    if (MainManager.Instance.MainSystem == SystemTypeManager.Lorvabex || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
                    {
                        GuidePanelTitleText.text = "配镜指南";
                        GuidePanelContent1Text1.text = "配镜指南";
                    }
                    else
                    {
                        GuidePanelTitleText.text = "购镜指南";
                        GuidePanelContent1Text1.text = "购镜指南";
                    }
                    GuidePanelContent1Text2.text = "售后保障";
                    GuidePanelContent1Text3.text = "如何填写验光单";
                    GuidePanelContent1Text1.fontSize = 30;
                    GuidePanelContent1Text2.fontSize = 30;
                    GuidePanelContent1Text3.fontSize = 30;
                }
                else
                {
                    if (MainManager.Instance.MainSystem == SystemTypeManager.Lorvabex || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
                    {
                        GuidePanelTitleText.text = "Glasses Fitting Guide";
                        GuidePanelContent1Text1.text = "Glasses Fitting Guide";
                    }
                    else
                    {
                        GuidePanelTitleText.text = "Buy Glasses Guide";
                        GuidePanelContent1Text1.text = "Buy Glasses Guide";
                    }
                    GuidePanelContent1Text2.text = "After-sale Service";
                    GuidePanelContent1Text3.text = "How do fill in the prescription";
                    GuidePanelContent1Text1.fontSize = 20;
                    GuidePanelContent1Text2.fontSize = 20;
                    GuidePanelContent1Text3.fontSize = 20;
                }
                GuidePanelContent2.SetActive(false);
                GuidePanelContent3.SetActive(false);
                if (GuideContent1 != null)
                {
                    // Moves the content back to its origin so the guide opens at the top rather
                    // than where it was last scrolled.
                    GuideContent1.GetComponent<RectTransform>().localPosition = Vector3.zero;
                    // Starts a download only while the image is not yet loaded and a guide URL is
                    // set. This path does not reset loadGuideInt first.
                    if (!IsGuideSupport && MainManager.Instance.optometry_guide != null && MainManager.Instance.optometry_guide != string.Empty)
                    {
                        StartCoroutine(ReqGuideDownload(MainManager.Instance.optometry_guide));
                    }
                }
            }
        }
        else if (go == HelpMenuButton3.gameObject)
        {
            InvokeCloseHelpMenu();
            if (ClearDataPanel != null)
            {
                // isOpen was just cleared by InvokeCloseHelpMenu, so this always shows the
                // confirmation panel.
                ClearDataPanel.SetActive(!isOpen);
            }
        }
        else if (go == HelpMenuButton4.gameObject)//切换语言
        {
            LanguageCoreU.LanguageBehaviour.Instance.Language();
        }
    }

    private void HelpMenuPointerDown(GameObject go, PointerEventData eventData)
    {
        // Pressed colour, given as byte RGB values (35, 159, 220) scaled into Unity's 0–1 range.
        go.GetComponent<Text>().color = new Color(35f / 255f, 159f / 255f, 220f / 255f);
    }

    private void HelpMenuPointerUp(GameObject go, PointerEventData eventData)
    {
        // The release colour (40, 40, 40) is the resting text colour, so a press followed by a
        // release restores the entry's look.
        go.GetComponent<Text>().color = new Color(40f / 255f, 40f / 255f, 40f / 255f);
    }

    /// <summary>
    /// Shared by the auto-close timer, the menu entries and classification changes. It cancels the
    /// timer itself, so a manual close leaves no pending invoke.
    /// </summary>
    void InvokeCloseHelpMenu()
    {
        CancelInvoke("InvokeCloseHelpMenu");
        isOpen = false;
        HelpMenuPanel.SetActive(isOpen);
    }

    private void doUpdateClassificationType(ClassificationTypeManager Type)
    {
        InvokeCloseHelpMenu();
    }

    /// <summary>
    /// Shows tab one and relabels all three tab headers in the current language, with size 30 for
    /// Chinese and 20 for English. It hides the other tabs and loads the tab's image if it has not
    /// been loaded yet.
    /// </summary>
    public void OpenGuideContent1_func()
    {
        if (GuidePanelContent1 != null)
        {
            GuidePanelContent1.SetActive(true);
            if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
            {
                if (MainManager.Instance.MainSystem == SystemTypeManager.Lorvabex || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
                {
                    GuidePanelTitleText.text = "配镜指南";
                    GuidePanelContent1Text1.text = "配镜指南";
                }
                else
                {
                    GuidePanelTitleText.text = "购镜指南";
                    GuidePanelContent1Text1.text = "购镜指南";
                }
                GuidePanelContent1Text2.text = "售后保障";
                GuidePanelContent1Text3.text = "如何填写验光单";
                GuidePanelContent1Text1.fontSize = 30;
                GuidePanelContent1Text2.fontSize = 30;
                GuidePanelContent1Text3.fontSize = 30;
            }
            else
            {
                if (MainManager.Instance.MainSystem == SystemTypeManager.Lorvabex || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
                {
                    GuidePanelTitleText.text = "Glasses Fitting Guide";
                    GuidePanelContent1Text1.text = "Glasses Fitting Guide";
                }
                else
                {
                    GuidePanelTitleText.text = "Buy Glasses Guide";
                    GuidePanelContent1Text1.text = "Buy Glasses Guide";
                }
                GuidePanelContent1Text2.text = "After-sale Service";
                GuidePanelContent1Text3.text = "How do fill in the prescription";
                GuidePanelContent1Text1.fontSize = 20;
                GuidePanelContent1Text2.fontSize = 20;
                GuidePanelContent1Text3.fontSize = 20;
            }
            GuidePanelContent2.SetActive(false);
            GuidePanelContent3.SetActive(false);
            if (GuideContent1 != null)
            {
                GuideContent1.GetComponent<RectTransform>().localPosition = Vector3.zero;
                // Unlike the path from the menu entry, this trims the URL, so a whitespace-only
                // value is skipped. It also resets the retry budget to 3 before starting.
                if (!IsGuideSupport && MainManager.Instance.optometry_guide != null && MainManager.Instance.optometry_guide.Trim() != string.Empty)
                {
                    loadGuideInt = 3;
                    StartCoroutine(ReqGuideDownload(MainManager.Instance.optometry_guide));
                }
            }
        }
    }

    /// <summary>
    /// The counterpart of OpenGuideContent1_func for tab two. Its image comes from
    /// after_sale_protection and is tracked by IsAfterSaleSupport and loadAfterSaleSupportInt.
    /// </summary>
    public void OpenGuideContent2_func()
    {
        if (GuidePanelContent2 != null)
        {
            GuidePanelContent2.SetActive(true);
            if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
            {
                if (MainManager.Instance.MainSystem == SystemTypeManager.Lorvabex || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
                {
                    GuidePanelTitleText.text = "配镜指南";
                    GuidePanelContent2Text1.text = "配镜指南";
                }
                else
                {
                    GuidePanelTitleText.text = "购镜指南";
                    GuidePanelContent2Text1.text = "购镜指南";
                }
                GuidePanelContent2Text2.text = "售后保障";
                GuidePanelContent2Text3.text = "如何填写验光单";
                GuidePanelContent2Text1.fontSize = 30;
                GuidePanelContent2Text2.fontSize = 30;
                GuidePanelContent2Text3.fontSize = 30;
            }
            else
            {
                if (MainManager.Instance.MainSystem == SystemTypeManager.Lorvabex || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
                {
                    GuidePanelTitleText.text = "Glasses Fitting Guide";
                    GuidePanelContent2Text1.text = "Glasses Fitting Guide";
                }
                else
                {
                    GuidePanelTitleText.text = "Buy Glasses Guide";
                    GuidePanelContent2Text1.text = "Buy Glasses Guide";
                }
                GuidePanelContent2Text2.text = "After-sale Service";
                GuidePanelContent2Text3.text = "How do fill in the prescription";
                GuidePanelContent2Text1.fontSize = 20;
                GuidePanelContent2Text2.fontSize = 20;
                GuidePanelContent2Text3.fontSize = 20;
            }
            GuidePanelContent1.SetActive(false);
            GuidePanelContent3.SetActive(false);
            if (GuideContent2 != null)
            {
                GuideContent2.GetComponent<RectTransform>().localPosition = Vector3.zero;
                if (!IsAfterSaleSupport && MainManager.Instance.after_sale_protection != null && MainManager.Instance.after_sale_protection.Trim() != string.Empty)
                {
                    loadAfterSaleSupportInt = 3;
                    StartCoroutine(ReqAfterSaleSupportDownload(MainManager.Instance.after_sale_protection));
                }
            }
        }
    }

    /// <summary>
    /// Shows tab three, which has a title of its own and no image download. The first header still
    /// follows the MainSystem rule used by the other tabs.
    /// </summary>
    public void OpenGuideContent3_func()
    {
        if (GuidePanelContent3 != null)
        {
            GuidePanelContent3.SetActive(true);
            if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
            {
                if (MainManager.Instance.MainSystem == SystemTypeManager.Lorvabex || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
                {
                    GuidePanelContent3Text1.text = "配镜指南";
                }
                else
                {
                    GuidePanelContent3Text1.text = "购镜指南";
                }
                GuidePanelTitleText.text = "填写验光单";
                GuidePanelContent3Text2.text = "售后保障";
                GuidePanelContent3Text3.text = "如何填写验光单";
                GuidePanelContent3Text1.fontSize = 30;
                GuidePanelContent3Text2.fontSize = 30;
                GuidePanelContent3Text3.fontSize = 30;
            }
            else
            {
                if (MainManager.Instance.MainSystem == SystemTypeManager.Lorvabex || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
                {
                    GuidePanelContent3Text1.text = "Glasses Fitting Guide";
                }
                else
                {
                    GuidePanelContent3Text1.text = "Buy Glasses Guide";
                }
                GuidePanelTitleText.text = "How do fill in the prescription";
                GuidePanelContent3Text2.text = "After-sale Service";
                GuidePanelContent3Text3.text = "How do fill in the prescription";
                GuidePanelContent3Text1.fontSize = 20;
                GuidePanelContent3Text2.fontSize = 20;
                GuidePanelContent3Text3.fontSize = 20;
            }
            GuidePanelContent1.SetActive(false);
            GuidePanelContent2.SetActive(false);
        }
    }

    /// <summary>
    /// Loads the first tab's image, from the cache file if one exists and otherwise from the
    /// network, writing a PNG copy to the cache after a network load. On success it places the
    /// texture into GuideContent1's RawImage. On failure it restarts itself while budget remains.
    /// </summary>
    private IEnumerator ReqGuideDownload(string Url)
    {
        bool IsCache = false;
        WWW www = null;
        // The cache file name is the MD5 form of the URL with its query string removed. URLs that
        // differ only after '?' therefore share one cache file.
        if (!File.Exists(MainManager.Instance.resourceManager.CacheDataPath + MainManager.Instance.resourceManager.EncryptForMD5(Url.Split('?')[0])))
        {
            IsCache = false;
            www = new WWW(Url);
        }
        else
        {
            IsCache = true;
            www = new WWW("file:///" + MainManager.Instance.resourceManager.CacheDataPath + MainManager.Instance.resourceManager.EncryptForMD5(Url.Split('?')[0]));
        }
        // Suspends until the request finishes; the isDone check below then confirms completion.
        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Texture2D texture = www.texture;
                if (!IsCache)
                {
                    // Only network results are written to the cache, re-encoded as PNG whatever
                    // format was downloaded. A cache hit is never rewritten.
                    byte[] pngData = texture.EncodeToPNG();
                    File.WriteAllBytes(MainManager.Instance.resourceManager.CacheDataPath + MainManager.Instance.resourceManager.EncryptForMD5(Url.Split('?')[0]), pngData);
                }
                var GuideContent1RawImage = GuideContent1.GetComponentInChildren<RawImage>();
                var languageRawImage = GuideContent1RawImage != null ? GuideContent1RawImage.GetComponent<GuideContentLanguageRawImage>() : null;
                if (languageRawImage != null)
                {
                    // Removes the GuideContentLanguageRawImage component before the downloaded
                    // texture is assigned to the RawImage.
                    DestroyImmediate(GuideContent1RawImage.GetComponent<GuideContentLanguageRawImage>());
                }
                if (GuideContent1RawImage != null)
                {
                    GuideContent1RawImage.texture = texture;
                    setLayoutElementValue(GuideContent1RawImage, texture.width, texture.height);
                    // The flag is set only when a RawImage was found. Without one, the texture is
                    // discarded and a later tab open will download again.
                    IsGuideSupport = true;
                }
                www.Dispose();
            }
            else
            {
                www.Dispose();
                // The check that this is not null relies on Unity's overloaded equality, which
                // treats a destroyed component as null, so no retry is started on a dead object.
                if (((loadGuideInt >= 0) && this != null) && this.gameObject != null)
                {
                    // Trace with a budget of 3: failures see 3, 2, 1 and 0 and each starts a
                    // retry, while the fifth failure sees -1 and stops. That makes at most five
                    // attempts in all.
                    StartCoroutine(ReqGuideDownload(Url));
                }
                loadGuideInt--;
            }
        }
    }

    /// <summary>
    /// Same flow as ReqGuideDownload, but for the second tab. It writes into GuideContent2's
    /// RawImage and uses the after-sale flag and retry budget.
    /// </summary>
    private IEnumerator ReqAfterSaleSupportDownload(string Url)
    {
        bool IsCache = false;
        WWW www = null;
        if (!File.Exists(MainManager.Instance.resourceManager.CacheDataPath + MainManager.Instance.resourceManager.EncryptForMD5(Url.Split('?')[0])))
        {
            IsCache = false;
            www = new WWW(Url);
        }
        else
        {
            IsCache = true;
            www = new WWW("file:///" + MainManager.Instance.resourceManager.CacheDataPath + MainManager.Instance.resourceManager.EncryptForMD5(Url.Split('?')[0]));
        }
        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Texture2D texture = www.texture;
                if (!IsCache)
                {
                    byte[] pngData = texture.EncodeToPNG();
                    File.WriteAllBytes(MainManager.Instance.resourceManager.CacheDataPath + MainManager.Instance.resourceManager.EncryptForMD5(Url.Split('?')[0]), pngData);
                }
                var GuideContent2RawImage = GuideContent2.GetComponentInChildren<RawImage>();
                var languageRawImage = GuideContent2RawImage != null ? GuideContent2RawImage.GetComponent<GuideContentLanguageRawImage>() : null;
                if (languageRawImage != null)
                {
                    DestroyImmediate(GuideContent2RawImage.GetComponent<GuideContentLanguageRawImage>());
                }
                if (GuideContent2RawImage != null)
                {
                    GuideContent2RawImage.texture = texture;
                    setLayoutElementValue(GuideContent2RawImage, texture.width, texture.height);
                    IsAfterSaleSupport = true;
                }
                www.Dispose();
            }
            else
            {
                www.Dispose();
                if (((loadAfterSaleSupportInt >= 0) && this != null) && this.gameObject != null)
                {
                    StartCoroutine(ReqAfterSaleSupportDownload(Url));
                }
                loadAfterSaleSupportInt--;
            }
        }
    }

    /// <summary>
    /// Fixes the image width at 880 and scales the minimum height to keep the texture's aspect
    /// ratio. For example, a 1760×2400 texture gives 880 × 2400 / 1760 = 1200. Nothing changes if
    /// the RawImage has no LayoutElement.
    /// </summary>
    private void setLayoutElementValue(RawImage rawImg, int width, int height)
    {
        LayoutElement element = rawImg.GetComponent<LayoutElement>();
        if (element != null)
        {
            element.minWidth = 880f;
            // width is cast to float so the division keeps its fraction instead of truncating as
            // integer division would.
            element.minHeight = ((880f * height) / (((float)width)));
        }
    }

    public void CloseGuidePanel_func()
    {
        if (GuidePanel != null)
        {
            GuidePanel.SetActive(false);
        }
    }

    /// <summary>
    /// Confirms the clear: it empties the image cache, then resets captured image, filter, detail
    /// panel, shopping cart and the active try modes. It then refreshes main resources and hides
    /// the confirmation panel.
    /// </summary>
    public void ClearData_sure()
    {
        if (Directory.Exists(MainManager.Instance.resourceManager.CacheDataPath))
        {
            DirectoryInfo directory = new DirectoryInfo(MainManager.Instance.resourceManager.CacheDataPath);
            // GetFiles lists only files directly in the cache folder; subfolders and their
            // contents are left alone.
            FileInfo[] files = directory.GetFiles();
            // The try wraps the whole loop, so the first failed delete ends it and the remaining
            // files stay in place. Only a log line records this.
            try
            {
                foreach (FileInfo file in files)
                {
                    File.Delete(file.FullName);
                }
            }
            catch
            {
                Debug.Log("删除缓存文件失败!");
            }
        }
        // Recreates the cache folder when it does not exist, so later downloads can write their
        // PNG copies.
        if (!Directory.Exists(MainManager.Instance.resourceManager.CacheDataPath))
        {
            Directory.CreateDirectory(MainManager.Instance.resourceManager.CacheDataPath);
        }
        MainManager.Instance.CaptureImgae = null;

        // The filter is closed through its own toggle handler and only when it is open, because
        // calling the toggle on a closed filter would open it.
        if (MainManager.Instance.mainUIManager.IsOpenFilter)
        {
            MainManager.Instance.mainUIManager.Filter_eventTirigger();
        }

        // The detail panel is closed only in Main_style_true style and only when its controller
        // exists and reports itself open.
        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true && MainManager.Instance.tryManager.DetailPanelCtrl != null && MainManager.Instance.tryManager.DetailPanelCtrl.isOpen)
        {
            MainManager.Instance.tryManager.DetailPanelCtrl.DetailPanelOpen2Close();
        }
        MainManager.Instance.gameObject.GetComponent<ShopCartManager>().ClearShopCartAllOrderItem();

        if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
        {
            // The same two false arguments are passed to each try-mode request below. Each request
            // is sent only when that mode is currently active.
            EventController.Instance.reqTryForContrast(false, false);
        }

        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
        {
            EventController.Instance.reqTryFor2D(false, false);
        }

        if (MainManager.Instance.IsTryForQuarivik == true)
        {
            EventController.Instance.reqTryForQuarivik(false, false);
        }

        // Main resources are refreshed only after the cache, cart and modes have been reset.
        MainManager.Instance.RefreshMainResources();

        if (ClearDataPanel != null)
        {
            ClearDataPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Cancelling only hides the confirmation panel and leaves cache and state untouched.
    /// </summary>
    public void ClearData_cancel()
    {
        if (ClearDataPanel != null)
        {
            ClearDataPanel.SetActive(false);
        }
    }

}
